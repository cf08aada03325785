/*
 * A docking layout manager built around a host ScrollableControl: it docks contents at the host's
 * edges or in its centre, in zones of captioned panes, floats them in their own windows, hides them
 * in auto-hide strips, lets the user drag a caption to dock it elsewhere, raises change and
 * lifecycle events, and saves or loads the arrangement as XML through files, streams, strings and
 * bytes. Its delegates and pane helpers are in DockLayout.Panes.cs.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using App.Controls;
using App.Skins;
using App.Theming;
namespace App.Docking
{
	public partial class DockLayout : IDisposable
	{
		/// <summary>
		/// The add and remove accessors are written out and keep the handler in paneChangedEvent.
		/// </summary>
		public event DockLayout.PaneChangedHandler PaneChanged
		{
			// NoInlining stops the JIT from inlining this accessor, so it keeps its own frame in
			// stack traces and profiler views. Every member of the class carries the same
			// attribute.
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				paneChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				paneChangedEvent -= value;
			}
		}
		public event DockLayout.ZoneChangedHandler ZoneChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				zoneChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				zoneChangedEvent -= value;
			}
		}
		public event DockLayout.ContentChangedHandler ContentChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				contentChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				contentChangedEvent -= value;
			}
		}
		public event DockLayout.LayoutChangedHandler LayoutChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				layoutChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				layoutChangedEvent -= value;
			}
		}
		/// <summary>
		/// The colour of the active pane's caption text; setting it repaints the captions.
		/// </summary>
		public Color ActiveTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return activeTextColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				activeTextColor = value;
				UpdateCaptions();
			}
		}
		public Color InactiveTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inactiveTextColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				inactiveTextColor = value;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// Lets the user dock contents by dragging a caption (with AllowEndUserDocking).
		/// </summary>
		public bool AllowDocking
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return allowDocking;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				allowDocking = value;
			}
		}
		/// <summary>
		/// True while a caption menu is open, so the auto-hide timer keeps the slid-out pane.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsAutoHideLocked()
		{
			return autoHideLocked;
		}
		/// <summary>
		/// Shows or hides the caption of every pane.
		/// </summary>
		public bool ShowCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showCaption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showCaption = value;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// True when the host lays out right to left; left and right docking then swap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsRightToLeftLayout()
		{
			return rightToLeftLayout;
		}
		public bool ShowTabs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showTabs;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showTabs = value;
				Refresh();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsFloatingSupported()
		{
			return allowFloating;
		}
		/// <summary>
		/// Whether the pin button may send a docked content to its auto-hide strip.
		/// </summary>
		public bool AutoHideAllowed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return autoHideAllowed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				autoHideAllowed = value;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// Splitters of the zones can be dragged while AllowResize is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsSplitterEnabled()
		{
			return allowResize;
		}
		public bool AllowFloating
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return allowFloating;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				allowFloating = value;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsPaneLocked()
		{
			return paneLocked;
		}
		/// <summary>
		/// When true, CreateZone makes another zone at an edge that has one; the public AllowNestedDocking
		/// field further down instead makes a docked content join the first pane at its edge as a tab.
		/// </summary>
		public bool AllowNestedZones
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return allowNestedZones;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				allowNestedZones = value;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsAutoHideActive()
		{
			return autoHideActive;
		}
		/// <summary>
		/// Shows or hides the close button of every pane caption.
		/// </summary>
		public bool ShowCloseButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showCloseButton;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showCloseButton = value;
				UpdateCaptions();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsStyleApplied()
		{
			return styleApplied;
		}
		public bool ShowPinButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showPinButton;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showPinButton = value;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// The back colour of the tab pages of panes with several contents.
		/// </summary>
		public Color TabBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tabBackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tabBackColor = value;
				Refresh();
			}
		}
		/// <summary>
		/// The caption font; null keeps each caption's default font.
		/// </summary>
		public Font HeaderFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return headerFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				headerFont = value;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// Read-only: the host the constructor was given.
		/// </summary>
		public ScrollableControl HostContainer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return container;
			}
		}
		/// <summary>
		/// The caption colours; a new object takes over the Changed subscription.
		/// </summary>
		public CaptionAppearance AppearanceSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return appearance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				appearance.Changed -= OnAppearanceChanged;
				appearance = value;
				appearance.Changed += OnAppearanceChanged;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// ContentAdded, ContentRemoved, ContentActivated and ContentClosed share the
		/// ContentHandler delegate type.
		/// </summary>
		public event DockLayout.ContentHandler ContentAdded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				contentAddedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				contentAddedEvent -= value;
			}
		}
		public event DockLayout.ContentHandler ContentRemoved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				contentRemovedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				contentRemovedEvent -= value;
			}
		}
		public event DockLayout.ContentHandler ContentActivated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				contentActivatedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				contentActivatedEvent -= value;
			}
		}
		/// <summary>
		/// Raised before a content hides; a handler that sets Cancel keeps it shown.
		/// </summary>
		public event DockLayout.ContentHidingHandler ContentHiding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				contentHidingEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				contentHidingEvent -= value;
			}
		}
		public event DockLayout.ContentHandler ContentClosed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				contentClosedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				contentClosedEvent -= value;
			}
		}
		/// <summary>
		/// RaiseContextMenu calls these handlers before a caption menu opens; Cancel keeps it closed.
		/// </summary>
		public event DockLayout.ContextMenuHandler ContextMenuOpening
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				contextMenuOpeningEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				contextMenuOpeningEvent -= value;
			}
		}
		public event DockLayout.DoubleClickDockHandler DockDoubleClicked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				dockDoubleClickedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				dockDoubleClickedEvent -= value;
			}
		}
		/// <summary>
		/// Uses the standard CancelEventHandler, whose CancelEventArgs carries a Cancel flag that a
		/// subscriber sets to true. OnFloatWindowClosing raises it before a float window closes.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler Closing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				closingEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				closingEvent -= value;
			}
		}
		public event DockLayout.FloatingFormHandler FloatingFormChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				floatingFormChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				floatingFormChangedEvent -= value;
			}
		}
		/// <summary>
		/// Raised with the content when a double-click docks a floating content back.
		/// </summary>
		public event EventHandler Restored
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				restoredEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				restoredEvent -= value;
			}
		}
		/// <summary>
		/// SaveConfig lets a handler write its own elements into a saved layout; LoadConfig hands it
		/// the reader at them when the layout loads.
		/// </summary>
		public event DockLayout.LoadCustomConfigHandler LoadConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				loadConfigEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				loadConfigEvent -= value;
			}
		}
		public event DockLayout.SaveCustomConfigHandler SaveConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				saveConfigEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				saveConfigEvent -= value;
			}
		}
		public event DockLayout.TabControlCreatedHandler TabControlCreated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				tabControlCreatedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				tabControlCreatedEvent -= value;
			}
		}
		/// <summary>
		/// WindowOpened and WindowClosed use WindowHandler, while the detail variants below use
		/// WindowDetailHandler for each content entering or leaving a float window.
		/// </summary>
		public event DockLayout.WindowHandler WindowOpened
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				windowOpenedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				windowOpenedEvent -= value;
			}
		}
		public event DockLayout.WindowHandler WindowClosed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				windowClosedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				windowClosedEvent -= value;
			}
		}
		public event DockLayout.WindowDetailHandler WindowDetailOpened
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				windowDetailOpenedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				windowDetailOpenedEvent -= value;
			}
		}
		public event DockLayout.WindowDetailHandler WindowDetailClosed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				windowDetailClosedEvent += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				windowDetailClosedEvent -= value;
			}
		}
		/// <summary>
		/// Makes the contents that Contents.Add creates; null makes plain Content objects.
		/// </summary>
		public ContentFactory ContentFactory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return contentFactory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				contentFactory = value;
			}
		}
		/// <summary>
		/// The contents of the layout, docked or not.
		/// </summary>
		public App.Theming.ContentCollection Contents
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return contents;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				contents = value;
			}
		}
		public bool AllowDocumentDrag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return allowDocumentDrag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				allowDocumentDrag = value;
			}
		}
		/// <summary>
		/// The icon of the float windows.
		/// </summary>
		public Icon DockIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return dockIcon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				dockIcon = value;
				foreach (FloatWindow w in windows)
					w.Icon = value;
			}
		}
		public Color TabBorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tabBorderColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tabBorderColor = value;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// The control of the last activated content and the last focused content control.
		/// </summary>
		public Control ActiveControl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return activeControl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				activeControl = value;
			}
		}
		/// <summary>
		/// The size of a new content: its width docked left or right, its height top or bottom.
		/// </summary>
		public Size DefaultSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return defaultSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				defaultSize = value;
			}
		}
		public bool AllowResize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return allowResize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				allowResize = value;
				UpdateLayout();
			}
		}
		public Control FocusedControl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return focusedControl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				focusedControl = value;
			}
		}
		public bool ShowTabIcons
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showTabIcons;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showTabIcons = value;
				Refresh();
			}
		}
		public Color GradientColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return gradientColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				gradientColor = value;
				UpdateCaptions();
			}
		}
		/// <summary>
		/// The thickness of the zone splitters.
		/// </summary>
		public int SplitterSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return splitterSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				splitterSize = value;
				UpdateLayout();
			}
		}
		public bool AutoHideVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return autoHideVisible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!value)
					HideAutoHide();
				else if (autoHidePane == null)
					foreach (Content c in contents)
						if (c.State == Content.ContentState.AutoHide)
						{
							ShowAutoHide(c);
							break;
						}
			}
		}
		/// <summary>
		/// The height of the tab headers of panes; 0 keeps the strip's default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetTabStripHeight()
		{
			return tabStripHeight;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal void SetTabStripHeight(int value)
		{
			tabStripHeight = value;
		}
		public Font TabFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tabFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tabFont = value;
				Refresh();
			}
		}
		/// <summary>
		/// Becomes true once a layout has been loaded.
		/// </summary>
		public bool IsLoaded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isLoaded;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isLoaded = value;
			}
		}
		public bool ShowAutoHideStrip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showAutoHideStrip;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showAutoHideStrip = value;
				foreach (AutoHideStrip strip in strips.Values)
					OnAutoHideStripChanged(strip);
			}
		}
		/// <summary>
		/// The visual style; setting it applies its colours.
		/// </summary>
		public App.Skins.VisualStyle Theme
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return visualStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplyStyle(value);
			}
		}
		/// <summary>
		/// Returns the content with that unique name, or null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Content FindContent(string strUniqueName)
		{
			foreach (Content c in contents)
				if (c.UniqueName == strUniqueName)
					return c;
			return null;
		}
		/// <summary>
		/// SetContentWidth and SetContentHeight set the docked size of the named content; an unknown
		/// name changes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetContentWidth(string strUniqueName, int nWidth)
		{
			Content c = FindContent(strUniqueName);
			if (c == null)
				return;
			c.DisplaySize.Width = nWidth;
			UpdateLayout();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetContentHeight(string strUniqueName, int nHeight)
		{
			Content c = FindContent(strUniqueName);
			if (c == null)
				return;
			c.DisplaySize.Height = nHeight;
			UpdateLayout();
		}
		/// <summary>
		/// Takes the host control and visual style and attaches without a ContentFactory.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockLayout(ScrollableControl container, App.Skins.VisualStyle vs)
			: this(container, vs, null)
		{
		}
		/// <summary>
		/// Hides a slid-out auto-hide pane and lays the zones out for the new size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContainerResize(object sender, EventArgs e)
		{
			HideAutoHide();
			UpdateLayout();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContainerLoad(object sender, EventArgs e)
		{
			rightToLeftLayout = container.RightToLeft == RightToLeft.Yes;
			UpdateLayout();
		}
		/// <summary>
		/// Keeps the host, style and factory and creates the contents, strips and timer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockLayout(ScrollableControl container, App.Skins.VisualStyle vs, ContentFactory factory)
		{
			this.container = container;
			visualStyle = vs;
			contentFactory = factory;
			InitializeComponents();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponents()
		{
			contents = new App.Theming.ContentCollection(this);
			allowDocking = showCaption = showTabs = autoHideAllowed = allowFloating = showCloseButton = showPinButton = true;
			allowDocumentDrag = allowResize = showTabIcons = showAutoHideStrip = true;
			splitterSize = 4;
			defaultSize = new Size(200, 150);
			appearance = new CaptionAppearance();
			appearance.Changed += OnAppearanceChanged;
			layoutTimer = new Timer();
			layoutTimer.Interval = 200;
			layoutTimer.Tick += OnTimerTick;
			foreach (DockingState edge in new DockingState[] { DockingState.Left, DockingState.Right, DockingState.Top, DockingState.Bottom })
			{
				AutoHideStrip strip = new AutoHideStrip(edge);
				strip.Resize += delegate { OnAutoHideStripResized(strip); };
				strips[edge] = strip;
				container.Controls.Add(strip);
			}
			container.Resize += OnContainerResize;
			container.Disposed += OnContainerDisposed;
			Form form = container as Form;
			if (form != null)
				form.Load += OnContainerLoad;
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
			ApplyStyle(visualStyle);
		}
		/// <summary>
		/// Moves a content into the given float window, or into a new float window when window is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FloatWindow AttachContent(Content c, FloatWindow window)
		{
			DetachContent(c);
			if (window != null)
			{
				AddToPane(window.Pane, c);
				return window;
			}
			window = new FloatWindow(this, CreatePane(c));
			window.Text = c.Title;
			window.Icon = dockIcon;
			window.Bounds = new Rectangle(Control.MousePosition, c.DisplaySize);
			window.Owner = container.FindForm();
			window.Activated += OnFloatWindowActivated;
			window.Deactivate += OnFloatWindowDeactivate;
			windows.Add(window);
			UpdateContentState(c, Content.ContentState.Floating);
			UpdateCaption(window.Pane);
			window.Show();
			if (windowOpenedEvent != null)
				windowOpenedEvent(window);
			if (windowDetailOpenedEvent != null)
				windowDetailOpenedEvent(window, c);
			if (floatingFormChangedEvent != null)
				floatingFormChangedEvent(window, EventArgs.Empty);
			return window;
		}
		/// <summary>
		/// Puts a content in a new pane of zone z; the index is clamped to the zone's panes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockNode InsertContentAt(Content c, DockZone z, int index)
		{
			DetachContent(c);
			if (!zones.Contains(z))
			{
				// Detaching the zone's last content took the zone out of the host: it comes back.
				zones.Add(z);
				if (z.Splitter != null)
					container.Controls.Add(z.Splitter);
				container.Controls.Add(z);
			}
			DockNode p = CreatePane(c);
			p.Zone = z;
			z.Panes.Insert(Math.Max(0, Math.Min(index, z.Panes.Count)), p);
			c.DockState = z.State;
			UpdateContentState(c, Content.ContentState.Docked);
			BuildPane(p);
			ClearPaneCache();
			UpdateLayout();
			return p;
		}
		/// <summary>
		/// Returns the float window when newState is Floating, else null. SetContentState forwards here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FloatWindow ChangeContentState(Content c, DockingState newState)
		{
			if (!CanDockContent(null, newState, c))
				return null;
			DetachContent(c);
			if (newState == DockingState.Floating)
				return AttachContent(c, null);
			c.DockState = newState;
			DockNode p = FindPaneByState(newState);
			if (AllowNestedDocking && p != null)
				AddToPane(p, c);
			else
			{
				DockZone z = zones.Find(delegate (DockZone x) { return x.State == newState; }) ?? CreateZone(newState);
				InsertContentAt(c, z, z.Panes.Count);
			}
			UpdateLayout();
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReorderZones()
		{
			foreach (DockZone z in zones)
				if (z.State == DockingState.Fill)
					z.BringToFront();
			foreach (AutoHideStrip strip in strips.Values)
				strip.SendToBack();
			if (autoHidePane != null)
				autoHidePane.BringToFront();
		}
		/// <summary>
		/// An end-user drag (caption not null) needs AllowDocking and AllowEndUserDocking, and for a filling
		/// content AllowDocumentDrag; floating needs AllowFloating.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanDockContent(PaneCaption caption, DockingState state, Content current)
		{
			if (current == null || (state == DockingState.Floating && !IsFloatingSupported()))
				return false;
			return caption == null || (allowDocking && AllowEndUserDocking && (current.DockState != DockingState.Fill || allowDocumentDrag));
		}
		/// <summary>
		/// FindPaneOf returns the pane holding a content; FindPaneByState the first pane at an edge.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DockNode FindPaneOf(Content content)
		{
			return content.Pane;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DockNode FindPaneByState(DockingState state)
		{
			DockNode[] cache = { leftPane, rightPane, topPane, bottomPane };
			if (state < DockingState.Fill && cache[(int)state] != null)
				return cache[(int)state];
			DockZone z = zones.Find(delegate (DockZone x) { return x.State == state; });
			DockNode p = z != null && z.Panes.Count > 0 ? z.Panes[0] : null;
			if (state == DockingState.Left)
				leftPane = p;
			else if (state == DockingState.Right)
				rightPane = p;
			else if (state == DockingState.Top)
				topPane = p;
			else if (state == DockingState.Bottom)
				bottomPane = p;
			return p;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateContent(Content c)
		{
			if (!c.Visible)
				ChangeContentState(c, c.DockState);
			if (c.State == Content.ContentState.AutoHide && autoHidePane != c.Pane)
				ShowAutoHide(c);
			DockNode p = FindPaneOf(c);
			if (p == null)
				return;
			p.Selected = c;
			if (p.Strip != null)
				p.Strip.SelectedIndex = p.Contents.IndexOf(c);
			else if (c.Control.Parent != p)
				BuildPane(p);
			activeControl = c.Control;
			OnPaneActivated(p);
			UpdateCaption(p);
			if (p.Window != null)
				p.Window.Activate();
			c.Control.Focus();
			OnContentActivated(c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ApplyTheme()
		{
			foreach (AutoHideStrip strip in strips.Values)
			{
				strip.BackColor = styleColors.TabBack;
				strip.ForeColor = styleColors.InactiveText;
			}
			UpdateCaptions();
		}
		/// <summary>
		/// Virtual, so a subclass can override pane creation; the one-argument overload passes the
		/// layout's own close, restore, auto-hide and menu handlers to the five-argument one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DockNode CreatePane(Content c)
		{
			return CreatePane(c, OnPaneClose, OnPaneRestore, OnPaneInvertAutoHide, ShowPaneMenu);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DockNode CreatePane(Content c, EventHandler contentClose, EventHandler restore, EventHandler invertAutoHide, ContextMenuCallback showContextMenu)
		{
			DockNode p = new DockNode(this);
			if (contentClose != null)
				p.Caption.CloseButton.Click += delegate { contentClose(p, EventArgs.Empty); };
			if (invertAutoHide != null)
				p.Caption.PinButton.Click += delegate { invertAutoHide(p, EventArgs.Empty); };
			p.Restore = restore;
			p.ShowContextMenu = showContextMenu;
			p.Contents.Add(c);
			c.Pane = p;
			p.Selected = c;
			BuildPane(p);
			return p;
		}
		/// <summary>
		/// Public overload taking only a state; it makes the zone in the host.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DockZone CreateZone(DockingState zoneState)
		{
			return CreateZone(zoneState, container);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual DockZone CreateZone(DockingState zoneState, ScrollableControl destination)
		{
			if (zoneState == DockingState.Floating)
				return null;
			DockZone zone = allowNestedZones ? null : zones.Find(delegate (DockZone x) { return x.State == zoneState; });
			if (zone != null)
				return zone;
			DockStyle dockStyle;
			Orientation alignment;
			SplitStateToDock(zoneState, out dockStyle, out alignment);
			zone = new DockZone(zoneState);
			zone.Dock = dockStyle;
			if (dockStyle != DockStyle.Fill)
			{
				zone.Splitter = new Splitter();
				zone.Splitter.Dock = dockStyle;
				zone.Splitter.SplitterMoved += delegate { OnSplitterMoved(alignment == Orientation.Vertical ? zone.Width : zone.Height, zone); };
				destination.Controls.Add(zone.Splitter);
			}
			destination.Controls.Add(zone);
			zones.Add(zone);
			ReorderZones();
			return zone;
		}
		/// <summary>
		/// Public entry of the dispose pair; it forwards to Dispose(true).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Protected and virtual, so a subclass can extend cleanup by overriding it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
			if (disposed || !disposing)
				return;
			disposed = true;
			container.Resize -= OnContainerResize;
			container.Disposed -= OnContainerDisposed;
			Form form = container as Form;
			if (form != null)
				form.Load -= OnContainerLoad;
			Microsoft.Win32.SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
			layoutTimer.Dispose();
			foreach (FloatWindow w in windows.ToArray())
				w.Dispose();
			windows.Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DockZone GetInnerZone()
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DockZone GetOuterZone()
		{
			return null;
		}
		/// <summary>
		/// Hide() and Hide(bool) hide the selected content of the active pane; closeOnHide also
		/// closes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Hide()
		{
			Hide(false);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Hide(bool closeOnHide)
		{
			Content c = activePane != null ? activePane.Selected : null;
			if (c == null)
				return;
			if (closeOnHide)
				c.CloseOnHide = true;
			HideContent(c);
		}
		/// <summary>
		/// Show(Content) forwards to the four-argument overload, which docks a hidden content again
		/// and with record activates it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Show(Content c)
		{
			Show(c, true, true, false);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Show(Content c, bool record, bool reorder, bool closeOnHide)
		{
			if (!CanShowContent(c))
				return;
			c.CloseOnHide = closeOnHide;
			if (!c.Visible)
				ChangeContentState(c, c.DockState);
			if (reorder)
				ReorderZones();
			if (record)
				ActivateContent(c);
		}
		/// <summary>
		/// Returns the screen rectangle of a control's client area; null means the host.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rectangle GetScreenBounds(Control source)
		{
			Control c = source ?? container;
			return c.RectangleToScreen(c.ClientRectangle);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveWindow(FloatWindow window)
		{
			if (!windows.Remove(window))
				return;
			if (windowClosedEvent != null)
				windowClosedEvent(window);
			if (floatingFormChangedEvent != null)
				floatingFormChangedEvent(window, EventArgs.Empty);
			if (window.Pane.Contents.Count == 0)
				window.Close();
		}
		/// <summary>
		/// LoadFrameLayout, LoadLayoutFromBytes, LoadLayout, LoadLayoutFromStream and
		/// LoadLayoutFromXml read a layout the matching Save method wrote; a null or missing file throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadFrameLayout(string strFrameString)
		{
			LoadLayoutFromBytes(Convert.FromBase64String(strFrameString));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayoutFromBytes(byte[] buffer)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				LoadLayoutFromStream(ms);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayout(string filename)
		{
			using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
				LoadLayoutFromStream(fs);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayoutFromStream(System.IO.Stream stream)
		{
			XmlTextReader xmlIn = new XmlTextReader(stream);
			xmlIn.WhitespaceHandling = WhitespaceHandling.None;
			xmlIn.XmlResolver = null;
			LoadLayoutFromXml(xmlIn);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayoutFromXml(XmlTextReader xmlIn)
		{
			ReadLayoutXml(xmlIn);
			isLoaded = true;
		}
		/// <summary>
		/// CreatePaneStrip and CreateTabStrip raise TabControlCreated with the strip they make.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private App.Controls.PaneStrip CreatePaneStrip(App.Skins.VisualStyle style)
		{
			App.Controls.PaneStrip strip = new App.Controls.PaneStrip(style);
			if (tabControlCreatedEvent != null)
				tabControlCreatedEvent(strip);
			return strip;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private App.Controls.TabStrip CreateTabStrip(App.Skins.VisualStyle style)
		{
			App.Controls.TabStrip strip = new App.Controls.TabStrip(style);
			if (tabControlCreatedEvent != null)
				tabControlCreatedEvent(strip);
			return strip;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTabStripClick(object sender, EventArgs e)
		{
			OnPaneActivated((DockNode)((Control)sender).Parent);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentActivated(Content content)
		{
			if (contentActivatedEvent != null)
				contentActivatedEvent(content, EventArgs.Empty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentHidden(Content content)
		{
			if (content.CloseOnHide)
				OnContentClosed(content);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnAppearanceChanged(object sender, EventArgs e)
		{
			OnThemeEvent(App.Theming.EventSource.Appearance, sender);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentClosed(Content content)
		{
			contents.Remove(content);
			if (contentClosedEvent != null)
				contentClosedEvent(content, EventArgs.Empty);
		}
		/// <summary>
		/// True for a content of this layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool CanCloseContent(Content content)
		{
			return content != null && contents.Contains(content);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnSplitterMoved(int position, object source)
		{
			DockZone z = source as DockZone;
			if (z == null)
				return;
			bool vertical = z.Dock == DockStyle.Left || z.Dock == DockStyle.Right;
			int old = 0;
			foreach (DockNode p in z.Panes)
				foreach (Content c in p.Contents)
				{
					old = vertical ? c.DisplaySize.Width : c.DisplaySize.Height;
					if (vertical)
						c.DisplaySize.Width = position;
					else
						c.DisplaySize.Height = position;
				}
			OnLayoutChanged(new App.Skins.PairEventArgs(old, position));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateContentState(Content content, Content.ContentState state)
		{
			Content.ContentState old = content.State;
			content.State = state;
			if (old != state)
				OnContentChanged(new App.Skins.PairEventArgs(old, state));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnTabSelected(int index, object source)
		{
			DockNode pane = (DockNode)source;
			if (index >= 0 && index < pane.Contents.Count && pane.Contents[index] != pane.Selected)
				ActivateContent(pane.Contents[index]);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ClearCaches()
		{
			ClearPaneCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentRemoved(Content content)
		{
			if (activeControl == content.Control)
				activeControl = null;
			if (contentRemovedEvent != null)
				contentRemovedEvent(content, EventArgs.Empty);
		}
		/// <summary>
		/// Raises ContextMenuOpening; returns false when a handler cancels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool RaiseContextMenu(PaneCaption caption, ContextMenuStrip menu)
		{
			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			if (contextMenuOpeningEvent != null)
				contextMenuOpeningEvent(caption, menu, e);
			return !e.Cancel;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateCaptions()
		{
			foreach (DockNode pane in AllPanes())
				UpdateCaption(pane);
		}
		/// <summary>
		/// Raises Closing, whose handlers may set e.Cancel to hold the window open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnFloatWindowClosing(FloatWindow window, System.ComponentModel.CancelEventArgs e)
		{
			if (window.Pane.Contents.Count > 0 && closingEvent != null)
				closingEvent(window, e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnFloatWindowClosed(FloatWindow window)
		{
			RemoveWindow(window);
			foreach (Content c in window.Pane.Contents.ToArray())
			{
				DetachContent(c);
				UpdateContentState(c, Content.ContentState.Hidden);
				OnContentHidden(c);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFloatWindowActivated(object sender, EventArgs e)
		{
			OnPaneActivated(((FloatWindow)sender).Pane);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFloatWindowDeactivate(object sender, EventArgs e)
		{
			OnPaneDeactivated(((FloatWindow)sender).Pane);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnLayoutRefresh(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnPaneChanged(App.Skins.PairEventArgs e)
		{
			if (paneChangedEvent != null)
				paneChangedEvent(this, e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnZoneChanged(App.Skins.PairEventArgs e)
		{
			if (zoneChangedEvent != null)
				zoneChangedEvent(this, e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnContentChanged(App.Skins.PairEventArgs e)
		{
			if (contentChangedEvent != null)
				contentChangedEvent(this, e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnLayoutChanged(App.Skins.PairEventArgs e)
		{
			if (layoutChangedEvent != null)
				layoutChangedEvent(this, e);
		}
		/// <summary>
		/// A float window's OnResizeEnd calls this when the user ends resizing it: the window's size
		/// becomes its contents' size, which a saved layout keeps.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnResizeEnd(EventArgs e)
		{
			foreach (FloatWindow w in windows)
				foreach (Content c in w.Pane.Contents)
					c.DisplaySize = w.Size;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ReadLayoutXml(XmlTextReader reader)
		{
			Reset();
			DockNode pane = null;
			string group = null;
			List<Content> selected = new List<Content>();
			Dictionary<string, DockZone> loaded = new Dictionary<string, DockZone>();
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element && reader.Name == "CustomConfig" && loadConfigEvent != null)
					loadConfigEvent(reader);
				Content c = reader.NodeType == XmlNodeType.Element && reader.Name == "Content" ? FindContent(reader.GetAttribute("Name")) : null;
				if (c == null)
					continue;
				c.DisplaySize = new Size(int.Parse(reader.GetAttribute("Width")), int.Parse(reader.GetAttribute("Height")));
				c.DockState = (DockingState)Enum.Parse(typeof(DockingState), reader.GetAttribute("Dock"));
				Content.ContentState state = (Content.ContentState)Enum.Parse(typeof(Content.ContentState), reader.GetAttribute("State"));
				if (pane != null && group != "-1" && reader.GetAttribute("Group") == group)
					AddToPane(pane, c);
				else if (state == Content.ContentState.Docked)
				{
					string zone = c.DockState + reader.GetAttribute("Zone");
					if (!loaded.ContainsKey(zone))
						loaded[zone] = CreateZone(c.DockState);
					DockZone z = loaded[zone];
					InsertContentAt(c, z, z.Panes.Count);
				}
				else if (state == Content.ContentState.Floating)
					AttachContent(c, null).Location = new Point(int.Parse(reader.GetAttribute("X")), int.Parse(reader.GetAttribute("Y")));
				else if (state == Content.ContentState.AutoHide)
					SetAutoHide(c);
				pane = state == Content.ContentState.Hidden ? null : c.Pane;
				group = reader.GetAttribute("Group");
				if (reader.GetAttribute("Selected") == "True")
					selected.Add(c);
			}
			// Each content added to a pane becomes its selected one, so the saved selection comes last.
			foreach (Content s in selected)
			{
				s.Pane.Selected = s;
				BuildPane(s.Pane);
			}
			UpdateLayout();
		}
		/// <summary>
		/// Its signature fits SystemEvents.UserPreferenceChanged. A handler attached to that static
		/// event keeps its target reachable until it is removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			OnThemeEvent(App.Theming.EventSource.System, e.Category);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContainerDisposed(object sender, EventArgs e)
		{
			Dispose();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteLayoutXml(XmlTextWriter writer)
		{
			List<DockNode> panes = new List<DockNode>();
			foreach (DockZone z in zones)
				panes.AddRange(z.Panes);
			foreach (FloatWindow w in windows)
				panes.Add(w.Pane);
			List<Content> order = new List<Content>();
			foreach (DockNode p in panes)
				order.AddRange(p.Contents);
			foreach (Content c in contents)
				if (!order.Contains(c))
					order.Add(c);
			writer.WriteStartElement("DockLayout");
			foreach (Content c in order)
			{
				writer.WriteStartElement("Content");
				writer.WriteAttributeString("Name", c.UniqueName);
				writer.WriteAttributeString("State", c.State.ToString());
				writer.WriteAttributeString("Dock", c.DockState.ToString());
				writer.WriteAttributeString("Width", c.DisplaySize.Width.ToString());
				writer.WriteAttributeString("Height", c.DisplaySize.Height.ToString());
				writer.WriteAttributeString("Group", panes.IndexOf(c.Pane).ToString());
				writer.WriteAttributeString("Zone", zones.IndexOf(c.Pane != null ? c.Pane.Zone : null).ToString());
				writer.WriteAttributeString("Selected", (c.Pane != null && c.Pane.Selected == c).ToString());
				if (c.Pane != null && c.Pane.Window != null)
				{
					writer.WriteAttributeString("X", c.Pane.Window.Left.ToString());
					writer.WriteAttributeString("Y", c.Pane.Window.Top.ToString());
				}
				writer.WriteEndElement();
			}
			writer.WriteStartElement("CustomConfig");
			if (saveConfigEvent != null)
				saveConfigEvent(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTimerTick(object sender, EventArgs e)
		{
			if (autoHidePane == null || IsAutoHideLocked() || autoHidePane.ContainsFocus)
				return;
			Point p = Control.MousePosition;
			if (!GetScreenBounds(autoHidePane).Contains(p) && !GetScreenBounds(strips[autoHidePane.Selected.DockState]).Contains(p))
				HideAutoHide();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void BeginDrag(PaneCaption caption, Point start)
		{
			Content c = caption.Pane.Selected;
			if (isDragging || c == null || !CanDockContent(caption, c.DockState, c))
				return;
			isDragging = paneLocked = true;
			dragSourceControl = caption;
			dragOffset = start;
			caption.Capture = true;
			caption.Cursor = Cursors.SizeAll;
			caption.MouseUp += OnDragMouseUp;
			caption.MouseMove += OnDragMouseMove;
			dropPreview = new App.Controls.DropPreviewPanel();
			dropPreview.Visible = false;
			dropPreview.BackColor = styleColors.ActiveCaption;
			container.Controls.Add(dropPreview);
		}
		/// <summary>
		/// Called as a caption drag moves: preview covers where the content would dock if dropped at
		/// dragPoint, and hides where the drop would float it or is not allowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnCaptionDragged(App.Controls.DropPreviewPanel preview)
		{
			Content c = ((PaneCaption)dragSourceControl).Pane.Selected;
			DockingState state = DropState(dragPoint);
			Rectangle area = container.ClientRectangle;
			Size s = c.DisplaySize;
			preview.Visible = state != DockingState.Floating && CanDockContent((PaneCaption)dragSourceControl, state, c);
			if (state == DockingState.Left)
				preview.Bounds = new Rectangle(area.Left, area.Top, s.Width, area.Height);
			else if (state == DockingState.Right)
				preview.Bounds = new Rectangle(area.Right - s.Width, area.Top, s.Width, area.Height);
			else if (state == DockingState.Top)
				preview.Bounds = new Rectangle(area.Left, area.Top, area.Width, s.Height);
			else if (state == DockingState.Bottom)
				preview.Bounds = new Rectangle(area.Left, area.Bottom - s.Height, area.Width, s.Height);
			else
				preview.Bounds = area;
			preview.BringToFront();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFocusChanged(object sender, EventArgs e)
		{
			focusedControl = (Control)sender;
			UpdateActivePane();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnPaneActivated(DockNode node)
		{
			if (!IsPaneLocked() && node != activePane)
				OnActivePaneChanged(node);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnPaneDeactivated(DockNode node)
		{
			if (node == activePane)
				OnActivePaneChanged(null);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnAutoHideStripChanged(AutoHideStrip strip)
		{
			strip.Visible = showAutoHideStrip && strip.Controls.Count > 0;
			ReorderZones();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnAutoHideStripResized(AutoHideStrip strip)
		{
			if (autoHidePane != null && autoHidePane.Selected.DockState == strip.Edge)
				ShowAutoHide(autoHidePane.Selected);
		}
		/// <summary>
		/// Returns the number of docked contents.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDockCount()
		{
			int count = 0;
			foreach (Content c in contents)
				if (c.State == Content.ContentState.Docked)
					count++;
			return count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnThemeEvent(App.Theming.EventSource source, object data)
		{
			if (source == App.Theming.EventSource.System)
				ResetColors();
			UpdateCaptions();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyStyle(App.Skins.VisualStyle style)
		{
			visualStyle = style;
			styleColors = new App.Controls.StyleColors(style);
			ResetColors();
			styleApplied = true;
			ApplyTheme();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterControl(Control control)
		{
			control.Enter += OnFocusChanged;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetColors()
		{
			activeTextColor = styleColors.ActiveText;
			inactiveTextColor = styleColors.InactiveText;
			gradientColor = styleColors.Gradient;
			tabBackColor = styleColors.TabBack;
			tabBorderColor = styleColors.Border;
			appearance.ActiveCaptionColor = styleColors.ActiveCaption;
			appearance.InactiveCaptionColor = styleColors.InactiveCaption;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
			ClearCaches();
			foreach (DockNode pane in AllPanes())
				BuildPane(pane);
			UpdateLayout();
			container.Invalidate(true);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnActivePaneChanged(DockNode pane)
		{
			DockNode old = activePane;
			activePane = pane;
			if (old != null)
				UpdateCaption(old);
			if (pane != null)
				UpdateCaption(pane);
			OnPaneChanged(new App.Skins.PairEventArgs(old, pane));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateActivePane()
		{
			foreach (Content c in contents)
				if (c.Control == focusedControl && c.Pane != null)
					OnPaneActivated(c.Pane);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateZone(DockZone zone)
		{
			if (zone.Panes.Count > 0)
				ActivateContent(zone.Panes[0].Selected);
			DockZone old = activeZone;
			activeZone = zone;
			if (old != zone)
				OnZoneChanged(new App.Skins.PairEventArgs(old, zone));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HideZone(DockZone zone)
		{
			foreach (DockNode p in zone.Panes.ToArray())
				foreach (Content c in p.Contents.ToArray())
					HideContent(c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReplaceControl(Control oldControl, Control newControl)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateLayout()
		{
			if (layoutSuspended || disposed)
				return;
			layoutSuspended = true;
			foreach (DockZone z in zones.FindAll(delegate (DockZone x) { return x.Panes.Count > 0; }))
			{
				bool vertical = z.State == DockingState.Left || z.State == DockingState.Right;
				if (z.Splitter != null)
				{
					z.Splitter.Enabled = IsSplitterEnabled();
					if (vertical)
						z.Splitter.Width = splitterSize;
					else
						z.Splitter.Height = splitterSize;
				}
				Content first = z.Panes[0].Selected;
				if (vertical)
					z.Width = first.DisplaySize.Width;
				else if (z.State != DockingState.Fill)
					z.Height = first.DisplaySize.Height;
			}
			ReorderZones();
			container.PerformLayout();
			foreach (DockZone z in zones.FindAll(delegate (DockZone x) { return x.Panes.Count > 0; }))
			{
				DockStyle dockStyle;
				Orientation alignment;
				SplitStateToDock(z.State, out dockStyle, out alignment);
				z.Dock = dockStyle;
				if (z.Splitter != null)
					z.Splitter.Dock = dockStyle;
				int length = alignment == Orientation.Vertical ? z.Height : z.Width;
				ArrangeZone(Math.Max(0, (length - splitterSize * (z.Panes.Count - 1)) / z.Panes.Count), new Anchor(z, 0), new Anchor(z, z.Panes.Count), alignment);
			}
			layoutSuspended = false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ArrangeZone(int size, Anchor start, Anchor end, Orientation alignment)
		{
			DockZone z = start.Zone;
			bool vertical = alignment == Orientation.Vertical;
			z.SuspendLayout();
			z.Controls.Clear();
			for (int i = end.Index - 1; i >= start.Index; i--)
			{
				DockNode p = z.Panes[i];
				p.Dock = i == end.Index - 1 ? DockStyle.Fill : vertical ? DockStyle.Top : DockStyle.Left;
				if (vertical)
					p.Height = size;
				else
					p.Width = size;
				z.Controls.Add(p);
				if (i == start.Index)
					continue;
				Splitter s = new Splitter();
				s.Dock = vertical ? DockStyle.Top : DockStyle.Left;
				s.Size = new Size(splitterSize, splitterSize);
				s.Enabled = IsSplitterEnabled();
				z.Controls.Add(s);
			}
			z.ResumeLayout();
		}
		/// <summary>
		/// The layout as the bytes of its XML; LoadLayoutFromBytes reads them back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] SaveLayoutToBytes()
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			SaveLayoutToStream(ms, System.Text.Encoding.UTF8);
			return ms.ToArray();
		}
		/// <summary>
		/// The layout bytes as a Base64 string; LoadFrameLayout reads it back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SaveLayoutToString()
		{
			return Convert.ToBase64String(SaveLayoutToBytes());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayout(string filename)
		{
			SaveLayout(filename, System.Text.Encoding.UTF8);
		}
		/// <summary>
		/// Takes an explicit Encoding; the one-argument SaveLayout forwards with UTF-8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayout(string filename, System.Text.Encoding encoding)
		{
			using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create))
				SaveLayoutToStream(fs, encoding);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayoutToStream(System.IO.Stream stream, System.Text.Encoding encoding)
		{
			XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
			xmlOut.Formatting = Formatting.Indented;
			xmlOut.WriteStartDocument();
			SaveLayoutToXml(xmlOut);
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayoutToXml(XmlTextWriter xmlOut)
		{
			WriteLayoutXml(xmlOut);
		}
		/// <summary>
		/// Has the same arguments as ChangeContentState, forwards to it and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetContentState(Content c, DockingState newState)
		{
			ChangeContentState(c, newState);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Reset()
		{
			HideAutoHide();
			foreach (Content c in contents)
			{
				DetachContent(c);
				UpdateContentState(c, Content.ContentState.Hidden);
			}
			UpdateLayout();
		}
		/// <summary>
		/// CanHideContent and CanShowContent are virtual, so a subclass can override them to refuse.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CanHideContent(Content c)
		{
			return c != null && c.Visible;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CanShowContent(Content c)
		{
			return c != null && contents.Contains(c);
		}
		/// <summary>
		/// AllowEndUserDocking, AllowNestedDocking and ShowDocumentIcon are plain public fields.
		/// Assigning them raises no event and runs no code, and they start false.
		/// </summary>
		public bool AllowEndUserDocking;
		public bool AllowNestedDocking;
		public bool ShowDocumentIcon;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ClearPaneCache()
		{
			leftPane = rightPane = topPane = bottomPane = null;
		}
		/// <summary>
		/// Left and right swap under a right-to-left layout; a left or right zone stacks its panes
		/// vertically, the others horizontally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SplitStateToDock(DockingState state, out DockStyle dockStyle, out Orientation alignment)
		{
			if (rightToLeftLayout && (state == DockingState.Left || state == DockingState.Right))
				state = state == DockingState.Left ? DockingState.Right : DockingState.Left;
			dockStyle = state == DockingState.Floating ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), state.ToString());
			alignment = state == DockingState.Left || state == DockingState.Right ? Orientation.Vertical : Orientation.Horizontal;
		}
		private DateTime lastClickTime;
		private DateTime lastResizeTime;
		/// <summary>
		/// With System.Windows.Forms imported and no other Timer namespace, this is the Windows
		/// Forms timer, which raises Tick on the UI thread. OnTimerTick has the matching
		/// EventHandler signature.
		/// </summary>
		private Timer layoutTimer;
		private Color activeTextColor;
		private Color inactiveTextColor;
		/// <summary>
		/// One Pane field exists for each edge: left, right, top and bottom.
		/// </summary>
		private DockNode leftPane;
		private DockNode rightPane;
		private DockNode topPane;
		private DockNode bottomPane;
		private bool allowDocking;
		private bool showCaption;
		private bool showTabs;
		private bool autoHideAllowed;
		private bool allowFloating;
		private bool allowNestedZones;
		private bool showCloseButton;
		private bool showPinButton;
		private Color tabBackColor;
		private Font headerFont;
		private ScrollableControl container;
		private CaptionAppearance appearance;
		private bool autoHideLocked;
		private bool rightToLeftLayout;
		private bool floatingSupported;
		private bool splitterEnabled;
		private bool paneLocked;
		private bool autoHideActive;
		private bool styleApplied;
		private bool disposed;
		private App.Controls.StyleColors styleColors;
		private App.Skins.VisualStyle visualStyle;
		private ContentFactory contentFactory;
		private App.Theming.ContentCollection contents;
		private bool allowDocumentDrag;
		private bool layoutSuspended;
		/// <summary>
		/// DebuggerBrowsable(Never) hides this delegate field from debugger variable windows. The
		/// same attribute is on every event field below.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ContentHandler contentAddedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ContentHandler contentRemovedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ContentHandler contentActivatedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ContentHidingHandler contentHidingEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ContentHandler contentClosedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ContextMenuHandler contextMenuOpeningEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DoubleClickDockHandler dockDoubleClickedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.ComponentModel.CancelEventHandler closingEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private FloatingFormHandler floatingFormChangedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler restoredEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private LoadCustomConfigHandler loadConfigEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SaveCustomConfigHandler saveConfigEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabControlCreatedHandler tabControlCreatedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private WindowHandler windowOpenedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private WindowHandler windowClosedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private WindowDetailHandler windowDetailOpenedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private WindowDetailHandler windowDetailClosedEvent;
		/// <summary>
		/// Static, so every DockLayout instance in the process shares this one reference to the
		/// control being dragged.
		/// </summary>
		internal static Control dragSourceControl;
		private bool isDragging;
		private Icon dockIcon;
		private Color tabBorderColor;
		private Control activeControl;
		private Size defaultSize;
		private bool allowResize;
		private Control focusedControl;
		private bool showTabIcons;
		private Color gradientColor;
		private int splitterSize;
		private bool autoHideVisible;
		private bool showAutoHideStrip;
		private int tabStripHeight;
		private Font tabFont;
		/// <summary>
		/// PaneChanged, ZoneChanged, ContentChanged and LayoutChanged keep their handlers in these
		/// delegate fields.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DockLayout.PaneChangedHandler paneChangedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DockLayout.ZoneChangedHandler zoneChangedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DockLayout.ContentChangedHandler contentChangedEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DockLayout.LayoutChangedHandler layoutChangedEvent;
		private App.Skins.VisualStyle theme;
		private bool isLoaded;
	}
}
