/*
 * Stand-in for the renamed list-view library (namespace ItemListView), which can't
 * be had here. ItemStore is a framework ListView, ImageBuffer holds a framework ImageList,
 * ItemRendererBase draws one item and RenderState is the drawing state handed to a renderer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ItemListView
{
	/// <summary>The list view that shows the items.</summary>
	public class ItemStore : ListView
	{
	}

	/// <summary>Holds the images a list view draws, in a framework ImageList.</summary>
	public class ImageBuffer : Component
	{
		public readonly ImageList Images = new ImageList();

		public ImageBuffer(IContainer container)
		{
			Images.ColorDepth = ColorDepth.Depth32Bit;
			container.Add(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Images.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>Draws one item; returns false to leave the item to the default drawing.</summary>
	public abstract class ItemRendererBase
	{
		public abstract bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle rect, object item);
	}

	/// <summary>The state an item is drawn in.</summary>
	public class RenderState
	{
	}
}
