/*
 * Defines a serializable table-of-contents tree in which each TocNode carries a title, url,
 * keyword and comment plus a Children collection. TocNodeCollection sets the Parent of every node
 * it adds or inserts to its ownerNode, so links run upward as well as downward. Parent is excluded
 * from XML, so serialization writes only the downward links. StringCollection2 is a typed string
 * list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ChmExport.Model
{
    [Serializable]
	public class TocNode
	{
		private bool isVisible;
		private string title;
		private TocNode parent;
		private string url;
		private string keyword;
		private string comment;
		private TocNodeCollection children;
		public TocNode()
		{
			this.Children = new TocNodeCollection();
		}
		public bool IsVisible
		{
			get
			{
				return this.isVisible;
			}
			set
			{
				this.isVisible = value;
			}
		}
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}
		/// <summary>
		/// XmlIgnore keeps the child-to-parent link out of XML, which would otherwise form a cycle;
		/// after deserialization the Children collection's Add restores it.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public virtual TocNode Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}
		[Browsable(false)]
		public int ChildCount
		{
			get
			{
				return this.children != null ? this.children.Count : 0;
			}
		}
		/// <summary>
		/// The number of Parent links up to the root, which has depth 0.
		/// </summary>
		[Browsable(false)]
		public int Depth
		{
			get
			{
				return this.parent != null ? this.parent.Depth + 1 : 0;
			}
		}
		public string Url
		{
			get
			{
				return this.url;
			}
			set
			{
				this.url = value;
			}
		}
		public string Keyword
		{
			get
			{
				return this.keyword;
			}
			set
			{
				this.keyword = value;
			}
		}
		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.comment = value;
			}
		}
		[Browsable(false), XmlArray, XmlArrayItem(typeof(TocNode), ElementName = "Node")]
		public TocNodeCollection Children
		{
			get
			{
				return this.children;
			}
			set
			{
				this.children = value;
				// A collection handed in adopts its nodes.
				if (value == null) return;
				value.ownerNode = this;
				foreach (TocNode node in value) node.Parent = this;
			}
		}
		/// <summary>
		/// Nodes display as their Url, which is null when it has not been set.
		/// </summary>
		public override string ToString()
		{
			return this.url;
		}
	}
	[Serializable]
	public class TocNodeCollection : System.Collections.CollectionBase
	{
		public TocNode this[int index]
		{
			get
			{
				return (TocNode)base.List[index];
			}
		}

		/// <summary>
		/// Reads InnerList[0], which throws ArgumentOutOfRangeException on an empty collection.
		/// </summary>
		public TocNode FirstNode
		{
			get
			{
				return (TocNode)base.InnerList[0];
			}
		}
        /// <summary>
        /// When ownerNode is null, added and inserted nodes get a null Parent.
        /// </summary>
        internal TocNode ownerNode;
		/// <summary>
		/// Parent is assigned before the node is added; the return value is the node's index.
		/// </summary>
		public int Add(TocNode node)
		{
			node.Parent = this.ownerNode;
			return List.Add(node);
		}
		public void Remove(TocNode node)
		{
			base.List.Remove(node);
		}
		public int IndexOf(TocNode node)
		{
			return List.IndexOf(node);
		}
		public bool Contains(TocNode node)
		{
			return base.List.Contains(node);
		}
		public void Insert(int index, TocNode node)
		{
			node.Parent = this.ownerNode;
			base.List.Insert(index, node);
		}
		/// <summary>
		/// Adds every node of the given collection to this one, which makes ownerNode their Parent;
		/// they also stay in the given collection.
		/// </summary>
		internal void AppendAll(TocNodeCollection nodes)
		{
			int i = 0;
			int count = nodes.Count;
			while (i < count)
			{
				TocNode node = nodes[i];
				this.Add(node);
				i++;
			}
		}
	}
    /// <summary>
    /// Duplicates are allowed, and Remove removes only the first matching entry.
    /// </summary>
    [Serializable]
	public class StringCollection2 : System.Collections.CollectionBase
	{
		public string this[int index]
		{
			get
			{
				return (string)base.List[index];
			}
		}
		public int Add(string item)
		{
			return base.List.Add(item);
		}
		public void Remove(string item)
		{
			base.List.Remove(item);
		}
		public bool Contains(string item)
		{
			return base.List.Contains(item);
		}
	}
}
