using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		#region Member Variables

		private UltraLicense license;
		private TreeNodesCollection nodes;
		private UltraTreeNode activeNode;
		private SelectedNodesCollection selectedNodes;
		private Dictionary<string, UltraTreeNode> treeNodeKeys;
		private Override overrideObj;
		private OverridesCollection nodeLevelOverrides;
		private UltraTreeNode topNode;
		private UltraTreeNode pivotItem;
		private UltraTreeNode lastHoverNode;
		private System.WeakReference okToStartTimerNode;
		private int canBeSelectedVersion;

		private static readonly object EventBeforeExpand = new object();
		private static readonly object EventAfterExpand = new object();
		private static readonly object EventBeforeCollapse = new object();
		private static readonly object EventAfterCollapse = new object();
		private static readonly object EventBeforeCheck = new object();
		private static readonly object EventAfterCheck = new object();
		private static readonly object EventBeforeSelect = new object();
		private static readonly object EventAfterSelect = new object();
		private static readonly object EventBeforeActivate = new object();
		private static readonly object EventAfterActivate = new object();
		private static readonly object EventAfterLabelEdit = new object();
		private static readonly object EventBeforeCopy = new object();
		private static readonly object EventAfterCopy = new object();
		private static readonly object EventBeforeCut = new object();
		private static readonly object EventAfterCut = new object();

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new tree with no nodes.
		/// </summary>
		public UltraTree()
		{
			try
			{
				// The "as" cast leaves the field null when the provider returns some other license
				// type.
				this.license = LicenseManager.Validate( typeof( UltraTree ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
				// no provider so don't try and cache a license
			}

			this.SetStyle( ControlStyles.Selectable, true );
			this.TabStop = true;
		}

		#endregion //Constructor

		#region IUltraLicensedComponent

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion //IUltraLicensedComponent

		#region Nodes

		/// <summary>The root nodes of the tree.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public TreeNodesCollection Nodes
		{
			get
			{
				if ( null == this.nodes )
				{
					this.nodes = new TreeNodesCollection( this );
					this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.nodes;
			}
		}

		/// <summary>The node with the given key anywhere in the tree, or null when there is none.</summary>
		public UltraTreeNode GetNodeByKey( string key )
		{
			UltraTreeNode node;
			if ( null == key || null == this.treeNodeKeys || !this.treeNodeKeys.TryGetValue( key, out node ) )
				return null;

			return node;
		}

		internal Dictionary<string, UltraTreeNode> TreeNodeKeys
		{
			get
			{
				if ( null == this.treeNodeKeys )
					this.treeNodeKeys = new Dictionary<string, UltraTreeNode>( StringComparer.InvariantCultureIgnoreCase );

				return this.treeNodeKeys;
			}
		}

		/// <summary>
		/// Throws when the node, or one of its descendants, has a key that another node in the
		/// tree already has: keys are unique across the tree.
		/// </summary>
		internal void VerifyKeysNotInTree( UltraTreeNode node )
		{
			if ( null != node.Key && node.Key.Length > 0 && null != this.GetNodeByKey( node.Key ) && this.GetNodeByKey( node.Key ) != node )
				throw new ArgumentException( SR.GetString( "LE_DuplicateNodeKey", node.Key ), "node" );

			if ( node.HasNodes )
			{
				foreach ( UltraTreeNode child in node.Nodes )
					this.VerifyKeysNotInTree( child );
			}
		}

		internal void AddNodeKey( UltraTreeNode node, bool recursive )
		{
			if ( null != node.Key && node.Key.Length > 0 )
				this.TreeNodeKeys[node.Key] = node;

			if ( recursive && node.HasNodes )
			{
				foreach ( UltraTreeNode child in node.Nodes )
					this.AddNodeKey( child, true );
			}
		}

		private void RemoveNodeKey( UltraTreeNode node )
		{
			if ( null != this.treeNodeKeys && null != node.Key && node.Key.Length > 0 && this.GetNodeByKey( node.Key ) == node )
				this.treeNodeKeys.Remove( node.Key );

			if ( node.HasNodes )
			{
				foreach ( UltraTreeNode child in node.Nodes )
					this.RemoveNodeKey( child );
			}
		}

		internal void OnNodeAdded( UltraTreeNode node )
		{
			this.AddNodeKey( node, true );
			this.DirtyNodes();
		}

		internal void OnNodeRemoving( UltraTreeNode node )
		{
			this.RemoveNodeKey( node );

			// The active node and the selection lose the node and its descendants without events:
			// they leave the tree with the node.
			if ( null != this.activeNode && ( this.activeNode == node || node.IsAncestorOf( this.activeNode ) ) )
				this.activeNode = null;

			if ( null != this.selectedNodes )
			{
				for ( int i = this.selectedNodes.Count - 1; i >= 0; i-- )
				{
					UltraTreeNode selected = this.selectedNodes[i];
					if ( selected == node || node.IsAncestorOf( selected ) )
					{
						selected.SetSelectedInternal( false );
						this.selectedNodes.RemoveNode( selected );
					}
				}
			}

			if ( this.topNode == node || node.IsAncestorOf( this.topNode ) )
				this.topNode = null;

			this.DirtyNodes();
		}

		internal void DirtyNodes()
		{
			this.BumpMetricsVersion( true );
			if ( null != this.element )
				this.element.DirtyChildElements( true );

			this.Invalidate();
		}

		/// <summary>Expands every node of the tree.</summary>
		public void ExpandAll()
		{
			this.ExpandAll( ExpandAllType.Always );
		}

		/// <summary>Expands the nodes of the tree; see <see cref="UltraTreeNode.ExpandAll(ExpandAllType)"/>.</summary>
		public void ExpandAll( ExpandAllType expandType )
		{
			foreach ( UltraTreeNode node in this.Nodes )
				node.ExpandAll( expandType );
		}

		/// <summary>Collapses every node of the tree.</summary>
		public void CollapseAll()
		{
			foreach ( UltraTreeNode node in this.Nodes )
				node.CollapseAll();
		}

		/// <summary>The first node that shows at the top of the tree.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeNode TopNode
		{
			get
			{
				if ( null == this.topNode || !this.topNode.IsInView )
					this.topNode = this.VisibleNodesManager.Count > 0 ? this.VisibleNodesManager[0] : null;

				return this.topNode;
			}
			set
			{
				if ( null != value && value.Control != this )
					throw new ArgumentException( SR.GetString( "LE_NodeNotInTree" ), "value" );

				this.topNode = value;
				this.DirtyNodes();
			}
		}

		/// <summary>Scrolls so that the node is within the page of nodes shown.</summary>
		internal void ScrollNodeIntoView( UltraTreeNode node )
		{
			VisibleNodesManager visible = this.VisibleNodesManager;
			int index = visible.IndexOf( node );
			UltraTreeNode top = this.TopNode;
			int topIndex = null != top ? visible.IndexOf( top ) : 0;
			int page = Math.Max( 1, this.ClientSize.Height / this.ItemHeightResolved );
			if ( index >= 0 && index < topIndex )
				this.TopNode = node;
			else if ( index >= topIndex + page )
				this.TopNode = visible[index - page + 1];
			else
				this.Invalidate();
		}

		internal void SetTopNodeInternal( UltraTreeNode node )
		{
			this.topNode = node;
		}

		#endregion //Nodes

		#region Overrides

		/// <summary>The settings for all nodes of the tree.</summary>
		public Override Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new Override( this );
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
				{
					this.overrideObj.InitControl( this );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.OnOverrideChanged();
			}
		}

		internal bool HasOverride
		{
			get { return null != this.overrideObj; }
		}

		/// <summary>Returns true when the override has been changed from its defaults.</summary>
		protected bool ShouldSerializeOverride()
		{
			return null != this.overrideObj && this.overrideObj.ShouldSerialize();
		}

		/// <summary>Resets the override to its defaults.</summary>
		public void ResetOverride()
		{
			if ( null != this.overrideObj )
				this.overrideObj.Reset();
		}

		/// <summary>Settings for the nodes of each level, by level: index 0 holds the root nodes' settings.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public OverridesCollection NodeLevelOverrides
		{
			get
			{
				if ( null == this.nodeLevelOverrides )
				{
					this.nodeLevelOverrides = new OverridesCollection( this );
					this.nodeLevelOverrides.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.nodeLevelOverrides;
			}
		}

		/// <summary>Clears the settings for each level.</summary>
		public void ResetNodeLevelOverrides()
		{
			if ( null != this.nodeLevelOverrides )
				this.nodeLevelOverrides.Clear();
		}

		internal Override GetNodeLevelOverride( int level )
		{
			if ( null == this.nodeLevelOverrides || level < 0 || level >= this.nodeLevelOverrides.Count )
				return null;

			return this.nodeLevelOverrides[level];
		}

		private void OnOverrideChanged()
		{
			// A changed sort puts every collection back in order.
			if ( null != this.nodes )
				this.nodes.RefreshSort( true );

			this.BumpCanBeSelectedVersion();
			this.DirtyNodes();
		}

		internal void BumpCanBeSelectedVersion()
		{
			this.canBeSelectedVersion++;
		}

		internal SelectType SelectTypeResolved( UltraTreeNode node )
		{
			IEnumerable overrides = null != node ? node.OverridesInPrecedence( false ) : (IEnumerable)( this.HasOverride ? new Override[] { this.overrideObj } : new Override[0] );
			foreach ( Override o in overrides )
			{
				if ( o.SelectionType != SelectType.Default )
					return o.SelectionType;
			}

			return SelectType.Single;
		}

		#endregion //Overrides

		#region ActiveNode

		/// <summary>The node that has the focus within the tree.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeNode ActiveNode
		{
			get
			{
				if ( null != this.activeNode && this.activeNode.Control != this )
					this.activeNode = null;

				return this.activeNode;
			}
			set
			{
				if ( this.activeNode == value )
					return;

				if ( null != value && value.Control != this )
					throw new ArgumentException( SR.GetString( "LE_NodeNotInTree" ), "value" );

				if ( null != value )
				{
					CancelableNodeEventArgs before = new CancelableNodeEventArgs( value );
					this.FireEvent( TreeEventIds.BeforeActivate, before );
					if ( before.Cancel )
						return;
				}

				UltraTreeNode old = this.activeNode;
				this.activeNode = value;

				if ( null != old )
					old.NotifyPropChange( PropertyIds.ActiveNodeAppearance );

				if ( null != value )
				{
					value.BringIntoView();
					this.FireEvent( TreeEventIds.AfterActivate, new NodeEventArgs( value ) );
				}

				this.Invalidate();
			}
		}

		/// <summary>Clears the active node.</summary>
		public void ResetActiveNode()
		{
			this.activeNode = null;
		}

		#endregion //ActiveNode

		#region Selection

		/// <summary>The selected nodes.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public SelectedNodesCollection SelectedNodes
		{
			get
			{
				if ( null == this.selectedNodes )
					this.selectedNodes = new SelectedNodesCollection();

				return this.selectedNodes;
			}
		}

		/// <summary>
		/// Selects or unselects the node. Under SelectType Single the node replaces the selection,
		/// under Extended it is added to it, and under None nothing is selected. BeforeSelect gets
		/// the selection that would result and can cancel it; AfterSelect gets the new selection.
		/// </summary>
		internal bool SetNodeSelected( UltraTreeNode node, bool select )
		{
			if ( select && !node.Enabled )
				return false;

			SelectType selectType = this.SelectTypeResolved( node );
			if ( select && selectType == SelectType.None )
				return false;

			bool single = selectType == SelectType.Single || selectType == SelectType.SingleAutoDrag;

			SelectedNodesCollection newSelection = new SelectedNodesCollection( true );
			if ( !select )
			{
				foreach ( UltraTreeNode selected in this.SelectedNodes )
				{
					if ( selected != node )
						newSelection.AddNode( selected );
				}
			}
			else
			{
				if ( !single )
					newSelection.AddNodes( this.SelectedNodes );

				newSelection.AddNode( node );
			}

			return this.ApplySelection( newSelection );
		}

		/// <summary>Unselects every node, with the BeforeSelect and AfterSelect events.</summary>
		public void ClearSelection()
		{
			if ( this.SelectedNodes.Count > 0 )
				this.ApplySelection( new SelectedNodesCollection( true ) );
		}

		private bool ApplySelection( SelectedNodesCollection newSelection )
		{
			BeforeSelectEventArgs before = new BeforeSelectEventArgs( newSelection );
			this.FireEvent( TreeEventIds.BeforeSelect, before );
			if ( before.Cancel )
				return false;

			SelectedNodesCollection selected = this.SelectedNodes;
			for ( int i = selected.Count - 1; i >= 0; i-- )
			{
				if ( !newSelection.Contains( selected[i] ) )
				{
					selected[i].SetSelectedInternal( false );
					selected.RemoveNode( selected[i] );
				}
			}

			foreach ( UltraTreeNode node in newSelection )
			{
				node.SetSelectedInternal( true );
				selected.AddNode( node );
			}

			this.FireEvent( TreeEventIds.AfterSelect, new SelectEventArgs( selected.Clone() ) );
			this.Invalidate();
			return true;
		}

		#endregion //Selection

		#region Expand / Check notifications

		internal bool OnBeforeExpandedChange( UltraTreeNode node, bool expanding )
		{
			CancelableNodeEventArgs e = new CancelableNodeEventArgs( node );
			this.FireEvent( expanding ? TreeEventIds.BeforeExpand : TreeEventIds.BeforeCollapse, e );
			return !e.Cancel;
		}

		internal void OnAfterExpandedChange( UltraTreeNode node )
		{
			// Collapsing hides the descendants, so an active descendant hands the focus to the
			// node collapsed.
			if ( !node.Expanded && null != this.activeNode && node.IsAncestorOf( this.activeNode ) )
				this.ActiveNode = node;

			this.DirtyNodes();
			this.FireEvent( node.Expanded ? TreeEventIds.AfterExpand : TreeEventIds.AfterCollapse, new NodeEventArgs( node ) );
		}

		internal bool OnBeforeCheck( UltraTreeNode node, CheckState newValue )
		{
			BeforeCheckEventArgs e = new BeforeCheckEventArgs( node, newValue );
			this.FireEvent( TreeEventIds.BeforeCheck, e );
			return !e.Cancel;
		}

		internal void OnAfterCheck( UltraTreeNode node )
		{
			this.Invalidate();
			this.FireEvent( TreeEventIds.AfterCheck, new NodeEventArgs( node ) );
		}

		/// <summary>
		/// Moves the node's check box to its next state: unchecked to checked and back, or, for a
		/// three-state check box, unchecked, checked, indeterminate. Nodes without a check box and
		/// disabled nodes are left as they are.
		/// </summary>
		internal void ToggleCheck( UltraTreeNode node )
		{
			NodeStyle style = node.NodeStyleResolved;
			if ( !node.Enabled || ( style != NodeStyle.CheckBox && style != NodeStyle.CheckBoxTriState ) )
				return;

			CheckState next;
			switch ( node.CheckedState )
			{
				case CheckState.Unchecked:
					next = CheckState.Checked;
					break;
				case CheckState.Checked:
					next = style == NodeStyle.CheckBoxTriState ? CheckState.Indeterminate : CheckState.Unchecked;
					break;
				default:
					next = CheckState.Unchecked;
					break;
			}

			node.CheckedState = next;
		}

		#endregion //Expand / Check notifications

		#region Events

		/// <summary>Occurs before a node expands; can be canceled.</summary>
		public event BeforeNodeChangedEventHandler BeforeExpand
		{
			add { this.Events.AddHandler( EventBeforeExpand, value ); }
			remove { this.Events.RemoveHandler( EventBeforeExpand, value ); }
		}

		/// <summary>Occurs after a node expanded.</summary>
		public event AfterNodeChangedEventHandler AfterExpand
		{
			add { this.Events.AddHandler( EventAfterExpand, value ); }
			remove { this.Events.RemoveHandler( EventAfterExpand, value ); }
		}

		/// <summary>Occurs before a node collapses; can be canceled.</summary>
		public event BeforeNodeChangedEventHandler BeforeCollapse
		{
			add { this.Events.AddHandler( EventBeforeCollapse, value ); }
			remove { this.Events.RemoveHandler( EventBeforeCollapse, value ); }
		}

		/// <summary>Occurs after a node collapsed.</summary>
		public event AfterNodeChangedEventHandler AfterCollapse
		{
			add { this.Events.AddHandler( EventAfterCollapse, value ); }
			remove { this.Events.RemoveHandler( EventAfterCollapse, value ); }
		}

		/// <summary>Occurs before a node's check state changes; can be canceled.</summary>
		public event BeforeCheckEventHandler BeforeCheck
		{
			add { this.Events.AddHandler( EventBeforeCheck, value ); }
			remove { this.Events.RemoveHandler( EventBeforeCheck, value ); }
		}

		/// <summary>Occurs after a node's check state changed.</summary>
		public event AfterNodeChangedEventHandler AfterCheck
		{
			add { this.Events.AddHandler( EventAfterCheck, value ); }
			remove { this.Events.RemoveHandler( EventAfterCheck, value ); }
		}

		/// <summary>Occurs before the selection changes; can be canceled.</summary>
		public event BeforeNodeSelectEventHandler BeforeSelect
		{
			add { this.Events.AddHandler( EventBeforeSelect, value ); }
			remove { this.Events.RemoveHandler( EventBeforeSelect, value ); }
		}

		/// <summary>Occurs after the selection changed.</summary>
		public event AfterNodeSelectEventHandler AfterSelect
		{
			add { this.Events.AddHandler( EventAfterSelect, value ); }
			remove { this.Events.RemoveHandler( EventAfterSelect, value ); }
		}

		/// <summary>Occurs before a node becomes the active node; can be canceled.</summary>
		public event BeforeNodeChangedEventHandler BeforeActivate
		{
			add { this.Events.AddHandler( EventBeforeActivate, value ); }
			remove { this.Events.RemoveHandler( EventBeforeActivate, value ); }
		}

		/// <summary>Occurs after a node became the active node.</summary>
		public event AfterNodeChangedEventHandler AfterActivate
		{
			add { this.Events.AddHandler( EventAfterActivate, value ); }
			remove { this.Events.RemoveHandler( EventAfterActivate, value ); }
		}

		/// <summary>Occurs after a node's text was edited.</summary>
		public event AfterNodeChangedEventHandler AfterLabelEdit
		{
			add { this.Events.AddHandler( EventAfterLabelEdit, value ); }
			remove { this.Events.RemoveHandler( EventAfterLabelEdit, value ); }
		}

		/// <summary>Occurs before the selected nodes are copied; can be canceled.</summary>
		public event BeforeCopyEventHandler BeforeCopy
		{
			add { this.Events.AddHandler( EventBeforeCopy, value ); }
			remove { this.Events.RemoveHandler( EventBeforeCopy, value ); }
		}

		/// <summary>Occurs after the selected nodes were copied.</summary>
		public event AfterCopyEventHandler AfterCopy
		{
			add { this.Events.AddHandler( EventAfterCopy, value ); }
			remove { this.Events.RemoveHandler( EventAfterCopy, value ); }
		}

		/// <summary>Occurs before the selected nodes are cut; can be canceled.</summary>
		public event BeforeCutEventHandler BeforeCut
		{
			add { this.Events.AddHandler( EventBeforeCut, value ); }
			remove { this.Events.RemoveHandler( EventBeforeCut, value ); }
		}

		/// <summary>Occurs after the selected nodes were cut.</summary>
		public event AfterCutEventHandler AfterCut
		{
			add { this.Events.AddHandler( EventAfterCut, value ); }
			remove { this.Events.RemoveHandler( EventAfterCut, value ); }
		}

		private static object GetEventKey( TreeEventIds id )
		{
			switch ( id )
			{
				case TreeEventIds.BeforeExpand: return EventBeforeExpand;
				case TreeEventIds.AfterExpand: return EventAfterExpand;
				case TreeEventIds.BeforeCollapse: return EventBeforeCollapse;
				case TreeEventIds.AfterCollapse: return EventAfterCollapse;
				case TreeEventIds.BeforeCheck: return EventBeforeCheck;
				case TreeEventIds.AfterCheck: return EventAfterCheck;
				case TreeEventIds.BeforeSelect: return EventBeforeSelect;
				case TreeEventIds.AfterSelect: return EventAfterSelect;
				case TreeEventIds.BeforeActivate: return EventBeforeActivate;
				case TreeEventIds.AfterActivate: return EventAfterActivate;
				case TreeEventIds.AfterLabelEdit: return EventAfterLabelEdit;
				case TreeEventIds.BeforeCopy: return EventBeforeCopy;
				case TreeEventIds.AfterCopy: return EventAfterCopy;
				case TreeEventIds.BeforeCut: return EventBeforeCut;
				default: return EventAfterCut;
			}
		}

		/// <summary>Raises the tree event with the given id to its handlers.</summary>
		internal void FireEvent( TreeEventIds id, EventArgs e )
		{
			Delegate handler = this.Events[GetEventKey( id )];
			if ( handler is AfterNodeChangedEventHandler )
				( (AfterNodeChangedEventHandler)handler )( this, (NodeEventArgs)e );
			else if ( handler is BeforeNodeChangedEventHandler )
				( (BeforeNodeChangedEventHandler)handler )( this, (CancelableNodeEventArgs)e );
			else if ( handler is BeforeCheckEventHandler )
				( (BeforeCheckEventHandler)handler )( this, (BeforeCheckEventArgs)e );
			else if ( handler is BeforeNodeSelectEventHandler )
				( (BeforeNodeSelectEventHandler)handler )( this, (BeforeSelectEventArgs)e );
			else if ( handler is AfterNodeSelectEventHandler )
				( (AfterNodeSelectEventHandler)handler )( this, (SelectEventArgs)e );
			else if ( handler is BeforeCopyEventHandler )
				( (BeforeCopyEventHandler)handler )( this, (BeforeCopyEventArgs)e );
			else if ( handler is AfterCopyEventHandler )
				( (AfterCopyEventHandler)handler )( this, (AfterCopyEventArgs)e );
			else if ( handler is BeforeCutEventHandler )
				( (BeforeCutEventHandler)handler )( this, (BeforeCutEventArgs)e );
			else if ( handler is AfterCutEventHandler )
				( (AfterCutEventHandler)handler )( this, (AfterCutEventArgs)e );
		}

		#endregion //Events
	}
}
