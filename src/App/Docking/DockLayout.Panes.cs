/*
 * The other part of DockLayout: its delegates and the helpers that build panes, move contents
 * between zones, windows and auto-hide strips, and track the drag of a caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using App.Controls;
using App.Skins;

namespace App.Docking
{
	public partial class DockLayout
	{
		public delegate void PaneChangedHandler(object sender, PairEventArgs e);
		public delegate void ZoneChangedHandler(object sender, PairEventArgs e);
		public delegate void ContentChangedHandler(object sender, PairEventArgs e);
		public delegate void LayoutChangedHandler(object sender, PairEventArgs e);
		public delegate void ContentHandler(Content c, EventArgs e);
		public delegate void ContentHidingHandler(Content c, CancelEventArgs e);
		public delegate void ContextMenuHandler(PaneCaption caption, ContextMenuStrip menu, CancelEventArgs e);
		public delegate void DoubleClickDockHandler(Content c, EventArgs e);
		public delegate void FloatingFormHandler(FloatWindow window, EventArgs e);
		public delegate void LoadCustomConfigHandler(XmlTextReader xmlIn);
		public delegate void SaveCustomConfigHandler(XmlTextWriter xmlOut);
		public delegate void TabControlCreatedHandler(TabStrip tc);
		public delegate void WindowHandler(FloatWindow window);
		public delegate void WindowDetailHandler(FloatWindow window, Content c);

		/// <summary>
		/// Every docked zone currently placed in the host; a zone leaves this list and the host
		/// once its last pane is removed.
		/// </summary>
		private readonly List<DockZone> zones = new List<DockZone>();
		private readonly List<FloatWindow> windows = new List<FloatWindow>();
		/// <summary>
		/// One auto-hide strip per edge, keyed by the content's DockState; the indexer throws
		/// KeyNotFoundException for a state that has no strip.
		/// </summary>
		private readonly Dictionary<DockingState, AutoHideStrip> strips = new Dictionary<DockingState, AutoHideStrip>();
		private DockNode activePane;
		private DockZone activeZone;
		/// <summary>
		/// The pane currently slid out from a strip, or null when none is shown; HideAutoHide
		/// clears it.
		/// </summary>
		private DockNode autoHidePane;
		/// <summary>
		/// Where the cursor grabbed the caption, relative to the window, so a window made by a drop
		/// keeps that point under the cursor.
		/// </summary>
		private Point dragOffset;
		private Point dragPoint;
		private DropPreviewPanel dropPreview;

		internal void OnContentAdded(Content c)
		{
			// The content's control is registered before subscribers hear of it, so a handler
			// already sees it registered.
			RegisterControl(c.Control);
			if (contentAddedEvent != null)
				contentAddedEvent(c, EventArgs.Empty);
		}

		private List<DockNode> AllPanes()
		{
			// Distinct panes in the order their first content appears; hidden contents have no
			// pane and are skipped. Contains is a linear scan, so this is quadratic in the number
			// of contents.
			List<DockNode> panes = new List<DockNode>();
			foreach (Content c in contents)
				if (c.Pane != null && !panes.Contains(c.Pane))
					panes.Add(c.Pane);
			return panes;
		}

		/// <summary>Takes a content out of its pane; an emptied pane leaves its zone, window or strip.</summary>
		internal void DetachContent(Content c)
		{
			DockNode pane = c.Pane;
			if (pane == null)
				return;
			// The link is cut before anything else, so the events and rebuilds below no longer see
			// the content as part of the pane.
			c.Pane = null;
			pane.Contents.Remove(c);
			// Removing the selected content selects the first one left, or nothing when the pane
			// is empty.
			if (pane.Selected == c)
				pane.Selected = pane.Contents.Count > 0 ? pane.Contents[0] : null;
			if (c.State == Content.ContentState.AutoHide)
			{
				// A slid-out pane must go back before its strip button is removed, or it would
				// stay over the host with no button.
				if (autoHidePane == pane)
					HideAutoHide();
				AutoHideStrip strip = strips[c.DockState];
				strip.Controls.Remove(strip.Find(c));
				OnAutoHideStripChanged(strip);
			}
			// Raised before the pane is rebuilt or removed, so the handler still sees pane.Window.
			if (pane.Window != null && windowDetailClosedEvent != null)
				windowDetailClosedEvent(pane.Window, c);
			ClearPaneCache();
			if (pane.Contents.Count > 0)
			{
				// Contents remain, so the pane stays where it is and only its tabs or single view
				// are rebuilt.
				BuildPane(pane);
				return;
			}
			// The content controls are taken out of the pane and its tab pages first, so removing
			// or disposing the empty pane does not take them along.
			ReleaseControls(pane);
			if (activePane == pane)
				OnActivePaneChanged(null);
			if (pane.Window != null)
				RemoveWindow(pane.Window);
			else if (pane.Zone != null)
			{
				DockZone z = pane.Zone;
				z.Panes.Remove(pane);
				z.Controls.Remove(pane);
				// The last pane is gone, so the zone and its splitter leave the host as well.
				if (z.Panes.Count == 0)
				{
					zones.Remove(z);
					container.Controls.Remove(z);
					if (z.Splitter != null)
						container.Controls.Remove(z.Splitter);
				}
			}
		}

		private void ReleaseControls(DockNode pane)
		{
			if (pane.Strip != null)
				foreach (TabPage page in pane.Strip.TabPages)
					page.Controls.Clear();
			pane.Controls.Clear();
		}

		private void AddToPane(DockNode pane, Content c)
		{
			pane.Contents.Add(c);
			c.Pane = pane;
			pane.Selected = c;
			// A pane that has a window makes the content Floating, and any other pane makes it
			// Docked; a caller such as SetAutoHide sets another state afterwards.
			UpdateContentState(c, pane.Window != null ? Content.ContentState.Floating : Content.ContentState.Docked);
			BuildPane(pane);
			if (pane.Window != null && windowDetailOpenedEvent != null)
				windowDetailOpenedEvent(pane.Window, c);
		}

		/// <summary>Lays a pane out again: its caption over the selected content, or over tabs of all its contents.</summary>
		internal void BuildPane(DockNode pane)
		{
			// The old strip is disposed only at the end, after ReleaseControls has emptied its tab
			// pages, so disposing it leaves the content controls alone.
			TabStrip old = pane.Strip;
			pane.SuspendLayout();
			ReleaseControls(pane);
			pane.Strip = null;
			if (pane.Selected == null && pane.Contents.Count > 0)
				pane.Selected = pane.Contents[0];
			// Panes in the Fill zone count as documents: they get the document tab style and
			// ShowDocumentIcon decides their icons.
			bool document = pane.Zone != null && pane.Zone.State == DockingState.Fill;
			// Tabs appear only for two or more contents with showTabs on; otherwise only the
			// selected content's control is shown.
			if (pane.Contents.Count > 1 && showTabs)
			{
				TabStrip strip = document ? CreateTabStrip(visualStyle) : CreatePaneStrip(visualStyle);
				strip.Dock = DockStyle.Fill;
				if (tabFont != null)
					strip.Font = tabFont;
				if (tabStripHeight > 0)
					strip.ItemSize = new Size(strip.ItemSize.Width, tabStripHeight);
				if (document ? ShowDocumentIcon : showTabIcons)
					strip.ImageList = new ImageList();
				foreach (Content c in pane.Contents)
				{
					TabPage page = new TabPage(c.Title);
					page.BackColor = tabBackColor;
					c.Control.Dock = DockStyle.Fill;
					page.Controls.Add(c.Control);
					if (strip.ImageList != null && c.Image != null)
					{
						strip.ImageList.Images.Add(c.Image);
						// Only contents that have an image get an ImageIndex, so with images on
						// the first and third of three contents the indexes are 0 and 1.
						page.ImageIndex = strip.ImageList.Images.Count - 1;
					}
					strip.TabPages.Add(page);
				}
				strip.SelectedIndex = pane.Contents.IndexOf(pane.Selected);
				// Handlers are attached after SelectedIndex is set, so the initial selection does
				// not call OnTabSelected.
				strip.SelectedIndexChanged += delegate { OnTabSelected(strip.SelectedIndex, pane); };
				strip.Click += OnTabStripClick;
				pane.Strip = strip;
				pane.Controls.Add(strip);
			}
			else if (pane.Selected != null)
			{
				pane.Selected.Control.Dock = DockStyle.Fill;
				pane.Controls.Add(pane.Selected.Control);
			}
			pane.Controls.Add(pane.Caption);
			pane.ResumeLayout();
			if (old != null)
				old.Dispose();
			UpdateCaption(pane);
		}

		private void UpdateCaption(DockNode pane)
		{
			PaneCaption h = pane.Caption;
			bool active = pane == activePane;
			h.Visible = showCaption;
			h.Text = pane.Selected != null ? pane.Selected.Title : "";
			h.BackColor = active ? appearance.ActiveCaptionColor : appearance.InactiveCaptionColor;
			h.GradientColor = gradientColor;
			h.ForeColor = active ? activeTextColor : inactiveTextColor;
			if (headerFont != null)
				h.Font = headerFont;
			h.CloseButton.Visible = showCloseButton;
			// No pin for a floating window or a document pane, since neither can be auto-hidden.
			h.PinButton.Visible = showPinButton && autoHideAllowed && pane.Window == null && (pane.Zone == null || pane.Zone.State != DockingState.Fill);
			h.PinButton.Text = pane.Selected != null && pane.Selected.State == Content.ContentState.AutoHide ? "-" : "|";
			h.BorderColor = tabBorderColor;
			h.Invalidate();
		}

		private void OnPaneClose(object sender, EventArgs e)
		{
			Content c = ((DockNode)sender).Selected;
			if (!CanCloseContent(c))
				return;
			// Hiding from the close button must close, so CloseOnHide is forced on; the old value
			// comes back only if the hide is refused.
			bool closeOnHide = c.CloseOnHide;
			c.CloseOnHide = true;
			if (!HideContent(c))
				c.CloseOnHide = closeOnHide;
		}

		/// <summary>A double-click on a caption: a floating content docks back, a docked one floats.</summary>
		private void OnPaneRestore(object sender, EventArgs e)
		{
			Content c = ((DockNode)sender).Selected;
			if (c == null)
				return;
			if (dockDoubleClickedEvent != null)
				dockDoubleClickedEvent(c, e);
			if (c.State != Content.ContentState.Floating)
				ChangeContentState(c, DockingState.Floating);
			else
			{
				// A floating content goes back to its last DockState, and the restored event fires
				// only if it really ends up Docked.
				ChangeContentState(c, c.DockState);
				if (c.State == Content.ContentState.Docked && restoredEvent != null)
					restoredEvent(c, EventArgs.Empty);
			}
		}

		private void OnPaneInvertAutoHide(object sender, EventArgs e)
		{
			Content c = ((DockNode)sender).Selected;
			// Toggles the state: an auto-hidden content is pinned back to its edge, and a docked
			// one that is not in the Fill zone is unpinned.
			if (c != null && c.State == Content.ContentState.AutoHide)
				ChangeContentState(c, c.DockState);
			else if (c != null && autoHideAllowed && c.State == Content.ContentState.Docked && c.DockState != DockingState.Fill)
				SetAutoHide(c);
		}

		private void ShowPaneMenu(PaneCaption caption, Point screenPoint)
		{
			DockNode pane = caption.Pane;
			Content c = pane.Selected;
			if (c == null)
				return;
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add(c.State == Content.ContentState.Floating ? "Dock" : "Float", null, delegate { OnPaneRestore(pane, EventArgs.Empty); }).Enabled = allowFloating;
			menu.Items.Add("Auto Hide", null, delegate { OnPaneInvertAutoHide(pane, EventArgs.Empty); }).Enabled = autoHideAllowed && c.State != Content.ContentState.Floating;
			menu.Items.Add("Hide", null, delegate { HideContent(c); });
			// A subscriber can cancel the menu, or add items to it first.
			if (!RaiseContextMenu(caption, menu))
				return;
			// Kept true while the menu is open so the slid-out pane does not close under it.
			autoHideLocked = true;
			menu.Closed += delegate { autoHideLocked = false; };
			menu.Show(screenPoint);
		}

		/// <summary>Hides a content unless CanHideContent refuses or a ContentHiding handler cancels.</summary>
		internal bool HideContent(Content c)
		{
			if (!CanHideContent(c))
				return false;
			CancelEventArgs e = new CancelEventArgs();
			if (contentHidingEvent != null)
				contentHidingEvent(c, e);
			if (e.Cancel)
				return false;
			DetachContent(c);
			UpdateContentState(c, Content.ContentState.Hidden);
			OnContentHidden(c);
			UpdateLayout();
			return true;
		}

		/// <summary>Unpins a docked content: it leaves its zone for a button on the strip of its edge.</summary>
		internal void SetAutoHide(Content c)
		{
			DetachContent(c);
			CreatePane(c);
			AutoHideStrip strip = strips[c.DockState];
			strip.Add(c).Click += delegate { ShowAutoHide(c); };
			UpdateContentState(c, Content.ContentState.AutoHide);
			UpdateCaption(c.Pane);
			OnAutoHideStripChanged(strip);
			UpdateLayout();
		}

		/// <summary>Slides an auto-hidden content out next to its strip, over the host.</summary>
		internal void ShowAutoHide(Content c)
		{
			HideAutoHide();
			AutoHideStrip strip = strips[c.DockState];
			Rectangle area = container.ClientRectangle;
			Size s = c.DisplaySize;
			Rectangle r;
			// The pane is placed beside the strip. With a host area of 0,0,800,600, a left strip
			// whose Right is 24 and a DisplaySize of 200 by 150, it gets 24,0,200,600; with a
			// right strip whose Left is 776, it gets 576,0,200,600.
			if (strip.Edge == DockingState.Left)
				r = new Rectangle(strip.Right, area.Top, s.Width, area.Height);
			else if (strip.Edge == DockingState.Right)
				r = new Rectangle(strip.Left - s.Width, area.Top, s.Width, area.Height);
			else if (strip.Edge == DockingState.Top)
				r = new Rectangle(area.Left, strip.Bottom, area.Width, s.Height);
			else
				r = new Rectangle(area.Left, strip.Top - s.Height, area.Width, s.Height);
			autoHidePane = c.Pane;
			// Without Dock set to None, the Bounds below would be overridden by docking.
			autoHidePane.Dock = DockStyle.None;
			autoHidePane.Bounds = r;
			container.Controls.Add(autoHidePane);
			autoHidePane.BringToFront();
			autoHideActive = autoHideVisible = true;
			layoutTimer.Start();
		}

		internal void HideAutoHide()
		{
			// Works when nothing is slid out, so ShowAutoHide and DetachContent call it without
			// checking.
			if (autoHidePane != null)
				container.Controls.Remove(autoHidePane);
			autoHidePane = null;
			autoHideActive = autoHideVisible = false;
			layoutTimer.Stop();
		}

		private void OnDragMouseMove(object sender, MouseEventArgs e)
		{
			// The caption reports caption coordinates; the drop logic works in screen coordinates.
			dragPoint = ((Control)sender).PointToScreen(e.Location);
			OnCaptionDragged(dropPreview);
		}

		private void OnDragMouseUp(object sender, MouseEventArgs e)
		{
			EndDrag(((Control)sender).PointToScreen(e.Location));
		}

		/// <summary>Ends a caption drag: the content docks at the edge or centre dropped on, or floats outside the host.</summary>
		private void EndDrag(Point screenPoint)
		{
			PaneCaption caption = dragSourceControl as PaneCaption;
			if (!isDragging || caption == null)
				return;
			// All drag state is torn down before the drop is judged, so a refused drop still ends
			// the drag.
			caption.MouseUp -= OnDragMouseUp;
			caption.MouseMove -= OnDragMouseMove;
			dropPreview.Dispose();
			caption.Capture = false;
			caption.Cursor = Cursors.Default;
			isDragging = paneLocked = false;
			dragSourceControl = null;
			Content c = caption.Pane.Selected;
			DockingState state = DropState(screenPoint);
			if (c == null || !CanDockContent(caption, state, c))
				return;
			FloatWindow w = ChangeContentState(c, state);
			// Only a change that makes a window returns one; for a drop at 500,400 with a grab
			// offset of 30,10, the window goes to 470,390.
			if (w != null)
				w.Location = new Point(screenPoint.X - dragOffset.X, screenPoint.Y - dragOffset.Y);
		}

		private DockingState DropState(Point p)
		{
			Rectangle r = GetScreenBounds(container);
			// A drop outside the host's screen bounds floats; Rectangle.Contains excludes the
			// right and bottom edges.
			if (!r.Contains(p))
				return DockingState.Floating;
			// Distances to the left, right, top and bottom edges, in that order.
			int[] d = { p.X - r.Left, r.Right - p.X, p.Y - r.Top, r.Bottom - p.Y };
			int min = Math.Min(Math.Min(d[0], d[1]), Math.Min(d[2], d[3]));
			// Far enough from every edge counts as the centre. For an 800 by 600 host at 0,0, the
			// limit is 150: a drop at 400,300 has its nearest edge at 300 and fills, while a drop
			// at 100,300 has its nearest edge at 100 and returns index 0.
			if (min > Math.Min(r.Width, r.Height) / 4)
				return DockingState.Fill;
			// The nearest edge's index is cast straight to DockingState. On ties, IndexOf takes
			// the first, so left wins over right and top, and right wins over the vertical edges.
			return (DockingState)Array.IndexOf(d, min);
		}
	}
}
