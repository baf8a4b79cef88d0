/*
 * Each button click changes the Quick Access Toolbar's ContextMenuTools collection, then rebuilds
 * both lists from the manager's tools and that collection, then restores a selection in the right
 * list. The constructor lays out the controls at fixed bounds, wires both lists' selection changes
 * to SetButtonsEnabledState and fills the lists last. A button is enabled only when its action has
 * a valid index, so the handlers read SelectedIndex without checking it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Designer dialog that edits the tools of the Quick Access Toolbar's context menu. The left
	/// list shows the manager's tools that are not on the menu and the right list mirrors the
	/// <see cref="QuickAccessToolbar.ContextMenuTools"/> in their order. Changes are made to the
	/// collection at once; the editor that shows the dialog restores the keys on Cancel.
	/// </summary>
	internal class QatContextMenuToolsDialog : System.Windows.Forms.Form
	{
		#region Private Members

		private UltraToolbarsManager toolbarsManager;
		private ListBox lbAvailableTools = new ListBox();
		private ListBox lbMenuTools = new ListBox();
		private Button btAdd = new Button();
		private Button btRemove = new Button();
		private Button btMoveUp = new Button();
		private Button btMoveDown = new Button();
		private Button btOK = new Button();
		private Button btCancel = new Button();

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the dialog for the context menu of the manager's Quick Access Toolbar.
		/// </summary>
		/// <param name="toolbarsManager">The manager whose tools are offered.</param>
		internal QatContextMenuToolsDialog( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			Label lblAvailableTools = new Label();
			Label lblMenuTools = new Label();

			lblAvailableTools.SetBounds( 8, 16, 240, 23 );
			lblMenuTools.SetBounds( 352, 16, 240, 23 );
			this.lbAvailableTools.SetBounds( 8, 39, 248, 303 );
			this.lbMenuTools.SetBounds( 352, 39, 256, 303 );
			this.btAdd.SetBounds( 264, 151, 75, 23 );
			this.btRemove.SetBounds( 264, 191, 75, 23 );
			this.btMoveUp.SetBounds( 320, 39, 24, 23 );
			this.btMoveDown.SetBounds( 320, 71, 24, 23 );
			this.btOK.SetBounds( 448, 351, 75, 23 );
			this.btCancel.SetBounds( 533, 351, 75, 23 );

			// With IntegralHeight off, the lists keep their exact bounds instead of shrinking to
			// whole rows.
			this.lbAvailableTools.IntegralHeight = this.lbMenuTools.IntegralHeight = false;
			// Only the left list allows several selected items; remove and move act on the right
			// list's single SelectedIndex.
			this.lbAvailableTools.SelectionMode = SelectionMode.MultiExtended;
			// Both lists hold ToolBase objects and show each one by its Key.
			this.lbAvailableTools.DisplayMember = this.lbMenuTools.DisplayMember = "Key";
			this.btOK.DialogResult = DialogResult.OK;
			this.btCancel.DialogResult = DialogResult.Cancel;

			lblAvailableTools.Text = SR.GetString( "QatContextMenuToolsDlg_AvailableTools" );
			lblMenuTools.Text = SR.GetString( "QatContextMenuToolsDlg_ContextMenuTools" );
			this.btAdd.Text = SR.GetString( "QatContextMenuToolsDlg_Add" );
			this.btRemove.Text = SR.GetString( "QatContextMenuToolsDlg_Remove" );
			this.btOK.Text = SR.GetString( "QatContextMenuToolsDlg_OK" );
			this.btCancel.Text = SR.GetString( "QatContextMenuToolsDlg_Cancel" );
			this.Text = SR.GetString( "QatContextMenuToolsDlg_Caption" );

			this.btMoveUp.Image = toolbarsManager.GetArrowBitmap( true );
			this.btMoveDown.Image = toolbarsManager.GetArrowBitmap( false );

			this.lbAvailableTools.SelectedIndexChanged += delegate { this.SetButtonsEnabledState(); };
			this.lbMenuTools.SelectedIndexChanged += delegate { this.SetButtonsEnabledState(); };
			this.btAdd.Click += new EventHandler( this.btAdd_Click );
			this.btRemove.Click += new EventHandler( this.btRemove_Click );
			this.btMoveUp.Click += delegate { this.MoveSelectedTool( -1 ); };
			this.btMoveDown.Click += delegate { this.MoveSelectedTool( 1 ); };

			this.Controls.AddRange( new Control[] { lblAvailableTools, lblMenuTools, this.lbAvailableTools, this.lbMenuTools,
				this.btAdd, this.btRemove, this.btMoveUp, this.btMoveDown, this.btOK, this.btCancel } );

			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.ClientSize = new Size( 616, 380 );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			// This runs after every control exists, so the first SetButtonsEnabledState call can
			// set the starting enabled states.
			this.RepopulateLists();
		}

		#endregion //Constructor

		#region ContextMenuTools

		/// <summary>
		/// The collection is read through the Ribbon on every use rather than stored in a field.
		/// </summary>
		private ToolsCollection ContextMenuTools
		{
			get { return this.toolbarsManager.Ribbon.QuickAccessToolbar.ContextMenuTools; }
		}

		#endregion //ContextMenuTools

		#region RepopulateLists

		private void RepopulateLists()
		{
			ToolsCollection menuTools = this.ContextMenuTools;

			this.lbAvailableTools.BeginUpdate();
			this.lbAvailableTools.Items.Clear();

			foreach ( ToolBase tool in this.toolbarsManager.Tools )
			{
				// Tools whose key is already on the menu are left out of this list, so the same
				// key is not offered twice.
				if ( !menuTools.Exists( tool.Key ) )
					this.lbAvailableTools.Items.Add( tool );
			}

			this.lbAvailableTools.EndUpdate();

			this.lbMenuTools.BeginUpdate();
			this.lbMenuTools.Items.Clear();

			foreach ( ToolBase tool in menuTools )
				this.lbMenuTools.Items.Add( tool );

			this.lbMenuTools.EndUpdate();

			// Both lists were just rebuilt, so the buttons are recomputed from the new contents.
			this.SetButtonsEnabledState();
		}

		#endregion //RepopulateLists

		#region SetButtonsEnabledState

		private void SetButtonsEnabledState()
		{
			// Example: with 3 menu items and index 2 selected, Remove and Up are enabled and Down
			// is not, because 2 < 2 fails; with no selection (-1), all three are disabled.
			int selected = this.lbMenuTools.SelectedIndex;

			this.btAdd.Enabled = this.lbAvailableTools.SelectedItems.Count > 0;
			this.btRemove.Enabled = selected >= 0;
			this.btMoveUp.Enabled = selected > 0;
			this.btMoveDown.Enabled = selected >= 0 && selected < this.lbMenuTools.Items.Count - 1;
		}

		#endregion //SetButtonsEnabledState

		#region Event Handlers

		private void btAdd_Click( object sender, System.EventArgs e )
		{
			foreach ( ToolBase tool in this.lbAvailableTools.SelectedItems )
				this.ContextMenuTools.AddTool( tool.Key );

			this.RepopulateLists();
			// Selects the last entry of the menu list. Setting SelectedIndex raises
			// SelectedIndexChanged, which updates the buttons.
			this.lbMenuTools.SelectedIndex = this.lbMenuTools.Items.Count - 1;
		}

		private void btRemove_Click( object sender, System.EventArgs e )
		{
			int index = this.lbMenuTools.SelectedIndex;

			this.ContextMenuTools.RemoveAt( index );
			this.RepopulateLists();

			// This keeps the selection at the same position, or at the new last item. Example:
			// removing index 4 of 5 leaves 4 items, so Math.Min(3, 4) selects index 3. An empty
			// list keeps no selection.
			if ( this.lbMenuTools.Items.Count > 0 )
				this.lbMenuTools.SelectedIndex = Math.Min( this.lbMenuTools.Items.Count - 1, index );
		}

		// Moves the selected tool one place up (-1) or down (1).
		private void MoveSelectedTool( int offset )
		{
			int index = this.lbMenuTools.SelectedIndex;
			string key = this.ContextMenuTools[ index ].Key;

			// A move is a remove followed by an insert. Moving index 1 down reinserts the key at
			// 2, after the item that shifted up into 1. Down is enabled only while index < Count -
			// 1, so index + 1 is never past the end of the shortened collection.
			this.ContextMenuTools.RemoveAt( index );
			this.ContextMenuTools.InsertTool( index + offset, key );

			this.RepopulateLists();
			// Keeps the moved tool selected, so repeated clicks keep moving the same tool.
			this.lbMenuTools.SelectedIndex = index + offset;
		}

		#endregion //Event Handlers
	}
}
