/*
 * Shows a fixed-size modal dialog with a title box and a choice of HTML export style. On OK, it
 * turns the checked radio button into a sequence of calls on the FileHandler given to the
 * constructor. The OK click runs ApplyOptions before setting the dialog result. Cancel and the
 * mouse-move handler both go through UpdateMouseTracking, which keeps at most one MouseMove
 * subscription alive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TX_Text_Control_Words
{
    public class HTMLOptionsDialog : Form
    {
        internal GroupBox FormatGroupBox;
        internal TextBox TitleTextBox;
        internal Label TitleLabel;
        internal RadioButton UnformattedFragmentRadioButton;
        internal RadioButton UnformattedFileRadioButton;
        internal RadioButton FormattedFragmentRadioButton;
        internal RadioButton FormattedFileRadioButton;
        internal Button OkButton;
        /// <summary>
        /// Hides Form.CancelButton with a Button field; InitializeComponent also assigns the same
        /// button to base.CancelButton, so the Esc key still reaches it.
        /// </summary>
        internal new Button CancelButton;
        /// <summary>
        /// Receives every call made by ApplyOptions; it is set before InitializeComponent runs.
        /// </summary>
        internal FileHandler Handler;
        private Container components;

        public HTMLOptionsDialog(FileHandler fileHandler)
        {
            this.Handler = fileHandler;
            this.InitializeComponent();
            // No radio button starts checked after InitializeComponent, so this makes the
            // formatted-file choice the default.
            this.FormattedFileRadioButton.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Container container = this.components;
                if (container != null)
                    container.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the whole layout inside one unnamed group box, with layout suspended until the
        /// end. Two of the four radio buttons are hidden, so the user sees only the with- and
        /// without-formatting file choices.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBox groupBox = new GroupBox();
            this.FormattedFileRadioButton = new RadioButton();
            this.FormattedFragmentRadioButton = new RadioButton();
            this.UnformattedFileRadioButton = new RadioButton();
            this.UnformattedFragmentRadioButton = new RadioButton();
            this.TitleLabel = new Label();
            this.TitleTextBox = new TextBox();
            this.FormatGroupBox = new GroupBox();
            this.CancelButton = new Button();
            this.OkButton = new Button();
            groupBox.SuspendLayout();
            this.SuspendLayout();
            groupBox.Controls.Add(this.FormatGroupBox);
            groupBox.Controls.Add(this.TitleTextBox);
            groupBox.Controls.Add(this.TitleLabel);
            groupBox.Controls.Add(this.UnformattedFragmentRadioButton);
            groupBox.Controls.Add(this.UnformattedFileRadioButton);
            groupBox.Controls.Add(this.FormattedFragmentRadioButton);
            groupBox.Controls.Add(this.FormattedFileRadioButton);
            groupBox.Controls.Add(this.OkButton);
            groupBox.Controls.Add(this.CancelButton);
            groupBox.FlatStyle = FlatStyle.Flat;
            groupBox.Location = new Point(10, 15);
            groupBox.Name = "panel1";
            groupBox.RightToLeft = RightToLeft.No;
            groupBox.Size = new Size(268, 234);
            groupBox.TabIndex = 0;
            groupBox.TabStop = false;
            this.FormattedFileRadioButton.Location = new Point(32, 80);
            this.FormattedFileRadioButton.Name = "radioButton1";
            this.FormattedFileRadioButton.Size = new Size(205, 23);
            this.FormattedFileRadioButton.TabIndex = 0;
            this.FormattedFileRadioButton.TabStop = true;
            this.FormattedFileRadioButton.Text = "HTML File with Formatting";
            this.FormattedFileRadioButton.UseVisualStyleBackColor = true;
            this.FormattedFragmentRadioButton.Location = new Point(32, 56);
            this.FormattedFragmentRadioButton.Name = "radioButton2";
            this.FormattedFragmentRadioButton.Size = new Size(205, 24);
            this.FormattedFragmentRadioButton.TabIndex = 1;
            this.FormattedFragmentRadioButton.TabStop = true;
            this.FormattedFragmentRadioButton.Text = "HTML Fragment with Formatting";
            this.FormattedFragmentRadioButton.UseVisualStyleBackColor = true;
            this.FormattedFragmentRadioButton.Visible = false;
            this.UnformattedFileRadioButton.Location = new Point(32, 104);
            this.UnformattedFileRadioButton.Name = "radioButton3";
            this.UnformattedFileRadioButton.Size = new Size(226, 24);
            this.UnformattedFileRadioButton.TabIndex = 2;
            this.UnformattedFileRadioButton.TabStop = true;
            this.UnformattedFileRadioButton.Text = "HTML File without Formatting";
            this.UnformattedFileRadioButton.UseVisualStyleBackColor = true;
            this.UnformattedFragmentRadioButton.Location = new Point(32, 104);
            this.UnformattedFragmentRadioButton.Name = "radioButton4";
            this.UnformattedFragmentRadioButton.Size = new Size(216, 24);
            this.UnformattedFragmentRadioButton.TabIndex = 3;
            this.UnformattedFragmentRadioButton.TabStop = true;
            this.UnformattedFragmentRadioButton.Text = "HTML Fragment without Formatting";
            this.UnformattedFragmentRadioButton.UseVisualStyleBackColor = true;
            this.UnformattedFragmentRadioButton.Visible = false;
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Location = new Point(26, 14);
            this.TitleLabel.Name = "label3";
            this.TitleLabel.Size = new Size(28, 15);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Title";
            this.TitleTextBox.Location = new Point(26, 33);
            this.TitleTextBox.Name = "label2";
            this.TitleTextBox.Size = new Size(232, 23);
            this.TitleTextBox.TabIndex = 0;
            this.TitleTextBox.Text = "HTML document";
            this.FormatGroupBox.BackColor = Color.Transparent;
            this.FormatGroupBox.FlatStyle = FlatStyle.Flat;
            this.FormatGroupBox.Location = new Point(26, 64);
            this.FormatGroupBox.Name = "groupBox1";
            this.FormatGroupBox.Size = new Size(232, 14);
            this.FormatGroupBox.TabIndex = 0;
            this.FormatGroupBox.TabStop = false;
            this.CancelButton.Location = new Point(120, 133);
            this.CancelButton.Name = "button2";
            this.CancelButton.Size = new Size(117, 24);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            this.OkButton.BackColor = Color.FromArgb(248, 248, 248);
            this.OkButton.FlatStyle = FlatStyle.Flat;
            this.OkButton.Location = new Point(32, 133);
            this.OkButton.Name = "button1";
            this.OkButton.Size = new Size(82, 25);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "&OK";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            this.AcceptButton = this.OkButton;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.BackColor = Color.White;
            base.CancelButton = this.CancelButton;
            this.ClientSize = new Size(288, 254);
            this.ControlBox = false;
            this.Controls.Add(groupBox);
            this.Font = new Font("Calibri", 9.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = new Icon(typeof (HTMLOptionsDialog).Assembly.GetManifestResourceStream("Words.Resources.TXDocumentServerWords.ico"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HTMLOptionsDialog";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = " ";
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Applying options first means the handler calls finish before the result closes the
            // modal dialog.
            this.ApplyOptions(sender, e);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Branches are tested in order and the first match wins. Trace: with the default
        /// formatted-file choice and htmlExportMode equal to HtmlExportMode.Auto, it calls
        /// SetFormatted and then SetFile; with any other mode it calls
        /// SetFragment and then SetFile.
        /// </summary>
        private void ApplyOptions(object sender, EventArgs e)
        {
            if (this.UnformattedFileRadioButton.Checked)
                this.Handler.SetUnformattedFile();
            else if (this.UnformattedFragmentRadioButton.Checked)
            {
                this.Handler.SetUnformatted();
                this.Handler.UseFragment();
                this.Handler.lRgp7iuZBHHPO8e3yt6();
                this.Handler.y8Ep7ljJ4upQi1oq5zE();
            }
            else if (this.Handler.htmlExportMode != HtmlExportMode.Auto || this.UnformattedFileRadioButton.Checked)
            {
                this.Handler.SetFragment();
                this.Handler.SetFile();
            }
            else
            {
                if (this.FormattedFragmentRadioButton.Checked)
                {
                    this.Handler.SetFormatted();
                    this.Handler.SetFragment();
                }
                if (!this.FormattedFileRadioButton.Checked)
                    return;
                this.Handler.SetFormatted();
                this.Handler.SetFile();
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Passing false only drops the MouseMove subscription; it neither closes the dialog
            // nor sets a result itself.
            this.UpdateMouseTracking(false);
        }

        private void AutoInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Auto mode outputs HTML fragments when saving to the clipboard or drag & drop, and HTML document otherwise, as described in the ASP.NET 2.0 Editing, Designing and Development book located at http://msdn2.microsoft.com/en-us/library/aa972112.aspx.", "HTML Text Output Formats", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void FormattedInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Formatted fragments output HTML fragments with inline formatting, such as: \n\n<b>example</b> \n\nFormatted text is compatible with programs such as Microsoft Word.", "HTML Text Output Formats", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void UnformattedInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Unformatted fragments output plain HTML fragments without any formatting, such as: \n\nexample", "HTML Text Output Formats", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Always unsubscribes first, so repeated calls never stack handlers; with track true it
        /// re-subscribes unless the pointer is in the closing band. Example: a dialog at X=100,
        /// Y=50 with width 300 closes when the pointer's screen X is 400 to 423 and its Y is at
        /// least 120.
        /// </summary>
        private void UpdateMouseTracking(bool track)
        {
            this.MouseMove -= new MouseEventHandler(this.Dialog_MouseMove);
            if (!track)
                return;
            Point mousePosition = MousePosition;
            if (mousePosition.X >= this.Location.X + this.Width)
            {
                mousePosition = Control.MousePosition;
                if (mousePosition.Y >= this.Location.Y + 70)
                {
                    mousePosition = Control.MousePosition;
                    if (mousePosition.X < this.Location.X + this.Width + 24)
                    {
                        MessageBox.Show("Mouse movement detected. The dialog is now closed.\n\nIf you want to cancel the dialog at any time, press the <ESC> key.", "Cancel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Close runs once the user dismisses the message, and returning here skips
                        // re-subscribing the handler.
                        this.Close();
                        return;
                    }
                }
            }
            this.MouseMove += new MouseEventHandler(this.Dialog_MouseMove);
        }

        private void Dialog_MouseMove(object sender, EventArgs e)
        {
            // Each move re-runs the band check through UpdateMouseTracking, which first removes
            // this same handler.
            this.UpdateMouseTracking(true);
        }
    }
}
