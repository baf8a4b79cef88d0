/*
 * Edits a working copy of an UltraTree's nodes in a modal form and writes the result back to the
 * source tree only when OK is clicked. The constructor clones the source tree into treeView1 by a
 * binary save and load, pairs each copied node with its original, and records several source
 * settings before overriding them on the copy. Toolbar buttons and drag-and-drop restructure the
 * copy, and the property grid follows its active node. OK_Click puts the recorded settings back on
 * the copy, loads the copy into the source tree, and then swaps the freshly loaded nodes for the
 * original node objects so existing references to them stay valid.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Summary description for NodePropertyEditor.
	/// </summary>
	public class NodePropertyEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Source tree passed to the constructor; it is serialized into the copy there, and
		/// OK_Click loads the edited copy back into it.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree treeViewBeingEdited;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Becomes true only on an activation that finds at least one root node, so with an empty
		/// tree the first-time setup in NodePropertyEditor_Activated runs again on each activation.
		/// </summary>
		private bool firstActivated;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Working copy that all edits act on; its Tag marks it as belonging to this editor.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree treeView1;
		private System.Windows.Forms.Splitter splitter1;
        private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Source Override.SelectionType, restored on the copy in OK_Click because Activated forces
		/// Single selection.
		/// </summary>
		private SelectType valueForSelectionTypeOnLoad;

		/// <summary>
		/// Source HideSelection, restored in OK_Click because the Load handler sets it to false on
		/// the copy.
		/// </summary>
		private bool valueForHideSelectionOnLoad = true;

        // The scrollable setting of the original tree.
        private Scrollbar valueForScrollable = Scrollbar.Default;

        // The node spacing after setting of the original tree.
        private int valueForNodeSpacingAfter = -1;

        // The display style of the original tree.
        private UltraTreeDisplayStyle valueForDisplayStyle = UltraTreeDisplayStyle.Standard;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnAddRoot;
		private System.Windows.Forms.ToolStripButton btnAddChild;
		private System.Windows.Forms.ToolStripButton btnAddSibling;
		private System.Windows.Forms.ToolStripButton btnRemove;
		private System.Windows.Forms.ToolStripButton btnEdit;
		private System.Windows.Forms.ToolStripButton btnClear;
		private System.Windows.Forms.ToolStripButton btnMoveUp;
		private System.Windows.Forms.ToolStripButton btnMoveDown;
		private System.Windows.Forms.ToolStripButton btnOutdent;
		private System.Windows.Forms.ToolStripButton btnIndent;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Label lblProperties;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// Maps each node of the copy (key) to the node of the source tree at the same path; filled
        /// once in the constructor and read by ReplaceNewNodesWithOriginals.
        /// </summary>
        private System.Collections.Generic.Dictionary< UltraTreeNode, UltraTreeNode> tempNodeMappings;


        /// <summary>
        /// Source SelectionBehavior; Activated sets UseOverride on the copy, and OK_Click puts this
        /// value back before saving.
        /// </summary>
        private SelectionBehavior valueForSelectionBehavior;

        #region UltraTree_DropHightLight_DrawFilter

        /// <summary>
        /// Draws the drop indicator during drag-and-drop; DragDrop reads its DropHightLightNode and
        /// DropLinePosition to decide where the nodes go.
        /// </summary>
        private UltraTree_DropHightLight_DrawFilter_Class UltraTree_DropHightLight_DrawFilter = new UltraTree_DropHightLight_DrawFilter_Class();

        #endregion // UltraTree_DropHightLight_DrawFilter 

		/*
         * Node Property Editor Constructor.
         * @param treeView original tree that this editor is supposed to change, 
         * any changes within this editor are simply temporary and will not be applied to the tree
         * until user hits the "OK" button.
         */
		public NodePropertyEditor(UltraTree treeView)
		{
			// Must run first, because the resource strings below are assigned to controls that
			// this call creates.
			InitializeComponent();
			// Added Resource code
			//
			this.label1.Text = Shared.SR.GetString("SelNodeEdit");
			this.Cancel.Text = Shared.SR.GetString("NodePropertyCancel");
			this.OK.Text = Shared.SR.GetString("NodePropertyOK");
			this.btnEdit.Text = Shared.SR.GetString("NodePropEdit");
			this.btnAddRoot.Text = Shared.SR.GetString("NodePropAddRoot");
			this.btnAddChild.Text = Shared.SR.GetString("NodePropAddChild");
			this.btnRemove.Text = Shared.SR.GetString("NodeEditDelete");
			this.btnClear.Text = Shared.SR.GetString("NodeEditClear");
			this.btnAddSibling.Text = Shared.SR.GetString("NodePropAddSibling");
			this.btnMoveUp.Text = Shared.SR.GetString("NodePropMoveUp");
			this.btnMoveDown.Text = Shared.SR.GetString("NodePropMoveDown");
			this.btnOutdent.Text = Shared.SR.GetString("NodePropOutdent");
			this.btnIndent.Text = Shared.SR.GetString("NodePropIndent");
			this.lblProperties.Text = Shared.SR.GetString("LD_PropertiesLabel");
			this.Text = Infragistics.Shared.SR.GetString("NodeEditorTitle");
			// End of Resource Code

			this.treeViewBeingEdited = treeView;

			// clone the tree
			MemoryStream stream = new MemoryStream();
			// Round-trips the source through memory; Position is reset to 0 so LoadFromBinary
			// reads from the start of what was just written.
			this.treeViewBeingEdited.SaveAsBinary(stream);
			stream.Position = 0;
			this.treeView1.LoadFromBinary(stream);
			stream.Close();

            this.tempNodeMappings = new Dictionary<UltraTreeNode, UltraTreeNode>();
            // Built right after the load, while both trees still have identical shape, because the
            // pairing matches nodes by index at each level.
            this.PopulateTempNodeMappings(this.treeViewBeingEdited.Nodes, this.treeView1.Nodes);

			// mark the cloned tree as NodePropertyEditor, so that we can do some operations based on that knowledge
			this.treeView1.Tag = "NodePropertyEditor";
			// The image list is shared by reference so node images in the copy resolve the same
			// way as in the source.
			this.treeView1.ImageList = treeView.ImageList;

			// Copy the ImageTransparentColor over as well.
			//
			this.treeView1.ImageTransparentColor = treeView.ImageTransparentColor;

            // Set IsOnNodePropertyEditor so that the events like ControlAdded
            // or ControlRemoved or ChildIndex changed etc... do not reset nodes
            // up. We don't want to do that because we just had them loaded in.
            //
            this.treeView1.IsOnNodePropertyEditor = true;

            this.treeView1.UseOsThemes = this.treeViewBeingEdited.UseOsThemes;

            // Copy the AlphaBlending mode from the original tree.
            //
            this.treeView1.AlphaBlendMode = this.treeViewBeingEdited.AlphaBlendMode;

            this.label1.BackColor = Color.Transparent;

            // The property grid is initialized with the source tree, while SelectedObject is later
            // set to nodes of the copy.
            this.propertyGrid1.Initialize( treeView );

            this.treeView1.EditorControlContainer = treeView.EditorControlContainer;

			// InitializeComponent sets the same Accept and Cancel buttons; Cancel closes through
			// its DialogResult without touching the source tree.
			this.AcceptButton = this.OK;
			this.CancelButton = this.Cancel;

			// Captured from the source before any override, so OK_Click can restore it on the copy
			// before the save.
			this.valueForHideSelectionOnLoad = treeViewBeingEdited.HideSelection;

			this.valueForSelectionTypeOnLoad = treeViewBeingEdited.Override.SelectionType;

            // The filter raises Invalidate to repaint the copy and QueryStateAllowedForNode so the
            // form can limit drop positions per node.
            UltraTree_DropHightLight_DrawFilter.Invalidate += new EventHandler( UltraTree_DropHightLight_DrawFilter_Invalidate );
            UltraTree_DropHightLight_DrawFilter.QueryStateAllowedForNode +=
                new UltraTree_DropHightLight_DrawFilter_Class.QueryStateAllowedForNodeEventHandler( UltraTree_DropHightLight_DrawFilter_QueryStateAllowedForNode );
            this.treeView1.DrawFilter = UltraTree_DropHightLight_DrawFilter;

            // Drag chain: SelectionDragStart starts the drag with the selected nodes, DragOver
            // sets the highlight and effect, DragDrop moves the nodes, and QueryContinueDrag and
            // DragLeave clear the highlight.
            this.treeView1.AllowDrop = true;
            this.treeView1.SelectionDragStart +=new EventHandler( treeView1_SelectionDragStart );
            this.treeView1.DragDrop += new DragEventHandler( treeView1_DragDrop );
            this.treeView1.DragOver += new DragEventHandler( treeView1_DragOver );
            this.treeView1.QueryContinueDrag += new QueryContinueDragEventHandler( treeView1_QueryContinueDrag );
            this.treeView1.DragLeave += new EventHandler( treeView1_DragLeave );

            // Each setting is recorded from the source and then overridden on the copy, which
            // shows default scrollbars and a node spacing of 1; OK_Click restores the recorded
            // values.
            this.valueForScrollable = treeViewBeingEdited.Scrollable;
            this.treeView1.Scrollable = Scrollbar.Default;

            this.valueForNodeSpacingAfter = treeViewBeingEdited.Override.NodeSpacingAfter;
            this.treeView1.Override.NodeSpacingAfter = 1;

            // Copy over the SelectionBehavior property.
            //
            this.valueForSelectionBehavior = treeViewBeingEdited.SelectionBehavior;

            // Recorded here; the copy is switched to Standard display in the first successful
            // Activated.
            this.valueForDisplayStyle = treeViewBeingEdited.DisplayStyle;
		}

        #region DrawFilter Code

        /// <summary>
        /// Leaving the tree clears the drop indicator so no stale highlight is painted.
        /// </summary>
        private void treeView1_DragLeave( object sender, EventArgs e )
        {
            UltraTree_DropHightLight_DrawFilter.ClearDropHighlight( );
        }

        /// <summary>
        /// Walks up from the node's parent and returns true at the first selected ancestor. The
        /// node itself is not checked, so a selected node can still be a drop target. DragOver uses
        /// this to refuse targets inside a dragged subtree, which would place a node beneath
        /// itself.
        /// </summary>
        private bool IsAnyParentSelected( UltraTreeNode node )
        {
            UltraTreeNode n = node.Parent;
            bool ret = false;
            while ( n != null )
            {
                if ( n.Selected )
                {
                    ret = true;
                    break;
                }

                n = n.Parent;
            }
            return ret;
        }

        private void treeView1_QueryContinueDrag( object sender, QueryContinueDragEventArgs e )
        {
            // Make sure that the user in fact pressed the Escape key to cancel the drag drop.
            //
            if ( e.EscapePressed )
            {
                // Cancelling stops the drag without DragDrop running, so the highlight has to be
                // cleared here.
                e.Action = DragAction.Cancel;

                // Clear the drop highlight (restore the draw filter to its befor drag-drop state).
                //
                UltraTree_DropHightLight_DrawFilter.ClearDropHighlight( );
            }
        }

        private void UltraTree_DropHightLight_DrawFilter_Invalidate( object sender, EventArgs e )
        {
            // Repaints the copy whenever the draw filter changes what it draws.
            this.treeView1.Invalidate( );
        }

        private void UltraTree_DropHightLight_DrawFilter_QueryStateAllowedForNode( 
            object sender, UltraTree_DropHightLight_DrawFilter_Class.QueryStateAllowedForNodeEventArgs e )
        {
            // If the node is selected and we are going to highlight top and bottom edges for dropping,
            // then allow dropping above the selected node and below the node.
            //
            if ( e.Node.Selected )
            {
                // A selected node is being dragged itself, so only the above and below positions
                // are offered for it, never on the node.
                e.StatesAllowed = DropLinePositionEnum.AboveNode | DropLinePositionEnum.BelowNode;

                // Also set the edge sensitivity to half of the node height, so that the user can
                // move the nodes above and below selected node group.
                //
                UltraTree_DropHightLight_DrawFilter.EdgeSensitivity = e.Node.Bounds.Height / 2;
            }
            // Otherwise reset the edge sensitivity to one third of the node height.
            //
            else
                UltraTree_DropHightLight_DrawFilter.EdgeSensitivity = e.Node.Bounds.Height / 3;
        }

        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            // e.X and e.Y are screen coordinates; the node lookup needs client coordinates.
            Point p = this.treeView1.PointToClient( new Point( e.X, e.Y ) );

            UltraTreeNode node = this.treeView1.GetNodeFromPoint( p );

            // No node under the cursor, or a node inside a selected subtree, refuses the drop and
            // clears the highlight.
            if ( null == node )
            {
                e.Effect = DragDropEffects.None;
                UltraTree_DropHightLight_DrawFilter.ClearDropHighlight( );
            }
            else if ( this.IsAnyParentSelected( node ) )
            {
                e.Effect = DragDropEffects.None;
                UltraTree_DropHightLight_DrawFilter.ClearDropHighlight( );
            }
            else
            {
                // Set the drop highlight.
                //
                UltraTree_DropHightLight_DrawFilter.SetDropHighlightNode( node, p );

                // Move is the only effect DoDragDrop allows in treeView1_SelectionDragStart.
                e.Effect = DragDropEffects.Move;
            }
        }

        private void treeView1_DragDrop( object sender, DragEventArgs e )
        {
            UltraTreeNode newNode = null;
            // Read before ClearDropHighlight is called at the end, which resets the filter.
            UltraTreeNode dropNode = UltraTree_DropHightLight_DrawFilter.DropHightLightNode;

            // Get the nodes that are being dragged.
            //
            SelectedNodesCollection nodesBeingDragged
                = (SelectedNodesCollection)e.Data.GetData( typeof( SelectedNodesCollection ) );
            // Data of any other type is ignored; only the SelectedNodesCollection set in
            // treeView1_SelectionDragStart is handled.
            if ( null == nodesBeingDragged )
            {
                this.UltraTree_DropHightLight_DrawFilter.ClearDropHighlight( );
                return;
            }

            // Clone it and sort it.
            //
            nodesBeingDragged = nodesBeingDragged.Clone( ) as SelectedNodesCollection;
            nodesBeingDragged.SortByPosition( );

            switch ( UltraTree_DropHightLight_DrawFilter.DropLinePosition )
            {
                // On a node, each dragged node is appended to the target's children in order.
                case DropLinePositionEnum.OnNode:
                    for ( int i = 0; i <= nodesBeingDragged.Count - 1; i++ )
                    {
                        newNode = nodesBeingDragged[i];

                        newNode.Reposition( dropNode.Nodes );
                    }
                    break;
                // Below: each node goes after the previously moved one; dragging A, B, C below T
                // gives T, A, B, C.
                case DropLinePositionEnum.BelowNode:
                    for ( int i = 0; i <= nodesBeingDragged.Count - 1; i++ )
                    {
                        newNode = nodesBeingDragged[i];

                        newNode.Reposition( dropNode, NodePosition.Next );
                        dropNode = newNode;
                    }
                    break;
                // Above: every node goes just before the fixed target; dragging A, B, C above T
                // gives A, B, C, T.
                case DropLinePositionEnum.AboveNode:
                    for ( int i = 0; i <= nodesBeingDragged.Count - 1; i++ )
                    {
                        newNode = nodesBeingDragged[i];
                        newNode.Reposition( dropNode, NodePosition.Previous );
                    }
                    break;
            }

            this.UltraTree_DropHightLight_DrawFilter.ClearDropHighlight( );
			
            // The last moved node becomes active and selected; if no node was moved it stays null
            // and nothing is selected.
            this.treeView1.ActiveNode = newNode;
            if ( null != newNode )
                newNode.Selected = true;
        }

        private void treeView1_SelectionDragStart( object sender, EventArgs e )
        {
            // The payload is the live selection collection, which DragDrop reads back by its type.
            treeView1.DoDragDrop( treeView1.SelectedNodes, DragDropEffects.Move );
        }

        #endregion // DrawFilter Code


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal are designer components released; the base class is always
			// called.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodePropertyEditor));
			this.label1 = new System.Windows.Forms.Label();
			this.lblProperties = new System.Windows.Forms.Label();
			this.Cancel = new System.Windows.Forms.Button();
			this.OK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel4 = new System.Windows.Forms.Panel();
			this.treeView1 = new Infragistics.Win.UltraWinTree.UltraTree();
			this.panel3 = new System.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnAddRoot = new System.Windows.Forms.ToolStripButton();
			this.btnAddChild = new System.Windows.Forms.ToolStripButton();
			this.btnAddSibling = new System.Windows.Forms.ToolStripButton();
			this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
			this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
			this.btnOutdent = new System.Windows.Forms.ToolStripButton();
			this.btnIndent = new System.Windows.Forms.ToolStripButton();
			this.btnEdit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnRemove = new System.Windows.Forms.ToolStripButton();
			this.btnClear = new System.Windows.Forms.ToolStripButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
			this.panel3.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblProperties
			// 
			resources.ApplyResources(this.lblProperties, "lblProperties");
			this.lblProperties.Name = "lblProperties";
			// 
			// Cancel
			// 
			resources.ApplyResources(this.Cancel, "Cancel");
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Name = "Cancel";
			// 
			// OK
			// 
			resources.ApplyResources(this.OK, "OK");
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Name = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Name = "panel1";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.propertyGrid1);
			this.panel2.Controls.Add(this.lblProperties);
			this.panel2.MinimumSize = new System.Drawing.Size(50, 0);
			this.panel2.Name = "panel2";
			// 
			// propertyGrid1
			// 
			resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.CommandsActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.propertyGrid1.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid1.CommandsLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Name = "propertyGrid1";
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Controls.Add(this.treeView1);
			this.panel4.Controls.Add(this.panel3);
			this.panel4.MinimumSize = new System.Drawing.Size(250, 0);
			this.panel4.Name = "panel4";
			// 
			// treeView1
			// 
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.Name = "treeView1";
			this.treeView1.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView1_OnAfterActivate);
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.toolStrip1);
			this.panel3.Name = "panel3";
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddRoot,
            this.btnAddChild,
            this.btnAddSibling,
            this.btnMoveUp,
            this.btnMoveDown,
            this.btnOutdent,
            this.btnIndent,
            this.btnEdit,
            this.toolStripSeparator1,
            this.btnRemove,
            this.btnClear});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// btnAddRoot
			// 
			resources.ApplyResources(this.btnAddRoot, "btnAddRoot");
			this.btnAddRoot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAddRoot.Name = "btnAddRoot";
			this.btnAddRoot.Click += new System.EventHandler(this.btnAddRoot_Click);
			// 
			// btnAddChild
			// 
			resources.ApplyResources(this.btnAddChild, "btnAddChild");
			this.btnAddChild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAddChild.Name = "btnAddChild";
			this.btnAddChild.Click += new System.EventHandler(this.btnAddChild_Click);
			// 
			// btnAddSibling
			// 
			resources.ApplyResources(this.btnAddSibling, "btnAddSibling");
			this.btnAddSibling.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAddSibling.Name = "btnAddSibling";
			this.btnAddSibling.Click += new System.EventHandler(this.btnAddSibling_Click);
			// 
			// btnMoveUp
			// 
			resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
			this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// btnMoveDown
			// 
			resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
			this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// btnOutdent
			// 
			resources.ApplyResources(this.btnOutdent, "btnOutdent");
			this.btnOutdent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOutdent.Name = "btnOutdent";
			this.btnOutdent.Click += new System.EventHandler(this.btnOutdent_Click);
			// 
			// btnIndent
			// 
			resources.ApplyResources(this.btnIndent, "btnIndent");
			this.btnIndent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnIndent.Name = "btnIndent";
			this.btnIndent.Click += new System.EventHandler(this.btnIndent_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// NodePropertyEditor
			// 
			this.AcceptButton = this.OK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.Cancel;
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Name = "NodePropertyEditor";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Activated += new System.EventHandler(this.NodePropertyEditor_Activated);
			this.Load += new System.EventHandler(this.NodePropertyEditor_Load);
			this.Resize += new System.EventHandler(this.NodePropertyEditor_Resize);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/* 
		 * This method is called when node property editor is shown for the 
		 * first time. It centers the form and selects the first node of the copied tree.
		 */
		private void NodePropertyEditor_Load(object sender, System.EventArgs e)
		{
			// MinimumSize is set to the loaded size, so the dialog can be enlarged but never made
			// smaller than it first appears.
			this.propertyGrid1.SelectedObject = this.treeView1.ActiveNode;
			this.CenterToParent();
			this.MinimumSize = this.Size;
			this.treeView1.HideSelection = false;

			// The first root is selected only when the copy has nodes; an empty tree leaves
			// nothing selected.
			if (this.treeView1.Nodes.Count > 0)
				treeView1.InternalSelectItem(this.treeView1.Nodes[0], true, true);
		}

		/*
		 * This method is called every time that the form is activated.
		 */
		private void NodePropertyEditor_Activated(object sender, System.EventArgs e)
		{
			// Only initialize the temporary tree until a node has been selected for the first time.
			if (!this.firstActivated)
			{
				// Set the Visual Properties of the temporary Tree.
				this.treeView1.Override.SelectionType = SelectType.Single;

                // The SelectionBehavior needs to use the Override's SelectionType.
                //
                this.treeView1.SelectionBehavior = SelectionBehavior.UseOverride;

                // Reset the display style to standard.
                //
                this.treeView1.DisplayStyle = UltraTreeDisplayStyle.Standard;

				// Select the first node.
				if (this.treeView1.Nodes.Count > 0)
				{
					// The first root is made active and selected, and the grid is pointed at it;
					// firstActivated is set only on this path.
					this.treeView1.ActiveNode = this.treeView1.Nodes[0];
					this.treeView1.InternalSelectItem(this.treeView1.Nodes[0], true, true);
					// set the SelectedObject of the property grid.
					this.propertyGrid1.SelectedObject = this.treeView1.ActiveNode;

					this.firstActivated = true;	
				}
			}

			// Runs on every activation, whether or not the one-time setup ran.
			this.VerifyToolbarButtonStates();
		}

		private void NodePropertyEditor_Resize(object sender, System.EventArgs e)
		{
		}

		/*
		 * Gets or sets the reference to the UltraTree control which contains a reference to the temporary 
		 * tree.
		 */
		internal UltraTree UltraTreeView
		{
			// Returns the working copy, not the source tree.
			get 
			{
				return this.treeView1;
			}

			set
			{
				// Replaces only the field; handlers and the draw filter set in the constructor
				// stay on the previous tree.
				this.treeView1 = value;
			}
		}

		/*
		 * Enables or disables the toolbar buttons that need nodes in the tree.
		 */
		private void EnableControls(bool enable)
		{			
                // Leaves Add Root, Indent and Outdent alone; callers follow with
                // VerifyToolbarButtonStates, which resets every button from the active node.
                this.btnAddChild.Enabled = enable;
                this.btnAddSibling.Enabled = enable;
                this.btnRemove.Enabled = enable;
                this.btnEdit.Enabled = enable;
                this.btnClear.Enabled = enable;
                this.btnMoveUp.Enabled = enable;
                this.btnMoveDown.Enabled = enable;
		}

		/*
		 * Restores the settings of the original tree on the temporary tree and loads the
		 * temporary tree back into the original tree.
		 */
		private void OK_Click(object sender, System.EventArgs e)
		{
            // Cache the tree's Tag property.
            //
			object origTag = ((System.Windows.Forms.Control)this.treeViewBeingEdited).Tag;

			// Every recorded setting is put back on the copy before SaveAsBinary, so the source
			// tree gets its own settings back rather than the editor's overrides.
			if (this.treeView1.HideSelection != this.valueForHideSelectionOnLoad)
			{
				this.treeView1.HideSelection = this.valueForHideSelectionOnLoad;
			}

            // Set the selection type back to original in the temp tree before doing
            // the binary save.
            // --------------------------------------------------------------------
            if (this.treeView1.Override.SelectionType != this.valueForSelectionTypeOnLoad)
				this.treeView1.Override.SelectionType = this.valueForSelectionTypeOnLoad;
            // --------------------------------------------------------------------

            if ( this.treeView1.Scrollable != this.valueForScrollable )
                this.treeView1.Scrollable = this.valueForScrollable;   

            if ( this.treeView1.Override.NodeSpacingAfter != this.valueForNodeSpacingAfter )
                this.treeView1.Override.NodeSpacingAfter = this.valueForNodeSpacingAfter;

            // Set the SelectionBehavior property in the temp editing tree before saving
            // it as binary.
            //
            if ( this.treeView1.SelectionBehavior != this.valueForSelectionBehavior )
                this.treeView1.SelectionBehavior = this.valueForSelectionBehavior;

            if ( this.treeView1.DisplayStyle != this.valueForDisplayStyle )
                this.treeView1.DisplayStyle = this.valueForDisplayStyle;

            // Save the temporary tree in binary
            MemoryStream stream = new MemoryStream();
			// OK has DialogResult.OK, so the form closes once this handler returns.
			this.treeView1.SaveAsBinary(stream);
			// Position the pointer back to 0.
			stream.Position = 0;

            // Disable the designer change notifications while loading the nodes
            // into the source tree.
            //
            this.treeViewBeingEdited.InternalDesignerChangeNotificationsDisabled = true;

            // Now load the value back into the source tree.
			this.treeViewBeingEdited.LoadFromBinary( stream );
            // Designer notifications stay off through the load, the key clear and the node swap,
            // and are turned back on only afterwards.
            stream.Close();

            // Clears the source tree's key table before original node objects are put back in
            // place of the loaded ones.
            this.treeViewBeingEdited.TreeNodeKeys.Clear();

            // Both trees now have the same shape because the source was just loaded from the copy.
            this.ReplaceNewNodesWithOriginals(this.treeViewBeingEdited.Nodes, this.treeView1.Nodes);

            // Re-enable the designer change notifications.
            //
            this.treeViewBeingEdited.InternalDesignerChangeNotificationsDisabled = false;

			// Restore the Tag cached above.
            //
			((Control)this.treeViewBeingEdited).Tag = origTag;

			// The count of the copy equals that of the source after the load, so Nodes[0] of the
			// source exists here.
			if(this.treeView1.Nodes.Count>0)
				this.treeViewBeingEdited.ActiveNode=this.treeViewBeingEdited.Nodes[0] ;
		}

		/// <summary>
		/// Update propertygrid everytime a new node is selected so that the propertygrid will show the visual
		/// attributes of that node.
		/// </summary>
		private void treeView1_OnAfterActivate(object sender, NodeEventArgs e)
		{
			// Fires whenever the active node changes, including through the toolbar helpers, so
			// the grid and buttons follow the active node.
			this.propertyGrid1.SelectedObject = e.TreeNode;

			this.VerifyToolbarButtonStates();
		}

        /// <summary>
        /// Recurses in parallel over both trees, pairing nodes by index at each level. For example,
        /// the copy's root 1, child 0 maps to the source's root 1, child 0. Both collections must
        /// have the same shape.
        /// </summary>
        private void PopulateTempNodeMappings( TreeNodesCollection originalNodes, TreeNodesCollection tempNodes )
        {
            UltraTreeNode oNode;
            UltraTreeNode tNode;

            for (int i = 0; i < originalNodes.Count; i++)
            {
                oNode = originalNodes[i];
                tNode = tempNodes[i];

                this.tempNodeMappings[tNode] = oNode;

                this.PopulateTempNodeMappings(oNode.Nodes, tNode.Nodes);
            }
        }

		/*
		 * helper method which replaces the newly loaded nodes in the source tree with the original node
		 * instances, initialized from the newly loaded nodes, so that the original node objects are preserved.
		 */
		private void ReplaceNewNodesWithOriginals(TreeNodesCollection newNodes, TreeNodesCollection tempNodes)
		{
            UltraTreeNode newNode;
            UltraTreeNode tempNode;
			UltraTreeNode sourceNode;            

            for (int i = 0; i < newNodes.Count; i++)
            {
                newNode = newNodes[i];
                tempNode = tempNodes[i];

                // Each node of the copy maps to at most one original, and nodes created in the
                // editor are absent from the map.
                if (this.tempNodeMappings.TryGetValue(tempNode, out sourceNode))
                {
                    // store the children
                    List<UltraTreeNode> children = new List<UltraTreeNode>();
                    // The loaded children are stashed and detached, and the original's old
                    // children are cleared, so afterwards the original holds exactly the loaded
                    // children.
                    for (int nodeIndex = 0; nodeIndex < newNode.Nodes.Count; nodeIndex++)
                        children.Add(newNode.Nodes[nodeIndex]);

                    // clear the tree
                    newNode.Nodes.Clear();

                    // sync the tree
                    sourceNode.InitializeFrom(newNode);

                    // put the node's children back
                    sourceNode.Nodes.Clear();
                    for (int ni = 0; ni < children.Count; ni++)
                        sourceNode.Nodes.Add(children[ni]);

                    // Replacing at the same index keeps the sibling order of the loaded tree.
                    newNodes.RemoveAt(i);
                    newNodes.Insert(i, sourceNode);


                    // Recursion continues under the original, whose children are now the loaded
                    // ones, so the copy's children still line up by index.
                    this.ReplaceNewNodesWithOriginals(sourceNode.Nodes, tempNode.Nodes);
                }
				else
				// The source node was not found in the mappings, so continue with the children of the new node.
					this.ReplaceNewNodesWithOriginals(newNode.Nodes, tempNode.Nodes);
			}
		}

        #region Toolbar Methods

        // Add Root Button Methods

        private void btnAddRoot_Click(object sender, EventArgs e)
        {
            // Each toolbar handler only delegates to its helper below.
            this.AddRootHelper();
        }


        // Add Child Button Methods

        private void btnAddChild_Click(object sender, EventArgs e)
        {
            this.AddChildHelper();
        }

        private void btnAddSibling_Click(object sender, EventArgs e)
        {
            this.AddSiblingHelper();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            this.RemoveHelper();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.EditHelper();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.ClearHelper();
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            this.MoveUpHelper();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            this.MoveDownHelper();
        }

        private void btnOutdent_Click(object sender, EventArgs e)
        {
            this.OutdentHelper();
        }

        private void btnIndent_Click(object sender, EventArgs e)
        {
            this.IndentHelper();
        }

        #endregion Button Methods

        #region Helper Methods

        private void AddRootHelper()
        {
            // BeginUpdate and EndUpdate batch the add and scroll into one repaint.
            this.treeView1.BeginUpdate( );

            TreeNodesCollection tnc = this.treeView1.Nodes;
            // The new node is appended, so it sits at index Count - 1.
            tnc.Add( );
            tnc[tnc.Count - 1].BringIntoView( );
            this.treeView1.EndUpdate( true );

            // Selects the new node and opens its label for editing right away.
            this.treeView1.InternalSelectItem( tnc[tnc.Count - 1], true, true );
            this.treeView1.ActiveNode.BeginEdit( true );

            this.VerifyToolbarButtonStates();
        }

        private void AddChildHelper()
        {
            UltraTreeNode sn = this.treeView1.ActiveNode;

            // With no active node nothing is added, and the button states are not refreshed.
            if (null != sn)
            {
                this.treeView1.BeginUpdate( );
                UltraTreeNode n = sn.Nodes.Add();
                n.BringIntoView( );
                this.treeView1.EndUpdate( true );

                this.treeView1.InternalSelectItem( n, true, true );
                this.treeView1.ActiveNode.BeginEdit( true );

                this.VerifyToolbarButtonStates();
            }
        }

        private void AddSiblingHelper()
        {
            UltraTreeNode sn = this.treeView1.ActiveNode;
            if (sn == null)
                return;
            
            TreeNodesCollection sc = null;
            // A root node's siblings are the control's own Nodes collection; for any other node
            // they are its parent's children.
            if (sn.Parent == null)
                sc = sn.Control.Nodes;
            else
                sc = sn.Parent.Nodes;

            this.treeView1.BeginUpdate( );
            UltraTreeNode n = sc.Add();
            n.BringIntoView( );
            this.treeView1.EndUpdate( true );

            this.treeView1.InternalSelectItem( n, true, true );
            this.treeView1.ActiveNode.BeginEdit( true );

            this.VerifyToolbarButtonStates();
        }

        private void RemoveHelper()
        {
            // The fallback node is found before Remove, while the node still has siblings and a
            // parent: first the next sibling, then the previous one, then the parent.
            UltraTreeNode snNext = this.treeView1.ActiveNode;

            // Set the next node to select after removing this node.
            UltraTreeNode nextNode = snNext.GetSibling(NodePosition.Next);
            if (nextNode == null)
                nextNode = snNext.GetSibling(NodePosition.Previous);
            if (nextNode == null)
                nextNode = snNext.Parent;

            UltraTreeNode sn = this.treeView1.ActiveNode;
            if (sn != null)
                sn.Remove();

            // No nodes left in the tree so disable
            // all controls (Note that Root node will be always enabled).
            if (this.treeView1.Nodes.Count == 0)
                this.EnableControls(false);
            else
            {
                if (nextNode != null)
                    nextNode.Selected = true;
                this.treeView1.ActiveNode = nextNode;
            }

            this.VerifyToolbarButtonStates();
        }
        
        private void EditHelper()
        {
            // Opens the active node's label for in-place editing.
            this.treeView1.ActiveNode.BeginEdit( true );

            this.VerifyToolbarButtonStates();
        }

        private void ClearHelper()
        {                             
            string s = Shared.SR.GetString("AllNodesDelete");
            // The clear runs only after a Yes in the confirmation box; on No the tree is left
            // unchanged.
            DialogResult result = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(s, "Infragistics UltraWinTree", MessageBoxButtons.YesNo, MessageBoxIcon.None);
            if (result == DialogResult.Yes)
            {
                this.treeView1.Nodes.Clear();                    
                // The grid is emptied because the node it showed no longer exists.
                this.propertyGrid1.SelectedObject = null;
                this.EnableControls(false);
                this.btnAddRoot.Enabled = true;
            }

            this.VerifyToolbarButtonStates();
        }

        private void MoveUpHelper()
        {
            this.MoveHelper(true);
        }

        private void MoveDownHelper()
        {
            this.MoveHelper(false);
        }

        private void MoveHelper(bool up)
        {
            UltraTreeNode t = this.treeView1.ActiveNode;
            if (t == null)
                return;

            // Up swaps the node with its previous sibling; down swaps it with its next sibling.
            NodePosition pos = up ? NodePosition.Previous : NodePosition.Next;
            int currentIndex = t.Index;
            TreeNodesCollection tnc = null;
            
            if (t.IsRootLevelNode)
                tnc = this.treeView1.Nodes;
            else
            {
                if (t.ParentNodesCollection != null)
                    tnc = t.ParentNodesCollection;
                else
                    return;
            }

            int sibCount = tnc.Count;
            // Only moves when there is more than one sibling and the index is in range. For
            // example, a node at index 2 of 4 moved up goes before index 1, and tnc[1] is then the
            // moved node.
            if ( sibCount > 1 && currentIndex >= 0 && currentIndex < sibCount )
            {                                
                // Get a previous or next sibling
                UltraTreeNode sib = t.GetSibling( pos );
                if ( sib != null )
                {
                    // Reposition the node
                    t.Reposition(sib, pos);

                    if (pos == NodePosition.Previous)
                        currentIndex--;
                    else
                        currentIndex++;

                    // The adjusted index finds the moved node in its new slot, which is then
                    // activated and selected.
                    UltraTreeNode newNode = tnc[currentIndex];
                    this.treeView1.ActiveNode = newNode;
                    newNode.Selected = true;
                }
            }

            this.VerifyToolbarButtonStates();
        }

        private void OutdentHelper()
        {
            UltraTreeNode node = this.treeView1.ActiveNode;
            // Root nodes have no parent level to move up to.
            if ( null == node || node.IsRootLevelNode )
                return;

            TreeNodesCollection parentChildNodes = node.Parent.ParentNodesCollection;
            // The node becomes the next sibling of its former parent; a parent at index 3 places
            // it at index 4.
            int insertIndex = node.Parent.Index + 1;

            node.Reposition( parentChildNodes, insertIndex );

            this.treeView1.ActiveNode = parentChildNodes[ insertIndex ];
            this.treeView1.ActiveNode.Selected = true;

            this.VerifyToolbarButtonStates();
        }

        private void IndentHelper()
        {
            UltraTreeNode node = this.treeView1.ActiveNode;
            if ( null == node )
                return;

            // Obtain node's previous sibling.
            UltraTreeNode prevSibling = node.GetSibling( NodePosition.Previous );
            if ( prevSibling != null )
            {
                // indent the node by making it a child of the sibling.
                node.Reposition( prevSibling.Nodes );

                // The node is appended to the sibling's children, so it is now the last child.
                this.treeView1.ActiveNode = prevSibling.Nodes[prevSibling.Nodes.Count - 1];
                this.treeView1.ActiveNode.Selected = true;
            }

            this.VerifyToolbarButtonStates();
        }

        /// <summary>
        /// Recomputes every toolbar button from the active node and the node count; Add Root is
        /// always on.
        /// </summary>
        private void VerifyToolbarButtonStates()
        {
            this.btnAddRoot.Enabled = true;

            UltraTreeNode node = this.treeView1.ActiveNode;
            bool disable = node == null;

            // If no active node then disable all buttons except the add root button.
            this.btnAddChild.Enabled = !disable;
            this.btnAddSibling.Enabled = !disable;
            this.btnEdit.Enabled = !disable;
            this.btnRemove.Enabled = !disable;
            // Clear depends only on the tree having any root node, not on the active node.
            this.btnClear.Enabled = this.treeView1.Nodes.Count > 0;

            if ( null != node )
            {
                if ( node.IsRootLevelNode )
                {
                    // Move Up needs a previous sibling and Move Down a next one. For a root at
                    // index 0 of 3, Up is off and Down is on.
                    this.btnMoveUp.Enabled = this.treeView1.Nodes.IndexOf( node ) > 0;
                    this.btnMoveDown.Enabled = this.treeView1.Nodes.IndexOf( node ) < this.treeView1.Nodes.Count - 1;
                    this.btnOutdent.Enabled = false;
                }
                else
                {
                    this.btnMoveUp.Enabled = node.ParentNodesCollection.IndexOf( node ) > 0;
                    this.btnMoveDown.Enabled = node.ParentNodesCollection.IndexOf( node ) < node.ParentNodesCollection.Count - 1;
                    // Outdent is allowed for any non-root node, since OutdentHelper moves it under
                    // its grandparent's collection.
                    this.btnOutdent.Enabled = true;
                }

                UltraTreeNode prevSibling = node.GetSibling( NodePosition.Previous );
                // Indent needs a previous sibling, the same test IndentHelper makes.
                this.btnIndent.Enabled = null != prevSibling;
            }
            else
            {
                this.btnMoveUp.Enabled = false;
                this.btnMoveDown.Enabled = false;
                this.btnOutdent.Enabled = false;
                this.btnIndent.Enabled = false;
            }

            // The grid is disabled whenever it has no node to show, for example after Clear.
            this.propertyGrid1.Enabled = this.propertyGrid1.SelectedObject != null;
        }

        #endregion // Helper Methods
	}
}
