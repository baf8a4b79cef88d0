/*
 * Modal dialog that edits which groups of a popup gallery tool belong to a
 * GalleryToolItemGroupKeysCollection. The left list shows the tool's groups, minus those removed
 * by the combo box choice, and the right list mirrors the collection in its order. Add, Remove,
 * Move Up and Move Down change the collection by group key as soon as they are clicked. After each
 * change, both lists are rebuilt and SetButtonsEnabledState recomputes which buttons can be used.
 * OK and Cancel only set the DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class GalleryToolItemGroupKeysCollectionEditorForm :System.Windows.Forms.Form
	{
        #region Private Members

        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btRemove;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ListBox lbAvailableKeys;
        private System.Windows.Forms.ListBox lbKeysInCollection;
        private System.Windows.Forms.Label lbItemsInCollection;
        private Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupKeysCollection collection;
        private System.Windows.Forms.ComboBox cbFilterType;
		private System.Windows.Forms.Button btMoveUp;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        #endregion //Private Members

        #region Constructor

        public GalleryToolItemGroupKeysCollectionEditorForm( GalleryToolItemGroupKeysCollection collection )
		{
            // The collection is stored before anything else because the lines after
            // InitializeComponent read its ToolbarsManager.
            this.collection = collection;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Initialize the filter type combo box
            this.cbFilterType.Items.Add( Shared.SR.GetString("GroupsCollectionEditorDlg_AllGroupsNotInAnyFilter") );
            // The order of these items matters: RepopulateAvailableKeys treats index 0 as the 'not
            // in any filter' mode and any other index as the 'not in this filter' mode.
            this.cbFilterType.Items.Add(Shared.SR.GetString("GroupsCollectionEditorDlg_AllGroupsNotInThisFilter"));

            // Replaces the designer's literal captions with resource strings; the move buttons get
            // images below instead of text.
            LocalizeStrings();
            

			UltraToolbarsManager toolbarsManager = this.collection.ToolbarsManager;
			// true asks for the up arrow and false for the down arrow.
			this.btMoveUp.Image = toolbarsManager.GetArrowBitmap( true );
			this.btMoveDown.Image = toolbarsManager.GetArrowBitmap( false );
        }
        #endregion //Constructor

        #region InitializeComponent

        private void InitializeComponent()
		{
            this.btMoveUp = new System.Windows.Forms.Button();
            this.lbItemsInCollection = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btRemove = new System.Windows.Forms.Button();
            this.btAdd = new System.Windows.Forms.Button();
            this.lbKeysInCollection = new System.Windows.Forms.ListBox();
            this.lbAvailableKeys = new System.Windows.Forms.ListBox();
            this.cbFilterType = new System.Windows.Forms.ComboBox();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btMoveUp
            // 
            this.btMoveUp.Enabled = false;
            this.btMoveUp.Location = new System.Drawing.Point(320, 39);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(24, 23);
            this.btMoveUp.TabIndex = 18;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // lbItemsInCollection
            // 
            this.lbItemsInCollection.Location = new System.Drawing.Point(352, 16);
            this.lbItemsInCollection.Name = "lbItemsInCollection";
            this.lbItemsInCollection.Size = new System.Drawing.Size(240, 23);
            this.lbItemsInCollection.TabIndex = 16;
            this.lbItemsInCollection.Text = "Groups in the filter";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(533, 351);
            this.btCancel.Name = "btCancel";
            this.btCancel.TabIndex = 15;
            this.btCancel.Text = "Cancel";
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(448, 351);
            this.btOK.Name = "btOK";
            this.btOK.TabIndex = 14;
            this.btOK.Text = "OK";
            // 
            // btRemove
            // 
            this.btRemove.Enabled = false;
            this.btRemove.Location = new System.Drawing.Point(264, 191);
            this.btRemove.Name = "btRemove";
            this.btRemove.TabIndex = 13;
            this.btRemove.Text = "<< Remove";
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // btAdd
            // 
            this.btAdd.Enabled = false;
            this.btAdd.Location = new System.Drawing.Point(264, 151);
            this.btAdd.Name = "btAdd";
            this.btAdd.TabIndex = 12;
            this.btAdd.Text = "Add >>";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // lbKeysInCollection
            // 
            this.lbKeysInCollection.IntegralHeight = false;
            this.lbKeysInCollection.Location = new System.Drawing.Point(352, 39);
            this.lbKeysInCollection.Name = "lbKeysInCollection";
            this.lbKeysInCollection.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbKeysInCollection.Size = new System.Drawing.Size(256, 303);
            this.lbKeysInCollection.TabIndex = 11;
            this.lbKeysInCollection.SelectedIndexChanged += new System.EventHandler(this.lbKeysInCollection_SelectedIndexChanged);
            // 
            // lbAvailableKeys
            // 
            this.lbAvailableKeys.IntegralHeight = false;
            this.lbAvailableKeys.Location = new System.Drawing.Point(8, 72);
            this.lbAvailableKeys.Name = "lbAvailableKeys";
            this.lbAvailableKeys.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAvailableKeys.Size = new System.Drawing.Size(248, 264);
            this.lbAvailableKeys.TabIndex = 10;
            this.lbAvailableKeys.SelectedIndexChanged += new System.EventHandler(this.lbAvailableKeys_SelectedIndexChanged);
            // 
            // cbFilterType
            // 
            this.cbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilterType.Location = new System.Drawing.Point(8, 39);
            this.cbFilterType.Name = "cbFilterType";
            this.cbFilterType.Size = new System.Drawing.Size(248, 21);
            this.cbFilterType.TabIndex = 9;
            this.cbFilterType.SelectedIndexChanged += new System.EventHandler(this.cbFilterType_SelectedIndexChanged);
            // 
            // btMoveDown
            // 
            this.btMoveDown.Enabled = false;
            this.btMoveDown.Location = new System.Drawing.Point(320, 71);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(24, 23);
            this.btMoveDown.TabIndex = 17;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 23);
            this.label1.TabIndex = 16;
            this.label1.Text = "Available Groups";
            // 
            // GalleryToolItemGroupKeysCollectionEditorForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(616, 380);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btMoveUp,
                                                                          this.lbItemsInCollection,
                                                                          this.btCancel,
                                                                          this.btOK,
                                                                          this.btRemove,
                                                                          this.btAdd,
                                                                          this.lbKeysInCollection,
                                                                          this.lbAvailableKeys,
                                                                          this.cbFilterType,
                                                                          this.btMoveDown,
                                                                          this.label1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GalleryToolItemGroupKeysCollectionEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Groups Collection Editor";
            this.Load += new System.EventHandler(this.GalleryToolItemKeysCollectionEditorForm_Load);
            this.ResumeLayout(false);

        }
        #endregion //InitializeComponent

        #region Dispose
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion //Dispose

        #region LocalizeStrings
        private void LocalizeStrings()
        {
            this.label1.Text = Shared.SR.GetString("GroupsCollectionEditorDlg_AvailableGroupsCaption");
            this.lbItemsInCollection.Text = Shared.SR.GetString("GroupsCollectionEditorDlg_GroupsInFilterCaption");


            this.btAdd.Text = Shared.SR.GetString("GroupsCollectionEditorDlg_Add");
            this.btRemove.Text = Shared.SR.GetString("GroupsCollectionEditorDlg_Remove");
            this.btOK.Text = Shared.SR.GetString("GroupsCollectionEditorDlg_OK");
            this.btCancel.Text = Shared.SR.GetString("GroupsCollectionEditorDlg_Cancel");
        }
        #endregion //LocalizeStrings

        #region RemoveGroupsContainedInFilter
        /// <summary>
        /// Removes from groups every group listed in filterGroups; the count is read once because
        /// only groups shrinks.
        /// </summary>
        private static void RemoveGroupsContainedInFilter( List<GalleryToolItemGroup> groups, GalleryToolItemGroupKeysCollection filterGroups )
        {
            for ( int i = 0, count = filterGroups.Count; i < count; i++ )
            {
                GalleryToolItemGroup groupInFilter = filterGroups[i];
                int index = groups.IndexOf( groupInFilter );

                // After a removal, i-- makes the loop test the same filter entry again, so every
                // copy of it in groups is removed; e.g. groups [A,B,A] with filter [A] drops both
                // A entries, and the loop goes on once IndexOf returns -1.
                if ( index >= 0 )
                {
                    // If we found the item in both collections remove it from the available collection
                    groups.RemoveAt( index );

                    // Fixup the local index since we just removed an item which would cause us to skip over
                    // the next item in the filter's collection
                    i--;
                }
            }
        }

        #endregion //RemoveGroupsContainedInFilter

        #region RepopulateAvailableKeys

        /// <summary>
        /// Starts from all of tool.Groups, drops groups according to the combo mode, then refills
        /// the left list, which clears its selection.
        /// </summary>
        private void RepopulateAvailableKeys()
        {
            List<GalleryToolItemGroup> availableGroups = new List<GalleryToolItemGroup>();

            PopupGalleryTool tool = this.collection.GalleryTool;

            // Populate the available collection with all the groups from the tool
            foreach ( GalleryToolItemGroup group in tool.Groups )
            	availableGroups.Add( group );

            // Mode 0 removes groups that appear in any of the tool's GroupFilters; the other mode
            // removes only the groups already in the edited collection.
            if (this.cbFilterType.SelectedIndex == 0)
            {
                // Now see if any of the filters contain groups. If so, remove them from the available collection
                foreach (GalleryToolItemGroupFilter filter in tool.GroupFilters)
                {
                    RemoveGroupsContainedInFilter(availableGroups, filter.Groups);
                }
            }
            else
            {
                // we need to remove the groups in this filter
                RemoveGroupsContainedInFilter(availableGroups, this.collection);
            }

            // populate the available listbox with the groups in the available collection
            this.lbAvailableKeys.BeginUpdate();
            this.lbAvailableKeys.Items.Clear();
            this.lbAvailableKeys.Items.AddRange( availableGroups.ToArray());
            this.lbAvailableKeys.EndUpdate();

            this.SetButtonsEnabledState();
        }
        #endregion // RepopulateAvailableKeys

        #region RepopulateFilterKeys

        /// <summary>
        /// The right list keeps the collection's order, and the move handlers rely on that when
        /// they turn list positions into collection positions.
        /// </summary>
        private void RepopulateFilterKeys()
		{
            this.lbKeysInCollection.BeginUpdate();
			this.lbKeysInCollection.Items.Clear();

			foreach ( GalleryToolItemGroup group in collection )
				this.lbKeysInCollection.Items.Add( group);

			this.lbKeysInCollection.EndUpdate();

            this.SetButtonsEnabledState();
		}
		#endregion // RepopulateFilterKeys

        #region SetButtonsEnabledState
        /// <summary>
        /// SelectedIndices are read as ascending. Move Up is off when the first selected row is the
        /// top row, and Move Down is off when the last selected row is the bottom row; e.g. with 4
        /// rows and rows 1 and 3 selected, Up is on and Down is off.
        /// </summary>
        private void SetButtonsEnabledState()
        {
            this.btAdd.Enabled = this.lbAvailableKeys.SelectedItems.Count > 0;

            if ( this.lbKeysInCollection.SelectedItems.Count > 0 )
            {
                this.btRemove.Enabled = true;
                this.btMoveUp.Enabled = this.lbKeysInCollection.SelectedIndices[0] != 0;
                this.btMoveDown.Enabled = this.lbKeysInCollection.SelectedIndices[this.lbKeysInCollection.SelectedIndices.Count - 1] != this.lbKeysInCollection.Items.Count - 1;
            }
            else
            {
                this.btMoveDown.Enabled = this.btMoveUp.Enabled = this.btRemove.Enabled = false;
            }

        }
        #endregion //SetButtonsEnabledState

        #region Event Handlers

        private void btAdd_Click( object sender, System.EventArgs e )
        {
            foreach (GalleryToolItemGroup group in this.lbAvailableKeys.SelectedItems)
                this.collection.Add( group.Key );
            
            // Read before the rebuild, because clearing the list drops the selection; Add is only
            // enabled with a selection, so index 0 exists.
            int newSelectionIndex = this.lbAvailableKeys.SelectedIndices[ 0 ];

            this.RepopulateAvailableKeys();
            this.RepopulateFilterKeys();

            if ( this.lbAvailableKeys.Items.Count > 0 )
            {
                // Clamps to the shortened list; e.g. if row 4 of 5 was added, 4 rows remain and
                // row 3 is selected.
                this.lbAvailableKeys.SelectedIndex = Math.Min( this.lbAvailableKeys.Items.Count - 1, newSelectionIndex );
            }

            this.SetButtonsEnabledState();
        }

        private void btMoveDown_Click(object sender, System.EventArgs e)
		{
            int[] indices = new int[ this.lbKeysInCollection.SelectedItems.Count ];

            // Walks the selection from the bottom up so that each lower item moves before the one
            // above it; e.g. rows 1 and 2 of 4 become rows 3 and 2, and indices ends up as [2,3].
            for ( int i = this.lbKeysInCollection.SelectedItems.Count - 1; i >= 0; i-- )
            {
                GalleryToolItemGroup key = (GalleryToolItemGroup)this.lbKeysInCollection.SelectedItems[i];
                int index = this.collection.IndexOf(key);
                indices[i] = index + 1;
                this.collection.RemoveAt( index );
                // Down is only enabled when no selected row is last, so index + 1 stays within the
                // count left after RemoveAt.
                this.collection.Insert( index + 1, key.Key );
            }

            this.lbKeysInCollection.BeginUpdate();

            // The rebuild clears the selection, so the new positions saved in indices are selected
            // again afterwards.
            this.RepopulateFilterKeys();

            // Re-set the selection
            foreach ( int index in indices )
                this.lbKeysInCollection.SetSelected( index, true );

            this.lbKeysInCollection.EndUpdate();

            this.SetButtonsEnabledState();
		}

		private void btMoveUp_Click(object sender, System.EventArgs e)
		{
            int[] indices = new int[ this.lbKeysInCollection.SelectedItems.Count ];

            // Walks top down so each upper item moves first; e.g. rows 2 and 3 move to 1 and 2,
            // and Up is only enabled when row 0 is not selected.
            for ( int i = 0; i < this.lbKeysInCollection.SelectedItems.Count; i++ )
            {
                GalleryToolItemGroup key = (GalleryToolItemGroup)this.lbKeysInCollection.SelectedItems[ i ];
                int index = this.collection.IndexOf(key);
				
				indices[i] = index - 1;
				
				this.collection.RemoveAt( index );
                this.collection.Insert( index - 1, key.Key );
            }

			this.lbKeysInCollection.BeginUpdate();

			this.RepopulateFilterKeys();

            // Re-set the selection
            foreach ( int index in indices )
                this.lbKeysInCollection.SetSelected( index, true );

			this.lbKeysInCollection.EndUpdate();

            this.SetButtonsEnabledState();
		}

        private void btRemove_Click(object sender, System.EventArgs e)
        {
            foreach ( GalleryToolItemGroup group in this.lbKeysInCollection.SelectedItems )
                this.collection.Remove(group.Key);

            // Taken before the rebuild for the same reason as in Add, then clamped to the shorter
            // right list; e.g. removing the last of 3 rows selects row 1.
            int newSelectionIndex = this.lbKeysInCollection.SelectedIndices[ 0 ];
            

            this.RepopulateAvailableKeys();
            this.RepopulateFilterKeys();

            if ( this.lbKeysInCollection.Items.Count > 0 )
            {
                this.lbKeysInCollection.SelectedIndex = Math.Min( this.lbKeysInCollection.Items.Count - 1, newSelectionIndex );
            }

            this.SetButtonsEnabledState(); 
        }
        
        /// <summary>
        /// A mode change only alters which groups are offered; the collection itself is unchanged.
        /// </summary>
        private void cbFilterType_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            this.RepopulateAvailableKeys();
            this.SetButtonsEnabledState();
        }

        private void GalleryToolItemKeysCollectionEditorForm_Load( object sender, System.EventArgs e )
        {
            // Setting the index raises SelectedIndexChanged, which fills the left list before its
            // count is checked below.
            this.cbFilterType.SelectedIndex = 0;

            this.RepopulateFilterKeys(); 

            if ( this.lbAvailableKeys.Items.Count > 0 )
                this.lbAvailableKeys.SelectedIndex = 0;
        }

        private void lbAvailableKeys_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            this.SetButtonsEnabledState();
        }

        private void lbKeysInCollection_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            this.SetButtonsEnabledState();
        }
        #endregion //Event Handlers




	}
}
