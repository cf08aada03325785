/*
 * Tests ProductBrowser2 and the views around it on one 500 by 400 form that each test fills and
 * Dispose tears down. Gallery exposes the protected mouse and key handlers. Field reads private
 * ProductBrowser2 fields by name, and Bounds and Center take card rectangles from the private
 * m_layout, so clicks and hovers can be aimed at exact cards. The tests check card layout and
 * painting, selection, activation, the context menu, ProductEditor's list editing, SplitPaneView's
 * forwarding and status text, and ToolStripSpringTextBox's width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Skins;
using MainViews;
using ProductGallery;
using Xunit;

namespace Tests
{
	public class GalleryTests : IDisposable
	{
		/// <summary>Reaches the gallery's mouse and key handling as the window system would.</summary>
		private class Gallery : ProductBrowser2
		{
			public void Down(Point pt) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0)); }
			/// <summary>
			/// MouseButtons.None makes this a plain hover with no button held.
			/// </summary>
			public void Move(Point pt) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0)); }
			public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
		}

		private readonly Form m_form = new Form { ClientSize = new Size(500, 400) };
		/// <summary>
		/// Five catalog items, so list index i holds Product i+1.
		/// </summary>
		private readonly List<CatalogItem> m_products = Enumerable.Range(1, 5)
			.Select(i => new CatalogItem("p" + i + ".png", "Product " + i, "http://example.invalid/" + i, "", true)).ToList();

		public void Dispose()
		{
			m_form.Dispose();
		}

		/// <summary>
		/// The field is looked up on ProductBrowser2 rather than on o's runtime type, because
		/// private fields of a base class are not returned for the Gallery subclass.
		/// </summary>
		private static T Field<T>(object o, string name)
		{
			return (T)typeof(ProductBrowser2).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static Rectangle Bounds(ProductBrowser2 gallery, int i)
		{
			return Field<ItemLayout>(gallery, "m_layout").Slots[i].Bounds;
		}

		private static Point Center(ProductBrowser2 gallery, int i)
		{
			Rectangle r = Bounds(gallery, i);
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>
		/// The 460 by 320 size fixes the three-cards-per-row layout the assertions rely on.
		/// </summary>
		private Gallery Shown()
		{
			Gallery gallery = new Gallery { Size = new Size(460, 320) };
			m_form.Controls.Add(gallery);
			m_form.Show();
			gallery.SetProducts(m_products);
			return gallery;
		}

		/// <summary>
		/// Renders the control into a bitmap of its own size, so single pixel colours can be
		/// compared.
		/// </summary>
		private static Bitmap Snapshot(Control c)
		{
			Bitmap bmp = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(bmp, new Rectangle(Point.Empty, c.Size));
			return bmp;
		}

		[Fact]
		public void SetProductsLaysOutCardsDrawnByTheRendererAndHoverFrames()
		{
			Gallery gallery = Shown();
			// 460 pixels hold three 140-pixel cards with 8-pixel gaps; the fourth wraps.
			Assert.Equal(new Rectangle(8, 8, 140, 100), Bounds(gallery, 0));
			Assert.Equal(new Rectangle(156, 8, 140, 100), Bounds(gallery, 1));
			// Rows are 100 pixels high with an 8-pixel gap, so the second row starts at 8 + 100 +
			// 8 = 116.
			Assert.Equal(new Rectangle(8, 116, 140, 100), Bounds(gallery, 3));
			// edge is the top-middle pixel of card 1, and frame is two pixels above it, where the
			// hover frame is painted.
			Point edge = new Point(Bounds(gallery, 1).X + 70, Bounds(gallery, 1).Y);
			Point frame = new Point(Bounds(gallery, 1).X + 70, Bounds(gallery, 1).Y - 2);
			using (Bitmap bmp = Snapshot(gallery))
			{
				// Card 1's top edge is drawn in Highlight, and with no hover the pixel above is
				// not HotTrack. Moving onto the card turns it HotTrack.
				Assert.Equal(SystemColors.Highlight.ToArgb(), bmp.GetPixel(edge.X, edge.Y).ToArgb());
				Assert.NotEqual(SystemColors.HotTrack.ToArgb(), bmp.GetPixel(frame.X, frame.Y).ToArgb());
			}
			gallery.Move(Center(gallery, 1));
			using (Bitmap bmp = Snapshot(gallery))
				Assert.Equal(SystemColors.HotTrack.ToArgb(), bmp.GetPixel(frame.X, frame.Y).ToArgb());
		}

		[Fact]
		public void ClickSelectsTheCardUnderTheMouse()
		{
			Gallery gallery = Shown();
			List<object> reported = new List<object>();
			gallery.ItemSelected += (s, e) => reported.Add(e.Item);
			// Nothing is selected at first, and CanSelect stays false until a card is chosen.
			Assert.Equal(-1, gallery.GetSelectedIndex());
			Assert.False(gallery.CanSelect);
			gallery.Down(Center(gallery, 4));
			Assert.Equal(4, gallery.GetSelectedIndex());
			Assert.Same(m_products[4], gallery.SelectedProduct);
			Assert.True(gallery.CanSelect);
			// A click on the gap between cards clears the selection.
			gallery.Down(new Point(152, 50));
			// x 152 lies between card 0, which ends at 148, and card 1, which starts at 156.
			Assert.Equal(-1, gallery.GetSelectedIndex());
			Assert.Null(gallery.SelectedProduct);
			// ItemSelected reports both the selection and the clearing, the latter with a null
			// item.
			Assert.Equal(new object[] { m_products[4], null }, reported);
		}

		[Fact]
		public void DoubleClickOrEnterActivatesTheProduct()
		{
			Gallery gallery = Shown();
			List<object> activated = new List<object>();
			gallery.ItemActivated += (s, e) => activated.Add(e.Item);
			// Enter with nothing selected activates nothing. A second mouse down on card 2
			// activates it, and Enter then activates the selected card again.
			gallery.Key(Keys.Enter);
			Assert.Empty(activated);
			gallery.Down(Center(gallery, 2));
			Assert.Empty(activated);
			gallery.Down(Center(gallery, 2));
			Assert.Equal(new object[] { m_products[2] }, activated);
			gallery.Key(Keys.Enter);
			Assert.Equal(new object[] { m_products[2], m_products[2] }, activated);
		}

		[Fact]
		public void ContextMenuOpensAndRemovesTheSelectedCard()
		{
			Gallery gallery = Shown();
			ToolStripItemCollection items = gallery.ContextMenuStrip.Items;
			gallery.ContextMenuStrip.Show(gallery, 0, 0);
			gallery.ContextMenuStrip.Close();
			// Opened with nothing selected, the menu leaves its first item disabled.
			Assert.False(items[0].Enabled);
			gallery.Down(Center(gallery, 1));
			object activated = null;
			gallery.ItemActivated += (s, e) => activated = e.Item;
			gallery.ContextMenuStrip.Show(gallery, 0, 0);
			gallery.ContextMenuStrip.Close();
			// The first item activates the selected product, and the third removes it, leaving
			// four cards.
			items[0].PerformClick();
			Assert.Same(m_products[1], activated);
			items[2].PerformClick();
			Assert.Null(gallery.SelectedProduct);
			Assert.Equal(4, Field<ItemLayout>(gallery, "m_layout").Count);
			// The cards after the removed one close up.
			Assert.Equal(new Rectangle(156, 8, 140, 100), Bounds(gallery, 1));
			// Slot 1 now holds Product 3, at the bounds card 1 had before.
			Assert.Same(m_products[2], Field<ItemLayout>(gallery, "m_layout").Slots[1].Product);
		}

		[Fact]
		public void ProductEditorLoadsChoosesSavesAndAdds()
		{
			ProductEditor editor = new ProductEditor();
			m_form.Controls.Add(editor);
			m_form.Show();
			editor.Catalog.Items.AddRange(m_products.Take(2));
			Button load = (Button)editor.Controls.Cast<Control>().First(c => c.Text == "Load");
			// Load fills the list box with the captions of the catalog items.
			load.PerformClick();
			ListBox list = editor.Controls.OfType<ListBox>().Single();
			Assert.Equal(new object[] { "Product 1", "Product 2" }, list.Items.Cast<object>());
			editor.SelectedIndex = 1;
			Assert.Equal("Product 2", editor.SelectedTitle);
			Assert.Equal("http://example.invalid/2", editor.SelectedLink);
			// Save writes the edited title into both the item and the list and keeps the
			// selection. Add appends an item from the title and selects it; with the combo box at
			// index 0, its Fill is false.
			editor.SelectedTitle = "Renamed";
			((Button)editor.Controls.Cast<Control>().First(c => c.Text == "Save")).PerformClick();
			Assert.Equal("Renamed", m_products[1].Caption);
			Assert.Equal("Renamed", list.Items[1]);
			Assert.Equal(1, editor.SelectedIndex);
			editor.SelectedTitle = "New";
			editor.Controls.OfType<ComboBox>().Single().SelectedIndex = 0;
			((Button)editor.Controls.Cast<Control>().First(c => c.Text == "Add")).PerformClick();
			Assert.Equal(3, editor.Catalog.Items.Count);
			Assert.Equal("New", editor.Catalog.Items[2].Caption);
			Assert.Equal("New", list.Items[2]);
			Assert.Equal(2, editor.SelectedIndex);
			Assert.False(editor.Catalog.Items[2].Fill);
		}

		[Fact]
		public void SplitPaneViewForwardsTheSelectionAndShowsStatus()
		{
			SplitPaneView view = new SplitPaneView { Dock = DockStyle.Fill };
			m_form.Controls.Add(view);
			m_form.Show();
			// The gallery is found in the split container's first panel and the status label in
			// its second.
			ProductBrowser2 gallery = view.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<ProductBrowser2>().Single();
			gallery.SetProducts(m_products);
			object sender = null, item = null;
			view.ItemSelected += (s, e) => { sender = s; item = e.Item; };
			// The gallery's selection is raised again by the view, with the view itself as sender.
			typeof(ProductBrowser2).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(gallery, new object[] { new MouseEventArgs(MouseButtons.Left, 1, Center(gallery, 0).X, Center(gallery, 0).Y, 0) });
			Assert.Same(view, sender);
			Assert.Same(m_products[0], item);
			Label status = view.Controls.OfType<SplitContainer>().Single().Panel2.Controls.OfType<Label>().Single();
			view.ShowStatus("Ready");
			Assert.Equal("Ready", status.Text);
			view.ShowStatusWithDetail("Saved", "3 items");
			// ShowStatusWithDetail joins the two texts with Environment.NewLine. ResetView clears
			// the selection, the cards and the status text.
			Assert.Equal("Saved" + Environment.NewLine + "3 items", status.Text);
			view.ResetView();
			Assert.Equal(-1, gallery.GetSelectedIndex());
			Assert.Equal(0, Field<ItemLayout>(gallery, "m_layout").Count);
			Assert.Equal("", status.Text);
		}

		[Fact]
		public void SpringTextBoxFillsTheFreeWidth()
		{
			ToolStrip strip = new ToolStrip { Dock = DockStyle.None, AutoSize = false, Width = 400, GripStyle = ToolStripGripStyle.Hidden };
			ToolStripButton button = new ToolStripButton("Go");
			ToolStripSpringTextBox box = new ToolStripSpringTextBox();
			strip.Items.Add(button);
			strip.Items.Add(box);
			m_form.Controls.Add(strip);
			m_form.Show();
			strip.PerformLayout();
			// The spring box must take all of the strip's display width left over after the
			// button's width and both items' horizontal margins.
			int free = strip.DisplayRectangle.Width - button.Width - button.Margin.Horizontal - box.Margin.Horizontal;
			Assert.Equal(free, box.Width);
		}
	}
}
