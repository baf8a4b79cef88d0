// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// a custom-drawn, scrollable tree (with optional columns) that shows the nodes an ITreeModel
// gives and follows the model's change events. This part holds the properties, the node
// bookkeeping and the selection; TreeViewAdv.Draw.cs paints, TreeViewAdv.Input.cs handles
// mouse, keyboard, drag and drop.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	public partial class TreeViewAdv : Control
	{
		private ITreeModel model;
		private TreeNodeAdv root;
		private readonly List<TreeNodeAdv> selection = new List<TreeNodeAdv>();
		private readonly List<TreeNodeAdv> rows = new List<TreeNodeAdv>();
		private bool rowsValid;
		private int updateCount;
		private BorderStyle borderStyle = BorderStyle.Fixed3D;
		private bool useColumns;
		private bool showLines = true;
		private bool showPlusMinus = true;
		private int indent = 19;

		public TreeViewAdv()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			NodeControls = new NodeControlCollection(this);
			Columns = new TreeColumnCollection(this);
			root = new TreeNodeAdv(this, null, null);
			InitializeInput();
		}

		#region Properties

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITreeModel Model
		{
			get { return model; }
			set
			{
				if (model == value)
					return;
				EndEditing(false);
				if (model != null)
				{
					model.NodesChanged -= model_NodesChanged;
					model.NodesInserted -= model_NodesInserted;
					model.NodesRemoved -= model_NodesRemoved;
					model.StructureChanged -= model_StructureChanged;
				}
				model = value;
				if (model != null)
				{
					model.NodesChanged += model_NodesChanged;
					model.NodesInserted += model_NodesInserted;
					model.NodesRemoved += model_NodesRemoved;
					model.StructureChanged += model_StructureChanged;
				}
				root = new TreeNodeAdv(this, null, null);
				currentNode = null;
				bool hadSelection = selection.Count > 0;
				selection.Clear();
				FirstVisibleRow = 0;
				OnLayoutChanged();
				if (hadSelection)
					OnSelectionChanged();
			}
		}

		/// <summary>The invisible node above the first level; its children are the model's top objects.</summary>
		[Browsable(false)]
		public TreeNodeAdv Root
		{
			get { return root; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Collection<NodeControl> NodeControls { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Collection<TreeColumn> Columns { get; private set; }

		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; OnLayoutChanged(); }
		}

		/// <summary>Shows the columns' header and lays the node controls out in their ParentColumn.</summary>
		[DefaultValue(false)]
		public bool UseColumns
		{
			get { return useColumns; }
			set { useColumns = value; OnLayoutChanged(); }
		}

		[DefaultValue(true)]
		public bool AllowColumnResize { get; set; } = true;

		[DefaultValue(true)]
		public bool ShowLines
		{
			get { return showLines; }
			set { showLines = value; OnLayoutChanged(); }
		}

		[DefaultValue(true)]
		public bool ShowPlusMinus
		{
			get { return showPlusMinus; }
			set { showPlusMinus = value; OnLayoutChanged(); }
		}

		[DefaultValue(19)]
		public int Indent
		{
			get { return indent; }
			set { indent = value; OnLayoutChanged(); }
		}

		public Color LineColor { get; set; } = SystemColors.ControlDark;

		public GridLineStyle GridLineStyle { get; set; }

		[DefaultValue(false)]
		public bool FullRowSelect { get; set; }

		/// <summary>Draws the selection in the highlight colour also while the tree has no focus.</summary>
		[DefaultValue(false)]
		public bool AlwaysShowSelection { get; set; }

		[DefaultValue(TreeSelectionMode.Single)]
		public TreeSelectionMode SelectionMode { get; set; }

		/// <summary>Shows the text under the mouse as a tool tip.</summary>
		[DefaultValue(false)]
		public bool ShowNodeToolTips { get; set; }

		/// <summary>The designer sets it to null; the tree has no tool tip provider of its own.</summary>
		[DefaultValue(null)]
		public object DefaultToolTipProvider { get; set; }

		/// <summary>Draws the drop mark while something is dragged over the tree.</summary>
		[DefaultValue(true)]
		public bool HighlightDropPosition { get; set; } = true;

		public Color DragDropMarkColor { get; set; } = Color.Black;

		/// <summary>Kept for the designer; the stand-in draws no image of the dragged rows.</summary>
		[DefaultValue(false)]
		public bool DisplayDraggingNodes { get; set; }

		[Browsable(false)]
		public DropPosition DropPosition { get; private set; }

		#endregion

		#region Model events

		private void model_NodesChanged(object sender, TreeModelEventArgs e)
		{
			OnLayoutChanged();
		}

		private void model_NodesInserted(object sender, TreeModelEventArgs e)
		{
			TreeNodeAdv parent = FindLoadedNode(e.Path);
			if (parent != null && parent.IsLoaded)
			{
				List<TreeNodeAdv> children = parent.LoadedChildren;
				for (int i = 0; i < e.Children.Length; i++)
				{
					// A row read from the model after the insertion already shows the object.
					if (children.Any(n => Equals(n.Tag, e.Children[i])))
						continue;
					int index = i < e.Indices.Length ? e.Indices[i] : children.Count;
					children.Insert(Math.Max(0, Math.Min(index, children.Count)), new TreeNodeAdv(this, parent, e.Children[i]));
				}
			}
			OnLayoutChanged();
		}

		private void model_NodesRemoved(object sender, TreeModelEventArgs e)
		{
			TreeNodeAdv parent = FindLoadedNode(e.Path);
			if (parent == null || !parent.IsLoaded)
				return;
			List<TreeNodeAdv> children = parent.LoadedChildren;
			var removed = new List<TreeNodeAdv>();
			if (e.Children.Length > 0)
				removed.AddRange(children.Where(n => e.Children.Contains(n.Tag)));
			else
				removed.AddRange(e.Indices.Where(i => i >= 0 && i < children.Count).Select(i => children[i]));
			foreach (TreeNodeAdv node in removed)
				children.Remove(node);
			bool selectionChanged = selection.RemoveAll(n => removed.Any(r => IsSelfOrAncestor(r, n))) > 0;
			if (currentNode != null && removed.Any(r => IsSelfOrAncestor(r, currentNode)))
				currentNode = null;
			OnLayoutChanged();
			if (selectionChanged)
				OnSelectionChanged();
		}

		private void model_StructureChanged(object sender, TreePathEventArgs e)
		{
			TreeNodeAdv node = FindLoadedNode(e.Path);
			if (node == null)
				return;
			EndEditing(false);
			// The rows below are read again; rows whose objects come back keep their expansion
			// and selection.
			var expanded = new HashSet<object>();
			CollectExpanded(node, expanded);
			var selectedTags = selection.Where(n => IsSelfOrAncestor(node, n) && n != node).Select(n => n.Tag).ToList();
			object currentTag = currentNode != null && IsSelfOrAncestor(node, currentNode) && currentNode != node ? currentNode.Tag : null;
			bool wasLoaded = node.IsLoaded;
			node.Unload();
			if (wasLoaded)
				Reexpand(node, expanded);
			selection.RemoveAll(n => IsSelfOrAncestor(node, n) && n != node);
			var found = new List<TreeNodeAdv>();
			foreach (TreeNodeAdv n in LoadedNodes(node))
			{
				if (selectedTags.Contains(n.Tag))
					found.Add(n);
				if (currentTag != null && Equals(n.Tag, currentTag))
					currentNode = n;
			}
			selection.AddRange(found);
			OnLayoutChanged();
			if (found.Count != selectedTags.Count)
				OnSelectionChanged();
		}

		private static void CollectExpanded(TreeNodeAdv node, HashSet<object> expanded)
		{
			foreach (TreeNodeAdv child in node.LoadedChildren)
			{
				if (child.IsExpanded && child.Tag != null)
					expanded.Add(child.Tag);
				CollectExpanded(child, expanded);
			}
		}

		private static void Reexpand(TreeNodeAdv node, HashSet<object> expanded)
		{
			foreach (TreeNodeAdv child in node.Children)
				if (child.Tag != null && expanded.Contains(child.Tag))
				{
					child.SetExpandedSilently(true);
					Reexpand(child, expanded);
				}
		}

		private static bool IsSelfOrAncestor(TreeNodeAdv ancestor, TreeNodeAdv node)
		{
			for (; node != null; node = node.Parent)
				if (node == ancestor)
					return true;
			return false;
		}

		/// <summary>The row of a path among the rows already read, or null.</summary>
		private TreeNodeAdv FindLoadedNode(TreePath path)
		{
			TreeNodeAdv node = root;
			foreach (object tag in (path ?? TreePath.Empty).FullPath)
			{
				node = node.LoadedChildren.FirstOrDefault(n => Equals(n.Tag, tag));
				if (node == null)
					return null;
			}
			return node;
		}

		private static IEnumerable<TreeNodeAdv> LoadedNodes(TreeNodeAdv node)
		{
			foreach (TreeNodeAdv child in node.LoadedChildren)
			{
				yield return child;
				foreach (TreeNodeAdv n in LoadedNodes(child))
					yield return n;
			}
		}

		#endregion

		#region Nodes

		/// <summary>Every row below the root, depth first, read from the model where needed.</summary>
		[Browsable(false)]
		public IEnumerable<TreeNodeAdv> AllNodes
		{
			get { return Descendants(root); }
		}

		private static IEnumerable<TreeNodeAdv> Descendants(TreeNodeAdv node)
		{
			foreach (TreeNodeAdv child in node.Children.ToArray())
			{
				yield return child;
				foreach (TreeNodeAdv n in Descendants(child))
					yield return n;
			}
		}

		/// <summary>Sets the object the root row stands for; the model is asked for the root's children with the empty path.</summary>
		public void SetRootTag(object tag)
		{
			root.Tag = tag;
			Invalidate();
		}

		public TreePath GetPath(TreeNodeAdv node)
		{
			var tags = new List<object>();
			for (; node != null && node.Parent != null; node = node.Parent)
				tags.Insert(0, node.Tag);
			return tags.Count == 0 ? TreePath.Empty : new TreePath(tags.ToArray());
		}

		/// <summary>The row of a path, reading children from the model as needed; null if there is none.</summary>
		public TreeNodeAdv FindNode(TreePath path)
		{
			TreeNodeAdv node = root;
			foreach (object tag in (path ?? TreePath.Empty).FullPath)
			{
				node = node.Children.FirstOrDefault(n => Equals(n.Tag, tag));
				if (node == null)
					return null;
			}
			return node;
		}

		/// <summary>The first row, depth first, whose Tag is <paramref name="tag"/>; null if there is none.</summary>
		public TreeNodeAdv FindNodeByTag(object tag)
		{
			if (tag == null)
				return null;
			return AllNodes.FirstOrDefault(n => Equals(n.Tag, tag));
		}

		public void ExpandAll()
		{
			root.ExpandAll();
		}

		/// <summary>Expands the row's parents and scrolls until it shows.</summary>
		public void EnsureVisible(TreeNodeAdv node)
		{
			if (node == null || node.Tree != this)
				return;
			bool changed = false;
			for (TreeNodeAdv p = node.Parent; p != null && p.Parent != null; p = p.Parent)
				if (!p.IsExpanded)
				{
					p.SetExpandedSilently(true);
					changed = true;
				}
			if (changed)
				OnLayoutChanged();
			int row = Rows.IndexOf(node);
			if (row < 0)
				return;
			int visible = Math.Max(1, VisibleRowCount);
			if (row < FirstVisibleRow)
				FirstVisibleRow = row;
			else if (row >= FirstVisibleRow + visible)
				FirstVisibleRow = row - visible + 1;
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				OnLayoutChanged();
		}

		/// <summary>The expanded rows in display order.</summary>
		internal List<TreeNodeAdv> Rows
		{
			get
			{
				if (!rowsValid)
				{
					rows.Clear();
					AddRows(root);
					rowsValid = true;
				}
				return rows;
			}
		}

		private void AddRows(TreeNodeAdv node)
		{
			foreach (TreeNodeAdv child in node.Children)
			{
				rows.Add(child);
				if (child.IsExpanded)
					AddRows(child);
			}
		}

		/// <summary>Rows were added, removed, expanded or changed: lay out and paint again.</summary>
		internal void OnLayoutChanged()
		{
			rowsValid = false;
			if (updateCount > 0)
				return;
			UpdateScrollBars();
			Invalidate();
		}

		#endregion

		#region Selection

		public event EventHandler SelectionChanged;

		protected virtual void OnSelectionChanged()
		{
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		[Browsable(false)]
		public ReadOnlyCollection<TreeNodeAdv> SelectedNodes
		{
			get { return selection.AsReadOnly(); }
		}

		/// <summary>The first selected row; setting it selects that row alone (null clears) and shows it.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNodeAdv SelectedNode
		{
			get { return selection.Count > 0 ? selection[0] : null; }
			set
			{
				if (value != null && value.Tree != this)
					value = null;
				if (value != null)
				{
					currentNode = anchorNode = value;
					EnsureVisible(value);
				}
				if (selection.Count == (value == null ? 0 : 1) && (value == null || selection[0] == value))
					return;
				selection.Clear();
				if (value != null)
					selection.Add(value);
				Invalidate();
				OnSelectionChanged();
			}
		}

		/// <summary>The row that has the keyboard focus: the last one clicked or moved to.</summary>
		[Browsable(false)]
		public TreeNodeAdv CurrentNode
		{
			get { return currentNode; }
		}

		internal bool IsSelected(TreeNodeAdv node)
		{
			return selection.Contains(node);
		}

		/// <summary>Selects every row, or in MultiSameParent mode every sibling of the current row.</summary>
		public void SelectAll()
		{
			if (SelectionMode == TreeSelectionMode.Single)
				return;
			IEnumerable<TreeNodeAdv> nodes = SelectionMode == TreeSelectionMode.MultiSameParent
				? (currentNode?.Parent ?? root).Children
				: (IEnumerable<TreeNodeAdv>)Rows;
			SetSelection(nodes.ToList());
		}

		public void ClearSelection()
		{
			SetSelection(new List<TreeNodeAdv>());
		}

		private void SetSelection(List<TreeNodeAdv> nodes)
		{
			if (nodes.SequenceEqual(selection))
				return;
			selection.Clear();
			selection.AddRange(nodes);
			Invalidate();
			OnSelectionChanged();
		}

		/// <summary>
		/// Selects the row reached from the root by a list of child indices, such as "0,2,1"
		/// (first top row, its third child, that one's second child); for scripted tests.
		/// </summary>
		public void TestingMethodSelectNode(string indices)
		{
			TreeNodeAdv node = root;
			foreach (string part in (indices ?? "").Split(new[] { ',', ';', '.', '/', ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int i = int.Parse(part);
				if (i < 0 || i >= node.Children.Count)
					return;
				node = node.Children[i];
			}
			if (node != root)
				SelectedNode = node;
		}

		#endregion

		#region Collections

		private sealed class NodeControlCollection : Collection<NodeControl>
		{
			private readonly TreeViewAdv tree;

			public NodeControlCollection(TreeViewAdv tree)
			{
				this.tree = tree;
			}

			protected override void InsertItem(int index, NodeControl item)
			{
				base.InsertItem(index, item);
				item.Parent = tree;
				tree.OnLayoutChanged();
			}

			protected override void RemoveItem(int index)
			{
				this[index].Parent = null;
				base.RemoveItem(index);
				tree.OnLayoutChanged();
			}
		}

		private sealed class TreeColumnCollection : Collection<TreeColumn>
		{
			private readonly TreeViewAdv tree;

			public TreeColumnCollection(TreeViewAdv tree)
			{
				this.tree = tree;
			}

			protected override void InsertItem(int index, TreeColumn item)
			{
				base.InsertItem(index, item);
				item.Owner = tree;
				tree.OnLayoutChanged();
			}

			protected override void RemoveItem(int index)
			{
				this[index].Owner = null;
				base.RemoveItem(index);
				tree.OnLayoutChanged();
			}
		}

		#endregion
	}
}
