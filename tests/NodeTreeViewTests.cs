/*
 * Tests for NodeTreeView, driven through the nested Tree subclass, which calls the protected
 * mouse, key, drag, paint and timer members directly so no real input or window messages are
 * needed. TextOf, BoxOf and CheckOf compute the client point over a node's text, expand box or
 * check box from its laid-out bounds and the tree's column widths. Sample builds nodes A, B and C,
 * each with two children, all collapsed. The tests then check the hierarchy and its events,
 * painting, layout and scrolling, expanding, selection, checks, label editing, dragging, group
 * view, tooltips, sorting, state and property-change events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Controls;
using App.Store;
using Xunit;

namespace Tests
{
	public class NodeTreeViewTests
	{
		/// <summary>Exposes the protected input overrides, as a form's input would call them.</summary>
		class Tree : NodeTreeView
		{
			/// <summary>
			/// A fixed size keeps the layout, row counts and scroll results of every test the same.
			/// </summary>
			public Tree() { Size = new Size(200, 120); }
			public void Down(Point p, int clicks = 1, MouseButtons b = MouseButtons.Left) { OnMouseDown(new MouseEventArgs(b, clicks, p.X, p.Y, 0)); }
			public void Up(Point p, MouseButtons b) { OnMouseUp(new MouseEventArgs(b, 1, p.X, p.Y, 0)); }
			/// <summary>
			/// Sends a second mouse down with a click count of 2 before the double-click, in the
			/// order a real double click arrives.
			/// </summary>
			public void Double(Point p) { Down(p, 2); OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0)); }
			public void Move(Point p, MouseButtons b = MouseButtons.None) { OnMouseMove(new MouseEventArgs(b, 0, p.X, p.Y, 0)); }
			public void Wheel(int delta) { OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 5, 5, delta)); }
			public void Key(Keys k) { OnKeyDown(new KeyEventArgs(k)); }
			public void Type(string s) { foreach (char c in s) OnKeyPress(new KeyPressEventArgs(c)); }
			/// <summary>
			/// The drop point is in screen coordinates; the tests convert with PointToScreen.
			/// </summary>
			public void Drop(TreeNodeItem node, Point p) { OnDragDrop(new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move)); }
			public DragDropEffects Over(TreeNodeItem node, Point p)
			{
				// Enter then over, as during a real drag; the effect returned is what the handlers
				// left in it.
				DragEventArgs e = new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move);
				OnDragEnter(e);
				OnDragOver(e);
				return e.Effect;
			}
			/// <summary>Runs a private timer's tick, as its interval running out would.</summary>
			public bool Tick(string timer)
			{
				Timer t = (Timer)typeof(NodeTreeView).GetField(timer, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
				// A timer that is not running is not ticked, and the false result tells the test
				// the timer was never started.
				if (!t.Enabled)
					return false;
				typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(t, new object[] { EventArgs.Empty });
				return true;
			}
			public Bitmap Render()
			{
				// Paints background and content into a bitmap without a window, so the tests can
				// read pixels.
				Bitmap bmp = new Bitmap(Width, Height);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					PaintEventArgs e = new PaintEventArgs(g, ClientRectangle);
					OnPaintBackground(e);
					OnPaint(e);
				}
				return bmp;
			}
			/// <summary>
			/// The single TextBox child used for label editing; Single throws if there is none or
			/// more than one.
			/// </summary>
			public TextBox Editor { get { return Controls.OfType<TextBox>().Single(); } }
			public ToolTip Tip { get { return (ToolTip)typeof(NodeTreeView).GetField("toolTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); } }
		}

		/// <summary>
		/// Three pixels into the text, halfway down it.
		/// </summary>
		static Point TextOf(TreeNodeItem n) { Rectangle r = n.TextBounds; return new Point(r.X + 3, r.Y + r.Height / 2); }
		/// <summary>
		/// The middle of the lines column, where the expand box is drawn.
		/// </summary>
		static Point BoxOf(Tree t, TreeNodeItem n) { return new Point(n.ClientBounds.X + t.LinesColumnWidth / 2, n.ClientBounds.Y + n.ClientBounds.Height / 2); }
		/// <summary>
		/// Past the lines column and the gap, at the centre of the check box.
		/// </summary>
		static Point CheckOf(Tree t, TreeNodeItem n) { return new Point(n.ClientBounds.X + t.LinesColumnWidth + t.CheckLeftGap + t.CheckSize / 2, n.ClientBounds.Y + n.ClientBounds.Height / 2); }

		static Tree Sample()
		{
			Tree t = new Tree();
			foreach (string a in new[] { "A", "B", "C" })
			{
				TreeNodeItem n = t.Nodes.Add(a);
				n.Nodes.Add(a + "1");
				n.Nodes.Add(a + "2");
			}
			return t;
		}

		/// <summary>
		/// Sends a key to any control, used for the label editor, which is not a Tree.
		/// </summary>
		static void Key(Control c, Keys k) { typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(k) }); }

		[Fact]
		public void HierarchyIsBuiltAndEditedFromCode()
		{
			Tree t = Sample();
			int counts = 0, removed = 0, moved = 0;
			t.NodeCountChanged += delegate { counts++; };
			t.NodeRemoved += delegate { removed++; };
			t.NodeMoved += delegate { moved++; };
			TreeNodeItem a = t.Nodes[0], b2 = t.Nodes[1].Nodes[1];
			TreeNodeItem x = new TreeNodeItem("X");
			a.Nodes.Insert(1, x);
			// Insert at index 1 puts X between A1 and A2.
			Assert.Equal(new[] { "A1", "X", "A2" }, a.Nodes.Select(n => n.Text));
			Assert.Same(a, x.ParentNode);
			Assert.Equal("A2", x.NextNode.Text);
			Assert.Equal("A1", x.PreviousNode.Text);
			Assert.Equal(1, x.Level);
			Assert.Same(t, x.Host);
			x.MoveDown();
			Assert.Equal(new[] { "A1", "A2", "X" }, a.Nodes.Select(n => n.Text));
			x.MoveUp();
			Assert.Equal(1, a.Nodes.IndexOf(x));
			t.PathSeparator = "/";
			Assert.Equal("B/B2", b2.FullPath);
			// With "|" as separator and level 1 as the start, the leading "B" is dropped, leaving
			// "B2".
			Assert.Equal("B2", b2.GetFullPath("|", 1));
			// FindNode(0) gives the ancestor at level 0; b2 itself is at level 1, so level 2 finds
			// nothing.
			Assert.Same(t.Nodes[1], b2.FindNode(0));
			Assert.Null(b2.FindNode(2));
			x.Remove();
			Assert.Null(x.ParentNode);
			Assert.Null(x.Host);
			a.ClearNodes();
			Assert.True(a.IsLeaf);
			// Counts: Insert 1, removing X 2, and ClearNodes once for each of A1 and A2, 4;
			// removals are X, A1 and A2; the two moves change no count.
			Assert.Equal(4, counts);
			Assert.Equal(3, removed);
			Assert.Equal(2, moved);
		}

		[Fact]
		public void AddingANodeElsewhereTakesItOutOfItsOldListAndANodeCannotGoBelowItself()
		{
			Tree t = Sample();
			TreeNodeItem a1 = t.Nodes[0].Nodes[0];
			// Adding A1 under B takes it out of A's list first.
			t.Nodes[1].Nodes.Add(a1);
			Assert.Equal(1, t.Nodes[0].Nodes.Count);
			Assert.Same(t.Nodes[1], a1.ParentNode);
			// B is now A1's parent, so putting B below A1 would place a node under itself.
			Assert.Throws<ArgumentException>(() => a1.Nodes.Add(t.Nodes[1]));
			Tree u = new Tree();
			// Assigning the collection to another tree moves all of its nodes there, so the first
			// tree is left empty and the nodes' Host changes.
			u.Nodes = t.Nodes;
			Assert.Equal(0, t.Nodes.Count);
			Assert.Same(u, a1.Host);
		}

		[Fact]
		public void PaintsSelectionBoxesAndLines()
		{
			Tree t = Sample();
			t.FullWidthSelection = true;
			t.UnfocusedSelectedBackColor = Color.Lime;
			t.BoxDrawStyle = DrawStyle.Plain;
			t.BoxBorderColor = Color.Red;
			t.BorderTheme = BorderKind.Plain;
			t.BorderColor = Color.Blue;
			t.SelectedNode = t.Nodes[1];
			Bitmap bmp = t.Render();
			Rectangle row = t.Nodes[1].ClientBounds;
			// The tree has no focus, so the full-width selection is filled with the unfocused
			// colour all the way to the right of the row.
			Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(t.Width - 30, row.Y + row.Height / 2).ToArgb());
			Assert.Equal(t.BackColor.ToArgb(), bmp.GetPixel(t.Width - 30, t.Nodes[0].ClientBounds.Y + 3).ToArgb());
			Point box = BoxOf(t, t.Nodes[0]);
			// The expand box's left edge, half a box length left of its centre, is drawn in the
			// box border colour.
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(box.X - t.BoxLength / 2, box.Y).ToArgb());
			// Column 0 lies on the plain border, drawn in BorderColor.
			Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(0, 50).ToArgb());
			t.FullWidthSelection = false;
			// Without full-width selection the right part of the selected row is not filled.
			Assert.NotEqual(Color.Lime.ToArgb(), t.Render().GetPixel(t.Width - 30, row.Y + row.Height / 2).ToArgb());
			// Invalidated is raised only once a handle exists, so the control is created before
			// counting.
			t.CreateControl();
			t.Render();
			int repaints = 0;
			t.Invalidated += delegate { repaints++; };
			t.SelectedBackColor = Color.Green;
			Assert.True(repaints > 0);
			using (Form form = new Form())
			{
				form.Controls.Add(t);
				form.Show();
				int painted = 0;
				t.Paint += delegate { painted++; };
				// On a shown form Refresh paints at once and raises Paint.
				t.Refresh();
				Assert.True(painted > 0);
			}
		}

		[Fact]
		public void LaysOutRowsAndScrolls()
		{
			Tree t = new Tree();
			for (int i = 0; i < 30; i++)
				t.Nodes.Add("Node " + i);
			VScrollBar bar = t.Controls.OfType<VScrollBar>().Single();
			t.Render();
			// Thirty rows do not fit in 120 pixels, so the scrollbar shows.
			Assert.True(bar.Visible);
			int rowHeight = t.Nodes[1].ClientBounds.Y - t.Nodes[0].ClientBounds.Y;
			// Rows that fit are (height − 2) divided by the row height; a 16-pixel row, for
			// example, gives 118 / 16 = 7.
			Assert.Equal((t.Height - 2) / rowHeight, t.VisibleRowCount);
			// TopNode, asked of any node, gives the first row displayed.
			Assert.Same(t.Nodes[0], t.Nodes[0].TopNode);
			t.Nodes[29].EnsureVisible();
			// EnsureVisible scrolls just far enough that the last node's bottom is inside the
			// control and less than one row from its edge.
			Assert.True(t.Nodes[29].ClientBounds.Bottom <= t.Height);
			Assert.True(t.Nodes[29].ClientBounds.Bottom > t.Height - rowHeight);
			t.Nodes[5].ScrollToNode();
			Assert.Same(t.Nodes[5], t.Nodes[0].TopNode);
			t.Wheel(-120);
			// One wheel notch down (−120) scrolls one row here.
			Assert.Same(t.Nodes[6], t.Nodes[0].TopNode);
			t.ScrollBarVisibility = ScrollBarVisibility.Never;
			t.Render();
			Assert.False(bar.Visible);
		}

		[Fact]
		public void PixelGranularityScrollsByWheelPixels()
		{
			Tree t = new Tree { ScrollGranularity = ScrollUnit.Pixel, WheelScrollLines = 7 };
			for (int i = 0; i < 30; i++)
				t.Nodes.Add("Node " + i);
			int y = t.Nodes[0].ClientBounds.Y;
			t.Wheel(-120);
			// In pixel granularity one notch scrolls WheelScrollLines pixels, here 7.
			Assert.Equal(y - 7, t.Nodes[0].ClientBounds.Y);
			t.MouseWheelScroll = false;
			t.Wheel(-120);
			// With MouseWheelScroll off the wheel does not scroll.
			Assert.Equal(y - 7, t.Nodes[0].ClientBounds.Y);
		}

		[Fact]
		public void ExpandsAndCollapsesByCodeAndByTheBox()
		{
			Tree t = Sample();
			TreeNodeItem a = t.Nodes[0];
			List<string> log = new List<string>();
			a.BeforeExpand += delegate { log.Add("before"); };
			a.AfterExpand += delegate { log.Add("after"); };
			t.NodeExpanded += delegate { log.Add("expanded"); };
			t.NodeCollapsed += delegate { log.Add("collapsed"); };
			Assert.False(a.IsExpanded);
			// A hidden child has a visible index of −1; once A is expanded A1 follows A at index
			// 1.
			Assert.Equal(-1, a.Nodes[0].VisibleIndex);
			t.Down(BoxOf(t, a));
			Assert.True(a.IsExpanded);
			Assert.Equal(1, a.Nodes[0].VisibleIndex);
			a.Toggle();
			Assert.False(a.IsExpanded);
			// Expanding raises the node's before and after events and then the tree's; collapsing
			// raises only the tree's event, the only handler for it here.
			Assert.Equal(new[] { "before", "after", "expanded", "collapsed" }, log);
			t.Nodes[1].ExpandAll();
			t.Nodes[1].CollapseAll();
			Assert.False(t.Nodes[1].IsExpanded);
			a.Expand();
			t.SelectedNode = a.Nodes[1];
			// Collapses A while its child A2 is selected; Down then goes to B, the next visible
			// row after A.
			t.Down(BoxOf(t, a));
			t.Key(Keys.Down);
			Assert.Same(t.Nodes[1], t.SelectedNode);
		}

		[Fact]
		public void BeforeExpandCancelsAndUserExpandFollowsAllowExpandCollapse()
		{
			Tree t = Sample();
			TreeNodeItem a = t.Nodes[0];
			// Cancelling BeforeExpand keeps A collapsed when Expand is called.
			a.BeforeExpand += (s, e) => ((CancelEventArgs)e).Cancel = true;
			a.Expand();
			Assert.False(a.IsExpanded);
			// With AllowExpandCollapse off, the expand box and the * key do nothing, but Expand
			// called from code still expands.
			t.AllowExpandCollapse = false;
			t.Down(BoxOf(t, t.Nodes[1]));
			Assert.False(t.Nodes[1].IsExpanded);
			t.SelectedNode = t.Nodes[2];
			t.Key(Keys.Multiply);
			Assert.False(t.Nodes[2].IsExpanded);
			t.Nodes[1].Expand();
			Assert.True(t.Nodes[1].IsExpanded);
		}

		[Fact]
		public void CollapseSiblingsOnExpandCollapsesTheOthers()
		{
			Tree t = Sample();
			t.Nodes[0].Expand();
			// With the setting on, expanding B collapses A, which was expanded before.
			t.CollapseSiblingsOnExpand = true;
			t.Nodes[1].Expand();
			Assert.False(t.Nodes[0].IsExpanded);
		}

		[Fact]
		public void ClickAndShiftKeysSelect()
		{
			Tree t = Sample();
			int count = 0, second = 0, styled = 0;
			t.SelectionCountChanged += delegate { count++; };
			t.AfterSelect += delegate { second++; };
			t.NodeSelected += delegate { styled++; return null; };
			t.Down(TextOf(t.Nodes[0]));
			Assert.Same(t.Nodes[0], t.SelectedNode);
			Assert.Equal(TreeViewAction.ByMouse, t.Nodes[0].LastAction);
			// Shift+Down keeps A and adds B, moving the focus to B.
			t.Key(Keys.Down | Keys.Shift);
			Assert.Equal(2, t.SelectedNodes.Count);
			Assert.Same(t.Nodes[1], t.SelectedNode);
			t.SelectionMode = TreeSelectionMode.Single;
			// In Single mode Shift+Down acts as a plain move and leaves only C selected.
			t.Key(Keys.Down | Keys.Shift);
			Assert.Equal(new[] { t.Nodes[2] }, t.SelectedNodes);
			// Three selection changes, the click and two key presses, each raise all three events
			// once.
			Assert.Equal(3, count);
			Assert.Equal(3, second);
			Assert.Equal(3, styled);
		}

		[Fact]
		public void SameLevelOnlyAndBeforeSelectCancelLimitTheSelection()
		{
			Tree t = Sample();
			t.Nodes[0].Expand();
			t.SameLevelSelectionOnly = true;
			t.SelectedNode = t.Nodes[0];
			// With A expanded, the three steps pass over A1 and A2, which are on another level and
			// are not added, and reach B.
			t.Key(Keys.Down | Keys.Shift);
			t.Key(Keys.Down | Keys.Shift);
			t.Key(Keys.Down | Keys.Shift);
			Assert.Equal(new[] { "A", "B" }, t.SelectedNodes.Select(n => n.Text));
			t.Nodes[2].BeforeSelect += (s, e) => ((CancelEventArgs)e).Cancel = true;
			// C's BeforeSelect cancels, so B stays selected.
			t.Nodes[2].Select();
			Assert.Same(t.Nodes[1], t.SelectedNode);
			// With Selectable off, setting SelectedNode is ignored.
			t.Selectable = false;
			t.SelectedNode = t.Nodes[0];
			Assert.Same(t.Nodes[1], t.SelectedNode);
		}

		[Fact]
		public void ControlClickTogglesNodesInTheSelection()
		{
			Tree t = Sample();
			t.Nodes[0].Expand();
			t.SelectedNode = t.Nodes[0];
			// Control adds C to the selection while A stays.
			t.SelectNode(t.Nodes[2], TreeViewAction.ByMouse, Keys.Control);
			Assert.Equal(new[] { "A", "C" }, t.SelectedNodes.Select(n => n.Text));
			t.SameLevelSelectionOnly = true;
			// A1 is on another level than the selection, so it is not added; the control-click on
			// A then takes A out.
			t.SelectNode(t.Nodes[0].Nodes[0], TreeViewAction.ByMouse, Keys.Control);
			t.SelectNode(t.Nodes[0], TreeViewAction.ByMouse, Keys.Control);
			Assert.Equal(new[] { "C" }, t.SelectedNodes.Select(n => n.Text));
			// With A gone, C is the selected node.
			Assert.Same(t.Nodes[2], t.SelectedNode);
		}

		[Fact]
		public void ClickActionsAndClickEvents()
		{
			Tree t = Sample();
			int clicks = 0, doubles = 0, hovers = 0;
			TreeNodeItem a = t.Nodes[0];
			a.NodeClick += delegate { clicks++; };
			a.NodeDoubleClick += delegate { doubles++; };
			a.NodeMouseHover += delegate { hovers++; };
			t.NodeClickAction = ClickAction.Expand;
			// With ClickAction.Expand one click on the text expands A.
			t.Down(TextOf(a));
			Assert.True(a.IsExpanded);
			t.NodeClickAction = ClickAction.None;
			// The double-click collapses A even with NodeClickAction None.
			t.Double(TextOf(a));
			Assert.False(a.IsExpanded);
			t.Move(TextOf(a));
			t.Move(TextOf(a));
			// The second mouse down of the double-click is not counted as a click, and the second
			// move over the same node raises no new hover.
			Assert.Equal(1, clicks);
			Assert.Equal(1, doubles);
			Assert.Equal(1, hovers);
		}

		[Fact]
		public void RightClickOpensTheNodeOrTheBackgroundMenu()
		{
			Tree t = Sample();
			string opened = null;
			t.NodeContextMenu = new ContextMenuStrip();
			t.BackgroundContextMenu = new ContextMenuStrip();
			// Each handler records which menu opened and cancels the opening, so no menu is shown.
			t.NodeContextMenu.Opening += (s, e) => { opened = "node"; e.Cancel = true; };
			t.BackgroundContextMenu.Opening += (s, e) => { opened = "background"; e.Cancel = true; };
			// A right-button release over a node selects it and opens the node menu.
			t.Up(TextOf(t.Nodes[2]), MouseButtons.Right);
			Assert.Equal("node", opened);
			Assert.Same(t.Nodes[2], t.SelectedNode);
			// Below the three rows there is no node, so the background menu opens.
			t.Up(new Point(150, 100), MouseButtons.Right);
			Assert.Equal("background", opened);
		}

		[Fact]
		public void KeysMoveExpandAndSearch()
		{
			Tree t = Sample();
			t.SelectedNode = t.Nodes[0];
			t.Key(Keys.Right);
			Assert.True(t.Nodes[0].IsExpanded);
			// Right expands a collapsed node; on an expanded node it moves to the first child, and
			// Left goes back to the parent.
			t.Key(Keys.Right);
			Assert.Equal("A1", t.SelectedNode.Text);
			t.Key(Keys.Left);
			Assert.Equal("A", t.SelectedNode.Text);
			// End goes to the last top-level row, C.
			t.Key(Keys.End);
			Assert.Equal("C", t.SelectedNode.Text);
			t.Key(Keys.Multiply);
			Assert.True(t.Nodes[2].IsExpanded);
			t.Key(Keys.Subtract);
			Assert.False(t.Nodes[2].IsExpanded);
			t.Key(Keys.Home);
			// Home then PageDown: all five visible rows (A, A1, A2, B, C) fit in one page, so the
			// last one, C, is reached.
			t.Key(Keys.PageDown);
			Assert.Equal("C", t.SelectedNode.Text);
			t.Key(Keys.Up);
			Assert.Equal("B", t.SelectedNode.Text);
			// Typing "a2" selects A2, so the search ignores case.
			t.Type("a2");
			Assert.Equal("A2", t.SelectedNode.Text);
			t.CheckStyle = CheckAppearance.CheckBox;
			System.Threading.Thread.Sleep(1100);
			t.Key(Keys.Space);
			Assert.Equal(NodeCheckState.Checked, t.SelectedNode.CheckStatus);
		}

		[Fact]
		public void ChecksReachChildrenAndParentsShowMixed()
		{
			Tree t = Sample();
			t.CheckStyle = CheckAppearance.TriStateCheckBox;
			TreeNodeItem a = t.Nodes[0];
			a.Expand();
			int changed = 0, isChecked = 0, unchecked_ = 0, nodesChanged = 0;
			a.Nodes[0].CheckedChanged += delegate { changed++; };
			t.NodeChecked += delegate { isChecked++; };
			t.NodeUnchecked += delegate { unchecked_++; };
			t.CheckedNodesChanged += delegate { nodesChanged++; };
			t.Down(CheckOf(t, a.Nodes[0]));
			Assert.Equal(NodeCheckState.Checked, a.Nodes[0].CheckStatus);
			// With only A1 checked, the tri-state parent A shows Indeterminate.
			Assert.Equal(NodeCheckState.Indeterminate, a.CheckStatus);
			t.SelectedNode = a.Nodes[1];
			t.Key(Keys.Space);
			// Checking A2 as well makes A Checked.
			Assert.Equal(NodeCheckState.Checked, a.CheckStatus);
			a.UncheckAll();
			Assert.True(a.Nodes.All(n => n.CheckStatus == NodeCheckState.Unchecked));
			t.Nodes[1].CheckAll();
			Assert.True(t.Nodes[1].Nodes.All(n => n.CheckStatus == NodeCheckState.Checked));
			// A1 changes twice, checked by the click and unchecked by UncheckAll.
			Assert.Equal(2, changed);
			// Checked raises: A1, A2 and A, then CheckAll on B checks B, B1 and B2: 6 in all;
			// UncheckAll unchecks A, A1 and A2: 3.
			Assert.Equal(6, isChecked);
			Assert.Equal(3, unchecked_);
			// One CheckedNodesChanged for each of the four actions: click, Space, UncheckAll and
			// CheckAll.
			Assert.Equal(4, nodesChanged);
		}

		[Fact]
		public void PlainCheckBoxesDoNotMixAndNoneHasNoCheck()
		{
			Tree t = Sample();
			t.CheckStyle = CheckAppearance.CheckBox;
			t.Nodes[0].Nodes[0].CheckStatus = NodeCheckState.Checked;
			// With plain check boxes a checked child leaves its parent Unchecked.
			Assert.Equal(NodeCheckState.Unchecked, t.Nodes[0].CheckStatus);
			t.Nodes[1].CheckBoxAppearance = NodeCheckBoxStyle.None;
			// A node with no check box ignores a click where the box would be.
			t.Down(CheckOf(t, t.Nodes[1]));
			Assert.Equal(NodeCheckState.Unchecked, t.Nodes[1].CheckStatus);
		}

		[Fact]
		public void LabelEditCommitsCancelsAndValidates()
		{
			Tree t = Sample();
			List<string> log = new List<string>();
			t.EditCommitted += delegate { log.Add("committed"); };
			t.EditCanceled += delegate { log.Add("canceled"); };
			t.ValidationFailed += delegate { log.Add("failed"); };
			t.Nodes[0].AfterLabelEdit += delegate { log.Add("after"); };
			t.SelectedNode = t.Nodes[0];
			// F2 opens the editor on the selected node with its current text.
			t.Key(Keys.F2);
			Assert.True(t.Editor.Visible);
			Assert.Equal("A", t.Editor.Text);
			t.Editor.Text = "Alpha";
			// Enter commits the text and hides the editor.
			Key(t.Editor, Keys.Enter);
			Assert.False(t.Editor.Visible);
			Assert.Equal("Alpha", t.Nodes[0].Text);
			t.Nodes[0].BeginEdit();
			t.Editor.Text = "Beta";
			// Escape cancels the edit, so the text stays "Alpha".
			Key(t.Editor, Keys.Escape);
			Assert.Equal("Alpha", t.Nodes[0].Text);
			// Rejecting an empty label ends this edit as a failed validation, not a commit.
			t.LabelEdited += (s, e) => e.CancelEdit = e.Label == "";
			t.Nodes[0].BeginEdit();
			t.Editor.Text = "";
			t.Nodes[0].EndEdit();
			Assert.Equal("Alpha", t.Nodes[0].Text);
			Assert.Equal(new[] { "after", "committed", "canceled", "failed" }, log);
			// Cancelling BeforeLabelEdit keeps the editor from opening.
			t.Nodes[1].BeforeLabelEdit += (s, e) => ((CancelEventArgs)e).Cancel = true;
			t.Nodes[1].BeginEdit();
			Assert.False(t.Editor.Visible);
			// A click on the text of the node already selected starts the slow-click timer, and
			// its tick opens the editor.
			t.Down(TextOf(t.Nodes[0]));
			Assert.True(t.Tick("slowClickTimer"));
			Assert.True(t.Editor.Visible);
			t.EditOnSlowClick = false;
			t.Nodes[0].EndEdit();
			// With EditOnSlowClick off the same click leaves the timer stopped.
			t.Down(TextOf(t.Nodes[0]));
			Assert.False(t.Tick("slowClickTimer"));
		}

		[Fact]
		public void DraggedNodesDropBelowTheTarget()
		{
			Tree t = Sample();
			TreeNodeItem c = t.Nodes[2];
			int drops = 0, started = 0, itemDrags = 0;
			t.NodeDropped += delegate { drops++; };
			// Setting the effect to None in NodeDragStarted, as the assertions after it show,
			// still raises ItemDrag on the node.
			t.NodeDragStarted += (s, e) => { started++; e.Effect = DragDropEffects.None; };
			c.ItemDrag += delegate { itemDrags++; };
			t.Down(TextOf(c));
			// Moving 20 pixels with the left button held after the press starts the drag.
			t.Move(new Point(TextOf(c).X + 20, TextOf(c).Y), MouseButtons.Left);
			Assert.Equal(1, started);
			Assert.Equal(1, itemDrags);
			t.Drop(c, t.PointToScreen(TextOf(t.Nodes[0])));
			// Dropping C on A's text makes C a child of A and expands A.
			Assert.Same(t.Nodes[0], c.ParentNode);
			Assert.True(t.Nodes[0].IsExpanded);
			t.Drop(t.Nodes[0], t.PointToScreen(TextOf(c)));
			// C is now inside A, so dropping A on C leaves A at the top level.
			Assert.Null(t.Nodes[0].ParentNode);
			t.Over(c, t.PointToScreen(TextOf(t.Nodes[1])));
			// Hovering over B during a drag starts the expand timer, and its tick expands B.
			Assert.True(t.Tick("expandTimer"));
			Assert.True(t.Nodes[1].IsExpanded);
			t.NodeDragEntered += (s, e) => e.Effect = DragDropEffects.None;
			// NodeDragEntered can refuse the drag by setting the effect to None.
			Assert.Equal(DragDropEffects.None, t.Over(c, t.PointToScreen(TextOf(t.Nodes[1]))));
			t.NodeDropped += (s, e) => e.Effect = DragDropEffects.None;
			t.Drop(t.Nodes[1], t.PointToScreen(TextOf(t.Nodes[0])));
			// Setting the effect to None in NodeDropped stops the move, and B stays at the top
			// level.
			Assert.Null(t.Nodes[1].ParentNode);
			// NodeDropped was raised for all three drops, including the two that moved nothing.
			Assert.Equal(3, drops);
		}

		[Fact]
		public void GroupHeadersActOnGroupSettings()
		{
			Tree t = Sample();
			t.Height = 300;
			t.ViewControllers = NodeViewMode.Group;
			t.GroupCollapseSiblings = true;
			t.Down(TextOf(t.Nodes[0]));
			// In group view one click on a header expands it, and with GroupCollapseSiblings
			// opening B collapses A.
			Assert.True(t.Nodes[0].IsExpanded);
			t.Down(TextOf(t.Nodes[1]));
			Assert.False(t.Nodes[0].IsExpanded);
			// A header is as high as the group font plus GroupHeightPadding.
			Assert.Equal(t.GroupFont.Height + t.GroupHeightPadding, t.Nodes[1].ClientBounds.Height);
			int before = t.Nodes[2].ClientBounds.Y;
			t.GroupFillSpareSpace = true;
			// With GroupFillSpareSpace the last header moves down so its bottom reaches Height −
			// 1.
			Assert.Equal(t.Height - 1, t.Nodes[2].ClientBounds.Bottom);
			Assert.True(t.Nodes[2].ClientBounds.Y > before);
			t.GroupBackColor = Color.Lime;
			Assert.Equal(Color.Lime.ToArgb(), t.Render().GetPixel(t.Width - 40, t.Nodes[0].ClientBounds.Y + 4).ToArgb());
			t.Font = new Font(t.Font.FontFamily, 20);
			// Changing the tree's Font resizes the group font to 20 points.
			Assert.Equal(20f, t.GroupFont.Size);
		}

		[Fact]
		public void ToolTipsShowClippedTextOrTheNodeTip()
		{
			Tree t = Sample();
			TreeNodeItem a = t.Nodes[0];
			a.Text = new string('w', 60);
			t.Move(TextOf(a));
			// Sixty w's do not fit in 200 pixels, so the tooltip shows the full text.
			Assert.Equal(a.Text, t.Tip.GetToolTip(t));
			t.Move(TextOf(t.Nodes[1]));
			// B's text fits and it has no tooltip text, so none is shown.
			Assert.Equal("", t.Tip.GetToolTip(t));
			t.Nodes[2].ToolTipText = "tip";
			t.Move(TextOf(t.Nodes[2]));
			Assert.Equal("tip", t.Tip.GetToolTip(t));
			t.ShowToolTips = false;
			t.Move(TextOf(a));
			Assert.Equal("", t.Tip.GetToolTip(t));
		}

		[Fact]
		public void NodeAppearanceRaisesChangedEventsAndRelaysOut()
		{
			Tree t = Sample();
			TreeNodeItem a = t.Nodes[0];
			List<string> log = new List<string>();
			a.ForeColorChanged += delegate { log.Add("fore"); };
			a.BackColorChanged += delegate { log.Add("back"); };
			a.FontChanged += delegate { log.Add("font"); };
			a.ImageChanged += delegate { log.Add("image"); };
			a.TagChanged += delegate { log.Add("tag"); };
			int width = a.ContentSize.Width;
			a.Text = "A much longer text";
			Assert.True(a.ContentSize.Width > width);
			a.ForeColor = Color.Red;
			a.BackgroundColor = Color.Yellow;
			a.NodeFont = new Font(t.Font.FontFamily, 20);
			Assert.True(a.ContentSize.Height >= new Font(t.Font.FontFamily, 20).Height);
			a.NodeImage = new Bitmap(16, 16);
			a.IndicatorKind = (NodeIndicator)2;
			a.UserData = "x";
			// Setting NodeImage and IndicatorKind both raise ImageChanged, and UserData raises
			// TagChanged.
			Assert.Equal(new[] { "fore", "back", "font", "image", "image", "tag" }, log);
			// The default colour comes back as the node's ForeColor.
			Assert.Equal(Color.Red, a.GetType().GetMethod("GetDefaultColor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a, null));
		}

		[Fact]
		public void UpdatesSortCloneStateAndVisibility()
		{
			Tree t = Sample();
			TreeNodeItem b = t.Nodes[1];
			int images = 0, counts = 0;
			b.ImageChanged += delegate { images++; };
			t.NodeCountChanged += delegate { counts++; };
			// Between BeginUpdate and EndUpdate neither the image change nor the added child
			// raises anything, and EndUpdate raises one count change and no image change.
			b.BeginUpdate();
			b.NodeImageIndex = 3;
			TreeNodeItem b3 = b.Nodes.Add("B3");
			Assert.Equal(0, counts);
			b.EndUpdate();
			Assert.Equal(1, counts);
			Assert.Equal(0, images);
			b3.Remove();
			b.Nodes.Add("B0").SortOrder = 1;
			b.Nodes[0].SortOrder = 1;
			// B2 keeps its default SortOrder, which sorts ahead of the two set to 1, and B0 comes
			// before B1 although it was added after it.
			b.Sort();
			Assert.Equal(new[] { "B2", "B0", "B1" }, b.Nodes.Select(n => n.Text));
			TreeNodeItem copy = (TreeNodeItem)b.Clone();
			Assert.Equal(3, copy.Nodes.Count);
			Assert.Equal(3, copy.NodeImageIndex);
			Assert.Null(copy.Host);
			// The clone copies children and settings, has no host, and holds new child objects.
			Assert.NotSame(b.Nodes[0], copy.Nodes[0]);
			b.Expand();
			b.SaveState();
			b.Collapse();
			// RestoreState brings back the expanded state saved before the collapse.
			b.RestoreState();
			Assert.True(b.IsExpanded);
			b.Hide();
			Assert.False(b.IsVisible);
			Assert.Equal(-1, b.VisibleIndex);
			// The hidden B drops out of the visible rows with its children, so C follows A at
			// index 1.
			Assert.Equal(1, t.Nodes[2].VisibleIndex);
			b.Show();
			b.Nodes[0].Activate();
			Assert.Same(b.Nodes[0], t.SelectedNode);
			b.Nodes[0].Deactivate();
			Assert.Null(t.SelectedNode);
			t.Nodes[2].SetFocus();
			// B is expanded, so the row above C is B's last child, B1.
			t.Key(Keys.Up);
			Assert.Equal("B1", t.SelectedNode.Text);
		}

		[Fact]
		public void PropertyChangedEventsFire()
		{
			Tree t = Sample();
			List<string> log = new List<string>();
			t.SelectionModeChanged += delegate { log.Add("selection"); };
			t.FullRowSelectChanged += delegate { log.Add("fullrow"); };
			t.BorderChanged += delegate { log.Add("border"); };
			t.ColorChanged += delegate { log.Add("color"); };
			t.ScrollBarsChanged += delegate { log.Add("bars"); };
			t.SortOrderChanged += delegate { log.Add("sortorder"); };
			t.SelectionMode = TreeSelectionMode.Single;
			t.FullWidthSelection = true;
			// Changing a member of BorderPadding raises BorderChanged and moves the rows: with a
			// left padding of 2 the node's left edge is at x = 3.
			t.BorderPadding.Left = 2;
			t.TickColor = Color.Red;
			t.ScrollBarVisibility = ScrollBarVisibility.Always;
			// Setting a node's SortOrder raises the tree's SortOrderChanged.
			t.Nodes[0].SortOrder = 4;
			Assert.Equal(new[] { "selection", "fullrow", "border", "color", "bars", "sortorder" }, log);
			Assert.Equal(3, t.Nodes[0].ClientBounds.X);
		}

		[Fact]
		public void StoreTreeHelperListsFoldersFilesAndTags()
		{
			Tree t = Sample();
			t.Nodes[0].Nodes[0].UserData = "red";
			t.Nodes[2].Nodes[1].UserData = "red";
			t.Nodes[1].UserData = "blue";
			t.Nodes.Add("Empty");
			// Only nodes with children count as folders, so the childless "Empty" is left out.
			Assert.Equal(new[] { "A", "B", "C" }, StoreTreeHelper.GetFolderNames(t));
			// File names are the leaves in tree order, "Empty" included.
			Assert.Equal(new[] { "A1", "A2", "B1", "B2", "C1", "C2", "Empty" }, StoreTreeHelper.GetFileNames(t));
			// Tags are the distinct UserData values in order of first appearance: red on A1, blue
			// on B, red again on C2.
			Assert.Equal(new[] { "red", "blue" }, StoreTreeHelper.GetTagNames(t));
		}
	}
}
