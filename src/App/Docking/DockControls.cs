/*
 * The controls DockLayout builds from: zones at the host's edges, captioned panes in them, the
 * caption (PaneCaption), the floating window, the auto-hide strips, the pane tab strip and the colours of
 * each visual style. The layout logic itself lives in DockLayout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Controls;
using App.Skins;

namespace App.Docking
{
	/// <summary>A zone: a panel docked at one edge (or filling) of the host, holding panes one after another.</summary>
	public class DockZone : Panel
	{
		public readonly DockingState State;
		public readonly List<DockNode> Panes = new List<DockNode>();
		internal Splitter Splitter;

		public DockZone(DockingState state)
		{
			State = state;
		}
	}

	/// <summary>A pane: a caption over one content, or over several contents in tabs.</summary>
	public class DockNode : Panel
	{
		public readonly List<Content> Contents = new List<Content>();
		/// <summary>
		/// The constructor creates the caption but does not add it to the pane's controls.
		/// </summary>
		public readonly PaneCaption Caption;
		public Content Selected;
		internal TabStrip Strip;
		internal DockZone Zone;
		/// <summary>
		/// FloatWindow's constructor sets Window when the pane floats.
		/// </summary>
		internal FloatWindow Window;
		/// <summary>
		/// Restore runs on a caption double-click and ShowContextMenu runs on a right press; either
		/// may be null, which disables that action.
		/// </summary>
		internal EventHandler Restore;
		internal ContextMenuCallback ShowContextMenu;

		public DockNode(DockLayout layout)
		{
			Caption = new PaneCaption(this, layout);
			Dock = DockStyle.Fill;
		}
	}

	/// <summary>The caption of a pane: title, close and pin buttons; drag, double-click and right-click source.</summary>
	public class PaneCaption : Control
	{
		public readonly DockNode Pane;
		public readonly Button CloseButton = new Button();
		public readonly Button PinButton = new Button();
		/// <summary>
		/// An empty GradientColor makes OnPaint fill with plain BackColor.
		/// </summary>
		internal Color GradientColor, BorderColor;
		private readonly DockLayout layout;
		/// <summary>
		/// Set on a left press, and cleared once a drag starts or the button is released.
		/// </summary>
		private Point? dragStart;

		public PaneCaption(DockNode pane, DockLayout layout)
		{
			Pane = pane;
			this.layout = layout;
			Dock = DockStyle.Top;
			Height = 20;
			// ResizeRedraw repaints the whole gradient after a resize instead of only the newly
			// exposed part.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			// Both buttons dock right. Because docking runs from the last child added, PinButton
			// ends up at the far right with CloseButton to its left, 40 pixels in all.
			foreach (Button b in new Button[] { CloseButton, PinButton })
			{
				b.Dock = DockStyle.Right;
				b.Width = 20;
				b.FlatStyle = FlatStyle.Flat;
				b.FlatAppearance.BorderSize = 0;
				b.Padding = Padding.Empty;
				b.Font = new Font(FontFamily.GenericSansSerif, 7f);
				Controls.Add(b);
			}
			CloseButton.Text = "x";
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// LinearGradientBrush throws on an empty rectangle, so the fill is skipped while the
			// caption has no size. The zero angle runs the gradient left to right.
			if (Width > 0 && Height > 0)
				using (Brush b = new LinearGradientBrush(ClientRectangle, BackColor, GradientColor.IsEmpty ? BackColor : GradientColor, 0f))
					e.Graphics.FillRectangle(b, ClientRectangle);
			using (Pen pen = new Pen(BorderColor))
				e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			// The title starts 4 pixels in and ends 40 pixels short of the right edge, clear of
			// the two buttons. Longer titles get an ellipsis.
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 44, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Any button press activates the pane before the code decides between a drag and a
			// menu.
			layout.OnPaneActivated(Pane);
			if (e.Button == MouseButtons.Left)
				dragStart = e.Location;
			else if (e.Button == MouseButtons.Right && Pane.ShowContextMenu != null)
				Pane.ShowContextMenu(this, PointToScreen(e.Location));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// A drag starts only after the pointer moves beyond the system drag size on either
			// axis. Example: with a 4-by-4 drag size, a 5-pixel horizontal move starts it.
			// dragStart is cleared first so one press starts at most one drag, and BeginDrag gets
			// the original press point.
			if (dragStart.HasValue && e.Button == MouseButtons.Left && (Math.Abs(e.X - dragStart.Value.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - dragStart.Value.Y) > SystemInformation.DragSize.Height))
			{
				Point start = dragStart.Value;
				dragStart = null;
				layout.BeginDrag(this, start);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// A press released without enough movement never starts a drag.
			dragStart = null;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (Pane.Restore != null)
				Pane.Restore(Pane, e);
		}
	}

	/// <summary>A top-level window holding one floating pane.</summary>
	public class FloatWindow : Form
	{
		public readonly DockNode Pane;
		private readonly DockLayout layout;

		public FloatWindow(DockLayout layout, DockNode pane)
		{
			this.layout = layout;
			Pane = pane;
			// The pane keeps a back reference to the window that hosts it.
			pane.Window = this;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			// Manual placement makes the window open at whatever Location is set before it is
			// shown.
			StartPosition = FormStartPosition.Manual;
			Controls.Add(pane);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			layout.OnFloatWindowClosing(this, e);
		}

		protected override void OnResizeEnd(EventArgs e)
		{
			base.OnResizeEnd(e);
			layout.OnResizeEnd(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			layout.OnFloatWindowClosed(this);
		}
	}

	/// <summary>The strip at one edge of the host with a button for each auto-hidden content.</summary>
	public class AutoHideStrip : FlowLayoutPanel
	{
		public readonly DockingState Edge;

		public AutoHideStrip(DockingState edge)
		{
			Edge = edge;
			Visible = false;
			WrapContents = false;
			Size = new Size(24, 24);
			// The edge is matched to DockStyle by name, so Left, Right, Top, Bottom and Fill work,
			// while Floating makes Enum.Parse throw.
			Dock = (DockStyle)Enum.Parse(typeof(DockStyle), edge.ToString());
			FlowDirection = Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
		}

		private bool Vertical
		{
			get { return Edge == DockingState.Left || Edge == DockingState.Right; }
		}

		public Button Add(Content c)
		{
			Button b = new Button();
			// On side strips the button has no text of its own. Its Paint handler draws the title
			// turned 90 degrees, starting 3 pixels in from the right edge and 4 down, so it reads
			// top to bottom.
			b.Text = Vertical ? "" : c.Title;
			if (Vertical)
				b.Paint += delegate (object sender, PaintEventArgs e)
				{
					e.Graphics.TranslateTransform(b.Width - 3, 4);
					e.Graphics.RotateTransform(90);
					using (Brush brush = new SolidBrush(b.ForeColor))
						e.Graphics.DrawString(c.Title, b.Font, brush, 0, 0);
				};
			// The content in Tag is what Find compares by reference.
			b.Tag = c;
			b.Size = Vertical ? new Size(22, 80) : new Size(80, 22);
			b.Margin = Padding.Empty;
			Controls.Add(b);
			return b;
		}

		/// <summary>
		/// Searches the buttons in order and returns null when no button belongs to the content.
		/// </summary>
		public Button Find(Content c)
		{
			foreach (Control b in Controls)
				if (b.Tag == c)
					return (Button)b;
			return null;
		}
	}
}

namespace App.Controls
{
	/// <summary>The tabs under a docked pane holding several contents.</summary>
	public class PaneStrip : TabStrip
	{
		public PaneStrip(VisualStyle style) : base(style)
		{
			Alignment = TabAlignment.Bottom;
		}
	}

	/// <summary>The colours of a visual style for captions, text, tabs and borders.</summary>
	public class StyleColors
	{
		public readonly Color ActiveCaption, InactiveCaption, Gradient, ActiveText, InactiveText, TabBack, Border;

		public StyleColors(VisualStyle style)
		{
			switch (style)
			{
				case VisualStyle.Office2007Blue:
					ActiveCaption = Color.FromArgb(255, 213, 140); InactiveCaption = Color.FromArgb(191, 219, 255); Gradient = Color.FromArgb(227, 239, 255); Border = Color.FromArgb(101, 147, 207);
					break;
				case VisualStyle.Office2007Black:
					ActiveCaption = Color.FromArgb(255, 213, 140); InactiveCaption = Color.FromArgb(83, 83, 83); Gradient = Color.FromArgb(150, 150, 150); Border = Color.FromArgb(76, 83, 92);
					break;
				case VisualStyle.Office2007Silver:
					ActiveCaption = Color.FromArgb(255, 213, 140); InactiveCaption = Color.FromArgb(208, 212, 221); Gradient = Color.FromArgb(235, 238, 250); Border = Color.FromArgb(111, 112, 116);
					break;
				case VisualStyle.MediaPlayerBlue:
					ActiveCaption = Color.FromArgb(93, 140, 201); InactiveCaption = Color.FromArgb(48, 66, 94); Gradient = Color.FromArgb(21, 32, 48); Border = Color.Black;
					break;
				case VisualStyle.MediaPlayerOrange:
					ActiveCaption = Color.FromArgb(255, 160, 40); InactiveCaption = Color.FromArgb(94, 66, 48); Gradient = Color.FromArgb(48, 32, 21); Border = Color.Black;
					break;
				case VisualStyle.MediaPlayerPurple:
					ActiveCaption = Color.FromArgb(160, 110, 210); InactiveCaption = Color.FromArgb(75, 55, 94); Gradient = Color.FromArgb(40, 28, 48); Border = Color.Black;
					break;
				// Any style without a case of its own uses the system colours.
				default:
					ActiveCaption = SystemColors.ActiveCaption; InactiveCaption = SystemColors.InactiveCaption; Gradient = SystemColors.Control; Border = SystemColors.ControlDark;
					break;
			}
			// Darkness is judged by the inactive caption's HSL lightness. For example, 48,66,94
			// gives (94+48)/2/255 ≈ 0.28, so white inactive text on that colour, while 191,219,255
			// gives about 0.88, so black text on SystemColors.Control.
			bool dark = InactiveCaption.GetBrightness() < 0.5f;
			// Active caption text is black in every style.
			ActiveText = Color.Black;
			InactiveText = dark ? Color.White : Color.Black;
			TabBack = dark ? InactiveCaption : SystemColors.Control;
		}
	}
}
