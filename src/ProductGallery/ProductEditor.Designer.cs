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
			listBox1 = new ListBox();
			label1 = new Label();
			textBox1 = new TextBox();
			label2 = new Label();
			textBox2 = new TextBox();
			label3 = new Label();
			textBox3 = new TextBox();
			label4 = new Label();
			textBox4 = new TextBox();
			comboBox1 = new ComboBox();
			button1 = new Button();
			button2 = new Button();
			button3 = new Button();
			SuspendLayout();
			//
			// listBox1
			//
			listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			listBox1.IntegralHeight = false;
			listBox1.Location = new Point(8, 8);
			listBox1.Size = new Size(180, 224);
			listBox1.SelectedIndexChanged += new System.EventHandler(listBox1_SelectedIndexChanged);
			//
			// the item's fields
			//
			label1.Location = new Point(196, 11);
			label1.Size = new Size(50, 20);
			label1.Text = "Title:";
			textBox1.Location = new Point(250, 8);
			textBox1.Size = new Size(200, 20);
			label2.Location = new Point(196, 39);
			label2.Size = new Size(50, 20);
			label2.Text = "Link:";
			textBox2.Location = new Point(250, 36);
			textBox2.Size = new Size(200, 20);
			label3.Location = new Point(196, 67);
			label3.Size = new Size(50, 20);
			label3.Text = "Image:";
			textBox3.Location = new Point(250, 64);
			textBox3.Size = new Size(200, 20);
			label4.Location = new Point(196, 95);
			label4.Size = new Size(50, 20);
			label4.Text = "Detail:";
			textBox4.Location = new Point(250, 92);
			textBox4.Size = new Size(200, 20);
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.Items.AddRange(new object[] { "Fit", "Fill" });
			comboBox1.Location = new Point(250, 120);
			comboBox1.Size = new Size(100, 21);
			comboBox1.SelectedIndex = 1;
			//
			// button1 (Load), button2 (Save), button3 (Add)
			//
			button1.Location = new Point(196, 156);
			button1.Size = new Size(80, 24);
			button1.Text = "Load";
			button1.Click += new System.EventHandler(button1_Click);
			button2.Location = new Point(282, 156);
			button2.Size = new Size(80, 24);
			button2.Text = "Save";
			button2.Click += new System.EventHandler(button2_Click);
			button3.Location = new Point(368, 156);
			button3.Size = new Size(80, 24);
			button3.Text = "Add";
			button3.Click += new System.EventHandler(button3_Click);
			//
			// ProductEditor
			//
			Controls.AddRange(new Control[] { listBox1, label1, textBox1, label2, textBox2, label3, textBox3, label4, textBox4, comboBox1, button1, button2, button3 });
			Name = "ProductEditor";
			Size = new Size(460, 240);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
