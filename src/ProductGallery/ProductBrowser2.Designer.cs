/*
 * Designer part of ProductBrowser2: the card gallery's context menu (open and remove the
 * selected card) and its double-buffered, scrolling surface.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProductGallery
{
	partial class ProductBrowser2
	{
		private void InitializeComponent()
		{
			components = new Container();
			contextMenuStrip1 = new ContextMenuStrip(components);
			openMenuItem = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			removeMenuItem = new ToolStripMenuItem();
			contextMenuStrip1.SuspendLayout();
			SuspendLayout();
			//
			// contextMenuStrip1
			//
			contextMenuStrip1.Items.AddRange(new ToolStripItem[] { openMenuItem, toolStripSeparator1, removeMenuItem });
			contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
			openMenuItem.Text = "Open";
			openMenuItem.Click += new System.EventHandler(openMenuItem_Click);
			removeMenuItem.Text = "Remove";
			removeMenuItem.Click += new System.EventHandler(removeMenuItem_Click);
			//
			// ProductBrowser2
			//
			AutoScroll = true;
			BackColor = SystemColors.Window;
			ContextMenuStrip = contextMenuStrip1;
			DoubleBuffered = true;
			Name = "ProductBrowser2";
			Size = new Size(460, 320);
			contextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
