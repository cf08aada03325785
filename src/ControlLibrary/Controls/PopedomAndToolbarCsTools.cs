/*
 * Defines Windows Forms button and toolbar controls that share one status vocabulary, plus a
 * static registry that addresses buttons by integer number. ButtonManager holds a fixed array of
 * ButtonGroup lists and static calls such as ShowButton and SetButtonStatus, and its nested
 * ButtonStatus enum is the status type used by CircleButton and TimedToolButton. Each button keeps
 * its own frame, flash and time fields, hooks its Click event to a private handler during
 * construction, and exposes custom event accessors backed by private delegate fields.
 * LoadToolButton runs UpdateLoadState from its LoadSucceeded setter, and only when the value
 * actually changes. Every timer here is a Windows Forms timer, so its Tick runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using App.Sessions;
using App.Skins;

namespace ControlLibrary.Controls
{
    /// <summary>
    /// Every field shown is static and is reached through the type name, so an instance made with
    /// the public constructor carries no state of its own.
    /// </summary>
    public class ButtonManager
    {
        /// <summary>
        /// Has 264 slots, indexes 0 to 263, and every slot starts null, so a ButtonGroup must be
        /// assigned to a slot before its Buttons list is used. An index outside that range throws
        /// IndexOutOfRangeException, and because this is a public static field any caller can
        /// replace the whole array.
        /// </summary>
        public static ButtonGroup[] ButtonGroups = new ButtonGroup[264];
        /// <summary>
        /// NoInlining stops the JIT from inlining the method, so it keeps its own stack frame; the
        /// same attribute is on every member in this file. btn is typed object, so nothing at
        /// compile time limits what may be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTaskButton(TaskKind eTaskId, TaskKind eSubTaskId, object btn)
        {
            SetTaskButton((int)eTaskId, (int)eSubTaskId, btn);
        }

        /// <summary>
        /// Integer overload of the TaskKind version. A call with two int arguments binds here,
        /// while TaskKind arguments bind to the overload above without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTaskButton(int nTaskId, int nSubTaskId, object btn)
        {
            // The button answers to the number of its task and to that of its subtask.
            foreach (int nButton in new int[] { nTaskId, nSubTaskId })
            {
                if (ButtonGroups[nButton] == null)
                    ButtonGroups[nButton] = new ButtonGroup();
                ButtonGroups[nButton].AttachButton(btn);
            }
        }
        /// <summary>
        /// This call and the ones after it identify a button only by an int number, with no group
        /// or task argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowButton(int nButton)
        {
            ForEachButton(nButton, btn => SetVisible(btn, true));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HideButton(int nButton)
        {
            ForEachButton(nButton, btn => SetVisible(btn, false));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EnableButton(int nButton)
        {
            ForEachButton(nButton, btn => SetEnabled(btn, true));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DisableButton(int nButton)
        {
            ForEachButton(nButton, btn => SetEnabled(btn, false));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HighlightButton(int nButton)
        {
            SetButtonStatus(nButton, ButtonStatus.Hover);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ResetButton(int nButton)
        {
            ForEachButton(nButton, btn => { if (btn is CircleButton) ((CircleButton)btn).Reset(); else if (btn is TimedToolButton) ((TimedToolButton)btn).Reset(); });
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LockButton(int nButton)
        {
            // A status button locks by its Disabled status, any other control by Enabled.
            ForEachButton(nButton, btn => { if (!SetStatus(btn, ButtonStatus.Disabled)) SetEnabled(btn, false); });
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnlockButton(int nButton)
        {
            ForEachButton(nButton, btn => { if (!SetStatus(btn, ButtonStatus.Normal)) SetEnabled(btn, true); });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FlashButton(int nButton)
        {
            ForEachButton(nButton, btn => { if (btn is CircleButton) ((CircleButton)btn).Flash(); else if (btn is TimedToolButton) ((TimedToolButton)btn).Flash(); });
        }

        /// <summary>
        /// The status parameter is the nested enum, so code outside ButtonManager names it
        /// ButtonManager.ButtonStatus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetButtonStatus(int nButton, ButtonStatus eStatus)
        {
            ForEachButton(nButton, btn => SetStatus(btn, eStatus));
        }

        private static void ForEachButton(int nButton, Action<object> action)
        {
            if (ButtonGroups[nButton] != null)
                ButtonGroups[nButton].Buttons.ForEach(action);
        }

        private static void SetVisible(object btn, bool bVisible)
        {
            if (btn is Control)
                ((Control)btn).Visible = bVisible;
            else if (btn is ToolStripItem)
                ((ToolStripItem)btn).Visible = bVisible;
        }

        private static void SetEnabled(object btn, bool bEnabled)
        {
            if (btn is CircleButton)
                ((CircleButton)btn).Enabled = bEnabled;
            else if (btn is TimedToolButton)
                ((TimedToolButton)btn).Enabled = bEnabled;
            else if (btn is Control)
                ((Control)btn).Enabled = bEnabled;
            else if (btn is ToolStripItem)
                ((ToolStripItem)btn).Enabled = bEnabled;
        }

        /// <summary>
        /// Sets the status of a CircleButton or TimedToolButton; false for any other button.
        /// </summary>
        private static bool SetStatus(object btn, ButtonStatus eStatus)
        {
            if (btn is CircleButton)
                ((CircleButton)btn).SetStatus(eStatus);
            else if (btn is TimedToolButton)
                ((TimedToolButton)btn).SetStatus(eStatus);
            return btn is CircleButton || btn is TimedToolButton;
        }

        /// <summary>
        /// Idle is 0, which is also default(ButtonStatus), so a status field that is never assigned
        /// reads as Idle. The values run 0 to 10 with no gaps. Casting an int outside that range
        /// still compiles and produces an unnamed value.
        /// </summary>
        public enum ButtonStatus
        {
            Idle = 0,
            Normal = 1,
            Hover = 2,
            Pressed = 3,
            Disabled = 4,
            Checked = 5,
            Loading = 6,
            Error = 7,
            Success = 8,
            Warning = 9,
            Complete = 10
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ButtonManager()
        {

        }
    }

    /// <summary>
    /// Buttons is a public List&lt;object&gt;, so it accepts any type, null and duplicate entries,
    /// and callers can add to it directly without going through AttachButton.
    /// </summary>
    public class ButtonGroup
    {
        public List<object> Buttons = new List<object>();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AttachButton(object btn)
        {
            if (!Buttons.Contains(btn))
                Buttons.Add(btn);
        }
    }

    public partial class TimeoutControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing delegate for TimedOut. Custom accessors replace the compiler-generated field
        /// handling, so this field changes only when the add or remove bodies assign it.
        /// </summary>
        private TimeoutEventHandler timedOutHandler;
        private System.Windows.Forms.Timer timeoutTimer;
        private System.DateTime startTime;
        private int timeout = 60000;

        /// <summary>
        /// Milliseconds from construction, or from the last assignment, until TimedOut is raised.
        /// </summary>
        [System.ComponentModel.DefaultValue(60000)]
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; startTime = System.DateTime.Now; timeoutTimer.Start(); }
        }

        /// <summary>
        /// Because of the custom add and remove accessors, += and -= on TimedOut run these bodies.
        /// The event cannot be raised by its own name; code has to invoke timedOutHandler instead.
        /// </summary>
        public event TimeoutEventHandler TimedOut
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                timedOutHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                timedOutHandler -= value;
            }
        }

        /// <summary>
        /// Protected virtual, so a derived control can override it and react before or in place of
        /// the subscribers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnTimedOut(System.EventArgs e)
        {
            timedOutHandler?.Invoke(this, e);
        }



        /// <summary>
        /// Has the EventHandler signature. The constructor calls it directly with a null sender and
        /// null args, so the body has to accept both being null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTimeoutTick(object sender, System.EventArgs e)
        {
            if ((System.DateTime.Now - startTime).TotalMilliseconds < timeout)
                return;
            timeoutTimer.Stop();
            OnTimedOut(System.EventArgs.Empty);
        }

        /// <summary>
        /// Component.Dispose() reaches this method with disposing set to true, and the finalizer
        /// path reaches it with false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stays null unless designer code creates a Container, so Dispose has to check it for null
        /// before using it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs OnTimeoutTick once during construction, before any timer could raise it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimeoutControl()
        {
            this.InitializeComponent();
            this.OnTimeoutTick(null, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timeoutTimer = new System.Windows.Forms.Timer(this.components);
            this.timeoutTimer.Interval = 100;
            this.timeoutTimer.Tick += new System.EventHandler(this.OnTimeoutTick);
            this.startTime = System.DateTime.Now;
            this.timeoutTimer.Start();
        }
    }

    public partial class CircleButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Both text arrays start null until assigned. frameIndex and frameCount are plain ints
        /// that start at 0, so code that indexes an array with frameIndex has to keep it below that
        /// array's Length.
        /// </summary>
        private string[] frameTexts;
        private string[] statusTexts;
        private bool useStatusText;
        private int frameIndex;
        private int frameCount;
        private bool isFlashing;
        private int flashCount;
        /// <summary>
        /// All three are Windows Forms timers, whose Tick runs on the UI thread, so a handler
        /// attached to one can change the button without Invoke. All three start null.
        /// </summary>
        private System.Windows.Forms.Timer animationTimer;
        private System.Windows.Forms.Timer flashTimer;
        private System.Windows.Forms.Timer circleTimer;
        /// <summary>
        /// Starts at Idle (0); SetStatus changes it and the Status getter returns it.
        /// </summary>
        private ButtonManager.ButtonStatus status;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem testMenuItem;
        private string statusText;
        private bool isPressed;
        /// <summary>
        /// DateTime fields start as DateTime.MinValue, so subtracting one of them before it has
        /// been set gives a very large span, not zero.
        /// </summary>
        private System.DateTime lastClickTime;
        private System.DateTime statusTime;
        private System.DateTime startTime;
        /// <summary>
        /// Delegate fields behind the Clicked and CircleTest events. As with TimedOut, only the
        /// custom accessors can change them.
        /// </summary>
        private ClickEventHandler clickedHandler;
        private CircleTestEventHandler circleTestHandler;
        private string buttonText;
        /// <summary>
        /// There is no setter, so SetStatus is the public way to pass in a new status.
        /// </summary>
        public ButtonManager.ButtonStatus Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return status;
            }
        }

        /// <summary>
        /// CanDoubleClick, CanCheck, ShowBorder and ScaleImage each return true on every call;
        /// CanClick is false while the button is disabled, locked or loading.
        /// </summary>
        public bool CanClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Enabled && status != ButtonManager.ButtonStatus.Disabled && status != ButtonManager.ButtonStatus.Loading;
            }
        }


        public bool CanDoubleClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Hides Control's non-virtual CanSelect, and CanFocus below does the same. Code that holds
        /// the button as a Control or Button gets the base values, which these hand on.
        /// </summary>
        public bool CanSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.CanSelect; }
        }


        public bool CanFocus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.CanFocus; }
        }

        public bool CanCheck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public bool ShowBorder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Hides Control's protected virtual ShowFocusCues without overriding it. Calls made
        /// through the base class, including the framework's own, still reach Control's version.
        /// </summary>
        public bool ShowFocusCues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.ShowFocusCues; }
        }
        public bool ScaleImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// ReadOnly(false) keeps ButtonText editable in the Properties window, and Category and
        /// Description set its group and help text there.
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("默认Button文本")]
        [System.ComponentModel.Category("默认")]
        public System.String ButtonText
        {
            // The text shown while the status is Idle or status texts are off.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return buttonText;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                buttonText = value;
                UpdateAppearance();
            }
        }

        /// <summary>
        /// new hides Control.Enabled and does not override it. Setting Enabled through a Control or
        /// Button reference changes the real control state. Going through a CircleButton reference
        /// runs this setter, which hands the value on to the base and updates the look.
        /// </summary>
        public new bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Enabled;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.Enabled = value;
                UpdateAppearance();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateAppearance()
        {
            string strText = useStatusText && status != ButtonManager.ButtonStatus.Idle ? statusText : buttonText;
            if (animationTimer.Enabled)
                strText += " " + frameTexts[frameIndex];
            this.Text = strText;
            if (isFlashing && flashCount % 2 == 0)
                this.BackColor = System.Drawing.SystemColors.Highlight;
            else
                this.ResetBackColor();
        }

        /// <summary>
        /// InitializeControls runs first, then Click is hooked to OnButtonClick, then
        /// InitializeState runs. Both init methods receive a null sender and null args. Because
        /// Click is hooked after InitializeControls, any click raised inside that method would not
        /// reach OnButtonClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CircleButton() : base()
        {
            this.InitializeControls(null, null);
            this.Click += new System.EventHandler(this.OnButtonClick);
            this.InitializeState(null, null);
        }

        /// <summary>
        /// += and -= on Clicked run these bodies, and clickedHandler changes only if they assign
        /// it.
        /// </summary>
        public event ClickEventHandler Clicked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                clickedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                clickedHandler -= value;
            }
        }

        /// <summary>
        /// Takes plain EventArgs here, while TimedToolButton.OnClicked takes
        /// App.Skins.ValueEventArgs, so overrides written for one button class don't fit the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnClicked(System.EventArgs e)
        {
            clickedHandler?.Invoke(this, e);
        }

        /// <summary>
        /// Same accessor pattern as Clicked, backed by circleTestHandler.
        /// </summary>
        public event CircleTestEventHandler CircleTest
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                circleTestHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                circleTestHandler -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnCircleTest(System.EventArgs e)
        {
            circleTestHandler?.Invoke(this, e);
        }

        /// <summary>
        /// Status has no setter, so outside code passes the new value in here as eStatus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetStatus(ButtonManager.ButtonStatus eStatus)
        {
            status = eStatus;
            statusTime = System.DateTime.Now;
            statusText = statusTexts[(int)eStatus];
            // The text frames turn while the button is loading.
            if (eStatus == ButtonManager.ButtonStatus.Loading && !animationTimer.Enabled)
            {
                startTime = System.DateTime.Now;
                frameIndex = 0;
                animationTimer.Start();
            }
            else if (eStatus != ButtonManager.ButtonStatus.Loading)
                animationTimer.Stop();
            UpdateAppearance();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset()
        {
            isFlashing = false;
            flashTimer.Stop();
            SetStatus(ButtonManager.ButtonStatus.Idle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeControls(object sender, System.EventArgs e)
        {
            components = new System.ComponentModel.Container();
            animationTimer = new System.Windows.Forms.Timer(components);
            animationTimer.Interval = 200;
            animationTimer.Tick += new System.EventHandler(OnAnimationTimerTick);
            flashTimer = new System.Windows.Forms.Timer(components);
            flashTimer.Interval = 300;
            flashTimer.Tick += new System.EventHandler(OnFlashTimerTick);
            testMenuItem = new System.Windows.Forms.ToolStripMenuItem("Test");
            testMenuItem.Click += new System.EventHandler(OnTestMenuItemClick);
            contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            contextMenu.Items.Add(testMenuItem);
            ContextMenuStrip = contextMenu;
        }

        /// <summary>
        /// Hooked to Click in the constructor, so it runs for every Click, including those raised
        /// by keyboard activation or PerformClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonClick(object sender, System.EventArgs e)
        {
            if (!CanClick)
                return;
            lastClickTime = System.DateTime.Now;
            OnClicked(System.EventArgs.Empty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTestMenuItemClick(object sender, System.EventArgs e)
        {
            OnCircleTest(System.EventArgs.Empty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeState(object sender, System.EventArgs e)
        {
            frameTexts = new string[] { "|", "/", "-", "\\" };
            frameCount = frameTexts.Length;
            statusTexts = System.Enum.GetNames(typeof(ButtonManager.ButtonStatus));
            useStatusText = true;
            Reset();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAnimationTimerTick(object sender, System.EventArgs e)
        {
            frameIndex = (frameIndex + 1) % frameCount;
            UpdateAppearance();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFlashTimerTick(object sender, System.EventArgs e)
        {
            // Six ticks: three flashes.
            if (++flashCount >= 6)
            {
                isFlashing = false;
                flashTimer.Stop();
            }
            UpdateAppearance();
        }

        /// <summary>
        /// Starts three flashes of the button.
        /// </summary>
        internal void Flash()
        {
            isFlashing = true;
            flashCount = 0;
            flashTimer.Start();
            UpdateAppearance();
        }

        /// <summary>
        /// Stops and releases the timers with the button, so a disposed button does not go on turning.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The image list is a public field, so an owner can read or replace imageListLoading directly.
    /// </summary>
    public class LoadingControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ImageList imageListLoading;
        private System.Windows.Forms.Label labelFrame;
        private System.Windows.Forms.Timer frameTimer;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoadingControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Like TimeoutControl.Dispose, this is reached with disposing set to true from
        /// Component.Dispose() and with false from the finalizer path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListLoading = new System.Windows.Forms.ImageList(this.components);
            this.imageListLoading.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListLoading.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexLoading64));
            this.imageListLoading.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexBusy));
            this.imageListLoading.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexWaiting150));
            this.labelFrame = new System.Windows.Forms.Label();
            this.labelFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFrame.ImageList = this.imageListLoading;
            this.labelFrame.ImageIndex = 0;
            this.Controls.Add(this.labelFrame);
            // Each tick shows the next frame of imageListLoading.
            this.frameTimer = new System.Windows.Forms.Timer(this.components);
            this.frameTimer.Interval = 150;
            this.frameTimer.Tick += (sender, e) => this.labelFrame.ImageIndex = (this.labelFrame.ImageIndex + 1) % System.Math.Max(1, this.imageListLoading.Images.Count);
            this.frameTimer.Start();
        }
    }

    public class LoadToolButton : System.Windows.Forms.ToolStripButton
    {
        /// <summary>
        /// eLoadNone is 0, so it is default(LoadMode). eLoadMax is 3, one past eLoadTool.
        /// </summary>
        public enum LoadMode
        {
            eLoadNone = 0,
            eLoadGlobal = 1,
            eLoadTool = 2,
            eLoadMax = 3
        }

        /// <summary>
        /// The constructor sets it to eLoadTool, its DefaultValue.
        /// </summary>
        private LoadMode mode;
        private int frameIndex;
        private int frameCount;
        /// <summary>
        /// tickCount starts at 0, maxTicks at the constructor's 300. loadTimer is a Windows Forms timer, so any
        /// handler attached to it runs on the UI thread.
        /// </summary>
        private int tickCount;
        private int maxTicks;
        private System.Windows.Forms.Timer loadTimer;
        /// <summary>
        /// Nullable flag with three states: null, true or false. The constructor sets it to true.
        /// </summary>
        private System.Nullable<System.Boolean> loadSucceeded;
        private System.Windows.Forms.ImageList imageList;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// DefaultValue tells the designer which value to leave out of generated code and what
        /// Reset in the Properties window restores. Category and Description place the property in
        /// that window.
        /// </summary>
        [System.ComponentModel.Description("类型")]
        [System.ComponentModel.DefaultValue(LoadMode.eLoadTool)]
        [System.ComponentModel.Category("行为")]
        public LoadMode Mode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return mode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                mode = value;
                UpdateMode();
            }
        }
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("行为")]
        [System.ComponentModel.Description("类型")]
        public System.Nullable<System.Boolean> LoadSucceeded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.loadSucceeded;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Updates only when HasValue differs, or when both have values and those values
                // differ. For example, null to true differs on HasValue and updates, and true to
                // false differs on value and updates. True to true and null to null both skip, so
                // a repeated value never runs UpdateLoadState.
                if (this.loadSucceeded != value)
                {
                    // The field is assigned before UpdateLoadState is called, so that method sees
                    // the new value in loadSucceeded.
                    this.loadSucceeded = value;
                    this.UpdateLoadState();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoadToolButton()
        {
            components = new System.ComponentModel.Container();
            // Images 0 and 1 show success and failure, the rest are the loading frames.
            imageList = new System.Windows.Forms.ImageList(components);
            imageList.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexSuccess));
            imageList.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexFail));
            imageList.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexLoading64));
            imageList.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexBusy));
            imageList.Images.Add(ImageKit.Catalog.ImageLoader.GetImage(ImageKit.Catalog.ImageLoader.ImageIndex.eImageIndexWaiting150));
            loadTimer = new System.Windows.Forms.Timer(components);
            loadTimer.Interval = 100;
            loadTimer.Tick += new System.EventHandler(OnLoadTimerTick);
            // A load that has not ended after 30 seconds fails.
            maxTicks = 300;
            mode = LoadMode.eLoadTool;
            loadSucceeded = true;
            UpdateLoadState();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoadToolButton(System.ComponentModel.IContainer container) : this()
        {
            // A null container throws NullReferenceException here. Once added, the button is
            // disposed when the container is disposed.
            container.Add(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateMode()
        {
            UpdateLoadState();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLoadTimerTick(object sender, System.EventArgs e)
        {
            if (++tickCount >= maxTicks)
            {
                LoadSucceeded = false;
                return;
            }
            frameIndex = (frameIndex + 1) % frameCount;
            Image = imageList.Images[2 + frameIndex];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The LoadSucceeded setter calls this only after loadSucceeded has actually changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLoadState()
        {
            // Mode eLoadNone shows no load state at all.
            loadTimer.Stop();
            if (mode == LoadMode.eLoadNone)
                Image = null;
            else if (loadSucceeded.HasValue)
                Image = imageList.Images[loadSucceeded.Value ? 0 : 1];
            else
            {
                frameCount = imageList.Images.Count - 2;
                frameIndex = tickCount = 0;
                Image = imageList.Images[2];
                loadTimer.Start();
            }
        }
    }
    public partial class TimedToolButton : System.Windows.Forms.ToolStripButton
    {
        /// <summary>
        /// Starts false. The other fields follow CircleButton's layout, plus endTime, and every
        /// DateTime here starts as DateTime.MinValue.
        /// </summary>
        private bool isAnimating;
        private string[] frameTexts;
        private string[] statusTexts;
        private bool useStatusText;
        private int frameIndex;
        private System.Windows.Forms.Timer animationTimer;
        private System.Windows.Forms.Timer flashTimer;
        /// <summary>
        /// The explicit Idle initialiser gives the same value the field would get by default, 0.
        /// </summary>
        private ButtonManager.ButtonStatus status = ButtonManager.ButtonStatus.Idle;
        private string statusText;
        private int flashCount;
        private System.DateTime lastClickTime;
        private bool isPressed;
        private System.DateTime statusTime;
        private System.DateTime startTime;
        private System.DateTime endTime;
        /// <summary>
        /// Delegate fields behind Clicked and ItemChanged. Only their custom accessors can change
        /// them.
        /// </summary>
        private ClickEventHandler clickedHandler;
        private ToolItemEventHandler itemChangedHandler;
        private string buttonText;

        /// <summary>
        /// There is no setter; SetStatus changes the status.
        /// </summary>
        public ButtonManager.ButtonStatus Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return status;
            }
        }

        /// <summary>
        /// CanDoubleClick, CanCheck, ShowBorder, ShowFocusCues and UseMnemonic each return true on
        /// every call; CanClick is false while the button is disabled, locked or loading.
        /// </summary>
        public bool CanClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Enabled && status != ButtonManager.ButtonStatus.Disabled && status != ButtonManager.ButtonStatus.Loading;
            }
        }

        public bool CanDoubleClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Hides ToolStripItem's virtual CanSelect without overriding it, so ToolStrip code that
        /// holds the item as a ToolStripItem sees the base value.
        /// </summary>
        public bool CanSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.CanSelect; }
        }

        public bool CanFocus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }


        public bool CanCheck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public bool ShowBorder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public bool ShowFocusCues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public bool UseMnemonic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// ReadOnly(false) keeps ButtonText editable in the Properties window, and Category and
        /// Description set its group and help text there.
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Category("默认")]
        [System.ComponentModel.Description("默认Button文本")]
        public System.String ButtonText
        {
            // The text shown while the status is Idle or status texts are off.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return buttonText;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                buttonText = value;
                UpdateAppearance();
            }
        }

        /// <summary>
        /// new hides ToolStripItem.Enabled. Access through a ToolStripItem reference, which is how
        /// a ToolStrip holds its items, bypasses this property, which hands the value on to the base.
        /// </summary>
        public new bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Enabled;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// InitializeControls runs, then Click is hooked to OnButtonClick, then Reset sets the
        /// initial state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimedToolButton() : base()
        {
            InitializeControls(null, null);
            Click += new EventHandler(OnButtonClick);
            Reset();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartAnimation()
        {
            isAnimating = true;
            startTime = System.DateTime.Now;
            frameIndex = 0;
            animationTimer.Start();
            UpdateAppearance();
        }

        /// <summary>
        /// Status has no setter, so outside code passes the new value in here as eStatus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetStatus(ButtonManager.ButtonStatus eStatus)
        {
            status = eStatus;
            statusTime = System.DateTime.Now;
            statusText = statusTexts[(int)eStatus];
            // Loading animates; any other status ends the animation and records its end.
            if (eStatus == ButtonManager.ButtonStatus.Loading && !isAnimating)
                StartAnimation();
            else if (eStatus != ButtonManager.ButtonStatus.Loading && isAnimating)
            {
                isAnimating = false;
                endTime = System.DateTime.Now;
                animationTimer.Stop();
            }
            UpdateAppearance();
            App.Skins.ValueEventArgs args = new App.Skins.ValueEventArgs(eStatus);
            OnItemChanged(ref args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset()
        {
            flashTimer.Stop();
            SetStatus(ButtonManager.ButtonStatus.Idle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeControls(object sender, System.EventArgs e)
        {
            animationTimer = new System.Windows.Forms.Timer();
            animationTimer.Interval = 200;
            animationTimer.Tick += new System.EventHandler(OnAnimationTimerTick);
            flashTimer = new System.Windows.Forms.Timer();
            flashTimer.Interval = 300;
            flashTimer.Tick += new System.EventHandler(OnFlashTimerTick);
            frameTexts = new string[] { "|", "/", "-", "\\" };
            statusTexts = System.Enum.GetNames(typeof(ButtonManager.ButtonStatus));
            useStatusText = true;
        }

        /// <summary>
        /// Hooked to Click in the constructor, so it runs on every Click; HandleClick does the work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonClick(object sender, System.EventArgs e)
        {
            if (CanClick)
                HandleClick(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleClick(object sender, System.EventArgs e)
        {
            lastClickTime = System.DateTime.Now;
            OnClicked(new App.Skins.ValueEventArgs(status));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAnimationTimerTick(object sender, EventArgs e)
        {
            frameIndex = (frameIndex + 1) % frameTexts.Length;
            UpdateAppearance();
        }

        public event ClickEventHandler Clicked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                clickedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                clickedHandler -= value;
            }
        }

        /// <summary>
        /// Takes App.Skins.ValueEventArgs rather than the plain EventArgs that
        /// CircleButton.OnClicked uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnClicked(App.Skins.ValueEventArgs e)
        {
            clickedHandler?.Invoke(this, e);
        }

        /// <summary>
        /// += and -= on ItemChanged run these bodies, and itemChangedHandler changes only if they
        /// assign it.
        /// </summary>
        public event ToolItemEventHandler ItemChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                itemChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                itemChangedHandler -= value;
            }
        }

        /// <summary>
        /// e is passed by ref, so an override can replace the args object and the caller will see
        /// the replacement. Callers have to pass an assignable variable, not an expression.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnItemChanged(ref App.Skins.ValueEventArgs e)
        {
            itemChangedHandler?.Invoke(this, ref e);
        }

        private void UpdateAppearance()
        {
            string strText = useStatusText && status != ButtonManager.ButtonStatus.Idle ? statusText : buttonText;
            Text = isAnimating ? strText + " " + frameTexts[frameIndex] : strText;
            if (flashTimer.Enabled && flashCount % 2 == 0)
                BackColor = System.Drawing.SystemColors.Highlight;
            else
                ResetBackColor();
        }

        private void OnFlashTimerTick(object sender, EventArgs e)
        {
            // Six ticks: three flashes, as CircleButton flashes.
            if (++flashCount >= 6)
                flashTimer.Stop();
            UpdateAppearance();
        }

        /// <summary>
        /// Starts three flashes of the button.
        /// </summary>
        internal void Flash()
        {
            flashCount = 0;
            flashTimer.Start();
            UpdateAppearance();
        }

        /// <summary>
        /// Stops and releases the timers with the button, as CircleButton does.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                animationTimer.Dispose();
                flashTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
