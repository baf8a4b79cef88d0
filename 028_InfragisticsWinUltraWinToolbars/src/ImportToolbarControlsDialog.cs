/*
 * Lists the form's ToolBar controls and converts the checked ones into toolbars and tools of the
 * toolbars manager. The constructor lays out the controls and builds one picker per ToolBar. Every
 * picker's selection change re-evaluates whether Import is enabled. Clicking Import walks the
 * checked pickers in panel order and imports each ToolBar, with its buttons and any drop-down
 * menus, into the manager under the category typed in the text box, stepping the progress bar once
 * per toolbar. It then reports the outcome and closes. New toolbar and tool keys are made unique
 * against the manager's collections as they fill up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialog that imports the <see cref="System.Windows.Forms.ToolBar"/> controls of the form
	/// into the toolbars manager. Each ToolBar is shown in a <see cref="ToolbarPickerControl"/>;
	/// every checked one becomes an <see cref="UltraToolbar"/> whose buttons become tools.
	/// </summary>
	internal class ImportToolbarControlsDialog : System.Windows.Forms.Form
	{
		#region Private Members

		/// <summary>
		/// Source of the form's ToolBar controls and destination of every toolbar and tool created.
		/// The uniqueness checks for new names run against its collections.
		/// </summary>
		private UltraToolbarsManager toolbarsManager;
		private Label lblToolbars = new Label();
		private Panel pnlToolbars = new Panel();
		private GroupBox grpOptions = new GroupBox();
		private Label lblCategory = new Label();
		private TextBox txtCategory = new TextBox();
		private Button cmdImport = new Button();
		private Button cmdCancel = new Button();
		private Label lblImporting = new Label();
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar prgImport = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the dialog for the ToolBar controls of the manager's form.
		/// </summary>
		/// <param name="toolbarsManager">The manager that receives the toolbars.</param>
		internal ImportToolbarControlsDialog( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			// The layout is the one of the main menu import dialog.
			this.grpOptions.SetBounds( 16, 12, 312, 88 );
			// These bounds are relative to grpOptions, because both controls are placed inside the
			// group box further down rather than on the form.
			this.lblCategory.SetBounds( 16, 32, 280, 16 );
			this.txtCategory.SetBounds( 16, 48, 160, 21 );
			this.lblToolbars.SetBounds( 16, 120, 288, 16 );
			this.pnlToolbars.SetBounds( 16, 136, 312, 176 );
			this.cmdImport.SetBounds( 341, 18, 88, 24 );
			this.cmdCancel.SetBounds( 341, 50, 88, 24 );
			this.lblImporting.SetBounds( 344, 104, 88, 16 );
			this.prgImport.SetBounds( 344, 120, 80, 16 );

			this.pnlToolbars.AutoScroll = true;
			this.pnlToolbars.BorderStyle = BorderStyle.Fixed3D;
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			// Hidden until an import runs; cmdImport_Click shows them and hides them again in its
			// finally block.
			this.lblImporting.Visible = this.prgImport.Visible = false;
			this.prgImport.TextVisible = false;
			this.grpOptions.Controls.AddRange( new Control[] { this.lblCategory, this.txtCategory } );

			this.lblToolbars.Text = SR.GetString( "ImportToolbarsDlg_ToolbarsToImport" );
			this.grpOptions.Text = SR.GetString( "ImportDlgOptions" );
			this.lblCategory.Text = SR.GetString( "ImportDlgAssign" );
			this.txtCategory.Text = SR.GetString( "ImportDlgImported" );
			this.cmdImport.Text = SR.GetString( "ImportDlgImport" );
			this.cmdCancel.Text = SR.GetString( "ImportDlgCancel" );
			this.lblImporting.Text = SR.GetString( "ImportDlgImporting" );
			this.Text = SR.GetString( "ImportToolbarsDlg_Caption" );

			this.cmdImport.Click += new EventHandler( this.cmdImport_Click );

			this.Controls.AddRange( new Control[] { this.grpOptions, this.lblToolbars, this.pnlToolbars,
				this.cmdImport, this.cmdCancel, this.lblImporting, this.prgImport } );

			// Enter triggers Import and Escape triggers Cancel, whose DialogResult closes the
			// dialog when it is shown modally.
			this.AcceptButton = this.cmdImport;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size( 442, 326 );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			// Runs after pnlToolbars has its bounds, because each picker's width is taken from the
			// panel's client width.
			this.InitToolbarPickers();
		}

		#endregion //Constructor

		#region InitToolbarPickers

		// One picker per ToolBar of the form, stacked in the scrolling panel.
		private void InitToolbarPickers()
		{
			// A null array creates no pickers, so Import stays disabled.
			ToolBar[] toolbars = this.toolbarsManager.FormToolbarControls;
			int top = 0;

			if ( null != toolbars )
			{
				foreach ( ToolBar toolbar in toolbars )
				{
					ToolbarPickerControl picker = new ToolbarPickerControl();
					picker.Initialize( toolbar );
					picker.Location = new Point( 0, top );
					// Leaves room for the vertical scroll bar that AutoScroll shows when the
					// stacked pickers overflow the panel's height.
					picker.Width = this.pnlToolbars.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
					picker.OnSelectionChanged += delegate { this.SetImportEnabledState(); };
					this.pnlToolbars.Controls.Add( picker );

					// Stacks the pickers: each one starts at the bottom of the one before.
					top = picker.Bottom;
				}
			}

			this.SetImportEnabledState();
		}

		#endregion //InitToolbarPickers

		#region SetImportEnabledState

		private void SetImportEnabledState()
		{
			// OR over all pickers, so one checked picker out of three enables Import, and none
			// disables it.
			bool anySelected = false;

			foreach ( ToolbarPickerControl picker in this.pnlToolbars.Controls )
				anySelected |= picker.Selected;

			this.cmdImport.Enabled = anySelected;
		}

		#endregion //SetImportEnabledState

		#region ImportToolbar

		// Creates an UltraToolbar for the ToolBar, docked on the same side, with a tool for each
		// button. A separator starts a new group.
		private void ImportToolbar( ToolBar source )
		{
			// Prefers the designer site name over Name. Spaces are removed only for the key, so a
			// ToolBar named "Main Bar" gets the key "MainBar" and the text "Main Bar".
			string name = null != source.Site && !ToolbarsManagerUtilities.IsNullOrEmpty( source.Site.Name ) ? source.Site.Name : source.Name;
			UltraToolbar toolbar = new UltraToolbar( this.GetUniqueToolbarName( name.Replace( " ", "" ) ) );
			toolbar.Text = name;

			switch ( source.Dock )
			{
				case DockStyle.Bottom:
					toolbar.DockedPosition = DockedPosition.Bottom;
					break;
				case DockStyle.Left:
					toolbar.DockedPosition = DockedPosition.Left;
					break;
				case DockStyle.Right:
					toolbar.DockedPosition = DockedPosition.Right;
					break;
				// Top, Fill and None all dock at the top.
				default:
					toolbar.DockedPosition = DockedPosition.Top;
					break;
			}

			this.toolbarsManager.Toolbars.Add( toolbar );

			// Set by a separator and consumed by the next real button. Two separators in a row
			// start only one group, and a trailing separator has no effect.
			bool isFirstInGroup = false;

			foreach ( ToolBarButton button in source.Buttons )
			{
				if ( button.Style == ToolBarButtonStyle.Separator )
				{
					isFirstInGroup = true;
					continue;
				}

				// A button with no site name and empty text gives an empty base name, which
				// GetUniqueToolName turns into "1", "2", and so on.
				string siteName = null != button.Site && !ToolbarsManagerUtilities.IsNullOrEmpty( button.Site.Name ) ? button.Site.Name : button.Text;
				ToolBase tool;

				// A drop-down button with no menu attached becomes a plain ButtonTool. Push
				// buttons also become ButtonTools.
				if ( button.Style == ToolBarButtonStyle.ToggleButton )
				{
					StateButtonTool stateButton = new StateButtonTool( this.GetUniqueToolName( siteName.Replace( " ", "" ) ) );
					stateButton.Checked = button.Pushed;
					tool = stateButton;
				}
				else if ( button.Style == ToolBarButtonStyle.DropDownButton && null != button.DropDownMenu )
					tool = new PopupMenuTool( this.GetUniqueToolName( siteName.Replace( " ", "" ) ) );
				else
					tool = new ButtonTool( this.GetUniqueToolName( siteName.Replace( " ", "" ) ) );

				// The category is read from the text box at import time, so edits made before
				// clicking Import apply to every tool.
				tool.SharedProps.Category = this.txtCategory.Text;
				tool.SharedProps.Caption = button.Text;
				tool.SharedProps.ToolTipText = button.ToolTipText;
				tool.SharedProps.Enabled = button.Enabled;
				tool.SharedProps.Visible = button.Visible;

				// The button's image goes only into the small appearance.
				Image image = GetButtonImage( source.ImageList, button );
				if ( null != image )
					tool.SharedProps.AppearancesSmall.Appearance.Image = image;

				// The toolbar refers to the tool by key, so the tool is put into the manager's
				// collection first.
				this.toolbarsManager.Tools.Add( tool );
				toolbar.Tools.AddTool( tool.Key );

				if ( isFirstInGroup )
				{
					// The group start is set on this toolbar's instance, not on the shared
					// properties.
					toolbar.Tools[ tool.Key ].InstanceProps.IsFirstInGroup = true;
					isFirstInGroup = false;
				}

				// Only a button with a non-null DropDownMenu can produce a PopupMenuTool here, so
				// the menu is never null at this point.
				if ( tool is PopupMenuTool )
					this.ImportMenuItems( button.DropDownMenu.MenuItems, (PopupMenuTool)tool );
			}

			// One step per imported toolbar, matching the Maximum set to the count of checked
			// pickers.
			this.prgImport.PerformStep();
		}

		#endregion //ImportToolbar

		#region ImportMenuItems

		// The items of a drop-down button's menu become the tools of its popup menu, as the main
		// menu import does: a parent item is a popup menu, and "-" starts a new group.
		private void ImportMenuItems( Menu.MenuItemCollection menuItems, PopupMenuTool popupMenu )
		{
			bool isFirstInGroup = false;

			foreach ( MenuItem mi in menuItems )
			{
				// A menu item whose text is "-" is a separator. It marks the next item as a group
				// start, as in ImportToolbar.
				if ( mi.Text == "-" )
				{
					isFirstInGroup = true;
					continue;
				}

				string siteName = null != mi.Site && !ToolbarsManagerUtilities.IsNullOrEmpty( mi.Site.Name ) ? mi.Site.Name : mi.Text;
				string toolName = this.GetUniqueToolName( siteName.Replace( " ", "" ) );
				// Parent items become popup menus and are filled by the recursive call below, so
				// the tool nesting follows the menu nesting.
				ToolBase tool = mi.IsParent ? (ToolBase)new PopupMenuTool( toolName ) : new ButtonTool( toolName );

				tool.SharedProps.Category = this.txtCategory.Text;
				tool.SharedProps.Caption = mi.Text;
				// Menu items carry their shortcut, but no image is copied for them.
				tool.SharedProps.Shortcut = mi.Shortcut;
				tool.SharedProps.Visible = mi.Visible;
				tool.SharedProps.Enabled = mi.Enabled;

				this.toolbarsManager.Tools.Add( tool );
				popupMenu.Tools.AddTool( tool.Key );

				if ( isFirstInGroup )
				{
					popupMenu.Tools[ tool.Key ].InstanceProps.IsFirstInGroup = true;
					isFirstInGroup = false;
				}

				if ( mi.IsParent )
					this.ImportMenuItems( mi.MenuItems, (PopupMenuTool)tool );
			}
		}

		#endregion //ImportMenuItems

		#region GetButtonImage

		private static Image GetButtonImage( ImageList imageList, ToolBarButton button )
		{
			if ( null == imageList )
				return null;

			// ImageIndex wins when it is in range. An unset index of -1, or one past the end,
			// falls through to the ImageKey lookup.
			if ( button.ImageIndex >= 0 && button.ImageIndex < imageList.Images.Count )
				return imageList.Images[ button.ImageIndex ];

			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( button.ImageKey ) && imageList.Images.ContainsKey( button.ImageKey ) )
				return imageList.Images[ button.ImageKey ];

			return null;
		}

		#endregion //GetButtonImage

		#region GetUniqueToolName / GetUniqueToolbarName

		// The name itself when it is free, otherwise the name with the first free number.
		private string GetUniqueToolName( string baseName )
		{
			// With "Save" and "Save1" taken, the loop stops at i = 2 and returns "Save2". An empty
			// base name always goes to the numbered form.
			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( baseName ) && !this.toolbarsManager.Tools.Exists( baseName ) )
				return baseName;

			int i = 1;
			while ( this.toolbarsManager.Tools.Exists( baseName + i.ToString() ) )
				i++;

			return baseName + i.ToString();
		}

		private string GetUniqueToolbarName( string baseName )
		{
			// Same rule as GetUniqueToolName, checked against the toolbar collection instead.
			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( baseName ) && !this.toolbarsManager.Toolbars.Exists( baseName ) )
				return baseName;

			int i = 1;
			while ( this.toolbarsManager.Toolbars.Exists( baseName + i.ToString() ) )
				i++;

			return baseName + i.ToString();
		}

		#endregion //GetUniqueToolName / GetUniqueToolbarName

		#region cmdImport_Click

		private void cmdImport_Click( object sender, System.EventArgs e )
		{
			// Counted in advance so the progress bar's Maximum equals the number of ImportToolbar
			// calls.
			int count = 0;

			foreach ( ToolbarPickerControl picker in this.pnlToolbars.Controls )
			{
				if ( picker.Selected )
					count++;
			}

			// Any failure shows a warning. Toolbars and tools created before the failure stay in
			// the manager.
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				this.prgImport.Minimum = 0;
				this.prgImport.Maximum = count;
				this.prgImport.Step = 1;
				this.prgImport.Value = 0;
				this.prgImport.Visible = this.lblImporting.Visible = true;
				// Forces immediate painting, since the import loop runs on the UI thread and
				// processes no paint messages until it returns.
				this.prgImport.Refresh();
				this.lblImporting.Refresh();

				foreach ( ToolbarPickerControl picker in this.pnlToolbars.Controls )
				{
					if ( picker.Selected )
						this.ImportToolbar( picker.Toolbar );
				}

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, SR.GetString( "ImportToolbarsDlg_ImportSuccessful" ), SR.GetString( "ImportToolbarsDlg_ImportSuccessfulTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			catch
			{
				// Restores the cursor on the failure path too, before the warning is shown.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, SR.GetString( "ImportToolbarsDlg_ImportError" ), SR.GetString( "ImportToolbarsDlg_ImportErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				this.prgImport.Visible = this.lblImporting.Visible = false;

				// Closes the dialog after both success and failure.
				this.Close();
			}
		}

		#endregion //cmdImport_Click
	}
}
