/*
 * Declares the designer surface of a Windows Forms tree control: grouped, described properties for
 * node clicking and expanding, check boxes, expand boxes and lines, group nodes, borders,
 * scrolling and context menus, plus internal queries for layout, cell size, content bounds, the
 * node store and hit-test styling. Every member stands alone: getters return a constant or the
 * type's default, setters discard the incoming value, and there are no fields, so no state is
 * shared, no call order matters and nothing assigned can be read back. Each accessor and method
 * carries NoInlining, which keeps the JIT from folding it into its callers.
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
        /// Does nothing when called, so invoking it after changing a layout-related property
        /// recomputes nothing; NoInlining only keeps it a distinct call on the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetLayout()
        {
        }

        /// <summary>
        /// Returns default(Skins.VisualStyle) for every argument, so the hit-test result has no
        /// influence and a null hitTest is never dereferenced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Skins.VisualStyle GetVisualStyle(HitTestArgs hitTest)
        {
            return default(Skins.VisualStyle);
        }

        /// <summary>
        /// Overrides the message entry point without calling base.WndProc, so every window message
        /// routed here stops in this method and Control's built-in message processing is not
        /// reached for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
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
            // Reports true on every read, whatever was last assigned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            // Drops the assigned value; no field is written and no change event is raised.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The getter returns true, which equals DefaultValue(true), so the designer treats the
        /// property as unchanged and leaves it out of generated code.
        /// </summary>
        [Description("Do nodes enter editing after a delayed second click.")]
        [DefaultValue(true)]
        [Category("Nodes")]
        public bool EditOnSlowClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The string "Window" goes through Color's type converter and resolves to the system
        /// Window colour, giving the property grid a default that follows the current system
        /// palette.
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        public override Color BackColor
        {
            // Returns Color.Empty and never reads base.BackColor, so the background inherited from
            // a parent control is not reported through this property.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            // The base setter is not called, so the inherited background is left untouched and
            // this assignment raises no BackColorChanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default resolves to the system WindowText colour; reads return Color.Empty
        /// regardless of assignment.
        /// </summary>
        [DefaultValue(typeof(Color), "WindowText")]
        [Category("Border")]
        [Description("The color used to draw the non-3D border styles.")]
        public Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Content visibility makes the designer serialize the members of the returned BorderInset
        /// object instead of assigning a new one, which is how a get-only property is persisted;
        /// there is no setter, so the instance cannot be replaced from outside.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specifies indentation between border and inside drawing")]
        [Category("Border")]
        public BorderInset BorderPadding { [MethodImpl(MethodImplOptions.NoInlining)] get { return default(BorderInset); } }

        /// <summary>
        /// The getter returns default(BorderKind), the enum's zero value, independent of the
        /// BorderKind.Theme designer default.
        /// </summary>
        [DefaultValue(BorderKind.Theme)]
        [Description("Indicates whether or not the tree control should have a border.")]
        [Category("Border")]
        public BorderKind BorderTheme
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(BorderKind); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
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
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Uses the same DrawStyle enum and Themed default as CheckDrawStyle; reads return the
        /// enum's zero value.
        /// </summary>
        [Category("Lines and Boxes")]
        [DefaultValue(DrawStyle.Themed)]
        [Description("Determines how Boxes are drawn.")]
        public DrawStyle BoxDrawStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(DrawStyle); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is the system Window colour; reads return Color.Empty.
        /// </summary>
        [Description("Defines the color of box borders.")]
        [Category("Lines and Boxes")]
        [DefaultValue(typeof(Color), "Window")]
        public Color BoxOutlineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads always return 0 and the setter stores nothing, so zero, negative or very large
        /// lengths are neither rejected nor clamped.
        /// </summary>
        [Description("Defines length used for drawing box.")]
        [DefaultValue(9)]
        [Category("Lines and Boxes")]
        public int BoxLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads return true on every call and assignments are ignored.
        /// </summary>
        [Description("Should box be drawn when node has no children.")]
        [DefaultValue(false)]
        [Category("Lines and Boxes")]
        public bool ShowBoxWithoutChildren
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default resolves to the system WindowText colour; the getter returns
        /// Color.Empty.
        /// </summary>
        [Description("Defines the color of box signs.")]
        [Category("Lines and Boxes")]
        [DefaultValue(typeof(Color), "WindowText")]
        public Color BoxSignColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is LineVisibilityMode.Everywhere; the getter returns the enum's zero
        /// value.
        /// </summary>
        [Description("Determine when Boxes are displayed.")]
        [DefaultValue(LineVisibilityMode.Everywhere)]
        [Category("Lines and Boxes")]
        public LineVisibilityMode BoxVisibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(LineVisibilityMode); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads true, matching DefaultValue(true), so the designer never marks it as changed;
        /// setting false has no effect on what is read back.
        /// </summary>
        [Description("Can user expand or collapse nodes.")]
        [DefaultValue(true)]
        [Category("Nodes")]
        public bool AllowExpandCollapse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default resolves to the system ControlDarkDark colour; the getter returns
        /// Color.Empty.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        [Description("Defines the color of check borders.")]
        [Category("Check")]
        public Color CheckBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads return 0 and no range check is applied to assigned widths, since the setter
        /// discards them.
        /// </summary>
        [Category("Check")]
        [Description("Width of the check border.")]
        [DefaultValue(1)]
        public int CheckBorderWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Shares the DrawStyle enum with BoxDrawStyle; reads return the enum's zero value.
        /// </summary>
        [DefaultValue(DrawStyle.Themed)]
        [Category("Check")]
        [Description("Define how checkboxes are drawn.")]
        public DrawStyle CheckDrawStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(DrawStyle); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is 1 pixel; reads return 0 and assignments of any sign are discarded.
        /// </summary>
        [Description("Pixel gap between start of node and start of check.")]
        [DefaultValue(1)]
        [Category("Check")]
        public int CheckLeftGap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is 3 pixels; the getter returns 0 regardless of what was set.
        /// </summary>
        [Category("Check")]
        [DefaultValue(3)]
        [Description("Pixel gap between end of check and start of image.")]
        public int CheckImageGap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// This and CheckHotFillColor both default to the system Window colour in the designer;
        /// both getters return Color.Empty.
        /// </summary>
        [Category("Check")]
        [DefaultValue(typeof(Color), "Window")]
        [Description("Defines the color inside the check box.")]
        public Color CheckFillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [DefaultValue(typeof(Color), "Window")]
        [Description("Defines the color inside the check box when hot tracked.")]
        [Category("Check")]
        public Color CheckHotFillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is 13; reads return 0 and the setter performs no validation.
        /// </summary>
        [Category("Check")]
        [DefaultValue(13)]
        [Description("Define size for drawing a checkbox.")]
        public int CheckSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// This, MixedCheckHotColor, TickColor and TickHotColor all default to the system
        /// ControlText colour in the designer and all read back as Color.Empty.
        /// </summary>
        [Description("Defines the mixed color inside the check box.")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Category("Check")]
        public Color MixedCheckFillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Defines the mixed color inside the check box when hot tracking.")]
        [Category("Check")]
        public Color MixedCheckHotColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is CheckAppearance.None; the getter returns the enum's zero value.
        /// </summary>
        [Description("Define the style of checkboxes.")]
        [Category("Check")]
        [DefaultValue(CheckAppearance.None)]
        public CheckAppearance CheckStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(CheckAppearance); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [Category("Check")]
        [Description("Defines the ticked color inside the check box.")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color TickColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [Category("Check")]
        [Description("Defines the ticked color inside the check box when hot tracking.")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color TickHotColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is ClickAction.None, while DoubleClickAction defaults to Toggle,
        /// GroupClickAction to Toggle and GroupDoubleClickAction to Expand, all sharing this enum;
        /// reads return its zero value.
        /// </summary>
        [Category("Nodes")]
        [Description("Expand action to take when node is clicked.")]
        [DefaultValue(ClickAction.None)]
        public ClickAction NodeClickAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(ClickAction); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Browsable(false) hides it from the property grid and Hidden keeps it out of generated
        /// designer code; reads return null, so callers enumerating nodes receive null.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NodeCollection Nodes { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Returns null on every call, so callers get no Theming.ArrowRenderer to work with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Theming.ArrowRenderer GetItemLayout()
        {
            return null;
        }

        /// <summary>
        /// Designer default is 19 pixels; reads return 0 regardless of assignment.
        /// </summary>
        [Category("Lines and Boxes")]
        [Description("Defines the width of the lines column.")]
        [DefaultValue(19)]
        public int LinesColumnWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// A null DefaultValue means an unassigned menu is not written into designer code; the
        /// getter returns null and the setter keeps nothing.
        /// </summary>
        [Description("ContextMenuStrip to show on right clicking a Node.")]
        [DefaultValue((string)null)]
        [Category("Nodes")]
        public ContextMenuStrip NodeContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(ContextMenuStrip); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Same null default as NodeContextMenu, so only an assigned menu would be serialized;
        /// reads return null.
        /// </summary>
        [Description("ContextMenuStrip to show on right clicking outside of any Node.")]
        [Category("Nodes")]
        [DefaultValue((string)null)]
        public ContextMenuStrip BackgroundContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(ContextMenuStrip); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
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
            get { return default(ClickAction); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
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
        /// Returns Rectangle.Empty, a zero-sized rectangle at the origin, for every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Rectangle GetContentBounds()
        {
            return default(Rectangle);
        }

        /// <summary>
        /// Reads true, matching DefaultValue(true); assigned values are discarded.
        /// </summary>
        [Description("Should mouse wheel be used to scroll vertically.")]
        [Category("Scrolling")]
        [DefaultValue(true)]
        public bool MouseWheelScroll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads true, equal to its designer default, so the designer never records it as changed.
        /// </summary>
        [DefaultValue(true)]
        [Description("Should nodes expand when dragging hovers over them.")]
        [Category("Nodes")]
        public bool ExpandOnDragHover
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads true on every call, independent of the false designer default and of any
        /// assignment.
        /// </summary>
        [Category("Nodes")]
        [DefaultValue(false)]
        [Description("Should a node be selectable and drawn to right extent.")]
        public bool FullWidthSelection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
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
        /// Returns Size.Empty, a zero width and height, on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Size GetCellSize()
        {
            return default(Size);
        }

        /// <summary>
        /// Reads return true and assignments are discarded.
        /// </summary>
        [Description("Should arrows be shown on the group node.")]
        [Category("Group")]
        [DefaultValue(false)]
        public bool GroupShowArrows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The getter returns true on every call; the setter keeps nothing.
        /// </summary>
        [Category("Group")]
        [Description("Allocate any spare space between last node and end of control to expanded group.")]
        [DefaultValue(false)]
        public bool GroupFillSpareSpace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads true regardless of assignment, like CollapseSiblingsOnExpand for ordinary nodes.
        /// </summary>
        [Description("Should other nodes at same level collapse when group node is expanded.")]
        [DefaultValue(false)]
        [Category("Group")]
        public bool GroupCollapseSiblings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads true on every call; assignments are discarded.
        /// </summary>
        [Description("Do group nodes enter editing after a delayed second click.")]
        [DefaultValue(false)]
        [Category("Group")]
        public bool GroupEditOnSlowClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default resolves to the system ControlDark colour; the getter returns
        /// Color.Empty.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlDark")]
        [Description("Defines the group background color.")]
        [Category("Group")]
        public Color GroupBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is GroupBorderMode.AllEdges; reads return the enum's zero value.
        /// </summary>
        [Description("Defines how group borders are drawn.")]
        [Category("Group")]
        [DefaultValue(GroupBorderMode.AllEdges)]
        public GroupBorderMode GroupBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(GroupBorderMode); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is ClickAction.Toggle; the getter returns the enum's zero value.
        /// </summary>
        [DefaultValue(ClickAction.Toggle)]
        [Category("Group")]
        [Description("Expand action to perform when clicking a group node.")]
        public ClickAction GroupClickAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(ClickAction); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is EditorHost.ControlProperties; reads return the enum's zero value.
        /// </summary>
        [Category("Group")]
        [DefaultValue(EditorHost.ControlProperties)]
        [Description("Defines how the groups are colored.")]
        public EditorHost GroupColoring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(EditorHost); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is ClickAction.Expand; the getter returns the enum's zero value.
        /// </summary>
        [Category("Group")]
        [DefaultValue(ClickAction.Expand)]
        [Description("Expand action to perform when double clicking a group node.")]
        public ClickAction GroupDoubleClickAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(ClickAction); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Listed under Nodes in the property grid rather than Group; reads true, matching its
        /// default.
        /// </summary>
        [Category("Nodes")]
        [Description("Should group nodes expand when dragging hovers over them.")]
        [DefaultValue(true)]
        public bool GroupExpandOnDragHover
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is 5 pixels; reads return 0 and assignments are not stored.
        /// </summary>
        [Category("Group")]
        [DefaultValue(5)]
        [Description("Extra padding added to height of group.")]
        public int GroupHeightPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Designer default is 3 pixels; reads return 0.
        /// </summary>
        [Category("Group")]
        [Description("Extra padding on left of group.")]
        [DefaultValue(3)]
        public int GroupLeftPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Has no DefaultValue, so the designer has no constant to compare against; the getter
        /// returns null, so code drawing group text receives no font from here.
        /// </summary>
        [Description("Defines the font for drawing group text.")]
        [Category("Group")]
        public Font GroupFont { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Designer default resolves to the system ControlText colour; reads return Color.Empty
        /// regardless of assignment.
        /// </summary>
        [Category("Group")]
        [Description("Defines the group foreground color.")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color GroupForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
