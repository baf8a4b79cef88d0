using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal class PopupMenuDesignerControl : System.Windows.Forms.UserControl
	{
		private Infragistics.Win.IGControls.IGListBox lstMenuTools;
		private Infragistics.Win.IGControls.IGListBox lstAvailableTools;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlMenuTools;
		private System.Windows.Forms.Panel pnlAvailableTools;
		private Infragistics.Win.Misc.UltraLabel lblAvailableTools;
		private System.Windows.Forms.Splitter spltVertical;
		private Infragistics.Win.Misc.UltraLabel lblPostMenuComboSpacer;
		private System.Windows.Forms.Panel pnlMenus;
		private UltraComboEditor cboPopupMenus;
		private Infragistics.Win.Misc.UltraButton btnNewMenu;

		private UltraToolbarsManager toolbarBeingDesigned;
		private IToolbarCustomizer customizer;
		private bool isResizing;
		private int lastWidth;
		private bool isDraggingWithinMenuList;
		private Infragistics.Win.Misc.UltraLabel lblToolInstructions;
		private bool isDraggingFromToolList;
		private bool refreshAvailableToolsRequired;
		private Infragistics.Win.Misc.UltraLabel lblMenuTools;
		private Infragistics.Win.Misc.UltraLabel lblSpacer;
		private const int PaddingBelowInstructions = 8;

		#region Constructors

		public PopupMenuDesignerControl(IToolbarCustomizer customizer, UltraToolbarsManager toolbarBeingDesigned)
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.toolbarBeingDesigned = toolbarBeingDesigned;
			this.customizer = customizer;

			this.cboPopupMenus.Items.ValueList.DrawMode = DrawMode.OwnerDrawVariable;
			this.cboPopupMenus.Items.ValueList.DrawValueListItem += new Infragistics.Win.DrawValueListItemEventHandler(this.OnDrawTool);
			this.cboPopupMenus.Items.ValueList.MeasureValueListItem += new Infragistics.Win.MeasureValueListItemEventHandler(this.OnMeasureTool);

			this.InitializeDialogStrings();
		}

		#endregion Constructors

		#region Base Class Overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.lstMenuTools = new Infragistics.Win.IGControls.IGListBox();
			this.lstAvailableTools = new Infragistics.Win.IGControls.IGListBox();
			this.pnlMenuTools = new System.Windows.Forms.Panel();
			this.pnlMenus = new System.Windows.Forms.Panel();
			this.btnNewMenu = new Infragistics.Win.Misc.UltraButton();
			this.cboPopupMenus = new UltraComboEditor();
			this.lblPostMenuComboSpacer = new Infragistics.Win.Misc.UltraLabel();
			this.pnlAvailableTools = new System.Windows.Forms.Panel();
			this.lblAvailableTools = new Infragistics.Win.Misc.UltraLabel();
			this.lblToolInstructions = new Infragistics.Win.Misc.UltraLabel();
			this.spltVertical = new System.Windows.Forms.Splitter();
			this.lblMenuTools = new Infragistics.Win.Misc.UltraLabel();
			this.lblSpacer = new Infragistics.Win.Misc.UltraLabel();
			this.pnlMenuTools.SuspendLayout();
			this.pnlMenus.SuspendLayout();
			this.pnlAvailableTools.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstMenuTools
			// 
			this.lstMenuTools.AllowDrop = true;
			this.lstMenuTools.AutoDragItems = true;
			this.lstMenuTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMenuTools.DrawInsertionMark = true;
			this.lstMenuTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstMenuTools.IntegralHeight = false;
			this.lstMenuTools.Location = new System.Drawing.Point(0, 52);
			this.lstMenuTools.Name = "lstMenuTools";
			this.lstMenuTools.Size = new System.Drawing.Size(292, 332);
			this.lstMenuTools.TabIndex = 1;
			this.lstMenuTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureTool);
			this.lstMenuTools.DoubleClick += new System.EventHandler(this.lstMenuTools_DoubleClick);
			this.lstMenuTools.DragOver += new System.Windows.Forms.DragEventHandler(this.lstMenuTools_DragOver);
			this.lstMenuTools.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstMenuTools_DragDrop);
			this.lstMenuTools.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lstMenuTools_QueryContinueDrag);
			this.lstMenuTools.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstMenuTools_MouseUp);
			this.lstMenuTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawTool);
			// 
			// lstAvailableTools
			// 
			this.lstAvailableTools.AutoDragItems = true;
			this.lstAvailableTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstAvailableTools.DrawInsertionMark = true;
			this.lstAvailableTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstAvailableTools.IntegralHeight = false;
			this.lstAvailableTools.Location = new System.Drawing.Point(0, 116);
			this.lstAvailableTools.Name = "lstAvailableTools";
			this.lstAvailableTools.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAvailableTools.Size = new System.Drawing.Size(300, 268);
			this.lstAvailableTools.TabIndex = 1;
			this.lstAvailableTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureTool);
			this.lstAvailableTools.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lstAvailableTools_QueryContinueDrag);
			this.lstAvailableTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawTool);
			//
			// pnlMenuTools
			//
			this.pnlMenuTools.Controls.AddRange(new Control[]{
				this.lstMenuTools,
				this.pnlMenus,
				this.lblPostMenuComboSpacer});
			this.pnlMenuTools.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlMenuTools.Name = "pnlMenuTools";
			this.pnlMenuTools.Size = new System.Drawing.Size(292, 384);
			this.pnlMenuTools.TabIndex = 4;
			this.pnlMenuTools.BackColor = Color.Transparent;
			// 
			// pnlMenus
			//
			this.pnlMenus.Controls.AddRange(new Control[]{
				this.lblMenuTools,
				this.btnNewMenu,
				this.cboPopupMenus});
			this.pnlMenus.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMenus.Location = new System.Drawing.Point(0, 7);
			this.pnlMenus.Name = "pnlMenus";
			this.pnlMenus.Size = new System.Drawing.Size(292, 45);
			this.pnlMenus.TabIndex = 4;
			this.pnlMenus.BackColor = Color.Transparent;
			// 
			// btnNewMenu
			//
			this.btnNewMenu.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnNewMenu.Location = new System.Drawing.Point(244, 20);
			this.btnNewMenu.Name = "btnNewMenu";
			this.btnNewMenu.Size = new System.Drawing.Size(48, 21);
			this.btnNewMenu.TabIndex = 4;
			this.btnNewMenu.Text = "New...";
			this.btnNewMenu.Click += new System.EventHandler(this.btnNewMenu_Click);
			// 
			// cboPopupMenus
			//
			this.cboPopupMenus.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			this.cboPopupMenus.Location = new System.Drawing.Point(0, 20);
			this.cboPopupMenus.Name = "cboPopupMenus";
			this.cboPopupMenus.Size = new System.Drawing.Size(240, 21);
			this.cboPopupMenus.TabIndex = 3;
			this.cboPopupMenus.AlwaysInEditMode = true;
			this.cboPopupMenus.SelectionChanged += new System.EventHandler(this.cboPopupMenus_SelectionChanged);
			this.cboPopupMenus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			//
			// lblPostMenuComboSpacer
			//
			this.lblPostMenuComboSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPostMenuComboSpacer.Name = "lblPostMenuComboSpacer";
			this.lblPostMenuComboSpacer.Size = new System.Drawing.Size(292, 7);
			this.lblPostMenuComboSpacer.TabIndex = 3;
			this.lblPostMenuComboSpacer.BackColor = Color.Transparent;
			// 
			// pnlAvailableTools
			// 
			this.pnlAvailableTools.Controls.AddRange(new System.Windows.Forms.Control[] {
                    this.lstAvailableTools,
                    this.lblAvailableTools,
                    this.lblToolInstructions,
                    this.lblSpacer});
			this.pnlAvailableTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAvailableTools.Location = new System.Drawing.Point(300, 0);
			this.pnlAvailableTools.Name = "pnlAvailableTools";
			this.pnlAvailableTools.Size = new System.Drawing.Size(300, 384);
			this.pnlAvailableTools.TabIndex = 5;
			this.pnlAvailableTools.BackColor = Color.Transparent;
			this.pnlAvailableTools.Resize += new System.EventHandler(this.pnlAvailableTools_Resize);

			// 
			// lblAvailableTools
			// 
			this.lblAvailableTools.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAvailableTools.Location = new System.Drawing.Point(0, 96);
			this.lblAvailableTools.Name = "lblAvailableTools";
			this.lblAvailableTools.Size = new System.Drawing.Size(300, 20);
			this.lblAvailableTools.TabIndex = 2;
			this.lblAvailableTools.BackColor = Color.Transparent;
			this.lblAvailableTools.Text = "Available Tools:";
			//
			// lblToolInstructions
			//
			this.lblToolInstructions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblToolInstructions.Location = new System.Drawing.Point(0, 32);
			this.lblToolInstructions.Name = "lblToolInstructions";
			this.lblToolInstructions.Size = new System.Drawing.Size(300, 64);
			this.lblToolInstructions.TabIndex = 3;
			this.lblToolInstructions.BackColor = Color.Transparent;
			this.lblToolInstructions.Text = "The following is a list of the current tools that can be placed on the menu. To update the menu, select the menu to edit in the combo box and then drag tools from the list below into the list on the left.";
			// 
			//
			// spltVertical
			// 
			this.spltVertical.Location = new System.Drawing.Point(292, 0);
			this.spltVertical.Name = "spltVertical";
			this.spltVertical.Size = new System.Drawing.Size(8, 384);
			this.spltVertical.TabIndex = 6;
			this.spltVertical.TabStop = false;
			this.spltVertical.BackColor = SystemColors.Window;
			// 
			// lblMenuTools
			//
			this.lblMenuTools.AutoSize = true;
			this.lblMenuTools.Location = new System.Drawing.Point(4, 4);
			this.lblMenuTools.Name = "lblMenuTools";
			this.lblMenuTools.Size = new System.Drawing.Size(76, 13);
			this.lblMenuTools.TabIndex = 5;
			this.lblMenuTools.Text = "Current Menu:";

			Appearance appearance = new Appearance();
			appearance.TextHAlignAsString = "Left";
			appearance.TextVAlignAsString = "Bottom";
			this.lblMenuTools.Appearance = appearance;

			// 
			// lblSpacer
			// 
			this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSpacer.Name = "lblSpacer";
			this.lblSpacer.Size = new System.Drawing.Size(300, 32);
			this.lblSpacer.TabIndex = 4;
			this.lblSpacer.BackColor = Color.Transparent;

			this.Controls.AddRange(new Control[]{
																					 this.pnlAvailableTools,
																					 this.spltVertical,
																					 this.pnlMenuTools});
			this.Name = "PopupMenuDesignerControl";
			this.Size = new System.Drawing.Size(600, 384);
			this.Load += new System.EventHandler(this.PopupMenuDesignerControl_Load);
			this.BackColor = Color.Transparent;
			this.pnlMenuTools.ResumeLayout(false);
			this.pnlMenus.ResumeLayout(false);
			this.pnlAvailableTools.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion //InitializeComponent

		/// <summary>
		/// Called when the size has changed.
		/// </summary>
		/// <param name="e">An EventArgs</param>
		protected override void OnResize(EventArgs e)
		{
			// We need supress our layout prolem when resizing
			bool wasResizing = this.isResizing;

			// Indicate that we are in the process of resizing
			this.isResizing = true;

			try
			{
				base.OnResize(e);
			}
			finally
			{
				this.isResizing = wasResizing;
			}
		}

		/// <summary>
		/// Called to layout the control.
		/// </summary>
		/// <param name="e">A LayoutEventArgs.</param>
		protected override void OnLayout(LayoutEventArgs e)
		{
			if (this.isResizing)
			{
				// Cache the width
				int oldWidth = this.lastWidth;

				// Temporarily pause layout
				this.SuspendLayout();

				// compute what percentage of the previous width the left
				// panel took up and maintain that percentage during
				// the resize.
				decimal sizeRatio;
				if (oldWidth == 0)
					sizeRatio = .5m;
				else
					sizeRatio = ((decimal)this.pnlMenuTools.Width) / ((decimal)oldWidth);

				this.pnlMenuTools.Width = System.Math.Max((int)(((decimal)this.Width) * sizeRatio), 1);

				// Cache our new client width
				this.lastWidth = this.Width;

				// Resume layout
				this.ResumeLayout(true);
			}

			base.OnLayout(e);
		}		
		#endregion //Base Class Overrides

		#region Private Properties

		private PopupMenuTool SelectedMenu
		{
			get
			{
				ToolWrapper tool = this.cboPopupMenus.SelectedItem != null ? (ToolWrapper)this.cboPopupMenus.SelectedItem.DataValue : null;
				if (tool != null)
				{
					return tool.Tool as PopupMenuTool;
				}
				
				return null;
			}
		}

		private ToolBase SelectedToolInMenu
		{
			get
			{
				return this.lstMenuTools.SelectedItem != null ? ((ToolWrapper)this.lstMenuTools.SelectedItem).Tool : null;
			}
		}

		#endregion Private Properties

		#region Internal Methods

		internal void OnNewToolCreated(ToolBase tool)
		{
			if (tool is PopupMenuTool)
			{
				Infragistics.Win.ValueListItem item = this.cboPopupMenus.Items.Add(new ToolWrapper(tool, false));
				this.cboPopupMenus.SelectedItem = item;
				this.ResetMenuToolsList(this.SelectedMenu);
			}
			if (this.SelectedMenu == null)
			{
				this.refreshAvailableToolsRequired = true;	
			}

			if (tool.IsVisibleOnMenus && tool.IsVisibleOnMenu(this.SelectedMenu))
			{
				this.lstAvailableTools.Items.Add(new ToolWrapper(tool, false));
			}
		}

		internal void RefreshLists()
		{
			if (this.cboPopupMenus.SelectedIndex < 0 && this.cboPopupMenus.Items.Count > 0)
			{
				this.cboPopupMenus.SelectedIndex = 0;
			}

			ToolBase tool = this.SelectedToolInMenu;
			int selectedIndex = this.lstMenuTools.SelectedIndex;
			this.lstMenuTools.BeginUpdate();
			int topIndex = this.lstMenuTools.TopIndex;
			this.ResetMenuToolsList(this.SelectedMenu);
			if (tool != null)
			{
				this.lstMenuTools.SelectedIndex = IndexOfTool(this.lstMenuTools.Items, tool);
			}

			if (this.lstMenuTools.SelectedIndex < 0 && this.lstMenuTools.Items.Count > 0)
			{
				this.lstMenuTools.SelectedIndex = System.Math.Min(selectedIndex, this.lstMenuTools.Items.Count - 1);
			}

			if (topIndex >= 0 && topIndex < this.lstMenuTools.Items.Count)
			{
				this.lstMenuTools.TopIndex = topIndex;
			}

			this.lstMenuTools.EndUpdate();
		}

		internal void Reset()
		{
			PopupMenuTool selectedMenu = this.SelectedMenu;
			ToolBase selectedMenuTool = this.SelectedToolInMenu;

			this.ResetAvailableToolsList();
			this.ResetPopupMenuList();
			this.cboPopupMenus.SelectedIndex = IndexOfTool(this.cboPopupMenus.Items, selectedMenu);

			this.ResetMenuToolsList(this.SelectedMenu);
			this.lstMenuTools.SelectedIndex = IndexOfTool(this.lstMenuTools.Items, selectedMenuTool);
		}

		internal void OnToolDeleted(ToolBase tool)
		{
			this.lstAvailableTools.SelectedIndex = RemoveToolFromList(this.lstAvailableTools.Items, tool, this.lstAvailableTools.SelectedIndex, true);
			this.cboPopupMenus.SelectedIndex = RemoveToolFromList(this.cboPopupMenus.Items, tool, this.cboPopupMenus.SelectedIndex, true);
			this.ResetMenuToolsList(this.SelectedMenu);
		}

		#endregion Internal Methods

		#region Private Methods

		private void ResetPopupMenuList()
		{
			this.cboPopupMenus.Items.Clear();
			DesignerUtilities.AddCollectionToolsToList(this.toolbarBeingDesigned.Tools, this.cboPopupMenus.Items, null,
				false, false, false, typeof(PopupMenuTool), true, false, false, false, false, false, true, TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools);

			if (this.cboPopupMenus.Items.Count > 0)
				this.cboPopupMenus.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
		}

		private void ResetAvailableToolsList()
		{
			this.lstAvailableTools.BeginUpdate();
			this.lstAvailableTools.Items.Clear();
			DesignerUtilities.AddCollectionToolsToList(this.toolbarBeingDesigned.Tools, this.lstAvailableTools.Items, null, false, false, false, null, true, false, false, false, false,  TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools);

			if (this.lstAvailableTools.Items.Count > 0)
				this.lstAvailableTools.Sorted = true;

			this.lstAvailableTools.EndUpdate();
		}

		private void ResetMenuToolsList(PopupMenuTool menu)
		{
			this.lstMenuTools.BeginUpdate();
			this.lstMenuTools.Items.Clear();
			if (menu != null)
			{
				DesignerUtilities.AddCollectionToolsToList(menu.Tools, this.lstMenuTools.Items, null, true, false, false, null, false, false, false, false, false,  TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools);
			}
			this.lstMenuTools.EndUpdate();
		}

		private static int RemoveToolFromList(System.Collections.IList list, ToolBase tool, int selectedIndex, bool logicalComparison)
		{
			int index = IndexOfTool(list, tool, true, logicalComparison);
			if (index >= 0)
			{
				list.RemoveAt(index);
				if (index < selectedIndex)
				{
					selectedIndex--;
				}
			}
				
			return System.Math.Min(selectedIndex, list.Count - 1);
		}

		private static int IndexOfTool(System.Collections.IList list, ToolBase tool)
		{
			return IndexOfTool(list, tool, true, false);
		}

		private static int IndexOfTool(System.Collections.IList list, ToolBase tool, bool skipSeparator, bool logicalComparison)
		{
			if (list != null && list.Count > 0)
			{
				for (int i = 0; i < list.Count; i++)
				{
					ToolWrapper toolWrapper = GetToolWrapperFromItem(list[i]);
					if (toolWrapper != null && toolWrapper.Tool != null)
					{
						if (!skipSeparator || !toolWrapper.IsSeparator)
						{
							if (logicalComparison && toolWrapper.Tool.IsSameLogicalTool(tool))
								return i;
							else if (!logicalComparison && toolWrapper.Tool == tool)
								return i;
						}
					}
				}
			}
			return -1;
		}

		#endregion Private Methods

		#region Event Handlers/Delegates

		#region Form

		private void InitializeDialogStrings()
		{
			this.btnNewMenu.Text = Infragistics.Shared.SR.GetString("PopupMenuDesigner_NewMenu");
			this.lblAvailableTools.Text = Infragistics.Shared.SR.GetString("PopupMenuDesigner_AvailableTools");
			this.lblToolInstructions.Text = Infragistics.Shared.SR.GetString("PopupMenuDesigner_Instructions");
			this.lblMenuTools.Text = Infragistics.Shared.SR.GetString("PopupMenuDesigner_CurrentMenu");
		}

		private void PopupMenuDesignerControl_Load(object sender, EventArgs e)
		{
		   	this.ResetPopupMenuList();
			this.ResetMenuToolsList(null);
			this.ResetAvailableToolsList();
		}

		private void OnDrawTool(object sender, Infragistics.Win.DrawValueListItemEventArgs e)
		{
			System.Windows.Forms.Control bindingContextControl = ((Infragistics.Win.BindableValueList)sender).BindingContextControl;
			DesignerUtilities.ProcessDrawItem(this.toolbarBeingDesigned, bindingContextControl.Font, bindingContextControl, e.DrawItemEventArgs);
			e.DoDefaultDrawing = false;
		}

		private void OnMeasureTool(object sender, Infragistics.Win.MeasureValueListItemEventArgs e)
		{
			System.Windows.Forms.Control bindingContextControl = ((Infragistics.Win.BindableValueList)sender).BindingContextControl;
			DesignerUtilities.ProcessMeasureItem(this.toolbarBeingDesigned, bindingContextControl.Font, bindingContextControl, e.MeasureItemEventArgs);
			e.DoDefaultMeasuring = false;
		}

		private void OnDrawTool(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			Control control = sender as Control;
			DesignerUtilities.ProcessDrawItem(this.toolbarBeingDesigned, control.Font, sender, e);
		}

		private void OnMeasureTool(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			Control control = sender as Control;
			DesignerUtilities.ProcessMeasureItem(this.toolbarBeingDesigned, control.Font, sender, e);
		}

		#endregion Form

		#region UI

		private void cboPopupMenus_SelectionChanged(object sender, EventArgs e)
		{
			this.ResetMenuToolsList(this.SelectedMenu);
			if (this.refreshAvailableToolsRequired)
			{
				this.ResetAvailableToolsList();
			}
		}

		private void lstMenuTools_DragOver(object sender, DragEventArgs e)
		{
			if (this.SelectedMenu == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			
			if (e.Data.GetDataPresent(typeof(object[])))
			{
				if (this.isDraggingWithinMenuList) //check if drag is within list
				{
					Infragistics.Win.IGControls.IGListBox menuTools = sender as Infragistics.Win.IGControls.IGListBox; 
					System.Drawing.Point p = menuTools.PointToClient(new System.Drawing.Point(e.X, e.Y));
					int tgt = menuTools.CalculateInsertionIndex(p);

					if (tgt == menuTools.SelectedIndex ||
						tgt == menuTools.SelectedIndex + 1 ||
						tgt == -1 && menuTools.SelectedIndex == menuTools.Items.Count - 1 )
					{
						e.Effect = DragDropEffects.None;
						return;
					}
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		private void lstMenuTools_DragDrop(object sender, DragEventArgs e)
		{
			object[] data = e.Data.GetData(typeof(object[])) as object[];
			PopupMenuTool selectedMenu = this.SelectedMenu;
			if (data == null || selectedMenu == null)
			{
				return;
			}

			Infragistics.Win.IGControls.IGListBox menuTools = this.lstMenuTools;
			int insertionIndex = menuTools.CurrentInsertionIndex;
			if ( insertionIndex < 0 )
			{
				insertionIndex = menuTools.Items.Count;
			}
			int oldIndex = insertionIndex;

			// determine whether it's an internal move or move from toolbar
			bool isInternalMove = false;
			foreach ( object o in data )
			{
				if ( menuTools.Items.Contains( o ) )
				{
					isInternalMove = true;
				}
			}

			// 1 tool if  internal move
			if ( isInternalMove )
			{
				if ( data.Length > 1 )
				{
					return;
				}

				int oldSelectionIndex = menuTools.SelectedIndex;
				ToolWrapper selectedTool = (ToolWrapper) menuTools.Items[oldSelectionIndex];
				
				bool beforeSep = oldSelectionIndex != 0 && ((ToolWrapper)menuTools.Items[oldSelectionIndex - 1]).IsSeparator;
				if ( beforeSep )
				{
					selectedTool.Tool.InstanceProps.IsFirstInGroup = false;
					if ( oldSelectionIndex < menuTools.Items.Count - 1 )
					{
						((ToolWrapper)menuTools.Items[oldSelectionIndex + 1]).Tool.InstanceProps.IsFirstInGroup = true;
					}
				}
				
				bool afterSep = insertionIndex != 0 && ((ToolWrapper)menuTools.Items[insertionIndex - 1]).IsSeparator;
				ToolWrapper afterWrapper = insertionIndex==menuTools.Items.Count?null:(ToolWrapper)menuTools.Items[insertionIndex];
				if ( afterSep )
				{
					afterWrapper.Tool.InstanceProps.IsFirstInGroup = false;
					selectedTool.Tool.InstanceProps.IsFirstInGroup = true;
				}

				int tgt = 0;
				for ( int i=0;i<menuTools.Items.Count;i++ )
				{
					ToolWrapper tmp = menuTools.Items[i] as ToolWrapper;
					if( tmp == afterWrapper ) break;
					if ( !tmp.IsSeparator ) tgt++;
				}

				//Move item
				selectedMenu.Tools.Remove( selectedTool.Tool );
				if ( insertionIndex > oldSelectionIndex )
				{
					tgt--;
					oldIndex--;
				}
				
				selectedMenu.Tools.InternalInsertAt( selectedTool.Tool, tgt, false );
			}
			else
			{
				bool beforeSep = insertionIndex != 0 && ((ToolWrapper)menuTools.Items[insertionIndex - 1]).IsSeparator;
				ToolWrapper afterWrapper = insertionIndex==menuTools.Items.Count?null:(ToolWrapper)menuTools.Items[insertionIndex];
				if ( beforeSep )
				{
					afterWrapper.Tool.InstanceProps.IsFirstInGroup = false;
					insertionIndex--;
				}

				int pos = insertionIndex;
				for ( int i=0;i<insertionIndex;i++ )
				{
					ToolWrapper tmp = menuTools.Items[i] as ToolWrapper;
					if ( tmp.IsSeparator ) pos--;
				}
				
				bool setFirst = beforeSep;
				foreach ( object o in data )
				{
					ToolWrapper tool = o as ToolWrapper;
					if( tool != null )
					{
						int index = selectedMenu.Tools.InternalInsertAt( tool.Tool, pos++, false );
						if ( setFirst )
						{
							selectedMenu.Tools[index].InstanceProps.IsFirstInGroup = true;
							setFirst = false;
						}
					}

				}
			}

			//Refresh lists
			int topIndex = menuTools.TopIndex;
			menuTools.BeginUpdate();
			this.ResetMenuToolsList(selectedMenu);
			if ( topIndex <= menuTools.Items.Count )
			{
				menuTools.TopIndex = topIndex;
			}
			if ( oldIndex <= menuTools.Items.Count )
			{
				menuTools.SelectedIndex = oldIndex;
			}
			menuTools.EndUpdate();
		}

		private static ToolWrapper GetToolWrapperFromItem(object item)
		{
			if (item is Infragistics.Win.ValueListItem)
				return ((Infragistics.Win.ValueListItem)item).DataValue as ToolWrapper;
			
			if (item is ToolWrapper)
				return (ToolWrapper)item;
			
			return null;
		}

		private void lstMenuTools_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			if ( !this.isDraggingWithinMenuList )
			{
				ToolWrapper tool = this.lstMenuTools.SelectedItem as ToolWrapper;
				if ( tool == null || tool.IsSeparator )
				{
					e.Action = DragAction.Cancel;
				}
				this.toolbarBeingDesigned.PopupManager.CloseAllPopups();
			}

			// Store the drag state
			switch (e.Action)
			{
				case DragAction.Drop:
				case DragAction.Cancel:
					this.isDraggingWithinMenuList = false;
					break;
				default:
					this.isDraggingWithinMenuList = true;
					break;
			}
		}

		private void lstMenuTools_MouseUp(object sender, MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Right )
			{
				this.lstMenuTools.SelectedIndex = System.Math.Min(this.lstMenuTools.Items.Count - 1, this.lstMenuTools.IndexFromPoint(e.X, e.Y));
				ToolWrapper tool = this.lstMenuTools.SelectedItem as ToolWrapper;
				if ( tool != null && !tool.IsSeparator )
				{
					customizer.DisplayToolContextMenu(tool.Tool,Control.MousePosition );
				}
			}
		}

		private void lstAvailableTools_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			if ( !this.isDraggingFromToolList )
			{
				this.toolbarBeingDesigned.PopupManager.CloseAllPopups();
			}

			// Store the drag state
			switch (e.Action)
			{
				case DragAction.Drop:
				case DragAction.Cancel:
					this.isDraggingFromToolList = false;
					break;
				default:
					this.isDraggingFromToolList = true;
					break;
			}
		}

		private void btnNewMenu_Click(object sender, EventArgs e)
		{
			CustomizeDialogNewTool frm = new CustomizeDialogNewTool(
				this.toolbarBeingDesigned, 
				this.customizer,
				string.Empty,
				false, false, false, false, false, false, UltraToolbarsManager.POPUPMENU_TOOLID, true);

			DesignerUtilities.ShowDialog(this.toolbarBeingDesigned, frm, true);
		}

		private void lstMenuTools_DoubleClick(object sender, EventArgs e)
		{
			System.Drawing.Point pt = System.Windows.Forms.Control.MousePosition;
			Infragistics.Win.IGControls.IGListBox referenceList = sender as Infragistics.Win.IGControls.IGListBox;
			if ( referenceList == null || !referenceList.IsHandleCreated )
				return;
			
			pt = referenceList.PointToClient( pt );
			int index = referenceList.IndexFromPoint( pt );
			if( index < 0 || index >= referenceList.Items.Count )
				return;

			ToolWrapper wrapper = referenceList.Items[index] as ToolWrapper;
			if ( wrapper == null || !(wrapper.Tool is PopupMenuTool) )
				return;

			int newIndex = IndexOfTool(this.cboPopupMenus.Items, wrapper.Tool, true, true);
			if ( newIndex >= 0 )
				this.cboPopupMenus.SelectedIndex = newIndex ;
		}

		private void pnlAvailableTools_Resize(object sender, EventArgs e)
		{
			Infragistics.Win.Misc.UltraLabel instructionLabel = this.lblToolInstructions;

			System.Drawing.Graphics graphics = Infragistics.Win.DrawUtility.GetCachedGraphics(instructionLabel);

			try
			{
				System.Drawing.Size fontSize = System.Drawing.Size.Ceiling(Infragistics.Win.DrawUtility.MeasureString(graphics, 
					instructionLabel.Text,  
					instructionLabel.Font, 
					this.pnlAvailableTools.ClientSize.Width,
					instructionLabel.TextRenderingMode == Infragistics.Win.TextRenderingMode.GDI ? Infragistics.Win.GdiDrawStringFlags.GDI :
					instructionLabel.TextRenderingMode == Infragistics.Win.TextRenderingMode.GDIPlus ? Infragistics.Win.GdiDrawStringFlags.GDIPlus :
					Infragistics.Win.DrawUtility.UseGDIPlusTextRendering ? Infragistics.Win.GdiDrawStringFlags.GDIPlus : Infragistics.Win.GdiDrawStringFlags.GDI));

				instructionLabel.Height = fontSize.Height + PaddingBelowInstructions;
			}
			finally
			{
				Infragistics.Win.DrawUtility.ReleaseCachedGraphics(graphics);
			}
		}
		#endregion UI

		#endregion Event Handlers/Delegates
	}
}
