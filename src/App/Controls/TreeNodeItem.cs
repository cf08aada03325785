/*
 * Declares TreeNodeItem, a Windows Forms Component that also implements ICloneable and describes
 * one tree node: text, alternate text, tooltip, icons, images, check state, colours, fonts, user
 * data, layout figures, child lists, and a set of before/after events. A setter stores its value,
 * raises the node's Changed event and asks the hosting NodeTreeView to lay out or repaint.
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
			Initialize();
		}

		/// <summary>
		/// Constructs a Node with a given text label.
		/// </summary>
		/// <param name="text">The text for the Node</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNodeItem(string text)
		{
			Initialize();
			this.text = text;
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
			Initialize();
			this.text = text;
			imageIndex = nImageIndex;
			selectedImageIndex = nSelectedImageIndex;
		}

		/// <summary>
		/// Sets the start values: an empty child list, no image indices and no indicator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Initialize()
		{
			nodes = new NodeCollection(this, null);
			imageIndex = selectedImageIndex = -1;
			indicator = NodeIndicator.None;
			toolTipText = "";
			isVisible = isSelectable = isDraggable = true;
		}

		/// <summary>
		/// Gets or sets the current checking state of the node. When a node is checked the
		/// checking state will be 'Checked' or 'Indeterminate' when 'CheckBoxState' is 'TriStateCheckBox'/'SmartTriStateCheckBox' and nodes have child nodes
		/// and not all child nodes are checked. When set all child nodes will receive the same <code>CheckState</code>
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(NodeCheckState), "Unchecked"), Description("Check state of the node.")]
		public NodeCheckState CheckStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return checkState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value == checkState)
					return;
				SetCheck(value);
				if (value != NodeCheckState.Indeterminate)
					SetChildCheckState(this, value == NodeCheckState.Checked);
				for (TreeNodeItem p = parentNode; p != null; p = p.parentNode)
					if (p.EffectiveCheckStyle == NodeCheckBoxStyle.TriStateCheckBox)
						p.SetCheck(p.nodes.All(n => n.checkState == NodeCheckState.Checked) ? NodeCheckState.Checked : p.nodes.All(n => n.checkState == NodeCheckState.Unchecked) ? NodeCheckState.Unchecked : NodeCheckState.Indeterminate);
				if (treeControl != null)
					treeControl.RaiseCheckedNodesChanged();
			}
		}

		private TreeNodeItem parentNode;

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
				TreeNodeItem node = this;
				while (node.parentNode != null)
					node = node.parentNode;
				return node;
			}
		}

		/// <summary>
		/// SpecialName sets the metadata flag that compilers use to mark accessor-style methods;
		/// here it pairs with SetParent as a get/set pair for the parent node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal TreeNodeItem GetParent()
		{
			return parentNode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal void SetParent(TreeNodeItem value)
		{
			parentNode = value;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NodeCollection Children
		{
			// The same list as Nodes.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes;
			}
		}

		[Browsable(false)]
		public TreeNodeItem FirstVisibleNode
		{
			// The first child that is not hidden, or null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes.FirstOrDefault(n => n.isVisible);
			}
		}

		[Browsable(false)]
		public TreeNodeItem LastVisibleNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes.LastOrDefault(n => n.isVisible);
			}
		}

		/// <summary>
		/// DefaultValue(true) equals the start value, so the property grid shows the value
		/// as unchanged and the designer writes no assignment for it.
		/// </summary>
		[Category("Behavior"), Description("Can the Node be selected."), DefaultValue(true)]
		public bool IsSelectable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isSelectable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isSelectable = value;
			}
		}

		/// <summary>
		/// False until the node is first expanded, so a BeforeExpand handler can add the children
		/// of a node lazily.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool GetIsBuilt()
		{
			return isBuilt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal void SetIsBuilt(bool value)
		{
			isBuilt = value;
		}

		private NodeCollection children;

		/// <summary>
		/// The selected icon for node.
		/// </summary>
		[Category("Appearance"), DefaultValue(null), Description("The selected icon for node.")]
		public Icon SelectedIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedIcon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedIcon = value;
				RaiseChange(NodeChangeKind.Image, true);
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
				return selectedImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedImage = value;
				RaiseChange(NodeChangeKind.Image, true);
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
				return selectedImageIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedImageIndex = value;
				RaiseChange(NodeChangeKind.Image, true);
			}
		}

		[Browsable(false)]
		public Size ContentSize // size of node bounding rect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (treeControl != null)
					treeControl.EnsureLayout();
				return new Size(ItemWidth, ItemHeight);
			}
		}

		[Category("Data"), DefaultValue(null), Description("User defined data associated with node."), Browsable(false)]
		public object UserData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return userData;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				userData = value;
				RaiseChange(NodeChangeKind.Tag, false);
			}
		}

		[Browsable(false)]
		public string Caption // the text for the node
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text;
			}
		}

		private bool isExpanded;
		private int indent;
		private System.Drawing.Color backColor;
		private NodeTreeView treeControl;
		private NodeCheckState checkState; //node's check state
		private NodeCheckBoxStyle checkBoxStyle; //node's CheckBox state
		private TreeNodeItem.NodeChangeKind changeKind;
		private System.Drawing.Color foreColor;
		private System.Drawing.Icon icon; //node icon
		private System.Drawing.Image image;
		private int imageIndex;
		private NodeIndicator indicator;
		private object uniqueKey;
		private System.Drawing.Font font; //node font
		private System.Drawing.Font hoverFont;
		private int sortOrder;
		private NodeCollection nodes;
		private System.Drawing.Icon selectedIcon; //selected node icon
		private System.Drawing.Image selectedImage; //selected node image
		private int selectedImageIndex; //selected image index
		private object userData; //user defined object
		private string text; //node text
		private string alternateText; //node extern text
		private int alternateTextWidth;
		private bool isAlternateText; //check if this is an extern text node
		private string toolTipText; //tooltip node
		private ImageSource imageSource;
		private bool isVisible, isSelectable, isDraggable, isBuilt, savedExpanded;
		private NodeCheckState savedCheck;
		private NodeCollection collection; // the list this node sits in
		private int updateCount, imageWidth;
		private string comment;
		private Rectangle textBounds; // in content coordinates, like contentBounds
		private CancelEventArgs beforeArgs; // handed to the Before handlers, which may cancel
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
				return treeControl;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageSource ImageSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageSource;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageSource = value;
				RaiseChange(NodeChangeKind.Image, true);
			}
		}

		[Category("Behavior"), Description("Should the Node be visible."), DefaultValue(true)]
		public bool IsVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isVisible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (isVisible == value)
					return;
				isVisible = value;
				OnVisibleChanged();
				RaiseChange(NodeChangeKind.Visible, true);
			}
		}

		/// <summary>
		/// A handler may cast its EventArgs to CancelEventArgs and cancel the expansion.
		/// </summary>
		[Category("Appearance")]
		public event EventHandler BeforeExpand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				beforeExpandHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				beforeExpandHandler -= value;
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
				afterExpandHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				afterExpandHandler -= value;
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
				if (treeControl != null)
					treeControl.EnsureLayout();
				return contentBounds;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				contentBounds = value;
			}
		}

		[Category("Appearance")]
		public event EventHandler BeforeCollapse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				beforeCollapseHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				beforeCollapseHandler -= value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler beforeCollapseHandler;
		public int Indent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (treeControl != null)
					treeControl.EnsureLayout();
				return indent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				indent = value;
			}
		}

		[Category("Behavior")]
		public event EventHandler BeforeSelect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				beforeSelectHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				beforeSelectHandler -= value;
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
				afterSelectHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				afterSelectHandler -= value;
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
				return isDraggable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isDraggable = value;
			}
		}

		[Category("Appearance")]
		public event EventHandler BeforeLabelEdit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				beforeLabelEditHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				beforeLabelEditHandler -= value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler beforeLabelEditHandler;
		/// <summary>
		/// The width of the image column: the value set, else the width of the image drawn.
		/// </summary>
		public int ImageWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Size size = GetImageSize();
				return imageWidth > 0 ? imageWidth : size.Width;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageWidth = value;
				RaiseChange(NodeChangeKind.Layout, true);
			}
		}

		[Category("Appearance")]
		public event EventHandler AfterLabelEdit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				afterLabelEditHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				afterLabelEditHandler -= value;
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
				itemDragHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				itemDragHandler -= value;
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
				nodeDoubleClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				nodeDoubleClickHandler -= value;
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
				dataBoundHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				dataBoundHandler -= value;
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
				nodeClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				nodeClickHandler -= value;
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
				nodeMouseHoverHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				nodeMouseHoverHandler -= value;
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
				paintNodeHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				paintNodeHandler -= value;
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
				imageChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				imageChangedHandler -= value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler imageChangedHandler;

		/// <summary>
		/// Browsable(false) hides this event from the property grid's events tab.
		/// </summary>
		[Browsable(false)]
		public event EventHandler LayoutChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				layoutChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				layoutChangedHandler -= value;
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
				checkedChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				checkedChangedHandler -= value;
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
				fontChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				fontChangedHandler -= value;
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
				tagChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				tagChangedHandler -= value;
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
				foreColorChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				foreColorChangedHandler -= value;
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
				backColorChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				backColorChangedHandler -= value;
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
			TreeNodeItem copy = new TreeNodeItem();
			copy.CopyFrom(this);
			foreach (TreeNodeItem child in nodes)
				copy.nodes.Add((TreeNodeItem)child.Clone());
			return copy;
		}

		/// <summary>
		/// bNoUser is false when the user collapses the node, which AllowExpandCollapse can forbid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Collapse(bool bNoUser = true)
		{
			if (!isExpanded || (!bNoUser && treeControl != null && !treeControl.AllowExpandCollapse) || RaiseBefore(OnBeforeCollapse))
				return;
			isExpanded = false;
			if (treeControl != null && treeControl.SelectedNode != null && treeControl.SelectedNode.Level > Level && treeControl.SelectedNode.FindNode(Level) == this)
				treeControl.SelectNode(this, TreeViewAction.Collapse, Keys.None);
			RaiseChange(NodeChangeKind.Expand, true);
			OnAfterCollapse();
		}

		/// <summary>
		/// Expands the node; with CollapseSiblingsOnExpand (GroupCollapseSiblings for a group)
		/// the other nodes of its level collapse.
		/// </summary>
		public void Expand(bool bNoUser = true)
		{
			if (isExpanded || (!bNoUser && treeControl != null && !treeControl.AllowExpandCollapse) || RaiseBefore(OnBeforeExpand))
				return;
			isBuilt = true;
			isExpanded = true;
			if (treeControl != null && collection != null && (treeControl.IsGroup(this) ? treeControl.GroupCollapseSiblings : treeControl.CollapseSiblingsOnExpand))
				foreach (TreeNodeItem sibling in collection.Where(n => n != this).ToList())
					sibling.Collapse(bNoUser);
			RaiseChange(NodeChangeKind.Expand, true);
			OnAfterExpand();
			if (treeControl != null)
				treeControl.RaiseExpandChanged(this, true);
		}

		/// <summary>Raises a Before event with cancellable arguments; true when a handler cancelled.</summary>
		private bool RaiseBefore(Action raiser)
		{
			beforeArgs = new CancelEventArgs();
			try { raiser(); return beforeArgs.Cancel; }
			finally { beforeArgs = null; }
		}

		/// <summary>
		/// Empty body: no property is reset by the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InvalidateNode()
		{
			if (NeedsRedraw())
				treeControl.Invalidate(ClientBounds.IsEmpty ? treeControl.ClientRectangle : new Rectangle(0, ClientBounds.Y, treeControl.Width, ClientBounds.Height));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RedrawNode()
		{
			InvalidateNode();
		}

		/// <summary>
		/// Selects the node in its view (with the view's before and after select events).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Select()
		{
			if (treeControl != null)
				treeControl.SelectNode(this, TreeViewAction.Unknown, Keys.None);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Deselect()
		{
			if (treeControl != null)
				treeControl.DeselectNode(this);
		}

		/// <summary>
		/// False between BeginUpdate and EndUpdate (of this node or a parent), so the changes of a
		/// batch raise nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsChangeEnabled(TreeNodeItem.NodeChangeKind kind)
		{
			return !IsUpdating;
		}

		internal bool IsUpdating { get { return updateCount > 0 || (parentNode != null && parentNode.IsUpdating); } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Font GetHoverFont()
		{
			Font baseFont = NodeFont ?? treeControl.Font;
			if (hoverFont == null || hoverFont.Style != (baseFont.Style | treeControl.HotFontStyle) || hoverFont.Size != baseFont.Size)
				hoverFont = new Font(baseFont, baseFont.Style | treeControl.HotFontStyle);
			return hoverFont;
		}

		/// <summary>
		/// The number of rows shown below this node: its visible children, and theirs when expanded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountVisible()
		{
			return isExpanded ? nodes.Where(n => n.isVisible).Sum(n => 1 + n.CountVisible()) : 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Font GetBoldFont()
		{
			Font baseFont = NodeFont ?? treeControl.Font;
			return new Font(baseFont, baseFont.Style | FontStyle.Bold);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int ComputeIndent()
		{
			int level = Level;
			if (treeControl.IsGroupView)
				return level == 0 ? 0 : treeControl.GroupLeftPadding + (level - 1) * treeControl.LinesColumnWidth;
			return (treeControl.BoxVisibility == LineVisibilityMode.OnlyBelowRoot ? level - 1 : level) * treeControl.LinesColumnWidth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Color GetDefaultColor()
		{
			return foreColor.IsEmpty ? treeControl.ForeColor : foreColor;
		}

		/// <summary>
		/// The row height: the font, image and check box, whichever is highest, plus NodeSpacing
		/// (plus GroupHeightPadding for a group header).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int ComputeHeight()
		{
			Font f = treeControl.IsGroup(this) ? treeControl.GroupFont : NodeFont ?? treeControl.Font;
			int height = Math.Max(Math.Max(f.Height, GetImageSize().Height), EffectiveCheckStyle != NodeCheckBoxStyle.None ? treeControl.CheckSize : 0);
			return Math.Max(height, 1) + verticalPadding * 2 + treeControl.NodeSpacing + (treeControl.IsGroup(this) ? treeControl.GroupHeightPadding : 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Toggle()
		{
			if (isExpanded)
				Collapse();
			else
				Expand();
		}

		# region Events, Delegates and associated Entry points

		/// <summary>
		/// Protected virtual so derived nodes can override.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeExpand()
		{
			if (beforeExpandHandler != null)
				beforeExpandHandler(this, beforeArgs ?? EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterExpand()
		{
			if (afterExpandHandler != null)
				afterExpandHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeCollapse()
		{
			if (beforeCollapseHandler != null)
				beforeCollapseHandler(this, beforeArgs ?? EventArgs.Empty);
		}

		/// <summary>
		/// Has no matching public event here; it raises the view's NodeCollapsed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterCollapse()
		{
			if (treeControl != null)
				treeControl.RaiseExpandChanged(this, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeSelect()
		{
			if (beforeSelectHandler != null)
				beforeSelectHandler(this, beforeArgs ?? EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterSelect()
		{
			if (afterSelectHandler != null)
				afterSelectHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeLabelEdit()
		{
			if (beforeLabelEditHandler != null)
				beforeLabelEditHandler(this, beforeArgs ?? EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnAfterLabelEdit()
		{
			if (afterLabelEditHandler != null)
				afterLabelEditHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnItemDrag()
		{
			if (itemDragHandler != null)
				itemDragHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNodeClick()
		{
			if (nodeClickHandler != null)
				nodeClickHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNodeDoubleClick()
		{
			if (nodeDoubleClickHandler != null)
				nodeDoubleClickHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPaintNode()
		{
			if (paintNodeHandler != null)
				paintNodeHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnImageChanged()
		{
			if (imageChangedHandler != null)
				imageChangedHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnFontChanged()
		{
			if (fontChangedHandler != null)
				fontChangedHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnTagChanged()
		{
			if (tagChangedHandler != null)
				tagChangedHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnForeColorChanged()
		{
			if (foreColorChangedHandler != null)
				foreColorChangedHandler(this, EventArgs.Empty);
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
			if (backColorChangedHandler != null)
				backColorChangedHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnLayoutChanged()
		{
			if (layoutChangedHandler != null)
				layoutChangedHandler(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnVisibleChanged()
		{
		}

		/// <summary>
		/// Gives the children of node, and theirs, the checked or unchecked state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetChildCheckState(TreeNodeItem node, bool value)
		{
			foreach (TreeNodeItem child in node.nodes)
			{
				child.SetCheck(value ? NodeCheckState.Checked : NodeCheckState.Unchecked);
				SetChildCheckState(child, value);
			}
		}

		/// <summary>Stores a check state and raises CheckedChanged and the view's NodeChecked or NodeUnchecked.</summary>
		private void SetCheck(NodeCheckState value)
		{
			if (checkState == value)
				return;
			checkState = value;
			RaiseChange(NodeChangeKind.Check, false);
			if (treeControl != null)
				treeControl.RaiseChecked(this);
		}

		/// <summary>The node's check box style, with Inherit resolved through the view's CheckStyle.</summary>
		internal NodeCheckBoxStyle EffectiveCheckStyle
		{
			get
			{
				if (checkBoxStyle != NodeCheckBoxStyle.Inherit || treeControl == null)
					return checkBoxStyle == NodeCheckBoxStyle.Inherit ? NodeCheckBoxStyle.None : checkBoxStyle;
				return treeControl.CheckStyle == CheckAppearance.None ? NodeCheckBoxStyle.None : treeControl.CheckStyle == CheckAppearance.CheckBox ? NodeCheckBoxStyle.CheckBox : NodeCheckBoxStyle.TriStateCheckBox;
			}
		}

		/// <summary>The size of the image the node draws (selected or not), or Size.Empty.</summary>
		internal Size GetImageSize()
		{
			Image img = GetImage(false);
			return img != null ? img.Size : NodeIcon != null ? NodeIcon.Size : Size.Empty;
		}

		/// <summary>The image to draw: the selected image (or index) when selected, else the node's own.</summary>
		internal Image GetImage(bool selected)
		{
			ImageList list = imageSource != null ? imageSource.Images : null;
			int selectedIndex = selectedImageIndex >= 0 || treeControl == null ? selectedImageIndex : treeControl.DefaultSelectedImageIndex;
			int index = selected && selectedIndex >= 0 ? selectedIndex : imageIndex;
			if (selected && selectedImage != null)
				return selectedImage;
			if (image != null)
				return image;
			return list != null && index >= 0 && index < list.Images.Count ? list.Images[index] : null;
		}

		internal NodeCollection Collection { get { return collection; } }

		internal Rectangle TextRect { get { return textBounds; } set { textBounds = value; } }

		internal void RaiseMouseHover()
		{
			if (nodeMouseHoverHandler != null)
				nodeMouseHoverHandler(this, EventArgs.Empty);
		}

		internal void RaiseClick(bool doubleClick)
		{
			if (doubleClick)
				OnNodeDoubleClick();
			else
				OnNodeClick();
		}

		internal void RaiseItemDrag() { OnItemDrag(); }

		internal void RaisePaint() { OnPaintNode(); }

		internal bool RaiseBeforeSelect() { return RaiseBefore(OnBeforeSelect); }

		internal void RaiseAfterSelect() { OnAfterSelect(); }

		internal bool RaiseBeforeLabelEdit() { return RaiseBefore(OnBeforeLabelEdit); }

		internal void RaiseAfterLabelEdit() { OnAfterLabelEdit(); }
		#endregion

		#region Helper Routines

		/// <summary>
		/// Orders the children by SortOrder, then by Text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Sort()
		{
			nodes.Sort((a, b) => a.sortOrder != b.sortOrder ? a.sortOrder.CompareTo(b.sortOrder) : string.Compare(a.text, b.text, StringComparison.CurrentCultureIgnoreCase));
			if (treeControl != null)
				treeControl.RaiseSortChanged();
		}

		/// <summary>
		/// Collapses this node and every node below it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CollapseAll()
		{
			foreach (TreeNodeItem child in nodes)
				child.CollapseAll();
			Collapse();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExpandAll()
		{
			Expand();
			foreach (TreeNodeItem child in nodes)
				child.ExpandAll();
		}

		/// <summary>
		/// Checks this node and, through CheckStatus, its children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckAll()
		{
			CheckStatus = NodeCheckState.Checked;
			SetChildCheckState(this, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UncheckAll()
		{
			CheckStatus = NodeCheckState.Unchecked;
			SetChildCheckState(this, false);
		}

		/// <summary>
		/// Opens the view's label editor over the node, after BeforeLabelEdit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginEdit()
		{
			if (treeControl != null)
				treeControl.BeginEdit(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndEdit()
		{
			if (treeControl != null)
				treeControl.EndEdit(false);
		}

		/// <summary>
		/// Moves the node one place up among its siblings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveUp()
		{
			if (collection != null)
				collection.Move(this, collection.IndexOf(this) - 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveDown()
		{
			if (collection != null)
				collection.Move(this, collection.IndexOf(this) + 1);
		}

		/// <summary>
		/// Takes the node out of the list it sits in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove()
		{
			if (collection != null)
				collection.Remove(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertNode()
		{
		}

		/// <summary>
		/// Removes every child node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearNodes()
		{
			nodes.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Show()
		{
			IsVisible = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Hide()
		{
			IsVisible = false;
		}

		/// <summary>
		/// Scrolls the view so that this node is the top row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ScrollToNode()
		{
			ExpandParents();
			if (treeControl != null)
				treeControl.ScrollToNode(this, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnsureVisible()
		{
			ExpandParents();
			if (treeControl != null)
				treeControl.ScrollToNode(this, false);
		}

		private void ExpandParents()
		{
			for (TreeNodeItem p = parentNode; p != null; p = p.parentNode)
				p.Expand();
		}

		/// <summary>
		/// Counts nested calls; the node raises no change until the last EndUpdate, which lays the
		/// view out once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginUpdate()
		{
			updateCount++;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				RaiseChange(NodeChangeKind.Layout, true);
		}
		#endregion

		# region Refresh/Redraw Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool NeedsRedraw()
		{
			return treeControl != null && !IsUpdating;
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
		/// Keeps the expanded and check state of this node and the nodes below it, for RestoreState.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveState()
		{
			savedExpanded = isExpanded;
			savedCheck = checkState;
			foreach (TreeNodeItem child in nodes)
				child.SaveState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RestoreState()
		{
			foreach (TreeNodeItem child in nodes)
				child.RestoreState();
			SetCheck(savedCheck);
			IsExpanded = savedExpanded;
		}

		/// <summary>
		/// Copies the text, appearance and data of source (not its children or links).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyFrom(TreeNodeItem source)
		{
			text = source.text; alternateText = source.alternateText; alternateTextWidth = source.alternateTextWidth; isAlternateText = source.isAlternateText;
			toolTipText = source.toolTipText; comment = source.comment; foreColor = source.foreColor; backColor = source.backColor; font = source.font;
			icon = source.icon; image = source.image; imageIndex = source.imageIndex; selectedIcon = source.selectedIcon; selectedImage = source.selectedImage;
			selectedImageIndex = source.selectedImageIndex; backgroundImage = source.backgroundImage; imageSource = source.imageSource; indicator = source.indicator;
			checkBoxStyle = source.checkBoxStyle; checkState = source.checkState; userData = source.userData; uniqueKey = source.uniqueKey; sortOrder = source.sortOrder;
			isExpanded = source.isExpanded; isVisible = source.isVisible; isSelectable = source.isSelectable; isDraggable = source.isDraggable; textHeightOffset = source.textHeightOffset;
			RaiseChange(NodeChangeKind.Layout, true);
		}

		/// <summary>Makes the node the view's focused node and gives the view the focus.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFocus()
		{
			if (treeControl == null)
				return;
			treeControl.FocusNode = this;
			treeControl.Focus();
		}

		/// <summary>Selects the node and scrolls it into view.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Activate()
		{
			Select();
			EnsureVisible();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Deactivate()
		{
			Deselect();
		}

		#region Utility routines to find node levels,parents,children etc.

		/// <summary>
		/// Raises the Changed event of the kind, then lays the view out again (redraw true: the
		/// node's size may have changed) or repaints the node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseChange(TreeNodeItem.NodeChangeKind kind, bool redraw)
		{
			if (!IsChangeEnabled(kind))
				return;
			changeKind = kind;
			switch (kind)
			{
				case NodeChangeKind.Text: OnTextChanged(); break;
				case NodeChangeKind.Image: OnImageChanged(); break;
				case NodeChangeKind.Font: OnFontChanged(); break;
				case NodeChangeKind.ForeColor: OnForeColorChanged(); break;
				case NodeChangeKind.BackColor: OnBackColorChanged(); break;
				case NodeChangeKind.Tag: OnTagChanged(); break;
				case NodeChangeKind.Check: if (checkedChangedHandler != null) checkedChangedHandler(this, EventArgs.Empty); break;
				default: OnLayoutChanged(); break;
			}
			if (redraw && treeControl != null)
				treeControl.NodesChanged(kind == NodeChangeKind.Layout);
			else
				InvalidateNode();
		}

		/// <summary>
		/// Sets the parent, the list and the view of the node (all null when it is taken out).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AttachTo(TreeNodeItem parent, NodeCollection collection, NodeTreeView view)
		{
			parentNode = parent;
			this.collection = collection;
			Bind(view);
		}

		/// <summary>
		/// Sets the view of this node and of every node below it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Bind(NodeTreeView view)
		{
			if (treeControl != null && treeControl != view)
				treeControl.ForgetNode(this);
			treeControl = view;
			foreach (TreeNodeItem child in nodes)
				child.Bind(view);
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
				return text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text = value;
				RaiseChange(NodeChangeKind.Text, true);
			}
		}

		[Category("Appearance"), Description("The extern text contained in the node."), Localizable(true)]
		public string AlternateText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return alternateText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				alternateText = value;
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
				return alternateTextWidth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				alternateTextWidth = value;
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
				return isAlternateText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isAlternateText = value;
			}
		}

		[Category("Appearance"), DefaultValue(""), Description("The tooltip for the node."), Localizable(true)]
		public string ToolTipText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return toolTipText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				toolTipText = value;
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
				return comment;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				comment = value;
			}
		}

		# region Browsable(false) getProps( for property grid when showing TreeView object props )

		public int SortOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return sortOrder;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				sortOrder = value;
				if (treeControl != null)
					treeControl.RaiseSortOrderChanged();
			}
		}

		public int VisibleIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return treeControl != null ? treeControl.RowIndex(this) : -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetTextAtLevel(int nLevel)
		{
			TreeNodeItem node = FindNode(nLevel);
			return node != null ? node.text : null;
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
			// This node or its parent at that level; null for a level below this node or under 0.
			TreeNodeItem node = this;
			int level = Level;
			for (; level > nLevel && node != null; level--)
				node = node.parentNode;
			return nLevel < 0 || nLevel > level ? null : node;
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
				return textHeightOffset;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				textHeightOffset = value;
				InvalidateNode();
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
				return GetFullPath(treeControl != null ? treeControl.PathSeparator : "\\");
			}
		}

		/// <summary>
		/// Get the path from the root node to this node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFullPath(string strSeparator, int nStartIndex = 0)
		{
			// The texts from level nStartIndex down to this node.
			List<string> parts = new List<string>();
			for (TreeNodeItem node = this; node != null; node = node.parentNode)
				parts.Insert(0, node.text);
			return string.Join(strSeparator, parts.Skip(nStartIndex));
		}
		#endregion

		public IntPtr NativeHandle // handle of our TreeView control
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// IntPtr.Zero while the node has no view or the view no window.
				return treeControl != null && treeControl.IsHandleCreated ? treeControl.Handle : IntPtr.Zero;
			}
		}

		public Image BackgroundImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return backgroundImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				backgroundImage = value;
				RaiseChange(NodeChangeKind.Image, false);
			}
		}

		/// <summary>
		/// Lays the view out again and repaints.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
			if (NeedsRedraw())
				treeControl.NodesChanged(false);
		}

		[DefaultValue(false), Category("Behavior")]
		[Description("Should the Node be expanded.")]
		public bool IsExpanded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isExpanded;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value)
					Expand();
				else
					Collapse();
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
				return parentNode;
			}
		}

		[Browsable(false)]
		public TreeNodeItem TopNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The first row the view shows at its scroll position.
				return treeControl != null ? treeControl.TopRowNode : null;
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
				// Color.Empty until set, so a renderer that checks IsEmpty can fall back to the
				// tree's own colour.
				return foreColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				foreColor = value;
				RaiseChange(NodeChangeKind.ForeColor, false);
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
				return backColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				backColor = value;
				RaiseChange(NodeChangeKind.BackColor, false);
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
				return lastAction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				lastAction = value;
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
		protected internal NodeTreeView Owner
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return treeControl;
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
				// In client coordinates; empty while the node is not laid out.
				if (treeControl != null)
					treeControl.EnsureLayout();
				return treeControl != null && !contentBounds.IsEmpty ? treeControl.ToClient(contentBounds) : Rectangle.Empty;
			}
		}

		/// <summary>
		/// The designer converts the string "None" to NodeIndicator with the type's converter when it
		/// compares against the current value.
		/// </summary>
		[Category("Appearance"), Description("Indicator symbol for this node."), DefaultValue(typeof(NodeIndicator), "None")]
		public NodeIndicator IndicatorKind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return indicator;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				indicator = value;
				RaiseChange(NodeChangeKind.Image, true);
			}
		}

		[Browsable(false)]
		public bool CanExpand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes.Count > 0;
			}
		}

		[Browsable(false)]
		public bool IsRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return parentNode == null;
			}
		}

		[Browsable(false)]
		public bool IsLeaf
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes.Count == 0;
			}
		}

		[Browsable(false)]
		public bool IsVisibleNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Not hidden, and every parent visible and expanded.
				return isVisible && (parentNode == null || (parentNode.isExpanded && parentNode.IsVisibleNode));
			}
		}

		[Browsable(false)]
		public Rectangle TextBounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (treeControl != null)
					treeControl.EnsureLayout();
				return treeControl != null && !textBounds.IsEmpty ? treeControl.ToClient(textBounds) : Rectangle.Empty;
			}
		}

		[DefaultValue(typeof(NodeCheckBoxStyle), "Inherit"), Description("Define the style of checkboxes."), Category("Appearance")]
		public NodeCheckBoxStyle CheckBoxAppearance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return checkBoxStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				checkBoxStyle = value;
				RaiseChange(NodeChangeKind.Layout, true);
			}
		}

		/// <summary>
		/// DesignerSerializationVisibility.Content tells the designer to write the collection's
		/// items rather than assign the collection itself.
		/// </summary>
		[Browsable(false), Description("The VODM616520 of child nodes in the node."), Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NodeCollection Nodes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes;
			}
		}

		[Category("Appearance"), Description("The icon for node."), DefaultValue(null)]
		public Icon NodeIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return icon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				icon = value;
				RaiseChange(NodeChangeKind.Image, true);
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
				return image;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				image = value;
				RaiseChange(NodeChangeKind.Image, true);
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
				return imageIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageIndex = value;
				RaiseChange(NodeChangeKind.Image, true);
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
				return parentNode == null ? 0 : parentNode.Level + 1;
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
				// Null until set: the node then draws with the view's font.
				return font;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				font = value;
				RaiseChange(NodeChangeKind.Font, true);
			}
		}

		[Category("Data"), DefaultValue(null), Description("User defined unique key to associate with node."), Browsable(false)]
		public object UniqueKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return uniqueKey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				uniqueKey = value;
			}
		}

		[Browsable(false)]
		public TreeNodeItem FirstNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes.Count > 0 ? nodes[0] : null;
			}
		}

		[Browsable(false)]
		public TreeNodeItem LastNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodes.Count > 0 ? nodes[nodes.Count - 1] : null;
			}
		}

		[Browsable(false)]
		public TreeNodeItem NextNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int index = collection != null ? collection.IndexOf(this) + 1 : 0;
				return index > 0 && index < collection.Count ? collection[index] : null;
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
				int index = collection != null ? collection.IndexOf(this) - 1 : -1;
				return index >= 0 ? collection[index] : null;
			}
		}
	}
}
