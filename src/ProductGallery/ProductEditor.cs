/*
 * Edits a catalogue through a list box of captions and text boxes for the title and link.
 * LoadItems fills the list in catalogue order, so list position i always matches Catalog.Items[i].
 * SaveChanges relies on that match to write the text boxes back into the selected item. AddItem
 * appends to the catalogue and returns the new index.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProductGallery
{
    public partial class ProductEditor : UserControl
	{
		public ProductCatalog Catalog;

		private IContainer components = null;
		private Button button1;
		private Button button2;
		private Button button3;
		private Button button4;
		private Button button5;
		private ListBox listBox1;
		private Label label1;
		private TextBox textBox1;
		private Button button6;
		private TextBox textBox2;
		private Label label2;
		private Button button7;
		private TextBox textBox3;
		private ComboBox comboBox1;
		private Label label3;
		private Label label4;
		private TextBox textBox4;
		private Button button8;

		public ProductEditor()
		{
			InitializeComponent();

			Catalog = new ProductCatalog();
		}

		public int SelectedIndex
		{
			get
			{
				return listBox1.SelectedIndex;
			}

			set
			{
				listBox1.SelectedIndex = value;
			}
		}

		public string SelectedTitle
		{
			get
			{
				return textBox1.Text;
			}

			set
			{
				textBox1.Text = value;
			}
		}

		public string SelectedLink
		{
			get
			{
				return textBox2.Text;
			}

			set
			{
				textBox2.Text = value;
			}
		}

		public void LoadItems()
		{
			// The list is cleared before refilling so captions are not duplicated on repeated
			// loads.
			listBox1.Items.Clear();

			foreach (CatalogItem item in Catalog.Items)
			{
				listBox1.Items.Add(item.Caption);
			}
		}

		public void SaveChanges()
		{
			int nIndex = listBox1.SelectedIndex;
			// Returns without changes when nothing is selected (-1) or the list has more rows than
			// the catalogue.
			if (nIndex < 0 || nIndex >= Catalog.Items.Count)
				return;

			Catalog.Items[nIndex].Caption = SelectedTitle;
			Catalog.Items[nIndex].Url = SelectedLink;
		}

		public int AddItem(string img, string cap, string url, string detail, bool fill)
		{
			CatalogItem item = new CatalogItem(img, cap, url, detail, fill);

			Catalog.Items.Add(item);

			// The same flag is stored on the item and decides whether the list is rebuilt. When it
			// is false the list box lags behind the catalogue until LoadItems is called.
			if (fill)
			{
				LoadItems();
			}
			// Returns the position of the item just appended. For example, with 3 items already
			// present the new item is at index 3.
			return Catalog.Items.Count-1;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing a row shows that item's title and link for editing.
			int nIndex = listBox1.SelectedIndex;
			if (nIndex < 0 || nIndex >= Catalog.Items.Count)
				return;

			SelectedTitle = Catalog.Items[nIndex].Caption;
			SelectedLink = Catalog.Items[nIndex].Url;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			LoadItems();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// The list is reloaded so an edited title shows, and the row stays chosen.
			int nIndex = SelectedIndex;
			SaveChanges();
			LoadItems();
			SelectedIndex = nIndex;
		}

		private void button3_Click(object sender, EventArgs e)
		{
			// AddItem leaves the list as it is for a "Fit" item; the new row shows either way.
			int nIndex = AddItem(textBox3.Text, SelectedTitle, SelectedLink, textBox4.Text, comboBox1.SelectedIndex == 1);
			LoadItems();
			SelectedIndex = nIndex;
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
