/*
 * The small types NodeTreeView and TreeNodeItem use: the node collection, the setting enums,
 * the hit-test result, and the node event delegates with their arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace App.Controls
{
	/// <summary>
	/// An ordered list of nodes. A list owned by a node or a view keeps the parent, sibling and
	/// view links of its nodes and tells the view to lay out again; a list without owners
	/// (selectedSet) only holds nodes.
	/// </summary>
	public class NodeCollection : IEnumerable<TreeNodeItem>
	{
		private readonly List<TreeNodeItem> list = new List<TreeNodeItem>();
		private readonly TreeNodeItem owner;
		private readonly NodeTreeView view;
		private readonly bool isTree;

		public NodeCollection()
		{
		}

		public NodeCollection(TreeNodeItem owner, NodeTreeView view)
		{
			this.owner = owner;
			this.view = view;
			isTree = true;
		}

		internal NodeTreeView View { get { return owner != null ? owner.Host : view; } }

		public int Count { get { return list.Count; } }

		public TreeNodeItem this[int index] { get { return list[index]; } }

		public int IndexOf(TreeNodeItem node) { return list.IndexOf(node); }

		public bool Contains(TreeNodeItem node) { return list.Contains(node); }

		public TreeNodeItem Add(string text) { return Add(new TreeNodeItem(text)); }

		public TreeNodeItem Add(TreeNodeItem node) { Insert(list.Count, node); return node; }

		public void Insert(int index, TreeNodeItem node)
		{
			if (node == null)
				throw new ArgumentNullException("node");
			if (!isTree) { list.Insert(index, node); return; }
			for (TreeNodeItem p = owner; p != null; p = p.ParentNode)
				if (p == node)
					throw new ArgumentException("A node cannot be added below itself.");
			if (node.Collection != null)
				node.Collection.Detach(node);
			list.Insert(Math.Min(index, list.Count), node);
			node.AttachTo(owner, this, View);
			Changed(true);
		}

		public void Remove(TreeNodeItem node)
		{
			if (!isTree) { list.Remove(node); return; }
			if (!list.Contains(node))
				return;
			NodeTreeView v = View;
			Detach(node);
			if (v != null)
				v.RaiseNodeRemoved(node);
		}

		public void Clear()
		{
			if (!isTree) { list.Clear(); return; }
			while (list.Count > 0)
				Remove(list[list.Count - 1]);
		}

		internal void Detach(TreeNodeItem node)
		{
			list.Remove(node);
			node.AttachTo(null, null, null);
			Changed(true);
		}

		/// <summary>Moves a node of this list to a new index and raises NodeMoved.</summary>
		internal void Move(TreeNodeItem node, int index)
		{
			if (index < 0 || index >= list.Count || list.IndexOf(node) == index)
				return;
			list.Remove(node);
			list.Insert(index, node);
			Changed(false);
			if (View != null)
				View.RaiseNodeMoved(node);
		}

		internal void Sort(Comparison<TreeNodeItem> comparison)
		{
			TreeNodeItem[] sorted = list.OrderBy(n => n, Comparer<TreeNodeItem>.Create(comparison)).ToArray();
			list.Clear();
			list.AddRange(sorted);
			Changed(false);
		}

		private void Changed(bool countChanged)
		{
			NodeTreeView v = View;
			if (v != null && (owner == null || !owner.IsUpdating))
				v.NodesChanged(countChanged);
		}

		public IEnumerator<TreeNodeItem> GetEnumerator() { return list.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	public enum BorderKind { None, Plain, Sunken, Theme }

	/// <summary>The gap between the border and the drawing inside it.</summary>
	public class BorderInset
	{
		private int left, top, right, bottom;
		internal NodeTreeView Owner;

		[DefaultValue(0)] public int Left { get { return left; } set { left = value; Changed(); } }
		[DefaultValue(0)] public int Top { get { return top; } set { top = value; Changed(); } }
		[DefaultValue(0)] public int Right { get { return right; } set { right = value; Changed(); } }
		[DefaultValue(0)] public int Bottom { get { return bottom; } set { bottom = value; Changed(); } }

		private void Changed()
		{
			if (Owner != null)
				Owner.BorderSettingChanged();
		}
	}

	public enum DrawStyle { Plain, Themed }

	public enum LineVisibilityMode { Nowhere, Everywhere, OnlyBelowRoot }

	/// <summary>The check boxes of the whole view.</summary>
	public enum CheckAppearance { None, CheckBox, TriStateCheckBox }

	/// <summary>The check box of one node; Inherit takes the view's CheckStyle.</summary>
	public enum NodeCheckBoxStyle { Inherit, None, CheckBox, TriStateCheckBox }

	public enum NodeCheckState { Unchecked, Checked, Indeterminate }

	public enum ClickAction { None, Expand, Collapse, Toggle }

	public enum GroupBorderMode { None, Bottom, AllEdges }

	/// <summary>How group headers are coloured: by the view's Group* colours or by the node's own.</summary>
	public enum GroupColorSource { ControlProperties, NodeProperties }

	public enum ScrollUnit { Node, Pixel }

	public enum ScrollBarVisibility { Never, Always, WhenNeeded }

	/// <summary>Group draws the root nodes as group headers.</summary>
	public enum NodeViewMode { Default, Group }

	/// <summary>The selection mode of the view.</summary>
	public enum TreeSelectionMode { Single, Multiple }

	/// <summary>A tile of the 13x13 indicator strip (its index); None draws no indicator.</summary>
	public enum NodeIndicator { None = -1 }

	public enum GradientDirection { }

	public enum GradientColorMode { }

	public enum IndicatorMode { }

	public enum LineStyle { }

	public class ViewStateCache
	{
	}

	/// <summary>Images that a node picks by NodeImageIndex and SelectedImageIndex.</summary>
	public class ImageSource
	{
		public ImageList Images { get; set; }
	}

	/// <summary>What lies under a point of the view.</summary>
	public class HitTestInfo
	{
		public enum Part { None, Row, Box, Check, Text }

		public TreeNodeItem Node;
		public Part Area;
	}

	public class NodeEventArgs : CancelEventArgs
	{
		public NodeEventArgs(TreeNodeItem node) { Node = node; }
		public TreeNodeItem Node { get; private set; }
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
	public delegate void NodeExpandingEventHandler(object sender, NodeEventArgs e);
	public delegate void NodeActionEventHandler(object sender, NodeEventArgs e);

	/// <summary>A dragged node and the node under the mouse; Effect None refuses the drop.</summary>
	public class NodeDragDropEventArgs : EventArgs
	{
		public NodeDragDropEventArgs(TreeNodeItem node, TreeNodeItem target, DragDropEffects effect) { Node = node; Target = target; Effect = effect; }
		public TreeNodeItem Node { get; private set; }
		public TreeNodeItem Target { get; private set; }
		public DragDropEffects Effect { get; set; }
	}

	public delegate void NodeDragDropEventHandler(object sender, NodeDragDropEventArgs e);

	/// <summary>The label typed for a node; CancelEdit rejects it.</summary>
	public class NodeLabelEditEventArgs : EventArgs
	{
		public NodeLabelEditEventArgs(TreeNodeItem node, string label) { Node = node; Label = label; }
		public TreeNodeItem Node { get; private set; }
		public string Label { get; private set; }
		public bool CancelEdit { get; set; }
	}

	public delegate void NodeLabelEditEventHandler(object sender, NodeLabelEditEventArgs e);

	public partial class NodeTreeView
	{
		/// <summary>Handles NodeSelected; the string it returns is what OnNodeSelected returns.</summary>
		public delegate string NodeSelectedHandler(object sender, EventArgs e);
	}

	public partial class TreeNodeItem
	{
		public enum NodeChangeKind { Text, Image, Font, ForeColor, BackColor, Tag, Check, Layout, Visible, Expand }
	}
}

namespace Ui.Controls
{
	public class ControlPainter
	{
	}
}
