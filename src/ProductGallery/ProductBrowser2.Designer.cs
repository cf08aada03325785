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
			toolStripMenuItem1 = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			toolStripMenuItem2 = new ToolStripMenuItem();
			contextMenuStrip1.SuspendLayout();
			SuspendLayout();
			//
			// contextMenuStrip1
			//
			contextMenuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripSeparator1, toolStripMenuItem2 });
			contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
			toolStripMenuItem1.Text = "Open";
			toolStripMenuItem1.Click += new System.EventHandler(toolStripMenuItem1_Click);
			toolStripMenuItem2.Text = "Remove";
			toolStripMenuItem2.Click += new System.EventHandler(toolStripMenuItem2_Click);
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
