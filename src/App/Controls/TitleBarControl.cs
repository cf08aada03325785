/*
 * Declares a Windows Forms title-bar control whose look is set through designer-visible
 * properties, with one change event for each setting and a protected virtual On method beside most
 * of those events, so a subclass can override instead of subscribing. A static constructor builds
 * one shared ImageList of six glyphs before the type is first used, and every instance uses that
 * same list. The drawing helpers for the arrow, image and buttons take the drawing bounds by
 * reference, so the paint path can pass one rectangle through them in turn. Restore and HasCustom
 * methods sit beside the properties they are named after, and the attributes on each property tell
 * the Visual Studio designer its category, description and default value.
 */
namespace App.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using ImageKit.Catalog;
    using App.Theming;

    /// <summary>
    /// DefaultProperty("Text") makes the property grid select Text first when the control is picked
    /// in the designer. ToolboxBitmap(typeof(TitleBarControl)) tells the toolbox to look for a
    /// bitmap resource named after this type in the same assembly.
    /// </summary>
    [DefaultProperty("Text"), ToolboxBitmap(typeof(TitleBarControl))]
    public class TitleBarControl : Control
    {
        private ButtonStyle arrowStyle;
        private bool isActive;
        private bool useClearTypeOffice;
        private bool useClearTypeMediaPlayer;
        private Placement arrowPlacement;
        private ArrowButtonKind arrowButtons;
        /// <summary>
        /// Static, so one ImageList serves every TitleBarControl rather than one list per instance;
        /// the code here assigns and fills it only in the static constructor.
        /// </summary>
        private static ImageList arrowImages;
        private App.Theming.ArrowRenderer arrowRenderer;
        private App.Theming.DockAlignment textDirection;
        private int arrowGap;
        private int imageGap;
        private App.Skins.VisualStyle renderStyle;
        private Color activeGradientColor;
        private GradientSettings gradientColors;
        private BackgroundPolicy backgroundStyle;
        private Color inactiveGradientColor;
        private Icon titleIcon;
        private Image titleImage;
        private Placement imagePlacement;
        private ImageAttributes imageAttributes;
        private int imageIndex;
        private ImageList imageSource;
        private int imageTextGap;
        private Color inactiveBackColor;
        private Color inactiveForeColor;
        private Image currentImage;
        private StringAlignment verticalAlignment;
        private bool mouseOver;
        private bool mouseDown;
        private bool mouseCapture;
        private bool arrowHot;
        private Color gradientStartColor;
        private int bottomPadding;
        private int leftPadding;
        private int rightPadding;
        private int topPadding;
        private bool pressed;
        private string postSeparator;
        private string postText;
        private string preSeparator;
        private string preText;
        private App.Skins.VisualStyle style;
        private StringAlignment horizontalAlignment;
        private System.Drawing.Text.TextRenderingHint textRendering;
        private ButtonCollection buttons;

        /// <summary>
        /// Category("TitleBar") groups this and the events below under one heading on the
        /// designer's events tab instead of leaving them under Misc.
        /// </summary>
        [Category("TitleBar")]
        public event EventHandler ActiveChanged;
        [Category("TitleBar")]
        public event EventHandler ArrowClick;
        [Category("TitleBar")]
        public event EventHandler ArrowHover;
        [Category("TitleBar")]
        public event EventHandler ArrowLeave;
        [Category("TitleBar")]
        public event EventHandler ButtonEnter;
        [Category("TitleBar")]
        public event EventHandler ButtonPressed;
        [Category("TitleBar")]
        public event EventHandler ButtonReleased;
        [Category("TitleBar")]
        public event EventHandler ImageChanged;
        [Category("TitleBar")]
        public event EventHandler IconChanged;
        /// <summary>
        /// The new modifier hides Control.StyleChanged. Handlers attached through a TitleBarControl
        /// reference go on this list, while code holding the control as a plain Control attaches to
        /// the inherited event, so the two handler lists stay separate.
        /// </summary>
        [Category("TitleBar")]
        public new event EventHandler StyleChanged;
        [Category("TitleBar")]
        public event EventHandler GradientChanged;
        [Category("TitleBar")]
        public event EventHandler BackgroundChanged;
        /// <summary>
        /// Hides Control.TextChanged in the same way as StyleChanged, so raising one of the two
        /// events does not notify handlers on the other.
        /// </summary>
        [Category("TitleBar")]
        public new event EventHandler TextChanged;
        [Category("TitleBar")]
        public event EventHandler PreTextChanged;
        [Category("TitleBar")]
        public event EventHandler PostTextChanged;
        [Category("TitleBar")]
        public event EventHandler SeparatorChanged;
        [Category("TitleBar")]
        public event EventHandler AlignmentChanged;
        /// <summary>
        /// Hides Control.PaddingChanged. The four padding properties below are separate ints, not
        /// the inherited Padding property.
        /// </summary>
        [Category("TitleBar")]
        public new event EventHandler PaddingChanged;
        [Category("TitleBar")]
        public event EventHandler OrientationChanged;
        [Category("TitleBar")]
        public event EventHandler PlacementChanged;
        [Category("TitleBar")]
        public event EventHandler RenderingChanged;
        [Category("TitleBar")]
        public event EventHandler ClearTypeChanged;
        [Category("TitleBar")]
        public event EventHandler ColorChanged;
        [Category("TitleBar")]
        public event EventHandler InactiveColorChanged;
        [Category("TitleBar")]
        public event EventHandler ActiveColorChanged;
        [Category("TitleBar")]
        public event EventHandler ImageIndexChanged;
        [Category("TitleBar")]
        public event EventHandler ImageSourceChanged;
        [Category("TitleBar")]
        public event EventHandler ArrowStyleChanged;
        [Category("TitleBar")]
        public event EventHandler ArrowVisibleChanged;
        [Category("TitleBar")]
        public event EventHandler ArrowPlacementChanged;
        [Category("TitleBar")]
        public event EventHandler ArrowGapChanged;
        [Category("TitleBar")]
        public event EventHandler ImageGapChanged;
        [Category("TitleBar")]
        public event EventHandler ButtonsChanged;

        /// <summary>
        /// The runtime runs this once, before the first instance is built or any static member is
        /// used, so the glyph list is ready for every control. ColorDepth and ImageSize are set
        /// before any image is added, so the list is configured as 4-bit, 10 by 10 before it holds
        /// any glyph.
        /// </summary>
        static TitleBarControl()
        {
            arrowImages = new ImageList();
            arrowImages.ColorDepth = ColorDepth.Depth4Bit;
            arrowImages.ImageSize = new Size(10, 10);
            // Each glyph is fetched from ImageLoader by its enum value and passed through
            // ImageCache.Register. The image that Register returns, not the one that was loaded,
            // is the one added to the list.
            Image image = App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageUp_NOMARK));
            Image image2 = App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageDown_NOMARK));
            Image image3 = App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageLeft_NOMARK));
            Image image4 = App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageRight_NOMARK));
            Image image5 = App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Pinned_NOMARK));
            Image image6 = App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Unpinned_NOMARK));
            // The order of insertion fixes the indices: ImageUp is 0, ImageDown 1, ImageLeft 2,
            // ImageRight 3, Pinned 4 and Unpinned 5. Reordering these Add calls changes which
            // glyph any lookup by index gets.
            arrowImages.Images.Add(image);
            arrowImages.Images.Add(image2);
            arrowImages.Images.Add(image3);
            arrowImages.Images.Add(image4);
            arrowImages.Images.Add(image5);
            arrowImages.Images.Add(image6);
        }

        public TitleBarControl()
        {
        }

        public void RedrawTitleBar()
        {
        }

        private Rectangle GetArrowRectangle()
        {
            return default(Rectangle);
        }

        private string BuildTitleText()
        {
            return null;
        }

        private Color GetTextColor()
        {
            return default(Color);
        }

        private bool HasCustomBackColor()
        {
            return true;
        }

        private bool HasCustomForeColor()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// The bounds are passed by ref, so any change made here is seen by the caller after the
        /// method returns. DrawImage and DrawButtons take their bounds the same way.
        /// </summary>
        private void DrawArrow(PaintEventArgs e, ref Rectangle bounds)
        {
        }

        private void DrawBackground(PaintEventArgs e)
        {
        }

        private void DrawImage(PaintEventArgs e, ref Rectangle bounds)
        {
        }

        /// <summary>
        /// Marked internal, so other types in this assembly can call it but code outside the
        /// assembly cannot. The same holds for GetInactiveBackColor.
        /// </summary>
        internal Color GetActiveBackColor()
        {
            return default(Color);
        }

        internal Color GetInactiveBackColor()
        {
            return default(Color);
        }

        /// <summary>
        /// Protected virtual, so a derived control can override it to react to the change without
        /// attaching a handler to ActiveChanged.
        /// </summary>
        protected virtual void OnActiveChanged()
        {
        }

        protected virtual void OnArrowClick()
        {
        }

        protected virtual void OnArrowHover()
        {
        }

        protected virtual void OnArrowLeave()
        {
        }

        protected virtual void OnButtonClick()
        {
        }

        protected virtual void OnImageChanged()
        {
        }

        protected virtual void OnIconChanged()
        {
        }

        protected virtual void OnStyleChanged()
        {
        }

        protected virtual void OnGradientChanged()
        {
        }

        protected virtual void OnBackgroundChanged()
        {
        }

        protected virtual void OnTitleTextChanged()
        {
        }

        protected virtual void OnPreTextChanged()
        {
        }

        protected virtual void OnPostTextChanged()
        {
        }

        protected virtual void OnSeparatorChanged()
        {
        }

        protected virtual void OnAlignmentChanged()
        {
        }

        protected virtual void OnPaddingChanged()
        {
        }

        protected virtual void OnOrientationChanged()
        {
        }

        protected virtual void OnPlacementChanged()
        {
        }

        protected virtual void OnRenderingChanged()
        {
        }

        protected virtual void OnClearTypeChanged()
        {
        }

        protected virtual void OnInactiveColorChanged()
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
        }

        protected override void OnMouseEnter(EventArgs e)
        {
        }

        protected override void OnMouseLeave(EventArgs e)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
        }

        protected virtual void OnMouseOverColorChanged()
        {
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
        }

        protected virtual void OnActiveColorChanged()
        {
        }

        protected virtual void OnColorChanged()
        {
        }

        protected virtual void OnImageIndexChanged()
        {
        }

        protected virtual void OnImageSourceChanged()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        protected virtual void OnArrowStyleChanged()
        {
        }

        protected virtual void OnArrowVisibleChanged()
        {
        }

        protected virtual void OnArrowPlacementChanged()
        {
        }

        protected virtual void OnArrowGapChanged()
        {
        }

        protected override void OnResize(EventArgs e)
        {
        }

        protected virtual void OnImageGapChanged()
        {
        }

        /// <summary>
        /// Control's Text setter calls this override. The TextChanged event declared above is a
        /// different handler list from the inherited one.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
        }

        protected virtual void OnButtonsChanged()
        {
        }

        private void AttachButtons()
        {
        }

        private void OnButtonsClearing(object sender, EventArgs e)
        {
        }

        private void OnButtonInserted(int index, object value)
        {
        }

        private void OnButtonsCleared(object sender, EventArgs e)
        {
        }

        private void OnButtonRemoved(int index, object value)
        {
        }

        protected virtual void OnButtonPressed()
        {
        }

        public void PerformButtonClick()
        {
        }

        private void DrawButtons(PaintEventArgs e, ref Rectangle bounds)
        {
        }

        private void RestoreArrowStyle()
        {
        }

        private void RestoreIsActive()
        {
        }

        private void RestoreUseClearTypeOffice()
        {
        }

        private void RestoreUseClearTypeMediaPlayer()
        {
        }

        private void RestoreArrowPlacement()
        {
        }

        private void RestoreArrowButtons()
        {
        }

        /// <summary>
        /// Control declares ResetBackColor as virtual, and the property grid uses a public Reset
        /// method for a property when it runs Reset, so this override sets what resetting BackColor
        /// does for this control.
        /// </summary>
        public override void ResetBackColor()
        {
        }

        private void RestoreTextDirection()
        {
        }

        private void RestoreDock()
        {
        }

        private void RestoreArrowGap()
        {
        }

        private void RestoreImageGap()
        {
        }

        /// <summary>
        /// Overrides Control's virtual ResetForeColor, so it sets what resetting ForeColor does
        /// here, as ResetBackColor does for BackColor.
        /// </summary>
        public override void ResetForeColor()
        {
        }

        public void ClickArrow()
        {
        }

        public void ShowArrow()
        {
        }

        public void HideArrow()
        {
        }

        public void ToggleActive()
        {
        }

        private void RestoreTitleIcon()
        {
        }

        private void RestoreTitleImage()
        {
        }

        private void RestoreImagePlacement()
        {
        }

        private void RestoreImageIndex()
        {
        }

        private void RestoreImageSource()
        {
        }

        private void RestoreImageTextGap()
        {
        }

        private void RestoreInactiveBackColor()
        {
        }

        private void RestoreInactiveForeColor()
        {
        }

        private void RestoreVerticalAlignment()
        {
        }

        private void RestoreGradientStartColor()
        {
        }

        private void RestoreBottomPadding()
        {
        }

        private void RestoreLeftPadding()
        {
        }

        private void RestoreRightPadding()
        {
        }

        private void RestoreTopPadding()
        {
        }

        private void RestorePostSeparator()
        {
        }

        private void RestorePostText()
        {
        }

        private void RestorePreSeparator()
        {
        }

        private void RestorePreText()
        {
        }

        private void RestoreStyle()
        {
        }

        private void RestoreHorizontalAlignment()
        {
        }

        private void RestoreTextRendering()
        {
        }

        private bool HasCustomActiveGradientColor()
        {
            return true;
        }

        private bool HasCustomGradientColors()
        {
            return true;
        }

        private bool HasCustomBackgroundStyle()
        {
            return true;
        }

        private bool HasCustomInactiveGradientColor()
        {
            return true;
        }

        /// <summary>
        /// With DefaultValue, the designer leaves ArrowStyle out of generated code while it equals
        /// JustArrow and shows it in bold once it differs. The string is turned into the enum value
        /// by the type's converter, and the same holds for the enum defaults below.
        /// </summary>
        [Description("Should control act like a button."), Category("Behavior"), DefaultValue(typeof(ButtonStyle), "JustArrow")]
        public ButtonStyle ArrowStyle
        {
            get
            {
                return default(ButtonStyle);
            }
            set
            {
            }
        }

        [Description("Value indicating if control should be drawn active."), DefaultValue(true), Category("Appearance")]
        public bool IsActive
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Category("Appearance"), DefaultValue(true), Description("Should the Office 2007 styles draw text using ClearType.")]
        public bool UseClearTypeOffice
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Category("Appearance"), Description("Should the Media Player styles draw text using ClearType."), DefaultValue(true)]
        public bool UseClearTypeMediaPlayer
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Category("Appearance"), Description("Position of arrow."), DefaultValue(typeof(Placement), "Far")]
        public Placement ArrowPlacement
        {
            get
            {
                return default(Placement);
            }
            set
            {
            }
        }

        [Category("Appearance"), DefaultValue(typeof(ArrowButtonKind), "None"), Description("Which (if any) arrow button should be displayed.")]
        public ArrowButtonKind ArrowButtons
        {
            get
            {
                return default(ArrowButtonKind);
            }
            set
            {
            }
        }

        /// <summary>
        /// The default string is converted by Color's TypeConverter into the named system colour
        /// ActiveCaption, so the default follows the Windows caption colour instead of a fixed RGB
        /// value.
        /// </summary>
        [DefaultValue(typeof(Color), "ActiveCaption")]
        public override Color BackColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        [DefaultValue(typeof(App.Theming.DockAlignment), "Horizontal"), Category("Appearance"), Description("Direction that text and images are positioned.")]
        public App.Theming.DockAlignment TextDirection
        {
            get
            {
                return default(App.Theming.DockAlignment);
            }
            set
            {
            }
        }

        /// <summary>
        /// Overriding Dock lets this control carry its own DefaultValue attribute, which marks
        /// DockStyle.None as the value the designer does not write out.
        /// </summary>
        [DefaultValue(typeof(DockStyle), "None")]
        public override DockStyle Dock
        {
            get
            {
                return default(DockStyle);
            }
            set
            {
            }
        }

        [DefaultValue(3), Category("Appearance"), Description("Gap between edge and start of arrow.")]
        public int ArrowGap
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [Description("Gap between edge and start of image."), Category("Appearance"), DefaultValue(0)]
        public int ImageGap
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// As with BackColor, the default resolves to the system colour ActiveCaptionText, and the
        /// inactive pair below uses InactiveCaption and InactiveCaptionText.
        /// </summary>
        [DefaultValue(typeof(Color), "ActiveCaptionText")]
        public override Color ForeColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        /// <summary>
        /// Unlike most properties here, this one, GradientColors, BackgroundStyle and
        /// InactiveGradientColor have no DefaultValue attribute, so the designer has no fixed value
        /// to compare against when it decides whether to write them out.
        /// </summary>
        [Category("Appearance"), Description("Second color available for active gradients.")]
        public Color ActiveGradientColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        [Category("Appearance"), Description("Determine colors used when drawing a gradient background.")]
        public GradientSettings GradientColors
        {
            get
            {
                return default(GradientSettings);
            }
            set
            {
            }
        }

        [Description("Policy used to draw the background."), Category("Appearance")]
        public BackgroundPolicy BackgroundStyle
        {
            get
            {
                return default(BackgroundPolicy);
            }
            set
            {
            }
        }

        [Category("Appearance"), Description("Second color available for inactive gradients.")]
        public Color InactiveGradientColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        /// <summary>
        /// The null default means a designer-built form writes TitleIcon to code only after an icon
        /// has been assigned. TitleImage below works the same way.
        /// </summary>
        [Description("Icon to draw in the title."), Category("Appearance"), DefaultValue((string)null)]
        public Icon TitleIcon
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Description("Image to draw in the title."), DefaultValue((string)null), Category("Appearance")]
        public Image TitleImage
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Category("Appearance"), DefaultValue(typeof(Placement), "Near"), Description("Position of image/icon.")]
        public Placement ImagePlacement
        {
            get
            {
                return default(Placement);
            }
            set
            {
            }
        }

        /// <summary>
        /// Following the attribute's description, the index selects an entry in the ImageList held
        /// by ImageSource; its default of 0 is the list's first entry.
        /// </summary>
        [Category("Appearance"), Description("Index into associated ImageList."), DefaultValue(0)]
        public int ImageIndex
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [Category("Appearance"), Description("Source of images associated with ImageIndex."), DefaultValue((string)null)]
        public ImageList ImageSource
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [DefaultValue(3), Category("Appearance"), Description("Gap between image and start of text.")]
        public int ImageTextGap
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [DefaultValue(typeof(Color), "InactiveCaption"), Description("Background color used when drawing the control inactive."), Category("Appearance")]
        public Color InactiveBackColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        [DefaultValue(typeof(Color), "InactiveCaptionText"), Description("Text color used when drawing the control inactive."), Category("Appearance")]
        public Color InactiveForeColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        [Category("Appearance"), DefaultValue(typeof(StringAlignment), "Center"), Description("Determine where items are postitioned downwards.")]
        public StringAlignment VerticalAlignment
        {
            get
            {
                return default(StringAlignment);
            }
            set
            {
            }
        }

        /// <summary>
        /// Color.Empty is the default. It is not equal to any real colour, including fully
        /// transparent black, so a colour set explicitly to transparent still counts as different
        /// from the default.
        /// </summary>
        [Category("Appearance"), Description("Determine colors used when drawing a gradient background."), DefaultValue(typeof(Color), "Empty")]
        public Color GradientStartColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        /// <summary>
        /// Each edge has its own padding field, defaulting to 3 pixels, so the top and bottom can
        /// differ from the left and right.
        /// </summary>
        [Description("Gap between bottom edge and end of drawn items."), Category("Appearance"), DefaultValue(3)]
        public int BottomPadding
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [Description("Gap between left edge and start of drawn items."), Category("Appearance"), DefaultValue(3)]
        public int LeftPadding
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [Category("Appearance"), Description("Gap between right edge and end of drawn items."), DefaultValue(3)]
        public int RightPadding
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [Description("Gap between top edge and start of drawn items."), Category("Appearance"), DefaultValue(3)]
        public int TopPadding
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Localizable(true) makes the designer store this value per culture in the form's
        /// resources when the form itself is marked Localizable. The same applies to PostText,
        /// PreSeparator and PreText.
        /// </summary>
        [Category("Appearance"), Description("Separator between Text and PostText."), DefaultValue(" - "), Localizable(true)]
        public string PostSeparator
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Description("Text to postfix the title."), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string PostText
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [DefaultValue(" - "), Category("Appearance"), Description("Separator between PreText and Text."), Localizable(true)]
        public string PreSeparator
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Description("Text to prefix the title."), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string PreText
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// RefreshProperties.All makes the property grid read every property again after Style
        /// changes, so values that depend on the style show their current state.
        /// </summary>
        [DefaultValue(typeof(App.Skins.VisualStyle), "Office2007Blue"), Description("Visual style of the control."), RefreshProperties(RefreshProperties.All), Category("Appearance")]
        public App.Skins.VisualStyle Style
        {
            get
            {
                return default(App.Skins.VisualStyle);
            }
            set
            {
            }
        }

        [DefaultValue(typeof(StringAlignment), "Near"), Description("Determine where the text is postitioned across."), Category("Appearance")]
        public StringAlignment HorizontalAlignment
        {
            get
            {
                return default(StringAlignment);
            }
            set
            {
            }
        }

        /// <summary>
        /// SystemDefault leaves the text rendering hint to the system's own font-smoothing settings
        /// rather than forcing antialiasing or ClearType.
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault"), Description("Specifies the rendering hint to use when drawing text."), Category("Appearance")]
        public System.Drawing.Text.TextRenderingHint TextRendering
        {
            get
            {
                return default(System.Drawing.Text.TextRenderingHint);
            }
            set
            {
            }
        }

        /// <summary>
        /// Content serialization makes the designer write code that adds each button to the
        /// existing collection. The property has no setter, so assigning a new collection is not
        /// possible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Appearance"), Description("Collection of buttons to show on titlebar.")]
        public ButtonCollection Buttons
        {
            get
            {
                return null;
            }
        }
    }
}
