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
		private Button loadButton;
		private Button saveButton;
		private Button addButton;
		private Button button4;
		private Button button5;
		private ListBox itemListBox;
		private Label titleLabel;
		private TextBox titleTextBox;
		private Button button6;
		private TextBox linkTextBox;
		private Label linkLabel;
		private Button button7;
		private TextBox imageTextBox;
		private ComboBox fillComboBox;
		private Label imageLabel;
		private Label detailLabel;
		private TextBox detailTextBox;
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
				return itemListBox.SelectedIndex;
			}

			set
			{
				itemListBox.SelectedIndex = value;
			}
		}

		public string SelectedTitle
		{
			get
			{
				return titleTextBox.Text;
			}

			set
			{
				titleTextBox.Text = value;
			}
		}

		public string SelectedLink
		{
			get
			{
				return linkTextBox.Text;
			}

			set
			{
				linkTextBox.Text = value;
			}
		}

		public void LoadItems()
		{
			// The list is cleared before refilling so captions are not duplicated on repeated
			// loads.
			itemListBox.Items.Clear();

			foreach (CatalogItem item in Catalog.Items)
			{
				itemListBox.Items.Add(item.Caption);
			}
		}

		public void SaveChanges()
		{
			int nIndex = itemListBox.SelectedIndex;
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

		private void itemListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing a row shows that item's title and link for editing.
			int nIndex = itemListBox.SelectedIndex;
			if (nIndex < 0 || nIndex >= Catalog.Items.Count)
				return;

			SelectedTitle = Catalog.Items[nIndex].Caption;
			SelectedLink = Catalog.Items[nIndex].Url;
		}

		private void loadButton_Click(object sender, EventArgs e)
		{
			LoadItems();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			// The list is reloaded so an edited title shows, and the row stays chosen.
			int nIndex = SelectedIndex;
			SaveChanges();
			LoadItems();
			SelectedIndex = nIndex;
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			// AddItem leaves the list as it is for a "Fit" item; the new row shows either way.
			int nIndex = AddItem(imageTextBox.Text, SelectedTitle, SelectedLink, detailTextBox.Text, fillComboBox.SelectedIndex == 1);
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
