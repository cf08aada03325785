/*
 * The working part of NodeTreeView: construction, layout of the visible rows, scrolling,
 * painting, hit testing, mouse, keys, selection, label editing, drag and drop, and the raising
 * of the view's events. Rows are laid out in content coordinates (y = 0 at the first row);
 * ToClient moves them by the scroll offsets into the client area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace App.Controls
{
	public partial class NodeTreeView
	{
		/// <summary>
		/// The visible rows in display order, rebuilt by EnsureLayout. A node under a collapsed or
		/// hidden parent has no entry, so an IndexOf of -1 means "not shown". With node scrolling,
		/// the vertical scroll value is an index into this list.
		/// </summary>
		private readonly List<TreeNodeItem> rows = new List<TreeNodeItem>();
		private Color unfocusedSelectedBackColor, boxBorderColor, boxOutlineColor, boxSignColor, checkBorderColor, checkFillColor, checkHotFillColor, mixedCheckFillColor, mixedCheckHotColor, tickColor, tickHotColor, groupBackColor, groupForeColor;
		private int defaultSelectedImageIndex, boxLength, checkBorderWidth, checkLeftGap, checkImageGap, checkSize, linesColumnWidth, groupHeightPadding, groupLeftPadding;
		private bool collapseSiblingsOnExpand, editOnSlowClick, showBoxWithoutChildren, allowExpandCollapse, mouseWheelScroll, expandOnDragHover, fullWidthSelection;
		private bool useHotFontStyle, useSelectedFontStyle, groupShowArrows, groupFillSpareSpace, groupCollapseSiblings, groupEditOnSlowClick, groupExpandOnDragHover;
		private Font groupFont;
		private ToolTip toolTip;
		private TreeNodeItem editNode, dragNode, dropNode, downNode;
		private DateTime lastSearchTime;
		/// <summary>
		/// Measured text widths, keyed by the text and the font together, so the same text in
		/// another font is measured separately. A stored width already includes the 2 extra pixels
		/// that LayoutNode adds.
		/// </summary>
		private readonly Dictionary<Tuple<string, Font>, int> textWidths = new Dictionary<Tuple<string, Font>, int>();

		/// <summary>
		/// EnsureLayout does nothing until isInitialized is set near the end of this constructor.
		/// Layout resets that setters trigger while the defaults are assigned are therefore not
		/// carried out early. The first real layout runs after every field below has its value.
		/// </summary>
		public NodeTreeView()
		{
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.Selectable, true);
			// The root list is owned by the view and has no owner node, so its nodes are the root
			// nodes. selectedSet uses the ownerless constructor, so adding a node to it leaves the
			// node's parent, sibling and view links alone.
			RootNode = new NodeCollection(null, this);
			selectedSet = new NodeCollection();
			borderPadding = new BorderInset { Owner = this };
			WheelScrollLines = 10;
			Selectable = true;
			PathSeparator = "\\";
			SelectedBackColor = SystemColors.Highlight;
			SelectedForeColor = SystemColors.HighlightText;
			UnfocusedSelectedBackColor = SystemColors.Control;
			DefaultSelectedImageIndex = -1;
			selectionMode = TreeSelectionMode.Multiple;
			showToolTips = true;
			MaxFontHeight = 9f;
			base.BackColor = SystemColors.Window;
			borderColor = SystemColors.WindowText;
			borderTheme = BorderKind.Theme;
			boxBorderColor = SystemColors.GrayText;
			boxOutlineColor = checkFillColor = checkHotFillColor = SystemColors.Window;
			boxSignColor = SystemColors.WindowText;
			checkBorderColor = SystemColors.ControlDarkDark;
			mixedCheckFillColor = mixedCheckHotColor = tickColor = tickHotColor = groupForeColor = SystemColors.ControlText;
			groupBackColor = SystemColors.ControlDark;
			lineColor = SystemColors.GrayText;
			boxDrawStyle = checkDrawStyle = DrawStyle.Themed;
			boxVisibility = LineVisibilityMode.Everywhere;
			boxLength = 9;
			checkBorderWidth = checkLeftGap = 1;
			checkImageGap = 3;
			checkSize = 13;
			linesColumnWidth = 19;
			groupHeightPadding = 5;
			groupLeftPadding = 3;
			editOnSlowClick = allowExpandCollapse = mouseWheelScroll = expandOnDragHover = groupExpandOnDragHover = true;
			doubleClickAction = groupClickAction = ClickAction.Toggle;
			groupDoubleClickAction = ClickAction.Expand;
			groupBorder = GroupBorderMode.AllEdges;
			hotFontStyle = FontStyle.Underline;
			scrollBarVisibility = ScrollBarVisibility.WhenNeeded;
			// Both scroll bars start hidden; EnsureLayout decides their visibility and bounds on
			// each layout.
			verticalScroll = new VScrollBar { Visible = false };
			horizontalScroll = new HScrollBar { Visible = false };
			// A vertical value passes through SetScroll, which clamps it and turns it into the
			// pixel offset topOffset. A horizontal value is already in pixels, so it becomes
			// leftOffset directly.
			verticalScroll.ValueChanged += delegate { SetScroll(verticalScroll.Value); };
			horizontalScroll.ValueChanged += delegate { leftOffset = horizontalScroll.Value; Invalidate(); };
			labelEditor = new TextBox { Visible = false, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
			// Enter commits and Escape cancels. SuppressKeyPress keeps either key from also
			// reaching the text box as a character.
			labelEditor.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; EndEdit(e.KeyCode == Keys.Escape); } };
			// Leaving the editor commits the typed text, which LabelEdited can still reject.
			labelEditor.LostFocus += delegate { EndEdit(false); };
			Controls.AddRange(new Control[] { verticalScroll, horizontalScroll, labelEditor });
			// slowClickTimer starts the edit of a slow second click, expandTimer expands a node a drag hovers over
			slowClickTimer = new Timer();
			// The interval is set in OnMouseDown to the double-click time plus 10 ms, so a real
			// double click stops this timer first. The edit starts only if the pressed node is
			// still the selected node when the timer fires.
			slowClickTimer.Tick += delegate { slowClickTimer.Stop(); if (selectedNode != null && selectedNode == downNode) BeginEdit(selectedNode); };
			expandTimer = new Timer { Interval = 1000 };
			// After 1000 ms over the same collapsed node, OnDragOver's timer expands it, if the
			// matching group or node setting allows.
			expandTimer.Tick += delegate { expandTimer.Stop(); if (dropNode != null && (IsGroup(dropNode) ? groupExpandOnDragHover : expandOnDragHover)) dropNode.Expand(false); };
			toolTip = new ToolTip();
			AllowDrop = true;
			isInitialized = true;
			ResetLayout();
		}

		/// <summary>
		/// The tooltip and both timers are created here and are not in Controls, so they are
		/// disposed explicitly. The scroll bars and editor are child controls and are left to the
		/// base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTip.Dispose();
				slowClickTimer.Dispose();
				expandTimer.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>The selected nodes, in the order they were selected.</summary>
		[Browsable(false)]
		public NodeCollection SelectedNodes { get { return selectedSet; } }

		internal FontStyle HotFontStyle { get { return hotFontStyle; } }

		internal bool IsGroupView { get { return ViewControllers == NodeViewMode.Group; } }

		/// <summary>With the Group view controllers the root nodes are group headers.</summary>
		internal bool IsGroup(TreeNodeItem node) { return IsGroupView && node.ParentNode == null; }

		/// <summary>
		/// Moving the focus node repaints the control, because the focus rectangle is drawn on
		/// currentNode.
		/// </summary>
		internal TreeNodeItem FocusNode { get { return currentNode; } set { currentNode = value; Invalidate(); } }

		/// <summary>
		/// The result is -1 when the node has no visible row.
		/// </summary>
		internal int RowIndex(TreeNodeItem node) { EnsureLayout(); return rows.IndexOf(node); }

		/// <summary>
		/// The first row whose bottom lies below the scroll offset, which may be only partly
		/// visible. The result is null when there are no rows.
		/// </summary>
		internal TreeNodeItem TopRowNode { get { EnsureLayout(); return rows.FirstOrDefault(n => n.ContentBounds.Bottom > topOffset); } }

		/// <summary>
		/// Content to client: adds the client origin and subtracts both scroll offsets. Example: a
		/// row at content y 40, with topOffset 20 and clientBounds.Y 1, appears at client y 21.
		/// </summary>
		internal Rectangle ToClient(Rectangle r)
		{
			EnsureLayout();
			r.Offset(clientBounds.X - leftOffset, clientBounds.Y - topOffset);
			return r;
		}

		/// <summary>
		/// Settings that change sizes or positions need a new layout; the others only a repaint.
		/// The change event follows either way.
		/// </summary>
		private void PropertyChanged(EventHandler handler, bool layout)
		{
			if (layout)
				ResetLayout();
			else
				Invalidate();
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Called by the BorderInset setters. Padding changes clientBounds, so this needs a full
		/// layout.
		/// </summary>
		internal void BorderSettingChanged() { PropertyChanged(BorderChanged, true); }

		#region Layout and scrolling

		/// <summary>
		/// Depth first: a visible node adds its own row, then the rows of its children if it is
		/// expanded. A hidden node skips its whole subtree. x ends at the start of the text.
		/// Example: indent 0 with a check box, indicator and 16 px image gives 19 + (1+13+3) + 15 +
		/// (16+3) = 70.
		/// </summary>
		private void LayoutNode(TreeNodeItem node, ref int y)
		{
			if (!node.IsVisible)
				return;
			rows.Add(node);
			int h = node.ComputeHeight();
			int indent = node.ComputeIndent();
			node.Indent = indent;
			// Group headers skip the lines column and start at groupLeftPadding. The check,
			// indicator and image widths are still added after it.
			int x = IsGroup(node) ? groupLeftPadding : indent + linesColumnWidth;
			if (node.EffectiveCheckStyle != NodeCheckBoxStyle.None)
				x += checkLeftGap + checkSize + checkImageGap;
			if (node.IndicatorKind != NodeIndicator.None)
				x += 15;
			if (node.ImageWidth > 0)
				x += node.ImageWidth + 3;
			Font font = IsGroup(node) ? GroupFont : node.NodeFont ?? Font;
			int width;
			Tuple<string, Font> key = Tuple.Create(node.Text ?? "", font);
			if (!textWidths.TryGetValue(key, out width))
				textWidths[key] = width = TextRenderer.MeasureText(key.Item1, font).Width + 2;
			// TextRect leaves out NodeSpacing, so the spacing shows as a gap under the text.
			// ContentBounds keeps the full row height and runs from the indent to the end of the
			// text.
			node.TextRect = new Rectangle(x, y, width, h - NodeSpacing);
			node.ContentBounds = new Rectangle(indent, y, x + width - indent, h);
			node.ItemWidth = x + width - indent;
			node.ItemHeight = h;
			// maxWidth is the furthest text end of any row and sets the horizontal scroll range.
			maxWidth = Math.Max(maxWidth, x + width);
			y += h;
			// Children of a collapsed node get no rows here, and their bounds keep whatever the
			// last layout gave them.
			if (node.IsExpanded)
				foreach (TreeNodeItem child in node.Nodes)
					LayoutNode(child, ref y);
		}

		/// <summary>Marks the layout out of date; it is redone when next painted or measured.</summary>
		private void LayoutRows()
		{
			// The real work is deferred to EnsureLayout. Paint, hit testing, keys and scrolling
			// call EnsureLayout first, so many changes in a row cost a single layout.
			isLayoutPending = true;
			Invalidate();
		}

		/// <summary>Lays the visible rows out, sets the scroll bars and repaints, when out of date.</summary>
		internal void EnsureLayout()
		{
			// The pending flag is cleared before any work is done. The SetScroll call further down
			// calls EnsureLayout again, and that nested call returns here instead of recursing.
			if (!isInitialized || !isLayoutPending)
				return;
			isLayoutPending = false;
			int oldCount = rows.Count;
			rows.Clear();
			maxWidth = 0;
			int y = 0;
			foreach (TreeNodeItem node in Nodes)
				LayoutNode(node, ref y);
			maxHeight = y;
			// the border and its padding, then the scroll bars
			int border = borderTheme == BorderKind.None ? 0 : borderTheme == BorderKind.Sunken ? 2 : 1;
			// The right and bottom edges are clamped so that the inner area never gets a negative
			// size when the control is smaller than the border plus padding.
			Rectangle inner = Rectangle.FromLTRB(border + borderPadding.Left, border + borderPadding.Top, Math.Max(border + borderPadding.Left, Width - border - borderPadding.Right), Math.Max(border + borderPadding.Top, Height - border - borderPadding.Bottom));
			ScrollBarVisibility mode = ScrollBarVisibility;
			// The vertical bar is decided first, then the horizontal one with the vertical bar's
			// width taken off. The vertical bar is then checked again, since a horizontal bar
			// takes height. Example, WhenNeeded: inner 200x100, content 250x90, bar size 17: no
			// vertical bar, a horizontal bar since 250 > 200, then 90 > 83 adds the vertical bar.
			bool vBar = mode == ScrollBarVisibility.Always || (mode == ScrollBarVisibility.WhenNeeded && maxHeight > inner.Height);
			// Even under Always, the horizontal bar appears only when the content is wider than
			// the space.
			bool hBar = mode != ScrollBarVisibility.Never && maxWidth > inner.Width - (vBar ? SystemInformation.VerticalScrollBarWidth : 0);
			vBar |= mode == ScrollBarVisibility.WhenNeeded && hBar && maxHeight > inner.Height - SystemInformation.HorizontalScrollBarHeight;
			int vw = vBar ? SystemInformation.VerticalScrollBarWidth : 0, hh = hBar ? SystemInformation.HorizontalScrollBarHeight : 0;
			clientBounds = new Rectangle(inner.X, inner.Y, Math.Max(0, inner.Width - vw), Math.Max(0, inner.Height - hh));
			// Only in group view, and only when the rows are shorter than the client area.
			if (IsGroupView && groupFillSpareSpace && maxHeight < clientBounds.Height)
				FillSpareSpace(clientBounds.Height - maxHeight);
			verticalScroll.Visible = vBar;
			horizontalScroll.Visible = hBar;
			verticalScroll.SetBounds(clientBounds.Right, inner.Y, vw, clientBounds.Height);
			horizontalScroll.SetBounds(inner.X, clientBounds.Bottom, clientBounds.Width, hh);
			// With Maximum maxWidth-1 and LargeChange equal to the client width, the reachable
			// values are 0 to maxWidth minus the client width. The clamp below keeps the value in
			// that range after the content shrinks.
			horizontalScroll.Maximum = Math.Max(0, maxWidth - 1);
			horizontalScroll.LargeChange = Math.Max(1, clientBounds.Width);
			if (!hBar)
				horizontalScroll.Value = 0;
			else if (horizontalScroll.Value > Math.Max(0, maxWidth - clientBounds.Width))
				horizontalScroll.Value = Math.Max(0, maxWidth - clientBounds.Width);
			leftOffset = horizontalScroll.Value;
			bool byNode = ScrollGranularity == ScrollUnit.Node;
			// With node scrolling the range counts rows and a page is the number of whole rows
			// that fit from the first row. With pixel scrolling both are in pixels.
			verticalScroll.Maximum = Math.Max(0, byNode ? rows.Count - 1 : maxHeight - 1);
			verticalScroll.LargeChange = Math.Max(1, byNode ? RowsFitting(0) : clientBounds.Height);
			// Reapplies the current value, so it is clamped to the new range and topOffset follows
			// the rows' new positions.
			SetScroll(verticalScroll.Value);
			// Counts only rows lying wholly inside the client height. The event also fires when
			// the number of rows changed.
			int count = rows.Count(n => n.ContentBounds.Y >= topOffset && n.ContentBounds.Bottom <= topOffset + clientBounds.Height);
			if (count != visibleCount || oldCount != rows.Count)
			{
				visibleCount = count;
				if (VisibleCountChanged != null)
					VisibleCountChanged(this, EventArgs.Empty);
			}
			Invalidate();
		}

		/// <summary>Moves the rows below the first expanded group down, so that it fills the view.</summary>
		private void FillSpareSpace(int spare)
		{
			// The first visible expanded root is the group whose children take the spare space. If
			// there is none, nothing moves.
			TreeNodeItem group = Nodes.FirstOrDefault(n => n.IsExpanded && n.IsVisible);
			if (group == null)
				return;
			// Every row from the next root after that group onward moves down by spare, which
			// pushes the later headers toward the bottom. If no root follows, the loop starts at
			// rows.Count and only maxHeight grows.
			TreeNodeItem next = rows.FirstOrDefault(n => n.ParentNode == null && rows.IndexOf(n) > rows.IndexOf(group));
			for (int i = next != null ? rows.IndexOf(next) : rows.Count; i < rows.Count; i++)
			{
				TreeNodeItem node = rows[i];
				node.ContentBounds = new Rectangle(node.ContentBounds.X, node.ContentBounds.Y + spare, node.ContentBounds.Width, node.ContentBounds.Height);
				node.TextRect = new Rectangle(node.TextRect.X, node.TextRect.Y + spare, node.TextRect.Width, node.TextRect.Height);
			}
			maxHeight += spare;
		}

		/// <summary>The number of whole rows that fit from row index first down.</summary>
		private int RowsFitting(int first)
		{
			// Counts rows from first downward, stopping at the first one whose bottom reaches past
			// the client height measured from first's top. Example: 20 px rows and height 70 give
			// 3. A first index past the end gives 0.
			int count = 0;
			for (int i = first; i < rows.Count && rows[i].ContentBounds.Bottom - rows[first].ContentBounds.Y <= clientBounds.Height; i++)
				count++;
			return count;
		}

		/// <summary>Scrolls vertically to value (a row index or pixels, by ScrollGranularity).</summary>
		private void SetScroll(int value)
		{
			EnsureLayout();
			// The highest value the bar itself can reach is Maximum - LargeChange + 1. Example: 30
			// rows by node, with 10 fitting, gives 29 - 10 + 1 = 20. A hidden bar allows only 0.
			int max = Math.Max(0, verticalScroll.Maximum - verticalScroll.LargeChange + 1);
			if (!verticalScroll.Visible)
				max = 0;
			value = Math.Max(0, Math.Min(value, max));
			if (verticalScroll.Value != value)
				verticalScroll.Value = value;
			// By node, the top is the y of the row at that index; by pixel, it is the value
			// itself.
			int top = ScrollGranularity == ScrollUnit.Node ? (value < rows.Count ? rows[value].ContentBounds.Y : 0) : value;
			// An unchanged top offset returns here, without closing an edit or raising the scroll
			// events.
			if (top == topOffset)
				return;
			topOffset = top;
			// The label editor was placed in client coordinates when the edit began and does not
			// move, so scrolling commits and closes any edit.
			EndEdit(false);
			Invalidate();
			if (ScrollPositionChanged != null)
				ScrollPositionChanged(this, EventArgs.Empty);
			if (ScrollOffsetChanged != null)
				ScrollOffsetChanged(this, EventArgs.Empty);
		}

		/// <summary>Scrolls so that node is the top row (top) or just fully visible.</summary>
		internal void ScrollToNode(TreeNodeItem node, bool top)
		{
			EnsureLayout();
			// A node without a visible row is left alone.
			int index = rows.IndexOf(node);
			if (index < 0)
				return;
			Rectangle r = node.ContentBounds;
			bool byNode = ScrollGranularity == ScrollUnit.Node;
			// With top requested, or with the node above the view, the node becomes the top row. A
			// node below the view is brought up just far enough to end at the bottom.
			if (top || r.Y < topOffset)
				SetScroll(byNode ? index : r.Y);
			else if (r.Bottom > topOffset + clientBounds.Height)
			{
				// Walks back to the earliest row whose top still lets the node's bottom fit.
				// Example: 20 px rows, height 70, node at y 200 with bottom 220: rows at 180 and
				// 160 fit (40, 60) and the row at 140 does not (80), so rows from y 160 show.
				int first = index;
				while (first > 0 && r.Bottom - rows[first - 1].ContentBounds.Y <= clientBounds.Height)
					first--;
				SetScroll(byNode ? first : r.Bottom - clientBounds.Height);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			ResetLayout();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			// Drops the cached bold font made from the old Font.
			boldFont = null;
			ResetLayout();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			EnsureLayout();
			if (!mouseWheelScroll || !verticalScroll.Visible || rows.Count == 0)
				return;
			// WheelScrollLines pixels a notch, whole rows at least when scrolling by node
			int pixels = -e.Delta * WheelScrollLines / 120;
			int step = ScrollGranularity == ScrollUnit.Pixel ? pixels : Math.Sign(pixels) * Math.Max(1, Math.Abs(pixels) / Math.Max(1, maxHeight / rows.Count));
			SetScroll(verticalScroll.Value + step);
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			EnsureLayout();
			Graphics g = e.Graphics;
			Rectangle all = ClientRectangle;
			// The border widths drawn here are the ones EnsureLayout reserves.
			if (borderTheme == BorderKind.Plain)
				ControlPaint.DrawBorder(g, all, borderColor, ButtonBorderStyle.Solid);
			else if (borderTheme == BorderKind.Sunken)
				ControlPaint.DrawBorder3D(g, all, Border3DStyle.Sunken);
			else if (borderTheme == BorderKind.Theme)
				ControlPaint.DrawBorder(g, all, Application.RenderWithVisualStyles ? VisualStyleInformation.TextControlBorder : SystemColors.ControlDark, ButtonBorderStyle.Solid);
			// Clipping to clientBounds keeps rows off the border and scroll bars.
			g.SetClip(clientBounds);
			g.TextRenderingHint = TextRendering;
			foreach (TreeNodeItem node in rows)
			{
				Rectangle r = ToClient(node.ContentBounds);
				// A row is drawn only if it overlaps the client area and, vertically, the
				// invalidated area. The clip rectangle is widened by Width on both sides so the
				// horizontal position barely matters. Skipped rows raise no Paint.
				if (r.Bottom >= clientBounds.Top && r.Top <= clientBounds.Bottom && r.IntersectsWith(Rectangle.Inflate(e.ClipRectangle, Width, 0)))
				{
					if (IsGroup(node))
						DrawGroup(g, node, r);
					else
						DrawNode(g, node, r);
					node.RaisePaint();
				}
			}
			// The current drop target is outlined over its text, in client coordinates.
			if (dropNode != null)
				using (Pen pen = new Pen(SystemColors.HotTrack, 2))
					g.DrawRectangle(pen, ToClient(dropNode.TextRect));
			g.ResetClip();
		}

		private void DrawGroup(Graphics g, TreeNodeItem node, Rectangle r)
		{
			// A group header spans the whole client width, ignoring indent and horizontal scroll.
			// Its height leaves out NodeSpacing, and one pixel less in each direction keeps the
			// outline inside.
			Rectangle row = new Rectangle(clientBounds.X, r.Y, clientBounds.Width - 1, r.Height - NodeSpacing - 1);
			bool own = groupColoring == GroupColorSource.NodeProperties;
			// With NodeProperties, the node's own colours are used where they are set, and the
			// view's group colours fill in the rest.
			using (SolidBrush back = new SolidBrush(own && !node.BackgroundColor.IsEmpty ? node.BackgroundColor : groupBackColor))
				g.FillRectangle(back, row);
			using (Pen pen = new Pen(SystemColors.ControlDarkDark))
			{
				if (groupBorder == GroupBorderMode.AllEdges)
					g.DrawRectangle(pen, row);
				else if (groupBorder == GroupBorderMode.Bottom)
					g.DrawLine(pen, row.Left, row.Bottom, row.Right, row.Bottom);
			}
			bool selected = selectedSet.Contains(node);
			// A selected header always takes SelectedForeColor, focused or not.
			Color fore = selected ? SelectedForeColor : own && !node.ForeColor.IsEmpty ? node.ForeColor : groupForeColor;
			if (selected)
				using (SolidBrush brush = new SolidBrush(Focused ? SelectedBackColor : UnfocusedSelectedBackColor))
					g.FillRectangle(brush, ToClient(node.TextRect));
			TextRenderer.DrawText(g, node.Text, GroupFont, ToClient(node.TextRect), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
			if (groupShowArrows && node.CanExpand)
			{
				// d flips the triangle 10 px from the right edge. When collapsed the tip is at
				// cy+2, pointing down; when expanded it is at cy-2, pointing up.
				int cx = row.Right - 10, cy = row.Y + row.Height / 2, d = node.IsExpanded ? -1 : 1;
				using (SolidBrush brush = new SolidBrush(fore))
					g.FillPolygon(brush, new[] { new Point(cx - 4, cy - 2 * d), new Point(cx + 4, cy - 2 * d), new Point(cx, cy + 2 * d) });
			}
			if (node == currentNode && Focused)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(row, -1, -1));
		}

		private void DrawNode(Graphics g, TreeNodeItem node, Rectangle r)
		{
			Rectangle text = ToClient(node.TextRect);
			// r is already in client coordinates. mid is the middle of the row without its
			// spacing, where the branch line and centred parts sit.
			int top = r.Y, h = r.Height - NodeSpacing, mid = top + h / 2;
			bool selected = selectedSet.Contains(node);
			// lines: the columns of the parents that have later siblings, then this node's own
			using (Pen pen = new Pen(lineColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
			{
				// For each ancestor with a column that has a later visible sibling, a full-height
				// vertical line carries that ancestor's branch past this row.
				for (TreeNodeItem p = node.ParentNode; p != null; p = p.ParentNode)
					if (HasColumn(p) && NextVisible(p) != null)
						g.DrawLine(pen, ColumnCenter(p), top, ColumnCenter(p), top + r.Height);
				if (HasColumn(node))
				{
					int cx = ColumnCenter(node);
					// The node's own line starts at mid only for the very first root row. It runs
					// to the row bottom if a visible sibling follows, else stops at mid. A stub
					// then runs from the column centre to its right edge.
					bool above = node.ParentNode != null || node != rows[0];
					g.DrawLine(pen, cx, above ? top : mid, cx, NextVisible(node) != null ? top + r.Height : mid);
					g.DrawLine(pen, cx, mid, cx + linesColumnWidth / 2, mid);
				}
			}
			Rectangle box = BoxRect(node);
			if (!box.IsEmpty)
			{
				box = ToClient(box);
				// The themed glyph is used only when visual styles are on and the element exists.
				// Otherwise a box is drawn with a horizontal bar always and a vertical bar when
				// collapsed, giving plus or minus.
				if (boxDrawStyle == DrawStyle.Themed && Application.RenderWithVisualStyles && VisualStyleRenderer.IsElementDefined(VisualStyleElement.TreeView.Glyph.Opened))
					new VisualStyleRenderer(node.IsExpanded ? VisualStyleElement.TreeView.Glyph.Opened : VisualStyleElement.TreeView.Glyph.Closed).DrawBackground(g, box);
				else
				{
					using (SolidBrush fill = new SolidBrush(boxOutlineColor))
						g.FillRectangle(fill, box);
					using (Pen pen = new Pen(boxBorderColor))
						g.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
					using (Pen sign = new Pen(boxSignColor))
					{
						int bx = box.X + box.Width / 2, by = box.Y + box.Height / 2;
						g.DrawLine(sign, box.X + 2, by, box.Right - 3, by);
						if (!node.IsExpanded)
							g.DrawLine(sign, bx, box.Y + 2, bx, box.Bottom - 3);
					}
				}
			}
			// x repeats LayoutNode's steps, so the check, indicator and image land in the space
			// that the text position left for them.
			int x = node.Indent + linesColumnWidth;
			if (node.EffectiveCheckStyle != NodeCheckBoxStyle.None)
			{
				Rectangle check = ToClient(CheckRect(node));
				DrawCheck(g, node, check, node == hotNode && isCheckBoxHot);
				x += checkLeftGap + checkSize + checkImageGap;
			}
			if (node.IndicatorKind != NodeIndicator.None)
			{
				if (indicatorImages != null && (int)node.IndicatorKind < indicatorImages.Images.Count)
					g.DrawImage(indicatorImages.Images[(int)node.IndicatorKind], ToClient(new Rectangle(x, mid - top + node.ContentBounds.Y - 6, 13, 13)));
				x += 15;
			}
			Image image = node.GetImage(selected);
			Icon icon = selected && node.SelectedIcon != null ? node.SelectedIcon : node.NodeIcon;
			if (image != null || icon != null)
			{
				Size size = node.GetImageSize();
				// The image is centred vertically in the row height without spacing, at the same x
				// LayoutNode reserved with ImageWidth.
				Rectangle ir = ToClient(new Rectangle(x, node.ContentBounds.Y + (h - size.Height) / 2, size.Width, size.Height));
				if (image != null)
					g.DrawImage(image, ir);
				else
					g.DrawIcon(icon, ir);
			}
			// Full-width selection stretches the background from the text start to the client
			// right edge, but never narrower than the text.
			Rectangle back = fullWidthSelection ? new Rectangle(text.X, text.Y, Math.Max(clientBounds.Right - text.X, text.Width), text.Height) : text;
			// Layering order: the node's back colour, then its background image, then the
			// selection fill on top of both.
			if (!node.BackgroundColor.IsEmpty)
				using (SolidBrush brush = new SolidBrush(node.BackgroundColor))
					g.FillRectangle(brush, back);
			if (node.BackgroundImage != null)
				g.DrawImage(node.BackgroundImage, back);
			if (selected)
				using (SolidBrush brush = new SolidBrush(Focused ? SelectedBackColor : UnfocusedSelectedBackColor))
					g.FillRectangle(brush, back);
			Font font = node.NodeFont ?? Font;
			// Font priority: the hover font for the hot node, then the selected style added to the
			// node's font, then the node font or the view font.
			if (node == hotNode && UseHotFontStyle)
				font = node.GetHoverFont();
			else if (selected && UseSelectedFontStyle && SelectedNodeFontStyle != FontStyle.Regular)
				font = new Font(font, font.Style | SelectedNodeFontStyle);
			// The selected fore colour applies only while focused. An unfocused selection keeps
			// the node's own colour on UnfocusedSelectedBackColor.
			Color fore = selected && Focused ? SelectedForeColor : node.GetDefaultColor();
			text.Offset(0, node.TextHeightOffset);
			TextRenderer.DrawText(g, node.Text, font, text, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
			if (node == currentNode && Focused && ShowFocusCues)
				ControlPaint.DrawFocusRectangle(g, back);
		}

		private void DrawCheck(Graphics g, TreeNodeItem node, Rectangle r, bool hot)
		{
			// Themed drawing lets CheckBoxRenderer draw at r's location in its own size. Otherwise
			// a box is filled and outlined, with an inner square inset 3 px when indeterminate or
			// a tick when checked. Example for a 13 px box at 0,0: tick points (3,6), (5,9),
			// (10,3).
			NodeCheckState state = node.CheckStatus;
			if (checkDrawStyle == DrawStyle.Themed && Application.RenderWithVisualStyles)
			{
				CheckBoxState cs = state == NodeCheckState.Checked ? (hot ? CheckBoxState.CheckedHot : CheckBoxState.CheckedNormal) : state == NodeCheckState.Indeterminate ? (hot ? CheckBoxState.MixedHot : CheckBoxState.MixedNormal) : (hot ? CheckBoxState.UncheckedHot : CheckBoxState.UncheckedNormal);
				CheckBoxRenderer.DrawCheckBox(g, r.Location, cs);
				return;
			}
			using (SolidBrush fill = new SolidBrush(hot ? checkHotFillColor : checkFillColor))
				g.FillRectangle(fill, r);
			using (Pen pen = new Pen(checkBorderColor, checkBorderWidth))
				g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			if (state == NodeCheckState.Indeterminate)
				using (SolidBrush mixed = new SolidBrush(hot ? mixedCheckHotColor : mixedCheckFillColor))
					g.FillRectangle(mixed, Rectangle.Inflate(r, -3, -3));
			else if (state == NodeCheckState.Checked)
				using (Pen tick = new Pen(hot ? tickHotColor : tickColor, 2))
					g.DrawLines(tick, new[] { new Point(r.X + 3, r.Y + r.Height / 2), new Point(r.X + r.Width / 2 - 1, r.Bottom - 4), new Point(r.Right - 3, r.Y + 3) });
		}

		/// <summary>Whether the node has a lines and box column (not a group header, not a root when boxes show only below it).</summary>
		private bool HasColumn(TreeNodeItem node)
		{
			// A node with a negative Indent, a group header, or any node when boxVisibility is
			// Nowhere gets neither lines nor box.
			return !IsGroup(node) && node.Indent >= 0 && boxVisibility != LineVisibilityMode.Nowhere;
		}

		private int ColumnCenter(TreeNodeItem node)
		{
			// Client x of the column middle. Example: clientBounds.X 1, no horizontal scroll,
			// indent 19, column 19 gives 1 + 19 + 9 = 29.
			return clientBounds.X - leftOffset + node.Indent + linesColumnWidth / 2;
		}

		private TreeNodeItem NextVisible(TreeNodeItem node)
		{
			// Hidden siblings are skipped, so a line never leads down to a sibling that has no
			// row.
			TreeNodeItem next = node.NextNode;
			while (next != null && !next.IsVisible)
				next = next.NextNode;
			return next;
		}

		/// <summary>The +/- box of the node in content coordinates, or empty when it has none.</summary>
		private Rectangle BoxRect(TreeNodeItem node)
		{
			if (!HasColumn(node) || !(node.CanExpand || showBoxWithoutChildren))
				return Rectangle.Empty;
			Rectangle r = node.ContentBounds;
			// The box is centred in the lines column and in the row without spacing. Example:
			// indent 0, column 19, box 9, row 20, spacing 2 gives x 5 and y offset (18 - 9) / 2 =
			// 4.
			return new Rectangle(node.Indent + (linesColumnWidth - boxLength) / 2, r.Y + (r.Height - NodeSpacing - boxLength) / 2, boxLength, boxLength);
		}

		private Rectangle CheckRect(TreeNodeItem node)
		{
			if (node.EffectiveCheckStyle == NodeCheckBoxStyle.None || IsGroup(node))
				return Rectangle.Empty;
			Rectangle r = node.ContentBounds;
			// The check box sits checkLeftGap past the lines column, vertically centred like the
			// box.
			return new Rectangle(node.Indent + linesColumnWidth + checkLeftGap, r.Y + (r.Height - NodeSpacing - checkSize) / 2, checkSize, checkSize);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		#endregion

		#region Hit testing and mouse

		/// <summary>The node and the part of it at a client point.</summary>
		public HitTestInfo HitTest(Point point)
		{
			EnsureLayout();
			HitTestInfo result = new HitTestInfo();
			// Points on the border or scroll bars hit nothing.
			if (!clientBounds.Contains(point))
				return result;
			// Client to content coordinates, the reverse of ToClient.
			Point p = new Point(point.X - clientBounds.X + leftOffset, point.Y - clientBounds.Y + topOffset);
			// The row is found by its vertical band alone, so any x in that band gives the node.
			TreeNodeItem node = rows.FirstOrDefault(n => n.ContentBounds.Y <= p.Y && p.Y < n.ContentBounds.Bottom);
			if (node == null)
				return result;
			result.Node = node;
			// The tests run in order. A group header, or anything right of the text start under
			// full-width selection, counts as text. Then come the box and the check. The span from
			// the lines column's end to the text's end (indicator and image included) is text, and
			// anything else is Row.
			if (IsGroup(node) || fullWidthSelection && p.X >= node.TextRect.X)
				result.Area = HitTestInfo.Part.Text;
			else if (BoxRect(node).Contains(p))
				result.Area = HitTestInfo.Part.Box;
			else if (CheckRect(node).Contains(p))
				result.Area = HitTestInfo.Part.Check;
			else if (p.X >= node.Indent + linesColumnWidth && p.X < node.TextRect.Right)
				result.Area = HitTestInfo.Part.Text;
			else
				result.Area = HitTestInfo.Part.Row;
			return result;
		}

		private void ApplyAction(TreeNodeItem node, ClickAction action)
		{
			if (action == ClickAction.Expand)
				node.Expand(false);
			else if (action == ClickAction.Collapse)
				node.Collapse(false);
			else if (action == ClickAction.Toggle)
			{
				if (node.IsExpanded)
					node.Collapse(false);
				else
					node.Expand(false);
			}
		}

		private void ToggleCheck(TreeNodeItem node)
		{
			if (node != null && node.EffectiveCheckStyle != NodeCheckBoxStyle.None)
				node.CheckStatus = node.CheckStatus == NodeCheckState.Checked ? NodeCheckState.Unchecked : NodeCheckState.Checked;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Taking focus on press makes the selection paint in its focused colours.
			if (!Focused)
				Focus();
			HitTestInfo hit = HitTest(e.Location);
			TreeNodeItem node = hit.Node;
			// Any press cancels a pending slow-click edit.
			slowClickTimer.Stop();
			isMouseDown = e.Button == MouseButtons.Left;
			dragStartPoint = e.Location;
			downNode = null;
			// Only single left presses on a node act here. The second press of a double click goes
			// to OnMouseDoubleClick.
			if (e.Button != MouseButtons.Left || node == null || e.Clicks > 1)
				return;
			if (hit.Area == HitTestInfo.Part.Box)
				ApplyAction(node, ClickAction.Toggle);
			else if (hit.Area == HitTestInfo.Part.Check)
				ToggleCheck(node);
			else if (hit.Area == HitTestInfo.Part.Text)
			{
				// Checked before SelectNode changes things. A slow second click edits only when
				// this node was already the one selected node.
				bool wasSelected = selectedNode == node && selectedSet.Count == 1;
				SelectNode(node, TreeViewAction.ByMouse, ModifierKeys);
				downNode = node;
				node.RaiseClick(false);
				ApplyAction(node, IsGroup(node) ? groupClickAction : nodeClickAction);
				if (wasSelected && (IsGroup(node) ? groupEditOnSlowClick : editOnSlowClick))
				{
					slowClickTimer.Interval = SystemInformation.DoubleClickTime + 10;
					slowClickTimer.Start();
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			isMouseDown = false;
			// The right button selects the node under the pointer if it isn't yet selected, then
			// shows nodeMenu over a node or emptyMenu elsewhere. A press on the Row area counts as
			// empty space.
			if (e.Button != MouseButtons.Right)
				return;
			HitTestInfo hit = HitTest(e.Location);
			bool onNode = hit.Node != null && hit.Area != HitTestInfo.Part.Row;
			if (onNode && !selectedSet.Contains(hit.Node))
				SelectNode(hit.Node, TreeViewAction.ByMouse, Keys.None);
			ContextMenuStrip menu = onNode ? nodeMenu : emptyMenu;
			if (menu != null)
				menu.Show(this, e.Location);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			slowClickTimer.Stop();
			HitTestInfo hit = HitTest(e.Location);
			// Double clicks act only on the Text part of a node.
			if (e.Button != MouseButtons.Left || hit.Node == null || hit.Area != HitTestInfo.Part.Text)
				return;
			hit.Node.RaiseClick(true);
			ApplyAction(hit.Node, IsGroup(hit.Node) ? groupDoubleClickAction : doubleClickAction);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// downNode is set only by a left press on text, so a drag starts only from there, once
			// the pointer moves past the system drag size on either axis. Clearing isMouseDown
			// lets one press start just one drag.
			if (isMouseDown && downNode != null && downNode.IsDraggable && (Math.Abs(e.X - dragStartPoint.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - dragStartPoint.Y) > SystemInformation.DragSize.Height))
			{
				isMouseDown = false;
				slowClickTimer.Stop();
				StartDrag(downNode);
				return;
			}
			HitTestInfo hit = HitTest(e.Location);
			bool checkHot = hit.Area == HitTestInfo.Part.Check;
			// Repaints only when the hot node or the hovered check box changes. The hover event
			// fires only for a new node.
			if (hit.Node != hotNode || checkHot != isCheckBoxHot)
			{
				bool changed = hit.Node != hotNode;
				hotNode = hit.Node;
				isCheckBoxHot = checkHot;
				Invalidate();
				if (changed && hotNode != null)
					hotNode.RaiseMouseHover();
			}
			// The tooltip is reassigned only when its text differs from the current one.
			string tip = ShowToolTips ? ToolTipFor(hotNode) : null;
			if (tip != toolTip.GetToolTip(this))
				toolTip.SetToolTip(this, tip);
		}

		/// <summary>The node's ToolTipText, else its text when the row cuts it off.</summary>
		internal string ToolTipFor(TreeNodeItem node)
		{
			if (node == null)
				return null;
			if (!string.IsNullOrEmpty(node.ToolTipText))
				return node.ToolTipText;
			Rectangle r = ToClient(node.TextRect);
			// The text is offered as a tip when it is cut off at either edge of the client area.
			return r.Right > clientBounds.Right || r.Left < clientBounds.Left ? node.Text : null;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hotNode = null;
			isCheckBoxHot = false;
			Invalidate();
		}

		#endregion

		#region Keys

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				// Making these input keys sends them to OnKeyDown instead of using them for focus
				// navigation.
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			EnsureLayout();
			// The focus node comes first, else the selected node. With neither, index is -1, so
			// Down reaches row 0 and Up is clamped to row 0 in MoveTo.
			TreeNodeItem node = currentNode ?? selectedNode;
			int index = rows.IndexOf(node);
			// A page is one row less than the fully visible rows, at least 1.
			int page = Math.Max(1, visibleCount - 1);
			switch (e.KeyCode)
			{
				case Keys.Up: MoveTo(index - 1, e.Modifiers); break;
				case Keys.Down: MoveTo(index + 1, e.Modifiers); break;
				case Keys.Home: MoveTo(0, e.Modifiers); break;
				case Keys.End: MoveTo(rows.Count - 1, e.Modifiers); break;
				case Keys.PageUp: MoveTo(Math.Max(0, index - page), e.Modifiers); break;
				case Keys.PageDown: MoveTo(Math.Min(rows.Count - 1, index + page), e.Modifiers); break;
				case Keys.Left:
					// Left collapses an expanded node, or else moves up to its parent. Right below
					// expands a collapsed node, or else moves to its first visible child.
					if (node != null && node.IsExpanded && node.CanExpand)
						node.Collapse(false);
					else if (node != null && node.ParentNode != null)
						MoveTo(rows.IndexOf(node.ParentNode), Keys.None);
					break;
				case Keys.Right:
					if (node != null && !node.IsExpanded && node.CanExpand)
						node.Expand(false);
					else if (node != null && node.FirstVisibleNode != null)
						MoveTo(rows.IndexOf(node.FirstVisibleNode), Keys.None);
					break;
				case Keys.Add: if (node != null) node.Expand(false); break;
				case Keys.Subtract: if (node != null) node.Collapse(false); break;
				case Keys.Multiply: if (node != null && allowExpandCollapse) node.ExpandAll(); break;
				case Keys.F2: if (node != null) BeginEdit(node); break;
				case Keys.Space:
					// Space toggles the check box only when no search text was typed within the
					// last second. The key press is then suppressed so OnKeyPress doesn't add it
					// to the search. Otherwise the space goes on into the search text.
					if ((DateTime.Now - lastSearchTime).TotalMilliseconds > 1000)
						searchText = "";
					if (node != null && node.EffectiveCheckStyle != NodeCheckBoxStyle.None && string.IsNullOrEmpty(searchText))
					{
						ToggleCheck(node);
						e.SuppressKeyPress = true;
					}
					break;
				// Unlisted keys leave Handled false.
				default: return;
			}
			e.Handled = true;
		}

		/// <summary>Moves the focus (and the selection, unless Control is held) to the row at index.</summary>
		private void MoveTo(int index, Keys modifiers)
		{
			if (rows.Count == 0)
				return;
			// The index is clamped to the rows. Control moves only the focus; otherwise the
			// selection moves, keeping Shift so that Shift with arrows extends from the anchor.
			TreeNodeItem node = rows[Math.Max(0, Math.Min(index, rows.Count - 1))];
			if ((modifiers & Keys.Control) != 0)
				FocusNode = node;
			else
				SelectNode(node, TreeViewAction.ByKeyboard, modifiers & Keys.Shift);
			ScrollToNode(node, false);
		}

		/// <summary>Incremental search: the typed letters select the next row whose text starts with them.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			EnsureLayout();
			if (char.IsControl(e.KeyChar) || rows.Count == 0)
				return;
			// Letters typed more than 1000 ms apart start a new search.
			if ((DateTime.Now - lastSearchTime).TotalMilliseconds > 1000)
				searchText = "";
			lastSearchTime = DateTime.Now;
			searchText += e.KeyChar;
			isKeyboardSearch = true;
			// A new one-letter search starts at the row after the current one, so it moves on to
			// the next match. Longer texts start at the current row, so it stays put while it
			// still matches. The modulo wraps around. Example: 5 rows, current row 3, one letter:
			// it checks 4, 0, 1, 2, 3.
			int start = Math.Max(0, rows.IndexOf(currentNode ?? selectedNode)) + (searchText.Length == 1 ? 1 : 0);
			for (int i = 0; i < rows.Count; i++)
			{
				TreeNodeItem node = rows[(start + i) % rows.Count];
				if (node.Text != null && node.Text.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase))
				{
					SelectNode(node, TreeViewAction.ByKeyboard, Keys.None);
					ScrollToNode(node, false);
					break;
				}
			}
			isKeyboardSearch = false;
			e.Handled = true;
		}

		#endregion

		#region Selection

		/// <summary>
		/// Selects node: alone, or with Control (toggle) and Shift (range from the anchor) when
		/// SelectionMode is Multiple. Each newly selected node may cancel in BeforeSelect.
		/// </summary>
		internal void SelectNode(TreeNodeItem node, TreeViewAction action, Keys modifiers)
		{
			// Nothing happens for null, when the view isn't selectable, or when the node isn't.
			if (node == null || !Selectable || !node.IsSelectable)
				return;
			EnsureLayout();
			bool multiple = SelectionMode == TreeSelectionMode.Multiple;
			List<TreeNodeItem> selection;
			// Control in Multiple mode toggles the node in a copy of the selection. With
			// SameLevelSelectionOnly the node joins only at the level of the first selected node.
			// The anchor moves to the node either way.
			if (multiple && (modifiers & Keys.Control) != 0)
			{
				selection = selectedSet.ToList();
				if (selection.Contains(node))
					selection.Remove(node);
				else if (!SameLevelSelectionOnly || selection.Count == 0 || selection[0].Level == node.Level)
					selection.Add(node);
				anchorNode = node;
			}
			else if (multiple && (modifiers & Keys.Shift) != 0 && rows.Contains(anchorNode))
			{
				int a = rows.IndexOf(anchorNode), b = rows.IndexOf(node);
				selection = rows.Skip(Math.Min(a, b)).Take(Math.Abs(a - b) + 1).Where(n => n.IsSelectable && (!SameLevelSelectionOnly || n.Level == anchorNode.Level)).ToList();
			}
			else
			{
				selection = new List<TreeNodeItem> { node };
				anchorNode = node;
			}
			List<TreeNodeItem> added = new List<TreeNodeItem>();
			// Only nodes not yet selected are asked through BeforeSelect. A node that cancels is
			// dropped from the new selection, while nodes already selected stay without asking.
			foreach (TreeNodeItem n in selection.Where(n => !selectedSet.Contains(n)).ToList())
			{
				n.LastAction = action;
				if (n.RaiseBeforeSelect())
					selection.Remove(n);
				else
					added.Add(n);
			}
			// Without Control, an empty result changes nothing, for example when the only node
			// cancels. With Control, an empty selection stands, so Control-clicking the last
			// selected node clears it.
			if (selection.Count == 0 && (modifiers & Keys.Control) == 0)
				return;
			int oldCount = selectedSet.Count;
			// The set is rebuilt in the order of the new selection.
			selectedSet.Clear();
			foreach (TreeNodeItem n in selection)
				selectedSet.Add(n);
			// The primary node is the given node if it made it in, else the last selected, or null
			// if none. The focus moves to the node regardless.
			selectedNode = selection.Contains(node) ? node : selection.LastOrDefault();
			currentNode = node;
			Invalidate();
			// The per-node after-events follow once the whole set is in place, and only for newly
			// added nodes.
			foreach (TreeNodeItem n in added)
			{
				n.RaiseAfterSelect();
				if (AfterSelect != null)
					AfterSelect(this, new NodeEventArgs(n));
				OnNodeSelected(new NodeEventArgs(n));
			}
			// The count event compares sizes only, so swapping one selected node for another
			// raises none.
			if (oldCount != selectedSet.Count && SelectionCountChanged != null)
				SelectionCountChanged(this, EventArgs.Empty);
		}

		internal void DeselectNode(TreeNodeItem node)
		{
			if (!selectedSet.Contains(node))
				return;
			selectedSet.Remove(node);
			if (selectedNode == node)
				selectedNode = selectedSet.LastOrDefault();
			Invalidate();
			if (SelectionCountChanged != null)
				SelectionCountChanged(this, EventArgs.Empty);
		}

		/// <summary>Drops a node leaving the view (and those below it) from the selection and the mouse state.</summary>
		internal void ForgetNode(TreeNodeItem node)
		{
			// A selected node counts as leaving when it is node or FindNode(node.Level) on it
			// returns node. The list is copied first because DeselectNode changes selectedSet.
			foreach (TreeNodeItem n in selectedSet.Where(n => n == node || n.FindNode(node.Level) == node).ToList())
				DeselectNode(n);
			if (currentNode != null && currentNode.FindNode(node.Level) == node)
				currentNode = null;
			if (hotNode != null && hotNode.FindNode(node.Level) == node)
				hotNode = null;
			if (anchorNode != null && anchorNode.FindNode(node.Level) == node)
				anchorNode = null;
		}

		#endregion

		#region Label editing

		/// <summary>Puts the label editor over the node's text, unless BeforeLabelEdit cancels.</summary>
		internal void BeginEdit(TreeNodeItem node)
		{
			// Refused while an edit is open, for a node of another view, or when BeforeLabelEdit
			// returns true. isEditing is still false during EnsureVisible, so the EndEdit that its
			// scrolling calls returns at once and doesn't close this edit.
			if (isEditing || node.Host != this || node.RaiseBeforeLabelEdit())
				return;
			node.EnsureVisible();
			Rectangle r = ToClient(node.TextRect);
			editNode = node;
			isEditing = true;
			labelEditor.Font = IsGroup(node) ? GroupFont : node.NodeFont ?? Font;
			labelEditor.Text = node.Text;
			// The editor covers the text with 20 px to spare, and is at least 60 px wide.
			labelEditor.SetBounds(r.X, r.Y, Math.Max(r.Width + 20, 60), r.Height);
			labelEditor.Visible = true;
			labelEditor.Focus();
			labelEditor.SelectAll();
		}

		/// <summary>Closes the label editor: cancel drops the text, else LabelEdited may reject it.</summary>
		internal void EndEdit(bool cancel)
		{
			if (!isEditing)
				return;
			// The flag and the node are taken before the editor is hidden. Hiding a focused editor
			// can raise its LostFocus, which calls EndEdit again; that call then returns at once.
			isEditing = false;
			TreeNodeItem node = editNode;
			editNode = null;
			bool hadFocus = labelEditor.Focused;
			labelEditor.Visible = false;
			// Focus comes back to the view only if the editor had it.
			if (hadFocus)
				Focus();
			if (cancel)
			{
				if (EditCanceled != null)
					EditCanceled(this, EventArgs.Empty);
				return;
			}
			// LabelEdited sees the typed text. If it sets CancelEdit, ValidationFailed is raised
			// and the node keeps its old text.
			NodeLabelEditEventArgs args = new NodeLabelEditEventArgs(node, labelEditor.Text);
			if (LabelEdited != null)
				LabelEdited(this, args);
			if (args.CancelEdit)
			{
				if (ValidationFailed != null)
					ValidationFailed(this, EventArgs.Empty);
				return;
			}
			node.Text = args.Label;
			node.RaiseAfterLabelEdit();
			if (EditCommitted != null)
				EditCommitted(this, EventArgs.Empty);
		}

		#endregion

		#region Drag and drop

		/// <summary>
		/// NodeDragStarted may change the effect, and None stops the drag before it begins.
		/// DoDragDrop returns when the drag is over, so dragNode is set only for its duration and
		/// the drop state is cleared afterward.
		/// </summary>
		private void StartDrag(TreeNodeItem node)
		{
			node.RaiseItemDrag();
			NodeDragDropEventArgs args = new NodeDragDropEventArgs(node, null, DragDropEffects.Move);
			if (NodeDragStarted != null)
				NodeDragStarted(this, args);
			if (args.Effect == DragDropEffects.None)
				return;
			dragNode = node;
			DoDragDrop(node, args.Effect);
			dragNode = null;
			ClearDrop();
		}

		private static TreeNodeItem DraggedNode(DragEventArgs e)
		{
			// The dragged data is the node object, read back by its type.
			return e.Data != null ? e.Data.GetData(typeof(TreeNodeItem)) as TreeNodeItem : null;
		}

		/// <summary>The node under the drag that may take the dragged node (not itself or one below it).</summary>
		private TreeNodeItem DropTarget(DragEventArgs e, TreeNodeItem dragged)
		{
			TreeNodeItem target = HitTest(PointToClient(new Point(e.X, e.Y))).Node;
			// Null over empty space, and for a target whose FindNode(dragged.Level) is the dragged
			// node.
			return target == null || target.FindNode(dragged.Level) == dragged ? null : target;
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter(drgevent);
			TreeNodeItem dragged = DraggedNode(drgevent);
			NodeDragDropEventArgs args = new NodeDragDropEventArgs(dragged, null, dragged != null ? DragDropEffects.Move : DragDropEffects.None);
			if (dragged != null && NodeDragEntered != null)
				NodeDragEntered(this, args);
			// The effect from NodeDragEntered, masked by the allowed effects, is kept in
			// dragEffect for the rest of the drag.
			drgevent.Effect = dragEffect = args.Effect & drgevent.AllowedEffect;
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver(drgevent);
			TreeNodeItem dragged = DraggedNode(drgevent);
			// the effect NodeDragEntered left holds for the whole drag over the view
			drgevent.Effect = dragged != null ? dragEffect : DragDropEffects.None;
			if (drgevent.Effect == DragDropEffects.None)
				return;
			TreeNodeItem target = DropTarget(drgevent, dragged);
			// When the target changes, the expand timer restarts only for a collapsed expandable
			// target. A null target removes the outline.
			if (target != dropNode)
			{
				dropNode = target;
				expandTimer.Stop();
				if (target != null && !target.IsExpanded && target.CanExpand)
					expandTimer.Start();
				Invalidate();
			}
			// scroll when the drag is near the top or bottom edge
			Point p = PointToClient(new Point(drgevent.X, drgevent.Y));
			// Within 10 px of the top or bottom edge, each DragOver scrolls one row or 10 pixels.
			// SetScroll keeps the value in range.
			if (p.Y < clientBounds.Top + 10)
				SetScroll(verticalScroll.Value - (ScrollGranularity == ScrollUnit.Node ? 1 : 10));
			else if (p.Y > clientBounds.Bottom - 10)
				SetScroll(verticalScroll.Value + (ScrollGranularity == ScrollUnit.Node ? 1 : 10));
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			ClearDrop();
		}

		/// <summary>Moves the dragged node below the drop target (to the root list over empty space), unless NodeDropped refuses.</summary>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			TreeNodeItem dragged = DraggedNode(drgevent);
			TreeNodeItem target = dragged != null ? DropTarget(drgevent, dragged) : null;
			// The outline and the timer are cleared whatever happens next.
			ClearDrop();
			if (dragged == null)
				return;
			NodeDragDropEventArgs args = new NodeDragDropEventArgs(dragged, target, drgevent.Effect);
			if (NodeDropped != null)
				NodeDropped(this, args);
			// A drop is refused when the effect is None, or when the pointer is over a node that
			// DropTarget refused. Only empty space sends the node to the root list.
			if (args.Effect == DragDropEffects.None || (target == null && HitTest(PointToClient(new Point(drgevent.X, drgevent.Y))).Node != null))
				return;
			(target != null ? target.Nodes : Nodes).Add(dragged);
			if (target != null)
				target.Expand();
			SelectNode(dragged, TreeViewAction.ByMouse, Keys.None);
		}

		private void ClearDrop()
		{
			expandTimer.Stop();
			dropNode = null;
			Invalidate();
		}

		#endregion

		#region Raising the view's events

		internal void NodesChanged(bool countChanged)
		{
			// Every change relayouts. The full node count is recomputed only when a list's length
			// changed, and the event fires only when the total differs from nodeCount.
			ResetLayout();
			if (!countChanged)
				return;
			int count = 0;
			Action<NodeCollection> walk = null;
			// The lambda calls itself through walk, so it is declared null first and assigned
			// after. The count includes nodes under collapsed and hidden parents.
			walk = list => { foreach (TreeNodeItem n in list) { count++; walk(n.Nodes); } };
			walk(Nodes);
			if (count != nodeCount)
			{
				nodeCount = count;
				if (NodeCountChanged != null)
					NodeCountChanged(this, EventArgs.Empty);
			}
		}

		internal void RaiseNodeRemoved(TreeNodeItem node)
		{
			if (NodeRemoved != null)
				NodeRemoved(this, EventArgs.Empty);
		}

		internal void RaiseNodeMoved(TreeNodeItem node)
		{
			if (NodeMoved != null)
				NodeMoved(this, EventArgs.Empty);
		}

		internal void RaiseExpandChanged(TreeNodeItem node, bool expanded)
		{
			// Expanding raises NodeExpanded then ExpandStateChanged. Collapsing raises
			// NodeCollapsed then CollapseStateChanged.
			EventHandler nodeEvent = expanded ? NodeExpanded : NodeCollapsed, state = expanded ? ExpandStateChanged : CollapseStateChanged;
			if (nodeEvent != null)
				nodeEvent(this, EventArgs.Empty);
			if (state != null)
				state(this, EventArgs.Empty);
		}

		internal void RaiseChecked(TreeNodeItem node)
		{
			// Checked and Unchecked each have an event; Indeterminate raises neither.
			EventHandler handler = node.CheckStatus == NodeCheckState.Checked ? NodeChecked : node.CheckStatus == NodeCheckState.Unchecked ? NodeUnchecked : null;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		internal void RaiseCheckedNodesChanged()
		{
			if (CheckedNodesChanged != null)
				CheckedNodesChanged(this, EventArgs.Empty);
		}

		internal void RaiseSortChanged()
		{
			if (SortChanged != null)
				SortChanged(this, EventArgs.Empty);
		}

		internal void RaiseSortOrderChanged()
		{
			if (SortOrderChanged != null)
				SortOrderChanged(this, EventArgs.Empty);
		}

		#endregion
	}
}
