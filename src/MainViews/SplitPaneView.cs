/*
 * Holds a split container with a product view and passes that view's item selection on to outside
 * listeners. The inner view's selection handler hands its event arguments unchanged to
 * OnItemSelected, which raises ItemSelected with this control as the sender.
 */
using System.ComponentModel;
using System.Windows.Forms;
using App.Skins;
using ProductGallery;
using TX_Text_Control_Words;
using ProductView = ProductGallery.ProductBrowser2;

namespace MainViews
{
    public partial class SplitPaneView : UserControl
    {
		private FormMain form = null;

		private IContainer components = null;
		private SplitContainer splitContainer1;
		private ProductView productView1;

		public event ViewChangedHandler ItemSelected;

		public SplitPaneView()
		{
			InitializeComponent();
		}

		private void productView1_ItemSelected(object sender, ValueEventArgs e)
		{
			OnItemSelected(e);
		}

		protected virtual void OnItemSelected(ValueEventArgs e)
		{
			// The delegate is copied to a local first, so an unsubscribe between the null check
			// and the call cannot leave a null to invoke.
			ViewChangedHandler handler = ItemSelected;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		public void RefreshView()
		{
			productView1.Refresh();
		}

		public void ResetView()
		{
			// Empties the gallery and the status line.
			productView1.SetProducts(null);
			ShowStatus("");
		}

		public void ShowStatus(string sText)
		{
			statusLabel.Text = sText;
		}

		public void ShowStatusWithDetail(string sText, string sDetail)
		{
			statusLabel.Text = sText + System.Environment.NewLine + sDetail;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
