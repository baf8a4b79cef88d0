#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

#endregion

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// NavigationPaneOptions dialog.
	/// </summary>
	public class NavigationPaneOptionsDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container	components				= null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button cmdMoveUp;
		private System.Windows.Forms.Button cmdMoveDown;
		private System.Windows.Forms.Button cmdReset;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.ListView lvGroups;
		private System.Windows.Forms.ColumnHeader columnHeader1;

		private UltraExplorerBar explorerBar				= null;
		private bool loading;
		private int itemIndexToReset						= -1;
		private bool itemCheckStateResetValue;
		private bool ignoreNextItemCheck;
		
		internal NavigationPaneOptionsDialog( UltraExplorerBar explorerBar )
		{
			InitializeComponent();

			InitializeDialogStrings();

			this.explorerBar = explorerBar;

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			// ControlBox is turned on here, overriding the designer's false. Maximize and minimize
			// still end up false with a fixed dialog border.
			this.ControlBox = true;

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		private void InitializeDialogStrings()
		{
			this.Text = Shared.SR.GetString( "NavigationPaneOptionsDialog_Caption" );
			label1.Text = Shared.SR.GetString( "NavigationPaneOptionsDialog_Label" ) + "  ";
			cmdMoveUp.Text = Shared.SR.GetString( "NavigationPaneOptionsDialog_MoveUpButton" );
			cmdMoveDown.Text = Shared.SR.GetString( "NavigationPaneOptionsDialog_MoveDownButton" );
			cmdReset.Text = Shared.SR.GetString( "NavigationPaneOptionsDialog_ResetButton" );
			cmdOK.Text = Shared.SR.GetString( "NavigationPaneOptionsDialog_OKButton" );
			cmdCancel.Text = Shared.SR.GetString( "NavigationPaneOptionsDialog_CancelButton" );

			// Accessibility
			//
			this.AccessibleName = this.Text;
			this.AccessibleDescription = Shared.SR.GetString("NavigationPaneOptionsDialog_AccessibleDescription");
			// The list's accessible name reuses the label text, including its mnemonic and
			// trailing spaces.
			this.lvGroups.AccessibleName = this.label1.Text;

			cmdMoveUp.AccessibleName = cmdMoveUp.Text;
			cmdMoveUp.AccessibleDescription = Shared.SR.GetString("NavigationPaneOptionsDialog_MoveUpButton_AccessibleDescription");

			cmdMoveDown.AccessibleName = cmdMoveDown.Text;
			cmdMoveDown.AccessibleDescription = Shared.SR.GetString("NavigationPaneOptionsDialog_MoveDownButton_AccessibleDescription");

			cmdReset.AccessibleName = cmdReset.Text;
			cmdReset.AccessibleDescription = Shared.SR.GetString("NavigationPaneOptionsDialog_ResetButton_AccessibleDescription");

			cmdOK.AccessibleName = cmdOK.Text;
			cmdCancel.AccessibleName = cmdCancel.Text;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmdMoveUp = new System.Windows.Forms.Button();
			this.cmdMoveDown = new System.Windows.Forms.Button();
			this.cmdReset = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lvGroups = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 5, 8 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 152, 14 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Display &buttons in this order  ";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point( 16, 14 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 290, 2 );
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// cmdMoveUp
			// 
			this.cmdMoveUp.Location = new System.Drawing.Point( 235, 29 );
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.Size = new System.Drawing.Size( 72, 22 );
			this.cmdMoveUp.TabIndex = 3;
			this.cmdMoveUp.Text = "Move &Up";
			this.cmdMoveUp.Click += new System.EventHandler( this.cmdMoveUp_Click );
			// 
			// cmdMoveDown
			// 
			this.cmdMoveDown.Location = new System.Drawing.Point( 235, 59 );
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.Size = new System.Drawing.Size( 72, 22 );
			this.cmdMoveDown.TabIndex = 4;
			this.cmdMoveDown.Text = "Move &Down";
			this.cmdMoveDown.Click += new System.EventHandler( this.cmdMoveDown_Click );
			// 
			// cmdReset
			// 
			this.cmdReset.Location = new System.Drawing.Point( 235, 98 );
			this.cmdReset.Name = "cmdReset";
			this.cmdReset.Size = new System.Drawing.Size( 72, 22 );
			this.cmdReset.TabIndex = 5;
			this.cmdReset.Text = "&Reset";
			this.cmdReset.Visible = false;
			this.cmdReset.Click += new System.EventHandler( this.cmdReset_Click );
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point( 235, 153 );
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size( 72, 22 );
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point( 155, 153 );
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size( 72, 22 );
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler( this.cmdOK_Click );
			// 
			// lvGroups
			// 
			this.lvGroups.CheckBoxes = true;
			this.lvGroups.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1} );
			this.lvGroups.FullRowSelect = true;
			this.lvGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvGroups.HideSelection = false;
			this.lvGroups.Location = new System.Drawing.Point( 16, 29 );
			this.lvGroups.MultiSelect = false;
			this.lvGroups.Name = "lvGroups";
			this.lvGroups.Size = new System.Drawing.Size( 209, 113 );
			this.lvGroups.TabIndex = 2;
			this.lvGroups.View = System.Windows.Forms.View.Details;
			this.lvGroups.SelectedIndexChanged += new System.EventHandler( this.lvGroups_SelectedIndexChanged );
			this.lvGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler( this.lvGroups_ItemCheck );
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 200;				       
			// 
			// NavigationPaneOptionsDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size( 314, 184 );
			this.ControlBox = false;
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																		this.lvGroups,
																		this.cmdMoveUp,
																		this.label1,
																		this.groupBox1,
																		this.cmdMoveDown,
																		this.cmdReset,
																		this.cmdCancel,
																		this.cmdOK} );
			this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NavigationPaneOptionsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Navigation Pane Options";
			this.Load += new System.EventHandler( this.NavigationPaneOptionsDialog_Load );
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// The UltraExplorerBar associated with this dialog. 
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.explorerBar;
			}
		}
	
		/// <summary>
		/// The Reset button in the dialog. 
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Button ResetButton
		{
			get
			{
				return this.cmdReset;
			}
		}

		private void NavigationPaneOptionsDialog_Load(object sender, EventArgs e)
		{
			// While loading is set, ItemCheck handling is skipped. That way adding pre-checked
			// items does not count as a user change.
			this.loading = true;

			LoadGroupList();

			// initialize the buttons enable/disable status
			//
			SetButtonsEnabledStatus();

			if ( !this.ExplorerBar.NavigationAllowGroupReorder )
			{
				// Navigation group reordering is disabled
				// hide the move-up and move-down buttons on the panel
				//
				this.cmdMoveUp.Visible = this.cmdMoveDown.Visible = false;
				// With reordering off, OK and Cancel take over the slots of the hidden Move
				// buttons.
				this.cmdOK.Location = this.cmdMoveUp.Location;
				this.cmdCancel.Location = this.cmdMoveDown.Location;
			}

			this.loading = false;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.explorerBar.BeginUpdate();

			// Update the visibility of the groups based on the checkbox
			//
			foreach ( ListViewItem item in this.lvGroups.Items )
			{
				UltraExplorerBarGroup group = item.Tag as UltraExplorerBarGroup;

				if ( null != group )
				{
					// ToggleGroupVisibility flips the state, so it is called only when the
					// checkbox disagrees with the group.
					if ( group.Visible != item.Checked )
					{
						this.explorerBar.ToggleGroupVisibility( group );
					}
				}
			}

			bool orderChanged = false;
			int[] newOrder = new int[ this.lvGroups.Items.Count ];

			// collect the new group order
			//
			for ( int i = 0; i < this.lvGroups.Items.Count; i++ )
			{
				// determine if the order is changed
				// Tag contains the group.
				ListViewItem item = this.lvGroups.Items[i];
				// Every item's Tag is set to a group in LoadGroupList, so this loop does not
				// null-check it.
				UltraExplorerBarGroup group = item.Tag as UltraExplorerBarGroup;
				
				if ( group.Index != i )
					orderChanged = true;
				
				// collect the order in which the groups are showing
				// in the options dialog after reordering.
				newOrder[i] = group.Index;
			}

			// we push the changed groups to the host control
			//
			if ( orderChanged )
			{
				this.ExplorerBar.Groups.InternalReorder( newOrder, true );
			}
			
			this.explorerBar.EndUpdate();
		}
		// move a seleced item up in the list box 
		//
		private void cmdMoveUp_Click(object sender, System.EventArgs e)
		{
			// Move Up is enabled only when an item is selected (see SetButtonsEnabledStatus), so
			// SelectedItems[0] exists here.
			ListViewItem selItem = this.lvGroups.SelectedItems[0];
			int index = selItem.Index;
			if ( index > 0 )
			{
				// to move the item up, remove it from the list
				// and add it to its new position
				//
				ListViewItem prevItem = this.lvGroups.Items[ index -1];
				// The neighbour is moved instead of the selected item, so the selection stays on
				// the same item. Removing row index-1 and reinserting it at index puts the
				// selected item at index-1.
				this.lvGroups.Items.Remove( prevItem );

				// Reinserting a checked item raises ItemCheck. The flag makes that one event be
				// ignored.
				if ( prevItem.Checked )
					this.ignoreNextItemCheck = true;

				this.lvGroups.Items.Insert( index, prevItem );

				// reselect the item at its previous position
				//
				selItem.Selected = true;

				// recompute which buttons are enabled now
				// as movement may require enabling and disabling buttons
				//
				SetButtonsEnabledStatus();

				if ( 0 < this.lvGroups.SelectedItems.Count )
					this.lvGroups.SelectedItems[0].EnsureVisible( );
			}
		}

		// move a seleced item down in the list box
		//
		private void cmdMoveDown_Click(object sender, System.EventArgs e)
		{
			ListViewItem selItem = this.lvGroups.SelectedItems[0];
			int index = selItem.Index;
			if ( index < this.lvGroups.Items.Count - 1 )
			{
				// to move the item down, remove it from the list
				// and add it to its new position
				//
				ListViewItem nextItem = this.lvGroups.Items[ index +1];
				// Removing row index+1 and reinserting it at index moves the selected item down to
				// index+1.
				this.lvGroups.Items.Remove( nextItem );

				if ( nextItem.Checked )
					this.ignoreNextItemCheck = true;

				this.lvGroups.Items.Insert( index, nextItem );

				// reselect the item at its previous position
				//
				selItem.Selected = true;

				// recompute which buttons are enabled now
				// as movement may require enabling and disabling buttons
				//
				SetButtonsEnabledStatus();

				if ( 0 < this.lvGroups.SelectedItems.Count )
					this.lvGroups.SelectedItems[0].EnsureVisible( );
			}
		}

		// Left as a stub; the dialog gets the groups and their order
		// before displaying itself.
		//
		private void cmdReset_Click(object sender, System.EventArgs e)
		{
		}

		// utility function: enable or disable the move UP and down buttons
		//
		private void SetButtonsEnabledStatus()
		{
			// disable the buttons by default
			//
			if ( 0 >= this.lvGroups.SelectedItems.Count )
			{
				this.cmdMoveUp.Enabled = 
					this.cmdMoveDown.Enabled = false;
				return;
			}

			// there is a selected item select, check if this item at the top or the botton 
			// of the list box, if it is at the top, disable the Move Up button.
			this.cmdMoveUp.Enabled = 
				( 0 < this.lvGroups.SelectedIndices[0] );

			// if it is at the botton, disable the Move Down button
			this.cmdMoveDown.Enabled = 
				( this.lvGroups.SelectedIndices[0] < this.lvGroups.Items.Count - 1 );
		}
		private void lvGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtonsEnabledStatus();
		}

		private void lvGroups_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// we should check this flag as we get it when we reinsert the 
			// item using the MoveUp-Down feature. In this case the checkstate will not change hence
			// the checkstate will get toggled inadvertenly so we check this flag
			//
			if ( this.ignoreNextItemCheck )
			{
				this.ignoreNextItemCheck = false;
				return;
			}

			// the purpose of ignore item check is to discard ItemCheck call
			// when we are enumerating/inserting the ListViewItems into the listbox.
			// during thes operation, we want to discard the ItemCheck event as that would 
			// result in checking the navigation group visibility which we do't want.
			//
			// eventually the ListView's ItemCheck event gets fired causing us to check and uncheck
			// the visibility of the corresponding group - which is not the default right 
			// behaviour. So we filter out the event here.
			//
			// also note that there are two ItemCheck handlers - one of them belongs to the host
			// designer.
			// in order to suppress the designer event as well we check if we are loading.
			//
			if ( this.loading )
				return;
				
			// e.CurrentValue is the state before the click, which is the value to restore.
			UltraExplorerBarGroup group = this.lvGroups.Items[ e.Index ].Tag as UltraExplorerBarGroup;

			// Store the index for later reset
			if ( null != group && !group.SettingsResolved.NavigationAllowHide )
			{
				this.itemIndexToReset	= e.Index;
				this.itemCheckStateResetValue = e.CurrentValue == CheckState.Checked;

				// Set this to true and the ResetItemCheckedState will clear it.
				this.ignoreNextItemCheck = true;

				// queue the operation till current windows message processing is complete
				//
				BeginInvoke( new MethodInvoker(this.ResetItemCheckedState));
			}
		}

		private void LoadGroupList()
		{
			if ( null == this.explorerBar )
				return;

			UltraExplorerBarGroupsCollection.UltraExplorerBarGroupEnumerator groupEnum = this.explorerBar.Groups.GetEnumerator();

			try
			{
				while ( groupEnum.MoveNext() )
				{
					UltraExplorerBarGroup group = groupEnum.Current;

					ListViewItem item = new ListViewItem( group.Text );
					item.Checked = group.Visible;

					item.Tag = group;
					this.lvGroups.Items.Add( item );
				}
			}
			finally
			{
				// Casting through object lets the IDisposable test compile whatever the enumerator
				// type declares.
				IDisposable disposable = (object)groupEnum as IDisposable;

				if ( null != disposable )
					disposable.Dispose();
			}
			
			// The first row is selected so that the Move buttons have a selection when
			// SetButtonsEnabledStatus runs after loading.
			if ( 0 < this.lvGroups.Items.Count )
				this.lvGroups.Items[0].Selected = true;
		}

		// Force the itemCheck state back to what it originally was
		// queued into the windows message processing loop
		//
		private void ResetItemCheckedState() 
		{
			// change it back to the old value
			this.lvGroups.Items[this.itemIndexToReset].Checked = this.itemCheckStateResetValue;
		}

		#region RTL support
		
		/// <summary>
		/// Turns on the right to left layout when the form is set to right to left.
		/// </summary>
		/// <param name="e">The argument passed into the event.</param>
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);

			// Layout is only switched on here. Setting RightToLeft back to No leaves
			// RightToLeftLayout as it was.
			if (System.Windows.Forms.RightToLeft.Yes == this.RightToLeft)
				this.RightToLeftLayout = true;
		}

		/// <summary>
		/// Overridden to set the mirroring of the CheckBoxes in the ListView will change 
		/// if the layout changes.
		/// </summary>
		/// <param name="e">The arguments from the event.</param>
		protected override void OnRightToLeftLayoutChanged(EventArgs e)
		{
			base.OnRightToLeftLayoutChanged (e);

			// The list view mirrors with the form so its checkboxes move to the mirrored side.
			this.lvGroups.RightToLeftLayout = this.RightToLeftLayout;
		}
		
		#endregion RTL support	
	}
}
