/*
 * Windows Forms dialog that lets the user pick tools from a source tools collection, filtered by
 * category and tool type, and insert them by key into a target ToolsCollection at a moving
 * insertion index. The constructor stores the visibility flags, the filter mode and the target.
 * Load fills the category combo, builds the tool list, builds the tool-type combo from the tools
 * now listed, and only then clears isInitializing so that later combo changes rebuild the list.
 * Each Insert click inserts the selected keys, moves the insertion index past them and notifies
 * the customizer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal class CustomizeDialogExistingTool : Form
	{

		#region Private variables

		private ListBox				lstExistingTools;
		private ComboBox			cboCategoryList;
		private ComboBox			cboToolType;
		private Label				lblCategory;
		private Label				lblToolType;
		private Button				btnInsert;
		private Button				btnClose;

		private System.ComponentModel.Container components;

		/// <summary>
		/// These flags and taskPaneFilterMode are passed unchanged to
		/// DesignerUtilities.AddCollectionToolsToList on every list refresh.
		/// </summary>
		private bool				ensureVisibleOnMenus;
		private bool				ensureVisibleOnToolbars;
		private bool				ensureVisibleOnVerticalToolbars;
		private bool				ensureVisibleOnRibbonGroup;
		private bool				ensureVisibleOnQat;


		private ToolsCollection					collectionToUpdate;
		private ToolsCollectionBase				sourceCollection;

		private UltraToolbarsManager				sourceManager;
		private IToolbarCustomizer				customizer;
		private TaskPaneFilterMode				taskPaneFilterMode;

		/// <summary>
		/// Index in collectionToUpdate where the next Insert puts tools; it is updated after each
		/// insert, so repeated inserts keep the user's order.
		/// </summary>
		private int								startingIndex = -1;
		/// <summary>
		/// Stays true until Load ends, so the SelectedIndexChanged events raised while the combos
		/// are filled and given a SelectedIndex do not rebuild the list.
		/// </summary>
		private bool							isInitializing = true;
		#endregion Private variables

		#region Constructors

		internal CustomizeDialogExistingTool( 
			IToolbarCustomizer customizer,
			bool								ensureVisibleOnMenus,
			bool								ensureVisibleOnToolbars,
			bool								ensureVisibleOnVerticalToolbars,
			bool								ensureVisibleOnRibbonGroup,
			bool								ensureVisibleOnQat,
			ToolsCollection						collectionToUpdate,
			int									startingIndex,
			ToolsCollectionBase					sourceCollection,
			TaskPaneFilterMode					taskPaneFilterMode )
		{
			this.ensureVisibleOnMenus				= ensureVisibleOnMenus;
			this.ensureVisibleOnToolbars			= ensureVisibleOnToolbars;
			this.ensureVisibleOnVerticalToolbars	= ensureVisibleOnVerticalToolbars;
			this.collectionToUpdate					= collectionToUpdate;
			this.sourceCollection					= sourceCollection;
			this.customizer							= customizer;
			this.ensureVisibleOnRibbonGroup			= ensureVisibleOnRibbonGroup;
			this.ensureVisibleOnQat					= ensureVisibleOnQat;
			this.taskPaneFilterMode					= taskPaneFilterMode;

			

			// A negative index means append: a target holding 5 tools gets startingIndex 5.
			if ( startingIndex < 0 )
				this.startingIndex		= collectionToUpdate.Count;
			else
				this.startingIndex		= startingIndex;

			sourceManager				= this.collectionToUpdate.ToolbarsManager;

			InitializeComponent();
			InitializeDialogStrings();

			this.MaximizeBox = true;
			this.MinimizeBox = true;

			// ControlBox is turned back on after InitializeComponent set it false, with a fixed
			// dialog border and no maximize or minimize buttons.
			this.ControlBox	= true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			
		}

		/// <summary>
		/// New tools go at the starting tool's index in its parent collection, so they land before
		/// it; they are chosen from the manager's whole Tools collection. Task pane filtering
		/// applies only when the owning toolbar is an UltraTaskPaneToolbar.
		/// </summary>
		internal CustomizeDialogExistingTool( 
			IToolbarCustomizer customizer,
			ToolBase startingTool )
			: this( 
			customizer,
			startingTool.OwnerIsMenuInternal || startingTool.OwnerIsApplicationMenuArea || startingTool.OwnerIsApplicationMenu2010NavigationMenu,
			startingTool.OwnerIsToolbarInternal, 
			startingTool.IsArrangedVertically,
			startingTool.OwnerIsRibbonGroup,
			startingTool.IsOnQat,       
			startingTool.ParentCollection as ToolsCollection,
			startingTool.Index,
			(ToolsCollectionBase)startingTool.ToolbarsManager.Tools,
			startingTool.OwnerIsToolbar && startingTool.OwningToolbar is UltraTaskPaneToolbar ? TaskPaneFilterMode.FilterValidTools : TaskPaneFilterMode.NoFiltering )
		{
		}


		#endregion Constructors

		#region Disposer

		protected override void Dispose (bool disposing)
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Disposer

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstExistingTools = new System.Windows.Forms.ListBox();
			this.cboCategoryList = new System.Windows.Forms.ComboBox();
			this.cboToolType = new System.Windows.Forms.ComboBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.lblToolType = new System.Windows.Forms.Label();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstExistingTools
			// 
			this.lstExistingTools.Anchor = (
				(((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)); 
			this.lstExistingTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstExistingTools.IntegralHeight = false;
			this.lstExistingTools.Location = new System.Drawing.Point(8, 72);
			this.lstExistingTools.Name = "lstExistingTools";
			this.lstExistingTools.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstExistingTools.Size = new System.Drawing.Size(272, 152);
			this.lstExistingTools.TabIndex = 4;
			this.lstExistingTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstExistingTools_MeasureItem);
			this.lstExistingTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstExistingTools_DrawItem);
			this.lstExistingTools.SelectedIndexChanged += new System.EventHandler(this.lstExistingTools_SelectedIndexChanged);
			// 
			// cboCategoryList
			// 
			this.cboCategoryList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboCategoryList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCategoryList.Location = new System.Drawing.Point(80, 8);
			this.cboCategoryList.Name = "cboCategoryList";
			this.cboCategoryList.Size = new System.Drawing.Size(200, 21);
			this.cboCategoryList.TabIndex = 1;
			this.cboCategoryList.SelectedIndexChanged += new System.EventHandler(this.cboCategoryList_SelectedIndexChanged);
			// 
			// cboToolType
			// 
			this.cboToolType.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboToolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboToolType.Location = new System.Drawing.Point(80, 40);
			this.cboToolType.Name = "cboToolType";
			this.cboToolType.Size = new System.Drawing.Size(200, 21);
			this.cboToolType.TabIndex = 3;
			this.cboToolType.SelectedIndexChanged += new System.EventHandler(this.cboToolType_SelectedIndexChanged);
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(8, 8);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(64, 21);
			this.lblCategory.TabIndex = 0;
			this.lblCategory.Text = "&Category:";
			this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblToolType
			// 
			this.lblToolType.Location = new System.Drawing.Point(8, 40);
			this.lblToolType.Name = "lblToolType";
			this.lblToolType.Size = new System.Drawing.Size(64, 21);
			this.lblToolType.TabIndex = 2;
			this.lblToolType.Text = "&Tool Type:";
			this.lblToolType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnInsert
			// 
			this.btnInsert.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnInsert.Enabled = false;
			this.btnInsert.Location = new System.Drawing.Point(128, 232);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(72, 24);
			this.btnInsert.TabIndex = 5;
			this.btnInsert.Text = "&Insert";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(208, 232);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 24);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// CustomizeDialogExistingTool
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(288, 262);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.btnInsert,
																																	this.lblCategory,
																																	this.cboCategoryList,
																																	this.lstExistingTools,
																																	this.cboToolType,
																																	this.lblToolType,
																																	this.btnClose});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "CustomizeDialogExistingTool";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Existing Tool";
			this.Load += new System.EventHandler(this.CustomizeDialogExistingTool_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void CustomizeDialogExistingTool_Load(object sender, System.EventArgs e)
		{
			DesignerUtilities.LoadCategoriesIntoControl( this.sourceManager, this.cboCategoryList, true, true );
			this.cboCategoryList.SelectedIndex = 0;

			// The list must be built before the tool-type combo, because that combo is derived
			// from the listed tools; cboToolType has no selection yet, so no type filter applies.
			this.RefreshToolList();

			this.InitializeToolTypeCombo(this.cboToolType);

			this.isInitializing = false;
		}

		private void InitializeToolTypeCombo(ComboBox cbo)
		{
			cbo.Items.Clear();

            // Collects each distinct runtime type among the listed tools, using a linear check
            // against the entries already added.
            foreach (ToolWrapper element in this.lstExistingTools.Items)
			{
                Type type = element.Tool.GetType();

				bool typeAlreadyInList = false;

				foreach( ToolTypeWrapper element2 in cbo.Items )
				{
					if ( element2.ToolType == type ) 
					{
						typeAlreadyInList = true; 
						break;
					}
				}

				if ( !typeAlreadyInList )
					cbo.Items.Add( new ToolTypeWrapper( type.Name, type) );
			}

			if ( cbo.Items.Count > 0 )
			{
				// Turning Sorted on sorts the entries already present, and turning it off again
				// lets the all-types entry be inserted at position 0 and stay there.
				cbo.Sorted = true;
				cbo.Sorted = false;
			}

			cbo.Items.Insert( 0, new ToolTypeWrapper( SR.GetString("CustomizeToolTypeAllTypes"), null ) );

			// The event this raises is ignored, since isInitializing is still true.
			cbo.SelectedIndex = 0;
		}

		private void InitializeDialogStrings()
		{
			this.Text = SR.GetString("ExistingToolDlg_Title");
			this.btnClose.Text = SR.GetString("ExistingToolDlg_Close");
			this.btnInsert.Text = SR.GetString("ExistingToolDlg_Insert");
			this.lblCategory.Text = SR.GetString("ExistingToolDlg_Category");
			this.lblToolType.Text = SR.GetString("ExistingToolDlg_ToolType");
		}

		private void lstExistingTools_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			DesignerUtilities.ProcessDrawItem( this.sourceManager, this, sender, e );
		}

		private void lstExistingTools_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			DesignerUtilities.ProcessMeasureItem( this.sourceManager, this, sender, e );		
		}
	
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{

			// Keys are gathered in SelectedItems order and inserted as one range.
			string[] keys = new string[this.lstExistingTools.SelectedItems.Count];

			int i = 0;
			foreach ( ToolWrapper tool in this.lstExistingTools.SelectedItems )
			{
                keys[i++] = tool.Tool.Key;
			}

			int originalCount = this.collectionToUpdate.Count;

			this.collectionToUpdate.InsertToolRange( this.startingIndex, keys );

			// For example, with startingIndex 2, originalCount 5 and 3 keys, a final Count of 8
			// gives a correction of 3+5-8 = 0 and an index of 5. A final Count of 7 gives a
			// correction of 1 and an index of 4.
			this.startingIndex += keys.Length;
			
			// This is to account for situtation where inserted tools "fail-over" into a different builtin tools collection (such as the 
			// case with ribbon groups) and thus change the number of items in the list that this dialog is manipulating.
			//
			this.startingIndex -= keys.Length + originalCount - this.collectionToUpdate.Count;  

			this.customizer.OnExistingToolsInserted( this.collectionToUpdate );
		}

		private void lstExistingTools_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Insert is usable only while at least one tool is selected.
			this.btnInsert.Enabled = this.lstExistingTools.SelectedItems.Count > 0;
		}

		private void cboToolType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.isInitializing )
				return;

			this.RefreshToolList();
		}

		private void cboCategoryList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.isInitializing )
				return;

			this.RefreshToolList();
		}

		#endregion Event Handlers

		#region Methods

		private void RefreshToolList()
		{
			// BeginUpdate and EndUpdate suppress repainting while the list is cleared and
			// refilled.
			this.lstExistingTools.BeginUpdate();

			Type operativeFilterType = this.cboToolType.SelectedItem == null ? null : ((ToolTypeWrapper) this.cboToolType.SelectedItem).ToolType;
			
			// Sorting stays off while items are added and is switched on once afterwards, and only
			// if the list is not empty.
			this.lstExistingTools.Sorted = false;

			this.lstExistingTools.Items.Clear();

			DesignerUtilities.AddCollectionToolsToList(
				this.sourceCollection, 
				this.lstExistingTools.Items, 
				this.cboCategoryList.SelectedItem as CategoryWrapper,
				false,
				false,
				true,
				operativeFilterType,
				this.ensureVisibleOnMenus,
				this.ensureVisibleOnToolbars,
				this.ensureVisibleOnVerticalToolbars,
                this.ensureVisibleOnRibbonGroup,
                this.ensureVisibleOnQat, 
                this.taskPaneFilterMode );
			
			if ( this.lstExistingTools.Items.Count > 0 )
				this.lstExistingTools.Sorted = true;

			this.lstExistingTools.EndUpdate();
		}

		#endregion Methods
	}
}
