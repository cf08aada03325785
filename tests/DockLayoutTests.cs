/*
 * Exercises DockLayout on a real Form: contents are added, then moved between docked, floating,
 * auto-hide and hidden states, and the tests inspect the resulting control tree, events and saved
 * layouts. Make builds a 600 by 400 host. Add docks a titled multiline TextBox. PaneOf walks from
 * a content's control up to the DockNode that holds it. Raise and Drag call protected handlers by
 * reflection to produce mouse, resize and double-click input. Tests that compare positions,
 * visibility or activation show the form before asserting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using App.Controls;
using App.Docking;
using App.Skins;
using Xunit;

namespace Tests
{
	public class DockLayoutTests
	{
		/// <summary>
		/// Counts CreateContent calls, so a test can check that Contents.Add goes through the
		/// factory passed to the DockLayout constructor.
		/// </summary>
		private class CountingFactory : ContentFactory
		{
			public int Made;
			public override Content CreateContent() { Made++; return new Content(); }
		}

		/// <summary>
		/// Every layout built here starts with a 600 by 400 client area and the Office2007Blue
		/// style. The form is handed back through out so tests can show or dispose it.
		/// </summary>
		private static DockLayout Make(out Form form)
		{
			form = new Form { ClientSize = new Size(600, 400) };
			return new DockLayout(form, VisualStyle.Office2007Blue);
		}

		/// <summary>
		/// The title is also the name that FindContent and SetContentWidth look up later. The
		/// content is moved to the requested state before it is returned.
		/// </summary>
		private static Content Add(DockLayout dl, string title, DockingState state)
		{
			Content c = dl.Contents.Add(new TextBox { Multiline = true, Text = title }, title);
			dl.ChangeContentState(c, state);
			return c;
		}

		/// <summary>
		/// Climbs from the content's control through its parents until it meets a DockNode. If the
		/// control sits in no pane, the walk reaches null and reading p.Parent throws
		/// NullReferenceException.
		/// </summary>
		private static DockNode PaneOf(Content c)
		{
			Control p = c.Control.Parent;
			while (!(p is DockNode)) p = p.Parent;
			return (DockNode)p;
		}

		/// <summary>
		/// Finds the non-public instance method whose single parameter type is exactly e's runtime
		/// type, then invokes it. A name or type that does not match makes GetMethod return null,
		/// so Invoke throws.
		/// </summary>
		private static void Raise(Control c, string method, EventArgs e)
		{
			c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		[Fact]
		public void AttachKeepsHostStyleFactoryAndDisposeLetsGo()
		{
			Form form = new Form();
			CountingFactory f = new CountingFactory();
			DockLayout dl = new DockLayout(form, VisualStyle.MediaPlayerBlue, f);
			Assert.Same(form, dl.HostContainer);
			Assert.Equal(VisualStyle.MediaPlayerBlue, dl.Theme);
			Assert.Same(f, dl.ContentFactory);
			// The constructor alone is expected to add four AutoHideStrip controls to the host,
			// before any content exists.
			Assert.Equal(4, form.Controls.OfType<AutoHideStrip>().Count());
			Content c = dl.Contents.Add(new Label(), "A");
			Assert.Equal(1, f.Made);
			FloatWindow w = dl.ChangeContentState(c, DockingState.Floating);
			// Disposing the layout must also dispose the FloatWindow it created for c, even though
			// the form itself is not disposed.
			dl.Dispose();
			Assert.True(w.IsDisposed);
		}

		[Fact]
		public void ContentDocksAtEachEdgeAndFillAndIsFoundByName()
		{
			Form form;
			DockLayout dl = Make(out form);
			// Each state's name is used as the content title and is compared with the Dock value
			// of the zone holding the pane. So Left must end up in a DockZone whose Dock prints as
			// Left, and Fill as Fill.
			foreach (DockingState s in new[] { DockingState.Left, DockingState.Right, DockingState.Top, DockingState.Bottom, DockingState.Fill })
			{
				Content c = Add(dl, s.ToString(), s);
				Assert.Equal(Content.ContentState.Docked, c.State);
				Assert.Equal(s.ToString(), ((DockZone)PaneOf(c).Parent).Dock.ToString());
				Assert.Same(c, dl.FindContent(s.ToString()));
			}
			Assert.Null(dl.FindContent("none"));
			// With one content at each of the five places, GetDockCount is expected to be 5.
			Assert.Equal(5, dl.GetDockCount());
			dl.SetContentWidth("Left", 150);
			dl.SetContentHeight("Top", 90);
			// The width and height land on the DockZone, which is the pane's parent, not on the
			// pane itself.
			Assert.Equal(150, PaneOf(dl.FindContent("Left")).Parent.Width);
			Assert.Equal(90, PaneOf(dl.FindContent("Top")).Parent.Height);
			// Reset removes every zone from the form but keeps the contents registered:
			// FindContent still returns Left, now invisible.
			dl.Reset();
			Assert.Equal(0, dl.GetDockCount());
			Assert.Empty(form.Controls.OfType<DockZone>());
			Assert.False(dl.FindContent("Left").Visible);
		}

		[Fact]
		public void RightToLeftHostSwapsZonesMadeBeforeAndAfterLoad()
		{
			Form form;
			DockLayout dl = Make(out form);
			// RightToLeft is set before A is docked, and B is docked only after the form is shown.
			// Both the zone made before load and the one made after must therefore be mirrored.
			form.RightToLeft = RightToLeft.Yes;
			Content a = Add(dl, "A", DockingState.Left);
			form.Show();
			Content b = Add(dl, "B", DockingState.Right);
			Application.DoEvents();
			DockZone left = (DockZone)PaneOf(a).Parent, right = (DockZone)PaneOf(b).Parent;
			// In a right-to-left host, the zone requested as Left docks on the right. Its splitter
			// also docks Right, and the whole zone lies to the right of the zone requested as
			// Right.
			Assert.Equal(DockStyle.Right, left.Splitter.Dock);
			Assert.True(left.Left > right.Right);
			form.Dispose();
		}

		[Fact]
		public void TwoPanesShareTheirZoneAndNestedDockingMakesTabs()
		{
			Form form;
			DockLayout dl = Make(out form);
			form.Show();
			List<TabStrip> strips = new List<TabStrip>();
			// strips.Add is the handler itself, so every TabStrip the layout creates is recorded
			// in order.
			dl.TabControlCreated += strips.Add;
			Content a = Add(dl, "A", DockingState.Left);
			Content b = Add(dl, "B", DockingState.Left);
			// Without nested docking, a second content at the same edge gets its own pane, stacked
			// below the first in the same zone, and no tab strip is made.
			Assert.NotSame(PaneOf(a), PaneOf(b));
			Assert.Same(PaneOf(a).Parent, PaneOf(b).Parent);
			Assert.True(PaneOf(a).Bottom <= PaneOf(b).Top);
			Assert.Empty(strips);
			// Once nested docking is on, a third content at that edge joins A's pane as a tab.
			// This creates exactly one PaneStrip with two pages.
			dl.AllowNestedDocking = true;
			Content c = Add(dl, "C", DockingState.Left);
			Assert.Same(PaneOf(a), PaneOf(c));
			Assert.IsType<PaneStrip>(Assert.Single(strips));
			Assert.Equal(2, strips[0].TabPages.Count);
			List<string> activated = new List<string>();
			dl.ContentActivated += (x, e) => activated.Add(x.Title);
			// Selecting tab 0 by hand logs A first. ActivateContent must then move the selection
			// to index 1, which logs C.
			strips[0].SelectedIndex = 0;
			dl.ActivateContent(c);
			Assert.Equal(1, strips[0].SelectedIndex);
			Assert.Equal(new[] { "A", "C" }, activated);
			form.Dispose();
		}

		[Fact]
		public void InsertContentAtClampsTheIndex()
		{
			Form form;
			DockLayout dl = Make(out form);
			Content a = Add(dl, "A", DockingState.Right);
			// CreateZone for an edge that already has a zone hands back that zone, which is why
			// A's pane is found inside it below.
			DockZone zone = dl.CreateZone(DockingState.Right);
			// Index -5 is clamped to the start and 99 to the end. With A's pane already in the
			// zone, the order becomes B, A, C.
			DockNode first = dl.InsertContentAt(dl.Contents.Add(new Label(), "B"), zone, -5);
			DockNode last = dl.InsertContentAt(dl.Contents.Add(new Label(), "C"), zone, 99);
			Assert.Same(first, zone.Panes[0]);
			Assert.Same(last, zone.Panes[2]);
			Assert.Same(PaneOf(a), zone.Panes[1]);
			Content d = Add(dl, "D", DockingState.Top);
			DockZone top = dl.CreateZone(DockingState.Top);
			dl.InsertContentAt(d, top, 0);
			// For the Top edge, the zone that receives D is a direct child of the form.
			Assert.Same(form, top.Parent);
		}

		[Fact]
		public void ShowHideActivateAndCloseRaiseTheirEvents()
		{
			Form form;
			DockLayout dl = Make(out form);
			List<string> log = new List<string>();
			dl.ContentAdded += (c, e) => log.Add("added " + c.Title);
			dl.ContentActivated += (c, e) => log.Add("activated " + c.Title);
			dl.ContentRemoved += (c, e) => log.Add("removed " + c.Title);
			dl.ContentClosed += (c, e) => log.Add("closed " + c.Title);
			dl.ContentChanged += (s, e) => log.Add(e.OldValue + ">" + e.NewValue);
			// veto is read every time ContentHiding fires, so flipping it lets the same handler
			// first cancel and then allow a hide.
			bool veto = true;
			dl.ContentHiding += (c, e) => e.Cancel = veto;
			form.Show();
			Content a = dl.Contents.Add(new TextBox(), "A");
			// A newly added content starts Hidden, so it can be shown but not hidden.
			Assert.True(dl.CanShowContent(a));
			Assert.False(dl.CanHideContent(a));
			dl.Show(a);
			Assert.True(a.Visible);
			Assert.Same(a.Control, dl.ActiveControl);
			// While veto is true, this hide of A is cancelled and A stays visible.
			dl.Hide();
			Assert.True(a.Visible);
			veto = false;
			dl.Hide();
			Assert.False(a.Visible);
			dl.Show(a, false, false, true);
			PaneOf(a).Caption.CloseButton.PerformClick();
			Assert.DoesNotContain(a, dl.Contents);
			Assert.False(dl.CanShowContent(a));
			// The expected log traces A's whole life. Each state change appears as old>new, the
			// first Show also activates A, and the vetoed hide leaves no entry. The close button
			// yields removed before closed.
			Assert.Equal(new[] { "added A", "Hidden>Docked", "activated A", "Docked>Hidden", "Hidden>Docked", "Docked>Hidden", "removed A", "closed A" }, log);
			Content b = Add(dl, "B", DockingState.Left);
			Content c = Add(dl, "C", DockingState.Right);
			// Assigning item 0 through the indexer removes B, detaching its control, and puts D in
			// its place. Clear then removes D and C, so after A's entry the removals read B, D, C.
			dl.Contents[0] = new Content { Control = new TextBox(), Title = "D", UniqueName = "D" };
			Assert.Null(b.Control.Parent);
			dl.Contents.Clear();
			Application.DoEvents();
			Assert.Equal(new[] { "removed B", "removed D", "removed C" }, log.Where(l => l.StartsWith("removed ")).Skip(1));
			Assert.Empty(form.Controls.OfType<DockZone>());
			// After Clear, C's state is reported as Hidden.
			Assert.Equal(Content.ContentState.Hidden, c.State);
			form.Dispose();
		}

		[Fact]
		public void ZonesActivateHideAndTrackTheActivePane()
		{
			Form form;
			DockLayout dl = Make(out form);
			dl.Theme = VisualStyle.MediaPlayerBlue;
			form.Show();
			Content a = Add(dl, "A", DockingState.Left);
			Content b = Add(dl, "B", DockingState.Bottom);
			// Without AllowNestedZones, CreateZone returns the zone already holding A. With it
			// enabled, a fresh zone is made for the same edge.
			DockZone left = dl.CreateZone(DockingState.Left);
			DockZone bottom = dl.CreateZone(DockingState.Bottom);
			Assert.Same(PaneOf(a).Parent, left);
			dl.AllowNestedZones = true;
			DockZone inner = dl.CreateZone(DockingState.Left);
			Assert.NotSame(left, inner);
			List<PairEventArgs> panes = new List<PairEventArgs>(), zones = new List<PairEventArgs>();
			dl.PaneChanged += (s, e) => panes.Add(e);
			dl.ZoneChanged += (s, e) => zones.Add(e);
			// Activating left then bottom gives two ZoneChanged events. The second carries left as
			// old and bottom as new, and the last PaneChanged names B's pane.
			dl.ActivateZone(left);
			dl.ActivateZone(bottom);
			Assert.Same(bottom, zones[1].NewValue);
			Assert.Same(left, zones[1].OldValue);
			Assert.Same(PaneOf(b), panes.Last().NewValue);
			// Caption colours follow activation: the active pane's caption takes ActiveTextColor
			// and the other pane's takes InactiveTextColor.
			Assert.Equal(dl.ActiveTextColor, PaneOf(b).Caption.ForeColor);
			Assert.Equal(dl.InactiveTextColor, PaneOf(a).Caption.ForeColor);
			// Hiding the left zone hides A and leaves GetDockCount at 1, for B alone.
			dl.HideZone(left);
			Assert.False(a.Visible);
			Assert.Equal(1, dl.GetDockCount());
			// With a null argument, GetScreenBounds is expected to give the host's client area in
			// screen coordinates.
			Assert.Equal(form.RectangleToScreen(form.ClientRectangle), dl.GetScreenBounds(null));
			List<PairEventArgs> layouts = new List<PairEventArgs>();
			dl.LayoutChanged += (s, e) => layouts.Add(e);
			// Moving the bottom splitter to 120 must write the new height back into B.DisplaySize
			// and raise exactly one LayoutChanged carrying 120.
			form.Controls.OfType<Splitter>().First(s => s.Dock == DockStyle.Bottom).SplitPosition = 120;
			Assert.Equal(120, b.DisplaySize.Height);
			Assert.Equal(120, layouts.Single().NewValue);
			// SplitterSize applies to splitters that already exist; a bottom splitter's thickness
			// is its Height.
			dl.SplitterSize = 9;
			Assert.Equal(9, form.Controls.OfType<Splitter>().First(s => s.Dock == DockStyle.Bottom).Height);
			form.Dispose();
		}

		[Fact]
		public void ThemeAndAppearanceReachTheCaptions()
		{
			Form form;
			DockLayout dl = Make(out form);
			Content a = Add(dl, "A", DockingState.Left);
			PaneCaption h = PaneOf(a).Caption;
			// The colour is read before the theme change. This proves that MediaPlayerOrange gives
			// a different GradientColor and pushes it to the existing caption.
			Color blue = dl.GradientColor;
			dl.Theme = VisualStyle.MediaPlayerOrange;
			Assert.NotEqual(blue, dl.GradientColor);
			Assert.Equal(dl.GradientColor, h.GradientColor);
			// Changing a property of the current AppearanceSettings reaches the caption right
			// away, and so does replacing the whole object.
			dl.AppearanceSettings.InactiveCaptionColor = Color.Lime;
			Assert.Equal(Color.Lime, h.BackColor);
			CaptionAppearance other = new CaptionAppearance { InactiveCaptionColor = Color.Pink };
			dl.AppearanceSettings = other;
			Assert.Equal(Color.Pink, h.BackColor);
			dl.ShowCaption = false;
			dl.ShowCloseButton = false;
			dl.ShowPinButton = false;
			dl.HeaderFont = new Font(FontFamily.GenericSansSerif, 14f);
			Assert.False(h.Visible);
			Assert.False(h.CloseButton.Visible);
			Assert.False(h.PinButton.Visible);
			Assert.Equal(14f, h.Font.Size);
		}

		[Fact]
		public void SavedArrangementLoadsBackTheSame()
		{
			Form form;
			DockLayout dl = Make(out form);
			form.Show();
			Content a = Add(dl, "A", DockingState.Left);
			Content b = Add(dl, "B", DockingState.Right);
			// Nested docking is turned on after B, so C joins B's pane as a tab. Nested zones are
			// turned on after E, so F gets a second Left zone, separate from A's.
			dl.AllowNestedDocking = true;
			Content c = Add(dl, "C", DockingState.Right);
			Content d = Add(dl, "D", DockingState.Floating);
			Content e = Add(dl, "E", DockingState.Top);
			dl.AllowNestedZones = true;
			Content f = dl.Contents.Add(new TextBox(), "F");
			dl.InsertContentAt(f, dl.CreateZone(DockingState.Left), 1);
			dl.SetContentWidth("A", 123);
			// Clicking E's pin button moves E to AutoHide, a state that must survive the save and
			// load.
			PaneOf(e).Caption.PinButton.PerformClick();
			Point floatAt = PaneOf(d).Window.Location = new Point(40, 50);
			PaneOf(d).Window.Size = new Size(260, 170);
			// Setting Location and Size in code does not raise ResizeEnd, so it is raised by hand,
			// as the end of a user's resize would do, before saving.
			Raise(PaneOf(d).Window, "OnResizeEnd", EventArgs.Empty);
			string saved = null;
			// SaveConfig writes a custom Mine element into the layout and LoadConfig captures its
			// inner XML. Reading 42 back proves that custom data travels with the layout.
			dl.SaveConfig += w => w.WriteElementString("Mine", "42");
			dl.LoadConfig += r => saved = r.ReadInnerXml();
			dl.ActivateContent(b);
			string layout = dl.SaveLayoutToString();
			// Saving does not set IsLoaded; only LoadFrameLayout below does.
			Assert.False(dl.IsLoaded);
			dl.Reset();
			// The width is set to 10 after Reset, so reading 123 later can only come from the
			// loaded layout.
			dl.SetContentWidth("A", 10);
			Assert.False(b.Visible);
			dl.LoadFrameLayout(layout);
			Assert.True(dl.IsLoaded);
			Assert.Contains("42", saved);
			Assert.Equal(DockingState.Left, a.DockState);
			Assert.Equal(123, PaneOf(a).Parent.Width);
			Assert.NotSame(PaneOf(a).Parent, PaneOf(f).Parent);
			// B and C come back as tabs of one pane, with B selected because B was the active
			// content when saving.
			Assert.Same(PaneOf(b), PaneOf(c));
			Assert.Same(b, PaneOf(b).Selected);
			Assert.Equal(Content.ContentState.Floating, d.State);
			Assert.Equal(new Rectangle(floatAt, new Size(260, 170)), PaneOf(d).Window.Bounds);
			Assert.Equal(Content.ContentState.AutoHide, e.State);
			string file = Path.GetTempFileName();
			dl.SaveLayout(file);
			dl.Reset();
			dl.LoadLayout(file);
			// A save, reset and load through a file must reproduce exactly the string of the first
			// save.
			Assert.Equal(layout, dl.SaveLayoutToString());
			// Bytes that do not form a valid layout document make the load throw XmlException.
			Assert.Throws<XmlException>(() => dl.LoadLayoutFromBytes(new byte[] { 60, 60 }));
			form.Dispose();
		}

		[Fact]
		public void PropertiesKeepTheirValues()
		{
			Form form;
			DockLayout dl = Make(out form);
			// Every writable public property gets a value of its type, with booleans negated, and
			// must read back equal. Any type not listed falls through to a new ContentCollection
			// bound to dl.
			foreach (PropertyInfo p in typeof(DockLayout).GetProperties().Where(p => p.CanWrite))
			{
				object v = p.PropertyType == typeof(bool) ? (object)!(bool)p.GetValue(dl) : p.PropertyType == typeof(Color) ? Color.Red
					: p.PropertyType == typeof(int) ? 7 : p.PropertyType == typeof(Size) ? new Size(3, 4) : p.PropertyType == typeof(VisualStyle) ? VisualStyle.Plain
					: p.PropertyType == typeof(Font) ? new Font(FontFamily.GenericSerif, 9f) : p.PropertyType == typeof(Control) ? new Label()
					: p.PropertyType == typeof(Icon) ? SystemIcons.Application : p.PropertyType == typeof(CaptionAppearance) ? new CaptionAppearance()
					: p.PropertyType == typeof(ContentFactory) ? new ContentFactory() : (object)new App.Theming.ContentCollection(dl);
				if (p.Name == "AutoHideVisible") continue;
				p.SetValue(dl, v);
				Assert.Equal(v, p.GetValue(dl));
			}
		}

		[Fact]
		public void EventAccessorsKeepAndDropHandlers()
		{
			Form form;
			DockLayout dl = Make(out form);
			int n = 0;
			// The same delegate instance is added and removed, so the remove accessor must match
			// it. Only the first Add is counted.
			DockLayout.ContentHandler h = (c, e) => n++;
			dl.ContentAdded += h;
			dl.Contents.Add(new Label(), "A");
			dl.ContentAdded -= h;
			dl.Contents.Add(new Label(), "B");
			Assert.Equal(1, n);
		}

		[Fact]
		public void FloatedContentDocksBackOnDoubleClick()
		{
			Form form;
			DockLayout dl = Make(out form);
			List<string> log = new List<string>();
			dl.WindowOpened += w => log.Add("opened");
			dl.WindowClosed += w => log.Add("closed");
			dl.WindowDetailOpened += (w, c) => log.Add("in " + c.Title);
			dl.FloatingFormChanged += (w, e) => log.Add("form");
			dl.Restored += (s, e) => log.Add("restored");
			dl.DockDoubleClicked += (c, e) => log.Add("double " + c.Title);
			Content a = Add(dl, "A", DockingState.Bottom);
			// Floating returns the new FloatWindow, and that window becomes the form containing
			// A's control.
			FloatWindow win = dl.ChangeContentState(a, DockingState.Floating);
			Assert.True(win.Visible);
			Assert.Same(win, a.Control.FindForm());
			Assert.Equal(Content.ContentState.Floating, a.State);
			// Double-clicking the window's caption docks A back at Bottom, where it was before
			// floating, and disposes the emptied window.
			Raise(win.Pane.Caption, "OnDoubleClick", EventArgs.Empty);
			Assert.Same(form, a.Control.FindForm());
			Assert.Equal(DockingState.Bottom, a.DockState);
			Assert.True(win.IsDisposed);
			// The log fixes the order of events. Opening reports the window, then its content,
			// then the form change. The double click is reported before the window closes, and
			// Restored comes last.
			Assert.Equal(new[] { "opened", "in A", "form", "double A", "closed", "form", "restored" }, log);
			// With floating disabled, the call returns null and A stays docked.
			dl.AllowFloating = false;
			Assert.Null(dl.ChangeContentState(a, DockingState.Floating));
			Assert.Equal(Content.ContentState.Docked, a.State);
		}

		[Fact]
		public void ClosingAFloatWindowCanBeVetoedElseHidesItsContents()
		{
			Form form;
			DockLayout dl = Make(out form);
			Content a = Add(dl, "A", DockingState.Floating);
			FloatWindow win = PaneOf(a).Window;
			bool veto = true;
			// Setting Cancel keeps the window open and A visible. Once allowed, closing hides A
			// without disposing its control.
			dl.Closing += (s, e) => e.Cancel = veto;
			win.Close();
			Assert.True(a.Visible);
			veto = false;
			win.Close();
			Assert.False(a.Visible);
			Assert.False(a.Control.IsDisposed);
		}

		[Fact]
		public void PinnedOffContentSlidesOutFromItsStripAndHidesAgain()
		{
			Form form;
			DockLayout dl = Make(out form);
			form.Show();
			Content a = Add(dl, "A", DockingState.Right);
			// Pinning off moves A to AutoHide: its zone disappears and the Right strip becomes
			// visible, holding a button for A.
			PaneOf(a).Caption.PinButton.PerformClick();
			Assert.Equal(Content.ContentState.AutoHide, a.State);
			AutoHideStrip strip = form.Controls.OfType<AutoHideStrip>().Single(s => s.Edge == DockingState.Right);
			Assert.True(strip.Visible);
			Assert.Empty(form.Controls.OfType<DockZone>());
			((Button)strip.Controls[0]).PerformClick();
			// Clicking the strip's button slides A's pane out directly onto the form, with its
			// right edge touching the strip's left edge.
			DockNode pane = PaneOf(a);
			Assert.Same(form, pane.Parent);
			Assert.Equal(strip.Left, pane.Right);
			Assert.True(dl.AutoHideVisible);
			// Turning AutoHideVisible off takes the slid-out pane off the form.
			dl.AutoHideVisible = false;
			Assert.Null(pane.Parent);
			dl.AutoHideVisible = true;
			// Pinning back docks A again, hides the emptied strip and sets the pin button text to
			// |.
			pane.Caption.PinButton.PerformClick();
			Assert.Equal(Content.ContentState.Docked, a.State);
			Assert.False(strip.Visible);
			Assert.Equal("|", PaneOf(a).Caption.PinButton.Text);
			// With nested docking on, B is pinned off, slid out and pinned back, and it returns
			// into A's pane rather than a new one.
			dl.AllowNestedDocking = true;
			Content b = Add(dl, "B", DockingState.Right);
			PaneOf(b).Caption.PinButton.PerformClick();
			((Button)strip.Controls[0]).PerformClick();
			PaneOf(b).Caption.PinButton.PerformClick();
			Assert.Same(PaneOf(a), PaneOf(b));
			Assert.Equal("|", PaneOf(b).Caption.PinButton.Text);
			// Disallowing auto-hide hides the pin button on captions that already exist.
			dl.AutoHideAllowed = false;
			Assert.False(PaneOf(a).Caption.PinButton.Visible);
			form.Dispose();
		}

		/// <summary>
		/// Makes a left-button drag of a caption to a screen point: a press at (5, 5) in the
		/// caption, two moves to the target, then a release there. The preview panel is read before
		/// the release, so the result is the panel visible during the drag, or null when none
		/// showed.
		/// </summary>
		private static DropPreviewPanel Drag(PaneCaption cap, Point screenTo)
		{
			Point p = cap.PointToClient(screenTo);
			Raise(cap, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Raise(cap, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
			Raise(cap, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
			DropPreviewPanel icons = cap.FindForm().Controls.OfType<DropPreviewPanel>().SingleOrDefault();
			bool shown = icons != null && icons.Visible;
			Raise(cap, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			return shown ? icons : null;
		}

		[Fact]
		public void DraggingACaptionDocksWhereItIsDropped()
		{
			Form form;
			DockLayout dl = Make(out form);
			form.Show();
			Content a = Add(dl, "A", DockingState.Left);
			Rectangle r = dl.GetScreenBounds(form);
			// The target lies 3 pixels inside the host's right edge, halfway down.
			Point right = new Point(r.Right - 3, r.Top + r.Height / 2);
			// End-user docking starts off, so this drag shows no preview and A stays Left.
			Assert.Null(Drag(PaneOf(a).Caption, right));
			Assert.Equal(DockingState.Left, a.DockState);
			dl.AllowEndUserDocking = true;
			Rectangle shown = Drag(PaneOf(a).Caption, right).Bounds;
			// The right-edge preview is a 200-pixel-wide strip of full height. For the 600 by 400
			// host that is (400, 0, 200, 400).
			Assert.Equal(new Rectangle(form.ClientSize.Width - 200, 0, 200, form.ClientSize.Height), shown);
			Assert.Equal(DockingState.Right, a.DockState);
			Assert.Empty(form.Controls.OfType<DropPreviewPanel>());
			// Dropping at the centre of the host docks A as Fill.
			Drag(PaneOf(a).Caption, new Point(r.Left + r.Width / 2, r.Top + r.Height / 2));
			Assert.Equal(DockingState.Fill, a.DockState);
			// With AllowDocumentDrag off, a drop outside the host leaves A docked. With it on, the
			// same drop floats A and shows no preview.
			dl.AllowDocumentDrag = false;
			Drag(PaneOf(a).Caption, new Point(r.Right + 50, r.Top));
			Assert.Equal(Content.ContentState.Docked, a.State);
			dl.AllowDocumentDrag = true;
			Assert.Null(Drag(PaneOf(a).Caption, new Point(r.Right + 50, r.Top)));
			Assert.Equal(Content.ContentState.Floating, a.State);
			// The window lands at the drop point minus the (5, 5) press offset from Drag. Dropping
			// at (Right + 50, Top) therefore gives (Right + 45, Top - 5).
			Assert.Equal(new Point(r.Right + 45, r.Top - 5), PaneOf(a).Window.Location);
			form.Dispose();
		}

		[Fact]
		public void ContextMenuOpeningCanVetoTheCaptionMenu()
		{
			Form form;
			DockLayout dl = Make(out form);
			form.Show();
			Content a = Add(dl, "A", DockingState.Left);
			ContextMenuStrip shown = null;
			bool veto = true;
			// The handler receives the caption menu before it opens; setting Cancel keeps the menu
			// hidden.
			dl.ContextMenuOpening += (h, m, e) => { shown = m; e.Cancel = veto; };
			PaneCaption cap = PaneOf(a).Caption;
			Raise(cap, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
			// A docked pane's menu holds exactly Float, Auto Hide and Hide, in that order.
			Assert.Equal(new[] { "Float", "Auto Hide", "Hide" }, shown.Items.Cast<ToolStripItem>().Select(i => i.Text));
			Assert.False(shown.Visible);
			veto = false;
			Raise(cap, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
			Assert.True(shown.Visible);
			// Clicking the first item, Float, floats A.
			shown.Items[0].PerformClick();
			Assert.Equal(Content.ContentState.Floating, a.State);
			shown.Close();
			form.Dispose();
		}
	}
}
