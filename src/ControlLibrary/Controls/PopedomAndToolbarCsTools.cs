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
        }

        /// <summary>
        /// Integer overload of the TaskKind version. A call with two int arguments binds here,
        /// while TaskKind arguments bind to the overload above without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTaskButton(int nTaskId, int nSubTaskId, object btn)
        {

        }
        /// <summary>
        /// This call and the ones after it identify a button only by an int number, with no group
        /// or task argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowButton(int nButton)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HideButton(int nButton)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EnableButton(int nButton)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DisableButton(int nButton)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HighlightButton(int nButton)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ResetButton(int nButton)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LockButton(int nButton)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnlockButton(int nButton)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FlashButton(int nButton)
        {
        }

        /// <summary>
        /// The status parameter is the nested enum, so code outside ButtonManager names it
        /// ButtonManager.ButtonStatus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetButtonStatus(int nButton, ButtonStatus eStatus)
        {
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

        }
    }

    public partial class TimeoutControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing delegate for TimedOut. Custom accessors replace the compiler-generated field
        /// handling, so this field changes only when the add or remove bodies assign it.
        /// </summary>
        private TimeoutEventHandler timedOutHandler;

        /// <summary>
        /// Because of the custom add and remove accessors, += and -= on TimedOut run these bodies.
        /// The event cannot be raised by its own name; code has to invoke timedOutHandler instead.
        /// </summary>
        public event TimeoutEventHandler TimedOut
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        /// <summary>
        /// Protected virtual, so a derived control can override it and react before or in place of
        /// the subscribers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnTimeOverd(System.EventArgs e)
        {

        }



        /// <summary>
        /// Has the EventHandler signature. The constructor calls it directly with a null sender and
        /// null args, so the body has to accept both being null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTimeoutTick(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Component.Dispose() reaches this method with disposing set to true, and the finalizer
        /// path reaches it with false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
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
            this.OnTimeoutTick(null, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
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
        /// Starts at Idle (0), which is also the value the Status getter returns.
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
        /// <summary>
        /// There is no setter, so SetStatus is the public way to pass in a new status. This getter
        /// returns Idle whatever the status field holds.
        /// </summary>
        public ButtonManager.ButtonStatus Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ButtonManager.ButtonStatus.Idle;
            }
        }

        /// <summary>
        /// CanClick, CanDoubleClick, CanCheck, ShowBorder and ScaleImage each return true on every
        /// call.
        /// </summary>
        public bool CanClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }


        public bool CanDoubleClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Hides Control's non-virtual CanSelect, and CanFocus below does the same. Code that holds
        /// the button as a Control or Button gets the base values, not these constant true results.
        /// </summary>
        public bool CanSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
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

        /// <summary>
        /// Hides Control's protected virtual ShowFocusCues without overriding it. Calls made
        /// through the base class, including the framework's own, still reach Control's version.
        /// </summary>
        public bool ShowFocusCues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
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
            // Returns null on every call, so callers and the designer read null no matter what
            // value was assigned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// new hides Control.Enabled and does not override it. Setting Enabled through a Control or
        /// Button reference changes the real control state. Going through a CircleButton reference
        /// runs only this setter, and reading it that way always gives true.
        /// </summary>
        public new bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateAppearance()
        {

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
            System.EventArgs initArgs = null;
            this.InitializeControls(null, initArgs);
            this.Click += new System.EventHandler(this.OnButtonClick);
            System.EventArgs stateArgs = null;
            this.InitializeState(null, stateArgs);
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
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        /// <summary>
        /// Takes plain EventArgs here, while TimedToolButton.OnClicked takes
        /// App.Skins.ValueEventArgs, so overrides written for one button class don't fit the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnClicked(System.EventArgs e)
        {
        }

        /// <summary>
        /// Same accessor pattern as Clicked, backed by circleTestHandler.
        /// </summary>
        public event CircleTestEventHandler CircleTest
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnCircleTest(System.EventArgs e)
        {
        }

        /// <summary>
        /// Status has no setter, so outside code passes the new value in here as ems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetStatus(ButtonManager.ButtonStatus ems)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeControls(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Hooked to Click in the constructor, so it runs for every Click, including those raised
        /// by keyboard activation or PerformClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonClick(object sender, System.EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTestMenuItemClick(object sender, System.EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeState(object sender, System.EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAnimationTimerTick(object sender, System.EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFlashTimerTick(object sender, System.EventArgs e)
        {
        }
    }

    /// <summary>
    /// The image list is a public field, so an owner can read or replace imageListLoading directly.
    /// Unlike TimeoutControl, this constructor calls InitializeComponent.
    /// </summary>
    public class LoadingControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ImageList imageListLoading;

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
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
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
        /// Starts at eLoadNone because that is the enum's zero value.
        /// </summary>
        private LoadMode mode;
        private int frameIndex;
        private int frameCount;
        /// <summary>
        /// tickCount and maxTicks both start at 0. loadTimer is a Windows Forms timer, so any
        /// handler attached to it runs on the UI thread.
        /// </summary>
        private int tickCount;
        private int maxTicks;
        private System.Windows.Forms.Timer loadTimer;
        /// <summary>
        /// Nullable flag with three states: null, true or false. It starts null.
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
            // Returns default(LoadMode), which is eLoadNone, on every call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(LoadMode);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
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
                var current = this.loadSucceeded;
                var next = value;
                if (current.HasValue != next.HasValue || (current.HasValue && current.GetValueOrDefault() != next.GetValueOrDefault()))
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
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoadToolButton(System.ComponentModel.IContainer container)
        {
            // A null container throws NullReferenceException here. Once added, the button is
            // disposed when the container is disposed.
            container.Add(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateMode()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLoadTimerTick(object sender, System.EventArgs e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// The LoadSucceeded setter calls this only after loadSucceeded has actually changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLoadState()
        {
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

        /// <summary>
        /// There is no setter, and the getter returns Idle whatever the status field holds.
        /// </summary>
        public ButtonManager.ButtonStatus Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ButtonManager.ButtonStatus.Idle;
            }
        }

        /// <summary>
        /// CanClick, CanDoubleClick, CanCheck, ShowBorder, ShowFocusCues and UseMnemonic each
        /// return true on every call.
        /// </summary>
        public bool CanClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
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
            get { return true; }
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
            // Returns null on every call, whatever was assigned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// new hides ToolStripItem.Enabled. Access through a ToolStripItem reference, which is how
        /// a ToolStrip holds its items, bypasses this property, and reading it through a
        /// TimedToolButton reference always gives true.
        /// </summary>
        public new bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// InitializeControls runs, then Click is hooked to OnButtonClick, then HandleClick is
        /// called directly with a null sender and null args. So HandleClick runs once during
        /// construction without any real click, and it has to accept nulls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimedToolButton() : base()
        {
            InitializeControls(null, null);
            Click += new EventHandler(OnButtonClick);
            HandleClick(null, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartAnimation()
        {
        }

        /// <summary>
        /// Status has no setter, so outside code passes the new value in here as ems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetStatus(ButtonManager.ButtonStatus ems)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeControls(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Hooked to Click in the constructor, so it runs on every Click. HandleClick is a separate
        /// method, called only from the constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonClick(object sender, System.EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleClick(object sender, System.EventArgs e)
        { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAnimationTimerTick(object sender, EventArgs e)
        {
        }

        public event ClickEventHandler Clicked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        /// <summary>
        /// Takes App.Skins.ValueEventArgs rather than the plain EventArgs that
        /// CircleButton.OnClicked uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnClicked(App.Skins.ValueEventArgs e)
        {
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
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        /// <summary>
        /// e is passed by ref, so an override can replace the args object and the caller will see
        /// the replacement. Callers have to pass an assignable variable, not an expression.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnItemChanged(ref App.Skins.ValueEventArgs e)
        {
        }
    }
}
