/*
 * The word-processor main window: a TextControl to type in, a File menu with open, save, save
 * as, page setup, the recent files and exit, and the window placement kept in Settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TXTextControl;
using TX_Text_Control_Words.Properties;

namespace TX_Text_Control_Words
{
    /// <summary>
    /// Owns one TextControl and one FileHandler made around it; Settings gives the window's
    /// placement at start and takes it back when the window closes.
    /// </summary>
    public class FormMain : Form
    {
        internal TextControl textControl;
        internal FileHandler fileHandler;
        internal ToolStripMenuItem fileMenu;
        private MenuStrip menuStrip;

        public FormMain()
        {
            this.textControl = new TextControl();
            this.textControl.Dock = DockStyle.Fill;
            // FileHandler gets the same control; its FileName, read after each file command, sets
            // the window title.
            this.fileHandler = new FileHandler(this.textControl);
            this.menuStrip = new MenuStrip();
            this.fileMenu = new ToolStripMenuItem("&File");
            // The menu is rebuilt every time it opens, so the recent-file items follow the list
            // currently in Settings.
            this.fileMenu.DropDownOpening += new EventHandler(this.fileMenu_DropDownOpening);
            this.menuStrip.Items.Add(this.fileMenu);
            // The menu strip is added last: docking goes in reverse z-order, so the menu takes the
            // top edge first and the Fill control gets the space left below it.
            this.Controls.Add(this.textControl);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Icon = new Icon(typeof (FormMain).Assembly.GetManifestResourceStream("Words.Resources.TXDocumentServerWords.ico"));
            this.Text = "Words";
            // Manual is needed for Location to be used; WindowState is set last, after the normal
            // bounds it restores to.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = Settings.Default.LastWindowPos;
            this.Size = Settings.Default.LastWindowSize;
            this.WindowState = Settings.Default.LastWindowState;
            this.BuildFileMenu();
        }

        /// <summary>The fixed items, then one numbered item per recent file, then Exit.</summary>
        private void BuildFileMenu()
        {
            // Cleared first so each rebuild doesn't add a second copy of every item.
            this.fileMenu.DropDownItems.Clear();
            this.fileMenu.DropDownItems.Add("&Open...", null, delegate { this.RunFileCommand(() => this.fileHandler.Open(this)); });
            this.fileMenu.DropDownItems.Add("&Save", null, delegate { this.RunFileCommand(() => this.fileHandler.Save(this)); });
            this.fileMenu.DropDownItems.Add("Save &As...", null, delegate { this.RunFileCommand(() => this.fileHandler.SaveAs(this)); });
            this.fileMenu.DropDownItems.Add(new ToolStripSeparator());
            // Page setup runs directly, outside RunFileCommand, with the control and handler it
            // works on.
            this.fileMenu.DropDownItems.Add("Page Set&up...", null, delegate (object sender, EventArgs e) { PageSetup.pageSetup_Click(sender, e, this.textControl, this.fileHandler); });
            this.fileMenu.DropDownItems.Add(new ToolStripSeparator());
            // A null or empty list adds neither recent-file items nor their separator.
            if (Settings.Default.MRUFiles != null && Settings.Default.MRUFiles.Count > 0)
            {
                for (int i = 0; i < Settings.Default.MRUFiles.Count; i++)
                {
                    // Declared inside the loop so each item's delegate captures its own path; for
                    // entries a.rtf and b.txt the items read &1 a.rtf and &2 b.txt, the digit
                    // being the access key.
                    string strPath = Settings.Default.MRUFiles[i];
                    this.fileMenu.DropDownItems.Add(string.Format("&{0} {1}", i + 1, strPath), null, delegate { this.RunFileCommand(() => this.fileHandler.Open(strPath)); });
                }
                this.fileMenu.DropDownItems.Add(new ToolStripSeparator());
            }
            // Closing runs OnFormClosed, which stores the window placement.
            this.fileMenu.DropDownItems.Add("E&xit", null, delegate { this.Close(); });
        }

        private void fileMenu_DropDownOpening(object sender, EventArgs e)
        {
            this.BuildFileMenu();
        }

        /// <summary>Shows a file error instead of ending the program, and the file name in the title.</summary>
        private void RunFileCommand(Action command)
        {
            try
            {
                command();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                // Only IOException, UnauthorizedAccessException and ArgumentException land here;
                // any other exception leaves this method.
                MessageBox.Show(this, ex.Message, "Words", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs after a success and after a shown error alike; a FileName of docs\a.rtf gives
            // a.rtf - Words, and no file name gives Words.
            this.Text = string.IsNullOrEmpty(this.fileHandler.FileName) ? "Words" : Path.GetFileName(this.fileHandler.FileName) + " - Words";
        }

        /// <summary>Keeps the normal bounds even when the window closes maximized; a minimized
        /// window is remembered as normal.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // RestoreBounds gives the normal-state bounds while the window is maximized or
            // minimized, where Bounds would give the maximized or minimized size.
            Rectangle bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            Settings.Default.LastWindowPos = bounds.Location;
            Settings.Default.LastWindowSize = bounds.Size;
            // Minimized is stored as Normal so the next start doesn't open minimized.
            Settings.Default.LastWindowState = this.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : this.WindowState;
            // Without Save the values stay in memory only and are lost on exit.
            Settings.Default.Save();
            base.OnFormClosed(e);
        }
    }
}
