/*
 * Turns the form's Windows Forms main menu into tools of an UltraToolbarsManager. The constructor
 * fills a tree that previews the menu. Clicking Import shows a progress bar and finds or creates
 * the main menu toolbar. It then walks the menu items recursively, turning each into a
 * PopupMenuTool, MdiWindowListTool or ButtonTool, and adds it to the manager and to the toolbar or
 * popup that owns it. A separator item makes the next tool start a new group, and the dialog
 * closes after the import whether it succeeds or fails.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for ImportMainMenuDialog.
	/// </summary>
	internal class ImportMainMenuDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Both the source of FormMainMenu and the target that receives the new tools and toolbar;
		/// it must be set before InitMenuTree runs.
		/// </summary>
		private UltraToolbarsManager toolbarsManager;
		internal System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TreeView tvMenus;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCategory;
		private System.Windows.Forms.Label lblImporting;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
		private System.Windows.Forms.GroupBox groupBox1;

		internal ImportMainMenuDialog(UltraToolbarsManager toolbarsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because the controls it relabels are created there.
			this.InitializeDialogStrings();

			//
			// Add any constructor code after InitializeComponent call
			//
			this.toolbarsManager = toolbarsManager;
			// Reads toolbarsManager.FormMainMenu, so it has to come after the field assignment
			// above.
			InitMenuTree();

			// Only the last assignments count: the form ends with a control box but no maximize or
			// minimize box, which overrides the designer's ControlBox = false.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		private void InitializeDialogStrings()
		{
			// Initialize the default values of the strings used in this dialog
			label1.Text						= Infragistics.Shared.SR.GetString("ImportDlgMenuImport");
			cmdImport.Text					= Infragistics.Shared.SR.GetString("ImportDlgImport");
			cmdCancel.Text					= Infragistics.Shared.SR.GetString("ImportDlgCancel");
			label3.Text						= Infragistics.Shared.SR.GetString("ImportDlgAssign");
			// Whatever this box holds when Import is clicked becomes the Category of every
			// imported tool.
			txtCategory.Text				= Infragistics.Shared.SR.GetString("ImportDlgImported");
			groupBox1.Text					= Infragistics.Shared.SR.GetString("ImportDlgOptions");
			this.Text						= Infragistics.Shared.SR.GetString("ImportDlgImportMainMenu");
			lblImporting.Text				= Infragistics.Shared.SR.GetString("ImportDlgImporting");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.tvMenus = new System.Windows.Forms.TreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdImport = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblImporting = new System.Windows.Forms.Label();
			this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvMenus
			// 
			this.tvMenus.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tvMenus.ImageIndex = -1;
			this.tvMenus.Location = new System.Drawing.Point(16, 136);
			this.tvMenus.Name = "tvMenus";
			this.tvMenus.SelectedImageIndex = -1;
			this.tvMenus.Size = new System.Drawing.Size(312, 176);
			this.tvMenus.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 16);
			this.label1.TabIndex = 23;
			this.label1.Text = "&The following menu structure will be imported:";
			// 
			// cmdImport
			// 
			this.cmdImport.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdImport.Location = new System.Drawing.Point(341, 18);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(88, 24);
			this.cmdImport.TabIndex = 45;
			this.cmdImport.Text = "&Import";
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(341, 50);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(280, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "&Assign the following Category to all imported tools";
			// 
			// txtCategory
			// 
			this.txtCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCategory.Location = new System.Drawing.Point(16, 48);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(160, 21);
			this.txtCategory.TabIndex = 7;
			this.txtCategory.Text = "Imported";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label3,
																					this.txtCategory});
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(16, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 88);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// lblImporting
			// 
			this.lblImporting.Location = new System.Drawing.Point(344, 104);
			this.lblImporting.Name = "lblImporting";
			this.lblImporting.Size = new System.Drawing.Size(88, 16);
			this.lblImporting.TabIndex = 51;
			this.lblImporting.Text = "Importing...";
			this.lblImporting.Visible = false;
			// 
			// ultraProgressBar1
			// 
			this.ultraProgressBar1.Location = new System.Drawing.Point(344, 120);
			this.ultraProgressBar1.Name = "ultraProgressBar1";
			this.ultraProgressBar1.Size = new System.Drawing.Size(80, 16);
			this.ultraProgressBar1.TabIndex = 52;
			this.ultraProgressBar1.Text = "[Formatted]";
			this.ultraProgressBar1.TextVisible = false;
			this.ultraProgressBar1.Visible = false;
			// 
			// ImportMainMenuDialog
			// 
			this.AcceptButton = this.cmdImport;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(442, 346);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ultraProgressBar1,
																		  this.lblImporting,
																		  this.cmdCancel,
																		  this.cmdImport,
																		  this.groupBox1,
																		  this.label1,
																		  this.tvMenus});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(448, 352);
			this.Name = "ImportMainMenuDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Main Menu";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void InitMenuTree()
		{
			tvMenus.Nodes.Clear();

			// With no main menu, the tree is left empty under the cleared nodes.
			if (toolbarsManager.FormMainMenu == null)
				return;

			// Enumerate the menus	
			TreeNode tn = tvMenus.Nodes.Add("Main Menu Bar");

			ProcessMenuItemsAndLoadTree( toolbarsManager.FormMainMenu.MenuItems, tn, true );
			tn.Expand();

		}

		/// <summary>
		/// Builds the preview recursively; each node's Tag holds its MenuItem, and a null
		/// parentNode adds the node at the root.
		/// </summary>
		private void ProcessMenuItemsAndLoadTree( Menu.MenuItemCollection menuItems, TreeNode parentNode, bool isMainMenuCollection )
		{
			MainMenu mainMenu = toolbarsManager.FormMainMenu;

			foreach ( MenuItem m in menuItems )
			{
				// At the top level, only items whose Parent is the main menu itself are taken;
				// nested calls pass false, so this filter applies once.
				if ( isMainMenuCollection && ! object.ReferenceEquals( m.Parent, mainMenu ) )
					continue;

				TreeNode tn = null;

				if ( parentNode != null )
				{
					tn = parentNode.Nodes.Add( m.Text );
					tn.Tag = m;
				}
				else
				{
					tn = tvMenus.Nodes.Add( m.Text );
					tn.Tag = m;
				}

				if ( m.IsParent && tn != null )
				{
					ProcessMenuItemsAndLoadTree( m.MenuItems, tn, false );
				}
			}
		}
		
		/// <summary>
		/// toolsOwner is the UltraToolbar on the first call and the parent tool on each recursive
		/// call, since newTool is passed down as the owner.
		/// </summary>
		private void ProcessMenuItemsAndCreateTools( Menu.MenuItemCollection menuItems, object toolsOwner, bool isMainMenuCollection )
		{
			MainMenu mainMenu = toolbarsManager.FormMainMenu;

			// The flag carries across iterations: a "-" item sets it and the next added tool
			// consumes it, so two separators in a row give one group break.
			bool isFirstInGroup = false;
			
			foreach ( MenuItem mi in menuItems )
			{
				if ( isMainMenuCollection && ! object.ReferenceEquals( mi.Parent, mainMenu ) )
					continue;

				// Check for the separator
				if ( mi.Text == "-" )
				{
					isFirstInGroup = true;
					continue;
				}

				ToolBase newTool = null;
				string siteName = string.Empty;
				// The key comes from the design-time site name if there is one, else from the menu
				// text; spaces are then removed, so "Save As" becomes "SaveAs" before it is made
				// unique.
				if ( null != mi.Site && null != mi.Site.Name && !ToolbarsManagerUtilities.IsNullOrEmpty( mi.Site.Name ) )
					siteName = mi.Site.Name;
				else
					siteName = mi.Text;

				string toolName = GetUniqueToolName( siteName.Replace( " ", "" ) );

				// Items whose parent is the MainMenu always become popups, even with no children;
				// deeper items become popups only if they have children.
				if ( mi.IsParent || mi.Parent.GetType() == typeof( MainMenu ) )
				{
					newTool = new PopupMenuTool( toolName );
				}
				else
				{
					// Check for MDI Window List
					if ( mi.MdiList )
					{
						newTool = new MdiWindowListTool( toolName );
					}
					else
					{
						newTool = new ButtonTool( toolName );
					}
				}

				// SharedProps
				newTool.SharedProps.Category = txtCategory.Text;
				newTool.SharedProps.Caption = mi.Text;
				newTool.SharedProps.Shortcut = mi.Shortcut;
				newTool.SharedProps.Visible = mi.Visible;
				newTool.SharedProps.Enabled = mi.Enabled;
				newTool.SharedProps.MergeOrder = mi.MergeOrder;
				// The enum is converted by its numeric value.
				newTool.SharedProps.MergeType = (MenuMergeType)mi.MergeType;

				// Add the tool to the Tools collection of the ToolbarsManager
				toolbarsManager.Tools.Add( newTool );
				
				if ( toolsOwner is UltraToolbar )
				{
					// Add the tool to the tool collection of the toolbar
					( ( UltraToolbar ) toolsOwner ).Tools.Add( newTool );

					if ( isFirstInGroup )
					{
						( ( UltraToolbar )toolsOwner ).Tools[ newTool.Key ].InstanceProps.IsFirstInGroup = true;
						isFirstInGroup = false;
					}
				}
				else if ( toolsOwner is ToolBase )
				{
					ToolBase tol = toolsOwner as ToolBase;

					// A tool owner receives children only when its UnderlyingTool is a
					// PopupMenuTool.
					if ( tol != null && tol.UnderlyingTool != null && tol.UnderlyingTool is PopupMenuTool )
					{
						// Add the tool to the tool collection of the popup menu
						( ( PopupMenuTool )( tol.UnderlyingTool ) ).Tools.Add( newTool );

						if ( isFirstInGroup )
						{
							( ( PopupMenuTool )( tol.UnderlyingTool ) ).Tools[ newTool.Key ].InstanceProps.IsFirstInGroup = true;
							isFirstInGroup = false;
						}
					}
				}

				// Steps the bar by 1 for each tool created, at every nesting level.
				ultraProgressBar1.PerformStep();

				if ( mi.IsParent )
				{
					// Process the ToolCollection
					ProcessMenuItemsAndCreateTools( mi.MenuItems, newTool, false );
				}
			}
		}

		/// <summary>
		/// Returns baseName if it is non-empty and unused; otherwise it appends the first free
		/// number from 1 to 4999 (with "File" and "File1" taken, it gives "File2"). An empty base
		/// gives "1", "2", and so on, and it returns an empty string when all numbers are taken.
		/// </summary>
		private string GetUniqueToolName( string baseName )
		{
			if( !ToolbarsManagerUtilities.IsNullOrEmpty( baseName ) && !toolbarsManager.Tools.Exists( baseName ) )
				return baseName;

			string newName = baseName;
			for ( int i = 1; i < 5000; i++ )
			{
				if( !toolbarsManager.Tools.Exists( newName + i.ToString() ) )
				{
					newName = newName + i.ToString();
					return newName;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Same scheme as GetUniqueToolName, checked against the Toolbars collection instead.
		/// </summary>
		private string GetUniquToolbarName( string baseName )
		{
			if( !ToolbarsManagerUtilities.IsNullOrEmpty( baseName ) && !toolbarsManager.Toolbars.Exists( baseName ) )
				return baseName;

			string newName = baseName;
			for ( int i = 1; i < 5000; i++ )
			{
				if( !toolbarsManager.Toolbars.Exists( newName + i.ToString() ) )
				{
					newName = newName + i.ToString();
					return newName;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Sets Maximum to the count of top-level menu items.
		/// </summary>
		private void SetupProgressBar()
		{
			int menuCount = 0;

			MainMenu mainMenu = toolbarsManager.FormMainMenu;

			// Get the number of top level items since each is
			// assigned to a PopupMenuTool and the other sub
			// menus to a ButtonTool
			if ( null != mainMenu )
				menuCount = mainMenu.MenuItems.Count;

			ultraProgressBar1.Minimum = 0;
			ultraProgressBar1.Maximum = menuCount;
			ultraProgressBar1.Step = 1;
			ultraProgressBar1.Value = 0;

			ultraProgressBar1.Visible = true;
			// Refresh paints the bar and label at once, since the import that follows runs on the
			// UI thread without handling messages.
			ultraProgressBar1.Refresh();

			lblImporting.Visible = true;
			lblImporting.Refresh();
		}

		/// <summary>
		/// The button's DialogResult is Cancel, and this handler also closes the form explicitly.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			MainMenu mainMenu = toolbarsManager.FormMainMenu;

			// With no main menu, the click does nothing and the dialog stays open.
			if ( null == mainMenu )
				return;

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				SetupProgressBar();

				UltraToolbar tb = toolbarsManager.MainMenuBar;

				// An existing main menu bar is reused; otherwise a new one is created with a
				// unique name, and its Text is copied from its key.
				if ( null == tb )
				{
					tb = new UltraToolbar( GetUniquToolbarName( "ImportedMainMenuBar" ) );
					tb.IsMainMenuBar = true;
					tb.Text = tb.Key;
					toolbarsManager.Toolbars.Add( tb );
				}

				ProcessMenuItemsAndCreateTools( mainMenu.MenuItems, tb, true );

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
				// Display successful message
				//
				
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, Infragistics.Shared.SR.GetString("ImportMainMenuDlg_ImportSuccessful"), Infragistics.Shared.SR.GetString("ImportMainMenuDlg_ImportSuccessfulTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			catch
			{
				// Any exception lands here; tools added before the failure stay in the manager.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, Infragistics.Shared.SR.GetString("ImportMainMenuDlg_ImportError"), Infragistics.Shared.SR.GetString("ImportMainMenuDlg_ImportErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				// Runs after both success and failure, so the dialog always closes once an import
				// has been attempted.
				ultraProgressBar1.Visible = false;
				lblImporting.Visible = false;

				Close();
			}
		}
	}
}
