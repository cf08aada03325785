/*
 * Pairs each product with its list position, on-screen bounds and a selected flag. ItemLayout
 * keeps these slots in order and updates Count after every change it makes. It clears HoverSlot
 * when that slot is removed. The lookup methods return the first matching slot in list order, or
 * null or -1 when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
// The gallery shows the catalogue's items.
using Product = CatalogItem;

namespace ProductGallery
{
	public class LayoutSlot
	{
		public bool IsSelected;
		public Product Product;
		public int Index;
		public Rectangle Bounds;

		public LayoutSlot(Rectangle rect, Product product, int nIndex)
		{
			Bounds = rect;
			Product = product;
			Index = nIndex;
		}

		public bool Contains(Point pt)
		{
			return Bounds.Contains(pt);
		}
	}

	public class ItemLayout
	{
		/// <summary>
		/// Stays equal to Slots.Count only when slots are changed through this class's methods.
		/// </summary>
		public int Count;
		public List<LayoutSlot> Slots;
		public LayoutSlot HoverSlot;

		public ItemLayout()
		{
			Slots = new List<LayoutSlot>();
		}

		public void ClearItems()
		{
			Slots.Clear();
			HoverSlot = null;
			Count = 0;
		}

		public void RemoveItem(LayoutSlot item)
		{
			Slots.Remove(item);
			if (HoverSlot == item)
				HoverSlot = null;
			Count = Slots.Count;
		}

		public LayoutSlot FindSelectedSlot()
		{
			return Slots.Find(slot => slot.IsSelected);
		}

		public LayoutSlot HitTest(Point pt)
		{
			// When bounds overlap, the earlier slot wins.
			return Slots.Find(slot => slot.Contains(pt));
		}

		public LayoutSlot FindSlot(Product product, int nIndex)
		{
			// Both the product and the index must match, so one product listed twice is told apart
			// by its position.
			return Slots.Find(slot => slot.Product == product && slot.Index == nIndex);
		}

		public int IndexOfProduct(Product product)
		{
			return Slots.FindIndex(slot => slot.Product == product);
		}

		public void AddSlot(Rectangle rect, Product product, int nIndex)
		{
			Slots.Add(new LayoutSlot(rect, product, nIndex));
			Count = Slots.Count;
		}

		public void RemoveAt(int nIndex)
		{
			// An out-of-range index is silently ignored.
			if (nIndex < 0 || nIndex >= Slots.Count)
				return;

			if (HoverSlot == Slots[nIndex])
				HoverSlot = null;
			Slots.RemoveAt(nIndex);
			Count = Slots.Count;
		}
	}
}
