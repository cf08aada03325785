/*
 * The layout tree of TabbedGroupsControl. A stack lays out its items (leaves and sub-stacks) side by
 * side or one above the other, docked with a splitter between each pair; the last item fills the
 * rest. A leaf is one group of pages: a panel (whose back colour is the group border) holding a
 * TabStrip, plus the pages HideAllPages has taken out of the strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Controls
{
    /// <summary>
    /// A leaf is a panel whose one child is the strip. Settings reach it only through Notify, and
    /// ParentStack is null unless the leaf sits directly inside a TabGroupStack.
    /// </summary>
    public class TabGroupLeaf : Panel
    {
        private TabbedGroupsControl owner;

        private TabStrip tabStrip;

        /// <summary>
        /// Pages taken out of the strip. Pages lists them after the strip's own pages, so together
        /// they make up the whole group.
        /// </summary>
        public readonly List<TabbedPage> HiddenPages = new List<TabbedPage>();

        public TabGroupLeaf(TabbedGroupsControl owner)
        {
            this.owner = owner;
            // When the owner names a strip type, that type is built with its parameterless
            // constructor, so it gets no theme style here and must derive from TabStrip or the
            // cast throws. Notify later assigns the style.
            Type type = owner.OnTabControlType();
            tabStrip = type != null ? (TabStrip)Activator.CreateInstance(type) : new TabStrip(owner.ThemeStyle);
            tabStrip.Dock = DockStyle.Fill;
            tabStrip.AllowDrop = true;
            Controls.Add(tabStrip);
        }

        public TabStrip TabStrip
        {
            get { return tabStrip; }
        }

        public TabGroupStack ParentStack
        {
            get { return Parent as TabGroupStack; }
        }

        /// <summary>The pages of the strip followed by the hidden ones.</summary>
        public List<TabbedPage> Pages
        {
            get
            {
                // A new list is built on each read, so adding to or removing from the result
                // leaves the strip and HiddenPages unchanged. A strip page that is not a
                // TabbedPage makes the cast throw.
                List<TabbedPage> pages = new List<TabbedPage>();
                foreach (TabPage tp in tabStrip.TabPages)
                {
                    pages.Add((TabbedPage)tp);
                }
                pages.AddRange(HiddenPages);
                return pages;
            }
        }

        /// <summary>
        /// Scheme 0 gives WhiteSmoke, 1 gives SteelBlue, and any other value gives LightSteelBlue.
        /// For example, a DarkEnhanced setting casts to 1 and gives SteelBlue, or ControlPaint.Dark
        /// of it when dark is true.
        /// </summary>
        private static Color SchemeColor(int scheme, bool dark)
        {
            Color c = scheme == 0 ? Color.WhiteSmoke : scheme == 1 ? Color.SteelBlue : Color.LightSteelBlue;
            return dark ? ControlPaint.Dark(c) : c;
        }

        /// <summary>Applies the control's appearance settings to this leaf and its strip.</summary>
        public void Notify(TabNotification notification)
        {
            // LayoutChanged and any other code leave the leaf untouched.
            if (notification.Code != TabNotification.NotifyCode.StyleChanged)
            {
                return;
            }
            bool selected = owner.SelectedLeaf == this;
            tabStrip.Style = owner.ThemeStyle;
            // The cast goes by numeric value, so the shape members must keep TabAppearance's
            // order: Normal, Buttons, FlatButtons.
            tabStrip.Appearance = (TabAppearance)owner.Shape;
            // Any non-Standard render style switches to owner drawing, so TabStrip.OnDrawItem
            // paints the tabs with the colours set below.
            tabStrip.DrawMode = owner.RenderStyle == TabRenderStyle.Standard ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed;
            tabStrip.ImageList = owner.ShowTabIcons ? owner.TabImages : null;
            tabStrip.ShowCloseButtons = owner.ShowCloseButtons;
            // Close buttons widen the horizontal padding from 6 to 14. This leaves room for the
            // 14-pixel close box that TabStrip draws at the right end of each tab.
            tabStrip.Padding = new Point(owner.ShowCloseButtons ? 14 : 6, 3);
            tabStrip.ShowDropShadow = owner.ShowDropShadow;
            tabStrip.HotkeyPrefix = owner.HotkeyPrefix;
            // Example: with ShowTabStrip false and ShowSelectedLeaf, only the selected leaf shows
            // headers. HideAll hides them on every leaf unless ShowTabStrip is set.
            tabStrip.ShowHeaders = owner.ShowTabStrip || owner.DisplayMode == TabDisplayMode.ShowAll || (owner.DisplayMode == TabDisplayMode.ShowSelectedLeaf && selected);
            tabStrip.TabFore = owner.TabForeColor;
            tabStrip.StripBack = owner.TabBackColor;
            tabStrip.BorderColor = owner.BorderColor;
            tabStrip.TabBack = SchemeColor((int)owner.TabColors, false);
            // The selected leaf uses the active scheme and other leaves use the soft one. Only the
            // EnhancedDark page style darkens it.
            tabStrip.SelectedBack = SchemeColor((int)(selected ? owner.ActiveTabColors : owner.SoftTabColors), owner.PageRenderStyle == TabRenderStyle.EnhancedDark);
            // The panel colour is the border around the strip. It is GroupColors for unselected
            // leaves; for the selected leaf it is ActiveGroupColors while the owner holds focus,
            // otherwise SoftGroupColors.
            BackColor = SchemeColor((int)(!selected ? owner.GroupColors : owner.ContainsFocus ? owner.ActiveGroupColors : owner.SoftGroupColors), false);
            // The numeric value of the group style becomes padding on every side, which is how
            // wide the coloured border shows.
            Padding = new Padding((int)owner.GroupRenderStyle);
            // Passing true repaints the strip as well as the panel.
            Invalidate(true);
        }
    }

    public class TabGroupStack : Panel
    {
        private TabbedGroupsControl owner;

        /// <summary>
        /// True lays items side by side and sizes them by width; false stacks them and sizes them
        /// by height. A change only takes effect at the next Reflow.
        /// </summary>
        public bool Horizontal;

        /// <summary>The leaves and sub-stacks, left to right or top to bottom.</summary>
        public readonly List<Control> Items = new List<Control>();

        public event Action<TabNotification.NotifyCode> StackNotify;

        public TabGroupStack(TabbedGroupsControl owner, bool horizontal)
        {
            this.owner = owner;
            Horizontal = horizontal;
        }

        public TabGroupStack ParentStack
        {
            get { return Parent as TabGroupStack; }
        }

        public int Extent
        {
            get { return Horizontal ? ClientSize.Width : ClientSize.Height; }
        }

        public int GetSize(Control c)
        {
            return Horizontal ? c.Width : c.Height;
        }

        /// <summary>
        /// Sizes are clamped to at least one pixel, so 0 or -5 becomes 1.
        /// </summary>
        public void SetSize(Control c, int size)
        {
            if (Horizontal)
            {
                c.Width = Math.Max(size, 1);
            }
            else
            {
                c.Height = Math.Max(size, 1);
            }
        }

        /// <summary>Docks the items in order, a splitter after each but the last, which fills.</summary>
        public void Reflow()
        {
            SuspendLayout();
            // The children are copied first because Controls cannot change while it is being
            // enumerated. Items survive the Clear, while the old splitters are disposed and
            // rebuilt.
            List<Control> old = new List<Control>();
            foreach (Control c in Controls)
            {
                old.Add(c);
            }
            Controls.Clear();
            foreach (Control c in old)
            {
                if (c is GroupSplitter)
                {
                    c.Dispose();
                }
            }
            // WinForms docks children from the highest index down, so adding the last item first
            // puts the filling item at index 0, where it takes what is left. With three items the
            // order becomes Items[0], splitter, Items[1], splitter, Items[2].
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (i < Items.Count - 1)
                {
                    Controls.Add(new GroupSplitter(this));
                }
                Items[i].Dock = i == Items.Count - 1 ? DockStyle.Fill : (Horizontal ? DockStyle.Left : DockStyle.Top);
                Controls.Add(Items[i]);
            }
            // Layout runs once, after all children are in place.
            ResumeLayout(true);
            OnStackNotify(TabNotification.NotifyCode.LayoutChanged);
        }

        /// <summary>Gives every item the same share of the stack.</summary>
        public void Rebalance()
        {
            // Three pixels are set aside for each splitter. Example: Extent 300 with 3 items gives
            // (300-6)/3 = 98, and the last item fills the remaining 98. With no items, Max avoids
            // dividing by zero and the loop does not run.
            int share = (Extent - 3 * (Items.Count - 1)) / Math.Max(Items.Count, 1);
            // The last item is skipped because it fills. A share of zero or less leaves every size
            // as it was.
            for (int i = 0; i < Items.Count - 1 && share > 0; i++)
            {
                SetSize(Items[i], share);
            }
            PerformLayout();
            OnStackNotify(TabNotification.NotifyCode.LayoutChanged);
        }

        public void OnStackNotify(TabNotification.NotifyCode code)
        {
            if (StackNotify != null)
            {
                StackNotify(code);
            }
        }

        /// <summary>The splitter between two items. A drag starts only when the control allows the resize.</summary>
        private class GroupSplitter : Splitter
        {
            private TabGroupStack stack;

            public GroupSplitter(TabGroupStack stack)
            {
                this.stack = stack;
                Dock = stack.Horizontal ? DockStyle.Left : DockStyle.Top;
                // MinSize limits the item before the splitter and MinExtra limits the space after
                // it. Both use the owner's minimum group size, with a floor of 1.
                MinSize = MinExtra = Math.Max(1, stack.Horizontal ? stack.owner.MinGroupWidth : stack.owner.MinGroupHeight);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                // ActiveStack is set before BeginResize so the owner knows which stack the resize
                // concerns.
                stack.owner.ActiveStack = stack;
                stack.owner.BeginResize();
                // The base handler, which starts the drag, runs only if the owner entered the
                // resizing state. This lets the owner refuse the resize.
                if (stack.owner.Resizing)
                {
                    base.OnMouseDown(e);
                }
            }

            protected override void OnSplitterMoved(SplitterEventArgs e)
            {
                // EndResize runs after the base has raised SplitterMoved to its handlers.
                base.OnSplitterMoved(e);
                stack.owner.EndResize();
            }
        }
    }
}
