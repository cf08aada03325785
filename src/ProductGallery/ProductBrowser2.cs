/*
 * Shows a list of products as layout slots, one slot for each product. SetProducts rebuilds the
 * slots and clears the selection. GetSelectedIndex reads the selection back from the slots'
 * IsSelected flags as a position in the list that was passed in. The nested renderer draws each
 * item as a filled rounded rectangle with a highlight-coloured border.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Skins;
using ItemListView;
using Product = CatalogItem;

namespace ProductGallery
{
	public partial class ProductBrowser2 : UserControl
	{
		private bool m_bOver = false;
		/// <summary>
		/// SetProducts resets this to null, and CanSelect reports whether it is set.
		/// </summary>
		public Product SelectedProduct;
		private ItemLayout m_layout;
		private DateTime m_dtLastClick;

		private IContainer components = null;
		private ItemStore itemStore1;
		private ImageBuffer imageBuffer1;
		private ImageBuffer imageBuffer2;
		private ImageBuffer imageBuffer3;
		private ImageBuffer imageBuffer4;
		private ImageBuffer imageBuffer5;
		private ImageBuffer imageBuffer6;
		private ImageBuffer imageBuffer7;
		private ImageBuffer imageBuffer8;
		private ImageBuffer imageBuffer9;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem openMenuItem;
		private ToolStripMenuItem removeMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem toolStripMenuItem5;
		private Timer timer1;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripSeparator toolStripSeparator3;

		/// <summary>
		/// Declared with new, so it hides Control.CanSelect. Code that reaches this control through
		/// a Control reference still gets the base property.
		/// </summary>
		public new bool CanSelect
		{
			get
			{
				return SelectedProduct != null;
			}
		}

		public ProductBrowser2()
		{
			InitializeComponent();

			m_layout = new ItemLayout();
		}

		public void SetProducts(List<Product> lst)
		{
			// Old slots and the old selection are dropped first, so no slot from a previous list
			// can be reported as selected.
			m_layout.ClearItems();
			SelectedProduct = null;

			if (lst != null)
			{
				for (int i = 0; i < lst.Count; i++)
				{
					// Each slot starts with empty bounds, which contain no point, so hit tests
					// miss until bounds are assigned. The index is the position in lst, which lets
					// GetSelectedIndex map back into that list.
					m_layout.AddSlot(Rectangle.Empty, lst[i], i);
				}
			}
			LayoutSlots();

			Invalidate();
		}

		public int GetSelectedIndex()
		{
			LayoutSlot slot = m_layout.FindSelectedSlot();
			// Gives -1 when no slot is flagged, for example straight after SetProducts, because
			// new slots start unselected.
			return slot != null ? slot.Index : -1;
		}

		/// <summary>
		/// Raised when a click changes the selected card; Item is the selected product, or null.
		/// </summary>
		public event SelectionChangedHandler ItemSelected;

		private const int CardWidth = 140;
		private const int CardHeight = 100;
		private const int CardGap = 8;
		private readonly CustomItemRenderer m_renderer = new CustomItemRenderer();

		private void LayoutSlots()
		{
			// Cards flow left to right in list order and wrap at the control's width, at least one
			// a row; the scroll range covers the last row.
			int nColumns = Math.Max(1, (ClientSize.Width - CardGap) / (CardWidth + CardGap));
			for (int i = 0; i < m_layout.Slots.Count; i++)
			{
				m_layout.Slots[i].Bounds = new Rectangle(CardGap + i % nColumns * (CardWidth + CardGap),
					CardGap + i / nColumns * (CardHeight + CardGap), CardWidth, CardHeight);
			}
			int nRows = (m_layout.Slots.Count + nColumns - 1) / nColumns;
			AutoScrollMinSize = new Size(0, nRows == 0 ? 0 : CardGap + nRows * (CardHeight + CardGap));
		}

		private LayoutSlot HitTest(Point pt)
		{
			// Slot bounds are in scrolled content coordinates.
			return m_layout.HitTest(new Point(pt.X - AutoScrollPosition.X, pt.Y - AutoScrollPosition.Y));
		}

		private void SelectSlot(LayoutSlot slot)
		{
			if (slot == m_layout.FindSelectedSlot())
				return;

			foreach (LayoutSlot s in m_layout.Slots)
				s.IsSelected = s == slot;
			SelectedProduct = slot != null ? slot.Product : null;
			Invalidate();

			SelectionChangedHandler handler = ItemSelected;
			if (handler != null)
			{
				handler(this, new ValueEventArgs(SelectedProduct));
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The designer sizes the control before the constructor creates the layout.
			if (m_layout != null)
			{
				LayoutSlots();
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			foreach (LayoutSlot slot in m_layout.Slots)
			{
				m_renderer.RenderItem(null, g, slot.Bounds, slot.Product);
				// The selected card is tinted with the highlight colour, the card under the mouse framed.
				if (slot.IsSelected)
				{
					using (Brush brush = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
						g.FillRectangle(brush, slot.Bounds);
				}
				if (m_bOver && slot == m_layout.HoverSlot)
					g.DrawRectangle(SystemPens.HotTrack, Rectangle.Inflate(slot.Bounds, 2, 2));
				using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
					g.DrawString(slot.Product.Caption, Font, SystemBrushes.WindowText, slot.Bounds, format);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			m_bOver = true;
			LayoutSlot slot = HitTest(e.Location);
			if (slot != m_layout.HoverSlot)
			{
				m_layout.HoverSlot = slot;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			m_bOver = false;
			m_layout.HoverSlot = null;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			LayoutSlot slot = HitTest(e.Location);
			// A second left click on the selected card within the double-click time activates it.
			if (e.Button == MouseButtons.Left && slot != null && slot.IsSelected
				&& (DateTime.Now - m_dtLastClick).TotalMilliseconds <= SystemInformation.DoubleClickTime)
			{
				m_dtLastClick = DateTime.MinValue;
				OnItemActivated(new ValueEventArgs(slot.Product));
				return;
			}
			m_dtLastClick = DateTime.Now;
			SelectSlot(slot);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Enter || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter && SelectedProduct != null)
				OnItemActivated(new ValueEventArgs(SelectedProduct));
		}

		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			openMenuItem.Enabled = CanSelect;
			removeMenuItem.Enabled = CanSelect;
		}

		private void openMenuItem_Click(object sender, EventArgs e)
		{
			if (SelectedProduct != null)
				OnItemActivated(new ValueEventArgs(SelectedProduct));
		}

		private void removeMenuItem_Click(object sender, EventArgs e)
		{
			// Takes the selected card out of the gallery; the others close up.
			LayoutSlot slot = m_layout.FindSelectedSlot();
			if (slot == null)
				return;
			SelectSlot(null);
			m_layout.RemoveItem(slot);
			LayoutSlots();
		}

		public event ItemActivatedHandler ItemActivated;

		protected virtual void OnItemActivated(ValueEventArgs e)
		{
			// A local copy is used so the handler cannot become null between the check and the
			// call.
			ItemActivatedHandler handler = ItemActivated;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		internal class CustomItemRenderer : ItemRendererBase
		{
			/// <summary>
			/// The pen and brush are created once per renderer from system colours and reused for
			/// every item.
			/// </summary>
			internal Pen borderPen;
			internal Brush fillBrush;

			public CustomItemRenderer()
			{
				InitializeResources();
			}

			public void InitializeResources()
			{
				borderPen = new Pen(SystemColors.Highlight, 1f);
				fillBrush = new SolidBrush(SystemColors.Window);
			}

			public override bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle rect, object item)
			{
				// Always reports success. The null store and state are never read by DrawItem.
				DrawItem(g, rect, item, null, null);
				return true;
			}

			public void DrawItem(Graphics g, Rectangle rect, object item, ItemStore store, RenderState state)
			{
				if (g == null)
					return;

				// The Rectangle converts implicitly to RectangleF. The path is disposed after each
				// draw.
				using (GraphicsPath path = CreateRoundedRectangle(rect, 4f))
				{
					g.FillPath(fillBrush, path);
					g.DrawPath(borderPen, path);
				}
			}

			private GraphicsPath CreateRoundedRectangle(RectangleF rect, float radius)
			{
				GraphicsPath path = new GraphicsPath();
				float diameter = radius * 2f;

				// Square corners are used when the corner diameter does not fit. For example,
				// radius 4 gives diameter 8, so a rectangle 6 pixels tall is drawn plain.
				if (diameter <= 0f || diameter > rect.Width || diameter > rect.Height)
				{
					path.AddRectangle(rect);
					return path;
				}

				// The corners go clockwise from the top-left, each a 90-degree sweep, and AddArc
				// joins consecutive arcs with straight edges.
				path.AddArc(rect.X, rect.Y, diameter, diameter, 180f, 90f);
				path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, 270f, 90f);
				path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0f, 90f);
				path.AddArc(rect.X, rect.Bottom - diameter, diameter, diameter, 90f, 90f);
				path.CloseFigure();
				return path;
			}
		}
	}
}
