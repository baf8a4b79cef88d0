using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The nodes at one level of an <see cref="UltraTree"/>: the root nodes of the tree, or the
	/// child nodes of a node. Keys are unique across the whole tree. When the resolved
	/// <see cref="Override.Sort"/> is Ascending or Descending, nodes are kept in order of their
	/// text, or of the override's <see cref="Override.SortComparer"/>.
	/// </summary>
	[Serializable]
	public class TreeNodesCollection : KeyedSubObjectsCollectionBase, IEnumerable<UltraTreeNode>
	{
		#region Member Variables

		private UltraTreeNode parentNode;
		private UltraTree control;
		private object dataSource;
		private string dataMember;

		#endregion //Member Variables

		#region Constructors

		/// <summary>Initializes the child collection of <paramref name="parentNode"/>.</summary>
		public TreeNodesCollection( UltraTreeNode parentNode )
		{
			this.parentNode = parentNode;
		}

		internal TreeNodesCollection( UltraTree control )
		{
			this.control = control;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>The node whose children these are, or null for the root nodes.</summary>
		public UltraTreeNode ParentNode
		{
			get { return this.parentNode; }
		}

		/// <summary>The tree the nodes belong to.</summary>
		public UltraTree Control
		{
			get { return null != this.parentNode ? this.parentNode.Control : this.control; }
		}

		/// <summary>The node at the given index.</summary>
		public UltraTreeNode this[int index]
		{
			get { return (UltraTreeNode)this.GetItem( index ); }
		}

		/// <summary>The node with the given key.</summary>
		public UltraTreeNode this[string key]
		{
			get { return (UltraTreeNode)this.GetItem( key ); }
		}

		/// <summary>False: nodes can be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		internal object DataSource
		{
			get { return this.dataSource; }
		}

		internal string DataMember
		{
			get { return this.dataMember; }
		}

		#endregion //Properties

		#region Add / Insert

		/// <summary>Adds a new node with no key and no text.</summary>
		public UltraTreeNode Add()
		{
			return this.Add( null, null );
		}

		/// <summary>Adds a new node with the given key.</summary>
		public UltraTreeNode Add( string key )
		{
			return this.Add( key, null );
		}

		/// <summary>Adds a new node with the given key and text.</summary>
		public UltraTreeNode Add( string key, string text )
		{
			UltraTreeNode node = new UltraTreeNode( key, text );
			this.Add( node );
			return node;
		}

		/// <summary>Adds the node at the end, or at its place in the sort order.</summary>
		public void Add( UltraTreeNode node )
		{
			this.Insert( this.Count, node );
		}

		/// <summary>Adds the nodes in turn.</summary>
		public void AddRange( UltraTreeNode[] nodes )
		{
			foreach ( UltraTreeNode node in nodes )
				this.Add( node );
		}

		/// <summary>Inserts a new node with the given key and text at the given index.</summary>
		public UltraTreeNode Insert( int index, string key, string text )
		{
			UltraTreeNode node = new UltraTreeNode( key, text );
			this.Insert( index, node );
			return node;
		}

		/// <summary>
		/// Inserts the node at the given index. When the collection is sorted the index is
		/// ignored and the node goes to its place in the sort order.
		/// </summary>
		public void Insert( int index, UltraTreeNode node )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( null != node.ParentNodesCollection )
				throw new ArgumentException( SR.GetString( "LE_NodeAlreadyInCollection" ), "node" );

			if ( node == this.parentNode || node.IsAncestorOf( this.parentNode ) )
				throw new ArgumentException( SR.GetString( "LE_RepositionIntoDescendant" ), "node" );

			if ( index < 0 || index > this.Count )
				throw new ArgumentOutOfRangeException( "index" );

			this.InsertInternal( index, node, true );
		}

		internal void InsertInternal( int index, UltraTreeNode node, bool validateKey )
		{
			UltraTree tree = this.Control;
			if ( validateKey && node.Key != null && node.Key.Length > 0 )
			{
				this.ValidateKeyDoesNotExist( node.Key );
				if ( null != tree )
					tree.VerifyKeysNotInTree( node );
			}

			IComparer comparer = this.SortComparerResolved;
			if ( null != comparer )
				index = this.GetSortedIndex( node, comparer );

			this.InternalInsert( index, node );
			node.SetParentCollection( this );

			if ( null != tree )
				tree.OnNodeAdded( node );

			this.NotifyPropChange( PropertyIds.Nodes );
		}

		#endregion //Add / Insert

		#region Remove / Clear

		/// <summary>Removes the node from the collection and disposes it.</summary>
		public void Remove( UltraTreeNode node )
		{
			if ( null == node || node.ParentNodesCollection != this )
				return;

			this.RemoveInternal( node, true );
		}

		/// <summary>Removes the node at the given index and disposes it.</summary>
		public void RemoveAt( int index )
		{
			this.RemoveInternal( this[index], true );
		}

		/// <summary>Removes and disposes all nodes.</summary>
		public void Clear()
		{
			while ( this.Count > 0 )
				this.RemoveInternal( this[this.Count - 1], true );
		}

		internal void RemoveInternal( UltraTreeNode node, bool dispose )
		{
			UltraTree tree = this.Control;
			if ( null != tree )
				tree.OnNodeRemoving( node );

			this.InternalRemove( node );
			node.SetParentCollection( null );

			if ( dispose )
				node.Dispose();

			this.NotifyPropChange( PropertyIds.Nodes );
		}

		#endregion //Remove / Clear

		#region Sorting

		/// <summary>
		/// The comparer the collection is kept in order by, or null when it is not sorted. The
		/// sort is taken from the parent node's override, the tree's override for the level of
		/// these nodes, then the tree's override; Default there means not sorted.
		/// </summary>
		internal IComparer SortComparerResolved
		{
			get
			{
				IEnumerable overrides = null != this.parentNode
					? this.parentNode.OverridesInPrecedence( true )
					: this.RootOverrides();

				SortType sort = SortType.Default;
				IComparer comparer = null;
				foreach ( Override o in overrides )
				{
					if ( null == comparer )
						comparer = o.SortComparer;

					if ( sort == SortType.Default )
						sort = o.Sort;
				}

				if ( sort != SortType.Ascending && sort != SortType.Descending )
					return null;

				return new NodeComparer( comparer, sort == SortType.Descending );
			}
		}

		private IEnumerable RootOverrides()
		{
			UltraTree tree = this.Control;
			if ( null == tree )
				yield break;

			Override levelOverride = tree.GetNodeLevelOverride( 0 );
			if ( null != levelOverride )
				yield return levelOverride;

			if ( tree.HasOverride )
				yield return tree.Override;
		}

		private int GetSortedIndex( UltraTreeNode node, IComparer comparer )
		{
			// After the last node that does not sort after the new one, so equal nodes keep the
			// order they were added in.
			int index = this.Count;
			while ( index > 0 && comparer.Compare( this[index - 1], node ) > 0 )
				index--;

			return index;
		}

		/// <summary>Puts the nodes back in sort order, and the child collections too.</summary>
		public void RefreshSort( bool recursive )
		{
			IComparer comparer = this.SortComparerResolved;
			if ( null != comparer )
			{
				UltraTreeNode[] sorted = new UltraTreeNode[this.Count];
				this.List.CopyTo( sorted );
				// Insertion sort: stable, so nodes that compare equal keep their order.
				for ( int i = 1; i < sorted.Length; i++ )
				{
					UltraTreeNode n = sorted[i];
					int j = i;
					while ( j > 0 && comparer.Compare( sorted[j - 1], n ) > 0 )
					{
						sorted[j] = sorted[j - 1];
						j--;
					}
					sorted[j] = n;
				}

				this.List.Clear();
				this.List.AddRange( sorted );
				this.NotifyPropChange( PropertyIds.Sort );
			}

			if ( recursive )
			{
				foreach ( UltraTreeNode node in this )
				{
					if ( node.HasNodes )
						node.Nodes.RefreshSort( true );
				}
			}
		}

		/// <summary>
		/// Compares nodes with the override's comparer, or by their text, case-insensitively in
		/// the current culture; Descending reverses the order.
		/// </summary>
		private sealed class NodeComparer : IComparer
		{
			private readonly IComparer comparer;
			private readonly bool descending;

			internal NodeComparer( IComparer comparer, bool descending )
			{
				this.comparer = comparer;
				this.descending = descending;
			}

			public int Compare( object x, object y )
			{
				int result = null != this.comparer
					? this.comparer.Compare( x, y )
					: string.Compare( ((UltraTreeNode)x).Text, ((UltraTreeNode)y).Text, true, System.Globalization.CultureInfo.CurrentCulture );

				return this.descending ? -result : result;
			}
		}

		#endregion //Sorting

		#region Internal

		internal void InitControl( UltraTree control )
		{
			if ( null == this.parentNode )
				this.control = control;
		}

		internal void InternalSetOwningControl( UltraTree control, UltraTreeNode parentNode )
		{
			this.control = control;
			if ( null != parentNode )
				this.parentNode = parentNode;
		}

		internal void InitDataBindingMembers( object dataSource, string dataMember )
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember;
		}

		#endregion //Internal

		#region Enumeration

		/// <summary>Returns an enumerator over the nodes.</summary>
		public IEnumerator<UltraTreeNode> GetEnumerator()
		{
			for ( int i = 0; i < this.Count; i++ )
				yield return this[i];
		}

		IEnumerator<UltraTreeNode> IEnumerable<UltraTreeNode>.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion //Enumeration
	}
}
