// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// one row of a TreeViewAdv, holding the model object it shows in Tag.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
	public class TreeNodeAdv
	{
		private readonly TreeViewAdv tree;
		private readonly List<TreeNodeAdv> children = new List<TreeNodeAdv>();
		private readonly TreeNodeAdvCollection childrenView;
		private bool loaded;
		private bool isExpanded;

		internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv parent, object tag)
		{
			this.tree = tree;
			Parent = parent;
			Tag = tag;
			childrenView = new TreeNodeAdvCollection(children);
		}

		public object Tag { get; internal set; }

		public TreeNodeAdv Parent { get; private set; }

		internal TreeViewAdv Tree
		{
			get { return tree; }
		}

		/// <summary>The child rows, read from the model the first time they are asked for.</summary>
		public TreeNodeAdvCollection Children
		{
			get
			{
				EnsureLoaded();
				return childrenView;
			}
		}

		internal List<TreeNodeAdv> LoadedChildren
		{
			get { return children; }
		}

		internal bool IsLoaded
		{
			get { return loaded; }
		}

		/// <summary>Position among the parent's children, -1 for the root.</summary>
		public int Index
		{
			get { return Parent == null ? -1 : Parent.children.IndexOf(this); }
		}

		internal int Level
		{
			get { return Parent == null ? -1 : Parent.Level + 1; }
		}

		internal bool IsLeaf
		{
			get { return Parent != null && (tree.Model == null || tree.Model.IsLeaf(tree.GetPath(this))); }
		}

		internal bool IsExpanded
		{
			get { return isExpanded || Parent == null; }
			set
			{
				if (Parent == null || isExpanded == value)
					return;
				isExpanded = value;
				tree.OnLayoutChanged();
			}
		}

		public bool IsSelected
		{
			get { return tree.IsSelected(this); }
		}

		public TreeNodeAdv NextNode
		{
			get
			{
				int i = Index;
				return i >= 0 && i + 1 < Parent.children.Count ? Parent.children[i + 1] : null;
			}
		}

		public TreeNodeAdv PreviousNode
		{
			get
			{
				int i = Index;
				return i > 0 ? Parent.children[i - 1] : null;
			}
		}

		public TreePath GetPath()
		{
			return tree.GetPath(this);
		}

		public void Expand()
		{
			IsExpanded = true;
		}

		public void Expand(bool expand)
		{
			IsExpanded = expand;
		}

		/// <summary>Expands this row and every row below it.</summary>
		public void ExpandAll()
		{
			SetExpandedAll(this, true);
			tree.OnLayoutChanged();
		}

		/// <summary>Collapses this row and every row below it.</summary>
		public void CollapseAll()
		{
			SetExpandedAll(this, false);
			tree.OnLayoutChanged();
		}

		private static void SetExpandedAll(TreeNodeAdv node, bool value)
		{
			if (node.IsLeaf)
				return;
			node.isExpanded = value;
			foreach (TreeNodeAdv child in value ? (IList<TreeNodeAdv>)node.Children : node.children)
				SetExpandedAll(child, value);
		}

		internal void EnsureLoaded()
		{
			if (loaded)
				return;
			loaded = true;
			if (tree.Model == null || (Parent != null && IsLeaf))
				return;
			IEnumerable items = tree.Model.GetChildren(tree.GetPath(this));
			if (items != null)
				foreach (object item in items)
					children.Add(new TreeNodeAdv(tree, this, item));
		}

		/// <summary>Forgets the children, so that they are read again from the model.</summary>
		internal void Unload()
		{
			children.Clear();
			loaded = false;
		}

		internal void SetExpandedSilently(bool value)
		{
			isExpanded = value;
		}

		public override string ToString()
		{
			return Tag != null ? Tag.ToString() : base.ToString();
		}
	}

	/// <summary>The child rows of one <see cref="TreeNodeAdv"/>, read-only to callers.</summary>
	public class TreeNodeAdvCollection : ReadOnlyCollection<TreeNodeAdv>
	{
		internal TreeNodeAdvCollection(List<TreeNodeAdv> list)
			: base(list)
		{
		}
	}
}
