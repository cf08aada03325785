/*
 * Declares TreeNodeItem, a Windows Forms Component that also implements ICloneable and describes
 * one tree node: text, alternate text, tooltip, icons, images, check state, colours, fonts, user
 * data, layout figures, child lists, and a set of before/after events. Every property getter and
 * value-returning method here returns a fixed result (null, 0, true or the type's default). Every
 * setter, event accessor and void method has an empty body, so no call reads or changes the
 * private fields, and no subscribed handler is stored or raised. The attributes on the members
 * only shape how the designer and property grid group, show and serialize them.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;

namespace App.Controls
{
	/// <summary>
	/// This is a class similar to the one used by Microsoft to implement the TreeNode.. derived from Component.
	/// </summary>
	[DefaultEvent("TextChanged"), DefaultProperty("Text"), ToolboxItem(false)]
	public partial class TreeNodeItem : Component, ICloneable
	{
		/// <summary>
		/// Default Constructor for the Node
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNodeItem()
		{
		}

		/// <summary>
		/// Constructs a Node with a given text label.
		/// </summary>
		/// <param name="text">The text for the Node</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNodeItem(string text)
		{
		}

		/// <summary>
		/// Constructs a Node with a given text label and image indices.
		/// </summary>
		/// <param name="text">The text for the Node</param>
		/// <param name="nImageIndex">Node image index</param>
		/// <param name="nSelectedImageIndex">Node selected image index</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNodeItem(string text, int nImageIndex, int nSelectedImageIndex)
		{
		}

		/// <summary>
		/// Has an empty body, so calling it before or after any constructor leaves every field at
		/// its language default; no member here depends on it having run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Initialize()
		{
		}

		/// <summary>
		/// Gets or sets the current checking state of the node. When a node is checked the
		/// checking state will be 'Checked' or 'Indeterminate' when 'CheckBoxState' is 'TriStateCheckBox'/'SmartTriStateCheckBox' and nodes have child nodes
		/// and not all child nodes are checked. When set all child nodes will receive the same <code>CheckState</code>
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(NodeCheckState), "Unchecked"), Description("Check state of the node.")]
		public NodeCheckState CheckStatus
		{
			// Returns default(NodeCheckState), the enum's zero value, for every node, whatever its
			// children hold or CheckBoxAppearance says.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(NodeCheckState);
			}
			// The assigned value is dropped: no child receives it, CheckedChanged is not raised,
			// and the next read still gives the getter's fixed result.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		private TreeNodeItem owner;

		/// <summary>
		/// Browsable(false) hides it from the property grid, and Hidden keeps the designer from
		/// writing it into generated code; it is read-only in any case.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNodeItem RootNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null even for a node that has no parent, so code walking to the top of
				// the tree gets null and must test for it.
				return null;
			}
		}

		/// <summary>
		/// SpecialName sets the metadata flag that compilers use to mark accessor-style methods;
		/// here it pairs with SetOwner as a get/set pair for an internal owner.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal TreeNodeItem GetOwner()
		{
			// Returns null, so callers that climb through owners stop at the first step.
			return null;
		}

		/// <summary>
		/// The argument is ignored, so a following GetOwner still returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal void SetOwner(TreeNodeItem value)
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChildNodeList Children
		{
			// Returns null rather than an empty list, so a foreach over Children throws
			// NullReferenceException unless the caller tests for null first; Nodes behaves the
			// same way.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[Browsable(false)]
		public TreeNodeItem FirstVisibleNode
		{
			// Returns null; with LastVisibleNode also null and CountVisible returning 0, any walk
			// over the visible range of this node yields no nodes.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[Browsable(false)]
		public TreeNodeItem LastVisibleNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		/// DefaultValue(true) equals what the getter returns, so the property grid shows the value
		/// as unchanged and the designer writes no assignment for it.
		/// </summary>
		[Category("Behavior"), Description("Can the Node be selected."), DefaultValue(true)]
		public bool IsSelectable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			// Assigning false has no effect: the next read is still true.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool GetIsBuilt()
		{
			// Returns true for every node, including one created a moment ago.
			return true;
		}

		/// <summary>
		/// The flag passed in is ignored; GetIsBuilt keeps returning true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal void SetIsBuilt(bool value)
		{
		}

		private ChildNodeList children;

		/// <summary>
		/// The selected icon for node.
		/// </summary>
		[Category("Appearance"), DefaultValue(null), Description("The selected icon for node.")]
		public Icon SelectedIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, equal to DefaultValue(null), so the designer treats the property
				// as unset.
				return null;
			}
			// The icon passed in is not kept, and ImageChanged is not raised.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The selected image for node.
		/// </summary>
		[Category("Appearance"), DefaultValue(null), Description("The selected image for node.")]
		public Image SelectedImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null whatever image was assigned.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The selected image index for node.
		/// </summary>
		[Category("Appearance"), DefaultValue(-1), Description("The selected image index for node.")]
		public int SelectedImageIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			// The index is dropped, and SelectedImageIndex keeps returning 0.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		public Size ContentSize // size of node bounding rect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// default(Size) has Width 0 and Height 0, so any row laid out from this value is
				// empty.
				return default(Size);
			}
		}

		[Category("Data"), DefaultValue(null), Description("User defined data associated with node."), Browsable(false)]
		public object UserData
		{
			// Returns null whatever was assigned, so an object stored here cannot be read back
			// through this property.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			// TagChanged is not raised when this is set.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		public string Caption // the text for the node
		{
			// Read-only and returns null, independently of Text, which also returns null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		private bool isExpanded;
		private int indent;
		private System.Drawing.Color backColor;
		private TreeControl treeControl;
		private NodeCheckState checkState; //node's check state
		private NodeCheckBoxStyle checkBoxStyle; //node's CheckBox state
		private TreeNodeItem.NodeChangeKind changeKind;
		private System.Drawing.Color foreColor;
		private System.Drawing.Icon icon; //node icon
		private System.Drawing.Image image;
		private int imageIndex;
		private IconSource indicator;
		private object uniqueKey;
		private System.Drawing.Font font; //node font
		private System.Drawing.Font hoverFont;
		private int sortOrder;
		private ChildNodeList nodes;
		private System.Drawing.Icon selectedIcon; //selected node icon
		private System.Drawing.Image selectedImage; //selected node image
		private int selectedImageIndex; //selected image index
		private object userData; //user defined object
		private string text; //node text
		private string alternateText; //node extern text
		private int alternateTextWidth;
		private bool isAlternateText; //check if this is an extern text node
		private string toolTipText; //tooltip node
		private ImageSource appearance;
		/// <summary>
		/// Public field, so callers assign it directly; unlike a property setter, writing it raises
		/// no event and triggers no redraw.
		/// </summary>
		public int ItemWidth;
		public int ItemHeight;
		/// <summary>
		/// Public field; setting it changes nothing else on the node.
		/// </summary>
		public bool IsHighlighted;
		/// <summary>
		/// Starts null because no constructor or initializer creates the list, so callers must
		/// assign a List&lt;object&gt; before calling Add.
		/// </summary>
		public List<object> PendingActions;
		private Rectangle contentBounds;
		private int textHeightOffset;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NodeTreeView Host
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so a node never reports a hosting view even after AttachTo or
				// Bind.
				return null;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageSource Appearance
		{
			// Returns null whatever ImageSource was assigned.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Category("Behavior"), Description("Should the Node be visible."), DefaultValue(true)]
		public bool IsVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true, equal to DefaultValue(true), so the designer writes nothing for
				// it.
				return true;
			}
			// The value is dropped and OnVisibleChanged is not called, so Hide and Show have no
			// visible effect through this property either.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The add and remove bodies are empty, so subscribing stores nothing; a handler attached
		/// here is never called, and removing one that was never added does not throw.
		/// </summary>
		[Category("Appearance")]
		public event EventHandler BeforeExpand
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
		/// DebuggerBrowsable(Never) hides this field from the debugger's variable windows; the same
		/// attribute marks every handler field below.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler beforeExpandHandler;

		[Category("Appearance")]
		public event EventHandler AfterExpand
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler afterExpandHandler;
		[Browsable(false)]
		public Rectangle ContentBounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// default(Rectangle) is the empty rectangle at 0,0 with width 0, so Contains on it
				// is false for every point, and hit tests against it never match.
				return default(Rectangle);
			}
			// The rectangle passed in is not stored, so the next read is empty again.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Category("Appearance")]
		public event EventHandler BeforeCollapse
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler beforeCollapseHandler;
		public int Indent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns 0 for every node; ComputeIndent also returns 0, so nested nodes are not
				// offset from the root.
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Category("Behavior")]
		public event EventHandler BeforeSelect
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler beforeSelectHandler;

		[Category("Appearance")]
		public event EventHandler AfterSelect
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler afterSelectHandler;
		/// <summary>
		/// No DefaultValue attribute, so the designer cannot compare against a default and the grid
		/// shows it without reset support.
		/// </summary>
		public bool IsDraggable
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

		[Category("Appearance")]
		public event EventHandler BeforeLabelEdit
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler beforeLabelEditHandler;
		/// <summary>
		/// Returns 0, so an image column sized from it has no width.
		/// </summary>
		public int ImageWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Category("Appearance")]
		public event EventHandler AfterLabelEdit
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler afterLabelEditHandler;

		[Category("Appearance")]
		public event EventHandler ItemDrag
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler itemDragHandler;

		[Category("Appearance")]
		public event EventHandler NodeDoubleClick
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler nodeDoubleClickHandler;

		[Category("Data")]
		public event EventHandler DataBound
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler dataBoundHandler;

		[Category("Appearance")]
		public event EventHandler NodeClick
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler nodeClickHandler;

		[Category("Behavior")]
		public event EventHandler NodeMouseHover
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler nodeMouseHoverHandler;

		[Category("Appearance")]
		public event EventHandler PaintNode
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler paintNodeHandler;

		[Category("Appearance")]
		public event EventHandler ImageChanged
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler imageChangedHandler;

		/// <summary>
		/// Browsable(false) hides this event from the property grid's events tab; handlers are
		/// discarded.
		/// </summary>
		[Browsable(false)]
		public event EventHandler LayoutChanged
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler fontChangedHandler;

		[Category("Behavior")]
		public event EventHandler CheckedChanged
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler tagChangedHandler;

		[Category("Appearance")]
		public event EventHandler FontChanged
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler foreColorChangedHandler;

		/// <summary>
		/// Event to indicate that the user data object of the node has changed
		/// </summary>
		[Category("Data")]
		public event EventHandler TagChanged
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler backColorChangedHandler;

		[Category("Appearance")]
		public event EventHandler ForeColorChanged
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler layoutChangedHandler;

		[Category("Appearance")]
		public event EventHandler BackColorChanged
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler checkedChangedHandler;
		private int verticalPadding; // space padding above and above text in pixels
		private int horizontalPadding; // space padding left and right text in pixels
		private Image backgroundImage;
		private TreeViewAction lastAction;

		/// <summary>
		/// Delegate to clone a derived class. 
		/// </summary>
		/// <returns>Returns a duplicate of this node</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			// Returns null rather than a copy, so (TreeNodeItem)node.Clone() yields null and the
			// first member access on the result throws NullReferenceException.
			return null;
		}

		/// <summary>
		/// bNoUser defaults to true; the body is empty, so IsExpanded keeps returning true and no
		/// collapse event fires for either argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Collapse(bool bNoUser = true)
		{
		}

		/// <summary>
		/// Empty body: properties keep returning the same fixed values before and after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InvalidateNode()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RedrawNode()
		{
		}

		/// <summary>
		/// Empty body, so LastAction stays at its default and no select events fire.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Select()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Deselect()
		{
		}

		/// <summary>
		/// Answers true for every NodeChangeKind, so any caller that gates a change on it always
		/// lets the change proceed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsChangeEnabled(TreeNodeItem.NodeChangeKind kind)
		{
			return true;
		}

		/// <summary>
		/// Returns null, so drawing code that uses the hover font must supply a fallback font
		/// itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Font GetHoverFont()
		{
			return null;
		}

		/// <summary>
		/// Returns 0 even for a visible node that has children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountVisible()
		{
			return 0;
		}

		/// <summary>
		/// Returns null, like GetHoverFont, so callers need their own fallback font.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Font GetBoldFont()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int ComputeIndent()
		{
			// Returns 0 whatever the node's depth; Level also returns 0.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Color GetDefaultColor()
		{
			// default(Color) is Color.Empty, whose IsEmpty is true, so callers can tell it apart
			// from an explicit colour such as Color.Black.
			return default(System.Drawing.Color);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int ComputeHeight()
		{
			// Returns 0, so a row sized from this value has no height.
			return 0;
		}

		/// <summary>
		/// Empty body: IsExpanded reads true before and after, and no expand or collapse event
		/// fires.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Toggle()
		{
		}

		# region Events, Delegates and associated Entry points

		/// <summary>
		/// Protected virtual so derived nodes can override; the base body does nothing, so calling
		/// base.OnBeforeExpand() from an override raises no event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeExpand()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterExpand()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeCollapse()
		{
		}

		/// <summary>
		/// Has no matching public event here; the base body does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterCollapse()
		{
		}

		/// <summary>
		/// Empty base body; overriding is the only way to react before selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeSelect()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterSelect()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeLabelEdit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterLabelEdit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnItemDrag()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNodeClick()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNodeDoubleClick()
		{
		}

		/// <summary>
		/// Empty base body, so PaintNode subscribers are not reached from here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPaintNode()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnImageChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnFontChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnTagChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnForeColorChanged()
		{
		}

		/// <summary>
		/// Node text changed...
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnTextChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBackColorChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnLayoutChanged()
		{
		}

		/// <summary>
		/// Empty base body; the IsVisible setter does not call it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnVisibleChanged()
		{
		}

		/// <summary>
		/// Empty body: the given node and its children keep whatever check state their getters
		/// report, for either value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetChildCheckState(TreeNodeItem node, bool value)
		{
		}
		#endregion

		#region Helper Routines

		/// <summary>
		/// Empty body, so child order and SortOrder are unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Sort()
		{
		}

		/// <summary>
		/// Empty body; every node still reports IsExpanded as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CollapseAll()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExpandAll()
		{
		}

		/// <summary>
		/// Empty body, so CheckStatus still returns its default on this node and its children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckAll()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UncheckAll()
		{
		}

		/// <summary>
		/// Empty body: no label editor opens and BeforeLabelEdit is not raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginEdit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndEdit()
		{
		}

		/// <summary>
		/// Empty body, so the node keeps its place among its siblings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveUp()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveDown()
		{
		}

		/// <summary>
		/// Empty body: the node stays wherever it was attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertNode()
		{
		}

		/// <summary>
		/// Empty body, so nothing is cleared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearNodes()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Show()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Hide()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ScrollToNode()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnsureVisible()
		{
		}

		/// <summary>
		/// Holds no counter, so unmatched or nested BeginUpdate and EndUpdate calls leave nothing
		/// out of balance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginUpdate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndUpdate()
		{
		}
		#endregion

		# region Refresh/Redraw Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool NeedsRedraw()
		{
			// Every Needs check answers true, so any caller that gates work on them always
			// performs that work.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool NeedsRefresh()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool NeedsLayout()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool NeedsInvalidate()
		{
			return true;
		}
		#endregion

		/// <summary>
		/// Keeps no snapshot, so RestoreState after later changes has nothing to restore.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RestoreState()
		{
		}

		/// <summary>
		/// The source is not read, so even a null argument returns without an exception and this
		/// node is unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyFrom(TreeNodeItem source)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFocus()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Activate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Deactivate()
		{
		}

		#region Utility routines to find node levels,parents,children etc.

		/// <summary>
		/// Raises nothing; the redraw flag has no effect for any kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseChange(TreeNodeItem.NodeChangeKind kind, bool redraw)
		{
		}

		/// <summary>
		/// Stores none of its arguments, so ParentNode, Nodes and Host still return null after the
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AttachTo(TreeNodeItem parent, ChildNodeList collection, NodeTreeView view)
		{
		}

		/// <summary>
		/// The view passed in is not kept; Host still returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Bind(NodeTreeView view)
		{
		}

		# endregion
		/// <summary>
		/// Localizable(true) makes the designer write the value to the form's resource file when
		/// the form is localizable, rather than into code.
		/// </summary>
		[Category("Appearance"), Description("The text contained in the node."), Localizable(true)]
		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null whatever was assigned, so string operations on it need a null
				// check.
				return null;
			}
			// The text is dropped and OnTextChanged is not called.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Category("Appearance"), Description("The extern text contained in the node."), Localizable(true)]
		public string AlternateText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so the alternate label is always absent.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// To keep the passed extern text width for the node 
		/// </summary>
		[Category("Appearance"), Description("The extern text width for the node."), Localizable(true)]
		public int AlternateTextWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns 0, so no width is reserved for alternate text.
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Make an extern text node by setting to true.
		/// </summary>
		[Category("Appearance"), Description("If extern text node"), Localizable(true)]
		public bool IsAlternateText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true for every node, and the setter does not change it.
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Category("Appearance"), DefaultValue(""), Description("The tooltip for the node."), Localizable(true)]
		public string ToolTipText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so no tooltip text is available to show.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Has no Category attribute, so the property grid lists it under Misc.
		/// </summary>
		public string Comment
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		# region Browsable(false) getProps( for property grid when showing TreeView object props )

		public int SortOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns 0 for every node, so all nodes tie when ordered by this value.
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public int VisibleIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns 0 for every node, so two nodes compare equal in visible order.
				return 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetTextAtLevel(int nLevel)
		{
			// nLevel is not checked: any value, negative included, returns null without an
			// exception.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetPath(string strFullPathName, int nLevel)
		{
			// Neither argument is read; the result is null for any path or level.
			return null;
		}

		/// <summary>
		/// Get the node at the specified level.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNodeItem FindNode(int nLevel)
		{
			// Returns null for every level, so callers must test the result before use.
			return null;
		}

		/// <summary>
		/// Browsable(false) keeps it out of the grid, so its Category and Description are never
		/// shown there.
		/// </summary>
		[Browsable(false), DefaultValue(0), Category("Nodes"), Description("Nodes text different height.")]
		public int TextHeightOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Get the path from the root node to this node.
		/// </summary>
		[Browsable(false), Category("Data"), Description("Get the path from root node to this node.")]
		public string FullPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, just as GetFullPath does for any separator.
				return null;
			}
		}

		/// <summary>
		/// Get the path from the root node to this node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFullPath(string strSeparator, int nStartIndex = 0)
		{
			// strSeparator is not read and may be null; nStartIndex defaults to 0; the result is
			// always null.
			return null;
		}
		#endregion

		public IntPtr NativeHandle // handle of our TreeView control
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// default(IntPtr) is IntPtr.Zero, so callers passing this handle to Win32 calls
				// must check for zero first.
				return default(IntPtr);
			}
		}

		public Image BackgroundImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so no background image is drawn from this property.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Empty body: no redraw is requested.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
		}

		[DefaultValue(false), Category("Behavior")]
		[Description("Should the Node be expanded.")]
		public bool IsExpanded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true whether or not the node has children, and the setter ignores
				// values, so Collapse, Toggle and CollapseAll all leave it reading true.
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Get a reference to the parent node, or null if this is a root node..
		/// </summary>
		[Browsable(false)]
		public TreeNodeItem ParentNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null for every node, so by this test every node looks like a top-level
				// node.
				return null;
			}
		}

		[Browsable(false)]
		public TreeNodeItem TopNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so callers cannot reach the first shown node from here.
				return null;
			}
		}

		/// <summary>
		/// set and get the foreground color of the node
		/// </summary>
		[Category("Appearance"), Description("The foreground color used to draw text and graphics.")]
		public System.Drawing.Color ForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns Color.Empty, the default Color, so a renderer that checks IsEmpty can
				// fall back to the tree's own colour.
				return default(System.Drawing.Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// set and get the background color of the node
		/// </summary>
		[Category("Appearance"), Description("The background color used to draw text and graphics.")]
		public Color BackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns Color.Empty as well, whatever colour was assigned.
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// An enum indicating the item that triggered the action raising the 'BeforeSelect' or 'AfterSelect' event. (TreeViewAction) 
		/// </summary>
		[Browsable(false)]
		public TreeViewAction LastAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// default(TreeViewAction) is TreeViewAction.Unknown, the enum's zero member, so
				// handlers cannot tell a mouse action from a keyboard action.
				return default(TreeViewAction);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		public bool IsBrowsable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true, and the setter leaves that unchanged.
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Get the current tree or null if none is connected..
		/// </summary>
		protected internal TreeControl Owner
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so a node never reports a connected TreeControl.
				return null;
			}
		}

		/// <summary>
		/// Get the bounding rectangle of this Node object. This rectangle contains the
		/// complete node, the indicator, image and text rectangles.
		/// </summary>
		[Browsable(false)]
		public Rectangle ClientBounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Empty rectangle, so Contains is false for every point and no click lands on the
				// node through this bound.
				return default(Rectangle);
			}
		}

		/// <summary>
		/// The designer converts the string "None" to IconSource with the type's converter when it
		/// compares against the current value.
		/// </summary>
		[Category("Appearance"), Description("Indicator symbol for this node."), DefaultValue(typeof(IconSource), "None")]
		public IconSource IndicatorKind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns default(IconSource), the enum's zero value.
				return default(IconSource);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		public bool CanExpand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true even for a node with no children.
				return true;
			}
		}

		[Browsable(false)]
		public bool IsRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[Browsable(false)]
		public bool IsLeaf
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[Browsable(false)]
		public bool IsVisibleNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true regardless of IsVisible or the state of parent nodes.
				return true;
			}
		}

		[Browsable(false)]
		public Rectangle TextBounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Empty rectangle, so label hit tests never match.
				return default(Rectangle);
			}
		}

		[DefaultValue(typeof(NodeCheckBoxStyle), "Inherit"), Description("Define the style of checkboxes."), Category("Appearance")]
		public NodeCheckBoxStyle CheckBoxAppearance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns default(NodeCheckBoxStyle), the enum's zero value, for every node.
				return default(NodeCheckBoxStyle);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// DesignerSerializationVisibility.Content tells the designer to write the collection's
		/// items rather than assign the collection itself.
		/// </summary>
		[Browsable(false), Description("The VODM616520 of child nodes in the node."), Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChildNodeList Nodes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, like Children, so callers must null-check before adding or
				// enumerating.
				return null;
			}
		}

		[Category("Appearance"), Description("The icon for node."), DefaultValue(null)]
		public Icon NodeIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, equal to DefaultValue(null), so the designer writes nothing.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Get or set the image used by this node.
		/// </summary>
		[Category("Appearance"), DefaultValue(null), Description("The image for node.")]
		public System.Drawing.Image NodeImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null whatever image was assigned.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Get or set the image index used by this node.
		/// </summary>
		[Category("Appearance"), DefaultValue(-1), Description("The image index for node.")]
		public int NodeImageIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			// The index is dropped; the getter keeps returning 0.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Get the level of the Node in the hierarchy.
		/// </summary>
		[Browsable(false)]
		public int Level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns 0 for every node, children included, so depth cannot be read from here.
				return 0;
			}
		}

		/// <summary>
		/// Get the font used to display Node text.
		/// </summary>
		[Description("The font used to display Node text."), Category("Appearance")]
		public Font NodeFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so text drawing needs a font from elsewhere.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Category("Data"), DefaultValue(null), Description("User defined unique key to associate with node."), Browsable(false)]
		public object UniqueKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so looking up nodes by this key finds nothing.
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		public TreeNodeItem FirstNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so a loop such as for (n = FirstNode; n != null; n = n.NextNode)
				// ends without running once.
				return null;
			}
		}

		[Browsable(false)]
		public TreeNodeItem LastNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null even when the node has children.
				return null;
			}
		}

		[Browsable(false)]
		public TreeNodeItem NextNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so sibling walks stop at this node.
				return null;
			}
		}

		/// <summary>
		/// Get the previous sibling or null if there is no previous sibling
		/// </summary>
		[Browsable(false)]
		public TreeNodeItem PreviousNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null, so a backward sibling walk stops at once.
				return null;
			}
		}
	}
}
