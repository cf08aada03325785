/*
 * Declares the per-instance state of a Windows Forms control derived from Control: flags, indexes,
 * colours, GDI+ pens and brushes, fonts, timers, scroll bars, context menus, lookup tables, and
 * one private delegate field for each event it can raise. No code runs here, so each field starts
 * at its language default until something assigns it: false, 0, null, or the empty value of its
 * struct. The colour fields sit beside pens and brushes that do not follow them. The private bool,
 * colour and delegate fields also stand apart from Control's own properties and events of similar
 * names. The class attributes choose the property grid's default property by name and the toolbox
 * image by type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using App.Theming;

namespace App.Controls
{
    [System.ComponentModel.DefaultProperty("ViewControllers"), System.Drawing.ToolboxBitmap(typeof(NodeTreeView))]
    public partial class NodeTreeView : System.Windows.Forms.Control
    {
        /// <summary>
        /// Every bool field in this class starts false, so each behaviour it gates is off until
        /// set. That includes flags such as showRootLines or isHotTrackEnabled, whose names might
        /// suggest they start on.
        /// </summary>
        private bool isHotTracking;
        private bool isLabelEditing;
        private bool isMultiSelect;
        /// <summary>
        /// Like every TreeNodeItem field here (rootNode, selectedNode, anchorNode, hotNode,
        /// lastNode and the rest), this starts null. Reading a member through it before it is
        /// assigned throws NullReferenceException.
        /// </summary>
        private TreeNodeItem currentNode;
        /// <summary>
        /// System.Windows.Forms.Timer raises Tick through the message loop on the UI thread. Its
        /// handler therefore runs on the same thread as this control's other handlers, and a tick
        /// waits until the current handler returns. scrollTimer, expandTimer and tooltipTimer
        /// behave the same way, and each is null until created.
        /// </summary>
        private System.Windows.Forms.Timer slowClickTimer;
        private System.Windows.Forms.Border3DStyle borderStyle3D;
        private System.Windows.Forms.ButtonBorderStyle buttonBorder;
        /// <summary>
        /// Color is a struct whose default is Color.Empty, with IsEmpty true and all four
        /// components 0. It is not equal to Color.Transparent, so comparing a fresh colour field
        /// with Transparent gives false even though both have alpha 0.
        /// </summary>
        private System.Drawing.Color lineColor;
        private BorderInset borderPadding;
        private bool showRootLines;
        /// <summary>
        /// Size defaults to Size.Empty, which is 0 wide and 0 high. The separate int indentWidth
        /// also starts at 0 and has no link to this field, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private System.Drawing.Size indentSize;
        private BorderKind borderTheme;
        private System.Drawing.Color hoverColor;
        private DrawStyle boxDrawStyle;
        private System.Drawing.Color accentColor;
        /// <summary>
        /// This field and the other offset and scroll ints (topOffset, leftOffset, scrollX,
        /// scrollY, verticalDelta) start at 0. They are plain ints, so nothing ties them to the
        /// range or Value of horizontalScroll or verticalScroll.
        /// </summary>
        private int scrollOffset;
        private bool showCheckBoxes;
        private System.Drawing.Color disabledColor;
        private LineVisibilityMode boxVisibility;
        private bool allowDrop;
        /// <summary>
        /// Each Pen and Brush wraps a GDI+ handle and implements IDisposable, so it keeps that
        /// handle until Dispose or finalization. A pen or brush stores the colour it was built
        /// with. Assigning a new value to any Color field here therefore changes no pen or brush
        /// that already exists; only a newly built one shows the new colour.
        /// </summary>
        private System.Drawing.Pen linePen;
        private System.Drawing.Brush textBrush;
        private System.Drawing.Pen focusPen;
        private System.Drawing.Brush selectionBrush;
        private System.Drawing.Brush hoverBrush;
        private System.Drawing.Brush backBrush;
        private System.Drawing.Brush disabledBrush;
        private System.Drawing.Brush highlightBrush;
        private System.Drawing.Brush checkBrush;
        private System.Drawing.Brush dropBrush;
        private System.Drawing.Pen dropPen;
        private System.Drawing.Pen hotPen;
        /// <summary>
        /// Hashtable is non-generic: keys and values are object, value types are boxed, and every
        /// read needs a cast. The indexer returns null for a missing key instead of throwing, so a
        /// null result can mean either an absent key or a stored null; ContainsKey tells the two
        /// apart.
        /// </summary>
        private System.Collections.Hashtable nodeTable;
        private System.Drawing.Brush lineBrush;
        private System.Drawing.Pen borderPen;
        private System.Drawing.Pen selectPen;
        private System.Drawing.Brush gridBrush;
        private System.Drawing.Pen gridPen;
        private System.Drawing.Brush errorBrush;
        private System.Drawing.Brush labelBrush;
        private bool isAutoScroll;
        /// <summary>
        /// This private field is separate from Control.BackColor, so assigning it neither changes
        /// the base property nor raises BackColorChanged. In the same way, allowDrop is separate
        /// from Control.AllowDrop, isRightToLeft from Control.RightToLeft, and isDoubleBuffered
        /// from Control.DoubleBuffered.
        /// </summary>
        private System.Drawing.Color backColor;
        /// <summary>
        /// Starts at 0. An int row count worked out as a height divided by it, such as 120 /
        /// rowHeight, throws DivideByZeroException until it is set; with a value of 20 the same
        /// expression gives 6.
        /// </summary>
        private int rowHeight;
        private DrawStyle checkDrawStyle;
        private int topOffset;
        private int leftOffset;
        private System.Drawing.Color frameColor;
        private System.Drawing.Color shadowColor;
        private int visibleCount;
        private System.Drawing.Color textColor;
        private System.Drawing.Color borderColor;
        private CheckAppearance checkStyle;
        private System.Drawing.Color gridColor;
        private System.Drawing.Color focusColor;
        private ClickAction nodeClickAction;
        /// <summary>
        /// Rectangle is a struct that defaults to Rectangle.Empty: position (0,0), size 0 by 0.
        /// Contains requires x &gt;= X and x &lt; X + Width, so an empty rectangle contains no
        /// point, not even (0,0). previewBounds and clientBounds start the same way.
        /// </summary>
        private System.Drawing.Rectangle dropBounds;
        /// <summary>
        /// The NodeCollection fields selectedSet, focusedSet and hoverSet are null until created.
        /// Enumerating one before then throws NullReferenceException rather than producing an empty
        /// sequence.
        /// </summary>
        private NodeCollection selectedSet;
        private ArrowRenderer layoutMetrics;
        /// <summary>
        /// This field and the other index fields (dropIndex, anchorIndex, focusIndex, hoverIndex)
        /// start at 0, which is also the index of the first row. A value that was never assigned
        /// therefore looks exactly like row zero.
        /// </summary>
        private int lastIndex;
        /// <summary>
        /// ContextMenuStrip is a Component and implements IDisposable. The two menus held here are
        /// separate objects, and neither field is the base Control.ContextMenuStrip property.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip nodeMenu;
        private System.Windows.Forms.ContextMenuStrip emptyMenu;
        private System.Windows.Forms.Panel editPanel;
        private NodeCollection focusedSet;
        private ImageSource imageProvider;
        private int maxWidth;
        private int maxHeight;
        /// <summary>
        /// ArrayList stores its items as object, so each element read back needs a cast. Remove
        /// compares with Equals and takes out only the first match. For example, a node added twice
        /// is still present once after one Remove call.
        /// </summary>
        private System.Collections.ArrayList pendingNodes;
        private ClickAction doubleClickAction;
        private System.Windows.Forms.Timer scrollTimer;
        /// <summary>
        /// DragDropEffects is a flags enum that starts at None (0). Its values combine bitwise:
        /// Copy (1) | Move (2) gives 3. A test for one effect therefore needs a bitwise AND,
        /// because equality with Copy fails when the value is 3.
        /// </summary>
        private System.Windows.Forms.DragDropEffects dragEffect;
        private System.Windows.Forms.Timer expandTimer;
        private TreeNodeItem rootNode;
        private System.Drawing.Rectangle clientBounds;
        private bool isRightToLeft;
        private bool isSorted;
        private bool isCollapsing;
        private bool isExpanding;
        private TreeNodeItem selectedNode;
        /// <summary>
        /// Font is immutable and holds a GDI+ handle. Changing a style means building a new Font,
        /// for example new Font(labelFont, FontStyle.Bold), and each font made that way stays
        /// allocated until it is disposed. boldFont and italicFont are independent instances, not
        /// views of labelFont.
        /// </summary>
        private System.Drawing.Font labelFont;
        private int indentWidth;
        private System.Drawing.Size itemSize;
        private ScrollUnit scrollGranularity;
        private bool isScrollingV;
        private bool isEditable;
        private bool showToolTips;
        private bool isLoading;
        private System.Drawing.Color highlightColor;
        private GroupBorderMode groupBorder;
        private ClickAction groupClickAction;
        private NodeCollection hoverSet;
        private GroupColorSource groupColoring;
        private ClickAction groupDoubleClickAction;
        private bool isScrollingH;
        private int scrollX;
        private int scrollY;
        private System.Drawing.Font boldFont;
        private System.Drawing.Font italicFont;
        private int nodeCount;
        private System.Drawing.Color disabledTextColor;
        private GradientDirection labelFormat;
        private bool wordWrap;
        private GradientColorMode borderDrawer;
        private System.Drawing.Color hotTextColor;
        /// <summary>
        /// FontStyle is a flags enum whose zero value is Regular, so this field, editFontStyle,
        /// hotFontStyle and selectionFontStyle all start as Regular. Bold (1) | Italic (2) gives 3,
        /// and adding Underline (4) gives 7.
        /// </summary>
        private System.Drawing.FontStyle fontStyle;
        private System.Drawing.Color visitedColor;
        private bool isAnimating;
        private bool allowLabelEdit;
        private System.Drawing.Color linkColor;
        private bool hasFocusRect;
        private bool isPainting;
        private System.Drawing.Color separatorColor;
        private int columnCount;
        private GradientDirection headerFormat;
        private bool isDoubleBuffered;
        private GradientColorMode frameBorder;
        private System.Drawing.Color selectedTextColor;
        private System.Drawing.Color backgroundColor2;
        private int dividerWidth;
        private int dropIndex;
        private int anchorIndex;
        private int focusIndex;
        private System.Drawing.Color gradientColor;
        private bool isOverflowing;
        private ImageSource stateIcons;
        private System.Drawing.Color iconTint;
        private System.Drawing.FontStyle editFontStyle;
        private System.Drawing.Color dividerColor;
        private System.Drawing.Color marqueeColor;
        /// <summary>
        /// TextRenderingHint starts at SystemDefault, its zero value. A hint affects drawing only
        /// once it is assigned to a Graphics object's TextRenderingHint before text is drawn.
        /// labelRenderingHint is a separate field with its own value.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint textRenderingHint;
        private bool isLayoutSuspended;
        private bool isMouseDown;
        /// <summary>
        /// On a ScrollBar the highest Value the user can reach is Maximum - LargeChange + 1. With
        /// Minimum 0, Maximum 100 and LargeChange 10, dragging stops at 91, although code may still
        /// set Value as high as 100. The private scrollMin and scrollMax ints are not linked to
        /// either scroll bar's range.
        /// </summary>
        private System.Windows.Forms.HScrollBar horizontalScroll;
        private System.Drawing.Color indicatorColor;
        private System.Drawing.FontStyle hotFontStyle;
        private System.Drawing.Color rootLineColor;
        private TreeNodeItem anchorNode;
        /// <summary>
        /// Point is a struct that defaults to (0,0), which is also a real location at the control's
        /// top-left corner. An unassigned mouseLocation, lastMouseLocation or dragStartPoint
        /// therefore cannot be told apart from a point at that corner.
        /// </summary>
        private System.Drawing.Point mouseLocation;
        private ScrollBarVisibility scrollBarVisibility;
        private bool isKeyboardSearch;
        private bool isCheckBoxHot;
        private int pageSize;
        private int visibleTop;
        private int visibleBottom;
        private System.Windows.Forms.ImageList normalImages;
        /// <summary>
        /// This field is static, so one ImageList is shared by every NodeTreeView in the AppDomain.
        /// Assigning or disposing it from one control changes it for all of them, and it is not
        /// released together with any single instance.
        /// </summary>
        private static System.Windows.Forms.ImageList indicatorImages;
        private IndicatorMode clipboardSupport;
        private bool isCheckable;
        private System.Windows.Forms.Timer tooltipTimer;
        private System.Drawing.Rectangle previewBounds;
        private bool isHeaderVisible;
        private bool isHotTrackEnabled;
        private bool isSelectable;
        private bool isDirty;
        /// <summary>
        /// A TextBox is a full child control with its own window handle once created. It raises its
        /// own TextChanged, KeyDown and LostFocus events, which are separate from the delegate
        /// fields editTextChangedEvent, editKeyEvent and editBlurEvent declared below.
        /// </summary>
        private System.Windows.Forms.TextBox labelEditor;
        private TreeNodeItem parentNode;
        private TreeNodeItem firstVisibleNode;
        private System.Drawing.Color lineHighlightColor;
        private LineStyle keyProcessor;
        private LineVisibilityMode mouseDragTracker;
        private int scrollMin;
        private int scrollMax;
        private int nodeSpacing;
        private TreeNodeItem lastNode;
        private System.Drawing.Point dragStartPoint;
        private int clickCount;
        private int hoverIndex;
        private bool isEditing;
        /// <summary>
        /// imageMap and stateTable follow the same Hashtable rules as nodeTable. Add throws
        /// ArgumentException on a duplicate key, while assigning through the indexer silently
        /// overwrites the old value.
        /// </summary>
        private System.Collections.Hashtable imageMap;
        private bool isBusy;
        private bool isUpdating;
        private ImageSource iconProvider;
        private System.Drawing.Point lastMouseLocation;
        /// <summary>
        /// Starts null, not as an empty string, so reading Length or calling string methods on it
        /// throws until it is assigned. string.IsNullOrEmpty treats both states alike.
        /// </summary>
        private string searchText;
        private NodeCollection sortComparer;
        private bool isSortAscending;
        private System.Collections.Hashtable stateTable;
        private System.Drawing.Color activeColor;
        private System.Drawing.FontStyle selectionFontStyle;
        private System.Drawing.Color tooltipColor;
        private int maxDepth;
        private System.Drawing.Color dropLineColor;
        private TreeSelectionMode selectionMode;
        private bool isAccessible;
        private System.Drawing.Text.TextRenderingHint labelRenderingHint;
        /// <summary>
        /// viewOptions and defaultOptions share the type Ui.Controls.ControlPainter but are
        /// separate references, both null at first. Changing one affects the other only if both are
        /// set to the same object.
        /// </summary>
        private Ui.Controls.ControlPainter viewOptions;
        private Ui.Controls.ControlPainter defaultOptions;
        private ImageCache imageCache;
        private TreeNodeItem hotNode;
        private bool isLazyLoaded;
        private bool isReadOnly;
        private bool isInitialized;
        /// <summary>
        /// Like horizontalScroll, this is a child control. It shows nothing until it is created and
        /// added to this control's Controls collection.
        /// </summary>
        private System.Windows.Forms.VScrollBar verticalScroll;
        private int verticalDelta;
        private NodeViewMode viewControllers;
        private ScrollBarVisibility touchScrollSupport;
        /// <summary>
        /// Unlike the static indicatorImages, this ImageList belongs to one instance. normalImages
        /// and stateImageList each keep their own images and ImageSize.
        /// </summary>
        private System.Windows.Forms.ImageList stateImageList;

        /// <summary>
        /// DebuggerBrowsable(Never) hides this field from the debugger's variable windows, and the
        /// same applies to every delegate field below. A delegate field is null while no handler is
        /// attached. Raising it therefore needs a null check, or a copy into a local that is then
        /// checked; invoking an empty field directly throws NullReferenceException.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler beforeExpandEvent;

        /// <summary>
        /// Attached handlers combine into one multicast delegate. Invoking it calls the handlers in
        /// the order they were added, and if one throws, the handlers after it do not run.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler afterExpandEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler beforeCollapseEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler afterCollapseEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeLabelEditEventHandler beforeLabelEditEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler beforeSelectEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler focusChangedEvent;

        /// <summary>
        /// This private field does not store handlers for Control.Click, so handlers added through
        /// the base Click event are not in it. The same holds for doubleClickEvent, keyDownEvent,
        /// paintEvent, resizeEvent and the other fields named after Control events.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler clickEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler doubleClickEvent;

        /// <summary>
        /// primaryActionEvent, secondaryActionEvent, tertiaryActionEvent, quaternaryActionEvent and
        /// the later quinaryActionEvent all share NodeActionEventHandler. Each keeps its own
        /// independent handler list.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeActionEventHandler primaryActionEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeActionEventHandler secondaryActionEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler afterSelectEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeActionEventHandler tertiaryActionEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeLabelEditEventHandler afterLabelEditEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeActionEventHandler quaternaryActionEvent;

        /// <summary>
        /// This field is a plain System.EventHandler, so handlers receive only EventArgs and no key
        /// data. Control.KeyPress, by contrast, passes KeyPressEventArgs with KeyChar and Handled.
        /// keyUpEvent and keyDownEvent likewise carry no KeyCode.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler keyPressEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler keyUpEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler keyDownEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler mouseEnterEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler mouseLeaveEvent;

        /// <summary>
        /// Also a plain EventHandler, so handlers get no position, unlike Control.MouseMove, whose
        /// MouseEventArgs carries X, Y and Button. mouseWheelEvent likewise gives no Delta.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler mouseMoveEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler mouseWheelEvent;

        /// <summary>
        /// A plain EventHandler passes no Graphics object, whereas Control.Paint's PaintEventArgs
        /// supplies both Graphics and ClipRectangle.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler paintEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler resizeEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler scrollEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler layoutEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler invalidatedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler handleCreatedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler handleDestroyedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler enabledChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler visibleChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler fontChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler foreColorChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler backColorChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler textChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler dockChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler anchorChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler sizeChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler locationChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler paddingChangedEvent;

        /// <summary>
        /// DragEventArgs gives X and Y in screen coordinates, so a handler must convert them with
        /// PointToClient before testing them against rows in this control. The Effect a handler
        /// assigns is what the drag source receives back.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Windows.Forms.DragEventHandler dragEnterEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Windows.Forms.DragEventHandler dragOverEvent;

        /// <summary>
        /// A plain EventHandler, matching Control.DragLeave, which also gives no position because
        /// the pointer has already left the control.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler dragLeaveEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Windows.Forms.DragEventHandler dragDropEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler gotFocusEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler lostFocusEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler marginChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler tabIndexChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler bindingContextChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler cursorChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler imeModeChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler rightToLeftChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler styleChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler parentChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler doubleBufferChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler tabStopChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler causesValidationChangedEvent;

        /// <summary>
        /// Control.Validating passes CancelEventArgs so that a handler can keep focus from leaving.
        /// This field is a plain EventHandler, so its handlers have no Cancel flag to set.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler validatingEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler validatedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemDragStartEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeDragDropEventHandler itemDragEndEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeDragDropEventHandler itemDragOverEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler nodeActivatedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeDragDropEventHandler nodeDropEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler checkedChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler checkStateChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler selectionChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler scrollPositionChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler rowCountChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler columnWidthChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler headerClickEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler headerDragEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler sortChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler filterChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler groupChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler expandStateChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler collapseStateChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editStartedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editEndedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editCancelledEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editValidatedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editTextChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editKeyEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editFocusEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler editBlurEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemCheckedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemSelectedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemHoverEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemFocusEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemClickEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemDoubleClickEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemRightClickEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemDrawEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemResizeEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemMovedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemAddedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemRemovedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemSortedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemFilteredEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemGroupedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemCollapsedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemExpandedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemLoadedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemUnloadedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemEnabledEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemDisabledEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemHiddenEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemShownEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemLockedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler itemUnlockedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeLabelEditEventHandler labelEditEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler labelClickEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler labelTextChangedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler labelLinkClickEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler labelHoverEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler labelLeaveEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler labelFocusEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler labelBlurEvent;

        /// <summary>
        /// Like the others, this is a delegate field: it holds attached
        /// NodeExpandingEventHandler handlers, and it is null until a
        /// handler is attached.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeExpandingEventHandler nodeExpandingEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeDragDropEventHandler nodeDragMoveEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeDragDropEventHandler nodeDragLeaveEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeEventHandler nodeFocusEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeDragDropEventHandler nodeDragEndEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeBeforeCheckEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeAfterCheckEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeBeforeSortEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeAfterSortEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeBeforeFilterEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeAfterFilterEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeBeforeGroupEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler nodeAfterGroupEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeActionEventHandler quinaryActionEvent;

        /// <summary>
        /// One CancelEventArgs object is passed to every handler in the chain, so each handler sees
        /// Cancel as the previous handler left it. After the call, the value is whatever the last
        /// handler set. For example, if the first handler sets true and the second sets false, the
        /// result is false.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.ComponentModel.CancelEventHandler closingEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler closedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler loadEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler shownEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler hiddenEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler activatedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler deactivatedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler formClosedEvent;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler formShownEvent;

        private bool isLayoutPending;
        /// <summary>
        /// A float that starts at 0f, not 1f, so any size scaled by it comes out as 0 until it is
        /// set. For example, 16 * zoomFactor gives 0 at first, and 24 once zoomFactor is 1.5f.
        /// </summary>
        private float zoomFactor;

        /// <summary>
        /// Holds a NodeTreeView.NodeSelectedHandler, a type nested in this class, and is null at first. Like
        /// the delegate fields, it is hidden from the debugger's variable windows, while the fields
        /// without the attribute stay listed there.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NodeTreeView.NodeSelectedHandler nodeSelectedEvent;
    }
}
