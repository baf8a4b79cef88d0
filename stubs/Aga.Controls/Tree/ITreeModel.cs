// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// the model interface a TreeViewAdv reads its nodes from, and a base class for models.
using System;
using System.Collections;

namespace Aga.Controls.Tree
{
	/// <summary>Gives the children of each path and tells the tree when they change.</summary>
	public interface ITreeModel
	{
		IEnumerable GetChildren(TreePath treePath);
		bool IsLeaf(TreePath treePath);

		event EventHandler<TreeModelEventArgs> NodesChanged;
		event EventHandler<TreeModelEventArgs> NodesInserted;
		event EventHandler<TreeModelEventArgs> NodesRemoved;
		event EventHandler<TreePathEventArgs> StructureChanged;
	}

	/// <summary>
	/// The side of a view that its document calls when model objects change, so that the view
	/// raises the matching <see cref="ITreeModel"/> events for its tree (objects are the
	/// document's own nodes; the view maps them to the tree's tags).
	/// </summary>
	public interface ITreeModelImplementation
	{
		void OnNodesChanged(object obj);
		void OnNodesInserted(int index, object obj);
		void OnNodesRemoved(object obj);
		void OnStructureChanged(object obj);
		void OnStructureChanged(TreePath path);
		void EnsureVisible(object obj);
	}

	/// <summary>A model that only has to give its children; it raises the change events.</summary>
	public abstract class TreeModelBase : ITreeModel
	{
		public abstract IEnumerable GetChildren(TreePath treePath);
		public abstract bool IsLeaf(TreePath treePath);

		public event EventHandler<TreeModelEventArgs> NodesChanged;
#pragma warning disable CS0067 // the program's models of this kind only ever change nodes
		public event EventHandler<TreeModelEventArgs> NodesInserted;
		public event EventHandler<TreeModelEventArgs> NodesRemoved;
		public event EventHandler<TreePathEventArgs> StructureChanged;
#pragma warning restore CS0067

		protected void OnNodesChanged(TreePath parent, params object[] children)
		{
			NodesChanged?.Invoke(this, new TreeModelEventArgs(parent, children));
		}
	}

	/// <summary>A plain node class; the program names it only in a using alias.</summary>
	public class TreeNode
	{
	}
}
