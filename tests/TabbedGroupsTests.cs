/*
 * Tests the tabbed-groups control through its public members and a subclass that exposes
 * ProcessDialogKey. Each test builds a control with Make, which adds one TextBox page per title.
 * The test then drives splits, merges, page moves, saved layouts, keys or mouse input, and checks
 * the resulting arrangement as a string from Titles. Tests whose outcome depends on the active
 * page's control holding focus host the control on a shown form through Shown. They call FocusPage
 * again after any step that moves focus, and dispose the form at the end. Protected mouse and drag
 * handlers are reached by reflection through Raise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App.Controls;
using Xunit;

namespace Tests
{
	public class TabbedGroupsTests
	{
		/// <summary>
		/// Key forwards to the protected ProcessDialogKey, so tests can send shortcuts without a
		/// message loop; it returns whether the control handled the key.
		/// </summary>
		private class KeyedGroups : TabbedGroupsControl
		{
			public bool Key(Keys keys) { return ProcessDialogKey(keys); }
		}

		/// <summary>
		/// An empty subclass whose only use is to show, by its type, that a strip was created from
		/// the TabControlType handler's answer.
		/// </summary>
		private class OtherStrip : TabStrip
		{
		}

		/// <summary>
		/// The fixed 400x300 size is the scale for the width assertions, where half of the control
		/// is about 200. Each added page becomes active, so Make("a", "b") leaves "b" active. Name
		/// matches the text, which lets a saved layout's Page elements carry the same Name and
		/// Title.
		/// </summary>
		private static KeyedGroups Make(params string[] titles)
		{
			KeyedGroups tgc = new KeyedGroups();
			tgc.Size = new Size(400, 300);
			foreach (string title in titles)
			{
				tgc.AddControl(new TextBox { Text = title, Name = title });
			}
			return tgc;
		}

		private static void Raise(Control c, string method, EventArgs e)
		{
			// Finds the non-public instance method of Control whose single parameter is exactly
			// e's runtime type, so a DragEventArgs picks OnDragEnter(DragEventArgs). A name with
			// no such overload yields null, and the Invoke call then throws.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		/// <summary>
		/// Describes the arrangement as leaves in GetAllLeaves order joined by "|", with each
		/// leaf's page texts joined by ","; for example, leaves holding a and b and then c give
		/// "a,b|c".
		/// </summary>
		private static string Titles(TabbedGroupsControl tgc)
		{
			List<string> groups = new List<string>();
			foreach (TabGroupLeaf tgl in tgc.GetAllLeaves())
			{
				groups.Add(string.Join(",", tgl.Pages.ConvertAll(p => p.Text)));
			}
			return string.Join("|", groups);
		}

		/// <summary>
		/// Shows the control on a form with the focus in the active page's text box, where a user's
		/// would be.
		/// </summary>
		private static Form Shown(KeyedGroups tgc)
		{
			// The form must be shown for Focus calls to take effect; the caller owns the returned
			// form and disposes it.
			Form form = new Form();
			form.Controls.Add(tgc);
			form.Show();
			FocusPage(tgc);
			return form;
		}

		private static void FocusPage(TabbedGroupsControl tgc)
		{
			// DoEvents pumps the queued focus messages, so the control sees the change before the
			// test's next call. This fails if no page is active.
			tgc.ActivePage.Control.Focus();
			Application.DoEvents();
		}

		[Fact]
		public void CreatesRootStackWithOneLeafAndHonoursTabControlType()
		{
			KeyedGroups tgc = Make("a", "b");
			Assert.Single(tgc.GetAllLeaves());
			// A fresh control has one leaf, it is selected, and its parent is the active stack.
			Assert.Same(tgc.GetFirstLeaf(), tgc.SelectedLeaf);
			Assert.Same(tgc.ActiveStack, tgc.SelectedLeaf.ParentStack);
			List<TabStrip> created = new List<TabStrip>();
			// The split asks TabControlType which strip type to build for the new leaf. The test
			// expects exactly one strip to be created, and that strip belongs to the newly
			// selected leaf.
			tgc.TabControlType += () => typeof(OtherStrip);
			tgc.TabControlCreated += created.Add;
			tgc.SplitVertical();
			Assert.IsType<OtherStrip>(Assert.Single(created));
			Assert.Same(created[0], tgc.SelectedLeaf.TabStrip);
		}

		[Fact]
		public void EndInitKeepsSelectionModeAndAppliesSettings()
		{
			KeyedGroups tgc = Make("a");
			tgc.BeginInit();
			tgc.SelectionMode = SelectionFlags.Visible;
			tgc.ShowCloseButtons = true;
			// Between BeginInit and EndInit the setting is held back from the existing strip;
			// EndInit pushes it out and keeps the SelectionMode chosen during initialisation.
			Assert.False(tgc.SelectedLeaf.TabStrip.ShowCloseButtons);
			tgc.EndInit();
			Assert.Equal(SelectionFlags.Visible, tgc.SelectionMode);
			Assert.True(tgc.SelectedLeaf.TabStrip.ShowCloseButtons);
		}

		[Fact]
		public void NewControlMatchesEveryDefaultValue()
		{
			KeyedGroups tgc = Make();
			// Only properties declared on TabbedGroupsControl itself are checked, because the
			// ComponentType filter skips those inherited from Control. Equals compares the boxed
			// values, and a failure reports the property's name.
			foreach (System.ComponentModel.PropertyDescriptor pd in System.ComponentModel.TypeDescriptor.GetProperties(typeof(TabbedGroupsControl)))
			{
				System.ComponentModel.DefaultValueAttribute dv = (System.ComponentModel.DefaultValueAttribute)pd.Attributes[typeof(System.ComponentModel.DefaultValueAttribute)];
				if (dv != null && pd.ComponentType == typeof(TabbedGroupsControl))
				{
					Assert.True(Equals(dv.Value, pd.GetValue(tgc)), pd.Name);
				}
			}
		}

		[Fact]
		public void RefreshCaptionsFollowsTheControls()
		{
			KeyedGroups tgc = Make("a");
			tgc.ActivePage.Control.Text = "renamed";
			// Changing the control's Text is copied into the page caption once RefreshCaptions
			// runs.
			tgc.RefreshCaptions();
			Assert.Equal("renamed", tgc.ActivePage.Text);
		}

		[Fact]
		public void AddShowAndRemovePagesRaiseEventsAndAllowVeto()
		{
			KeyedGroups tgc = Make();
			List<string> changed = new List<string>(), closed = new List<string>();
			// A null page is logged as "-". Adding a, adding b and then showing a each raise the
			// event, which gives a, b, a.
			tgc.PageChanged += tp => changed.Add(tp == null ? "-" : tp.Text);
			tgc.PageClosed += e => closed.Add(e.Page.Text);
			TextBox a = new TextBox { Text = "a" }, b = new TextBox { Text = "b" };
			tgc.AddControl(a);
			tgc.AddControl(b);
			Assert.Equal("b", tgc.ActivePage.Text);
			tgc.ShowPage(tgc.FindPageByControl(a));
			Assert.Equal(new[] { "a", "b", "a" }, changed);
			Assert.True(tgc.ContainsControl(a));
			// The veto handler cancels only the page titled "a", so TryRemoveControl returns false
			// and a stays hosted.
			tgc.PageCloseRequested += e => e.Cancel = e.Page.Text == "a";
			Assert.False(tgc.TryRemoveControl(a));
			Assert.True(tgc.ContainsControl(a));
			// The holder panel builds a TabbedPage that the control does not host; CanRemovePage
			// is false for it, and TryRemovePage(null) returns false instead of throwing.
			Panel holder = new Panel();
			holder.Controls.Add(new Label());
			tgc.RemoveControl(b);
			Assert.Equal(new[] { "b" }, closed);
			Assert.False(tgc.ContainsControl(b));
			Assert.False(tgc.CanRemovePage(new TabbedPage(holder)));
			Assert.False(tgc.TryRemovePage(null));
			tgc.HostType = typeof(ListBox);
			// With no argument, AddControl creates an instance of HostType for the new page.
			tgc.AddControl();
			Assert.IsType<ListBox>(tgc.ActivePage.Control);
			tgc.AddControl(new TextBox());
			tgc.AddControl(new TextBox());
			// Removing the strip closes all of its pages except a, which is still vetoed; the
			// ListBox page and both new text boxes go.
			tgc.RemoveControl(tgc.SelectedLeaf.TabStrip);
			Assert.Same(a, Assert.Single(tgc.GetAllPages()).Control);
		}

		[Fact]
		public void FocusedPagesOfAShownFormCloseDetachAndHideAndTheNextOneShows()
		{
			KeyedGroups tgc = Make("a", "b", "c", "d", "e");
			Form form = Shown(tgc);
			// With e active and focused, removing it and then detaching the next active page, d,
			// leaves a,b,c.
			tgc.TryRemovePage(tgc.ActivePage);
			FocusPage(tgc);
			tgc.DetachPage();
			Assert.Equal("a,b,c", Titles(tgc));
			tgc.SelectFirstPage();
			// Removing the first page or detaching the active one still leaves a visible active
			// page behind.
			tgc.TryRemovePage(tgc.ActivePage);
			Assert.True(tgc.ActivePage.Visible);
			tgc.DetachPage();
			Assert.True(tgc.ActivePage.Visible);
			FocusPage(tgc);
			// Hiding every page leaves no active page.
			tgc.HideAllPages();
			Assert.Null(tgc.ActivePage);
			form.Dispose();
		}

		[Fact]
		public void EmptyLeavesAndStacksGoAwayButTheLastLeafStays()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			// The split moves the active page c to a new leaf. Showing a and splitting again moves
			// a into its own leaf between b and c.
			tgc.SplitVertical();
			tgc.ShowPage(tgc.GetAllPages()[0]);
			tgc.SplitHorizontal();
			Assert.Equal("b|a|c", Titles(tgc));
			// The second split nests a new stack for a's leaf rather than adding to the root
			// stack, so c's leaf has a different parent.
			Assert.False(tgc.SelectedLeaf.ParentStack.Horizontal);
			Assert.NotSame(tgc.GetAllLeaves()[2].ParentStack, tgc.SelectedLeaf.ParentStack);
			// Removing a's only page removes its empty leaf and the nested stack as well, so b and
			// c share one parent again.
			tgc.TryRemoveControl(tgc.ActivePage.Control);
			Assert.Equal("b|c", Titles(tgc));
			Assert.Same(tgc.GetFirstLeaf().ParentStack, tgc.GetAllLeaves()[1].ParentStack);
			int activeChanges = 0;
			tgc.ActiveLeafChanged += (s, e) => activeChanges++;
			// Clearing the strip's pages directly bypasses the control's own removal.
			// ValidateLayout then drops the empty selected leaf, selects the first leaf and raises
			// ActiveLeafChanged once.
			tgc.SelectedLeaf.TabStrip.TabPages.Clear();
			tgc.ValidateLayout();
			Assert.Equal("c", Titles(tgc));
			Assert.Same(tgc.GetFirstLeaf(), tgc.SelectedLeaf);
			Assert.Equal(1, activeChanges);
			// Clearing keeps one empty leaf, because the control always holds at least a root
			// leaf.
			tgc.ClearLeaves();
			Assert.Single(tgc.GetAllLeaves());
			Assert.Empty(tgc.GetAllPages());
		}

		[Fact]
		public void QueriesWalkTheTree()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			Button button = new Button { Text = "d" };
			tgc.AddControl(button);
			// The button page is active when the split runs, so it moves to the second leaf and a,
			// b and c stay in the first.
			tgc.SplitVertical();
			TabGroupLeaf first = tgc.GetFirstLeaf(), second = tgc.GetNextLeaf(first);
			Assert.Same(second, tgc.SelectedLeaf);
			Assert.Null(tgc.GetNextLeaf(second));
			Assert.Same(first, tgc.GetPreviousLeaf(second));
			Assert.Null(tgc.GetPreviousLeaf(first));
			// The ends of the leaf sequence give null, but a null argument throws
			// ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => tgc.GetNextLeaf(null));
			// FindLeafByType returns the leaf hosting a control of the given type, or null when no
			// leaf hosts one.
			Assert.Same(second, tgc.FindLeafByType(typeof(Button)));
			Assert.Same(first, tgc.FindLeafByType(typeof(TextBox)));
			Assert.Null(tgc.FindLeafByType(typeof(ListBox)));
			TabbedPage pageA = tgc.FindPageByControl(tgc.GetAllPages()[0].Control);
			Assert.Same(first, tgc.FindLeafByControl(pageA.Control));
			Assert.Same(first, tgc.FindLeafByPage(pageA));
			Assert.Same(first.ParentStack, tgc.FindStackByPage(pageA));
			// Here the default leaf is the selected one, and a page that no leaf hosts is also
			// placed in it.
			Assert.Same(second, tgc.GetDefaultLeaf());
			Assert.Same(second, tgc.GetLeafForPage(new TabbedPage(null)));
			Assert.Equal(4, tgc.GetAllPages().Count);
		}

		[Fact]
		public void NavigationFollowsSelectionFlags()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			tgc.SelectFirstPage();
			Assert.Equal("a", tgc.ActivePage.Text);
			// Previous from the first page wraps to the last, and next from the last page wraps
			// back to the first.
			tgc.FocusPreviousPage();
			Assert.Equal("c", tgc.ActivePage.Text);
			tgc.FocusNextPage();
			Assert.Equal("a", tgc.ActivePage.Text);
			tgc.HideAllPages();
			Assert.Null(tgc.ActivePage);
			Assert.Equal(3, tgc.GetAllPages().Count);
			// With every page hidden, selecting only visible pages leaves nothing for
			// SelectLastPage to find.
			tgc.SelectPagesByFlags(SelectionFlags.Visible);
			tgc.SelectLastPage();
			Assert.Null(tgc.ActivePage);
			tgc.SelectPagesByFlags(SelectionFlags.Hidden);
			tgc.SelectLastPage();
			Assert.Equal("c", tgc.ActivePage.Text);
			// In Hidden mode, selecting c leaves a single tab on the strip; ShowAllPages and
			// ResetSelection bring back mode All and all three tabs.
			Assert.Equal(1, tgc.SelectedLeaf.TabStrip.TabCount);
			tgc.ShowAllPages();
			tgc.ResetSelection();
			Assert.Equal(SelectionFlags.All, tgc.SelectionMode);
			Assert.Equal(3, tgc.SelectedLeaf.TabStrip.TabCount);
		}

		[Fact]
		public void AppearanceReachesEveryStrip()
		{
			KeyedGroups tgc = Make("a", "b");
			// The split happens first, so every setting below has to reach a strip that already
			// exists as well as the original one.
			tgc.SplitVertical();
			ImageList images = new ImageList();
			tgc.TabImages = images;
			tgc.ShowCloseButtons = true;
			tgc.RenderStyle = TabRenderStyle.Enhanced;
			tgc.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
			tgc.Shape = App.Theming.TabShape.Buttons;
			tgc.ThemeStyle = App.Skins.VisualStyle.Plain;
			tgc.TabBackColor = Color.Red;
			tgc.BorderColor = Color.Blue;
			tgc.TabForeColor = Color.Green;
			foreach (TabGroupLeaf tgl in tgc.GetAllLeaves())
			{
				Assert.Same(images, tgl.TabStrip.ImageList);
				Assert.True(tgl.TabStrip.ShowCloseButtons);
				// The Enhanced render style shows up on the strip as owner-drawn fixed tabs, and
				// the Buttons shape as button appearance.
				Assert.Equal(TabDrawMode.OwnerDrawFixed, tgl.TabStrip.DrawMode);
				Assert.Equal(System.Drawing.Text.HotkeyPrefix.Hide, tgl.TabStrip.HotkeyPrefix);
				Assert.Equal(TabAppearance.Buttons, tgl.TabStrip.Appearance);
				Assert.Equal(App.Skins.VisualStyle.Plain, tgl.TabStrip.Style);
				Assert.Equal(new[] { Color.Red, Color.Blue, Color.Green }, new[] { tgl.TabStrip.StripBack, tgl.TabStrip.BorderColor, tgl.TabStrip.TabFore });
			}
			tgc.ShowTabIcons = false;
			// Turning icons off takes the image list away from the strips.
			Assert.Null(tgc.GetFirstLeaf().TabStrip.ImageList);
			Color before = tgc.GetFirstLeaf().TabStrip.SelectedBack;
			// Selecting the first leaf changes its strip's selected-tab back colour, which marks
			// the selected leaf.
			tgc.SelectedLeaf = tgc.GetFirstLeaf();
			Assert.NotEqual(before, tgc.GetFirstLeaf().TabStrip.SelectedBack);
			tgc.DisplayMode = TabDisplayMode.HideAll;
			// HideAll hides the tab headers, and setting ShowTabStrip to true shows them again.
			Assert.False(tgc.SelectedLeaf.TabStrip.ShowHeaders);
			tgc.ShowTabStrip = true;
			Assert.True(tgc.SelectedLeaf.TabStrip.ShowHeaders);
		}

		[Fact]
		public void SavedLayoutLoadsBackToTheSameArrangement()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			Form form = Shown(tgc);
			// After the splits the arrangement is b|a|c, with a in a nested stack.
			tgc.SplitVertical();
			tgc.ShowPage(tgc.GetAllPages()[0]);
			tgc.SplitHorizontal();
			List<string> saved = new List<string>(), loaded = new List<string>();
			// These handlers add one global element and one text per page to the saved layout,
			// then read them back during loading so the assertions can compare.
			tgc.GlobalSaving += w => w.WriteElementString("Who", "me");
			tgc.PageSaving += e => e.XmlOut.WriteString("data-" + e.Page.Text);
			tgc.PageLoading += e => loaded.Add(e.XmlIn.ReadElementContentAsString());
			tgc.GlobalLoading += r => saved.Add(r.ReadInnerXml());
			// The layout is saved before the merge, and the load later restores this exact
			// arrangement.
			string layout = tgc.SaveLayoutToString();
			string arrangement = Titles(tgc);
			FocusPage(tgc);
			// Merging gathers every page into one leaf, in leaf order.
			tgc.MergeAllLeaves();
			Assert.Equal("b,a,c", Titles(tgc));
			TabbedPage pageB = tgc.GetAllPages()[0];
			// The veto on c is added before loading, and the restored arrangement still matches.
			tgc.PageCloseRequested += e => e.Cancel = e.Page.Text == "c";
			FocusPage(tgc);
			tgc.LoadLayoutFromString(layout);
			Assert.Equal(arrangement, Titles(tgc));
			Assert.Equal(3, tgc.GetAllLeaves().Count);
			Assert.Equal(new[] { "<Who>me</Who>" }, saved);
			// Per-page data comes back in the order the leaves were saved. Page b is the same
			// instance that existed before the load, and a is active again.
			Assert.Equal(new[] { "data-b", "data-a", "data-c" }, loaded);
			Assert.Contains(pageB, tgc.GetAllPages());
			Assert.Equal("a", tgc.ActivePage.Text);
			form.Dispose();
		}

		[Fact]
		public void SaveLayoutToFileWritesTheDocument()
		{
			KeyedGroups tgc = Make("a", "b");
			// GetTempFileName creates the file, and saving overwrites it with the layout document.
			string file = Path.GetTempFileName();
			tgc.SaveLayoutToFile(file, System.Text.Encoding.UTF8);
			Assert.Contains("<Page Name=\"b\" Title=\"b\"", File.ReadAllText(file));
			tgc.TryRemovePage(tgc.ActivePage);
			// Loading the file brings back the removed page b in its saved place after a.
			tgc.LoadLayoutFromFile(file);
			Assert.Equal("a,b", Titles(tgc));
			File.Delete(file);
		}

		[Fact]
		public void SnapshotRevertCommitAndDirty()
		{
			KeyedGroups tgc = Make("a", "b");
			int dirtyChanges = 0;
			// The five notifications belong to this exact sequence of calls; adding or reordering
			// calls here changes the count.
			tgc.DirtyChanged += (s, e) => dirtyChanges++;
			tgc.CommitLayout();
			tgc.SnapshotLayout();
			tgc.SplitVertical();
			Assert.Equal(2, tgc.GetAllLeaves().Count);
			// RevertLayout returns to the snapshot taken before the split, and RestoreState drops
			// the page added after SaveState.
			tgc.RevertLayout();
			Assert.Equal("a,b", Titles(tgc));
			tgc.SaveState();
			tgc.AddControl(new TextBox { Text = "c" });
			tgc.RestoreState();
			Assert.Equal("a,b", Titles(tgc));
			Assert.Equal(5, dirtyChanges);
		}

		[Fact]
		public void RearrangesGroups()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			Form form = Shown(tgc);
			tgc.SplitVertical();
			tgc.ShowPage(tgc.GetAllPages()[0]);
			// Splitting moves a into its own leaf, and the page left in the first leaf, b, becomes
			// shown.
			tgc.SplitVertical();
			Assert.True(tgc.GetFirstLeaf().TabStrip.SelectedTab.Visible);
			// a's leaf has only one page, so splitting it again changes nothing.
			tgc.SplitVertical();
			Assert.Equal("b|a|c", Titles(tgc));
			FocusPage(tgc);
			// The focused page a moves into the previous leaf.
			tgc.MoveToPreviousGroup();
			Assert.Equal("b,a|c", Titles(tgc));
			tgc.ReverseLeaves();
			FocusPage(tgc);
			// ReverseLeaves gives c|b,a, and SortPages then orders the pages within each leaf.
			tgc.SortPages();
			Assert.Equal("c|a,b", Titles(tgc));
			tgc.MoveToPreviousGroup();
			Assert.Equal("c,a|b", Titles(tgc));
			Assert.True(tgc.GetAllLeaves()[1].TabStrip.SelectedTab.Visible);
			int prominentChanges = 0;
			tgc.ProminentLeafChanged += (s, e) => prominentChanges++;
			tgc.ToggleProminent();
			Assert.Same(tgc.SelectedLeaf, tgc.ProminentLeaf);
			// Closing the prominent leaf clears ProminentLeaf, so ProminentLeafChanged fires once
			// on toggling and once on closing.
			tgc.CloseActiveLeaf();
			Assert.Equal("b", Titles(tgc));
			Assert.Null(tgc.ProminentLeaf);
			Assert.Equal(2, prominentChanges);
			// While the layout is locked, AddControl still adds d, but the split, the leaf close
			// and the detach leave the arrangement alone.
			tgc.LockLayout();
			tgc.AddControl(new TextBox { Text = "d" });
			tgc.SplitHorizontal();
			tgc.CloseActiveLeaf();
			tgc.DetachPage();
			Assert.Equal("b,d", Titles(tgc));
			tgc.UnlockLayout();
			// The horizontal split moves d out; the vertical split then finds a single-page leaf
			// and does nothing.
			tgc.SplitHorizontal();
			tgc.SplitVertical();
			Assert.Equal("b|d", Titles(tgc));
			tgc.LockLayout();
			tgc.ReverseLeaves();
			Assert.Equal("b|d", Titles(tgc));
			form.Dispose();
		}

		[Fact]
		public void SizesGroups()
		{
			KeyedGroups tgc = Make("a", "b");
			tgc.SplitVertical();
			TabGroupLeaf first = tgc.GetFirstLeaf(), second = tgc.SelectedLeaf;
			// The 400-pixel width is shared about evenly, so each leaf is a little under 200.
			tgc.RebalanceGroups();
			Assert.InRange(first.Width, 195, 200);
			// The locked layout ignores collapse, maximize and minimize.
			tgc.LockLayout();
			tgc.CollapseAll();
			tgc.MaximizeGroup();
			tgc.MinimizeGroup();
			Assert.InRange(first.Width, 195, 200);
			tgc.UnlockLayout();
			tgc.MaximizeGroup();
			Assert.True(second.Width > 300, second.Width.ToString());
			tgc.RestoreGroup();
			Assert.InRange(first.Width, 195, 200);
			tgc.SelectedLeaf = first;
			tgc.MinimizeGroup();
			// 24 is the minimized width this test expects, and neither rebalance nor restore
			// changes it while the layout is locked.
			Assert.Equal(24, first.Width);
			tgc.LockLayout();
			tgc.RebalanceGroups();
			tgc.RestoreGroup();
			Assert.Equal(24, first.Width);
			tgc.UnlockLayout();
			tgc.ExpandAll();
			// Widening to 800 keeps the shares, so the first leaf grows to about 400.
			tgc.Width = 800;
			Assert.InRange(first.Width, 390, 400);
			tgc.CollapseAll();
			Assert.Equal(24, first.Width);
			tgc.ShowProminent = true;
			// The prominent selected leaf takes most of the 800 pixels.
			tgc.ToggleProminent();
			Assert.True(first.Width > 700);
			tgc.Orientation = Orientation.Vertical;
			// In vertical orientation the 300-pixel height is split in about half.
			Assert.InRange(second.Height, 140, 150);
		}

		[Fact]
		public void ShortcutsRunTheirCommandsAndOtherKeysReachTheBase()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			// Without horizontal splits, F10 splits the active page c off to a new vertical group,
			// and Ctrl+F6 merges it back.
			tgc.UseHorizontal = false;
			Assert.True(tgc.Key(Keys.F10));
			Assert.Equal("a,b|c", Titles(tgc));
			Assert.True(tgc.Key(Keys.Control | Keys.F6));
			Assert.Equal("a,b,c", Titles(tgc));
			// An unhandled combination returns false, as the base class does.
			Assert.False(tgc.Key(Keys.Shift | Keys.F10));
			Assert.True(tgc.Key(Keys.Control | Keys.Z));
			Assert.Equal("a", tgc.ActivePage.Text);
			Assert.True(tgc.Key(Keys.Control | Keys.Shift | Keys.F10));
			Assert.Equal("c", tgc.ActivePage.Text);
			// The custom close key closes the active page c.
			tgc.CloseKey = Keys.Control | Keys.W;
			Assert.True(tgc.Key(Keys.Control | Keys.W));
			Assert.Equal("a,b", Titles(tgc));
			Assert.False(tgc.Key(Keys.A));
		}

		[Fact]
		public void PageMenuRaisesPageContextMenuAndRunsItsItems()
		{
			KeyedGroups tgc = Make("a", "b");
			tgc.NewVerticalText = "Side";
			ContextMenuStrip menu = null;
			// The handler keeps the built menu and cancels the display, so the items can be
			// checked and clicked without showing a popup. Each ShowPageMenu call replaces the
			// menu.
			tgc.PageContextMenu += e => { menu = e.ContextMenu; e.Cancel = true; Assert.Equal("b", e.Page.Text); };
			tgc.ShowPageMenu();
			// The "Side" item comes from NewVerticalText, and the empty text at index 2 is a
			// separator.
			Assert.Equal(new[] { "&Close", "Pro&minent", "", "New &Horizontal Tab Group", "Side", "Move to &Next Tab Group", "Move to &Previous Tab Group", "&Rebalance" },
				new List<ToolStripItem>(System.Linq.Enumerable.Cast<ToolStripItem>(menu.Items)).ConvertAll(i => i.Text));
			// The vertical split item moves b into a new leaf.
			menu.Items[4].PerformClick();
			Assert.Equal("a|b", Titles(tgc));
			tgc.ShowPageMenu();
			// With b alone in its leaf, the horizontal split item is disabled; item 6 then moves b
			// back and item 0 closes it.
			Assert.False(menu.Items[3].Enabled);
			menu.Items[6].PerformClick();
			Assert.Equal("a,b", Titles(tgc));
			tgc.ShowPageMenu();
			menu.Items[0].PerformClick();
			Assert.Equal("a", Titles(tgc));
			tgc.HidePageMenu();
		}

		[Fact]
		public void StripRoutesExternalDragsAndDrops()
		{
			KeyedGroups tgc = Make("a");
			TabStrip strip = tgc.SelectedLeaf.TabStrip;
			// The payload is stored under the DropData type's full name as its data format.
			DataObject data = new DataObject(typeof(TabbedGroupsControl.DropData).FullName, new TabbedGroupsControl.DropData("x"));
			DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
			Raise(strip, "OnDragEnter", e);
			// With no external-drop handlers subscribed, the strip refuses the drag.
			Assert.Equal(DragDropEffects.None, e.Effect);
			List<object> dropped = new List<object>();
			tgc.ExternalDropType += (tgl, tc, d, args) => dropped.Add(d);
			tgc.ExternalDropRaw += (tgl, tc, args) => dropped.Add(tgl == tgc.SelectedLeaf && tc == strip);
			Raise(strip, "OnDragEnter", e);
			// Once handlers exist, entering gives a copy effect. The same DragEventArgs is reused,
			// so each raise overwrites Effect.
			Assert.Equal(DragDropEffects.Copy, e.Effect);
			// A drag-over handler that clears allow turns the effect back to none.
			tgc.ExternalDragOver += (TabGroupLeaf tgl, TabStrip tc, DragEventArgs args, ref bool allow) => allow = false;
			Raise(strip, "OnDragOver", e);
			Assert.Equal(DragDropEffects.None, e.Effect);
			Raise(strip, "OnDragDrop", e);
			// The drop passes the DropData payload "x" to the typed handler and the target leaf
			// and strip to the raw handler, in that order.
			Assert.Equal(new object[] { "x", true }, dropped);
		}

		[Fact]
		public void DraggingATabReordersPastTheThresholdAndCancelDragPutsItBack()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			Form form = Shown(tgc);
			TabStrip strip = tgc.SelectedLeaf.TabStrip;
			Rectangle first = strip.GetTabRect(0), last = strip.GetTabRect(2);
			// A threshold larger than the movement keeps the press from becoming a drag.
			tgc.DragThreshold = 1000;
			Raise(strip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, first.X + 2, first.Y + 2, 0));
			Raise(strip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, last.X + 2, last.Y + 2, 0));
			Assert.Equal("a,b,c", Titles(tgc));
			tgc.DragThreshold = 2;
			// With a 2-pixel threshold, the same movement from the earlier press drags a past c to
			// the end.
			Raise(strip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, last.X + 2, last.Y + 2, 0));
			Assert.Equal("b,c,a", Titles(tgc));
			strip.SelectedTab.Controls[0].Focus();
			// CancelDrag restores the order from before the drag and reselects the dragged tab,
			// which is back at index 0.
			tgc.CancelDrag();
			Assert.Equal("a,b,c", Titles(tgc));
			Assert.Equal(0, strip.SelectedIndex);

			// The focus in the dragged page: Mono's strip throws when the page it removes holds it.
			strip.SelectedIndex = 2;
			strip.SelectedTab.Controls[0].Focus();
			Application.DoEvents();
			Raise(strip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, last.X + 2, last.Y + 2, 0));
			Raise(strip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, first.X + 2, first.Y + 2, 0));
			// Dragging c from last to first puts it at index 0 and keeps it selected.
			Assert.Equal("c,a,b", Titles(tgc));
			Assert.Equal(0, strip.SelectedIndex);
			form.Dispose();
		}

		[Fact]
		public void ResizeStartCanRefuseAndResizeFinishFollows()
		{
			KeyedGroups tgc = Make("a");
			List<TabGroupStack> finished = new List<TabGroupStack>();
			tgc.ResizeFinish += finished.Add;
			// AllowResize is off by default, so a begin and end pair finishes nothing.
			tgc.BeginResize();
			tgc.EndResize();
			Assert.Empty(finished);
			tgc.AllowResize = true;
			bool allow = false;
			// While this handler returns false, the resize is refused and ResizeFinish is not
			// raised.
			tgc.ResizeStart += s => allow;
			tgc.BeginResize();
			tgc.EndResize();
			Assert.Empty(finished);
			allow = true;
			tgc.BeginResize();
			tgc.EndResize();
			// Once allowed, the pair finishes once, and the active stack is reported.
			Assert.Same(tgc.ActiveStack, Assert.Single(finished));
		}

		[Fact]
		public void DetachFloatAndDockAPage()
		{
			KeyedGroups tgc = Make("a", "b");
			// Detach removes the active page b, and DockPage puts it back at the end.
			tgc.DetachPage();
			Assert.Equal("a", Titles(tgc));
			tgc.DockPage();
			Assert.Equal("a,b", Titles(tgc));
			// With AllowDetach off, DetachPage does nothing.
			tgc.AllowDetach = false;
			tgc.DetachPage();
			Assert.Equal("a,b", Titles(tgc));
			tgc.AllowDetach = true;
			Control b = tgc.ActivePage.Control;
			// Floating moves the page's control onto its own form, titled with the page text.
			// Closing that form docks the page again and puts the control back into its
			// TabbedPage.
			tgc.FloatPage();
			Form floating = b.FindForm();
			Assert.Equal("b", floating.Text);
			floating.Close();
			Assert.Equal("a,b", Titles(tgc));
			Assert.Same(tgc.ActivePage, b.Parent);
		}

		[Fact]
		public void LayoutSuspensionAnimationAndNormalizing()
		{
			KeyedGroups tgc = Make("a", "b", "c");
			Control root = tgc.Controls[0];
			// While layout is paused, resizing the control does not resize the root stack until
			// FlushLayout.
			tgc.PauseLayout();
			tgc.Size = new Size(600, 300);
			Assert.Equal(400, root.Width);
			tgc.FlushLayout();
			Assert.Equal(600, root.Width);
			tgc.SplitVertical();
			tgc.ShowPage(tgc.GetAllPages()[0]);
			tgc.SplitVertical();
			tgc.CollapseAll();
			tgc.AnimateTransition();
			// A single call to the private timer handler advances the animation one step from
			// collapsed, leaving the first leaf between its collapsed and final widths.
			typeof(TabbedGroupsControl).GetMethod("HandleTimerTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tgc, new object[] { null, EventArgs.Empty });
			Assert.InRange(tgc.GetFirstLeaf().Width, 100, 120);
			tgc.StopAnimation();
			// StopAnimation jumps straight to the final widths.
			Assert.InRange(tgc.GetFirstLeaf().Width, 195, 200);
			TabGroupStack inner = new TabGroupStack(tgc, false);
			TabGroupStack rootStack = (TabGroupStack)root;
			Control leaf = rootStack.Items[1];
			// Wrapping the second root item in a new inner stack by hand makes a nesting that
			// NormalizeLayout flattens. Afterwards the leaf's parent is the root again and the
			// order is unchanged.
			rootStack.Items[1] = inner;
			inner.Items.Add(leaf);
			rootStack.Reflow();
			tgc.NormalizeLayout();
			Assert.Same(rootStack, tgc.GetAllLeaves()[1].ParentStack);
			Assert.Equal("b|a|c", Titles(tgc));
		}
	}
}
