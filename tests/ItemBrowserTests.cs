/*
 * Tests for ItemBrowserControl and a few of the program's small forms, run on a form that is shown
 * so that the controls have handles. The browser's private parts (the itemStore list view, labels,
 * buttons, the date picker and the refresh timer) are read by reflection through Field, and its
 * context menu items are found by their text and clicked. Each test instance makes a temporary
 * folder with two text files and an empty subfolder, with a fixed write time on alpha.txt for the
 * date filter. The drag test calls libX11 from a second thread to move the pointer over the list
 * and release the button, so the drag that was started can end. Later tests check OptionsDialog,
 * TextViewerForm, ConverterForm, WebPageForm and the ad controls.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App;
using App.Skins;
using Xunit;

namespace Tests
{
	public class ItemBrowserTests : IDisposable
	{
		/// <summary>
		/// A unique folder for each test instance, deleted with everything in it in Dispose.
		/// </summary>
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ibt-" + Guid.NewGuid().ToString("N"));
		private readonly Form m_form = new Form();
		private readonly ItemBrowserControl m_browser = new ItemBrowserControl();

		public ItemBrowserTests()
		{
			Directory.CreateDirectory(Path.Combine(m_dir, "sub"));
			File.WriteAllText(Path.Combine(m_dir, "beta.txt"), "b");
			File.WriteAllText(Path.Combine(m_dir, "alpha.txt"), "a");
			// The date filter test matches on this day; the other files get the time they are
			// written.
			File.SetLastWriteTime(Path.Combine(m_dir, "alpha.txt"), new DateTime(2020, 5, 1, 12, 0, 0));
			// The browser is hosted on a form that is shown, so that it and its list view have
			// handles.
			m_form.Controls.Add(m_browser);
			m_form.Show();
		}

		public void Dispose()
		{
			m_form.Dispose();
			Directory.Delete(m_dir, true);
		}

		/// <summary>
		/// Reads a non-public instance field by its exact name; GetField gives null for an unknown
		/// name, so a wrong name fails here with a NullReferenceException.
		/// </summary>
		private T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		[System.Runtime.InteropServices.DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
		[System.Runtime.InteropServices.DllImport("libX11.so.6")] private static extern int XWarpPointer(IntPtr d, IntPtr src, IntPtr dest, int sx, int sy, uint sw, uint sh, int dx, int dy);
		[System.Runtime.InteropServices.DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, long[] ev);
		[System.Runtime.InteropServices.DllImport("libX11.so.6")] private static extern int XFlush(IntPtr d);

		/// <summary>
		/// Read again on each use, so a test always sees the list the browser currently holds.
		/// </summary>
		private ListView List => Field<ListView>(m_browser, "itemStore");
		/// <summary>
		/// The first context menu item with exactly this text; First throws if there is none.
		/// </summary>
		private ToolStripItem Menu(string text) => List.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
		private string[] Names => List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

		[Fact]
		public void NavigateToListsTheFolderEntriesAsFileItems()
		{
			m_browser.NavigateTo(m_dir);
			Assert.Equal(3, m_browser.GetItemCount());
			// The test sorts the names itself, so it checks only which entries are listed, in any
			// order.
			Assert.Equal(new[] { "alpha.txt", "beta.txt", "sub" }, Names.OrderBy(n => n).ToArray());
			Assert.False(Field<Label>(m_browser, "emptyLabel").Visible);
			// Navigating selects nothing.
			Assert.Null(m_browser.CurrentItem);
		}

		[Fact]
		public void EmptyOrMissingFolderShowsEmptyText()
		{
			m_browser.EmptyText = "Nothing here";
			// The subfolder is empty, so the empty label shows the text set just before.
			m_browser.NavigateTo(Path.Combine(m_dir, "sub"));
			Label empty = Field<Label>(m_browser, "emptyLabel");
			Assert.Equal(0, m_browser.GetItemCount());
			Assert.True(empty.Visible);
			Assert.Equal("Nothing here", empty.Text);
			// A folder that does not exist lists nothing and shows the empty label without
			// throwing.
			m_browser.NavigateTo(Path.Combine(m_dir, "missing"));
			Assert.Equal(0, m_browser.GetItemCount());
			Assert.True(empty.Visible);
		}

		[Fact]
		public void PropertiesStartAtTheirDefaultValues()
		{
			// Each property in category "Selranor" must hold the value of its DefaultValue
			// attribute; the property name is the failure message.
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(m_browser).Cast<PropertyDescriptor>().Where(p => p.Category == "Selranor"))
			{
				DefaultValueAttribute def = (DefaultValueAttribute)pd.Attributes[typeof(DefaultValueAttribute)];
				Assert.True(Equals(def.Value, pd.GetValue(m_browser)), pd.Name);
			}
		}

		[Fact]
		public void ViewModeChangesTheListViewAndChecksTheMenuItem()
		{
			// View mode number 4 selects Details, which also checks its menu item and unchecks the
			// others.
			m_browser.SetViewMode(4);
			Assert.Equal(ItemBrowserControl.ViewMode.Details, m_browser.DisplayMode);
			Assert.Equal(View.Details, List.View);
			Assert.True(((ToolStripMenuItem)Menu("Details")).Checked);
			Assert.False(((ToolStripMenuItem)Menu("Icons")).Checked);
			Menu("List").PerformClick();
			Assert.Equal(View.List, List.View);
			m_browser.DisplayMode = ItemBrowserControl.ViewMode.Tiles;
			Assert.Equal(View.Tile, List.View);
			// A number with no mode, such as 99, falls back to large icons.
			m_browser.SetViewMode(99);
			Assert.Equal(View.LargeIcon, List.View);
		}

		[Fact]
		public void SizesFollowZoomThumbnailsAndRowHeight()
		{
			using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(8, 8))
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
					g.Clear(System.Drawing.Color.Red);
				bmp.Save(Path.Combine(m_dir, "pic.png"));
			}
			// A .png file that holds text and is no image; the assertions below show it gets no
			// thumbnail.
			File.WriteAllText(Path.Combine(m_dir, "bad.png"), "no image");
			m_browser.NavigateTo(m_dir);
			m_browser.ZoomLevel = 2;
			// Zoom level 2 gives 32-pixel large icons, and zoom level 0 further down gives 1.
			Assert.Equal(32, List.LargeImageList.ImageSize.Width);
			// Without thumbnails the large image list holds no images.
			Assert.Empty(List.LargeImageList.Images);
			m_browser.ThumbnailWidth = 100;
			m_browser.ShowThumbnails = true;
			Assert.Equal(100, List.LargeImageList.ImageSize.Width);
			// Only the image file gets a thumbnail, drawn from the file at the thumbnail size.
			ListViewItem pic = List.Items.Cast<ListViewItem>().Single(i => i.ImageKey != "");
			Assert.Equal("pic.png", pic.Text);
			// The 8×8 red picture is drawn at the 100-pixel thumbnail size, so the point at 50, 50
			// is still red.
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((System.Drawing.Bitmap)List.LargeImageList.Images[pic.ImageKey]).GetPixel(50, 50).ToArgb());
			File.Delete(Path.Combine(m_dir, "beta.txt"));
			Menu("Refresh").PerformClick();
			// After the reload there is still only the one thumbnail for pic.png.
			Assert.Equal(1, List.LargeImageList.Images.Count);
			m_browser.ShowThumbnails = false;
			Assert.Empty(List.LargeImageList.Images);
			// Turning thumbnails off clears both the image list and the items' image keys.
			Assert.Equal("", List.Items[0].ImageKey);
			m_browser.ZoomLevel = 0;
			Assert.Equal(1, List.LargeImageList.ImageSize.Width);
			m_browser.RowHeight = 40;
			// RowHeight is applied as the height of the small image list.
			Assert.Equal(40, List.SmallImageList.ImageSize.Height);
			m_browser.ItemPadding = 10;
			// An ItemPadding of 10 gives a tile height of 11.
			Assert.Equal(11, List.TileSize.Height);
		}

		[Fact]
		public void EnableDragDragsTheItemsFile()
		{
			m_browser.NavigateTo(m_dir);
			m_browser.EnableDrag = true;
			string dropped = null;
			bool ended = false;
			// The list also accepts the drop itself and records the first path in the file-drop
			// data.
			List.AllowDrop = true;
			List.DragEnter += (s, e) => e.Effect = DragDropEffects.Copy;
			List.DragOver += (s, e) => e.Effect = DragDropEffects.Copy;
			List.DragDrop += (s, e) => dropped = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
			// Another X connection moves the pointer over the list and lets the button go there.
			IntPtr win = List.Handle;
			new System.Threading.Thread(() =>
			{
				IntPtr d = XOpenDisplay(IntPtr.Zero);
				foreach (int i in new[] { 100, 105, 110 })
				{
					// Each pause gives the drag started on the main thread time to begin before
					// the pointer moves again.
					System.Threading.Thread.Sleep(300);
					XWarpPointer(d, IntPtr.Zero, win, 0, 0, 0, 0, i, i);
					XFlush(d);
				}
				// An XButtonEvent: ButtonRelease, sent, display, window, ..., x and y, state Button1Mask and button 1.
				long[] ev = new long[24];
				ev[0] = 5; ev[2] = 1; ev[3] = d.ToInt64(); ev[4] = win.ToInt64(); ev[8] = 110L << 32 | 110; ev[10] = 1L << 32 | 256; ev[11] = 1;
				// Sent again until the drag has ended, in case the drag started after a release.
				for (int n = 0; n < 20 && !ended; n++)
				{
					System.Threading.Thread.Sleep(300);
					XSendEvent(d, win, true, (IntPtr)8, ev);
					XFlush(d);
				}
			}) { IsBackground = true }.Start();
			// Raises the list's ItemDrag for the second item as a mouse drag would; with
			// EnableDrag on this starts the drag, and the call returns once the drag has ended.
			typeof(ListView).GetMethod("OnItemDrag", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(List, new object[] { new ItemDragEventArgs(MouseButtons.Left, List.Items[1]) });
			// Stops the other thread from sending more release events.
			ended = true;
			// The drop comes back through the X server after the drag ends.
			for (int i = 0; i < 50 && dropped == null; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			// The dropped file is the path of the FileItem behind the dragged item.
			Assert.Equal(((FileItem)List.Items[1].Tag).Path, dropped);
		}

		[Fact]
		public void SearchBoxDatePickerAndClearFilterTheItems()
		{
			m_browser.NavigateTo(m_dir);
			// "ALP" still finds alpha.txt, so the search ignores case.
			Field<TextBox>(m_browser, "searchBox").Text = "ALP";
			Assert.Equal(new[] { "alpha.txt" }, Names);
			// The clear button removes the text filter and all three entries come back.
			Field<Button>(m_browser, "clearButton").PerformClick();
			Assert.Equal(3, m_browser.GetItemCount());
			DateTimePicker picker = Field<DateTimePicker>(m_browser, "datePicker");
			// With the picker checked, only entries last written on the chosen day remain:
			// alpha.txt on 1 May 2020.
			picker.Checked = true;
			picker.Value = new DateTime(2020, 5, 1);
			Assert.Equal(new[] { "alpha.txt" }, Names);
			picker.Value = new DateTime(2020, 5, 2);
			// No entry was written on 2 May 2020.
			Assert.Equal(0, m_browser.GetItemCount());
			// Clear also ends the date filter.
			Field<Button>(m_browser, "clearButton").PerformClick();
			Assert.Equal(3, m_browser.GetItemCount());
		}

		[Fact]
		public void RefreshTimerReloadsOnlyWithAutoRefresh()
		{
			m_browser.NavigateTo(m_dir);
			// The timer's tick handler is invoked directly instead of waiting out its interval.
			MethodInfo tick = typeof(ItemBrowserControl).GetMethod("RefreshTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
			File.WriteAllText(Path.Combine(m_dir, "gamma.txt"), "g");
			m_browser.AutoRefresh = false;
			tick.Invoke(m_browser, new object[] { null, EventArgs.Empty });
			// With AutoRefresh off a tick changes nothing, though gamma.txt now exists.
			Assert.Equal(3, m_browser.GetItemCount());
			// The menu item turns AutoRefresh on and starts the refresh timer.
			Menu("Auto refresh").PerformClick();
			Assert.True(m_browser.AutoRefresh);
			Assert.True(Field<Timer>(m_browser, "refreshTimer").Enabled);
			tick.Invoke(m_browser, new object[] { null, EventArgs.Empty });
			// The next tick reloads the folder and picks up gamma.txt.
			Assert.Equal(4, m_browser.GetItemCount());
		}

		[Fact]
		public void SelectItemSelectsAndRaisesSelectionChanged()
		{
			m_browser.NavigateTo(m_dir);
			FileItem beta = List.Items.Cast<ListViewItem>().Select(i => (FileItem)i.Tag).First(f => f.Name == "beta.txt");
			object reported = null;
			int nRaised = 0;
			m_browser.SelectionChanged += (s, e) => { reported = e.Item; nRaised++; };
			m_browser.SelectItem(beta);
			Assert.Same(beta, m_browser.CurrentItem);
			Assert.Same(beta, reported);
			Assert.Equal(1, nRaised);
			// A reload keeps the selection without raising again, also when an entry changed;
			// selecting nothing raises nothing.
			Menu("Refresh").PerformClick();
			Assert.Same(beta, m_browser.CurrentItem);
			File.WriteAllText(Path.Combine(m_dir, "beta.txt"), "bbbb");
			Menu("Refresh").PerformClick();
			// After the reload, CurrentItem reports the new 4-byte size of beta.txt.
			Assert.Equal(4, m_browser.CurrentItem.Size);
			Assert.Equal("beta.txt", m_browser.CurrentItem.Name);
			m_browser.SelectItem(null);
			Assert.Null(m_browser.CurrentItem);
			// Both reloads and the selection of null left the count at the single raise from
			// SelectItem.
			Assert.Equal(1, nRaised);
		}

		[Fact]
		public void SortMenuCyclesAndOpenFolderNavigates()
		{
			m_browser.NavigateTo(m_dir);
			// The first click sorts by name ascending and the second descending; "sub" falls
			// between the files by name and is not put first as a folder.
			Menu("Sort by name").PerformClick();
			Assert.Equal(new[] { "alpha.txt", "beta.txt", "sub" }, Names);
			Menu("Sort by name").PerformClick();
			Assert.Equal(new[] { "sub", "beta.txt", "alpha.txt" }, Names);
			// This SelectItem overload also switches the view to the mode given.
			m_browser.SelectItem(List.Items.Cast<ListViewItem>().Select(i => (FileItem)i.Tag).First(f => f.IsFolder), ItemBrowserControl.ViewMode.Details);
			Assert.Equal(View.Details, List.View);
			// Opening the menu enables "Open folder" for a selected folder.
			List.ContextMenuStrip.Show(List, 0, 0);
			List.ContextMenuStrip.Close();
			Menu("Open folder").PerformClick();
			// "Open folder" navigates into the empty subfolder.
			Assert.Equal(0, m_browser.GetItemCount());
		}

		[Fact]
		public void OptionsDialogTitleAndOkApplyTheChosenView()
		{
			using (OptionsDialog dlg = new OptionsDialog())
			{
				dlg.Show();
				dlg.SetTitle("Pick");
				Assert.Equal("Pick", dlg.Text);
				Field<RadioButton>(dlg, "detailsRadio").Checked = true;
				// Cancel leaves the browser in Icons although Details was chosen.
				Field<Button>(dlg, "cancelBtn").PerformClick();
				Assert.Equal(ItemBrowserControl.ViewMode.Icons, dlg.BrowserControl.DisplayMode);
				// OK applies the chosen view and sets the dialog result.
				Field<Button>(dlg, "okBtn").PerformClick();
				Assert.Equal(ItemBrowserControl.ViewMode.Details, dlg.BrowserControl.DisplayMode);
				Assert.Equal(DialogResult.OK, dlg.DialogResult);
			}
		}

		[Fact]
		public void TextViewerShowsRichTextAndOpensAClickedLink()
		{
			using (TextViewerForm form = new TextViewerForm())
			{
				form.contentBox.Rtf = @"{\rtf1 Hello {\b world}}";
				// The control turns the RTF into plain text, without the markup for the bold word.
				Assert.Equal("Hello world", form.contentBox.Text.Trim());
				string marker = Path.Combine(m_dir, "opened");
				string script = Path.Combine(m_dir, "open.sh");
				// The script creates the marker file when run, so the marker shows the clicked
				// link was started as a process.
				File.WriteAllText(script, "#!/bin/sh\ntouch " + marker + "\n");
				System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
				typeof(TextViewerForm).GetMethod("ContentBox_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(form, new object[] { form.contentBox, new LinkClickedEventArgs(script) });
				// Waits up to 5 seconds (50 × 100 ms) for the started process.
				for (int i = 0; i < 50 && !File.Exists(marker); i++)
					System.Threading.Thread.Sleep(100);
				Assert.True(File.Exists(marker));
			}
		}

		[Fact]
		public void ConverterFormShowsInputsAndUpdatesTheResult()
		{
			// The result is value × 1.8 + 32.
			DataService.UnitConverter conv = new DataService.UnitConverter("Celsius to Fahrenheit", "°C", "°F", 1.8, 32);
			using (ConverterForm form = new ConverterForm(conv))
			{
				form.Show();
				Assert.Equal("Celsius to Fahrenheit", form.Text);
				Assert.Equal("°F", Field<Label>(form, "resultUnitLabel").Text);
				// Before any input the result is 33.8, which is 1 × 1.8 + 32.
				Assert.Equal((33.8).ToString(), Field<Label>(form, "resultLabel").Text);
				MethodInfo tick = typeof(ConverterForm).GetMethod("UpdateTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
				Field<TextBox>(form, "valueBox").Text = "100";
				// The update timer's handler is called directly to recompute: 100 × 1.8 + 32 =
				// 212.
				tick.Invoke(form, new object[] { null, EventArgs.Empty });
				Assert.Equal("212", Field<Label>(form, "resultLabel").Text);
				Field<TextBox>(form, "offsetBox").Text = "0";
				tick.Invoke(form, new object[] { null, EventArgs.Empty });
				Assert.Equal("180", Field<Label>(form, "resultLabel").Text);
				// With the offset box at 0 the result is 100 × 1.8 = 180, and the form has written
				// the offset back into the converter.
				Assert.Equal(0, conv.Offset);
				Field<TextBox>(form, "valueBox").Text = "x";
				tick.Invoke(form, new object[] { null, EventArgs.Empty });
				// Input that is not a number leaves the result empty.
				Assert.Equal("", Field<Label>(form, "resultLabel").Text);
			}
		}

		[Fact]
		public void WebPageFormHasTheTitleAndHostsTheBrowser()
		{
			// Mono's WebBrowser has no engine (a null browser): the page itself can't be observed here.
			using (WebPageForm form = new WebPageForm("Help", "about:blank"))
			{
				Assert.Equal("Help", form.Text);
				WebBrowser browser = Field<WebBrowser>(form, "browser");
				// The browser is a direct child of the form and fills it.
				Assert.Same(form, browser.Parent);
				Assert.Equal(DockStyle.Fill, browser.Dock);
			}
		}

		[Fact]
		public void AdControlsShowTheirButtons()
		{
			using (App.Ads.AdBannerControl banner = new App.Ads.AdBannerControl())
			using (App.Ads.AdLinkControl link = new App.Ads.AdLinkControl())
			{
				m_form.Controls.Add(banner);
				m_form.Controls.Add(link);
				Button ok = Field<Button>(banner, "okBtn"), more = Field<Button>(link, "moreBtn");
				// Both buttons are visible children of their controls once these are hosted on the
				// shown form.
				Assert.True(ok.Visible && ok.Parent == banner);
				Assert.True(more.Visible && more.Parent == link);
			}
		}
	}
}
