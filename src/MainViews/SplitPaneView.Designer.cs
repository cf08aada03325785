/*
 * Designer part of SplitPaneView: the product gallery above, the status text below.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MainViews
{
	partial class SplitPaneView
	{
		private Label statusLabel;

		private void InitializeComponent()
		{
			splitContainer1 = new SplitContainer();
			productView1 = new ProductGallery.ProductBrowser2();
			statusLabel = new Label();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			SuspendLayout();
			//
			// splitContainer1
			//
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Orientation = Orientation.Horizontal;
			splitContainer1.Panel1.Controls.Add(productView1);
			splitContainer1.Panel2.Controls.Add(statusLabel);
			splitContainer1.Size = new Size(480, 360);
			splitContainer1.SplitterDistance = 300;
			//
			// productView1
			//
			productView1.Dock = DockStyle.Fill;
			productView1.ItemSelected += new App.Skins.SelectionChangedHandler(productView1_ItemSelected);
			//
			// statusLabel
			//
			statusLabel.Dock = DockStyle.Fill;
			statusLabel.Padding = new Padding(4);
			//
			// SplitPaneView
			//
			Controls.Add(splitContainer1);
			Name = "SplitPaneView";
			Size = new Size(480, 360);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			splitContainer1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
