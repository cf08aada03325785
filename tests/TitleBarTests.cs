/*
 * Tests the title bar control and the image loading and caching helpers beside it. The Bar
 * subclass calls the protected mouse overrides directly and renders itself to a bitmap, so
 * painting is checked pixel by pixel without a shown window. Near allows a small per-channel
 * difference for blended edges, and SameBitmap compares exactly. The ImageLoader tests write files
 * into fixed folders under the temp path and work against a shared static cache, so the cache test
 * clears it first. The property test drives every title bar setting by reflection from one table.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Controls;
using App.Theming;
using ImageKit.Catalog;
using Xunit;

namespace Tests
{
	public class TitleBarTests
	{
		/// <summary>Exposes the protected mouse overrides, as a form's mouse input would call them.</summary>
		class Bar : TitleBarControl
		{
			/// <summary>
			/// A 200x24 size with a solid background makes each pixel check see plain BackColor,
			/// apart from the image and text.
			/// </summary>
			public Bar() { Size = new Size(200, 24); BackgroundStyle = BackgroundPolicy.Solid; }
			/// <summary>
			/// Each event is at y=12, mid-height of the default 24-pixel bar, so only x decides
			/// what the pointer is over.
			/// </summary>
			public void Move(int x) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, 12, 0)); }
			public void Down(int x) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, 12, 0)); }
			public void Up(int x) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, 12, 0)); }
			public void Enter() { OnMouseEnter(EventArgs.Empty); }
			/// <summary>
			/// DrawToBitmap paints the whole control into a new bitmap of its current size; the bar
			/// does not need to be shown.
			/// </summary>
			public Bitmap Render() { Bitmap bmp = new Bitmap(Width, Height); DrawToBitmap(bmp, new Rectangle(0, 0, Width, Height)); return bmp; }
		}

		static Bitmap Solid(Color color, int w, int h)
		{
			Bitmap bmp = new Bitmap(w, h);
			using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
			return bmp;
		}

		static void Near(Color expected, Color actual)
		{
			// Each of red, green and blue must differ by less than 12, and alpha is not compared.
			Assert.True(Math.Abs(expected.R - actual.R) < 12 && Math.Abs(expected.G - actual.G) < 12 && Math.Abs(expected.B - actual.B) < 12, expected + " != " + actual);
		}

		static bool SameBitmap(Bitmap a, Bitmap b)
		{
			// b must be at least as large as a, or GetPixel throws; pixels are compared as full
			// ARGB values.
			for (int x = 0; x < a.Width; x++)
				for (int y = 0; y < a.Height; y++)
					if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
			return true;
		}

		[Fact]
		public void CatalogImageComesFromItsResourceOrIsABlankPlaceholder()
		{
			// Indexes with a stored image return it at its own size. eImageIndexAbout gives a
			// transparent 16x16 placeholder, and an out-of-range index still returns an image
			// rather than throwing.
			Assert.Equal(new Size(10, 10), ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Pinned_NOMARK).Size);
			Assert.Equal(new Size(351, 13), ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Indicators_NOMARK).Size);
			Bitmap blank = (Bitmap)ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexAbout);
			Assert.Equal(new Size(16, 16), blank.Size);
			Assert.Equal(0, blank.GetPixel(8, 8).A);
			Assert.NotNull(ImageLoader.GetImage((ImageLoader.ImageIndex)5000));
		}

		[Fact]
		public void ImageIconAndCursorLoadFromFilesAndMissingFilesGiveNull()
		{
			string dir = Path.Combine(Path.GetTempPath(), "h1files");
			Directory.CreateDirectory(dir);
			string png = Path.Combine(dir, "a.png"), ico = Path.Combine(dir, "a.ico");
			// The PNG comes back with its size and colour, one ICO file serves as both icon and
			// cursor, and missing files give null instead of an exception.
			Solid(Color.Red, 5, 4).Save(png, System.Drawing.Imaging.ImageFormat.Png);
			using (FileStream fs = File.Create(ico)) SystemIcons.Application.Save(fs);
			Image image = ImageLoader.LoadImage(png);
			Assert.Equal(new Size(5, 4), image.Size);
			Near(Color.Red, ((Bitmap)image).GetPixel(1, 1));
			Assert.NotNull(ImageLoader.LoadIcon(ico));
			Assert.NotNull(ImageLoader.LoadCursor(ico));
			Assert.Null(ImageLoader.LoadImage(Path.Combine(dir, "none.png")));
			Assert.Null(ImageLoader.LoadIcon(Path.Combine(dir, "none.ico")));
			Assert.Null(ImageLoader.LoadCursor(Path.Combine(dir, "none.cur")));
		}

		[Fact]
		public void PreloadCacheKeepsPathsAndCountsThoseNotLoadedYet()
		{
			string dir = Path.Combine(Path.GetTempPath(), "h1cache");
			Directory.CreateDirectory(dir);
			string a = Path.Combine(dir, "a.png"), b = Path.Combine(dir, "b.png");
			// b is deleted first, so preloading finds it missing.
			File.Delete(b);
			Solid(Color.Blue, 3, 3).Save(a, System.Drawing.Imaging.ImageFormat.Png);
			ImageLoader.ClearCache();
			// The duplicate path is kept once, in first-seen order, and only the unreadable b
			// counts as pending.
			ImageLoader.PreloadImages(new[] { a, b, a });
			Assert.Equal(new[] { a, b }, ImageLoader.CachedImagePaths);
			Assert.Equal(1, ImageLoader.PendingCount);
			// Loading a cached path returns the same instance each time.
			Assert.Same(ImageLoader.LoadImage(a), ImageLoader.LoadImage(a));
			Solid(Color.Green, 3, 3).Save(b, System.Drawing.Imaging.ImageFormat.Png);
			// Once b exists, loading it succeeds and leaves nothing pending; releasing a drops
			// only a's path.
			Assert.NotNull(ImageLoader.LoadImage(b));
			Assert.Equal(0, ImageLoader.PendingCount);
			ImageLoader.ReleaseImages(new[] { a });
			Assert.Equal(new[] { b }, ImageLoader.CachedImagePaths);
			ImageLoader.ClearCache();
			Assert.Empty(ImageLoader.CachedImagePaths);
		}

		[Fact]
		public void ImageStripIsCutIntoTilesInOrder()
		{
			Bitmap strip = Solid(Color.Red, 39, 13);
			// The 39x13 strip holds three 13-pixel tiles, with the middle one blue.
			using (Graphics g = Graphics.FromImage(strip)) g.FillRectangle(Brushes.Blue, 13, 0, 13, 13);
			// With a usable width of 26, only 26 / 13 = 2 tiles are cut and the third is ignored;
			// tile 1 is the blue one. The catalog strip gives 351 / 13 = 27 tiles.
			ImageList list = ImageCache.CreateImageList(strip, new Size(13, 13), 26);
			Assert.Equal(2, list.Images.Count);
			Near(Color.Blue, ((Bitmap)list.Images[1]).GetPixel(6, 6));
			Assert.Equal(27, ImageCache.CreateImageList(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Indicators_NOMARK), new Size(13, 13), 351).Images.Count);
		}

		[Fact]
		public void TitleBarOnAFormPaintsBackgroundImageAndComposedText()
		{
			using (Form form = new Form())
			{
				Bar bar = new Bar { BackColor = Color.Red, TitleImage = Solid(Color.Lime, 8, 8), LeftPadding = 5 };
				int resized = 0;
				bar.Resize += (s, e) => resized++;
				form.Controls.Add(bar);
				// Docking to the top stretches the bar across the form's client width and raises
				// Resize.
				bar.Dock = DockStyle.Top;
				Assert.Equal(DockStyle.Top, bar.Dock);
				Assert.Equal(form.ClientSize.Width, bar.Width);
				Assert.True(resized > 0);
				Bitmap bmp = bar.Render();
				Near(Color.Red, bmp.GetPixel(1, 1));
				// The point (8,12) falls inside the 8x8 image, which sits after the 5-pixel left
				// padding.
				Near(Color.Lime, bmp.GetPixel(8, 12));
				bar.ImagePlacement = Placement.Far;
				bar.RightPadding = 3;
				// At the far end with a 3-pixel right padding, the image covers the point 6 pixels
				// in from the right edge.
				Near(Color.Lime, bar.Render().GetPixel(bar.Width - 6, 12));
				bar.TitleImage = null;
				// With no TitleImage, the image is taken from ImageSource.
				bar.ImageSource = new ImageList();
				bar.ImageSource.Images.Add(Solid(Color.Blue, 16, 16));
				Near(Color.Blue, bar.Render().GetPixel(bar.Width - 8, 12));
				bar.BackgroundStyle = BackgroundPolicy.Gradient;
				bar.ActiveGradientColor = Color.Blue;
				bmp = bar.Render();
				// The gradient runs from BackColor red at the top to the active gradient colour
				// blue at the bottom; GradientToBack reverses it.
				Assert.True(bmp.GetPixel(1, 0).R > 200 && bmp.GetPixel(1, bar.Height - 1).B > 200);
				bar.GradientColors = GradientSettings.GradientToBack;
				Assert.True(bar.Render().GetPixel(1, 0).B > 200);
				form.Dispose();
				// Disposing the form disposes the bar it contains.
				Assert.True(bar.IsDisposed);
			}
		}

		[Fact]
		public void StyleBackgroundUsesTheVisualStyleColours()
		{
			Bar bar = new Bar { BackgroundStyle = BackgroundPolicy.Style, Style = App.Skins.VisualStyle.Office2007Black };
			Near(Color.FromArgb(110, 110, 110), bar.Render().GetPixel(1, 0));
			// With the Plain style, the Style background falls back to BackColor.
			bar.Style = App.Skins.VisualStyle.Plain;
			bar.BackColor = Color.Yellow;
			Near(Color.Yellow, bar.Render().GetPixel(1, 12));
		}

		[Fact]
		public void TitleIsPreTextSeparatorTextSeparatorPostTextAndSeparatorsNeedTheirText()
		{
			Bar composed = new Bar { PreText = "Pre", Text = "Mid", PostText = "Post", PreSeparator = ": " };
			Bar plain = new Bar { Text = "Pre: Mid - Post" };
			// PreText, ": ", Text, the default post separator and PostText draw exactly like "Pre:
			// Mid - Post", so the default post separator draws as " - ".
			Assert.True(SameBitmap(composed.Render(), plain.Render()));
			Bar alone = new Bar { Text = "Mid" };
			// Without pre and post text neither separator is drawn. The alignment change then
			// shows that these bitmap comparisons can fail.
			composed.PreText = composed.PostText = "";
			Assert.True(SameBitmap(composed.Render(), alone.Render()));
			alone.HorizontalAlignment = StringAlignment.Far;
			Assert.False(SameBitmap(composed.Render(), alone.Render()));
		}

		[Fact]
		public void VerticalTitleRunsDownFromTheTopInsideTheBar()
		{
			Bar bar = new Bar { Size = new Size(24, 200), TextDirection = Orientation.Vertical, Text = "Title", BackColor = Color.White, ForeColor = Color.Black };
			Bitmap bmp = bar.Render();
			int top = 200, bottom = 0;
			// Pixels darker than R 128 are the text. The test expects the text to start a few
			// pixels below the top and end well above the bottom of the 200-pixel bar.
			for (int x = 0; x < 24; x++)
				for (int y = 0; y < 200; y++)
					if (bmp.GetPixel(x, y).R < 128) { top = Math.Min(top, y); bottom = Math.Max(bottom, y); }
			Assert.True(top >= 3 && top < 10 && bottom > 20 && bottom < 100, top + ".." + bottom);
		}

		[Fact]
		public void ArrowHoverLeaveAndClickFollowTheMouse()
		{
			Bar bar = new Bar { ArrowButtons = ArrowButtonKind.Down };
			string log = "";
			bar.ArrowHover += (s, e) => log += "H";
			bar.ArrowLeave += (s, e) => log += "L";
			bar.ArrowClick += (s, e) => log += "C";
			int mouse = 0;
			bar.MouseMove += (s, e) => mouse++;
			bar.MouseDown += (s, e) => mouse++;
			// x=187 lies on the down arrow at the far end, and x=50 lies off it. Entering, leaving
			// and entering give H, L, H; a press and release on the arrow gives C, one off it
			// gives nothing, and ClickArrow gives C.
			bar.Move(187);
			bar.Move(50);
			bar.Move(187);
			bar.Down(187);
			bar.Up(187);
			bar.Down(50);
			bar.Up(50);
			bar.ClickArrow();
			Assert.Equal("HLHCC", log);
			// The three moves and two presses still raise the base MouseMove and MouseDown events.
			Assert.Equal(5, mouse);
			bar.Move(50);
			bar.ArrowPlacement = Placement.Near;
			// After the placement change the arrow is at the near end, so x=12 hovers it.
			bar.Move(12);
			// Hiding the arrow while it is hovered raises a leave, and later moves over its places
			// raise nothing until ShowArrow.
			bar.HideArrow();
			bar.Move(187);
			bar.Move(12);
			Assert.Equal("HLHCCLHL", log);
			bar.ShowArrow();
			bar.Move(12);
			Assert.Equal("HLHCCLHLH", log);
		}

		[Fact]
		public void ArrowGapMovesTheArrow()
		{
			// A 30-pixel gap moves the arrow inward, so x=187 misses it and x=160 hits it.
			Bar bar = new Bar { ArrowButtons = ArrowButtonKind.Up, ArrowGap = 30 };
			int hovers = 0;
			bar.ArrowHover += (s, e) => hovers++;
			bar.Move(187);
			Assert.Equal(0, hovers);
			bar.Move(160);
			Assert.Equal(1, hovers);
		}

		[Fact]
		public void WholeBarActsAsAButton()
		{
			Bar bar = new Bar { ArrowStyle = ButtonStyle.Button, BackgroundStyle = BackgroundPolicy.Gradient, BackColor = Color.Red, ActiveGradientColor = Color.Blue };
			string log = "";
			bar.ButtonEnter += (s, e) => log += "E";
			bar.ButtonPressed += (s, e) => log += "P";
			bar.ButtonReleased += (s, e) => log += "R";
			bar.ArrowClick += (s, e) => log += "C";
			bar.Enter();
			// Pressing the whole bar reverses the gradient, with blue at the top, and releasing
			// restores red.
			bar.Down(50);
			Assert.True(bar.Render().GetPixel(1, 0).B > 200);
			bar.Up(50);
			Assert.True(bar.Render().GetPixel(1, 0).R > 200);
			// PerformButtonClick raises a press and a release but no ArrowClick, which gives
			// EPRPR.
			bar.PerformButtonClick();
			Assert.Equal("EPRPR", log);
		}

		[Fact]
		public void InactiveBarUsesTheInactiveColours()
		{
			Bar bar = new Bar { BackColor = Color.Red, InactiveBackColor = Color.Lime };
			int changes = 0;
			bar.ActiveChanged += (s, e) => changes++;
			// Each toggle flips IsActive and switches the background between InactiveBackColor and
			// BackColor.
			bar.ToggleActive();
			Assert.False(bar.IsActive);
			Near(Color.Lime, bar.Render().GetPixel(1, 1));
			bar.ToggleActive();
			Near(Color.Red, bar.Render().GetPixel(1, 1));
			// Setting IsActive to its current value raises nothing, so only the two toggles count.
			bar.IsActive = true;
			Assert.Equal(2, changes);
		}

		[Fact]
		public void ExtraButtonsAreLaidOutAtTheFarEndAndChangesAreReported()
		{
			Bar bar = new Bar();
			int changes = 0;
			bar.ButtonsChanged += (s, e) => changes++;
			ButtonItem first = new ButtonItem { Text = "X" }, second = new ButtonItem { Image = Solid(Color.Blue, 10, 10) };
			bar.Buttons.Add(first);
			bar.Buttons.Add(second);
			Bitmap bmp = bar.Render();
			// Buttons are placed from the far end leftward as 18x18 squares: 179 = 200 − 3 − 18,
			// then 160 = 179 − 1 − 18.
			Assert.Equal(new Rectangle(179, 3, 18, 18), first.Bounds);
			Assert.Equal(new Rectangle(160, 3, 18, 18), second.Bounds);
			// The point (169,12) is inside the second button and shows its blue image.
			Near(Color.Blue, bmp.GetPixel(169, 12));
			bar.Buttons.Remove(first);
			// A removed button's bounds are reset to empty. The two adds, the remove and the clear
			// each report a change, four in all.
			Assert.Equal(Rectangle.Empty, first.Bounds);
			bar.Buttons.Clear();
			Assert.Equal(4, changes);
		}

		[Fact]
		public void EveryPropertyStoresItsValueAndRaisesItsOwnEvent()
		{
			// Each entry is a property, a value it does not hold on a new bar, and the event that
			// setting it must raise.
			var cases = new (string prop, object value, string ev)[] {
				("ArrowStyle", ButtonStyle.Button, "ArrowStyleChanged"), ("UseClearTypeOffice", false, "ClearTypeChanged"),
				("UseClearTypeMediaPlayer", false, "ClearTypeChanged"), ("ArrowPlacement", Placement.Near, "ArrowPlacementChanged"),
				("ArrowButtons", ArrowButtonKind.Left, "ArrowVisibleChanged"), ("BackColor", Color.Red, "ColorChanged"),
				("ForeColor", Color.Red, "ColorChanged"), ("TextDirection", Orientation.Vertical, "OrientationChanged"),
				("ArrowGap", 7, "ArrowGapChanged"), ("ImageGap", 7, "ImageGapChanged"), ("ImageTextGap", 7, "ImageGapChanged"),
				("ActiveGradientColor", Color.Red, "ActiveColorChanged"), ("GradientColors", GradientSettings.StartToBack, "GradientChanged"),
				("GradientStartColor", Color.Red, "GradientChanged"), ("BackgroundStyle", BackgroundPolicy.Gradient, "BackgroundChanged"),
				("InactiveGradientColor", Color.Red, "InactiveColorChanged"), ("InactiveBackColor", Color.Red, "InactiveColorChanged"),
				("InactiveForeColor", Color.Red, "InactiveColorChanged"), ("TitleIcon", SystemIcons.Application, "IconChanged"),
				("TitleImage", new Bitmap(2, 2), "ImageChanged"), ("ImagePlacement", Placement.Far, "PlacementChanged"),
				("ImageIndex", 2, "ImageIndexChanged"), ("ImageSource", new ImageList(), "ImageSourceChanged"),
				("VerticalAlignment", StringAlignment.Far, "AlignmentChanged"), ("HorizontalAlignment", StringAlignment.Far, "AlignmentChanged"),
				("TopPadding", 9, "PaddingChanged"), ("BottomPadding", 9, "PaddingChanged"), ("LeftPadding", 9, "PaddingChanged"),
				("RightPadding", 9, "PaddingChanged"), ("PreSeparator", "/", "SeparatorChanged"), ("PostSeparator", "/", "SeparatorChanged"),
				("PreText", "a", "PreTextChanged"), ("PostText", "b", "PostTextChanged"), ("Style", App.Skins.VisualStyle.MediaPlayerBlue, "StyleChanged"),
				("TextRendering", System.Drawing.Text.TextRenderingHint.AntiAlias, "RenderingChanged"), ("IsActive", false, "ActiveChanged"),
				("Text", "t", "TextChanged") };
			foreach (var c in cases)
			{
				TitleBarControl bar = new TitleBarControl();
				int raised = 0;
				// DeclaredOnly requires the event to be declared on TitleBarControl itself. A new
				// bar for each case keeps the counts independent.
				typeof(TitleBarControl).GetEvent(c.ev, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).AddEventHandler(bar, new EventHandler((s, e) => raised++));
				typeof(TitleBarControl).GetProperty(c.prop).SetValue(bar, c.value);
				Assert.True(raised == 1, c.prop);
				Assert.Equal(c.value, typeof(TitleBarControl).GetProperty(c.prop).GetValue(bar));
				// Setting the same value again must not raise the event a second time.
				typeof(TitleBarControl).GetProperty(c.prop).SetValue(bar, c.value);
				Assert.True(raised == 1, c.prop + " twice");
			}
		}

		[Fact]
		public void TextChangedReachesBothLists()
		{
			TitleBarControl bar = new TitleBarControl();
			int titleList = 0, controlList = 0;
			// The TextChanged that TitleBarControl declares hides the one on Control, and the cast
			// subscribes to the base event; one Text change must reach both.
			bar.TextChanged += (s, e) => titleList++;
			((Control)bar).TextChanged += (s, e) => controlList++;
			bar.Text = "x";
			Assert.Equal(1, titleList);
			Assert.Equal(1, controlList);
		}
	}
}
