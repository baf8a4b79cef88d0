// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// a path of model objects from the (invisible) root down to one node, and the event data
// that a tree model sends when its nodes change.
using System;
using System.Linq;

namespace Aga.Controls.Tree
{
	/// <summary>The model objects from the first level below the root down to one node.</summary>
	public class TreePath
	{
		/// <summary>The path of the root itself.</summary>
		public static readonly TreePath Empty = new TreePath();

		private readonly object[] fullPath;

		public TreePath()
		{
			fullPath = new object[0];
		}

		public TreePath(object[] path)
		{
			fullPath = path ?? new object[0];
		}

		public object[] FullPath
		{
			get { return fullPath; }
		}

		/// <summary>The object at the end of the path, or null for the root.</summary>
		public object LastNode
		{
			get { return fullPath.Length > 0 ? fullPath[fullPath.Length - 1] : null; }
		}

		public int Length
		{
			get { return fullPath.Length; }
		}

		public object this[int index]
		{
			get { return fullPath[index]; }
		}

		/// <summary>The path one level deeper, ending in <paramref name="node"/>.</summary>
		public static TreePath operator +(TreePath path, object node)
		{
			return new TreePath((path ?? Empty).fullPath.Concat(new[] { node }).ToArray());
		}
	}

	public class TreePathEventArgs : EventArgs
	{
		private readonly TreePath path;

		public TreePathEventArgs()
		{
			path = TreePath.Empty;
		}

		public TreePathEventArgs(TreePath path)
		{
			this.path = path ?? TreePath.Empty;
		}

		public TreePath Path
		{
			get { return path; }
		}
	}

	/// <summary>Nodes below the parent at <see cref="TreePathEventArgs.Path"/> that were changed, inserted or removed.</summary>
	public class TreeModelEventArgs : TreePathEventArgs
	{
		private readonly object[] children;
		private readonly int[] indices;

		public TreeModelEventArgs(TreePath parent, object[] children)
			: this(parent, null, children)
		{
		}

		public TreeModelEventArgs(TreePath parent, int[] indices, object[] children)
			: base(parent)
		{
			this.indices = indices ?? new int[0];
			this.children = children ?? new object[0];
		}

		public object[] Children
		{
			get { return children; }
		}

		internal int[] Indices
		{
			get { return indices; }
		}
	}
}
