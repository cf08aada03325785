/*
 * Declares the designer surface of a Windows Forms tree control: grouped, described properties for
 * node clicking and expanding, check boxes, expand boxes and lines, group nodes, borders,
 * scrolling and context menus, plus internal queries for layout, cell size, content bounds, the
 * node store and hit-test styling. The properties keep their values in the fields of
 * NodeTreeView.cs and NodeTreeView.Core.cs and lay the view out or repaint it when set. Each
 * accessor and method carries NoInlining, which keeps the JIT from folding it into its callers.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Controls
{
    public partial class NodeTreeView : Control
    {
        /// <summary>
        /// Lays out the visible rows again and repaints; setters of layout-related properties call it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetLayout()
        {
            LayoutRows();
        }

        /// <summary>
        /// Returns default(Skins.VisualStyle) for every argument, so the hit-test result has no
        /// influence and a null hitTest is never dereferenced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Skins.VisualStyle GetVisualStyle(HitTestInfo hitTest)
        {
            return default(Skins.VisualStyle);
        }

        /// <summary>
        /// Forwards every message to Control's built-in message processing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// Category and Description place this entry under Nodes in the property grid with help
        /// text; DefaultValue(false) is what the designer compares against for Reset and for
        /// deciding whether to emit the property into generated code.
        /// </summary>
        [Category("Nodes")]
        [Description("Should other nodes at same level collapse when node is expanded.")]
        [DefaultValue(false)]
        public bool CollapseSiblingsOnExpand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return collapseSiblingsOnExpand; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { collapseSiblingsOnExpand = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// It starts true, which equals DefaultValue(true), so the designer treats the
        /// property as unchanged and leaves it out of generated code.
        /// </summary>
        [Description("Do nodes enter editing after a delayed second click.")]
        [DefaultValue(true)]
        [Category("Nodes")]
        public bool EditOnSlowClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return editOnSlowClick; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { editOnSlowClick = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// The string "Window" goes through Color's type converter and resolves to the system
        /// Window colour, giving the property grid a default that follows the current system
        /// palette.
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        public override Color BackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.BackColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Designer default resolves to the system WindowText colour.
        /// </summary>
        [DefaultValue(typeof(Color), "WindowText")]
        [Category("Border")]
        [Description("The color used to draw the non-3D border styles.")]
        public Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return borderColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { borderColor = value; PropertyChanged(BorderChanged, false); }
        }

        /// <summary>
        /// Content visibility makes the designer serialize the members of the returned BorderInset
        /// object instead of assigning a new one, which is how a get-only property is persisted;
        /// there is no setter, so the instance cannot be replaced from outside.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specifies indentation between border and inside drawing")]
        [Category("Border")]
        public BorderInset BorderPadding { [MethodImpl(MethodImplOptions.NoInlining)] get { return borderPadding; } }

        /// <summary>
        /// The designer default is BorderKind.Theme.
        /// </summary>
        [DefaultValue(BorderKind.Theme)]
        [Description("Indicates whether or not the tree control should have a border.")]
        [Category("Border")]
        public BorderKind BorderTheme
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return borderTheme; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { borderTheme = value; PropertyChanged(BorderChanged, true); }
        }

        /// <summary>
        /// Carries the same description text as BoxOutlineColor; the two are told apart only by
        /// name and default, GrayText here and Window there.
        /// </summary>
        [Category("Lines and Boxes")]
        [Description("Defines the color of box borders.")]
        [DefaultValue(typeof(Color), "GrayText")]
        public Color BoxBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return boxBorderColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { boxBorderColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// Uses the same DrawStyle enum and Themed default as CheckDrawStyle.
        /// </summary>
        [Category("Lines and Boxes")]
        [DefaultValue(DrawStyle.Themed)]
        [Description("Determines how Boxes are drawn.")]
        public DrawStyle BoxDrawStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return boxDrawStyle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { boxDrawStyle = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default is the system Window colour.
        /// </summary>
        [Description("Defines the color of box borders.")]
        [Category("Lines and Boxes")]
        [DefaultValue(typeof(Color), "Window")]
        public Color BoxOutlineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return boxOutlineColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { boxOutlineColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// Zero, negative or very large lengths are neither rejected nor clamped.
        /// </summary>
        [Description("Defines length used for drawing box.")]
        [DefaultValue(9)]
        [Category("Lines and Boxes")]
        public int BoxLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return boxLength; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { boxLength = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Draws a +/- box also on nodes without children.
        /// </summary>
        [Description("Should box be drawn when node has no children.")]
        [DefaultValue(false)]
        [Category("Lines and Boxes")]
        public bool ShowBoxWithoutChildren
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return showBoxWithoutChildren; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { showBoxWithoutChildren = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default resolves to the system WindowText colour.
        /// </summary>
        [Description("Defines the color of box signs.")]
        [Category("Lines and Boxes")]
        [DefaultValue(typeof(Color), "WindowText")]
        public Color BoxSignColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return boxSignColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { boxSignColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// Designer default is LineVisibilityMode.Everywhere.
        /// </summary>
        [Description("Determine when Boxes are displayed.")]
        [DefaultValue(LineVisibilityMode.Everywhere)]
        [Category("Lines and Boxes")]
        public LineVisibilityMode BoxVisibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return boxVisibility; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { boxVisibility = value; PropertyChanged(null, true); }
        }

        /// <summary>
        /// Reads true by default, matching DefaultValue(true); false keeps the user from expanding
        /// or collapsing by mouse and keys, while code still can.
        /// </summary>
        [Description("Can user expand or collapse nodes.")]
        [DefaultValue(true)]
        [Category("Nodes")]
        public bool AllowExpandCollapse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowExpandCollapse; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { allowExpandCollapse = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default resolves to the system ControlDarkDark colour.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        [Description("Defines the color of check borders.")]
        [Category("Check")]
        public Color CheckBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkBorderColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkBorderColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// No range check is applied to assigned widths.
        /// </summary>
        [Category("Check")]
        [Description("Width of the check border.")]
        [DefaultValue(1)]
        public int CheckBorderWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkBorderWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkBorderWidth = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Shares the DrawStyle enum with BoxDrawStyle.
        /// </summary>
        [DefaultValue(DrawStyle.Themed)]
        [Category("Check")]
        [Description("Define how checkboxes are drawn.")]
        public DrawStyle CheckDrawStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkDrawStyle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkDrawStyle = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default is 1 pixel; assignments of any sign are kept.
        /// </summary>
        [Description("Pixel gap between start of node and start of check.")]
        [DefaultValue(1)]
        [Category("Check")]
        public int CheckLeftGap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkLeftGap; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkLeftGap = value; PropertyChanged(null, true); }
        }

        /// <summary>
        /// Designer default is 3 pixels.
        /// </summary>
        [Category("Check")]
        [DefaultValue(3)]
        [Description("Pixel gap between end of check and start of image.")]
        public int CheckImageGap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkImageGap; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkImageGap = value; PropertyChanged(null, true); }
        }

        /// <summary>
        /// This and CheckHotFillColor both default to the system Window colour in the designer.
        /// </summary>
        [Category("Check")]
        [DefaultValue(typeof(Color), "Window")]
        [Description("Defines the color inside the check box.")]
        public Color CheckFillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkFillColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkFillColor = value; PropertyChanged(ColorChanged, false); }
        }

        [DefaultValue(typeof(Color), "Window")]
        [Description("Defines the color inside the check box when hot tracked.")]
        [Category("Check")]
        public Color CheckHotFillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkHotFillColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkHotFillColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// Designer default is 13; the setter performs no validation.
        /// </summary>
        [Category("Check")]
        [DefaultValue(13)]
        [Description("Define size for drawing a checkbox.")]
        public int CheckSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkSize = value; PropertyChanged(null, true); }
        }

        /// <summary>
        /// This, MixedCheckHotColor, TickColor and TickHotColor all default to the system
        /// ControlText colour in the designer.
        /// </summary>
        [Description("Defines the mixed color inside the check box.")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Category("Check")]
        public Color MixedCheckFillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mixedCheckFillColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mixedCheckFillColor = value; PropertyChanged(ColorChanged, false); }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Defines the mixed color inside the check box when hot tracking.")]
        [Category("Check")]
        public Color MixedCheckHotColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mixedCheckHotColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mixedCheckHotColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// Designer default is CheckAppearance.None.
        /// </summary>
        [Description("Define the style of checkboxes.")]
        [Category("Check")]
        [DefaultValue(CheckAppearance.None)]
        public CheckAppearance CheckStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return checkStyle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { checkStyle = value; PropertyChanged(CheckBoxesChanged, true); }
        }

        [Category("Check")]
        [Description("Defines the ticked color inside the check box.")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color TickColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tickColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { tickColor = value; PropertyChanged(ColorChanged, false); }
        }

        [Category("Check")]
        [Description("Defines the ticked color inside the check box when hot tracking.")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color TickHotColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tickHotColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { tickHotColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// Designer default is ClickAction.None, while DoubleClickAction defaults to Toggle,
        /// GroupClickAction to Toggle and GroupDoubleClickAction to Expand, all sharing this enum;
        /// the view applies it after selecting the clicked node.
        /// </summary>
        [Category("Nodes")]
        [Description("Expand action to take when node is clicked.")]
        [DefaultValue(ClickAction.None)]
        public ClickAction NodeClickAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return nodeClickAction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { nodeClickAction = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Browsable(false) hides it from the property grid and Hidden keeps it out of generated
        /// designer code; it is the same list as RootNode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NodeCollection Nodes { [MethodImpl(MethodImplOptions.NoInlining)] get { return RootNode; } [MethodImpl(MethodImplOptions.NoInlining)] set { TreeNodeItem[] items = new System.Collections.Generic.List<TreeNodeItem>(value).ToArray(); RootNode.Clear(); foreach (TreeNodeItem node in items) RootNode.Add(node); } }

        /// <summary>
        /// Returns null on every call, so callers get no Theming.ArrowRenderer to work with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Theming.ArrowRenderer GetItemLayout()
        {
            return null;
        }

        /// <summary>
        /// Designer default is 19 pixels.
        /// </summary>
        [Category("Lines and Boxes")]
        [Description("Defines the width of the lines column.")]
        [DefaultValue(19)]
        public int LinesColumnWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return linesColumnWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { linesColumnWidth = value; PropertyChanged(IndentChanged, true); }
        }

        /// <summary>
        /// A null DefaultValue means an unassigned menu is not written into designer code; the
        /// getter returns the menu shown on right clicking a node.
        /// </summary>
        [Description("ContextMenuStrip to show on right clicking a Node.")]
        [DefaultValue((string)null)]
        [Category("Nodes")]
        public ContextMenuStrip NodeContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return nodeMenu; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { nodeMenu = value; PropertyChanged(PopupMenuChanged, false); }
        }

        /// <summary>
        /// Same null default as NodeContextMenu, so only an assigned menu would be serialized;
        /// it shows on right clicking outside of any node.
        /// </summary>
        [Description("ContextMenuStrip to show on right clicking outside of any Node.")]
        [Category("Nodes")]
        [DefaultValue((string)null)]
        public ContextMenuStrip BackgroundContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emptyMenu; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emptyMenu = value; PropertyChanged(PopupMenuChanged, false); }
        }

        /// <summary>
        /// Hides the inherited menu property from the property grid and from designer
        /// serialization; neither accessor calls the base, so menus assigned here never reach
        /// Control's own ContextMenuStrip.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ContextMenuStrip ContextMenuStrip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(ContextMenuStrip); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Get-only and hidden from the property grid; reads return null.
        /// </summary>
        [Browsable(false)]
        public Panel InnerPanel { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

        [Description("Expand action to take when node is double clicked.")]
        [Category("Nodes")]
        [DefaultValue(ClickAction.Toggle)]
        public ClickAction DoubleClickAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return doubleClickAction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { doubleClickAction = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Returns null, the same value the RootNodes getter gives for the same TreeNodeItem type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TreeNodeItem GetNodeStore()
        {
            return null;
        }

        /// <summary>
        /// The client area left for the rows: inside the border, its padding and the scroll bars.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Rectangle GetContentBounds()
        {
            EnsureLayout();
            return clientBounds;
        }

        /// <summary>
        /// Reads true by default, matching DefaultValue(true).
        /// </summary>
        [Description("Should mouse wheel be used to scroll vertically.")]
        [Category("Scrolling")]
        [DefaultValue(true)]
        public bool MouseWheelScroll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mouseWheelScroll; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mouseWheelScroll = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Reads true by default, equal to its designer default.
        /// </summary>
        [DefaultValue(true)]
        [Description("Should nodes expand when dragging hovers over them.")]
        [Category("Nodes")]
        public bool ExpandOnDragHover
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return expandOnDragHover; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { expandOnDragHover = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// When true a click anywhere right of the node's start selects it, and the selection is
        /// drawn to the right edge.
        /// </summary>
        [Category("Nodes")]
        [DefaultValue(false)]
        [Description("Should a node be selectable and drawn to right extent.")]
        public bool FullWidthSelection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fullWidthSelection; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fullWidthSelection = value; PropertyChanged(FullRowSelectChanged, false); }
        }

        /// <summary>
        /// Hidden from the property grid but, with no serialization attribute, left at the default
        /// Visible serialization; the getter returns null and the setter stores nothing.
        /// </summary>
        [Browsable(false)]
        public TreeNodeItem RootNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The size of one cell: the lines column width and the height of a row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Size GetCellSize()
        {
            EnsureLayout();
            return new Size(linesColumnWidth, rows.Count > 0 ? rows[0].ItemHeight : Font.Height);
        }

        /// <summary>
        /// Draws an up or down arrow at the right of a group header that has children.
        /// </summary>
        [Description("Should arrows be shown on the group node.")]
        [Category("Group")]
        [DefaultValue(false)]
        public bool GroupShowArrows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupShowArrows; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupShowArrows = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// An expanded group takes the space left below the last row.
        /// </summary>
        [Category("Group")]
        [Description("Allocate any spare space between last node and end of control to expanded group.")]
        [DefaultValue(false)]
        public bool GroupFillSpareSpace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupFillSpareSpace; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupFillSpareSpace = value; PropertyChanged(null, true); }
        }

        /// <summary>
        /// Like CollapseSiblingsOnExpand, for group nodes.
        /// </summary>
        [Description("Should other nodes at same level collapse when group node is expanded.")]
        [DefaultValue(false)]
        [Category("Group")]
        public bool GroupCollapseSiblings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupCollapseSiblings; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupCollapseSiblings = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Like EditOnSlowClick, for group nodes.
        /// </summary>
        [Description("Do group nodes enter editing after a delayed second click.")]
        [DefaultValue(false)]
        [Category("Group")]
        public bool GroupEditOnSlowClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupEditOnSlowClick; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupEditOnSlowClick = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default resolves to the system ControlDark colour.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlDark")]
        [Description("Defines the group background color.")]
        [Category("Group")]
        public Color GroupBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupBackColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupBackColor = value; PropertyChanged(ColorChanged, false); }
        }

        /// <summary>
        /// Designer default is GroupBorderMode.AllEdges.
        /// </summary>
        [Description("Defines how group borders are drawn.")]
        [Category("Group")]
        [DefaultValue(GroupBorderMode.AllEdges)]
        public GroupBorderMode GroupBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupBorder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupBorder = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default is ClickAction.Toggle.
        /// </summary>
        [DefaultValue(ClickAction.Toggle)]
        [Category("Group")]
        [Description("Expand action to perform when clicking a group node.")]
        public ClickAction GroupClickAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupClickAction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupClickAction = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default is GroupColorSource.ControlProperties.
        /// </summary>
        [Category("Group")]
        [DefaultValue(GroupColorSource.ControlProperties)]
        [Description("Defines how the groups are colored.")]
        public GroupColorSource GroupColoring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupColoring; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupColoring = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default is ClickAction.Expand.
        /// </summary>
        [Category("Group")]
        [DefaultValue(ClickAction.Expand)]
        [Description("Expand action to perform when double clicking a group node.")]
        public ClickAction GroupDoubleClickAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupDoubleClickAction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupDoubleClickAction = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Listed under Nodes in the property grid rather than Group; reads true by default,
        /// matching its default.
        /// </summary>
        [Category("Nodes")]
        [Description("Should group nodes expand when dragging hovers over them.")]
        [DefaultValue(true)]
        public bool GroupExpandOnDragHover
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupExpandOnDragHover; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupExpandOnDragHover = value; PropertyChanged(null, false); }
        }

        /// <summary>
        /// Designer default is 5 pixels.
        /// </summary>
        [Category("Group")]
        [DefaultValue(5)]
        [Description("Extra padding added to height of group.")]
        public int GroupHeightPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupHeightPadding; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupHeightPadding = value; PropertyChanged(null, true); }
        }

        /// <summary>
        /// Designer default is 3 pixels.
        /// </summary>
        [Category("Group")]
        [Description("Extra padding on left of group.")]
        [DefaultValue(3)]
        public int GroupLeftPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupLeftPadding; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupLeftPadding = value; PropertyChanged(null, true); }
        }

        /// <summary>
        /// Has no DefaultValue, so the designer has no constant to compare against; unset, it is
        /// the control's font in bold.
        /// </summary>
        [Description("Defines the font for drawing group text.")]
        [Category("Group")]
        public Font GroupFont { [MethodImpl(MethodImplOptions.NoInlining)] get { return groupFont ?? boldFont ?? (boldFont = new Font(Font, FontStyle.Bold)); } [MethodImpl(MethodImplOptions.NoInlining)] set { groupFont = value; PropertyChanged(TypefaceChanged, true); } }

        /// <summary>
        /// Designer default resolves to the system ControlText colour.
        /// </summary>
        [Category("Group")]
        [Description("Defines the group foreground color.")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color GroupForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupForeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupForeColor = value; PropertyChanged(ColorChanged, false); }
        }
    }
}
