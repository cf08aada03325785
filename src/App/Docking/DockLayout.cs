/*
 * Declares the surface of a docking layout manager built around a host ScrollableControl: change
 * and lifecycle events for panes, zones, content and windows, appearance and permission
 * properties, operations that attach, move, show and hide content, and entry points that save or
 * load the arrangement as XML through files, streams, strings and bytes. As written, each member
 * returns a fixed result without consulting any field. Boolean members yield true, reference-typed
 * members yield null, value-typed members yield their default, and setters and event add/remove
 * accessors keep nothing. No member carries state from one call to the next, so the order of calls
 * does not change any result.
 */
#pragma warning disable 1591
using System;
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
		/// The add and remove accessors are written out, so the language generates no backing
		/// delegate for this event. A caller's += or -= runs only these bodies, which hold no
		/// reference to the handler.
		/// </summary>
		public event DockLayout.PaneChangedHandler PaneChanged
		{
			// NoInlining stops the JIT from inlining this accessor, so it keeps its own frame in
			// stack traces and profiler views. Every member of the class carries the same
			// attribute.
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.ZoneChangedHandler ZoneChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.ContentChangedHandler ContentChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.LayoutChangedHandler LayoutChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// The getter yields default(Color), which equals Color.Empty, so a caller testing IsEmpty
		/// gets true. A colour passed to the setter is not kept, so reading after writing still
		/// gives Color.Empty.
		/// </summary>
		public Color ActiveTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public Color InactiveTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Reads true after any assignment, including false, because the setter body is empty.
		/// </summary>
		public bool AllowDocking
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Returns true unconditionally; it takes no argument and reads no field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsAutoHideLocked()
		{
			return true;
		}
		/// <summary>
		/// Like AllowDocking, this reads true whatever was last assigned.
		/// </summary>
		public bool ShowCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Returns true without reading rightToLeftLayout or any other state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsRightToLeftLayout()
		{
			return true;
		}
		public bool ShowTabs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsFloatingSupported()
		{
			return true;
		}
		/// <summary>
		/// Assigning false here has no effect on later reads, which still give true.
		/// </summary>
		public bool AutoHideAllowed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Returns true unconditionally; it takes no input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsSplitterEnabled()
		{
			return true;
		}
		public bool AllowFloating
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsPaneLocked()
		{
			return true;
		}
		/// <summary>
		/// Reads true regardless of assignment; the public AllowNestedDocking field further down is
		/// a separate member and is not read here.
		/// </summary>
		public bool AllowNestedZones
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsAutoHideActive()
		{
			return true;
		}
		/// <summary>
		/// The getter yields true and the setter discards its value, so the close button flag
		/// cannot be turned off through this property.
		/// </summary>
		public bool ShowCloseButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsStyleApplied()
		{
			return true;
		}
		public bool ShowPinButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Yields Color.Empty; the value given to the setter is discarded.
		/// </summary>
		public Color TabBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Yields null, and Graphics.DrawString throws ArgumentNullException for a null font, so a
		/// caller must check before drawing with this value.
		/// </summary>
		public Font HeaderFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Font);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Read-only, with no setter. It yields null even after construction, because neither
		/// constructor body keeps its container argument.
		/// </summary>
		public ScrollableControl HostContainer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ScrollableControl);
			}
		}
		/// <summary>
		/// Yields null, so dereferencing the result without a check throws NullReferenceException.
		/// </summary>
		public Appearance2 AppearanceSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Appearance2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// ContentAdded, ContentRemoved, ContentActivated and ContentClosed share the
		/// ContentHandler delegate type. Their accessors keep nothing, like the change events
		/// above.
		/// </summary>
		public event DockLayout.ContentHandler ContentAdded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.ContentHandler ContentRemoved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.ContentHandler ContentActivated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// Uses its own ContentHidingHandler type rather than ContentHandler. Its accessors are
		/// empty like the others.
		/// </summary>
		public event DockLayout.ContentHidingHandler ContentHiding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.ContentHandler ContentClosed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// Its accessors keep no handler, so subscribing here does not make RaiseContextMenu call
		/// anything. That method returns true on its own.
		/// </summary>
		public event DockLayout.ContextMenuHandler ContextMenuOpening
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.DoubleClickDockHandler DockDoubleClicked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// Uses the standard CancelEventHandler, whose CancelEventArgs carries a Cancel flag that a
		/// subscriber sets to true. The accessors here store no subscriber.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler Closing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.FloatingFormHandler FloatingFormChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// A plain EventHandler, taking sender and EventArgs. Its add and remove keep nothing.
		/// </summary>
		public event EventHandler Restored
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// LoadConfig and SaveConfig pair with the XML load and save entry points by name only. No
		/// shown method refers to them, and their accessors are empty.
		/// </summary>
		public event DockLayout.LoadCustomConfigHandler LoadConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.SaveCustomConfigHandler SaveConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.TabControlCreatedHandler TabControlCreated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// WindowOpened and WindowClosed use WindowHandler, while the detail variants below use
		/// WindowDetailHandler. None of the four stores a subscriber.
		/// </summary>
		public event DockLayout.WindowHandler WindowOpened
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.WindowHandler WindowClosed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.WindowDetailHandler WindowDetailOpened
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		public event DockLayout.WindowDetailHandler WindowDetailClosed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
		/// <summary>
		/// Yields null even when the three-argument constructor received a factory, because that
		/// constructor keeps nothing.
		/// </summary>
		public ContentFactory ContentFactory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ContentFactory);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Settable, but the getter yields null whatever was assigned, so iterating the result
		/// without a null check throws.
		/// </summary>
		public App.Theming.ContentCollection Contents
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(App.Theming.ContentCollection);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public bool AllowDocumentDrag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Yields null; the Icon given to the setter is not kept.
		/// </summary>
		public Icon DockIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Icon);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public Color TabBorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// ActiveControl and FocusedControl both yield null, and their setters keep nothing.
		/// </summary>
		public Control ActiveControl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Control);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Yields Size.Empty, which is width 0 and height 0.
		/// </summary>
		public Size DefaultSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Size);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public bool AllowResize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public Control FocusedControl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Control);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public bool ShowTabIcons
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public Color GradientColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Yields 0 whatever value is assigned, including negative ones, because the setter does
		/// not check or store its value.
		/// </summary>
		public int SplitterSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public bool AutoHideVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Returns 0. The matching SetTabStripHeight below discards its argument, so a set followed
		/// by a get still gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetTabStripHeight()
		{
			return default(int);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal void SetTabStripHeight(int value)
		{
		}
		public Font TabFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Font);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Reads true before any load method has been called and after false is assigned.
		/// </summary>
		public bool IsLoaded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public bool ShowAutoHideStrip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Yields the default VisualStyle value; the setter discards its value.
		/// </summary>
		public App.Skins.VisualStyle Theme
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(App.Skins.VisualStyle);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		/// <summary>
		/// Returns null for every name, including null or an empty string, so a null result does
		/// not prove the name is absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockContainer FindContent(string strUniqueName)
		{
			return null;
		}
		/// <summary>
		/// SetContentWidth and SetContentHeight accept any name and size, including negative sizes
		/// and unknown names, without throwing, and change nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetContentWidth(string strUniqueName, int nWidth)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetContentHeight(string strUniqueName, int nHeight)
		{
		}
		/// <summary>
		/// Takes the host control and visual style. The body is empty, so neither argument reaches
		/// HostContainer or Theme.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockLayout(ScrollableControl container, App.Skins.VisualStyle vs)
		{
		}
		/// <summary>
		/// Its signature matches EventHandler, so it can be attached to Control.Resize. Its body
		/// does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContainerResize(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContainerLoad(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Adds a ContentFactory argument to the two-argument form. It calls neither that
		/// constructor nor InitializeComponents.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockLayout(ScrollableControl container, App.Skins.VisualStyle vs, ContentFactory factory)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponents()
		{
		}
		/// <summary>
		/// Returns null for any content and window, including null arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockWindow AttachContent(Content c, DockWindow wc)
		{
			return null;
		}
		/// <summary>
		/// Returns null for any index, including negative or out-of-range ones, without throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockNode InsertContentAt(Content c, DockingPanelBase z, int index)
		{
			return null;
		}
		/// <summary>
		/// Returns null. SetContentState further down takes the same arguments but returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockWindow ChangeContentState(Content c, CDnmDockingState newState)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReorderZones()
		{
		}
		/// <summary>
		/// Returns true for every host, state and content, so callers that gate a dock on it always
		/// proceed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanDockContent(Host cc, CDnmDockingState state, Content current)
		{
			return true;
		}
		/// <summary>
		/// FindPaneOf and FindPaneByState both return null for any input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Pane FindPaneOf(Content content)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Pane FindPaneByState(CDnmDockingState state)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateContent(Content c)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ApplyTheme()
		{
		}
		/// <summary>
		/// Virtual, so a subclass can override pane creation. The five-argument overload below is a
		/// separate virtual member, so overriding one does not change the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DockNode CreatePane(Content c)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DockNode CreatePane(Content c, EventHandler contentClose, EventHandler restore, EventHandler invertAutoHide, ContextMenuCallback showContextMenu)
		{
			return null;
		}
		/// <summary>
		/// Public overload taking only a state. The protected overload with a destination is a
		/// separate virtual member, and neither calls the other here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DockingPanelBase CreateZone(CDnmDockingState zoneState)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual DockingPanelBase CreateZone(CDnmDockingState zoneState, ScrollableControl destination)
		{
			return null;
		}
		/// <summary>
		/// Public entry of the dispose pair. The body does not call Dispose(bool) and does not set
		/// the disposed field, so calling it twice is harmless.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}
		/// <summary>
		/// Protected and virtual, so a subclass can extend cleanup by overriding it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DockingPanelBase GetInnerZone()
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DockingPanelBase GetOuterZone()
		{
			return null;
		}
		/// <summary>
		/// Hide() and Hide(bool) are independent virtual methods; the parameterless one does not
		/// forward to the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Hide()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Hide(bool closeOnHide)
		{
		}
		/// <summary>
		/// Show(Content) does not forward to the four-argument overload, so overriding one leaves
		/// the other as written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Show(Content c)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Show(Content c, bool record, bool reorder, bool closeOnHide)
		{
		}
		/// <summary>
		/// Returns Rectangle.Empty, with origin and size all 0, for any control including null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rectangle GetScreenBounds(Control source)
		{
			return default(Rectangle);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveWindow(DockWindow window)
		{
		}
		/// <summary>
		/// LoadFrameLayout, LoadLayoutFromBytes, LoadLayout, LoadLayoutFromStream and
		/// LoadLayoutFromXml accept their input without reading it. A null or missing file
		/// therefore raises no exception here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadFrameLayout(string strFrameString)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayoutFromBytes(byte[] buffer)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayout(string filename)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayoutFromStream(System.IO.Stream stream)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadLayoutFromXml(XmlTextReader xmlIn)
		{
		}
		/// <summary>
		/// CreatePaneStrip and CreateTabStrip return null for any style.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private App.Controls.PaneStrip CreatePaneStrip(App.Skins.VisualStyle style)
		{
			return default(App.Controls.PaneStrip);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private App.Controls.TabStrip CreateTabStrip(App.Skins.VisualStyle style)
		{
			return default(App.Controls.TabStrip);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTabStripClick(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentActivated(Content content)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentHidden(Content content)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnAppearanceChanged(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentClosed(Content content)
		{
		}
		/// <summary>
		/// Returns true for any content, including null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool CanCloseContent(Content content)
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnSplitterMoved(int position, object source)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateContentState(Content content, Content.ContentState state)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnTabSelected(int index, object source)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ClearCaches()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnContentRemoved(Content content)
		{
		}
		/// <summary>
		/// Returns true without using host or menu.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool RaiseContextMenu(Host host, ContextMenuStrip menu)
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateCaptions()
		{
		}
		/// <summary>
		/// Leaves e.Cancel as the caller set it, so a closing float window is not held open by this
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnFloatWindowClosing(FloatWindow window, System.ComponentModel.CancelEventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnFloatWindowClosed(FloatWindow window)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFloatWindowActivated(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFloatWindowDeactivate(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnLayoutRefresh(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnPaneChanged(App.Skins.PairEventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnZoneChanged(App.Skins.PairEventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnContentChanged(App.Skins.PairEventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnLayoutChanged(App.Skins.PairEventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnResizeEnd(EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ReadLayoutXml(XmlTextReader reader)
		{
		}
		/// <summary>
		/// Its signature fits SystemEvents.UserPreferenceChanged. A handler attached to that static
		/// event keeps its target reachable until it is removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContainerDisposed(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteLayoutXml(XmlTextWriter writer)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTimerTick(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void BeginDrag(Host host, Point start)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnSplitterDragged(App.Controls.IconSet icons)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFocusChanged(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnPaneActivated(DockNode node)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnPaneDeactivated(DockNode node)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnAutoHideStripChanged(AutoHideStrip strip)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnAutoHideStripResized(AutoHideStrip strip)
		{
		}
		/// <summary>
		/// Returns 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDockCount()
		{
			return default(int);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnThemeEvent(App.Theming.EventSource source, object data)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyStyle(App.Skins.VisualStyle style)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterControl(Control control)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetColors()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnActivePaneChanged(Pane pane)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateActivePane()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateZone(DockingPanelBase zone)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HideZone(DockingPanelBase zone)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReplaceControl(Control oldControl, Control newControl)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateLayout()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ArrangeZone(int size, Anchor start, Anchor end, App.Theming.DockAlignment alignment)
		{
		}
		/// <summary>
		/// Returns null. Passing the result straight to LoadLayoutFromBytes does not throw, because
		/// that method reads nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] SaveLayoutToBytes()
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than an empty string, so a caller concatenating or measuring the
		/// result must check for null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SaveLayoutToString()
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayout(string filename)
		{
		}
		/// <summary>
		/// Takes an explicit Encoding, while the one-argument SaveLayout does not forward to it.
		/// Neither writes a file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayout(string filename, System.Text.Encoding encoding)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayoutToStream(System.IO.Stream stream, System.Text.Encoding encoding)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLayoutToXml(XmlTextWriter xmlOut)
		{
		}
		/// <summary>
		/// Has the same arguments as ChangeContentState but returns nothing, and it does not call
		/// that method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetContentState(Content c, CDnmDockingState newState)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Reset()
		{
		}
		/// <summary>
		/// CanHideContent and CanShowContent are virtual and return true for any content, so a
		/// subclass can override them to refuse.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CanHideContent(Content c)
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CanShowContent(Content c)
		{
			return true;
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
		}
		/// <summary>
		/// C# requires both out parameters to be assigned before returning, so both receive their
		/// type's default whatever state is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SplitStateToDock(CDnmDockingState state, out DockStyle dockStyle, out App.Theming.DockAlignment alignment)
		{
			dockStyle = default(DockStyle);
			alignment = default(App.Theming.DockAlignment);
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
		private Pane leftPane;
		private Pane rightPane;
		private Pane topPane;
		private Pane bottomPane;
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
		private Appearance2 appearance;
		private bool autoHideLocked;
		private bool rightToLeftLayout;
		private bool floatingSupported;
		private bool splitterEnabled;
		private bool paneLocked;
		private bool autoHideActive;
		private bool styleApplied;
		private bool disposed;
		private App.Controls.Renderer renderer;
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
		/// PaneChanged, ZoneChanged, ContentChanged and LayoutChanged each have a delegate field
		/// here. Those events' accessors do not assign these fields.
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
