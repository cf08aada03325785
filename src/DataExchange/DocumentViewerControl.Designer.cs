/*
 * The designer part of DocumentViewerControl: the tool strip with its buttons, labels and the
 * bind/close menu, the elapsed-time label, the timer, the open worker, the tool tip and the card
 * store, the wiring of their handlers, the nested event delegates and the thread-safe setters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataExchange
{
    partial class DocumentViewerControl
    {
        public delegate void LoadCompletedHandler(object sender, App.Skins.ValueEventArgs e);
        public delegate void ClosedHandler(object sender, App.Skins.ValueEventArgs e);

        private ToolStrip toolStrip;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new ToolTip(this.components);
            this.openWorker = new BackgroundWorker();
            this.cardStore = new PinyinConversion.CardStore();
            this.components.Add(this.cardStore);
            this.toolStrip = new ToolStrip();
            this.viewButton = new ToolStripButton();
            this.editStateButton = new ToolStripButton();
            this.processLabel = new ToolStripLabel();
            this.separator1 = new ToolStripSeparator();
            this.timeLabel = new ToolStripLabel();
            this.colonLabel = new ToolStripLabel();
            this.indexButton = new ToolStripButton();
            this.bindDropDown = new ToolStripDropDownButton();
            this.bindMenuItem = new ToolStripMenuItem();
            this.closeMenuItem = new ToolStripMenuItem();
            this.separator2 = new ToolStripSeparator();
            this.elapsedLabel = new Label();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            this.refreshTimer.Interval = 500;
            this.refreshTimer.Tick += new EventHandler(this.OnRefreshTimerTick);
            this.openWorker.WorkerSupportsCancellation = true;
            this.openWorker.DoWork += new DoWorkEventHandler(this.OnOpenWorkerDoWork);
            this.openWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnOpenWorkerCompleted);
            this.toolStrip.Dock = DockStyle.Fill;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.viewButton, this.editStateButton, this.processLabel, this.separator1,
                this.timeLabel, this.colonLabel, this.indexButton, this.separator2, this.bindDropDown });
            this.viewButton.Text = "View";
            this.editStateButton.Text = "Edit";
            this.timeLabel.Text = "Time";
            this.indexButton.Text = "Index";
            this.indexButton.Click += new EventHandler(this.OnIndexButtonClick);
            this.bindDropDown.Text = "Options";
            this.bindDropDown.DropDownItems.AddRange(new ToolStripItem[] { this.bindMenuItem, this.closeMenuItem });
            this.bindMenuItem.Text = "Bind to this machine";
            this.bindMenuItem.Click += new EventHandler(this.OnBindMachineClick);
            this.closeMenuItem.Text = "Close";
            this.closeMenuItem.Click += new EventHandler(this.OnViewerExited);
            this.elapsedLabel.Dock = DockStyle.Right;
            this.elapsedLabel.TextAlign = ContentAlignment.MiddleRight;
            this.elapsedLabel.Width = 80;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.elapsedLabel);
            this.Size = new Size(520, 28);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>Sets a Label's or a tool-strip item's text on the UI thread; bAppend adds the
        /// text to what is there.</summary>
        private void SetLabelText(Component label, string strText, bool bAppend)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => this.SetLabelText(label, strText, bAppend)));
                return;
            }
            Control control = label as Control;
            ToolStripItem item = label as ToolStripItem;
            if (control != null)
                control.Text = bAppend ? control.Text + strText : strText;
            else if (item != null)
                item.Text = bAppend ? item.Text + strText : strText;
        }

        private void SetToolTip(Control control, string strText)
        {
            this.toolTip.SetToolTip(control, strText);
        }

        private void SetToolTip(ToolStripItem item, string strText)
        {
            item.ToolTipText = strText;
        }

        /// <summary>Back to the state before a session: no elapsed time, default colours.</summary>
        private void ResetView()
        {
            this.showElapsed = false;
            this.editStartTime = DateTime.MinValue;
            this.SetLabelText(this.elapsedLabel, "", false);
            this.SetLabelText(this.colonLabel, "", false);
            this.viewButton.BackColor = DefaultBackColor;
            this.editStateButton.BackColor = DefaultBackColor;
            this.editStateButton.ToolTipText = "";
            this.refreshTimer.Enabled = true;
        }
    }
}
