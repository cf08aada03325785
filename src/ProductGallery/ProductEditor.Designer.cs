/*
 * Designer part of ProductEditor: the list of captions, the title, link, image and detail boxes,
 * the fill choice, and the Load, Save and Add buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProductGallery
{
	partial class ProductEditor
	{
		private void InitializeComponent()
		{
			itemListBox = new ListBox();
			titleLabel = new Label();
			titleTextBox = new TextBox();
			linkLabel = new Label();
			linkTextBox = new TextBox();
			imageLabel = new Label();
			imageTextBox = new TextBox();
			detailLabel = new Label();
			detailTextBox = new TextBox();
			fillComboBox = new ComboBox();
			loadButton = new Button();
			saveButton = new Button();
			addButton = new Button();
			SuspendLayout();
			//
			// itemListBox
			//
			itemListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			itemListBox.IntegralHeight = false;
			itemListBox.Location = new Point(8, 8);
			itemListBox.Size = new Size(180, 224);
			itemListBox.SelectedIndexChanged += new System.EventHandler(itemListBox_SelectedIndexChanged);
			//
			// the item's fields
			//
			titleLabel.Location = new Point(196, 11);
			titleLabel.Size = new Size(50, 20);
			titleLabel.Text = "Title:";
			titleTextBox.Location = new Point(250, 8);
			titleTextBox.Size = new Size(200, 20);
			linkLabel.Location = new Point(196, 39);
			linkLabel.Size = new Size(50, 20);
			linkLabel.Text = "Link:";
			linkTextBox.Location = new Point(250, 36);
			linkTextBox.Size = new Size(200, 20);
			imageLabel.Location = new Point(196, 67);
			imageLabel.Size = new Size(50, 20);
			imageLabel.Text = "Image:";
			imageTextBox.Location = new Point(250, 64);
			imageTextBox.Size = new Size(200, 20);
			detailLabel.Location = new Point(196, 95);
			detailLabel.Size = new Size(50, 20);
			detailLabel.Text = "Detail:";
			detailTextBox.Location = new Point(250, 92);
			detailTextBox.Size = new Size(200, 20);
			fillComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			fillComboBox.Items.AddRange(new object[] { "Fit", "Fill" });
			fillComboBox.Location = new Point(250, 120);
			fillComboBox.Size = new Size(100, 21);
			fillComboBox.SelectedIndex = 1;
			//
			// loadButton, saveButton, addButton
			//
			loadButton.Location = new Point(196, 156);
			loadButton.Size = new Size(80, 24);
			loadButton.Text = "Load";
			loadButton.Click += new System.EventHandler(loadButton_Click);
			saveButton.Location = new Point(282, 156);
			saveButton.Size = new Size(80, 24);
			saveButton.Text = "Save";
			saveButton.Click += new System.EventHandler(saveButton_Click);
			addButton.Location = new Point(368, 156);
			addButton.Size = new Size(80, 24);
			addButton.Text = "Add";
			addButton.Click += new System.EventHandler(addButton_Click);
			//
			// ProductEditor
			//
			Controls.AddRange(new Control[] { itemListBox, titleLabel, titleTextBox, linkLabel, linkTextBox, imageLabel, imageTextBox, detailLabel, detailTextBox, fillComboBox, loadButton, saveButton, addButton });
			Name = "ProductEditor";
			Size = new Size(460, 240);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
