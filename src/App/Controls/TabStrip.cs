/*
 * The strip of tabs a group of pages shows: a TabControl that knows its visual style and, when
 * owner-drawn, paints its tabs with the colours, icons, close buttons and hotkey prefix it is given,
 * the accent of its style on the selected tab and its back colour behind the tabs.
 * Used by TabbedGroupsControl (one per leaf) and by DockLayout.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace App.Controls
{
    public class TabStrip : TabControl
    {
        private const int CloseSize = 14;

        private App.Skins.VisualStyle style;

        private TabPage lastSelected;

        private Size shownItemSize;

        private bool headersHidden;

        public bool ShowCloseButtons;

        public bool ShowDropShadow;

        public HotkeyPrefix HotkeyPrefix = HotkeyPrefix.Show;

        public Color TabBack = SystemColors.Control;

        public Color SelectedBack = SystemColors.Window;

        public Color TabFore = SystemColors.ControlText;

        /// <summary>Owner-drawn only: the band behind the tabs and the outline of each tab.</summary>
        public Color StripBack = SystemColors.Control;

        public Color BorderColor = SystemColors.ControlDark;

        /// <summary>Raised with the strip, the page selected before and the one selected now.</summary>
        public event System.Action<TabStrip, TabPage, TabPage> SelectionChanged;

        /// <summary>Raised when the close button of a tab is clicked.</summary>
        public event System.Action<TabPage> CloseClicked;

        public TabStrip()
        {
        }

        public TabStrip(App.Skins.VisualStyle style)
        {
            this.style = style;
        }

        public App.Skins.VisualStyle Style
        {
            get { return style; }
            set { style = value; Invalidate(); }
        }

        /// <summary>False shrinks the tab headers to nothing, so only the selected page shows.</summary>
        public bool ShowHeaders
        {
            get { return !headersHidden; }
            set
            {
                if (value == headersHidden)
                {
                    headersHidden = !value;
                    Size itemSize = value ? shownItemSize : new Size(0, 1);
                    shownItemSize = ItemSize;
                    SizeMode = value ? TabSizeMode.Normal : TabSizeMode.Fixed;
                    ItemSize = itemSize;
                }
            }
        }

        public Rectangle GetCloseRect(int index)
        {
            Rectangle r = GetTabRect(index);
            return new Rectangle(r.Right - CloseSize, r.Y, CloseSize, r.Height);
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageCollection(this);
        }

        /// <summary>
        /// Mono's TabControl throws when the page it removes holds the focus, so the strip takes
        /// the focus first.
        /// </summary>
        private class PageCollection : ControlCollection
        {
            public PageCollection(TabStrip owner) : base(owner)
            {
            }

            public override void Remove(Control value)
            {
                if (Owner.ContainsFocus)
                {
                    Owner.Focus();
                }
                base.Remove(value);
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            TabPage old = lastSelected;
            lastSelected = SelectedTab;
            base.OnSelectedIndexChanged(e);
            if (SelectionChanged != null && old != lastSelected)
            {
                SelectionChanged(this, old, lastSelected);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; ShowCloseButtons && e.Button == MouseButtons.Left && i < TabCount; i++)
            {
                if (GetCloseRect(i).Contains(e.Location) && CloseClicked != null)
                {
                    CloseClicked(TabPages[i]);
                    return;
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x000F && DrawMode == TabDrawMode.OwnerDrawFixed && TabCount > 0 && ShowHeaders)
            {
                Rectangle last = GetTabRect(TabCount - 1);
                using (Graphics g = CreateGraphics())
                using (Brush b = new SolidBrush(StripBack))
                {
                    g.FillRectangle(b, last.Right + 2, 0, Width - last.Right - 2, last.Bottom);
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabPage page = TabPages[e.Index];
            Rectangle r = GetTabRect(e.Index);
            using (Brush b = new SolidBrush(e.Index == SelectedIndex ? SelectedBack : TabBack))
            {
                e.Graphics.FillRectangle(b, r);
            }
            if (e.Index == SelectedIndex)
            {
                // The selected tab carries the accent of the visual style along its top.
                using (Brush accent = new SolidBrush(new StyleColors(style).ActiveCaption))
                {
                    e.Graphics.FillRectangle(accent, r.X, r.Y, r.Width, 2);
                }
            }
            using (Pen p = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            int x = r.X + 3;
            if (ImageList != null && page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count)
            {
                ImageList.Draw(e.Graphics, x, r.Y + (r.Height - ImageList.ImageSize.Height) / 2, page.ImageIndex);
                x += ImageList.ImageSize.Width + 2;
            }
            TextFormatFlags f = TextFormatFlags.VerticalCenter | (HotkeyPrefix == HotkeyPrefix.None ? TextFormatFlags.NoPrefix : HotkeyPrefix == HotkeyPrefix.Hide ? TextFormatFlags.HidePrefix : 0);
            Rectangle tr = new Rectangle(x, r.Y, r.Right - x - (ShowCloseButtons ? CloseSize : 0), r.Height);
            if (ShowDropShadow)
            {
                TextRenderer.DrawText(e.Graphics, page.Text, Font, new Rectangle(tr.X + 1, tr.Y + 1, tr.Width, tr.Height), Color.Gray, f);
            }
            TextRenderer.DrawText(e.Graphics, page.Text, Font, tr, TabFore, f);
            if (ShowCloseButtons)
            {
                TextRenderer.DrawText(e.Graphics, "x", Font, GetCloseRect(e.Index), TabFore, f | TextFormatFlags.HorizontalCenter);
            }
            base.OnDrawItem(e);
        }
    }
}
