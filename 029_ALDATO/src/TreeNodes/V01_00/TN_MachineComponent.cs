using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ALDATO.API;
using V = gdml.Nodes.V01_00;
using Global = BrateTor.SimNCMachineApi.Global;

namespace ALDATO.TreeNodes.V01_00
{
    /// <summary>
    /// Machine component.
    /// </summary>
    /// <seealso cref="ALDATO.TreeNodes.V01_00.TN__Node" />
    internal class TN_MachineComponent : TN__Node, IRenderRoot
    {
        /// <summary>
        /// the tree nodes image
        /// </summary>
        System.Drawing.Image nodeIcon;

        MachineDescription machineDescription;
        RenderTree renderTree;

        #region ctor/dtor

        /// <summary>
        /// Prevents a default instance of the <see cref="TN_MachineComponent"/> class from being created.
        /// </summary>
        /// <param name="gdmlNode">The GDML node.</param>
        /// <param name="parentTreeNode">The parent tree node.</param>
        protected TN_MachineComponent( V.MachineComponent gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode )
        {
            // Starts with the base icon; verification-state changes later swap it for a
            // state-specific one.
            this.nodeIcon = base.nc_NodeIcon;
        }

        protected override void OnBeforeOwnerChanged()
        {
            base.OnBeforeOwnerChanged();
            // Unsubscribe from the outgoing owner before it changes, so a node moved between
            // owners never reacts to the old owner's verification events or gets subscribed twice.
            if( this.Owner != null )
            {
                this.Owner.VerificationStateChanged -= new EventHandler( Owner_VerificationStateChanged );
            }
        }

        protected override void OnAfterOwnerChanged()
        {
            base.OnAfterOwnerChanged();
            if( this.Owner != null )
            {
                this.Owner.VerificationStateChanged += new EventHandler( Owner_VerificationStateChanged );
            }
        }

        void Owner_VerificationStateChanged( object sender, EventArgs e )
        {
            // States not listed keep the current icon. The owner is told about the change in
            // either case so the tree redraws the node.
            switch( this.Owner.VerificationState )
            {
                case VerificationState.Unknown:
                    this.nodeIcon = base.nc_NodeIcon;
                    break;
                case VerificationState.Ok:
                    this.nodeIcon = Properties.Resources.VerifyMachineComponentOk16;
                    break;
                case VerificationState.Errors:
                    this.nodeIcon = Properties.Resources.VerifyMachineComponentError16;
                    break;
                case VerificationState.Warnings:
                    this.nodeIcon = Properties.Resources.VerifyMachineComponentWarning16;
                    break;
            }
            this.Owner.OnNodesChanged( this.GdmlNode );
        }

        /// <summary>
        /// The Machine Node handling a node icon
        /// </summary>
        /// <value>
        /// nc_NodeIcon.
        /// </value>
        public override System.Drawing.Image nc_NodeIcon { get { return this.nodeIcon; } }

        #endregion ctor/dtor

        #region public properties

        /// <summary>
        /// Gets the machine component.
        /// </summary>
        /// <value>
        /// The machine component.
        /// </value>
        internal V.MachineComponent MachineComponent { get { return this.GdmlNode as V.MachineComponent; } }

        #endregion public properties

        #region TN overrides

        /// <summary>
        /// returns a list containing the child entity
        /// </summary>
        public override IList<TN> Children
        {
            get
            {
                IList<TN> list = new List<TN>();
                if( this.MachineComponent.Child != null )
                {
                    // A new tree node is created on every read; the child is held only on the gdml
                    // node, so the list has at most one entry.
                    list.Add( TN.Create( this.MachineComponent.Child as __Node, this, this.View ) );
                }
                return list;
            }
        }

        /// <summary>
        /// returns whether or not the tree node can insert items of the specified type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="maxCount"></param>
        /// <param name="asReplacement"></param>
        /// <returns></returns>
        public override bool IsInsertable( Type type, out int maxCount, out bool asReplacement )
        {
            if( typeof( V._ChildNode ).IsAssignableFrom( type ) )
            {
                maxCount = 1;
                // Only one child is allowed; inserting while one exists replaces it.
                asReplacement = ( this.MachineComponent.Child != null );
                return true;
            }
            maxCount = 0;
            asReplacement = false;
            return false;
        }

        /// <summary>
        /// Determines whether [has single child].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [has single child]; otherwise, <c>false</c>.
        /// </returns>
        public override bool HasSingleChild
        {
            get
            {
                return true;
            }
        }

        #endregion TN overrides

        #region public properties

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Category( @"CAT_MachineComponent" )]
        public string ID
        {
            get
            {
                return this.MachineComponent.Id;
            }
            set
            {
                if( value != this.MachineComponent.Id )
                {
                    this.MachineComponent.Id = value;
                    // update attached machine parts
                    Program.AddUpdateActions( UpdateActions.ConfigurationPanel );
                }
            }
        }

        #endregion public properties

        #region protected methods

        /// <summary>
        /// fills the given context menu with commands
        /// </summary>
        /// <param name="contextMenu"></param>
        /// <param name="tbm"></param>
        internal override void FillContextMenu( PopupMenuTool contextMenu, UltraToolbarsManager tbm )
        {
            base.FillContextMenu( contextMenu, tbm );

            ButtonTool bt_Verify = Program.GetButton<ButtonTool>( "ID_Cmd.Node.Verify", tbm );
            ToolBase t_Verify = contextMenu.Tools.InsertTool( 0, @"ID_Cmd.Node.Verify" );
            // After the Verify command is inserted at index 0, the tool that used to be first
            // starts a new group, which puts a separator below Verify.
            contextMenu.Tools[ 1 ].InstanceProps.IsFirstInGroup = true;
        }

        /// <summary>
        /// Collects the insertable items and adds as a popup menu.
        /// </summary>
        /// <param name="popInsertItems">The pop insert items.</param>
        /// <param name="tbm">The TBM.</param>
        protected override void CollectInsertableItems( PopupMenuTool popInsertItems, UltraToolbarsManager tbm )
        {
            // in this special case we do not filter out a parent type "t" as this would remove "Entity_t".
            CollectChildNodeTypes( popInsertItems, tbm );
        }

        /// <summary>
        /// inserts the given item type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal override TN InsertItem( Type type )
        {
            if( typeof( V._ChildNode ).IsAssignableFrom( type ) )
            {
                // Nothing is created or recorded if the user declines the replacement, and null is
                // returned.
                if( this.PromptReplace( this.MachineComponent.GetType(), this.MachineComponent.Child as __Node ) )
                {
                    // create new entity
                    __Node item = System.Activator.CreateInstance( type ) as __Node;
                    // The undo entry is recorded before the child is swapped, so it captures the
                    // old child as the replaced node.
                    UndoStack.RecordNodeReplaced( this.Owner, typeof( V._ChildNode ), this.MachineComponent, this.MachineComponent.Child as __Node, item );
                    this.MachineComponent.Child = item as V._ChildNode;
                    // update attached machine parts
                    this.InvalidateRenderRoot();
                    return TN.Create( item, this, this.View );
                }
                return null;
            }
            else
            {
                // Only child node types can be inserted here, matching IsInsertable.
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// adds a new child at the default position
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        internal override TN AddChild( __Node child )
        {
            return this.AddChild( -1, child.GetType(), child );
        }

        /// <summary>
        /// adds a new child at the given position and type
        /// </summary>
        /// <param name="index"></param>
        /// <param name="type"></param>
        /// <param name="child"></param>
        /// <returns></returns>
        internal override TN AddChild( int index, Type type, __Node child )
        {
            // Only index -1 sets the single child; other indices are passed to the base class
            // unchanged.
            if( index == -1 )
            {
                if( typeof( V._ChildNode ).IsAssignableFrom( type ) )
                {
                    UndoStack.RecordNodeAdded( this.Owner, -1, type, this.MachineComponent, child );
                    this.MachineComponent.Child = child as V._ChildNode;
                }
            }
            return base.AddChild( index, type, child );
        }

        internal override TN RemoveChild( __Node child )
        {
            if( child is V._ChildNode )
            {
                // The undo entry and clearing happen only when the given node is the current
                // child; the base removal runs in either case.
                if( this.MachineComponent.Child == child )
                {
                    UndoStack.RecordNodeRemoved( this.Owner, -1, typeof( V._ChildNode ), this.MachineComponent, child );
                    this.MachineComponent.Child = null;
                }
            }
            return base.RemoveChild( child );
        }

        /// <summary>
        /// returns the index of the given component
        /// </summary>
        /// <param name="child"></param>
        /// <returns>the index of the specified child node, or <c>-1</c> if the child node is not a member of this node</returns>
        internal override int IndexOf( __Node child )
        {
            if( child is V._ChildNode )
            {
                return 0;
            }
            return -1;
        }

        #endregion protected methods

        /// <summary>
        /// Gets the machine description.
        /// </summary>
        /// <returns></returns>
        public MachineDescription GetMachineDescription()
        {
            MachineDescription machineDescription = this.machineDescription;
            // The cached description is reused while it is valid; otherwise a new one is built by
            // visiting this component. The render-properties refresh is queued on every call,
            // cached or not.
            if( machineDescription == null || !machineDescription.IsValid )
            {
                VMakeMachineDescription v = new VMakeMachineDescription();
                v.Apply( this );
                machineDescription = v.MachineDescription;
            }
            this.machineDescription = machineDescription;
            Program.AddUpdateActions( UpdateActions.RenderProperties );
            return machineDescription;
        }

        /// <summary>
        /// Gets the render tree.
        /// </summary>
        /// <value>
        /// The render tree.
        /// </value>
        [Browsable( false )]
        public RenderTree RenderTree
        {
            get
            {
                if( this.renderTree == null || !this.renderTree.IsValid )
                {
                    // When creation fails, null is returned and the next read tries again.
                    if( RenderTree.Create( this.GetMachineDescription(), out this.renderTree ) != EResult.SUCCESS )
                    {
                        return null;
                    }
                }
                return this.renderTree;
            }
        }

        /// <summary>
        /// Disables the rendering of this machine
        /// </summary>
        public void DisableRedraw()
        {
            redrawDisabled++;
        }

        /// <summary>
        /// Enables the rendering of this machine
        /// </summary>
        public void EnableRedraw()
        {
            // Calls must pair with DisableRedraw; a redraw requested while disabled is deferred
            // and fires once when the count returns to zero.
            if( --redrawDisabled == 0 )
            {
                if( this.redrawNeeded )
                {
                    this.OnNeedRedraw();
                }
            }
        }

        int redrawDisabled = 0;
        bool redrawNeeded = false;
        /// <summary>
        /// occurs when the machine needs a redraw
        /// </summary>
        public event EventHandler NeedRedraw;
        protected void OnNeedRedraw()
        {
            // While redraw is disabled, only remember the request; EnableRedraw replays it.
            if( this.redrawDisabled > 0 )
            {
                this.redrawNeeded = true;
                return;
            }
            this.redrawNeeded = false;
            if( this.NeedRedraw != null )
            {
                this.NeedRedraw( this, EventArgs.Empty );
            }
        }


        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="ptMin"></param>
        /// <param name="ptMax"></param>
        public void GetBoundingBox( out SPoint3 ptMin, out SPoint3 ptMax )
        {
            ptMin = SPoint3.ORIGIN;
            ptMax = SPoint3.ORIGIN;

            MachineNodeBase machineNode;
            this.GetMachineDescription().GetRootNode( out machineNode );
            if( machineNode == null )
            {
                // With no root node, a fixed box of -10..10 on each axis is returned so the view
                // still has a non-empty extent.
                ptMin = new SPoint3( -10, -10, -10 );
                ptMax = new SPoint3( 10, 10, 10 );
                return;
            }

            machineNode.GetBoundingBox( out ptMin, out ptMax );
        }

        /// <summary>
        /// Calculates the bounding box.
        /// </summary>
        /// <param name="ptMin">The pt minimum.</param>
        /// <param name="ptMax">The pt maximum.</param>
        public void CalcBoundingBox( out SPoint3 ptMin, out SPoint3 ptMax )
        {
            ptMin = SPoint3.ORIGIN;
            ptMax = SPoint3.ORIGIN;

            MachineNodeBase machineNode;
            this.GetMachineDescription().GetRootNode( out machineNode );
            if( machineNode == null )
            {
                ptMin = new SPoint3( -10, -10, -10 );
                ptMax = new SPoint3( 10, 10, 10 );
                return;
            }

            machineNode.CalcBoundingBox( out ptMin, out ptMax );
        }

        /// <summary>
        /// Invalidates the render root.
        /// </summary>
        public void InvalidateRenderRoot()
        {
            // Only queues the update action; the cached description and render tree stay until
            // InvalidateRenderRootInternal runs.
            Program.AddUpdateActions( UpdateActions.InvalidateRenderRoot );
        }


        /// <summary>
        /// Invalidates the render root internal.
        /// </summary>
        public void InvalidateRenderRootInternal()
        {
            if( this.machineDescription != null )
            {
                // The root node is detached before disposing, and both caches are nulled, so the
                // next GetMachineDescription or RenderTree read rebuilds them.
                this.machineDescription.SetRootNode( (MachineNodeBase)null );
                this.machineDescription.Dispose();
                this.machineDescription = null;
            }
            if( this.renderTree != null )
            {
                this.renderTree.Dispose();
                this.renderTree = null;
            }
            this.OnNeedRedraw();
        }

        /// <summary>
        /// Deletes the render tree.
        /// </summary>
        public void DeleteRenderTree()
        {
            if( this.renderTree != null )
            {
                MachineNodeBase machineNode;
                // The root is read before the tree is disposed. Destruction starts at the root's
                // parent if it has one, so the whole hierarchy is freed.
                this.renderTree.GetRootNode( out machineNode );
                this.renderTree.Dispose();
                this.renderTree = null;
                if( machineNode != null )
                {
                    BaseClass anyParent;
                    machineNode.GetAnyParent( out anyParent );
                    if( anyParent != null )
                    {
                        Global.DestroyRecursive( anyParent );
                    }
                    else
                    {
                        Global.DestroyRecursive( machineNode );
                    }
                }
            }
        }

        internal override void Accept( TNVisitorBase visitor )
        {
            visitor.VisitMachineComponent( this );
        }
    }
}
