using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A node of an <see cref="UltraTree"/>: it has text, a key, child nodes, and an expanded,
	/// selected and checked state.
	/// </summary>
	[Serializable]
	public partial class UltraTreeNode : KeyedSubObjectBase, ISelectableItem
	{
		#region Member Variables

		private string text = string.Empty;
		private TreeNodesCollection nodes;
		private TreeNodesCollection parentCollection;
		private Override overrideObj;
		private bool expanded;
		private bool selected;
		private bool visible = true;
		private bool enabled = true;
		private CheckState checkedState = CheckState.Unchecked;

		#endregion //Member Variables

		#region Constructors

		/// <summary>Initializes a new node with no key and no text.</summary>
		public UltraTreeNode() : this( null, null )
		{
		}

		/// <summary>Initializes a new node with the given key.</summary>
		public UltraTreeNode( string key ) : this( key, null )
		{
		}

		/// <summary>Initializes a new node with the given key and text.</summary>
		public UltraTreeNode( string key, string text ) : base( key )
		{
			this.text = text ?? string.Empty;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>The text the node shows.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				value = value ?? string.Empty;
				if ( this.text == value )
					return;

				this.text = value;
				this.NotifyPropChange( PropertyIds.Text );
			}
		}

		/// <summary>The child nodes of this node.</summary>
		public TreeNodesCollection Nodes
		{
			get
			{
				if ( null == this.nodes )
					this.nodes = new TreeNodesCollection( this );

				return this.nodes;
			}
		}

		/// <summary>True when the node has at least one child node.</summary>
		public bool HasNodes
		{
			get { return null != this.nodes && this.nodes.Count > 0; }
		}

		/// <summary>The collection that holds this node, or null when the node is in none.</summary>
		public TreeNodesCollection ParentNodesCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>The parent node, or null for a root node.</summary>
		public UltraTreeNode Parent
		{
			get { return null != this.parentCollection ? this.parentCollection.ParentNode : null; }
		}

		/// <summary>The tree that shows this node, or null when it is in no tree.</summary>
		public UltraTree Control
		{
			get { return null != this.parentCollection ? this.parentCollection.Control : null; }
		}

		/// <summary>True when the node is at the root of its tree.</summary>
		public bool IsRootLevelNode
		{
			get { return null != this.parentCollection && null == this.parentCollection.ParentNode; }
		}

		/// <summary>The position of the node in its parent collection.</summary>
		public int Index
		{
			get { return null != this.parentCollection ? this.parentCollection.IndexOf( this ) : -1; }
		}

		/// <summary>The depth of the node: 0 for a root node.</summary>
		public int Level
		{
			get
			{
				int level = 0;
				for ( UltraTreeNode parent = this.Parent; null != parent; parent = parent.Parent )
					level++;

				return level;
			}
		}

		/// <summary>The keys or texts of the node and its ancestors, joined by the tree's path separator.</summary>
		public string FullPath
		{
			get
			{
				UltraTree tree = this.Control;
				string separator = null != tree ? tree.PathSeparator : "\\";
				string path = this.text;
				for ( UltraTreeNode parent = this.Parent; null != parent; parent = parent.Parent )
					path = parent.Text + separator + path;

				return path;
			}
		}

		/// <summary>Settings for this node that take precedence over the tree's.</summary>
		public Override Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new Override( this.Control );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
			set
			{
				if ( this.overrideObj == value )
					return;

				if ( null != this.overrideObj )
					this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.overrideObj = value;

				if ( null != this.overrideObj )
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.NotifyPropChange( PropertyIds.Override );
			}
		}

		internal bool HasOverride
		{
			get { return null != this.overrideObj; }
		}

		/// <summary>Whether the node's children show.</summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if ( this.expanded == value )
					return;

				UltraTree tree = this.Control;
				if ( null != tree && !tree.OnBeforeExpandedChange( this, value ) )
					return;

				this.expanded = value;
				this.NotifyPropChange( PropertyIds.Expanded );

				if ( null != tree )
					tree.OnAfterExpandedChange( this );
			}
		}

		/// <summary>Whether the node is selected.</summary>
		public bool Selected
		{
			get { return this.selected; }
			set
			{
				if ( this.selected == value )
					return;

				UltraTree tree = this.Control;
				if ( null != tree )
					tree.SetNodeSelected( this, value );
				else
					this.selected = value;
			}
		}

		private System.Collections.Generic.List<System.Drawing.Image> leftImages;

		/// <summary>The images drawn left of the node's text, after its check box, in the tree's LeftImagesSize.</summary>
		public System.Collections.Generic.List<System.Drawing.Image> LeftImages
		{
			get { return this.leftImages ?? ( this.leftImages = new System.Collections.Generic.List<System.Drawing.Image>( ) ); }
		}

		/// <summary>The check state of the node's check box.</summary>
		public CheckState CheckedState
		{
			get { return this.checkedState; }
			set
			{
				if ( this.checkedState == value )
					return;

				if ( !Enum.IsDefined( typeof( CheckState ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( CheckState ) );

				UltraTree tree = this.Control;
				if ( null != tree && !tree.OnBeforeCheck( this, value ) )
					return;

				this.checkedState = value;
				this.NotifyPropChange( PropertyIds.CheckedState );

				if ( null != tree )
					tree.OnAfterCheck( this );
			}
		}

		/// <summary>Whether the node shows.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( this.visible == value )
					return;

				this.visible = value;
				this.NotifyPropChange( PropertyIds.Visible );
			}
		}

		/// <summary>Whether the node can be activated, selected and checked by the user.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( this.enabled == value )
					return;

				this.enabled = value;
				this.NotifyPropChange( PropertyIds.Enabled );
			}
		}

		/// <summary>True when the node is the tree's active node.</summary>
		public bool IsActive
		{
			get
			{
				UltraTree tree = this.Control;
				return null != tree && tree.ActiveNode == this;
			}
		}

		/// <summary>True when the node and all its ancestors are visible and the ancestors are expanded.</summary>
		public bool IsInView
		{
			get
			{
				if ( !this.visible )
					return false;

				for ( UltraTreeNode parent = this.Parent; null != parent; parent = parent.Parent )
				{
					if ( !parent.Visible || !parent.Expanded )
						return false;
				}

				return null != this.Control;
			}
		}

		/// <summary>True while the node is in a tree and has not been disposed.</summary>
		public bool IsAlive
		{
			get { return !this.Disposed && null != this.Control; }
		}

		#endregion //Properties

		#region Resolved settings

		internal NodeStyle NodeStyleResolved
		{
			get
			{
				foreach ( Override o in this.OverridesInPrecedence( false ) )
				{
					if ( o.NodeStyle != NodeStyle.Default )
						return o.NodeStyle;
				}

				return NodeStyle.Standard;
			}
		}

		internal NodeDoubleClickAction NodeDoubleClickActionResolved
		{
			get
			{
				foreach ( Override o in this.OverridesInPrecedence( false ) )
				{
					if ( o.NodeDoubleClickAction != NodeDoubleClickAction.Default )
						return o.NodeDoubleClickAction;
				}

				return NodeDoubleClickAction.ToggleExpansion;
			}
		}

		/// <summary>
		/// The overrides that apply to this node, nearest first: its own, then the tree's settings
		/// for its level, then the tree's. With <paramref name="forChildren"/>, the settings for
		/// the level of its children are used.
		/// </summary>
		internal IEnumerable OverridesInPrecedence( bool forChildren )
		{
			if ( null != this.overrideObj )
				yield return this.overrideObj;

			UltraTree tree = this.Control;
			if ( null == tree )
				yield break;

			Override levelOverride = tree.GetNodeLevelOverride( forChildren ? this.Level + 1 : this.Level );
			if ( null != levelOverride )
				yield return levelOverride;

			if ( tree.HasOverride )
				yield return tree.Override;
		}

		#endregion //Resolved settings

		#region Methods

		/// <summary>Expands this node and its descendants.</summary>
		public void ExpandAll()
		{
			this.ExpandAll( ExpandAllType.Always );
		}

		/// <summary>
		/// Expands this node and its descendants. With <see cref="ExpandAllType.OnlyNodesWithChildren"/>
		/// a node without child nodes is left as it is.
		/// </summary>
		public void ExpandAll( ExpandAllType expandType )
		{
			if ( expandType == ExpandAllType.Always || this.HasNodes )
				this.Expanded = true;

			if ( null != this.nodes )
			{
				foreach ( UltraTreeNode node in this.nodes )
					node.ExpandAll( expandType );
			}
		}

		/// <summary>Collapses this node and its descendants.</summary>
		public void CollapseAll()
		{
			if ( null != this.nodes )
			{
				foreach ( UltraTreeNode node in this.nodes )
					node.CollapseAll();
			}

			this.Expanded = false;
		}

		/// <summary>Expands a collapsed node, or collapses an expanded one.</summary>
		public void Toggle()
		{
			this.Expanded = !this.expanded;
		}

		/// <summary>Removes the node from its collection.</summary>
		public void Remove()
		{
			if ( null != this.parentCollection )
				this.parentCollection.Remove( this );
		}

		/// <summary>
		/// Moves this node next to <paramref name="node"/>: right after it (Next), right before it
		/// (Previous), or first or last among its siblings.
		/// </summary>
		public void Reposition( UltraTreeNode node, NodePosition position )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( node == this )
				return;

			TreeNodesCollection target = node.ParentNodesCollection;
			if ( null == target )
				throw new ArgumentException( SR.GetString( "LE_RepositionNodeNotInCollection" ), "node" );

			this.Reposition( target, position, node, -1 );
		}

		/// <summary>Moves this node to the end of the given collection, or to its place in the collection's sort order.</summary>
		public void Reposition( TreeNodesCollection nodes )
		{
			this.Reposition( nodes, NodePosition.Last );
		}

		/// <summary>Moves this node into the given collection at the given index, or to its place in the collection's sort order.</summary>
		public void Reposition( TreeNodesCollection nodes, int index )
		{
			if ( null == nodes )
				throw new ArgumentNullException( "nodes" );

			// The index is where the node ends up, counted without it.
			if ( index < 0 || index > nodes.Count - ( nodes == this.parentCollection ? 1 : 0 ) )
				throw new ArgumentOutOfRangeException( "index" );

			this.Reposition( nodes, NodePosition.First, null, index );
		}

		/// <summary>Moves this node first or last in the given collection.</summary>
		public void Reposition( TreeNodesCollection nodes, NodePosition position )
		{
			if ( null == nodes )
				throw new ArgumentNullException( "nodes" );

			this.Reposition( nodes, position, null, -1 );
		}

		private void Reposition( TreeNodesCollection target, NodePosition position, UltraTreeNode relativeTo, int atIndex )
		{
			// A node can't move under itself or its own descendants.
			if ( target.ParentNode == this || this.IsAncestorOf( target.ParentNode ) )
				throw new ArgumentException( SR.GetString( "LE_RepositionIntoDescendant" ) );

			// Keys are checked only when the node comes from outside the target's tree.
			bool fromOtherTree = this.Control != target.Control;
			if ( null != this.parentCollection )
				this.parentCollection.RemoveInternal( this, false );

			int index = atIndex;
			if ( index < 0 )
			{
				switch ( position )
				{
					case NodePosition.First:
						index = 0;
						break;
					case NodePosition.Previous:
						index = null != relativeTo ? target.IndexOf( relativeTo ) : 0;
						break;
					case NodePosition.Next:
						index = null != relativeTo ? target.IndexOf( relativeTo ) + 1 : target.Count;
						break;
					default:
						index = target.Count;
						break;
				}
			}

			target.InsertInternal( index, this, fromOtherTree );
		}

		/// <summary>The sibling of this node at the given position, or null when there is none.</summary>
		public UltraTreeNode GetSibling( NodePosition position )
		{
			TreeNodesCollection siblings = this.parentCollection;
			if ( null == siblings )
				return null;

			int index = siblings.IndexOf( this );
			switch ( position )
			{
				case NodePosition.First:
					return siblings.Count > 0 && siblings[0] != this ? siblings[0] : null;
				case NodePosition.Last:
					return siblings.Count > 0 && siblings[siblings.Count - 1] != this ? siblings[siblings.Count - 1] : null;
				case NodePosition.Next:
					return index + 1 < siblings.Count ? siblings[index + 1] : null;
				default:
					return index > 0 ? siblings[index - 1] : null;
			}
		}

		/// <summary>True when this node is a parent, grandparent or further ancestor of <paramref name="node"/>.</summary>
		public bool IsAncestorOf( UltraTreeNode node )
		{
			for ( UltraTreeNode parent = null != node ? node.Parent : null; null != parent; parent = parent.Parent )
			{
				if ( parent == this )
					return true;
			}

			return false;
		}

		/// <summary>Expands the ancestors of the node so that it can be seen.</summary>
		public void BringIntoView()
		{
			for ( UltraTreeNode parent = this.Parent; null != parent; parent = parent.Parent )
				parent.Expanded = true;

			UltraTree tree = this.Control;
			if ( null != tree )
				tree.ScrollNodeIntoView( this );
		}

		internal void SetSelectedInternal( bool value )
		{
			if ( this.selected == value )
				return;

			this.selected = value;
			this.NotifyPropChange( PropertyIds.Selected );
		}

		internal void SetParentCollection( TreeNodesCollection collection )
		{
			this.parentCollection = collection;
			if ( null != this.overrideObj )
				this.overrideObj.InitControl( this.Control );
		}

		/// <summary>Returns the text of the node.</summary>
		public override string ToString()
		{
			return this.text;
		}

		/// <summary>Called when a property of a sub object changed.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Override, propChange );
		}

		/// <summary>Releases the child nodes and the override.</summary>
		protected override void OnDispose()
		{
			if ( null != this.overrideObj )
			{
				this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.overrideObj = null;
			}

			if ( null != this.nodes )
			{
				this.nodes.Dispose();
				this.nodes = null;
			}

			base.OnDispose();
		}

		#endregion //Methods

		#region ISelectableItem

		bool ISelectableItem.IsSelected { get { return this.selected; } }

		bool ISelectableItem.IsSelectable { get { return this.enabled && this.visible; } }

		bool ISelectableItem.IsDraggable { get { return true; } }

		bool ISelectableItem.IsTabStop { get { return true; } }

		#endregion //ISelectableItem
	}
}
