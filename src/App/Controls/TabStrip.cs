/*
 * The strip of tabs a group of pages shows: a TabControl that knows its visual style and, when
 * owner-drawn, paints its tabs with the colours, icons, close buttons and hotkey prefix it is given.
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

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabPage page = TabPages[e.Index];
            Rectangle r = GetTabRect(e.Index);
            using (Brush b = new SolidBrush(e.Index == SelectedIndex ? SelectedBack : TabBack))
            {
                e.Graphics.FillRectangle(b, r);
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
