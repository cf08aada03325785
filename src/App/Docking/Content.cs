/*
 * The dockable item of DockLayout and the small types around it: where a content docks, the
 * factory that makes contents, the collection that holds them, and the change arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Docking;

namespace App.Docking
{
	/// <summary>Where a content docks: an edge of the host, the filling centre, or its own window.</summary>
	public enum DockingState
	{
		Left,
		Right,
		Top,
		Bottom,
		Fill,
		Floating
	}

	/// <summary>A control shown by DockLayout under a title; FindContent finds it by UniqueName.</summary>
	public class Content
	{
		public enum ContentState
		{
			Hidden,
			Docked,
			AutoHide,
			Floating
		}

		public Control Control;
		public string Title;
		public string UniqueName;
		public Image Image;
		/// <summary>Width used when docked left or right, height when docked top or bottom; size when floating.</summary>
		public Size DisplaySize;
		/// <summary>The edge (or Fill) the content docks at when it is not floating.</summary>
		public DockingState DockState;
		public ContentState State;
		public bool CloseOnHide;
		internal DockNode Pane;

		public bool Visible
		{
			get { return State != ContentState.Hidden; }
		}
	}

	/// <summary>Makes the contents that DockLayout.Contents.Add creates; override to make a subclass.</summary>
	public class ContentFactory
	{
		public virtual Content CreateContent()
		{
			return new Content();
		}
	}

	/// <summary>A place in a zone: the zone and the index of a pane in it.</summary>
	public struct Anchor
	{
		public DockZone Zone;
		public int Index;

		public Anchor(DockZone zone, int index)
		{
			Zone = zone;
			Index = index;
		}
	}

	/// <summary>Asks for the context menu of a pane caption at a screen point.</summary>
	public delegate void ContextMenuCallback(PaneCaption caption, Point screenPoint);

	/// <summary>Caption colours of the panes; Changed tells the layout to repaint them.</summary>
	public class CaptionAppearance
	{
		private Color activeCaptionColor = SystemColors.ActiveCaption;
		private Color inactiveCaptionColor = SystemColors.InactiveCaption;

		public event EventHandler Changed;

		public Color ActiveCaptionColor
		{
			get { return activeCaptionColor; }
			set { activeCaptionColor = value; OnChanged(); }
		}

		public Color InactiveCaptionColor
		{
			get { return inactiveCaptionColor; }
			set { inactiveCaptionColor = value; OnChanged(); }
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}

namespace App.Theming
{
	/// <summary>The contents of a DockLayout; adding or removing one tells the layout.</summary>
	public class ContentCollection : System.Collections.ObjectModel.Collection<Content>
	{
		private readonly DockLayout layout;

		public ContentCollection(DockLayout layout)
		{
			this.layout = layout;
		}

		/// <summary>Makes a content through the layout's ContentFactory, fills it and adds it.</summary>
		public Content Add(Control control, string title)
		{
			Content c = layout.ContentFactory != null ? layout.ContentFactory.CreateContent() : new Content();
			c.Control = control;
			c.Title = title;
			c.UniqueName = title;
			c.DisplaySize = layout.DefaultSize;
			Add(c);
			return c;
		}

		protected override void InsertItem(int index, Content item)
		{
			base.InsertItem(index, item);
			layout.OnContentAdded(item);
		}

		protected override void RemoveItem(int index)
		{
			Content c = this[index];
			layout.DetachContent(c);
			c.State = Content.ContentState.Hidden;
			base.RemoveItem(index);
			layout.OnContentRemoved(c);
		}

		protected override void SetItem(int index, Content item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void ClearItems()
		{
			while (Count > 0)
				RemoveItem(0);
		}
	}

	/// <summary>What made the theme change: the system settings or the appearance settings.</summary>
	public enum EventSource
	{
		System,
		Appearance
	}
}

namespace App.Skins
{
	/// <summary>An old and a new value of whatever changed.</summary>
	public class PairEventArgs : EventArgs
	{
		public readonly object OldValue;
		public readonly object NewValue;

		public PairEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}
	}
}
