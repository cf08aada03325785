/*
 * Hosts pages in groups of tabs inside a Windows Forms UserControl, and exposes appearance,
 * caption and shortcut settings as designer properties. Many of the appearance setters compare the
 * new value with the stored one and call Invalidate, so the control repaints only on a real
 * change. Saved layouts arrive as a byte array, Base64 text or a file, and each is wrapped in a
 * stream for LoadLayoutFromStream. That method positions an XmlTextReader on the first element and
 * hands it to ReadLayoutXml, which first removes every current page. Saving runs the other way:
 * file, then stream, then an XmlTextWriter, then WriteLayoutXml. Public events are raised through
 * virtual On... methods that check for subscribers, and the external drag checks decide from those
 * subscriptions whether a drop is accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace App.Controls
{
    [ToolboxBitmap(typeof(TabbedGroupsControl))]
    public partial class TabbedGroupsControl : UserControl, ISupportInitialize
    {
        private Timer dragTimer;

        private TabGroupLeaf selectedLeaf;

        /// <summary>
        /// The group a layout being loaded marks as selected; the strips that take the focus while
        /// it loads change selectedLeaf.
        /// </summary>
        private TabGroupLeaf loadedLeaf;

        private TabbedPage activePage;

        /// <summary>
        /// Starts true, and AllowReorder reports this value.
        /// </summary>
        private bool allowReorder = true;

        /// <summary>
        /// Starts true, matching the DefaultValue(true) on ShowTabIcons, so the designer writes
        /// nothing for it while it is unchanged.
        /// </summary>
        private bool showTabIcons = true;

        /// <summary>
        /// Starts true, matching the DefaultValue(true) on ShowDropShadow.
        /// </summary>
        private bool showDropShadow = true;

        /// <summary>
        /// Menu caption. The ampersand marks the following letter, C, as the mnemonic, and the
        /// initial text equals the DefaultValue on CloseText, so the designer does not persist it
        /// unless it is edited.
        /// </summary>
        private string closeText = "&Close";

        /// <summary>
        /// Has no initializer, so it holds Keys.None (zero) until CloseKey is assigned.
        /// </summary>
        private Keys closeKey;

        private bool initializing;

        /// <summary>
        /// Has no initializer; InitializeControl starts it at All, its DefaultValue. It is written
        /// through the SelectionMode setter, which SelectPagesByFlags also uses.
        /// </summary>
        private SelectionFlags selectionMode;

        /// <summary>
        /// Starts at 0, which is also the DefaultValue on MinGroupWidth.
        /// </summary>
        private int minGroupWidth = 0;

        /// <summary>
        /// Starts at 0, matching the DefaultValue on MinGroupHeight.
        /// </summary>
        private int minGroupHeight = 0;

        /// <summary>
        /// Starts true. The AllowFloating setter writes it only when the value differs and does not
        /// trigger a repaint.
        /// </summary>
        private bool allowFloating = true;

        /// <summary>
        /// Read and written through DisplayMode, whose setter repaints the control and its children
        /// when the mode changes.
        /// </summary>
        private TabDisplayMode displayMode;

        /// <summary>
        /// Null until HostType is assigned. It is stored as given, with no check on the type.
        /// </summary>
        private Type hostType;

        private bool dirty;

        private App.Skins.VisualStyle style;

        /// <summary>
        /// Holds the value reported by the Shape property.
        /// </summary>
        private App.Theming.TabShape shape;

        /// <summary>
        /// Selects how '&amp;' mnemonics in drawn text are treated. It is changed through
        /// HotkeyPrefix, which repaints on change.
        /// </summary>
        private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.Show;

        /// <summary>
        /// One of three separate render styles, along with groupRenderStyle and pageRenderStyle.
        /// Each has its own property, and each property repaints the whole control tree when its
        /// value changes.
        /// </summary>
        private TabRenderStyle renderStyle;

        private TabRenderStyle groupRenderStyle;

        private TabRenderStyle pageRenderStyle;

        private bool showCloseButtons = false;

        /// <summary>
        /// Holds a reference to a shared ImageList, not a copy of it. TabImages compares
        /// references, so assigning the same list again does not repaint.
        /// </summary>
        private ImageList tabImages;

        /// <summary>
        /// Set by CanSplit: true when the selected group has a second page to split off.
        /// </summary>
        private bool canSplit;

        /// <summary>
        /// Starts false. ShowTabStrip stores any assigned value directly, without comparing, and
        /// true shows the tab headers of every group whatever DisplayMode says.
        /// </summary>
        private bool showTabStrip = false;

        /// <summary>
        /// The three group colour schemes start at the values named in their DefaultValue
        /// attributes: SoftWhite, DarkEnhanced and SoftEnhanced.
        /// </summary>
        private GroupColorScheme groupColors = GroupColorScheme.SoftWhite;

        private GroupColorScheme activeGroupColors = GroupColorScheme.DarkEnhanced;

        private GroupColorScheme softGroupColors = GroupColorScheme.SoftEnhanced;

        /// <summary>
        /// Caption with an ampersand mnemonic on N. Like the other captions, it equals its
        /// property's DefaultValue, so only edited captions are persisted.
        /// </summary>
        private string moveNextText = "Move to &Next Tab Group";

        /// <summary>
        /// Built by OR-ing the Control and Shift modifier flags with the F6 key code into one Keys
        /// value, which is how Windows Forms represents a key chord.
        /// </summary>
        private Keys moveNextKey = Keys.Control | Keys.Shift | Keys.F6;

        private string movePreviousText = "Move to &Previous Tab Group";

        /// <summary>
        /// The Control flag OR-ed with F6. It differs from moveNextKey only by the absent Shift
        /// flag.
        /// </summary>
        private Keys movePreviousKey = Keys.Control | Keys.F6;

        /// <summary>
        /// Caption for the horizontal split command, with the mnemonic on H.
        /// </summary>
        private string newHorizontalText = "New &Horizontal Tab Group";

        /// <summary>
        /// Caption for the vertical split command, with the mnemonic on V.
        /// </summary>
        private string newVerticalText = "New &Vertical Tab Group";

        private int suspendCount;

        /// <summary>
        /// Has no initializer, so it holds the zero value of TabColorScheme until TabColors is set.
        /// </summary>
        private TabColorScheme tabColors;

        private TabColorScheme activeTabColors;

        private TabColorScheme softTabColors;

        /// <summary>
        /// Starts false. ShowProminent assigns it without comparing and without repainting.
        /// </summary>
        private bool showProminent = false;

        /// <summary>
        /// Starts as black. TabBackColor stores new colours and passes them to the tab strips, which
        /// paint the band behind owner-drawn tabs with it.
        /// </summary>
        private Color tabBackColor = Color.Black;

        private bool allowDetach = true;

        /// <summary>
        /// Starts as black, and TabForeColor likewise passes its colours to the tab strips.
        /// </summary>
        private Color tabForeColor = Color.Black;

        private TabGroupLeaf prominentLeaf;

        /// <summary>
        /// Caption with the mnemonic on m, read and written through ProminentText.
        /// </summary>
        private string prominentText = "Pro&minent";

        /// <summary>
        /// Starts false, matching the DefaultValue(false) on AllowRebalance.
        /// </summary>
        private bool allowRebalance = false;

        /// <summary>
        /// The Shift flag combined with F10. The same base key appears in newKey without a modifier
        /// and in previousKey with Control and Shift, so the three chords differ only by their
        /// modifiers.
        /// </summary>
        private Keys rebalanceKey = Keys.Shift | Keys.F10;

        private string rebalanceText = "&Rebalance";

        /// <summary>
        /// The bare F10 key, with no modifier flags.
        /// </summary>
        private Keys newKey = Keys.F10;

        /// <summary>
        /// Starts as black. BorderColor outlines each owner-drawn tab.
        /// </summary>
        private Color borderColor = Color.Black;

        private bool allowResize = false;

        /// <summary>
        /// Starts at -1, which equals the DefaultValue(-1) on DragThreshold, so the designer
        /// persists it only when it is set to another number.
        /// </summary>
        private int dragThreshold = -1;

        private TabGroupStack activeStack;

        /// <summary>
        /// Starts true, matching the DefaultValue(true) on UseHorizontal.
        /// </summary>
        private bool useHorizontal = true;

        /// <summary>
        /// The Control flag combined with the Z key.
        /// </summary>
        private Keys nextKey = Keys.Control | Keys.Z;

        /// <summary>
        /// Control and Shift combined with F10.
        /// </summary>
        private Keys previousKey = Keys.Control | Keys.Shift | Keys.F10;

        /// <summary>
        /// Changed through ThemeStyle, which repaints the control and its children when the style
        /// differs.
        /// </summary>
        private App.Skins.VisualStyle themeStyle;

        private int resizeWidth;

        private int resizeHeight;

        private Timer animationTimer = null;

        /// <summary>
        /// Field initializers run during construction, so these three timestamps start at the
        /// moment the control instance is created.
        /// </summary>
        private DateTime lastClick = DateTime.Now;

        private DateTime lastResize = DateTime.Now;

        private DateTime lastUpdate = DateTime.Now;

        /// <summary>
        /// Changing it through Orientation both repaints and raises ActiveLeafChanged.
        /// </summary>
        private Orientation orientation;

        private TabGroupStack rootStack;

        private bool resizing;

        private bool locked;

        private ContextMenuStrip pageMenu;

        private byte[] snapshot;

        private byte[] savedState;

        private TabbedPage dragPage;

        private int dragIndex;

        private Point dragStart;

        private readonly List<TabbedPage> detachedPages = new List<TabbedPage>();

        /// <summary>
        /// Raised by OnActiveLeafChanged, with this control as the sender. The Orientation setter
        /// triggers it.
        /// </summary>
        public event EventHandler ActiveLeafChanged;

        /// <summary>
        /// Raised by OnDirtyChanged, with this control as the sender.
        /// </summary>
        public event EventHandler DirtyChanged;

        /// <summary>
        /// allow is passed by reference so a handler can accept the drag by setting it to true.
        /// With several subscribers, each handler sees the value left by the previous one, and the
        /// caller reads the final value.
        /// </summary>
        public delegate void ExternalDragHandler(TabGroupLeaf tgl, TabStrip tc, DragEventArgs e, ref bool allow);
        /// <summary>
        /// AllowExternalDragEnter consults this first. A true result from its handlers accepts the
        /// drag before the drop subscriptions are considered.
        /// </summary>
        public event ExternalDragHandler ExternalDragEnter;

        /// <summary>
        /// AllowExternalDragOver returns whatever its handlers leave in allow. Without subscribers
        /// the result is false.
        /// </summary>
        public event ExternalDragHandler ExternalDragOver;

        /// <summary>
        /// OnExternalDrop passes a null DragEventArgs, so handlers must not assume e is set.
        /// </summary>
        public delegate void ExternalDropHandler(TabGroupLeaf tgl, TabStrip tc, DropData dp, DragEventArgs e);
        /// <summary>
        /// Having any subscriber here makes AllowExternalDragEnter accept every external drag that
        /// its own handlers did not accept, whatever the data contains.
        /// </summary>
        public event ExternalDropHandler ExternalDrop;

        /// <summary>
        /// Receives the unprocessed DragEventArgs, unlike the other drop handlers.
        /// </summary>
        public delegate void ExternalDropRawHandler(TabGroupLeaf tgl, TabStrip tc, DragEventArgs rawData);
        /// <summary>
        /// Having any subscriber here also makes AllowExternalDragEnter accept the drag
        /// unconditionally.
        /// </summary>
        public event ExternalDropRawHandler ExternalDropRaw;

        /// <summary>
        /// OnExternalDropType passes a null DragEventArgs.
        /// </summary>
        public delegate void ExternalDropTypeHandler(TabGroupLeaf tgl, TabStrip tc, object data, DragEventArgs e);
        /// <summary>
        /// Subscribing to this alone accepts a drag in AllowExternalDragEnter only when the dragged
        /// data carries a DropData object.
        /// </summary>
        public event ExternalDropTypeHandler ExternalDropType;

        /// <summary>
        /// Receives the reader in use, so a handler reads from its current position and moves it
        /// forward.
        /// </summary>
        public delegate void GlobalLoadingHandler(System.Xml.XmlTextReader xmlIn);
        public event GlobalLoadingHandler GlobalLoading;

        /// <summary>
        /// Receives the writer in use, so anything a handler writes becomes part of the same XML
        /// document.
        /// </summary>
        public delegate void GlobalSavingHandler(System.Xml.XmlTextWriter xmlOut);
        public event GlobalSavingHandler GlobalSaving;

        public delegate void PageChangeHandler(TabbedPage tp);
        public event PageChangeHandler PageChanged;

        /// <summary>
        /// One signature serves both PageCloseRequested and PageClosed, and both receive the same
        /// kind of PageCloseEventArgs.
        /// </summary>
        public delegate void PageCloseRequestHandler(PageCloseEventArgs e);
        public event PageCloseRequestHandler PageCloseRequested;

        public event PageCloseRequestHandler PageClosed;

        public delegate void PageContextMenuHandler(PageContextMenuEventArgs e);
        public event PageContextMenuHandler PageContextMenu;

        public delegate void PageLoadingHandler(PageLoadingEventArgs args);
        public event PageLoadingHandler PageLoading;

        public delegate void PageSavingHandler(PageSavingEventArgs args);
        public event PageSavingHandler PageSaving;

        public event EventHandler ProminentLeafChanged;

        public delegate void ResizeFinishedHandler(TabGroupStack tgs);
        public event ResizeFinishedHandler ResizeFinish;

        /// <summary>
        /// Returns whether the resize may start. With several subscribers, a multicast delegate
        /// yields only the last handler's result, so earlier refusals are overwritten.
        /// </summary>
        public delegate bool ResizeStartHandler(TabGroupStack tgs);
        /// <summary>
        /// OnResizeStart returns true when nothing is subscribed, so resizing is allowed by
        /// default.
        /// </summary>
        public event ResizeStartHandler ResizeStart;

        public delegate void TabControlCreatedHandler(TabStrip tc);
        public event TabControlCreatedHandler TabControlCreated;

        public delegate void TabControlRemovedHandler(TabStrip tc);
        public event TabControlRemovedHandler TabControlRemoved;

        /// <summary>
        /// Lets a subscriber supply a Type. OnTabControlType returns null when no one answers.
        /// </summary>
        public delegate Type TabControlTypeHandler();
        public event TabControlTypeHandler TabControlType;

        [Category("TabbedGroups")]
        public TabGroupLeaf SelectedLeaf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectedLeaf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (selectedLeaf != value)
                {
                    selectedLeaf = value;
                    activeStack = value == null ? null : value.ParentStack;
                    ApplyStyle();
                    OnActiveLeafChanged(EventArgs.Empty);
                    CheckActivePage();
                }
            }
        }

        [Category("TabbedGroups")]
        public TabbedPage ActivePage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectedLeaf == null ? null : selectedLeaf.TabStrip.SelectedTab as TabbedPage;
            }
        }

        [Category("TabbedGroups")]
        public bool AllowReorder
        {
            // NoInlining stops the JIT from inlining this accessor, so it always runs as its own
            // call. The same attribute appears on every member here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return allowReorder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                allowReorder = value;
            }
        }

        [DefaultValue(true)]
        [Category("TabbedGroups")]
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
                if (showTabIcons != value)
                {
                    showTabIcons = value;
                    ApplyStyle();
                }
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(true)]
        public bool ShowDropShadow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showDropShadow;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (showDropShadow != value)
                {
                    showDropShadow = value;
                    ApplyStyle();
                }
            }
        }

        /// <summary>
        /// Localizable(true) makes the designer write this caption into per-culture resources
        /// instead of plain code.
        /// </summary>
        [DefaultValue("&Close")]
        [Category("Text String")]
        [Localizable(true)]
        public string CloseText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return closeText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                closeText = value;
            }
        }

        /// <summary>
        /// The Shortcuts category groups all key properties together in the property grid.
        /// </summary>
        [Category("Shortcuts")]
        public Keys CloseKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return closeKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                closeKey = value;
            }
        }

        /// <summary>
        /// The attribute names All as the default, and the designer compares against it when
        /// deciding whether to persist the value.
        /// </summary>
        [Category("TabbedGroups")]
        [DefaultValue(typeof(SelectionFlags), "All")]
        public SelectionFlags SelectionMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectionMode;
            }
            // Equal values return early, so repeated assignments from SelectPagesByFlags or
            // ResetSelection cause no repaint.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (selectionMode != value)
                {
                    selectionMode = value;
                    // Passing true invalidates child controls as well, so every hosted tab strip
                    // is redrawn, not only this control's own surface.
                    Invalidate(true);
                }
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(0)]
        public int MinGroupWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minGroupWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (minGroupWidth != value)
                {
                    minGroupWidth = value;
                    ReflowTabs();
                }
            }
        }

        [DefaultValue(0)]
        [Category("TabbedGroups")]
        public int MinGroupHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minGroupHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (minGroupHeight != value)
                {
                    minGroupHeight = value;
                    ReflowTabs();
                }
            }
        }

        [Category("TabbedGroups")]
        public bool AllowFloating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return allowFloating;
            }
            // Writes only on change and does nothing else; no repaint or event follows.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (allowFloating != value)
                {
                    allowFloating = value;
                }
            }
        }

        [DefaultValue(typeof(TabDisplayMode), "ShowAll")]
        [Category("TabbedGroups")]
        public TabDisplayMode DisplayMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return displayMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Compares before assigning, so setting the current mode again does not repaint
                // anything.
                if (displayMode != value)
                {
                    displayMode = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        /// <summary>
        /// The (string)null cast selects one DefaultValueAttribute constructor, because a bare null
        /// would match several overloads. Browsable(false) hides the property from the property
        /// grid.
        /// </summary>
        [DefaultValue((string)null)]
        [Browsable(false)]
        public Type HostType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hostType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hostType = value;
            }
        }

        [DefaultValue(typeof(App.Theming.TabShape), "Squares")]
        [Category("TabbedGroups")]
        public App.Theming.TabShape Shape
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return shape;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (shape != value)
                {
                    shape = value;
                    ApplyStyle();
                }
            }
        }

        /// <summary>
        /// HotkeyPrefix from System.Drawing.Text decides whether an '&amp;' in drawn text
        /// underlines the next letter, shows as text or is hidden. A change repaints the control
        /// tree.
        /// </summary>
        [DefaultValue(typeof(HotkeyPrefix), "Show")]
        [Category("TabbedGroups")]
        public HotkeyPrefix HotkeyPrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hotkeyPrefix;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a different value reaches the assignment and the Invalidate(true) call.
                if (hotkeyPrefix != value)
                {
                    hotkeyPrefix = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        [DefaultValue(typeof(TabRenderStyle), "Standard")]
        [Category("TabbedGroups")]
        public TabRenderStyle RenderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return renderStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same compare-then-repaint pattern as the other style setters: an equal value
                // leaves the field and the display untouched.
                if (renderStyle != value)
                {
                    renderStyle = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        [DefaultValue(typeof(TabRenderStyle), "EnhancedDark")]
        [Category("TabbedGroups")]
        public TabRenderStyle GroupRenderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return groupRenderStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (groupRenderStyle != value)
                {
                    groupRenderStyle = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(typeof(TabRenderStyle), "Enhanced")]
        public TabRenderStyle PageRenderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pageRenderStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (pageRenderStyle != value)
                {
                    pageRenderStyle = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        [DefaultValue(false)]
        [Category("TabbedGroups")]
        public bool ShowCloseButtons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showCloseButtons;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (showCloseButtons != value)
                {
                    showCloseButtons = value;
                    ApplyStyle();
                }
            }
        }

        /// <summary>
        /// Compares references, so a different ImageList with the same images still counts as a
        /// change and repaints.
        /// </summary>
        [Category("TabbedGroups")]
        public ImageList TabImages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tabImages;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (tabImages != value)
                {
                    tabImages = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        /// <summary>
        /// An internal method rather than a property. A split needs an unlocked layout and a
        /// selected group with at least two pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CanSplit()
        {
            canSplit = !locked && selectedLeaf != null && selectedLeaf.TabStrip.TabCount > 1;
            return canSplit;
        }

        /// <summary>
        /// Stores any value without comparing and passes it to the tab strips.
        /// </summary>
        [DefaultValue(false)]
        [Category("TabbedGroups")]
        public bool ShowTabStrip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showTabStrip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                showTabStrip = value;
                ApplyStyle();
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(typeof(GroupColorScheme), "SoftWhite")]
        public GroupColorScheme GroupColors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return groupColors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // On a change, repaints children too, because group colours affect the hosted
                // strips.
                if (groupColors != value)
                {
                    groupColors = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(typeof(GroupColorScheme), "DarkEnhanced")]
        public GroupColorScheme ActiveGroupColors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return activeGroupColors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (activeGroupColors != value)
                {
                    activeGroupColors = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        [DefaultValue(typeof(GroupColorScheme), "SoftEnhanced")]
        [Category("TabbedGroups")]
        public GroupColorScheme SoftGroupColors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return softGroupColors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (softGroupColors != value)
                {
                    softGroupColors = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        /// <summary>
        /// The DefaultValue repeats the field initializer exactly, which keeps an unchanged caption
        /// out of designer output.
        /// </summary>
        [DefaultValue("Move to &Next Tab Group")]
        [Localizable(true)]
        [Category("Text String")]
        public string MoveNextText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return moveNextText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                moveNextText = value;
            }
        }

        /// <summary>
        /// Has no DefaultValue attribute, so the designer cannot treat any Keys value as the
        /// default when deciding what to persist.
        /// </summary>
        [Category("Shortcuts")]
        public Keys MoveNextKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return moveNextKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                moveNextKey = value;
            }
        }

        [DefaultValue("Move to &Previous Tab Group")]
        [Localizable(true)]
        [Category("Text String")]
        public string MovePreviousText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return movePreviousText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                movePreviousText = value;
            }
        }

        [Category("Shortcuts")]
        public Keys MovePreviousKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return movePreviousKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                movePreviousKey = value;
            }
        }

        [Localizable(true)]
        [Category("Text String")]
        [DefaultValue("New &Horizontal Tab Group")]
        public string NewHorizontalText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return newHorizontalText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                newHorizontalText = value;
            }
        }

        [Localizable(true)]
        [Category("Text String")]
        [DefaultValue("New &Vertical Tab Group")]
        public string NewVerticalText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return newVerticalText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                newVerticalText = value;
            }
        }

        /// <summary>
        /// The DefaultValue is "SoftWhite", while the field starts at the enum's zero value.
        /// </summary>
        [DefaultValue(typeof(TabColorScheme), "SoftWhite")]
        [Category("TabbedGroups")]
        public TabColorScheme TabColors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tabColors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (tabColors != value)
                {
                    tabColors = value;
                    // Calls Invalidate() without true, so only this control's own surface is
                    // invalidated; ApplyStyle repaints the strips. The two other tab
                    // colour setters do the same.
                    Invalidate();
                    ApplyStyle();
                }
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(typeof(TabColorScheme), "DarkEnhanced")]
        public TabColorScheme ActiveTabColors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return activeTabColors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (activeTabColors != value)
                {
                    activeTabColors = value;
                    Invalidate();
                    ApplyStyle();
                }
            }
        }

        [DefaultValue(typeof(TabColorScheme), "SoftEnhanced")]
        [Category("TabbedGroups")]
        public TabColorScheme SoftTabColors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return softTabColors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (softTabColors != value)
                {
                    softTabColors = value;
                    Invalidate();
                    ApplyStyle();
                }
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(false)]
        public bool ShowProminent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showProminent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                showProminent = value;
            }
        }

        /// <summary>
        /// Stores the colour and passes it to the tab strips, which repaint.
        /// </summary>
        [Category("TabbedGroups")]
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
                ApplyStyle();
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(true)]
        public bool AllowDetach
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return allowDetach;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                allowDetach = value;
            }
        }

        [Category("TabbedGroups")]
        public Color TabForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tabForeColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tabForeColor = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// Browsable(false) keeps the property out of the property grid, but it stays public to
        /// code.
        /// </summary>
        [Browsable(false)]
        public TabGroupLeaf ProminentLeaf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return prominentLeaf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (prominentLeaf != value)
                {
                    prominentLeaf = value;
                    if (showProminent && value != null)
                    {
                        SetShare(value, true);
                    }
                    OnProminentLeafChanged(EventArgs.Empty);
                }
            }
        }

        [DefaultValue("Pro&minent")]
        [Localizable(true)]
        [Category("Text String")]
        public string ProminentText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return prominentText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                prominentText = value;
            }
        }

        [DefaultValue(false)]
        [Category("TabbedGroups")]
        public bool AllowRebalance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return allowRebalance;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes only on change. Nothing is repainted, since this flag affects no drawing
                // here.
                if (allowRebalance != value)
                {
                    allowRebalance = value;
                }
            }
        }

        [Category("Shortcuts")]
        public Keys RebalanceKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return rebalanceKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                rebalanceKey = value;
            }
        }

        [Localizable(true)]
        [Category("Text String")]
        [DefaultValue("&Rebalance")]
        public string RebalanceText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return rebalanceText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                rebalanceText = value;
            }
        }

        [Category("Shortcuts")]
        public Keys NewKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return newKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                newKey = value;
            }
        }

        [Category("TabbedGroups")]
        public Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return borderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                borderColor = value;
                ApplyStyle();
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(false)]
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
                // Same guarded write as AllowRebalance, with no repaint.
                if (allowResize != value)
                {
                    allowResize = value;
                }
            }
        }

        /// <summary>
        /// The -1 default matches the field initializer. Any int, negative or not, passes through
        /// the setter unchecked.
        /// </summary>
        [DefaultValue(-1)]
        [Category("TabbedGroups")]
        public int DragThreshold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dragThreshold;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (dragThreshold != value)
                {
                    dragThreshold = value;
                }
            }
        }

        [DefaultValue(typeof(Orientation), "Horizontal")]
        [Category("TabbedGroups")]
        public Orientation Orientation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return orientation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // On a change, the setter repaints and then notifies listeners, in that order.
                if (orientation != value)
                {
                    orientation = value;
                    Invalidate(true);
                    rootStack.Horizontal = value == Orientation.Horizontal;
                    rootStack.Reflow();
                    // Sizes follow the old direction; the groups share the new one evenly.
                    RebalanceGroups();
                    // Raised after the field is updated, so a handler that reads Orientation
                    // already sees the new value. Invalidate only queues the repaint, so painting
                    // happens later on the message loop.
                    OnActiveLeafChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        public TabGroupStack ActiveStack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return activeStack;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                activeStack = value;
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(true)]
        public bool UseHorizontal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return useHorizontal;
            }
            // Assigns unconditionally and does not repaint.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                useHorizontal = value;
            }
        }

        [Category("Shortcuts")]
        public Keys NextKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nextKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                nextKey = value;
            }
        }

        [Category("Shortcuts")]
        public Keys PreviousKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return previousKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                previousKey = value;
            }
        }

        [Category("TabbedGroups")]
        [DefaultValue(typeof(App.Skins.VisualStyle), "Office2007Blue")]
        public App.Skins.VisualStyle ThemeStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return themeStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Guarded like the other style setters, so reassigning the current theme costs
                // nothing.
                if (themeStyle != value)
                {
                    themeStyle = value;
                    Invalidate(true);
                    ApplyStyle();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabbedGroupsControl()
        {
            InitializeControl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabbedGroupsControl(App.Skins.VisualStyle style)
        {
            this.style = style;
            themeStyle = style;
            InitializeControl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeControl()
        {
            initializing = true;
            selectionMode = SelectionFlags.All;
            groupRenderStyle = TabRenderStyle.EnhancedDark;
            pageRenderStyle = TabRenderStyle.Enhanced;
            activeTabColors = TabColorScheme.DarkEnhanced;
            softTabColors = TabColorScheme.SoftEnhanced;
            animationTimer = new Timer();
            animationTimer.Interval = 20;
            animationTimer.Tick += HandleTimerTick;
            Load += HandleLoad;
            Enter += HandleFocusChange;
            Leave += HandleFocusChange;
            InitializeLayout();
            initializing = false;
            ApplyStyle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStackNotify(TabNotification.NotifyCode code)
        {
            if (code == TabNotification.NotifyCode.LayoutChanged && !initializing)
            {
                SetDirty(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeLayout()
        {
            rootStack = NewStack(orientation == Orientation.Horizontal);
            rootStack.Dock = DockStyle.Fill;
            Controls.Add(rootStack);
            SelectedLeaf = AddLeaf(rootStack, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasContent(TabGroupStack stack, bool recurse)
        {
            foreach (Control item in stack.Items)
            {
                if (item is TabGroupLeaf ? ((TabGroupLeaf)item).Pages.Count > 0 : recurse && HasContent((TabGroupStack)item, true))
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TabGroupLeaf FindLeaf(TabGroupStack stack, bool recurse)
        {
            foreach (Control item in stack.Items)
            {
                TabGroupLeaf tgl = item is TabGroupLeaf ? (TabGroupLeaf)item : recurse ? FindLeaf((TabGroupStack)item, true) : null;
                if (tgl != null)
                {
                    return tgl;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TabGroupLeaf FindNotifiedLeaf(TabGroupStack stack, TabNotification notification, bool recurse)
        {
            // The selected group when it lies in the stack, otherwise the stack's first group.
            for (Control c = selectedLeaf; c != null; c = c.Parent as TabGroupStack)
            {
                if (c == stack)
                {
                    return selectedLeaf;
                }
            }
            return FindLeaf(stack, recurse);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetGroupWidth(int width)
        {
            if (selectedLeaf != null && selectedLeaf.ParentStack != null)
            {
                selectedLeaf.ParentStack.SetSize(selectedLeaf, width);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ActivateNextGroup()
        {
            if (selectedLeaf != null)
            {
                SelectedLeaf = GetNextLeaf(selectedLeaf) ?? GetFirstLeaf();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReflowTabs()
        {
            foreach (Control c in AllNodes())
            {
                if (c is TabGroupStack)
                {
                    ((TabGroupStack)c).Reflow();
                }
            }
            if (showProminent && prominentLeaf != null)
            {
                SetShare(prominentLeaf, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessNewCommand()
        {
            if (useHorizontal)
            {
                SplitHorizontal();
            }
            else
            {
                SplitVertical();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessRebalanceCommand()
        {
            RebalanceGroups();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanProcessNew()
        {
            return CanSplit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanProcessRebalance()
        {
            return allowRebalance && GetAllLeaves().Count > 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return ProcessShortcut(keyData) || base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Forwards to UserControl.Dispose so the base class releases child controls and the window
        /// handle, whether disposing is true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && animationTimer != null)
            {
                animationTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldShowCloseButton()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldRenderBorder()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldAutoHide()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldCloseOnMiddleClick()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldPaintBackground()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldDrawFocus()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldLayoutOnResize()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldNotifyChanges()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldAnimateTabs()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldRestoreState()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldSkipHidden()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldPersistLayout()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ShouldConfirmClose()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ApplyStyle()
        {
            BroadcastNotify(new TabNotification(TabNotification.NotifyCode.StyleChanged));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReloadState()
        {
            if (ShouldRestoreState())
            {
                RestoreState();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ProcessShortcut(Keys keys)
        {
            if (keys == Keys.None)
            {
                return false;
            }
            if (keys == closeKey)
            {
                TryRemovePage(ActivePage);
            }
            else if (keys == moveNextKey)
            {
                MoveToNextGroup();
            }
            else if (keys == movePreviousKey)
            {
                MoveToPreviousGroup();
            }
            else if (keys == newKey && CanProcessNew())
            {
                ProcessNewCommand();
            }
            else if (keys == rebalanceKey && CanProcessRebalance())
            {
                ProcessRebalanceCommand();
            }
            else if (keys == nextKey)
            {
                FocusNextPage();
            }
            else if (keys == previousKey)
            {
                FocusPreviousPage();
            }
            else
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NotifyTabs(TabNotification notification, bool recurse)
        {
            if (recurse)
            {
                BroadcastNotify(notification);
            }
            else if (rootStack != null && FindNotifiedLeaf(rootStack, notification, true) != null)
            {
                FindNotifiedLeaf(rootStack, notification, true).Notify(notification);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyVisualStyle(App.Skins.VisualStyle visualStyle)
        {
            ThemeStyle = visualStyle;
            ApplyStyle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyStack(TabGroupStack stack, TabNotification notification)
        {
            foreach (Control item in stack.Items)
            {
                if (item is TabGroupLeaf)
                {
                    ((TabGroupLeaf)item).Notify(notification);
                }
                else
                {
                    NotifyStack((TabGroupStack)item, notification);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BroadcastNotify(TabNotification notification)
        {
            if (rootStack != null && !initializing)
            {
                NotifyStack(rootStack, notification);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CollapseStack(TabGroupStack stack)
        {
            TabGroupStack parent = stack.ParentStack;
            if (stack.Items.Count == 1 && stack.Items[0] is TabGroupStack)
            {
                // A stack holding one stack takes over its items and direction.
                TabGroupStack child = (TabGroupStack)stack.Items[0];
                stack.Horizontal = child.Horizontal;
                stack.Items.Clear();
                stack.Items.AddRange(child.Items);
                child.Items.Clear();
                stack.Reflow();
                child.Dispose();
            }
            else if (stack.Items.Count < 2 && parent != null)
            {
                // An empty stack goes away, and a stack of one item is replaced by that item.
                MergeIntoParent(stack, parent);
                CollapseStack(parent);
                return;
            }
            stack.Reflow();
            stack.Rebalance();
        }

        /// <summary>
        /// Puts the items of stack in its place in parent, and disposes the emptied stack.
        /// </summary>
        private static void MergeIntoParent(TabGroupStack stack, TabGroupStack parent)
        {
            int index = parent.Items.IndexOf(stack);
            parent.Items.RemoveAt(index);
            parent.Items.InsertRange(index, stack.Items);
            stack.Items.Clear();
            parent.Reflow();
            stack.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf FindLeafByType(Type type)
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                foreach (TabbedPage tp in tgl.Pages)
                {
                    if (type.IsInstanceOfType(tp.Control))
                    {
                        return tgl;
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf FindLeafByControl(Control cntl)
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                if (tgl == cntl || tgl.Contains(cntl) || FindLeafByPage(FindPageByControl(cntl)) == tgl)
                {
                    return tgl;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryRemovePage(TabbedPage tpRemove)
        {
            if (!CanRemovePage(tpRemove))
            {
                return false;
            }
            PageCloseEventArgs e = new PageCloseEventArgs(tpRemove);
            OnPageCloseRequested(e);
            if (e.Cancel)
            {
                return false;
            }
            TabGroupLeaf tgl = FindLeafByPage(tpRemove);
            tgl.HiddenPages.Remove(tpRemove);
            tgl.TabStrip.TabPages.Remove(tpRemove);
            ShowSelectedTab(tgl.TabStrip);
            OnPageClosed(e);
            if (tgl.Pages.Count == 0)
            {
                DropLeaf(tgl);
            }
            CheckActivePage();
            SetDirty(true);
            return true;
        }

        /// <summary>
        /// Builds a new list on every call, so a caller may remove pages while looping over the
        /// result, as ReadLayoutXml does, without altering the list it enumerates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TabbedPage> GetAllPages()
        {
            List<TabbedPage> tpCol = new List<TabbedPage>();
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                tpCol.AddRange(tgl.Pages);
            }
            return tpCol;
        }

        /// <summary>
        /// Also returns a newly created list each time, so changing it does not affect the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TabGroupLeaf> GetAllLeaves()
        {
            List<TabGroupLeaf> tglCol = new List<TabGroupLeaf>();
            foreach (Control c in AllNodes())
            {
                if (c is TabGroupLeaf)
                {
                    tglCol.Add((TabGroupLeaf)c);
                }
            }
            return tglCol;
        }

        /// <summary>
        /// RemoveControl treats a null result as meaning the control is not itself a page, and then
        /// searches its children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabbedPage FindPageByControl(Control cntl)
        {
            foreach (TabbedPage tp in GetAllPages())
            {
                if (tp == cntl || tp.Control == cntl)
                {
                    return tp;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf FindLeafByPage(TabbedPage pageThis)
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                if (pageThis != null && tgl.Pages.Contains(pageThis))
                {
                    return tgl;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPage(TabbedPage pageThis)
        {
            TabGroupLeaf tgl = FindLeafByPage(pageThis);
            if (tgl != null)
            {
                if (tgl.HiddenPages.Remove(pageThis))
                {
                    tgl.TabStrip.TabPages.Add(pageThis);
                }
                tgl.TabStrip.SelectedTab = pageThis;
                SelectedLeaf = tgl;
                CheckActivePage();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddControl(Control cntl = null)
        {
            TabbedPage page = new TabbedPage(cntl ?? (hostType == null ? new Panel() : (Control)Activator.CreateInstance(hostType)));
            GetDefaultLeaf().TabStrip.TabPages.Add(page);
            ShowPage(page);
            SetDirty(true);
        }

        /// <summary>
        /// Removes the page that hosts a control. If the control is not a page, it descends through
        /// its children until it finds controls that are. For example, a panel holding two page
        /// controls produces two recursive calls, each of which reaches TryRemovePage for its own
        /// page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveControl(Control cntl)
        {
            // A null argument throws before any lookup, so the recursion never receives null from
            // a caller.
            if (cntl == null)
            {
                throw new ArgumentException("cntl");
            }
            TabbedPage pageRemove = FindPageByControl(cntl);
            // No page wraps this control directly, so its children are searched instead. The
            // container itself is never removed.
            if (pageRemove == null)
            {
                // Walks a copy, because removing a page takes it (and an emptied group) out of the
                // collections being walked.
                Control[] children = new Control[cntl.Controls.Count];
                cntl.Controls.CopyTo(children, 0);
                for (int i = 0; i < children.Length; i++)
                {
                    // Skips null entries so the recursive call's null check is not triggered by an
                    // empty slot.
                    if (children[i] != null)
                    {
                        RemoveControl(children[i]);
                    }
                }
                // Returns after the children so the container, which has no page, is not passed to
                // TryRemovePage.
                return;
            }
            // A direct match. Child controls are not searched further, because removing the page
            // takes its contents with it.
            TryRemovePage(pageRemove);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsControl(Control cntl)
        {
            return FindPageByControl(cntl) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanRemovePage(TabbedPage tpRemove)
        {
            return FindLeafByPage(tpRemove) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryRemoveControl(Control cntlRemove)
        {
            TabbedPage tp = FindPageByControl(cntlRemove);
            return tp != null && TryRemovePage(tp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupStack FindStackByPage(TabbedPage pageSearch)
        {
            TabGroupLeaf tgl = FindLeafByPage(pageSearch);
            return tgl == null ? null : tgl.ParentStack;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveLeaf(TabGroupLeaf tgl)
        {
            foreach (TabbedPage tp in tgl.Pages)
            {
                TryRemovePage(tp);
            }
            if (tgl.Pages.Count == 0)
            {
                DropLeaf(tgl);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearLeaves()
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                RemoveLeaf(tgl);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf GetDefaultLeaf()
        {
            return selectedLeaf ?? GetFirstLeaf();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf GetLeafForPage(TabbedPage page)
        {
            return FindLeafByPage(page) ?? GetDefaultLeaf();
        }

        /// <summary>
        /// Wraps the array in a MemoryStream that starts at position 0 and is disposed once parsing
        /// returns. An empty array gives a zero-length stream, which LoadLayoutFromStream ignores
        /// without changing the layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadLayoutFromBytes(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                LoadLayoutFromStream(stream);
            }
        }

        /// <summary>
        /// Expects Base64 text of the layout bytes. An empty string returns at once and leaves the
        /// current pages in place, while malformed Base64 makes Convert.FromBase64String throw a
        /// FormatException before anything is removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadLayoutFromString(string strFrameString)
        {
            if (strFrameString == null)
            {
                throw new ArgumentNullException("strFrameString");
            }
            if (strFrameString.Length > 0)
            {
                // The parameterless MemoryStream is expandable, so the decoded bytes can be
                // written into it.
                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] frames = Convert.FromBase64String(strFrameString);
                    stream.Write(frames, 0, frames.Length);
                    // Write leaves the position at the end of the data. Rewinding is required, or
                    // the reader would start at the end and find no element. For example, 120
                    // decoded bytes leave the position at 120, and Seek resets it to 0.
                    stream.Seek(0, SeekOrigin.Begin);
                    LoadLayoutFromStream(stream);
                }
            }
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist, and FileAccess.Read opens it without
        /// write access. The using block closes the file once parsing finishes or throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadLayoutFromFile(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                LoadLayoutFromStream(fs);
            }
        }

        /// <summary>
        /// Reading Length requires a seekable stream; a non-seekable stream throws
        /// NotSupportedException here. Parsing starts at the stream's current position, not
        /// necessarily at its beginning, and a zero-length stream leaves the layout untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadLayoutFromStream(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            if (stream.Length > 0)
            {
                // The reader is not in a using block, so the stream's lifetime stays with whoever
                // passed it in.
                XmlTextReader xmlIn = new XmlTextReader(stream);
                // Dropping whitespace nodes means indented files, such as those WriteLayoutXml
                // produces, read the same as compact ones.
                xmlIn.WhitespaceHandling = WhitespaceHandling.None;
                // With a null resolver the reader does not fetch external resources, such as a
                // DTD, that the document refers to.
                xmlIn.XmlResolver = null;
                // Before the first Read the node type is None, so the loop always reads at least
                // once. For example, with "<?xml ...?><Layout>", the first Read gives the
                // declaration and the second gives the element, which ends the loop.
                while (xmlIn.NodeType != XmlNodeType.Element)
                {
                    if (!xmlIn.Read())
                    {
                        // Reaching the end of the input without any element, for example a stream
                        // holding only a comment, ends the load with this exception.
                        throw new ApplicationException("Invalid layout file - no element");
                    }
                }
                // The reader now sits on the root element, which is where ReadLayoutXml and any
                // GlobalLoading handler expect to begin.
                ReadLayoutXml(xmlIn);
            }
        }

        /// <summary>
        /// Clears every existing page first, then closes the page dialog. Because both steps come
        /// before the null check, passing null still empties the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadLayoutXml(XmlTextReader xmlIn)
        {
            // Iterates the separate list returned by GetAllPages, so removing pages inside the
            // loop does not change the sequence being enumerated. The removed pages are reused by
            // the pages of the layout that carry their name (or title).
            List<TabbedPage> oldPages = GetAllPages();
            foreach (TabbedPage tpRemove in GetAllPages())
            {
                TryRemovePage(tpRemove);
            }
            ClosePageDialog();
            if (xmlIn == null)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlIn);
            XmlElement root = doc.DocumentElement;
            if (root["CustomGlobalData"] != null)
            {
                OnGlobalLoading(SubReader(root["CustomGlobalData"]));
            }
            // Pages a handler refused to close stay; those the layout does not place go to the
            // selected group afterwards.
            List<TabbedPage> kept = GetAllPages();
            List<TabGroupLeaf> oldLeaves = GetAllLeaves();
            rootStack.Items.Clear();
            selectedLeaf = null;
            loadedLeaf = null;
            prominentLeaf = null;
            if (root["Stack"] != null)
            {
                ReadStack(rootStack, root["Stack"], oldPages);
            }
            selectedLeaf = loadedLeaf;
            if (rootStack.Items.Count == 0)
            {
                SelectedLeaf = AddLeaf(rootStack, 0);
            }
            foreach (TabbedPage tp in kept)
            {
                if (FindLeafByPage(tp) == null)
                {
                    GetDefaultLeaf().TabStrip.TabPages.Add(tp);
                }
            }
            foreach (TabGroupLeaf tgl in oldLeaves)
            {
                OnTabControlRemoved(tgl.TabStrip);
                tgl.Dispose();
            }
            TabGroupLeaf selected = selectedLeaf ?? GetFirstLeaf(), prominent = prominentLeaf;
            selectedLeaf = prominentLeaf = null;
            SelectedLeaf = selected;
            ProminentLeaf = prominent;
            ApplyStyle();
            CheckActivePage();
            SetDirty(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveState()
        {
            savedState = SaveLayoutToBytes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RestoreState()
        {
            if (savedState != null)
            {
                LoadLayoutFromBytes(savedState);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CollapseAll()
        {
            if (locked)
            {
                return;
            }
            foreach (Control c in AllNodes())
            {
                TabGroupStack stack = c as TabGroupStack;
                for (int i = 0; stack != null && i < stack.Items.Count - 1; i++)
                {
                    stack.SetSize(stack.Items[i], MinShare(stack));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExpandAll()
        {
            RebalanceGroups();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SplitHorizontal()
        {
            Split(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SplitVertical()
        {
            Split(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MergeAllLeaves()
        {
            TabGroupLeaf first = GetFirstLeaf();
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                if (locked || tgl == first)
                {
                    continue;
                }
                foreach (TabbedPage tp in tgl.Pages)
                {
                    tgl.TabStrip.TabPages.Remove(tp);
                    first.TabStrip.TabPages.Add(tp);
                }
                tgl.HiddenPages.Clear();
                DropLeaf(tgl);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseActiveLeaf()
        {
            if (locked)
            {
                return;
            }
            if (selectedLeaf != null)
            {
                RemoveLeaf(selectedLeaf);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToNextGroup()
        {
            MovePage(selectedLeaf == null ? null : GetNextLeaf(selectedLeaf));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToPreviousGroup()
        {
            MovePage(selectedLeaf == null ? null : GetPreviousLeaf(selectedLeaf));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FocusNextPage()
        {
            StepPage(1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FocusPreviousPage()
        {
            StepPage(-1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPageMenu()
        {
            HidePageMenu();
            TabbedPage page = ActivePage;
            pageMenu = new ContextMenuStrip();
            pageMenu.Items.Add(closeText, null, delegate { TryRemovePage(page); }).Enabled = page != null;
            ((ToolStripMenuItem)pageMenu.Items.Add(prominentText, null, delegate { ToggleProminent(); })).Checked = prominentLeaf != null && prominentLeaf == selectedLeaf;
            pageMenu.Items.Add(new ToolStripSeparator());
            pageMenu.Items.Add(newHorizontalText, null, delegate { SplitHorizontal(); }).Enabled = CanSplit();
            pageMenu.Items.Add(newVerticalText, null, delegate { SplitVertical(); }).Enabled = CanSplit();
            pageMenu.Items.Add(moveNextText, null, delegate { MoveToNextGroup(); }).Enabled = selectedLeaf != null && GetNextLeaf(selectedLeaf) != null;
            pageMenu.Items.Add(movePreviousText, null, delegate { MoveToPreviousGroup(); }).Enabled = selectedLeaf != null && GetPreviousLeaf(selectedLeaf) != null;
            pageMenu.Items.Add(rebalanceText, null, delegate { ProcessRebalanceCommand(); }).Enabled = CanProcessRebalance();
            PageContextMenuEventArgs e = new PageContextMenuEventArgs(page, pageMenu);
            OnPageContextMenu(e);
            if (!e.Cancel && selectedLeaf != null && selectedLeaf.IsHandleCreated)
            {
                pageMenu.Show(selectedLeaf.TabStrip, selectedLeaf.TabStrip.PointToClient(Cursor.Position));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HidePageMenu()
        {
            if (pageMenu != null)
            {
                pageMenu.Close();
                pageMenu = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowAllPages()
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                tgl.TabStrip.TabPages.AddRange(tgl.HiddenPages.ToArray());
                tgl.HiddenPages.Clear();
            }
            CheckActivePage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideAllPages()
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                tgl.HiddenPages.InsertRange(0, tgl.Pages.GetRange(0, tgl.TabStrip.TabCount));
                tgl.TabStrip.TabPages.Clear();
            }
            CheckActivePage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetDrag()
        {
            dragPage = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelDrag()
        {
            // Puts a page dragged within its strip back where the drag began.
            TabStrip ts = dragPage == null ? null : dragPage.Parent as TabStrip;
            if (ts != null && ts.TabPages.IndexOf(dragPage) != dragIndex)
            {
                ts.TabPages.Remove(dragPage);
                ts.TabPages.Insert(Math.Min(dragIndex, ts.TabCount), dragPage);
                ts.SelectedTab = dragPage;
            }
            ResetDrag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginResize()
        {
            if (!locked && allowResize && OnResizeStart(activeStack))
            {
                resizing = true;
                lastResize = DateTime.Now;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndResize()
        {
            if (resizing)
            {
                resizing = false;
                OnResizeFinish(activeStack);
                SetDirty(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleProminent()
        {
            ProminentLeaf = prominentLeaf == selectedLeaf ? null : selectedLeaf;
            if (showProminent && prominentLeaf == null)
            {
                RebalanceGroups();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SortPages()
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                TabPage selected = tgl.TabStrip.SelectedTab;
                List<TabbedPage> pages = tgl.Pages.GetRange(0, tgl.TabStrip.TabCount);
                pages.Sort(delegate (TabbedPage a, TabbedPage b) { return string.Compare(a.Text, b.Text, StringComparison.CurrentCulture); });
                tgl.TabStrip.TabPages.Clear();
                tgl.TabStrip.TabPages.AddRange(pages.ToArray());
                tgl.TabStrip.SelectedTab = selected;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReverseLeaves()
        {
            if (locked)
            {
                return;
            }
            foreach (Control c in AllNodes())
            {
                if (c is TabGroupStack)
                {
                    ((TabGroupStack)c).Items.Reverse();
                    ((TabGroupStack)c).Reflow();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LockLayout()
        {
            locked = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnlockLayout()
        {
            locked = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RebalanceGroups()
        {
            if (locked)
            {
                return;
            }
            foreach (Control c in AllNodes())
            {
                if (c is TabGroupStack)
                {
                    ((TabGroupStack)c).Rebalance();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResizeAllGroups()
        {
            // Scales every group by how much the control has grown or shrunk since the last call.
            Size size = ClientSize;
            foreach (Control c in AllNodes())
            {
                TabGroupStack stack = c as TabGroupStack;
                int from = stack == null ? 0 : stack.Horizontal ? resizeWidth : resizeHeight;
                for (int i = 0; from > 0 && i < stack.Items.Count - 1; i++)
                {
                    stack.SetSize(stack.Items[i], stack.GetSize(stack.Items[i]) * (stack.Horizontal ? size.Width : size.Height) / from);
                }
            }
            resizeWidth = size.Width;
            resizeHeight = size.Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshTheme()
        {
            ApplyVisualStyle(themeStyle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshCaptions()
        {
            foreach (TabbedPage tp in GetAllPages())
            {
                if (tp.Control != null)
                {
                    tp.Text = tp.Control.Text;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetSelection()
        {
            SelectionMode = SelectionFlags.All;
            SelectedLeaf = GetFirstLeaf();
            if (selectedLeaf.TabStrip.TabCount > 0)
            {
                selectedLeaf.TabStrip.SelectedIndex = 0;
            }
            CheckActivePage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectFirstPage()
        {
            List<TabbedPage> pages = SelectablePages();
            if (pages.Count > 0)
            {
                ShowPage(pages[0]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectLastPage()
        {
            List<TabbedPage> pages = SelectablePages();
            if (pages.Count > 0)
            {
                ShowPage(pages[pages.Count - 1]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetachPage()
        {
            // Takes the active page out of its group without closing it; DockPage brings it back.
            if (locked)
            {
                return;
            }
            TabbedPage page = ActivePage;
            TabGroupLeaf tgl = selectedLeaf;
            if (allowDetach && page != null)
            {
                tgl.TabStrip.TabPages.Remove(page);
                ShowSelectedTab(tgl.TabStrip);
                detachedPages.Add(page);
                if (tgl.Pages.Count == 0)
                {
                    DropLeaf(tgl);
                }
                CheckActivePage();
                SetDirty(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DockPage()
        {
            if (detachedPages.Count == 0)
            {
                return;
            }
            TabbedPage page = detachedPages[detachedPages.Count - 1];
            detachedPages.Remove(page);
            Form floating = page.Control == null ? null : page.Control.Parent as Form;
            if (floating != null)
            {
                page.Controls.Add(page.Control);
                floating.Close();
            }
            GetDefaultLeaf().TabStrip.TabPages.Add(page);
            ShowPage(page);
            SetDirty(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FloatPage()
        {
            // Detaches the active page and shows its control in a window of its own; closing the
            // window docks the page again.
            TabbedPage page = ActivePage;
            if (!allowFloating || page == null || page.Control == null)
            {
                return;
            }
            DetachPage();
            if (detachedPages.Contains(page))
            {
                Form floating = new Form();
                floating.Text = page.Text;
                floating.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                floating.ShowInTaskbar = false;
                floating.Controls.Add(page.Control);
                floating.FormClosing += delegate
                {
                    if (detachedPages.Remove(page))
                    {
                        detachedPages.Add(page);
                        DockPage();
                    }
                };
                floating.Show(FindForm());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MinimizeGroup()
        {
            if (locked)
            {
                return;
            }
            if (selectedLeaf != null)
            {
                SetShare(selectedLeaf, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MaximizeGroup()
        {
            if (locked)
            {
                return;
            }
            if (selectedLeaf != null)
            {
                SetShare(selectedLeaf, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RestoreGroup()
        {
            if (locked)
            {
                return;
            }
            for (TabGroupStack stack = selectedLeaf == null ? null : selectedLeaf.ParentStack; stack != null; stack = stack.ParentStack)
            {
                stack.Rebalance();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlushLayout()
        {
            while (suspendCount > 0)
            {
                ResumeLayout();
            }
            ReflowTabs();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateLayout()
        {
            TrimEmptyLeaves();
            if (selectedLeaf == null || selectedLeaf.ParentStack == null)
            {
                SelectedLeaf = GetFirstLeaf();
            }
            if (prominentLeaf != null && prominentLeaf.ParentStack == null)
            {
                ProminentLeaf = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NormalizeLayout()
        {
            // Stacks of one item, and stacks running the same way as their parent, are merged into it.
            foreach (Control c in AllNodes())
            {
                TabGroupStack stack = c as TabGroupStack;
                TabGroupStack parent = stack == null ? null : stack.ParentStack;
                if (parent != null && (stack.Items.Count < 2 || parent.Horizontal == stack.Horizontal))
                {
                    MergeIntoParent(stack, parent);
                }
            }
            CollapseStack(rootStack);
            RebalanceGroups();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SnapshotLayout()
        {
            snapshot = SaveLayoutToBytes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RevertLayout()
        {
            if (snapshot != null)
            {
                LoadLayoutFromBytes(snapshot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CommitLayout()
        {
            snapshot = null;
            SetDirty(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateTransition()
        {
            lastUpdate = DateTime.Now;
            animationTimer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopAnimation()
        {
            animationTimer.Stop();
            RebalanceGroups();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PauseLayout()
        {
            suspendCount++;
            SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void ResumeLayout()
        {
            if (suspendCount > 0)
            {
                suspendCount--;
            }
            base.ResumeLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TrimEmptyLeaves()
        {
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                if (tgl.Pages.Count == 0)
                {
                    DropLeaf(tgl);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClosePageDialog()
        {
            HidePageMenu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginInit()
        {
            initializing = true;
        }

        /// <summary>
        /// Shorthand for SelectPagesByFlags with All. It goes through the same guarded setter, so
        /// nothing repaints if All is already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectAllPages()
        {
            SelectPagesByFlags(SelectionFlags.All);
        }

        /// <summary>
        /// Assigns through the SelectionMode property rather than the field, so the change check
        /// and the Invalidate(true) repaint both apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectPagesByFlags(SelectionFlags flags)
        {
            SelectionMode = flags;
        }

        /// <summary>
        /// Completes ISupportInitialize, which designer code calls after setting properties. It
        /// ends the initialization and applies the settings made meanwhile to every tab strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndInit()
        {
            initializing = false;
            ApplyStyle();
        }

        /// <summary>
        /// Delegates to the parameterless EndInit, so both overloads end in the same state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndInit(bool events)
        {
            EndInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf GetFirstLeaf()
        {
            return rootStack == null ? null : FindLeaf(rootStack, true);
        }

        /// <summary>
        /// A null current throws ArgumentNullException before any search.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf GetNextLeaf(TabGroupLeaf current)
        {
            if (current == null)
            {
                throw new ArgumentNullException("current");
            }
            List<TabGroupLeaf> leaves = GetAllLeaves();
            int index = leaves.IndexOf(current) + 1;
            return index > 0 && index < leaves.Count ? leaves[index] : null;
        }

        /// <summary>
        /// Null is rejected the same way as in GetNextLeaf.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabGroupLeaf GetPreviousLeaf(TabGroupLeaf current)
        {
            if (current == null)
            {
                throw new ArgumentNullException("current");
            }
            List<TabGroupLeaf> leaves = GetAllLeaves();
            int index = leaves.IndexOf(current) - 1;
            return index >= 0 ? leaves[index] : null;
        }

        /// <summary>
        /// The parameterless form is the non-recursive refresh, equivalent to RefreshAll(false).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshAll()
        {
            RefreshAll(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshAll(bool recurse)
        {
            NotifyTabs(new TabNotification(TabNotification.NotifyCode.StyleChanged), recurse);
            Invalidate(recurse);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] SaveLayoutToBytes()
        {
            MemoryStream stream = new MemoryStream();
            SaveLayoutToStream(stream, Encoding.Unicode);
            return stream.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SaveLayoutToString()
        {
            return Convert.ToBase64String(SaveLayoutToBytes());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveLayoutToFile(string filename)
        {
            SaveLayoutToFile(filename, Encoding.Unicode);
        }

        /// <summary>
        /// FileMode.Create replaces an existing file, truncating it, or creates a new one. The
        /// using block closes the file even if writing throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveLayoutToFile(string filename, Encoding encoding)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                SaveLayoutToStream(fs, encoding);
            }
        }

        /// <summary>
        /// A null encoding makes XmlTextWriter write UTF-8. Disposing the writer flushes buffered
        /// output and also closes the stream it was given, so that stream cannot be used
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveLayoutToStream(Stream stream, Encoding encoding)
        {
            using (XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding))
            {
                WriteLayoutXml(xmlOut);
            }
        }

        /// <summary>
        /// Debug.Assert is compiled only into DEBUG builds, so in release builds a null writer goes
        /// on to the next line, which throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteLayoutXml(XmlTextWriter xmlOut)
        {
            Debug.Assert(xmlOut != null);
            // Indented output puts each element on its own line. LoadLayoutFromStream ignores that
            // whitespace when reading the file back.
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("TabbedGroups");
            xmlOut.WriteAttributeString("FormatVersion", "1");
            xmlOut.WriteStartElement("CustomGlobalData");
            OnGlobalSaving(xmlOut);
            xmlOut.WriteEndElement();
            WriteItem(xmlOut, rootStack);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleLoad(object sender, EventArgs e)
        {
            ResizeAllGroups();
            ApplyStyle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFocusChange(object sender, EventArgs e)
        {
            // Focus entered or left the control: the groups change between active and soft colours.
            ApplyStyle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTimerTick(object sender, EventArgs e)
        {
            // Each tick moves every group half way towards an even share of its stack.
            bool done = true;
            foreach (Control c in AllNodes())
            {
                TabGroupStack stack = c as TabGroupStack;
                for (int i = 0; stack != null && i < stack.Items.Count - 1; i++)
                {
                    int share = (stack.Extent - 3 * (stack.Items.Count - 1)) / stack.Items.Count;
                    int size = stack.GetSize(stack.Items[i]);
                    if (share > 0 && Math.Abs(share - size) > 1)
                    {
                        stack.SetSize(stack.Items[i], size + (share - size) / 2);
                        done = false;
                    }
                }
            }
            lastUpdate = DateTime.Now;
            if (done)
            {
                StopAnimation();
            }
        }

        /// <summary>
        /// Passes this control as the sender. The null check means nothing is raised when no one is
        /// subscribed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnActiveLeafChanged(EventArgs e)
        {
            if (ActiveLeafChanged != null)
            {
                ActiveLeafChanged(this, e);
            }
        }

        /// <summary>
        /// Same pattern: raised only when DirtyChanged has subscribers, with this control as the
        /// sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnDirtyChanged(EventArgs e)
        {
            if (DirtyChanged != null)
            {
                DirtyChanged(this, e);
            }
        }

        /// <summary>
        /// Decides whether an external drag may enter, in a fixed order. First, ExternalDragEnter
        /// handlers may accept it. Second, any subscriber to ExternalDrop or ExternalDropRaw
        /// accepts it. Third, an ExternalDropType subscriber accepts it only when the data holds
        /// DropData. For example, with only ExternalDropType subscribed and plain text dragged, the
        /// result is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AllowExternalDragEnter(TabGroupLeaf tgl, TabStrip tc, DragEventArgs e)
        {
            bool allow = false;
            try
            {
                if (ExternalDragEnter != null)
                {
                    // allow starts false and is read back after every handler has run, so the last
                    // handler's write decides.
                    ExternalDragEnter(tgl, tc, e, ref allow);
                    if (allow)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from a handler is logged and swallowed, so the checks on the drop
                // subscriptions below still run. Debug.WriteLine emits output only in DEBUG
                // builds.
                Debug.WriteLine("Exception in '" + GetType().Name + ".OnExternalDrag' - " + ex.Message);
            }
            // These two subscriptions accept any data, because their handlers receive the drop
            // regardless of its format.
            if (ExternalDrop != null)
            {
                return true;
            }
            if (ExternalDropRaw != null)
            {
                return true;
            }
            if (ExternalDropType != null)
            {
                // Checks for null data before calling GetDataPresent, so a drag with no data
                // object cannot throw here.
                if (e.Data != null)
                {
                    if (e.Data.GetDataPresent(typeof(DropData)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the enter check, this has no fallback: without handlers the answer is false. If a
        /// handler throws, the method returns whatever allow held at that moment, which may already
        /// be true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AllowExternalDragOver(TabGroupLeaf tgl, TabStrip tc, DragEventArgs e)
        {
            bool allow = false;
            try
            {
                if (ExternalDragOver != null)
                {
                    ExternalDragOver(tgl, tc, e, ref allow);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Exception in '" + GetType().Name + ".OnExternalLeafDrag' - " + ex.Message);
            }
            return allow;
        }

        /// <summary>
        /// Calls the handlers with a null DragEventArgs, so handlers must not use e when the drop
        /// arrives through this path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnExternalDrop(TabGroupLeaf tgl, TabStrip tc, DropData dp)
        {
            if (ExternalDrop != null)
            {
                ExternalDrop(tgl, tc, dp, null);
            }
        }

        /// <summary>
        /// Passes the original DragEventArgs through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnExternalDropRaw(TabGroupLeaf tgl, TabStrip tc, DragEventArgs rawData)
        {
            if (ExternalDropRaw != null)
            {
                ExternalDropRaw(tgl, tc, rawData);
            }
        }

        /// <summary>
        /// Like OnExternalDrop, this supplies null for the DragEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnExternalDropType(TabGroupLeaf tgl, TabStrip tc, object data)
        {
            if (ExternalDropType != null)
            {
                ExternalDropType(tgl, tc, data, null);
            }
        }

        /// <summary>
        /// Hands the reader to subscribers at its current position. Whatever they consume is no
        /// longer available to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnGlobalLoading(System.Xml.XmlTextReader xmlIn)
        {
            if (GlobalLoading != null)
            {
                GlobalLoading(xmlIn);
            }
        }

        /// <summary>
        /// Subscribers write straight into the layout document being produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnGlobalSaving(System.Xml.XmlTextWriter xmlOut)
        {
            if (GlobalSaving != null)
            {
                GlobalSaving(xmlOut);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnPageChanged(TabbedPage tp)
        {
            if (PageChanged != null)
            {
                PageChanged(tp);
            }
        }

        /// <summary>
        /// The same event-args object goes to every handler, so a value one handler sets on it is
        /// visible to the next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnPageCloseRequested(PageCloseEventArgs e)
        {
            if (PageCloseRequested != null)
            {
                PageCloseRequested(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnPageClosed(PageCloseEventArgs e)
        {
            if (PageClosed != null)
            {
                PageClosed(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnPageContextMenu(PageContextMenuEventArgs e)
        {
            if (PageContextMenu != null)
            {
                PageContextMenu(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnPageLoading(PageLoadingEventArgs e)
        {
            if (PageLoading != null)
            {
                PageLoading(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnPageSaving(PageSavingEventArgs e)
        {
            if (PageSaving != null)
            {
                PageSaving(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnProminentLeafChanged(EventArgs e)
        {
            if (ProminentLeafChanged != null)
            {
                ProminentLeafChanged(this, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnResizeFinish(TabGroupStack tgs)
        {
            if (ResizeFinish != null)
            {
                ResizeFinish(tgs);
            }
        }

        /// <summary>
        /// Returns true when no handler is attached. With several handlers, only the last one's
        /// return value is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OnResizeStart(TabGroupStack tgs)
        {
            if (ResizeStart != null)
            {
                return ResizeStart(tgs);
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTabSelectionChanged(TabStrip tabStrip, TabbedPage oldPage, TabbedPage newPage)
        {
            if (tabStrip.Parent == selectedLeaf)
            {
                CheckActivePage();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnTabControlCreated(TabStrip tc)
        {
            if (TabControlCreated != null)
            {
                TabControlCreated(tc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnTabControlRemoved(TabStrip tc)
        {
            if (TabControlRemoved != null)
            {
                TabControlRemoved(tc);
            }
        }

        /// <summary>
        /// Without a subscriber, null is returned, so callers need to handle a missing Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Type OnTabControlType()
        {
            if (TabControlType != null)
            {
                return TabControlType();
            }
            return null;
        }

        internal bool Resizing
        {
            get { return resizing; }
        }

        /// <summary>
        /// Every stack and leaf of the layout, parents before their items, in order.
        /// </summary>
        private List<Control> AllNodes()
        {
            List<Control> nodes = new List<Control>();
            List<Control> todo = new List<Control>();
            if (rootStack != null)
            {
                todo.Add(rootStack);
            }
            while (todo.Count > 0)
            {
                Control c = todo[0];
                todo.RemoveAt(0);
                nodes.Add(c);
                if (c is TabGroupStack)
                {
                    todo.InsertRange(0, ((TabGroupStack)c).Items);
                }
            }
            return nodes;
        }

        private TabGroupStack NewStack(bool horizontal)
        {
            TabGroupStack stack = new TabGroupStack(this, horizontal);
            stack.StackNotify += OnStackNotify;
            return stack;
        }

        /// <summary>
        /// Creates a group with its tab strip at index of the stack and hooks the strip's events.
        /// </summary>
        private TabGroupLeaf AddLeaf(TabGroupStack stack, int index)
        {
            TabGroupLeaf tgl = new TabGroupLeaf(this);
            TabStrip ts = tgl.TabStrip;
            ts.SelectionChanged += delegate (TabStrip s, TabPage o, TabPage n) { OnTabSelectionChanged(s, o as TabbedPage, n as TabbedPage); };
            ts.CloseClicked += delegate (TabPage tp) { TryRemovePage(tp as TabbedPage); };
            ts.Enter += delegate { SelectedLeaf = tgl; };
            ts.MouseDown += OnStripMouseDown;
            ts.MouseMove += OnStripMouseMove;
            ts.MouseUp += OnStripMouseUp;
            ts.DragEnter += OnStripDragEnter;
            ts.DragOver += OnStripDragOver;
            ts.DragDrop += OnStripDragDrop;
            stack.Items.Insert(index, tgl);
            stack.Reflow();
            tgl.Notify(new TabNotification(TabNotification.NotifyCode.StyleChanged));
            OnTabControlCreated(ts);
            return tgl;
        }

        /// <summary>
        /// Removes a group from the layout, unless it is the last one, and collapses its stack.
        /// </summary>
        private void DropLeaf(TabGroupLeaf tgl)
        {
            TabGroupStack stack = tgl.ParentStack;
            if (stack == null || GetAllLeaves().Count < 2)
            {
                return;
            }
            stack.Items.Remove(tgl);
            stack.Controls.Remove(tgl);
            OnTabControlRemoved(tgl.TabStrip);
            tgl.Dispose();
            CollapseStack(stack);
            if (prominentLeaf == tgl)
            {
                ProminentLeaf = null;
            }
            if (selectedLeaf == tgl)
            {
                SelectedLeaf = GetFirstLeaf();
            }
        }

        private void CheckActivePage()
        {
            TabbedPage tp = ActivePage;
            if (tp != activePage)
            {
                activePage = tp;
                OnPageChanged(tp);
            }
        }

        private void SetDirty(bool value)
        {
            if (dirty != value)
            {
                dirty = value;
                OnDirtyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// After the first tab is removed, Mono selects the next one but leaves it hidden.
        /// </summary>
        private static void ShowSelectedTab(TabStrip ts)
        {
            if (ts.SelectedTab != null)
            {
                ts.SelectedTab.Show();
            }
        }

        private int MinShare(TabGroupStack stack)
        {
            return Math.Max(stack.Horizontal ? minGroupWidth : minGroupHeight, 24);
        }

        /// <summary>
        /// Grow: the item takes all of every stack above it but the others' minimum. Shrink: the
        /// item goes to the minimum of its own stack and the others share the rest.
        /// </summary>
        private void SetShare(Control item, bool grow)
        {
            for (Control c = item; c.Parent is TabGroupStack; c = c.Parent)
            {
                TabGroupStack stack = (TabGroupStack)c.Parent;
                int others = stack.Items.Count - 1, min = MinShare(stack);
                for (int i = 0; i < others; i++)
                {
                    Control o = stack.Items[i];
                    stack.SetSize(o, o == c ? (grow ? stack.Extent - others * (min + 3) : min) : (grow ? min : (stack.Extent - min - 3 * others) / Math.Max(others, 1)));
                }
                if (!grow)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Moves the active page into a new group next to (sideBySide) or below its own.
        /// </summary>
        private void Split(bool sideBySide)
        {
            if (!CanSplit())
            {
                return;
            }
            TabbedPage page = ActivePage;
            TabGroupLeaf tgl = selectedLeaf;
            TabGroupStack stack = tgl.ParentStack;
            int index = stack.Items.IndexOf(tgl);
            if (stack.Horizontal != sideBySide && stack.Items.Count > 1)
            {
                TabGroupStack sub = NewStack(sideBySide);
                sub.Size = tgl.Size;
                stack.Items[index] = sub;
                sub.Items.Add(tgl);
                stack.Reflow();
                stack = sub;
                index = 0;
            }
            stack.Horizontal = sideBySide;
            tgl.TabStrip.TabPages.Remove(page);
            ShowSelectedTab(tgl.TabStrip);
            TabGroupLeaf newLeaf = AddLeaf(stack, index + 1);
            newLeaf.TabStrip.TabPages.Add(page);
            stack.Rebalance();
            ShowPage(page);
            SetDirty(true);
        }

        /// <summary>
        /// Moves the active page to another group; a group left empty goes away.
        /// </summary>
        private void MovePage(TabGroupLeaf target)
        {
            TabbedPage page = ActivePage;
            TabGroupLeaf source = selectedLeaf;
            if (locked || target == null || page == null)
            {
                return;
            }
            source.TabStrip.TabPages.Remove(page);
            ShowSelectedTab(source.TabStrip);
            target.TabStrip.TabPages.Add(page);
            ShowPage(page);
            if (source.Pages.Count == 0)
            {
                DropLeaf(source);
            }
            SetDirty(true);
        }

        /// <summary>
        /// The pages the navigation visits, chosen by SelectionMode.
        /// </summary>
        private List<TabbedPage> SelectablePages()
        {
            List<TabbedPage> pages = new List<TabbedPage>();
            foreach (TabGroupLeaf tgl in GetAllLeaves())
            {
                foreach (TabbedPage tp in tgl.Pages)
                {
                    if ((selectionMode & (tgl.HiddenPages.Contains(tp) ? SelectionFlags.Hidden : SelectionFlags.Visible)) != 0)
                    {
                        pages.Add(tp);
                    }
                }
            }
            return pages;
        }

        private void StepPage(int step)
        {
            List<TabbedPage> pages = SelectablePages();
            if (pages.Count > 0)
            {
                int index = pages.IndexOf(ActivePage);
                ShowPage(pages[index < 0 ? (step > 0 ? 0 : pages.Count - 1) : (index + step + pages.Count) % pages.Count]);
            }
        }

        private void WriteItem(XmlTextWriter xmlOut, Control item)
        {
            TabGroupStack stack = item as TabGroupStack;
            TabGroupLeaf tgl = item as TabGroupLeaf;
            xmlOut.WriteStartElement(stack != null ? "Stack" : "Leaf");
            if (item.Parent is TabGroupStack)
            {
                xmlOut.WriteAttributeString("Size", ((TabGroupStack)item.Parent).GetSize(item).ToString());
            }
            if (stack != null)
            {
                xmlOut.WriteAttributeString("Horizontal", stack.Horizontal.ToString());
                foreach (Control c in stack.Items)
                {
                    WriteItem(xmlOut, c);
                }
            }
            else
            {
                xmlOut.WriteAttributeString("Selected", (tgl == selectedLeaf).ToString());
                xmlOut.WriteAttributeString("Prominent", (tgl == prominentLeaf).ToString());
                xmlOut.WriteAttributeString("SelectedIndex", tgl.TabStrip.SelectedIndex.ToString());
                foreach (TabbedPage tp in tgl.Pages)
                {
                    xmlOut.WriteStartElement("Page");
                    xmlOut.WriteAttributeString("Name", tp.Name);
                    xmlOut.WriteAttributeString("Title", tp.Text);
                    xmlOut.WriteAttributeString("ImageIndex", tp.ImageIndex.ToString());
                    xmlOut.WriteAttributeString("Hidden", tgl.HiddenPages.Contains(tp).ToString());
                    xmlOut.WriteStartElement("CustomPageData");
                    OnPageSaving(new PageSavingEventArgs(tp, xmlOut));
                    xmlOut.WriteEndElement();
                    xmlOut.WriteEndElement();
                }
            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Rebuilds a stack from its element, reusing the pages whose name (or title) matches.
        /// </summary>
        private void ReadStack(TabGroupStack stack, XmlElement xmlStack, List<TabbedPage> pages)
        {
            stack.Horizontal = xmlStack.GetAttribute("Horizontal") == bool.TrueString;
            XmlNodeList items = xmlStack.SelectNodes("Stack|Leaf");
            foreach (XmlElement xmlItem in items)
            {
                if (xmlItem.Name == "Stack")
                {
                    TabGroupStack sub = NewStack(false);
                    stack.Items.Add(sub);
                    stack.Reflow();
                    ReadStack(sub, xmlItem, pages);
                    continue;
                }
                TabGroupLeaf tgl = AddLeaf(stack, stack.Items.Count);
                foreach (XmlElement xmlPage in xmlItem.SelectNodes("Page"))
                {
                    string name = xmlPage.GetAttribute("Name"), title = xmlPage.GetAttribute("Title");
                    TabbedPage tp = pages.Find(delegate (TabbedPage p) { return p.Name == name && (name.Length > 0 || p.Text == title); }) ?? new TabbedPage(null);
                    pages.Remove(tp);
                    tp.Name = name;
                    tp.Text = title;
                    tp.ImageIndex = int.Parse(xmlPage.GetAttribute("ImageIndex"));
                    if (xmlPage.GetAttribute("Hidden") == bool.TrueString)
                    {
                        tgl.HiddenPages.Add(tp);
                    }
                    else
                    {
                        tgl.TabStrip.TabPages.Add(tp);
                    }
                    XmlElement data = xmlPage["CustomPageData"];
                    OnPageLoading(new PageLoadingEventArgs(tp, data == null ? null : SubReader(data)));
                }
                tgl.TabStrip.SelectedIndex = Math.Min(int.Parse(xmlItem.GetAttribute("SelectedIndex")), tgl.TabStrip.TabCount - 1);
                if (xmlItem.GetAttribute("Selected") == bool.TrueString)
                {
                    loadedLeaf = tgl;
                }
                if (xmlItem.GetAttribute("Prominent") == bool.TrueString)
                {
                    prominentLeaf = tgl;
                }
            }
            stack.Reflow();
            for (int i = 0; i < items.Count && i < stack.Items.Count; i++)
            {
                stack.SetSize(stack.Items[i], int.Parse(((XmlElement)items[i]).GetAttribute("Size")));
            }
        }

        private static XmlTextReader SubReader(XmlElement xml)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(xml.OuterXml));
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.XmlResolver = null;
            reader.MoveToContent();
            return reader;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (rootStack != null && ShouldLayoutOnResize())
            {
                ResizeAllGroups();
            }
        }

        private void OnStripMouseDown(object sender, MouseEventArgs e)
        {
            TabStrip ts = (TabStrip)sender;
            SelectedLeaf = (TabGroupLeaf)ts.Parent;
            lastClick = DateTime.Now;
            for (int i = 0; i < ts.TabCount; i++)
            {
                if (ts.GetTabRect(i).Contains(e.Location))
                {
                    ts.SelectedIndex = i;
                    dragPage = ts.TabPages[i] as TabbedPage;
                    dragIndex = i;
                    dragStart = e.Location;
                }
            }
        }

        /// <summary>
        /// Once the pointer has moved further than DragThreshold, a dragged tab takes the place of
        /// the tab under the pointer, when AllowReorder permits.
        /// </summary>
        private void OnStripMouseMove(object sender, MouseEventArgs e)
        {
            TabStrip ts = (TabStrip)sender;
            int threshold = dragThreshold < 0 ? SystemInformation.DragSize.Width : dragThreshold;
            if (dragPage == null || !allowReorder || e.Button != MouseButtons.Left || Math.Abs(e.X - dragStart.X) + Math.Abs(e.Y - dragStart.Y) <= threshold)
            {
                return;
            }
            for (int i = 0; i < ts.TabCount; i++)
            {
                if (ts.TabPages[i] != dragPage && ts.GetTabRect(i).Contains(e.Location))
                {
                    ts.TabPages.Remove(dragPage);
                    ts.TabPages.Insert(i, dragPage);
                    ts.SelectedTab = dragPage;
                    SetDirty(true);
                    return;
                }
            }
        }

        private void OnStripMouseUp(object sender, MouseEventArgs e)
        {
            ResetDrag();
            if (e.Button == MouseButtons.Right)
            {
                ShowPageMenu();
            }
        }

        private void OnStripDragEnter(object sender, DragEventArgs e)
        {
            TabStrip ts = (TabStrip)sender;
            e.Effect = AllowExternalDragEnter((TabGroupLeaf)ts.Parent, ts, e) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void OnStripDragOver(object sender, DragEventArgs e)
        {
            TabStrip ts = (TabStrip)sender;
            if (ExternalDragOver != null)
            {
                e.Effect = AllowExternalDragOver((TabGroupLeaf)ts.Parent, ts, e) ? DragDropEffects.Copy : DragDropEffects.None;
            }
        }

        private void OnStripDragDrop(object sender, DragEventArgs e)
        {
            TabStrip ts = (TabStrip)sender;
            TabGroupLeaf tgl = (TabGroupLeaf)ts.Parent;
            if (e.Data != null && e.Data.GetDataPresent(typeof(DropData)))
            {
                DropData dp = (DropData)e.Data.GetData(typeof(DropData));
                OnExternalDrop(tgl, ts, dp);
                OnExternalDropType(tgl, ts, dp.Tag);
            }
            OnExternalDropRaw(tgl, ts, e);
            ResetDrag();
        }

        /// <summary>
        /// Wraps an arbitrary object for drag and drop. AllowExternalDragEnter checks for this
        /// exact type with GetDataPresent when only ExternalDropType is subscribed.
        /// </summary>
        public class DropData
        {
            /// <summary>
            /// Null when the parameterless constructor is used. Otherwise it holds the object
            /// passed in, readable and replaceable through Tag.
            /// </summary>
            private object data;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DropData()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DropData(object tag)
            {
                data = tag;
            }

            public object Tag
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return data;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    data = value;
                }
            }
        }
    }
}
