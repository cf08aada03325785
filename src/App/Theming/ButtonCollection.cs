/*
 * The extra buttons of a title bar: a collection that reports its changes to the bar.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace App.Theming
{
	public delegate void CollectionItemHandler(int index, object value);

	/// <summary>One extra title-bar button; Bounds is where the bar last laid it out.</summary>
	public class ButtonItem
	{
		public Image Image { get; set; }
		public string Text { get; set; }
		public Rectangle Bounds { get; internal set; }
	}

	public class ButtonCollection : Collection<ButtonItem>
	{
		public event EventHandler Clearing;
		public event EventHandler Cleared;
		public event CollectionItemHandler Inserted;
		public event CollectionItemHandler Removed;

		protected override void InsertItem(int index, ButtonItem item)
		{
			base.InsertItem(index, item);
			Inserted?.Invoke(index, item);
		}

		protected override void RemoveItem(int index)
		{
			ButtonItem item = this[index];
			base.RemoveItem(index);
			Removed?.Invoke(index, item);
		}

		protected override void SetItem(int index, ButtonItem item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void ClearItems()
		{
			Clearing?.Invoke(this, EventArgs.Empty);
			base.ClearItems();
			Cleared?.Invoke(this, EventArgs.Empty);
		}
	}
}
