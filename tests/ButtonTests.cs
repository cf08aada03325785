/*
 * Tests for a set of status buttons, a registry that groups buttons under numbers, a timeout
 * control and two loading animations. Timer-driven changes such as animation frames, flashes and
 * timeouts are awaited with Pump, which runs the message loop on the test thread while polling a
 * condition. Where a result is a picture, the image lists are refilled with solid squares from
 * Solid so the shown frame can be told apart by one pixel's colour. Private fields are reached by
 * reflection to set those frames or shorten the load time.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlLibrary.Controls;
using Xunit;
using Status = ControlLibrary.Controls.ButtonManager.ButtonStatus;

namespace Tests
{
	public class ButtonTests
	{
		/// <summary>Runs the message loop until the condition holds or the time is up.</summary>
		static bool Pump(Func<bool> until, int ms = 3000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!until() && DateTime.Now < end)
			{
				// DoEvents lets timer and paint messages run; without it a change made by a timer
				// could not happen while this thread waits.
				Application.DoEvents();
				Thread.Sleep(10);
			}
			// Checked once more after the loop so a condition met at the deadline still counts;
			// with a condition that is never true, as at 579, Pump is just a wait of ms
			// milliseconds and returns false.
			return until();
		}

		static Bitmap Solid(Color color, int size)
		{
			Bitmap bmp = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
			return bmp;
		}

		[Fact]
		public void RegistryChangesEveryButtonOfANumber()
		{
			using (Form form = new Form())
			{
				CircleButton circle = new CircleButton();
				Button plain = new Button();
				TimedToolButton tool = new TimedToolButton();
				form.Controls.Add(circle);
				form.Controls.Add(plain);
				form.Show();
				// Circle is registered under 200 and 201, plain under 200 and 202, and tool under
				// 203; the numbers are given both as TaskKind and as int.
				ButtonManager.SetTaskButton((TaskKind)200, (TaskKind)201, circle);
				ButtonManager.SetTaskButton(200, 202, plain);
				ButtonManager.SetTaskButton(203, 203, tool);
				// Registers plain under 200 a second time; the count of 2 below expects the
				// duplicate not to be added again.
				ButtonManager.SetTaskButton(200, 200, plain);
				Assert.Equal(2, ButtonManager.ButtonGroups[200].Buttons.Count);
				Assert.Single(ButtonManager.ButtonGroups[203].Buttons);
				// Each call is expected to act on the buttons of its number only: hiding 200 hides
				// both, showing 201 shows the circle alone, and disabling 202 disables plain
				// alone.
				ButtonManager.HideButton(200);
				Assert.False(circle.Visible || plain.Visible);
				ButtonManager.ShowButton(201);
				Assert.True(circle.Visible && !plain.Visible);
				ButtonManager.DisableButton(202);
				Assert.True(circle.Enabled && !plain.Enabled);
				ButtonManager.EnableButton(200);
				Assert.True(plain.Enabled);
				ButtonManager.SetButtonStatus(200, Status.Success);
				Assert.Equal(Status.Success, circle.Status);
				ButtonManager.HighlightButton(203);
				Assert.Equal(Status.Hover, tool.Status);
				// Locking is expected to act by kind of button: the circle shows the Disabled
				// status but stays Enabled, while the plain button is disabled.
				ButtonManager.LockButton(200);
				Assert.True(circle.Status == Status.Disabled && circle.Enabled && !plain.Enabled);
				ButtonManager.UnlockButton(200);
				Assert.True(circle.Status == Status.Normal && plain.Enabled);
				// Reset is expected to leave Idle, not the Normal status that unlocking gave.
				ButtonManager.ResetButton(201);
				Assert.Equal(Status.Idle, circle.Status);
				// The flash must appear and then go away, so both states are awaited in turn.
				ButtonManager.FlashButton(201);
				Assert.True(Pump(() => circle.BackColor == SystemColors.Highlight));
				Assert.True(Pump(() => circle.BackColor != SystemColors.Highlight));
				// On the tool button the highlight is expected at once, without pumping, and to
				// fade later.
				ButtonManager.FlashButton(203);
				Assert.Equal(SystemColors.Highlight, tool.BackColor);
				Assert.True(Pump(() => tool.BackColor != SystemColors.Highlight));
				// A number with no registered buttons is expected to be ignored without an
				// exception.
				ButtonManager.ShowButton(150);
			}
		}

		[Fact]
		public void TimeoutControlRaisesTimedOutOnceItsTimeHasPassed()
		{
			using (TimeoutControl control = new TimeoutControl())
			{
				int raised = 0;
				control.TimedOut += (s, e) => raised++;
				// With a 600 ms timeout, nothing is raised after 150 ms, the event comes within
				// Pump's 3 s, and a further 300 ms wait checks that it is not raised a second
				// time.
				control.Timeout = 600;
				Pump(() => false, 150);
				Assert.Equal(0, raised);
				Assert.True(Pump(() => raised > 0));
				Pump(() => false, 300);
				Assert.Equal(1, raised);
			}
		}

		[Fact]
		public void CircleButtonShowsStatusAnimatesAndRaisesItsEvents()
		{
			CircleButton button = new CircleButton { ButtonText = "Go" };
			Assert.Equal("Go", button.Text);
			int clicks = 0, tests = 0;
			button.Clicked += (s, e) => clicks++;
			button.CircleTest += (s, e) => tests++;
			// The click before Loading counts; the click made while Loading is expected to be
			// ignored, which leaves clicks at 1 at the end.
			button.PerformClick();
			button.SetStatus(Status.Loading);
			// The Loading text carries a spinner character that the animation steps from | to /.
			Assert.Equal("Loading |", button.Text);
			button.PerformClick();
			Assert.True(Pump(() => button.Text == "Loading /"));
			button.SetStatus(Status.Error);
			Assert.Equal("Error", button.Text);
			// The first context-menu item is expected to raise CircleTest.
			button.ContextMenuStrip.Items[0].PerformClick();
			button.Reset();
			Assert.Equal(Status.Idle, button.Status);
			Assert.Equal("Go", button.Text);
			// The cast reads the Button base property, checking that setting the button's own
			// Enabled reaches it.
			button.Enabled = false;
			Assert.False(((Button)button).Enabled);
			Assert.Equal(1, clicks);
			Assert.Equal(1, tests);
		}

		[Fact]
		public void LoadingControlAnimatesItsFrames()
		{
			using (LoadingControl control = new LoadingControl { Size = new Size(40, 40) })
			{
				// The frames are replaced by a red and a blue square; the centre pixel at (20,20)
				// of the 40x40 control then shows which frame is up.
				control.imageListLoading.Images.Clear();
				control.imageListLoading.Images.Add(Solid(Color.Red, 32));
				control.imageListLoading.Images.Add(Solid(Color.Blue, 32));
				// The frame shows on the control's child label (Mono's DrawToBitmap leaves children out).
				Func<int> centre = () => { Bitmap bmp = new Bitmap(40, 40); control.Controls[0].DrawToBitmap(bmp, new Rectangle(0, 0, 40, 40)); return bmp.GetPixel(20, 20).ToArgb(); };
				Assert.True(Pump(() => centre() == Color.Red.ToArgb()));
				Assert.True(Pump(() => centre() == Color.Blue.ToArgb()));
			}
		}

		[Fact]
		public void LoadToolButtonAnimatesWhileLoadingThenShowsTheResult()
		{
			using (LoadToolButton button = new LoadToolButton(new System.ComponentModel.Container()))
			{
				// The button starts in eLoadTool mode with LoadSucceeded true; setting it to null
				// below starts the loading animation.
				Assert.Equal(LoadToolButton.LoadMode.eLoadTool, button.Mode);
				Assert.Equal(true, button.LoadSucceeded);
				ImageList images = (ImageList)typeof(LoadToolButton).GetField("imageList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(button);
				images.Images.Clear();
				// By the assertions below, the first image is expected for success, the second for
				// failure and the last two as loading frames.
				foreach (Color color in new[] { Color.Lime, Color.Red, Color.Blue, Color.Yellow })
					images.Images.Add(Solid(color, 16));
				Func<Color> shown = () => ((Bitmap)button.Image).GetPixel(8, 8);
				button.LoadSucceeded = null;
				// Loading shows blue at once and within 3 s switches to yellow, whose red and
				// green are both above 200.
				Assert.True(shown().B > 200);
				Assert.True(Pump(() => shown().G > 200 && shown().R > 200));
				button.LoadSucceeded = true;
				Assert.True(shown().G > 200 && shown().R < 50);
				button.LoadSucceeded = false;
				Assert.True(shown().R > 200 && shown().G < 50);
				// With eLoadNone no image is shown at all.
				button.Mode = LoadToolButton.LoadMode.eLoadNone;
				Assert.Null(button.Image);
			}
		}

		[Fact]
		public void LoadToolButtonFailsWhenTheLoadTimesOut()
		{
			LoadToolButton button = new LoadToolButton();
			// maxTicks is cut to 3 so a load left at null is expected to turn false within Pump's
			// 3 s.
			typeof(LoadToolButton).GetField("maxTicks", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(button, 3);
			button.LoadSucceeded = null;
			Assert.True(Pump(() => button.LoadSucceeded == false));
		}

		[Fact]
		public void TimedToolButtonAnimatesReportsItsChangesAndClicks()
		{
			TimedToolButton button = new TimedToolButton { ButtonText = "Run" };
			Assert.Equal("Run", button.Text);
			int clicks = 0;
			object item = null;
			button.Clicked += (s, e) => clicks++;
			// ItemChanged passes its args by ref, so the handler is written with typed parameters;
			// SetStatus is expected to report the new status as the item.
			button.ItemChanged += (object s, ref App.Skins.ValueEventArgs e) => item = e.Item;
			button.PerformClick();
			button.SetStatus(Status.Loading);
			Assert.Equal(Status.Loading, item);
			Assert.Equal("Loading |", button.Text);
			button.PerformClick();
			Assert.True(Pump(() => button.Text == "Loading /"));
			// Reset restores the plain ButtonText; StartAnimation alone adds the first spinner
			// character to it.
			button.Reset();
			Assert.Equal("Run", button.Text);
			button.StartAnimation();
			Assert.Equal("Run |", button.Text);
			// The cast reads the ToolStripItem base property, checking that setting the button's
			// own Enabled reaches it.
			button.Enabled = false;
			Assert.False(((ToolStripItem)button).Enabled);
			Assert.Equal(1, clicks);
		}
	}
}
