/*
 * Lets a designer edit which gallery items a group's key collection holds, and in what order. Both
 * lists are refilled from the gallery and the collection after every edit, so they keep no state
 * of their own. SetButtonsEnabledState runs after each refill or selection change; this lets the
 * click handlers assume a selection exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Designer dialog that edits one group's item keys. The left list shows items that can
    /// still be added and the right list mirrors the collection in its current order.
    /// </summary>
    internal class GalleryToolItemKeysCollectionEditorForm : System.Windows.Forms.Form
	{
        #region Private Members

        /// <summary>
        /// Edits go straight into this collection as they are made, and the form holds no copy of
        /// the keys, so OK and Cancel only decide the dialog result.
        /// </summary>
        private GalleryToolItemKeysCollection collection;
        private ComboBox cbFilterType = new ComboBox();
        /// <summary>
        /// Both lists hold GalleryToolItem objects rather than strings; the handlers cast the
        /// selected entries back and use each item's Key.
        /// </summary>
        private ListBox lbAvailableKeys = new ListBox();
        private ListBox lbKeysInCollection = new ListBox();
        private Button btAdd = new Button();
        private Button btRemove = new Button();
        private Button btMoveUp = new Button();
        private Button btMoveDown = new Button();
        private Button btOK = new Button();
        private Button btCancel = new Button();

        #endregion //Private Members

        #region Constructor

        public GalleryToolItemKeysCollectionEditorForm( GalleryToolItemKeysCollection collection )
		{
            this.collection = collection;

            // The layout is the one of the group keys editor of the filters.
            Label label1 = new Label();
            Label lbItemsInCollection = new Label();

            label1.SetBounds( 8, 16, 240, 23 );
            lbItemsInCollection.SetBounds( 352, 16, 240, 23 );
            this.cbFilterType.SetBounds( 8, 39, 248, 21 );
            this.lbAvailableKeys.SetBounds( 8, 72, 248, 264 );
            this.lbKeysInCollection.SetBounds( 352, 39, 256, 303 );
            this.btAdd.SetBounds( 264, 151, 75, 23 );
            this.btRemove.SetBounds( 264, 191, 75, 23 );
            this.btMoveUp.SetBounds( 320, 39, 24, 23 );
            this.btMoveDown.SetBounds( 320, 71, 24, 23 );
            this.btOK.SetBounds( 448, 351, 75, 23 );
            this.btCancel.SetBounds( 533, 351, 75, 23 );

            this.cbFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lbAvailableKeys.IntegralHeight = this.lbKeysInCollection.IntegralHeight = false;
            this.lbAvailableKeys.SelectionMode = this.lbKeysInCollection.SelectionMode = SelectionMode.MultiExtended;
            this.btOK.DialogResult = DialogResult.OK;
            this.btCancel.DialogResult = DialogResult.Cancel;

            label1.Text = SR.GetString( "ItemsCollectionEditorDlg_AvailableItemsCaption" );
            lbItemsInCollection.Text = SR.GetString( "ItemsCollectionEditorDlg_ItemsInGroupCaption" );
            this.btAdd.Text = SR.GetString( "GroupsCollectionEditorDlg_Add" );
            this.btRemove.Text = SR.GetString( "GroupsCollectionEditorDlg_Remove" );
            this.btOK.Text = SR.GetString( "GroupsCollectionEditorDlg_OK" );
            this.btCancel.Text = SR.GetString( "GroupsCollectionEditorDlg_Cancel" );
            this.Text = SR.GetString( "ItemsCollectionEditorDlg_Caption" );

            // Index 0 hides the items of every group, index 1 only those of this group.
            this.cbFilterType.Items.Add( SR.GetString( "ItemsCollectionEditorDlg_AllItemsNotInAnyGroup" ) );
            this.cbFilterType.Items.Add( SR.GetString( "ItemsCollectionEditorDlg_AllItemsNotInThisGroup" ) );

            UltraToolbarsManager toolbarsManager = this.collection.ToolbarsManager;
            this.btMoveUp.Image = toolbarsManager.GetArrowBitmap( true );
            this.btMoveDown.Image = toolbarsManager.GetArrowBitmap( false );

            // These handlers are attached before the filter index is first set below, which is
            // what makes that set fill the available list.
            this.cbFilterType.SelectedIndexChanged += delegate { this.RepopulateAvailableKeys(); };
            this.lbAvailableKeys.SelectedIndexChanged += delegate { this.SetButtonsEnabledState(); };
            this.lbKeysInCollection.SelectedIndexChanged += delegate { this.SetButtonsEnabledState(); };
            this.btAdd.Click += new EventHandler( this.btAdd_Click );
            this.btRemove.Click += new EventHandler( this.btRemove_Click );
            this.btMoveUp.Click += delegate { this.MoveSelectedKeys( -1 ); };
            this.btMoveDown.Click += delegate { this.MoveSelectedKeys( 1 ); };

            this.Controls.AddRange( new Control[] { label1, lbItemsInCollection, this.cbFilterType, this.lbAvailableKeys,
                this.lbKeysInCollection, this.btAdd, this.btRemove, this.btMoveUp, this.btMoveDown, this.btOK, this.btCancel } );

            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size( 616, 380 );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            // Setting the index fills the available list.
            this.cbFilterType.SelectedIndex = 0;
            this.RepopulateCollectionKeys();

            // Selecting the first available item raises SelectedIndexChanged, so Add starts
            // enabled whenever there is anything to add.
            if ( this.lbAvailableKeys.Items.Count > 0 )
                this.lbAvailableKeys.SelectedIndex = 0;
        }
        #endregion //Constructor

        #region RepopulateAvailableKeys

        /// <summary>
        /// Lists the gallery's items in gallery order, skipping those already in this collection
        /// and, under filter 0, those in any group. Example: items A, B, C, with A in another group
        /// and B in this one; filter 0 shows C, filter 1 shows A and C.
        /// </summary>
        private void RepopulateAvailableKeys()
        {
            PopupGalleryTool tool = this.collection.GalleryTool;
            List<GalleryToolItem> availableItems = new List<GalleryToolItem>();

            foreach ( GalleryToolItem item in tool.Items )
            {
                bool contained = false;

                if ( this.cbFilterType.SelectedIndex == 0 )
                {
                    foreach ( GalleryToolItemGroup group in tool.Groups )
                        contained |= group.Items.Contains( item );
                }

                if ( !contained && !this.collection.Contains( item ) )
                    availableItems.Add( item );
            }

            // BeginUpdate holds the redraw until the list is refilled; clearing it drops the
            // selection, which is why the buttons are rechecked afterwards.
            this.lbAvailableKeys.BeginUpdate();
            this.lbAvailableKeys.Items.Clear();
            this.lbAvailableKeys.Items.AddRange( availableItems.ToArray() );
            this.lbAvailableKeys.EndUpdate();

            this.SetButtonsEnabledState();
        }
        #endregion // RepopulateAvailableKeys

        #region RepopulateCollectionKeys

        /// <summary>
        /// Rebuilds the right list in the collection's own enumeration order, so after any edit it
        /// shows the order the collection now has.
        /// </summary>
        private void RepopulateCollectionKeys()
		{
            this.lbKeysInCollection.BeginUpdate();
			this.lbKeysInCollection.Items.Clear();

			foreach ( GalleryToolItem item in this.collection )
				this.lbKeysInCollection.Items.Add( item );

			this.lbKeysInCollection.EndUpdate();

            this.SetButtonsEnabledState();
		}
		#endregion // RepopulateCollectionKeys

        #region SetButtonsEnabledState
        /// <summary>
        /// Selected indices come in ascending order, so the first and last tell whether the
        /// selection touches an end. Example: with five keys and 0 and 2 selected, Move Up is
        /// disabled and Move Down stays enabled.
        /// </summary>
        private void SetButtonsEnabledState()
        {
            ListBox.SelectedIndexCollection selected = this.lbKeysInCollection.SelectedIndices;

            this.btAdd.Enabled = this.lbAvailableKeys.SelectedItems.Count > 0;
            this.btRemove.Enabled = selected.Count > 0;
            this.btMoveUp.Enabled = selected.Count > 0 && selected[ 0 ] != 0;
            this.btMoveDown.Enabled = selected.Count > 0 && selected[ selected.Count - 1 ] != this.lbKeysInCollection.Items.Count - 1;
        }
        #endregion //SetButtonsEnabledState

        #region Event Handlers

        /// <summary>
        /// Appends the selected items' keys in list order, then selects the entry that took the
        /// place of the first one added.
        /// </summary>
        private void btAdd_Click( object sender, System.EventArgs e )
        {
            foreach ( GalleryToolItem item in this.lbAvailableKeys.SelectedItems )
                this.collection.Add( item.Key );

            // The first selected position is read before the refill clears the list; the button is
            // enabled only with a selection, so index 0 exists.
            int newSelectionIndex = this.lbAvailableKeys.SelectedIndices[ 0 ];

            this.RepopulateAvailableKeys();
            this.RepopulateCollectionKeys();

            // The old position is clamped to the shortened list. Example: with four items and the
            // last one added, Min(2, 3) selects index 2.
            if ( this.lbAvailableKeys.Items.Count > 0 )
                this.lbAvailableKeys.SelectedIndex = Math.Min( this.lbAvailableKeys.Items.Count - 1, newSelectionIndex );
        }

        /// <summary>
        /// Removes the selected keys; the items reappear on the left unless the filter still hides
        /// them, and the selection keeps its place in the right list.
        /// </summary>
        private void btRemove_Click( object sender, System.EventArgs e )
        {
            foreach ( GalleryToolItem item in this.lbKeysInCollection.SelectedItems )
                this.collection.Remove( item.Key );

            int newSelectionIndex = this.lbKeysInCollection.SelectedIndices[ 0 ];

            this.RepopulateAvailableKeys();
            this.RepopulateCollectionKeys();

            if ( this.lbKeysInCollection.Items.Count > 0 )
                this.lbKeysInCollection.SelectedIndex = Math.Min( this.lbKeysInCollection.Items.Count - 1, newSelectionIndex );
        }

        // Moves the selected keys one place up (-1) or down (1). The keys are walked from the end
        // they move towards, so a block of selected keys moves as a whole.
        private void MoveSelectedKeys( int offset )
        {
            int count = this.lbKeysInCollection.SelectedItems.Count;
            GalleryToolItem[] items = new GalleryToolItem[ count ];
            this.lbKeysInCollection.SelectedItems.CopyTo( items, 0 );

            int[] indices = new int[ count ];

            for ( int j = 0; j < count; j++ )
            {
                // Upward moves handle the topmost item first and downward moves the bottom one
                // first; otherwise a later move would swap an earlier one back. Example: with keys
                // A, B, C, D and B and C moved down, C goes from 2 to 3, giving A, B, D, C, then B
                // goes from 1 to 2, giving A, D, B, C.
                int i = offset < 0 ? j : count - 1 - j;
                int index = this.collection.IndexOf( items[ i ] );

                indices[ i ] = index + offset;
                // After RemoveAt, inserting at index + offset puts the key one place past its old
                // neighbour.
                this.collection.RemoveAt( index );
                this.collection.Insert( index + offset, items[ i ].Key );
            }

            this.lbKeysInCollection.BeginUpdate();
            this.RepopulateCollectionKeys();

            foreach ( int index in indices )
                this.lbKeysInCollection.SetSelected( index, true );

            this.lbKeysInCollection.EndUpdate();

            // The moved block may now touch an end, so Move Up or Move Down may have to be
            // disabled.
            this.SetButtonsEnabledState();
        }
        #endregion //Event Handlers
	}
}
