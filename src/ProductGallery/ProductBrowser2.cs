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
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem toolStripMenuItem2;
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

			Invalidate();
		}

		public int GetSelectedIndex()
		{
			LayoutSlot slot = m_layout.FindSelectedSlot();
			// Gives -1 when no slot is flagged, for example straight after SetProducts, because
			// new slots start unselected.
			return slot != null ? slot.Index : -1;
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
