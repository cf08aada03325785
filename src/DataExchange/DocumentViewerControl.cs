/*
 * Hosts a control that opens a document in a separate viewer process and tracks the editing
 * session. OpenDocument stores the document and profile, publishes the hash and quick-save values
 * through FilesInfoBus, and starts openWorker, whose DoWork handler passes them to DocumentOpener
 * and keeps the returned display name. OnViewerStarted records the start time, and the refresh
 * timer then redraws the elapsed time and a blinking colon on every tick. When the viewer exits or
 * the exchange service closes, CloseViewer stops monitoring, deletes temp files, waits for the
 * viewer process and raises LoadCompleted with the profile, current path and display name.
 */
using System;
using System.Data; 
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataExchange
{
    public partial class DocumentViewerControl : UserControl
    {   
        /// <summary>
        /// Set to DateTime.MinValue in the constructor and to the current time in OnViewerStarted,
        /// which also sets showElapsed; each refresh tick measures the elapsed span from it.
        /// </summary>
        private DateTime editStartTime;
        private Label elapsedLabel;
        private string hintText;
        /// <summary>
        /// Gates OnRefreshTimerTick: while false, ticks return without touching the labels.
        /// </summary>
        private bool showElapsed;
        private string statusMessage;
        public ChmBuilder.ChmBuilder2 Document;
        private App.Skins.DocumentProfile profile;
        public bool AllowPrinting;
        public bool AllowSaving;
        public string DisplayName;
        /// <summary>
        /// When non-null, CloseViewer and ExitApplication call WaitForExit with no timeout, so the
        /// calling thread blocks until the viewer ends.
        /// </summary>
        public Process ViewerProcess;
        public ChmBuilder.Session ActiveSession;
        private string statusText;
        private IContainer components;
        private System.Windows.Forms.Timer refreshTimer;
        private ToolTip toolTip;
        private BackgroundWorker openWorker;
        private PinyinConversion.CardStore cardStore;
        private ToolStripButton viewButton;
        private ToolStripButton editStateButton;
        private ToolStripLabel processLabel;
        private ToolStripSeparator separator1;
        private ToolStripLabel timeLabel;
        private ToolStripButton indexButton;
        private ToolStripDropDownButton bindDropDown;
        private ToolStripMenuItem bindMenuItem;
        private ToolStripMenuItem closeMenuItem;
        private ToolStripSeparator separator2;
        private ToolStripLabel colonLabel;

        public DocumentViewerControl()
        {
            InitializeComponent();

            // No-op delegates give both events a handler from the start, so raising them works
            // even with no subscriber.
            Closed = (a, b) => { };
            LoadCompleted = (a, b) => { };

            DoubleBuffered = true;
            this.SetLabelText(elapsedLabel, "", false);
            
            statusMessage = string.Empty;
            
            hintText = string.Empty;
            // MinValue means no session has started yet; OnViewerStarted replaces it.
            editStartTime = DateTime.MinValue;
            this.SetToolTip(elapsedLabel, hintText);
            
            // The timer runs from construction on, but ticks only change anything while
            // showElapsed is true.
            refreshTimer.Enabled = true;
        }

        private void OnStatusItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting StatusText also renames the control and publishes the name as
        /// ArchiveBus.Current.WindowName; CloseViewer and OnViewerExited later copy this.Name into
        /// cardStore.OwnerName.
        /// </summary>
        public string StatusText { get { return statusText; } set { statusText = value; this.Name = value; ArchiveBus.Current.WindowName = value; } }
        
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if openWorker is still busy, so a second
        /// call must wait for the first open to finish. The hash and quick-save values go into
        /// static FilesInfoBus fields because OnOpenWorkerDoWork reads them from there.
        /// </summary>
        public void OpenDocument(ChmBuilder.ChmBuilder2 doc, App.Skins.DocumentProfile dpd, string strFileFullPathName, string strHash, int nQuickSave)
        {
            Document = doc;
            profile = dpd;
            FilesInfoBus.strHash = strHash;
            FilesInfoBus.nQuickSave = nQuickSave;
            this.ResetView();
            openWorker.RunWorkerAsync(strFileFullPathName);
        }

        /// <summary>
        /// Teardown order: cancel the worker, stop monitoring, delete temp files, set the exit
        /// flag, pause 125 ms, close the host form, end and wait for the viewer process, then clear
        /// the card store and raise LoadCompleted and Closed. DisplayName is read only after the
        /// wait, so it holds whatever OnOpenWorkerDoWork wrote.
        /// </summary>
        private void CloseViewer()
        {
            openWorker.CancelAsync();
            CommonUtils.StopMonitoring();
            CommonUtils.ClearTempFiles();
            CommonUtils.m_bExitApp = true;
            Thread.Sleep(125);
            if (ParentForm != null)
                ParentForm.Close();
            if (ViewerProcess != null)
            {
                // A viewer still running (the exchange service closed) is asked to close, then ended.
                ViewerProcess.Exited -= OnViewerExited;
                if (!ViewerProcess.HasExited && !(ViewerProcess.CloseMainWindow() && ViewerProcess.WaitForExit(5000)))
                    ViewerProcess.Kill();
                ViewerProcess.WaitForExit();
            }
            cardStore.Clear();
            cardStore.OwnerName = this.Name;
            OnLoadCompleted(new App.Skins.ValueEventArgs { dpd = profile, strFilePath = FilesInfoBus.strCurrFilePath, strDisplayName = DisplayName });
            refreshTimer.Enabled = false;
            OnClosed(new App.Skins.ValueEventArgs { dpd = profile, strFilePath = FilesInfoBus.strCurrFilePath, strDisplayName = DisplayName });
        }
        
        /// <summary>
        /// Quoting the path keeps a path with spaces as a single argument, and UseShellExecute lets
        /// the shell locate the executable by name.
        /// </summary>
        public static ProcessStartInfo CreateStartInfo(App.Skins.DocumentProfile dpd, string strFileFullPathName, bool silent = false)
        {
            return new ProcessStartInfo
            {
                FileName = "CACAViewer.exe",
                UseShellExecute = true,
                Arguments = string.Format("\"{0}\"", strFileFullPathName)
            };
        }

        /// <summary>
        /// Splits the span into hours, minutes and seconds, then formats them with the document's
        /// short or long pattern, or with the built-in ones when Document is null. Every pattern
        /// receives hours, minutes and seconds as {0}, {1} and {2}. Example: 3725 s gives 1 h, 2
        /// min and 5 s, which the built-in long pattern renders as " 1:02:05".
        /// </summary>
        private string FormatElapsed(TimeSpan elapsed, bool compact)
        {
            string strFormat;

            // Convert.ToUInt32 rounds to the nearest second and throws OverflowException for a
            // negative span or one past the uint range.
            uint nSessionTotalTime = Convert.ToUInt32(elapsed.TotalSeconds);
            uint nHour = nSessionTotalTime / 3600;
            uint nMinute = nSessionTotalTime % 3600 / 60;
            uint nSecond = nSessionTotalTime % 3600 % 60;
            if (null != Document)
            {
                if (0 == nHour)
                    strFormat = this.Document.GetShortTimeFormat();
                else
                    strFormat = this.Document.GetLongTimeFormat();
            }
            else
            {
                // The short pattern leaves out {0}, and string.Format ignores unused arguments, so
                // 125 s shows as "02:05".
                if (0 == nHour)
                    strFormat = "{1:00}:{2:00}";
                else
                    strFormat = "{0,2}:{1:00}:{2:00}";
            }
            return string.Format(strFormat, nHour, nMinute, nSecond);
        }

        private void OnInfoTimerTick(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Updates the elapsed time, then the separator: even seconds show ':' and odd seconds a
        /// space, so the colon blinks as the seconds pass.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            if (!showElapsed)
            {
                return;
            }
            // Example: 90 s after the start shows "01:30" with the built-in patterns.
            TimeSpan ts = DateTime.Now - editStartTime;
            this.SetLabelText(elapsedLabel, FormatElapsed(ts, false), false);
            this.SetLabelText(colonLabel, new string(DateTimeOffset.Now.Second % 2 == 0 ? ':' : ' ', 1), false);
        }

        /// <summary>
        /// Checks the binding flags in a fixed priority order (custom SBH, one server, hard disk,
        /// CPU, MAC) and acts only on the first one that is set. A Verify result of 0 means
        /// success: the matching code becomes the machine code and the configuration is saved. Any
        /// other result changes nothing.
        /// </summary>
        private void OnBindMachineClick(object sender, EventArgs e)
        {
            if (CFGMgr.GetBool("m_bSpecifyCustomSBH"))
            {
                int nRet = new CustomSbhBinding().Verify();
                if (nRet == 0)
                {
                    CommonUtils.SetMachineCode(CommonUtils.GetCustomSbhCode(false));
                    CFGMgr.Save(DatVe.ConfigFile);
                }
            }
            else
            if (CFGMgr.GetBool("m_bSpecifyByOneServer"))
            {
                int nRet = new OneServerBinding().Verify();
                if (nRet == 0)
                {
                    CommonUtils.SetMachineCode(CommonUtils.GetServerCode());
                    CFGMgr.Save(DatVe.ConfigFile);
                }
            }
            else
            if (CFGMgr.GetBool("m_bSpecifyHardDiskSerialNo"))
            {
                // Unlike the other branches, success here sets the machine code without saving the
                // configuration file.
                int nRet = new HardDiskBinding().Verify();
                if (nRet == 0)
                {
                    CommonUtils.SetMachineCode(CommonUtils.GetHardDiskSerialNo());
                }
                // do not set
            }
            else
            if (CFGMgr.GetBool("m_bSpecifyASICPU"))
            {
                int nRet = new CpuBinding().Verify();
                if (nRet == 0)
                {
                    CommonUtils.SetMachineCode(CommonUtils.GetCpuId(false));
                    CFGMgr.Save(DatVe.ConfigFile);
                }
            }
            else
            if (CFGMgr.GetBool("m_bSpecifyMACAddr"))
            {
                int nRet = new MacAddressBinding().Verify();
                if (nRet == 0)
                {
                    CommonUtils.SetMachineCode(CommonUtils.GetMacAddress());
                    CFGMgr.Save(DatVe.ConfigFile);
                }
            }
        }

        /// <summary>
        /// Clears the current path before CloseViewer, so the LoadCompleted event it raises carries
        /// an empty strFilePath. CloseViewer then runs the monitoring stop and temp cleanup a
        /// second time.
        /// </summary>
        private void OnExchangeServiceClosed(object sender, EventArgs e)
        {
            CommonUtils.StopMonitoring();

            CommonUtils.ClearTempFiles();
            CommonUtils.WriteLog("二次加密文件交换服务关闭导致文件关闭");
            FilesInfoBus.strCurrFilePath = string.Empty;
            this.CloseViewer();
        }

        /// <summary>
        /// The handlers are attached on every click while the form is not disposed, once each:
        /// GetForm returns the same instance each time, so an earlier click's are taken off first.
        /// </summary>
        private void OnIndexButtonClick(object sender, EventArgs e)
        {
            XtraForm xtraIndexNetFolder = (XtraForm)CommonUtils.GetForm(CommonUtils.FormKind.IndexNetFolder);
            if (!xtraIndexNetFolder.IsDisposed)
            {
                xtraIndexNetFolder.VisibleChanged -= OnIndexFormVisibleChanged;
                xtraIndexNetFolder.VisibleChanged += OnIndexFormVisibleChanged;

                xtraIndexNetFolder.KeyDown -= OnIndexFormKeyDown;
                xtraIndexNetFolder.KeyDown += OnIndexFormKeyDown;
                
                CommonUtils.ApplySkin(xtraIndexNetFolder);
            }

            xtraIndexNetFolder.Show();
            xtraIndexNetFolder.Select();
            xtraIndexNetFolder.Activate();
        }

        /// <summary>
        /// Turns the refresh timer back on whenever the index form becomes hidden, whether by
        /// Escape or any other way.
        /// </summary>
        private void OnIndexFormVisibleChanged(object sender, EventArgs e)
        {
            XtraForm xtraIndexNetFolder = (XtraForm)sender;
            if (!xtraIndexNetFolder.Visible)
            {
                refreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Wired as a plain EventHandler, so the args are cast. Escape hides the form rather than
        /// closing it, so the same instance stays usable for the next Show.
        /// </summary>
        private void OnIndexFormKeyDown(object sender, EventArgs e)
        {
            KeyEventArgs keyArgs = e as KeyEventArgs;
            if (keyArgs != null && keyArgs.KeyCode == Keys.Escape)
            {
                XtraForm xtraIndexNetFolder = (XtraForm)sender;
                xtraIndexNetFolder.Hide();
            }
        }
        
        /// <summary>
        /// Runs on a worker thread. It reads Document, profile and the print and save flags set
        /// before RunWorkerAsync, and it writes DisplayName, which CloseViewer reads later. An
        /// exception from Open goes to RunWorkerCompleted's Error instead of being thrown here.
        /// </summary>
        private void OnOpenWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            DocumentOpener opener = new DocumentOpener();
            DisplayName = opener.Open(Document, profile, (string)(e.Argument), AllowPrinting, AllowSaving, FilesInfoBus.strHash, FilesInfoBus.nQuickSave);
            ViewerProcess = opener.ViewerProcess;
        }

        /// <summary>
        /// Back on the UI thread: a failed open is logged and shown in the time label; otherwise
        /// the viewer's exit is watched on this control's thread and the session starts.
        /// </summary>
        private void OnOpenWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                CommonUtils.WriteLog(e.Error.Message);
                this.SetLabelText(elapsedLabel, e.Error.Message, false);
                return;
            }
            ViewerProcess.SynchronizingObject = this;
            ViewerProcess.Exited += OnViewerExited;
            ViewerProcess.EnableRaisingEvents = true;
            OnViewerStarted(sender, e);
        }

        /// <summary>
        /// Takes the lock before stamping the start time. It then marks the edit-state button
        /// OrangeRed with an editing tooltip and resets the view button to the default colour.
        /// </summary>
        private void OnViewerStarted(object sender, EventArgs e)
        {
            LockOperation.Begin();
            
            editStartTime = DateTime.Now;
            showElapsed = true;

            this.viewButton.BackColor = DefaultBackColor;
            this.editStateButton.BackColor = Color.OrangeRed;
            this.editStateButton.ToolTipText = "正在编辑";

            this.SetToolTip(viewButton, hintText);
        }

        private void OnViewerExiting(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the card store, then calls CloseViewer (which clears it again and raises
        /// LoadCompleted), then ExitApplication, which sets exit code 0.
        /// </summary>
        private void OnViewerExited(object sender, EventArgs e)
        {
            OnViewerExiting(sender, e);
            
            cardStore.Clear();
            cardStore.OwnerName = this.Name;
            CloseViewer();
            ExitApplication();
        }
        
        public event DocumentViewerControl.LoadCompletedHandler LoadCompleted;

        /// <summary>
        /// Copying the event to a local before the null check means a handler removed on another
        /// thread cannot cause a NullReferenceException between the check and the call.
        /// </summary>
        protected virtual void OnLoadCompleted(App.Skins.ValueEventArgs e)
        {
            DocumentViewerControl.LoadCompletedHandler handler = LoadCompleted;
            if (null != handler)
                handler(this, e);
        }

        public event DocumentViewerControl.ClosedHandler Closed;

        protected virtual void OnClosed(App.Skins.ValueEventArgs e)
        {
            DocumentViewerControl.ClosedHandler handler = Closed;
            if (null != handler)
                handler(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Shares the temp cleanup and exit flag with CloseViewer. Called from OnViewerExited after
        /// CloseViewer, its WaitForExit returns at once because the process has already ended.
        /// </summary>
        private void ExitApplication()
        {
            CommonUtils.SetExitCode(0);
            CommonUtils.ClearTempFiles();
            CommonUtils.m_bExitApp = true;
            if (ViewerProcess != null)
            {
                ViewerProcess.WaitForExit();
            }
        }
    }


}
