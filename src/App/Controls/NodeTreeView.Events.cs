/*
 * Declares the public events of NodeTreeView, a Windows Forms Control subclass (NodeTreeView.Core.cs
 * raises them); no code here
 * raises any of them. Each is a field-like event, so its delegate is null until a handler is
 * added, and code that raises one must check for null or use the ?. operator first. The Category
 * attribute only sets the heading under which the Windows Forms property grid lists the event on
 * its Events tab. Most events sit under Property Changed, the drag, drop and one selection event
 * under Group, and label editing under Nodes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Controls
{
    public partial class NodeTreeView : Control
    {
        /// <summary>
        /// Plain EventHandler events pass only the sender and EventArgs, so a subscriber must read
        /// the control's current state itself to learn what changed.
        /// </summary>
        [Category("Property Changed")]
        public event EventHandler ColorChanged;

        [Category("Property Changed")]
        public event EventHandler TypefaceChanged;

        [Category("Property Changed")]
        public event EventHandler BorderChanged;

        /// <summary>
        /// The drag-and-drop events share NodeDragDropEventHandler, so one handler method with that
        /// signature can be attached to NodeDragStarted, NodeDragEntered and NodeDropped alike.
        /// </summary>
        [Category("Group")]
        public event NodeDragDropEventHandler NodeDragStarted;

        [Category("Group")]
        public event NodeDragDropEventHandler NodeDragEntered;

        /// <summary>
        /// Uses NodeEventHandler instead of the drag-drop delegate, so a handler written for the
        /// drag events can't be attached here without its own signature.
        /// </summary>
        [Category("Group")]
        public event NodeEventHandler AfterSelect;

        [Category("Group")]
        public event NodeDragDropEventHandler NodeDropped;

        [Category("Property Changed")]
        public event EventHandler ScrollPositionChanged;

        [Category("Property Changed")]
        public event EventHandler InnerSpacingChanged;

        [Category("Property Changed")]
        public event EventHandler OuterSpacingChanged;

        [Category("Property Changed")]
        public event EventHandler SizeModeChanged;

        [Category("Property Changed")]
        public event EventHandler IndentChanged;

        [Category("Property Changed")]
        public event EventHandler RowHeightChanged;

        [Category("Property Changed")]
        public event EventHandler ImageListChanged;

        [Category("Property Changed")]
        public event EventHandler CheckBoxesChanged;

        [Category("Property Changed")]
        public event EventHandler ShowLinesChanged;

        [Category("Property Changed")]
        public event EventHandler ShowRootChanged;

        [Category("Property Changed")]
        public event EventHandler HotTrackingChanged;

        [Category("Property Changed")]
        public event EventHandler FullRowSelectChanged;

        [Category("Property Changed")]
        public event EventHandler LabelEditChanged;

        [Category("Property Changed")]
        public event EventHandler SortOrderChanged;

        [Category("Property Changed")]
        public event EventHandler DragOverlayChanged;

        [Category("Property Changed")]
        public event EventHandler CollapseStateChanged;

        [Category("Property Changed")]
        public event EventHandler ExpandStateChanged;

        [Category("Property Changed")]
        public event EventHandler CursorStyleChanged;

        [Category("Property Changed")]
        public event EventHandler TooltipChanged;

        [Category("Property Changed")]
        public event EventHandler PopupMenuChanged;

        [Category("Property Changed")]
        public event EventHandler TitleChanged;

        [Category("Property Changed")]
        public event EventHandler HeaderVisibilityChanged;

        [Category("Property Changed")]
        public event EventHandler ScrollBarsChanged;

        [Category("Property Changed")]
        public event EventHandler WallpaperChanged;

        [Category("Property Changed")]
        public event EventHandler TextColorChanged;

        [Category("Property Changed")]
        public event EventHandler FillColorChanged;

        [Category("Property Changed")]
        public event EventHandler ItemSpacingChanged;

        [Category("Property Changed")]
        public event EventHandler LeafLevelChanged;

        [Category("Property Changed")]
        public event EventHandler TextAlignmentChanged;

        [Category("Property Changed")]
        public event EventHandler WrapModeChanged;

        [Category("Property Changed")]
        public event EventHandler EllipsisChanged;

        [Category("Property Changed")]
        public event EventHandler IconSizeChanged;

        [Category("Property Changed")]
        public event EventHandler SelectionModeChanged;

        /// <summary>
        /// CheckedNodesChanged and the count events below carry no count or node list in their
        /// EventArgs, so handlers must query the control for the values.
        /// </summary>
        [Category("Property Changed")]
        public event EventHandler CheckedNodesChanged;

        [Category("Property Changed")]
        public event EventHandler VisibleCountChanged;

        [Category("Property Changed")]
        public event EventHandler NodeCountChanged;

        [Category("Property Changed")]
        public event EventHandler SelectionCountChanged;

        [Category("Property Changed")]
        public event EventHandler ScrollOffsetChanged;

        [Category("Property Changed")]
        public event EventHandler ArrangementChanged;

        [Category("Property Changed")]
        public event EventHandler ResizeModeChanged;

        [Category("Property Changed")]
        public event EventHandler SortChanged;

        [Category("Property Changed")]
        public event EventHandler FilterChanged;

        [Category("Property Changed")]
        public event EventHandler GroupingChanged;

        /// <summary>
        /// EditCommitted, EditCanceled and ValidationFailed are separate from LabelEdited, so
        /// subscribing to one of them doesn't deliver the others.
        /// </summary>
        [Category("Property Changed")]
        public event EventHandler EditCommitted;

        [Category("Property Changed")]
        public event EventHandler EditCanceled;

        [Category("Property Changed")]
        public event EventHandler ValidationFailed;

        /// <summary>
        /// NodeExpanded, NodeCollapsed, NodeChecked and NodeUnchecked are plain EventHandler events
        /// under Property Changed, so their signature gives handlers no node argument.
        /// </summary>
        [Category("Property Changed")]
        public event EventHandler NodeExpanded;

        /// <summary>
        /// This is the only event under the Nodes category, and its NodeLabelEditEventHandler
        /// signature differs from every other event here, so label-edit handlers can't be shared
        /// with them.
        /// </summary>
        [Category("Nodes")]
        public event NodeLabelEditEventHandler LabelEdited;

        [Category("Property Changed")]
        public event EventHandler NodeCollapsed;

        [Category("Property Changed")]
        public event EventHandler NodeChecked;

        [Category("Property Changed")]
        public event EventHandler NodeUnchecked;

        [Category("Property Changed")]
        public event EventHandler NodeMoved;

        /// <summary>
        /// A new event added here needs its own Category attribute, or the property grid lists it
        /// under the default Misc heading instead of beside these.
        /// </summary>
        [Category("Property Changed")]
        public event EventHandler NodeRemoved;
    }
}
