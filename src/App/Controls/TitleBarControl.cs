/*
 * Declares a Windows Forms title-bar control whose look is set through designer-visible
 * properties, with one change event for each setting and a protected virtual On method beside most
 * of those events, so a subclass can override instead of subscribing. A static constructor builds
 * one shared ImageList of six glyphs before the type is first used, and every instance uses that
 * same list. The drawing helpers for the arrow, image and buttons take the drawing bounds by
 * reference, so the paint path can pass one rectangle through them in turn. Reset and ShouldSerialize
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
        private Orientation textDirection;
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
        private bool arrowShown = true;
        private static readonly Color[][] styleColors = {
            new Color[] { Color.FromArgb(227, 239, 255), Color.FromArgb(175, 210, 255), Color.FromArgb(21, 66, 139) },
            new Color[] { Color.FromArgb(110, 110, 110), Color.FromArgb(45, 45, 45), Color.White },
            new Color[] { Color.FromArgb(248, 248, 250), Color.FromArgb(200, 204, 212), Color.FromArgb(76, 83, 92) },
            new Color[] { Color.FromArgb(95, 140, 210), Color.FromArgb(20, 55, 120), Color.White },
            new Color[] { Color.FromArgb(255, 200, 120), Color.FromArgb(230, 120, 20), Color.White },
            new Color[] { Color.FromArgb(170, 130, 210), Color.FromArgb(90, 40, 140), Color.White } };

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
            // The order of insertion fixes the indices: ImageUp is 0, ImageDown 1, ImageLeft 2,
            // ImageRight 3, Pinned 4 and Unpinned 5. Reordering these Add calls changes which
            // glyph any lookup by index gets.
            arrowImages.Images.Add(App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageUp_NOMARK)));
            arrowImages.Images.Add(App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageDown_NOMARK)));
            arrowImages.Images.Add(App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageLeft_NOMARK)));
            arrowImages.Images.Add(App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_ImageRight_NOMARK)));
            arrowImages.Images.Add(App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Pinned_NOMARK)));
            arrowImages.Images.Add(App.Theming.ImageCache.Register(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Unpinned_NOMARK)));
        }

        public TitleBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            isActive = useClearTypeOffice = useClearTypeMediaPlayer = true;
            arrowPlacement = Placement.Far;
            arrowGap = imageTextGap = topPadding = bottomPadding = leftPadding = rightPadding = 3;
            base.BackColor = SystemColors.ActiveCaption;
            base.ForeColor = SystemColors.ActiveCaptionText;
            activeGradientColor = SystemColors.GradientActiveCaption;
            inactiveGradientColor = SystemColors.GradientInactiveCaption;
            inactiveBackColor = SystemColors.InactiveCaption;
            inactiveForeColor = SystemColors.InactiveCaptionText;
            verticalAlignment = StringAlignment.Center;
            preSeparator = postSeparator = " - ";
            preText = postText = "";
            arrowRenderer = new ArrowRenderer();
            imageAttributes = new ImageAttributes();
            // Inactive images are drawn in grey.
            imageAttributes.SetColorMatrix(new ColorMatrix(new float[][] { new float[] { .3f, .3f, .3f, 0, 0 }, new float[] { .59f, .59f, .59f, 0, 0 },
                new float[] { .11f, .11f, .11f, 0, 0 }, new float[] { 0, 0, 0, 1, 0 }, new float[] { 0, 0, 0, 0, 1 } }));
            buttons = new ButtonCollection();
            AttachButtons();
        }

        public void RedrawTitleBar()
        {
            Invalidate();
        }

        private Rectangle GetArrowRectangle()
        {
            Rectangle bounds = new Rectangle(leftPadding, topPadding, Width - leftPadding - rightPadding, Height - topPadding - bottomPadding);
            return CutArrow(ref bounds);
        }

        /// <summary>
        /// Takes the arrow's cell, ArrowGap away from the ArrowPlacement end, off the bounds.
        /// </summary>
        private Rectangle CutArrow(ref Rectangle bounds)
        {
            if (arrowButtons == ArrowButtonKind.None || !arrowShown)
                return Rectangle.Empty;
            bool bFar = arrowPlacement == Placement.Far;
            TakeCell(ref bounds, arrowGap, bFar, 0);
            return PlaceInCell(TakeCell(ref bounds, 14, bFar, arrowGap), new Size(14, 14));
        }

        /// <summary>
        /// Takes a cell nLength long in the text direction from the near or far end of the bounds
        /// and leaves nGap between it and the rest.
        /// </summary>
        private Rectangle TakeCell(ref Rectangle bounds, int nLength, bool bFar, int nGap)
        {
            Rectangle cell;
            if (textDirection == Orientation.Vertical)
            {
                cell = new Rectangle(bounds.X, bFar ? bounds.Bottom - nLength : bounds.Y, bounds.Width, nLength);
                bounds.Height -= nLength + nGap;
                bounds.Y += bFar ? 0 : nLength + nGap;
            }
            else
            {
                cell = new Rectangle(bFar ? bounds.Right - nLength : bounds.X, bounds.Y, nLength, bounds.Height);
                bounds.Width -= nLength + nGap;
                bounds.X += bFar ? 0 : nLength + nGap;
            }
            return cell;
        }

        /// <summary>
        /// Places an item of the given size in a cell, across the text direction by VerticalAlignment.
        /// </summary>
        private Rectangle PlaceInCell(Rectangle cell, Size size)
        {
            bool bVertical = textDirection == Orientation.Vertical;
            int nSpace = bVertical ? cell.Width - size.Width : cell.Height - size.Height;
            int nOffset = verticalAlignment == StringAlignment.Near ? 0 : verticalAlignment == StringAlignment.Far ? nSpace : nSpace / 2;
            return bVertical ? new Rectangle(cell.X + nOffset, cell.Y, size.Width, size.Height) : new Rectangle(cell.X, cell.Y + nOffset, size.Width, size.Height);
        }

        private string BuildTitleText()
        {
            string strText = Text;
            if (!string.IsNullOrEmpty(preText))
                strText = preText + preSeparator + strText;
            if (!string.IsNullOrEmpty(postText))
                strText = strText + postSeparator + postText;
            return strText;
        }

        private Color GetTextColor()
        {
            if (!isActive)
                return inactiveForeColor;
            return backgroundStyle == BackgroundPolicy.Style && style != App.Skins.VisualStyle.Plain ? styleColors[(int)style][2] : ForeColor;
        }

        private bool ShouldSerializeBackColor()
        {
            return true;
        }

        private bool ShouldSerializeForeColor()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                imageAttributes.Dispose();
                buttons.Clearing -= OnButtonsClearing;
                buttons.Cleared -= OnButtonsCleared;
                buttons.Inserted -= OnButtonInserted;
                buttons.Removed -= OnButtonRemoved;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bounds are passed by ref, so any change made here is seen by the caller after the
        /// method returns. DrawImage and DrawButtons take their bounds the same way.
        /// </summary>
        private void DrawArrow(PaintEventArgs e, ref Rectangle bounds)
        {
            Rectangle rect = CutArrow(ref bounds);
            if (!rect.IsEmpty)
                arrowRenderer.Draw(e.Graphics, rect, arrowImages.Images[(int)arrowButtons - 1], arrowHot, pressed && arrowStyle == ButtonStyle.JustArrow);
        }

        private void DrawBackground(PaintEventArgs e)
        {
            Color first = isActive ? GetActiveBackColor() : GetInactiveBackColor();
            Color second = isActive ? activeGradientColor : inactiveGradientColor;
            if (backgroundStyle == BackgroundPolicy.Style && isActive && style != App.Skins.VisualStyle.Plain)
            {
                first = styleColors[(int)style][0];
                second = styleColors[(int)style][1];
            }
            else if (backgroundStyle == BackgroundPolicy.Gradient && gradientColors != GradientSettings.BackToGradient)
            {
                Color back = first;
                first = gradientColors == GradientSettings.StartToBack && !gradientStartColor.IsEmpty ? gradientStartColor : second;
                second = back;
            }
            else if (backgroundStyle == BackgroundPolicy.Solid || style == App.Skins.VisualStyle.Plain)
                second = first;
            // Acting as a button, the bar looks pressed with the colours swapped and hot when lighter.
            if (arrowStyle == ButtonStyle.Button && pressed)
            {
                Color back = first;
                first = second;
                second = back;
            }
            else if (arrowStyle == ButtonStyle.Button && mouseOver)
            {
                first = ControlPaint.Light(first);
                second = ControlPaint.Light(second);
            }
            if (Width <= 0 || Height <= 0)
                return;
            float angle = textDirection == Orientation.Vertical ? 0f : 90f;
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, first, second, angle))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        private void DrawImage(PaintEventArgs e, ref Rectangle bounds)
        {
            currentImage = titleImage;
            if (currentImage == null && imageSource != null && imageIndex >= 0 && imageIndex < imageSource.Images.Count)
                currentImage = imageSource.Images[imageIndex];
            Size size = titleIcon != null ? titleIcon.Size : currentImage != null ? currentImage.Size : Size.Empty;
            if (size.IsEmpty)
                return;
            bool bFar = imagePlacement == Placement.Far;
            TakeCell(ref bounds, imageGap, bFar, 0);
            Rectangle rect = PlaceInCell(TakeCell(ref bounds, textDirection == Orientation.Vertical ? size.Height : size.Width, bFar, imageTextGap), size);
            if (titleIcon != null)
                e.Graphics.DrawIcon(titleIcon, rect);
            else if (isActive)
                e.Graphics.DrawImage(currentImage, rect);
            else
                e.Graphics.DrawImage(currentImage, rect, 0, 0, size.Width, size.Height, GraphicsUnit.Pixel, imageAttributes);
        }

        /// <summary>
        /// Marked internal, so other types in this assembly can call it but code outside the
        /// assembly cannot. The same holds for GetInactiveBackColor.
        /// </summary>
        internal Color GetActiveBackColor()
        {
            return BackColor;
        }

        internal Color GetInactiveBackColor()
        {
            return inactiveBackColor;
        }

        /// <summary>
        /// Protected virtual, so a derived control can override it to react to the change without
        /// attaching a handler to ActiveChanged.
        /// </summary>
        protected virtual void OnActiveChanged()
        {
            ActiveChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnArrowClick()
        {
            ArrowClick?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnArrowHover()
        {
            ArrowHover?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnArrowLeave()
        {
            ArrowLeave?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnButtonClick()
        {
            ButtonReleased?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnImageChanged()
        {
            ImageChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnIconChanged()
        {
            IconChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnGradientChanged()
        {
            GradientChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnBackgroundChanged()
        {
            BackgroundChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnTitleTextChanged()
        {
            TextChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnPreTextChanged()
        {
            PreTextChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnPostTextChanged()
        {
            PostTextChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnSeparatorChanged()
        {
            SeparatorChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnAlignmentChanged()
        {
            AlignmentChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnPaddingChanged()
        {
            PaddingChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnOrientationChanged()
        {
            OrientationChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnPlacementChanged()
        {
            PlacementChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnRenderingChanged()
        {
            RenderingChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnClearTypeChanged()
        {
            ClearTypeChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnInactiveColorChanged()
        {
            InactiveColorChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mouseDown = e.Button == MouseButtons.Left;
            if (mouseDown && (arrowStyle == ButtonStyle.Button || arrowHot))
            {
                pressed = true;
                if (arrowStyle == ButtonStyle.Button)
                    OnButtonPressed();
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseOver = true;
            if (arrowStyle == ButtonStyle.Button)
            {
                ButtonEnter?.Invoke(this, EventArgs.Empty);
                OnMouseOverColorChanged();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOver = false;
            if (arrowHot)
            {
                arrowHot = false;
                OnArrowLeave();
            }
            OnMouseOverColorChanged();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool bHot = arrowStyle == ButtonStyle.JustArrow && GetArrowRectangle().Contains(e.Location);
            if (bHot != arrowHot)
            {
                arrowHot = bHot;
                if (bHot)
                    OnArrowHover();
                else
                    OnArrowLeave();
            }
        }

        protected virtual void OnMouseOverColorChanged()
        {
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mouseDown = false;
            if (!pressed)
                return;
            pressed = false;
            if (arrowStyle == ButtonStyle.Button)
                OnButtonClick();
            else if (GetArrowRectangle().Contains(e.Location))
                OnArrowClick();
            Invalidate();
        }

        protected virtual void OnActiveColorChanged()
        {
            ActiveColorChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnColorChanged()
        {
            ColorChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnImageIndexChanged()
        {
            ImageIndexChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnImageSourceChanged()
        {
            ImageSourceChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawBackground(e);
            Rectangle bounds = new Rectangle(leftPadding, topPadding, Width - leftPadding - rightPadding, Height - topPadding - bottomPadding);
            DrawArrow(e, ref bounds);
            DrawButtons(e, ref bounds);
            DrawImage(e, ref bounds);
            bool bClearType = style.ToString().StartsWith("Office") ? useClearTypeOffice : style.ToString().StartsWith("MediaPlayer") && useClearTypeMediaPlayer;
            e.Graphics.TextRenderingHint = textRendering == System.Drawing.Text.TextRenderingHint.SystemDefault && bClearType ? System.Drawing.Text.TextRenderingHint.ClearTypeGridFit : textRendering;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush brush = new SolidBrush(GetTextColor()))
            {
                format.Alignment = horizontalAlignment;
                format.LineAlignment = verticalAlignment;
                format.Trimming = StringTrimming.EllipsisCharacter;
                // Vertical text is horizontal text turned a quarter clockwise, as DirectionVertical
                // draws it; turning the graphics places it alike on every GDI+ (libgdiplus misplaces DirectionVertical).
                RectangleF rect = bounds;
                System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                if (textDirection == Orientation.Vertical)
                {
                    e.Graphics.TranslateTransform(bounds.Right, bounds.Top);
                    e.Graphics.RotateTransform(90f);
                    rect = new RectangleF(0, 0, bounds.Height, bounds.Width);
                }
                e.Graphics.DrawString(BuildTitleText(), Font, brush, rect, format);
                e.Graphics.Restore(state);
            }
        }

        protected virtual void OnArrowStyleChanged()
        {
            ArrowStyleChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnArrowVisibleChanged()
        {
            ArrowVisibleChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnArrowPlacementChanged()
        {
            ArrowPlacementChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected virtual void OnArrowGapChanged()
        {
            ArrowGapChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected virtual void OnImageGapChanged()
        {
            ImageGapChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>
        /// Control's Text setter calls this override. The TextChanged event declared above is a
        /// different handler list from the inherited one.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnTitleTextChanged();
        }

        protected virtual void OnButtonsChanged()
        {
            ButtonsChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        private void AttachButtons()
        {
            buttons.Clearing += OnButtonsClearing;
            buttons.Cleared += OnButtonsCleared;
            buttons.Inserted += OnButtonInserted;
            buttons.Removed += OnButtonRemoved;
        }

        private void OnButtonsClearing(object sender, EventArgs e)
        {
            foreach (ButtonItem item in buttons)
                item.Bounds = Rectangle.Empty;
        }

        private void OnButtonInserted(int index, object value)
        {
            OnButtonsChanged();
        }

        private void OnButtonsCleared(object sender, EventArgs e)
        {
            OnButtonsChanged();
        }

        private void OnButtonRemoved(int index, object value)
        {
            ((ButtonItem)value).Bounds = Rectangle.Empty;
            OnButtonsChanged();
        }

        protected virtual void OnButtonPressed()
        {
            ButtonPressed?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void PerformButtonClick()
        {
            OnButtonPressed();
            OnButtonClick();
        }

        private void DrawButtons(PaintEventArgs e, ref Rectangle bounds)
        {
            // Each button is a square cell at the far end, the first one outermost.
            foreach (ButtonItem item in buttons)
            {
                int nLength = textDirection == Orientation.Vertical ? bounds.Width : bounds.Height;
                item.Bounds = TakeCell(ref bounds, nLength, true, 1);
                if (item.Image != null)
                    e.Graphics.DrawImage(item.Image, PlaceInCell(item.Bounds, item.Image.Size));
                else
                    TextRenderer.DrawText(e.Graphics, item.Text, Font, item.Bounds, GetTextColor(), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                ControlPaint.DrawBorder(e.Graphics, item.Bounds, GetTextColor(), ButtonBorderStyle.Dotted);
            }
        }

        private void ResetArrowStyle()
        {
        }

        private void ResetIsActive()
        {
        }

        private void ResetUseClearTypeOffice()
        {
        }

        private void ResetUseClearTypeMediaPlayer()
        {
        }

        private void ResetArrowPlacement()
        {
        }

        private void ResetArrowButtons()
        {
        }

        /// <summary>
        /// Control declares ResetBackColor as virtual, and the property grid uses a public Reset
        /// method for a property when it runs Reset, so this override sets what resetting BackColor
        /// does for this control.
        /// </summary>
        public override void ResetBackColor()
        {
            BackColor = SystemColors.ActiveCaption;
        }

        private void ResetTextDirection()
        {
        }

        private void ResetDock()
        {
        }

        private void ResetArrowGap()
        {
        }

        private void ResetImageGap()
        {
        }

        /// <summary>
        /// Overrides Control's virtual ResetForeColor, so it sets what resetting ForeColor does
        /// here, as ResetBackColor does for BackColor.
        /// </summary>
        public override void ResetForeColor()
        {
            ForeColor = SystemColors.ActiveCaptionText;
        }

        public void ClickArrow()
        {
            OnArrowClick();
        }

        public void ShowArrow()
        {
            arrowShown = true;
            OnArrowVisibleChanged();
        }

        public void HideArrow()
        {
            arrowShown = false;
            OnArrowVisibleChanged();
        }

        public void ToggleActive()
        {
            IsActive = !isActive;
        }

        private void ResetTitleIcon()
        {
        }

        private void ResetTitleImage()
        {
        }

        private void ResetImagePlacement()
        {
        }

        private void ResetImageIndex()
        {
        }

        private void ResetImageSource()
        {
        }

        private void ResetImageTextGap()
        {
        }

        private void ResetInactiveBackColor()
        {
        }

        private void ResetInactiveForeColor()
        {
        }

        private void ResetVerticalAlignment()
        {
        }

        private void ResetGradientStartColor()
        {
        }

        private void ResetBottomPadding()
        {
        }

        private void ResetLeftPadding()
        {
        }

        private void ResetRightPadding()
        {
        }

        private void ResetTopPadding()
        {
        }

        private void ResetPostSeparator()
        {
        }

        private void ResetPostText()
        {
        }

        private void ResetPreSeparator()
        {
        }

        private void ResetPreText()
        {
        }

        private void ResetStyle()
        {
        }

        private void ResetHorizontalAlignment()
        {
        }

        private void ResetTextRendering()
        {
        }

        private bool ShouldSerializeActiveGradientColor()
        {
            return true;
        }

        private bool ShouldSerializeGradientColors()
        {
            return true;
        }

        private bool ShouldSerializeBackgroundStyle()
        {
            return true;
        }

        private bool ShouldSerializeInactiveGradientColor()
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
                return arrowStyle;
            }
            set
            {
                if (arrowStyle != value) { arrowStyle = value; OnArrowStyleChanged(); }
            }
        }

        [Description("Value indicating if control should be drawn active."), DefaultValue(true), Category("Appearance")]
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (isActive != value) { isActive = value; OnActiveChanged(); }
            }
        }

        [Category("Appearance"), DefaultValue(true), Description("Should the Office 2007 styles draw text using ClearType.")]
        public bool UseClearTypeOffice
        {
            get
            {
                return useClearTypeOffice;
            }
            set
            {
                if (useClearTypeOffice != value) { useClearTypeOffice = value; OnClearTypeChanged(); }
            }
        }

        [Category("Appearance"), Description("Should the Media Player styles draw text using ClearType."), DefaultValue(true)]
        public bool UseClearTypeMediaPlayer
        {
            get
            {
                return useClearTypeMediaPlayer;
            }
            set
            {
                if (useClearTypeMediaPlayer != value) { useClearTypeMediaPlayer = value; OnClearTypeChanged(); }
            }
        }

        [Category("Appearance"), Description("Position of arrow."), DefaultValue(typeof(Placement), "Far")]
        public Placement ArrowPlacement
        {
            get
            {
                return arrowPlacement;
            }
            set
            {
                if (arrowPlacement != value) { arrowPlacement = value; OnArrowPlacementChanged(); }
            }
        }

        [Category("Appearance"), DefaultValue(typeof(ArrowButtonKind), "None"), Description("Which (if any) arrow button should be displayed.")]
        public ArrowButtonKind ArrowButtons
        {
            get
            {
                return arrowButtons;
            }
            set
            {
                if (arrowButtons != value) { arrowButtons = value; OnArrowVisibleChanged(); }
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
                return base.BackColor;
            }
            set
            {
                if (base.BackColor != value) { base.BackColor = value; OnColorChanged(); }
            }
        }

        [DefaultValue(typeof(Orientation), "Horizontal"), Category("Appearance"), Description("Direction that text and images are positioned.")]
        public Orientation TextDirection
        {
            get
            {
                return textDirection;
            }
            set
            {
                if (textDirection != value) { textDirection = value; OnOrientationChanged(); }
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
                return base.Dock;
            }
            set
            {
                base.Dock = value;
            }
        }

        [DefaultValue(3), Category("Appearance"), Description("Gap between edge and start of arrow.")]
        public int ArrowGap
        {
            get
            {
                return arrowGap;
            }
            set
            {
                if (arrowGap != value) { arrowGap = value; OnArrowGapChanged(); }
            }
        }

        [Description("Gap between edge and start of image."), Category("Appearance"), DefaultValue(0)]
        public int ImageGap
        {
            get
            {
                return imageGap;
            }
            set
            {
                if (imageGap != value) { imageGap = value; OnImageGapChanged(); }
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
                return base.ForeColor;
            }
            set
            {
                if (base.ForeColor != value) { base.ForeColor = value; OnColorChanged(); }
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
                return activeGradientColor;
            }
            set
            {
                if (activeGradientColor != value) { activeGradientColor = value; OnActiveColorChanged(); }
            }
        }

        [Category("Appearance"), Description("Determine colors used when drawing a gradient background.")]
        public GradientSettings GradientColors
        {
            get
            {
                return gradientColors;
            }
            set
            {
                if (gradientColors != value) { gradientColors = value; OnGradientChanged(); }
            }
        }

        [Description("Policy used to draw the background."), Category("Appearance")]
        public BackgroundPolicy BackgroundStyle
        {
            get
            {
                return backgroundStyle;
            }
            set
            {
                if (backgroundStyle != value) { backgroundStyle = value; OnBackgroundChanged(); }
            }
        }

        [Category("Appearance"), Description("Second color available for inactive gradients.")]
        public Color InactiveGradientColor
        {
            get
            {
                return inactiveGradientColor;
            }
            set
            {
                if (inactiveGradientColor != value) { inactiveGradientColor = value; OnInactiveColorChanged(); }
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
                return titleIcon;
            }
            set
            {
                if (titleIcon != value) { titleIcon = value; OnIconChanged(); }
            }
        }

        [Description("Image to draw in the title."), DefaultValue((string)null), Category("Appearance")]
        public Image TitleImage
        {
            get
            {
                return titleImage;
            }
            set
            {
                if (titleImage != value) { titleImage = value; OnImageChanged(); }
            }
        }

        [Category("Appearance"), DefaultValue(typeof(Placement), "Near"), Description("Position of image/icon.")]
        public Placement ImagePlacement
        {
            get
            {
                return imagePlacement;
            }
            set
            {
                if (imagePlacement != value) { imagePlacement = value; OnPlacementChanged(); }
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
                return imageIndex;
            }
            set
            {
                if (imageIndex != value) { imageIndex = value; OnImageIndexChanged(); }
            }
        }

        [Category("Appearance"), Description("Source of images associated with ImageIndex."), DefaultValue((string)null)]
        public ImageList ImageSource
        {
            get
            {
                return imageSource;
            }
            set
            {
                if (imageSource != value) { imageSource = value; OnImageSourceChanged(); }
            }
        }

        [DefaultValue(3), Category("Appearance"), Description("Gap between image and start of text.")]
        public int ImageTextGap
        {
            get
            {
                return imageTextGap;
            }
            set
            {
                if (imageTextGap != value) { imageTextGap = value; OnImageGapChanged(); }
            }
        }

        [DefaultValue(typeof(Color), "InactiveCaption"), Description("Background color used when drawing the control inactive."), Category("Appearance")]
        public Color InactiveBackColor
        {
            get
            {
                return inactiveBackColor;
            }
            set
            {
                if (inactiveBackColor != value) { inactiveBackColor = value; OnInactiveColorChanged(); }
            }
        }

        [DefaultValue(typeof(Color), "InactiveCaptionText"), Description("Text color used when drawing the control inactive."), Category("Appearance")]
        public Color InactiveForeColor
        {
            get
            {
                return inactiveForeColor;
            }
            set
            {
                if (inactiveForeColor != value) { inactiveForeColor = value; OnInactiveColorChanged(); }
            }
        }

        [Category("Appearance"), DefaultValue(typeof(StringAlignment), "Center"), Description("Determine where items are postitioned downwards.")]
        public StringAlignment VerticalAlignment
        {
            get
            {
                return verticalAlignment;
            }
            set
            {
                if (verticalAlignment != value) { verticalAlignment = value; OnAlignmentChanged(); }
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
                return gradientStartColor;
            }
            set
            {
                if (gradientStartColor != value) { gradientStartColor = value; OnGradientChanged(); }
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
                return bottomPadding;
            }
            set
            {
                if (bottomPadding != value) { bottomPadding = value; OnPaddingChanged(); }
            }
        }

        [Description("Gap between left edge and start of drawn items."), Category("Appearance"), DefaultValue(3)]
        public int LeftPadding
        {
            get
            {
                return leftPadding;
            }
            set
            {
                if (leftPadding != value) { leftPadding = value; OnPaddingChanged(); }
            }
        }

        [Category("Appearance"), Description("Gap between right edge and end of drawn items."), DefaultValue(3)]
        public int RightPadding
        {
            get
            {
                return rightPadding;
            }
            set
            {
                if (rightPadding != value) { rightPadding = value; OnPaddingChanged(); }
            }
        }

        [Description("Gap between top edge and start of drawn items."), Category("Appearance"), DefaultValue(3)]
        public int TopPadding
        {
            get
            {
                return topPadding;
            }
            set
            {
                if (topPadding != value) { topPadding = value; OnPaddingChanged(); }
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
                return postSeparator;
            }
            set
            {
                if (postSeparator != value) { postSeparator = value; OnSeparatorChanged(); }
            }
        }

        [Description("Text to postfix the title."), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string PostText
        {
            get
            {
                return postText;
            }
            set
            {
                if (postText != value) { postText = value; OnPostTextChanged(); }
            }
        }

        [DefaultValue(" - "), Category("Appearance"), Description("Separator between PreText and Text."), Localizable(true)]
        public string PreSeparator
        {
            get
            {
                return preSeparator;
            }
            set
            {
                if (preSeparator != value) { preSeparator = value; OnSeparatorChanged(); }
            }
        }

        [Description("Text to prefix the title."), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string PreText
        {
            get
            {
                return preText;
            }
            set
            {
                if (preText != value) { preText = value; OnPreTextChanged(); }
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
                return style;
            }
            set
            {
                if (style != value) { style = value; OnStyleChanged(); }
            }
        }

        [DefaultValue(typeof(StringAlignment), "Near"), Description("Determine where the text is postitioned across."), Category("Appearance")]
        public StringAlignment HorizontalAlignment
        {
            get
            {
                return horizontalAlignment;
            }
            set
            {
                if (horizontalAlignment != value) { horizontalAlignment = value; OnAlignmentChanged(); }
            }
        }

        /// <summary>
        /// SystemDefault leaves the text rendering hint to the system's own font-smoothing settings
        /// rather than forcing antialiasing or ClearType, except that the Office 2007 and Media Player
        /// styles draw ClearType while their UseClearType property is on.
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Text.TextRenderingHint), "SystemDefault"), Description("Specifies the rendering hint to use when drawing text."), Category("Appearance")]
        public System.Drawing.Text.TextRenderingHint TextRendering
        {
            get
            {
                return textRendering;
            }
            set
            {
                if (textRendering != value) { textRendering = value; OnRenderingChanged(); }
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
                return buttons;
            }
        }
    }
}
