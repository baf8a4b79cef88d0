using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The selected nodes of an <see cref="UltraTree"/>, or a set of nodes handed to an event
	/// (the new selection, the nodes being copied or cut).
	/// </summary>
	public class SelectedNodesCollection : SubObjectsCollectionBase, IEnumerable<UltraTreeNode>
	{
		private bool readOnly;

		/// <summary>Initializes an empty collection that can be changed.</summary>
		public SelectedNodesCollection() : this( false )
		{
		}

		internal SelectedNodesCollection( bool readOnly )
		{
			this.readOnly = readOnly;
		}

		/// <summary>The node at the given index.</summary>
		public UltraTreeNode this[int index]
		{
			get { return (UltraTreeNode)this.GetItem( index ); }
		}

		/// <summary>True for a collection handed to an event.</summary>
		public override bool IsReadOnly
		{
			get { return this.readOnly; }
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		internal void AddNode( UltraTreeNode node )
		{
			if ( !this.Contains( node ) )
				this.InternalAdd( node );
		}

		internal void AddNodes( IEnumerable nodes )
		{
			foreach ( UltraTreeNode node in nodes )
				this.AddNode( node );
		}

		internal void RemoveNode( UltraTreeNode node )
		{
			this.InternalRemove( node );
		}

		internal void ClearNodes()
		{
			this.InternalClear();
		}

		internal SelectedNodesCollection Clone()
		{
			SelectedNodesCollection clone = new SelectedNodesCollection( true );
			clone.AddNodes( this.List );
			return clone;
		}

		/// <summary>Puts the nodes in the order they show in the tree, top to bottom.</summary>
		public void SortByPosition()
		{
			ArrayList list = this.List;
			UltraTreeNode[] nodes = new UltraTreeNode[list.Count];
			list.CopyTo( nodes );
			Array.Sort( nodes, ComparePosition );
			list.Clear();
			list.AddRange( nodes );
		}

		private static int ComparePosition( UltraTreeNode x, UltraTreeNode y )
		{
			List<int> px = GetPath( x );
			List<int> py = GetPath( y );
			for ( int i = 0; i < px.Count && i < py.Count; i++ )
			{
				if ( px[i] != py[i] )
					return px[i].CompareTo( py[i] );
			}

			return px.Count.CompareTo( py.Count );
		}

		private static List<int> GetPath( UltraTreeNode node )
		{
			List<int> path = new List<int>();
			for ( ; null != node; node = node.Parent )
				path.Insert( 0, node.Index );

			return path;
		}

		/// <summary>Puts the text of the nodes on the clipboard, one line each.</summary>
		public bool CopyToClipboard()
		{
			if ( this.Count == 0 )
				return false;

			StringBuilder sb = new StringBuilder();
			foreach ( UltraTreeNode node in this )
				sb.AppendLine( node.Text );

			Clipboard.SetDataObject( sb.ToString(), true );
			return true;
		}

		/// <summary>Copies the nodes to the clipboard and removes them from the tree.</summary>
		public bool CutToClipboard()
		{
			if ( !this.CopyToClipboard() )
				return false;

			foreach ( UltraTreeNode node in this )
				node.Remove();

			return true;
		}

		/// <summary>Returns an enumerator over the nodes.</summary>
		public IEnumerator<UltraTreeNode> GetEnumerator()
		{
			for ( int i = 0; i < this.Count; i++ )
				yield return this[i];
		}
	}
}
