namespace ALDATO.Dialogs
{
    partial class ToolDataMapTable
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolDataMapTable));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.btApplyValues = new System.Windows.Forms.Button();
            this.uceAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.fillPanel = new Infragistics.Win.Misc.UltraPanel();
            this.gridAV = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
            this.gridRP = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tabs = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugb_Preview = new Infragistics.Win.Misc.UltraGroupBox();
            this.previewTree = new Aga.Controls.Tree.TreeViewAdv();
            this.colPreviewIndex = new Aga.Controls.Tree.TreeColumn();
            this.colPreviewOldValue = new Aga.Controls.Tree.TreeColumn();
            this.colPreviewNewValue = new Aga.Controls.Tree.TreeColumn();
            this.nc_Icon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nc_IsChecked = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nc_Index = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nc_OldValueImg = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nc_OldValueString = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nc_NewValueImg = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nc_NewValueString = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.help1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.uteMask1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uneIncrement1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneStart1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.uneIncrement2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneStart2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.valueTypeTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tab0 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraSplitter2 = new Infragistics.Win.Misc.UltraSplitter();
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.ttm = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceAll)).BeginInit();
            this.fillPanel.ClientArea.SuspendLayout();
            this.fillPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugb_Preview)).BeginInit();
            this.ugb_Preview.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteMask1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart1)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTypeTabs)).BeginInit();
            this.valueTypeTabs.SuspendLayout();
            this.tab0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraPanel1
            // 
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            // 
            // ultraPanel1.ClientArea
            // 
            resources.ApplyResources(this.ultraPanel1.ClientArea, "ultraPanel1.ClientArea");
            this.ultraPanel1.ClientArea.Controls.Add(this.btApplyValues);
            this.ultraPanel1.ClientArea.Controls.Add(this.uceAll);
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // btApplyValues
            // 
            resources.ApplyResources(this.btApplyValues, "btApplyValues");
            this.btApplyValues.Name = "btApplyValues";
            this.btApplyValues.UseVisualStyleBackColor = true;
            this.btApplyValues.Click += new System.EventHandler(this.btApplyValues_Click);
            // 
            // uceAll
            // 
            resources.ApplyResources(this.uceAll, "uceAll");
            this.uceAll.Name = "uceAll";
            this.uceAll.CheckedChanged += new System.EventHandler(this.uceAll_CheckedChanged);
            // 
            // fillPanel
            // 
            resources.ApplyResources(this.fillPanel, "fillPanel");
            // 
            // fillPanel.ClientArea
            // 
            resources.ApplyResources(this.fillPanel.ClientArea, "fillPanel.ClientArea");
            this.fillPanel.ClientArea.Controls.Add(this.gridAV);
            this.fillPanel.ClientArea.Controls.Add(this.ultraSplitter1);
            this.fillPanel.ClientArea.Controls.Add(this.gridRP);
            this.fillPanel.Name = "fillPanel";
            // 
            // gridAV
            // 
            resources.ApplyResources(this.gridAV, "gridAV");
            this.gridAV.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridAV.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridAV.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.gridAV.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gridAV.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.gridAV.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.gridAV.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.gridAV.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
            this.gridAV.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.gridAV.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.gridAV.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.gridAV.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.gridAV.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridAV.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.gridAV.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.gridAV.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridAV.Name = "gridAV";
            this.gridAV.AfterEnterEditMode += new System.EventHandler(this.grid_AfterEnterEditMode);
            this.gridAV.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.grid_AfterRowUpdate);
            this.gridAV.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.gridAV_BeforeRowUpdate);
            this.gridAV.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridAV_AfterSelectChange);
            this.gridAV.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.grid_BeforeExitEditMode);
            this.gridAV.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.grid_DoubleClickCell);
            // 
            // ultraSplitter1
            // 
            resources.ApplyResources(this.ultraSplitter1, "ultraSplitter1");
            this.ultraSplitter1.BackColor = System.Drawing.SystemColors.Control;
            this.ultraSplitter1.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.None;
            this.ultraSplitter1.Name = "ultraSplitter1";
            this.ultraSplitter1.RestoreExtent = 0;
            // 
            // gridRP
            // 
            resources.ApplyResources(this.gridRP, "gridRP");
            this.gridRP.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridRP.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridRP.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.gridRP.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gridRP.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.gridRP.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.gridRP.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.gridRP.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
            this.gridRP.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.gridRP.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.gridRP.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.gridRP.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.gridRP.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridRP.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.gridRP.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.gridRP.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridRP.Name = "gridRP";
            this.gridRP.AfterEnterEditMode += new System.EventHandler(this.grid_AfterEnterEditMode);
            this.gridRP.AfterExitEditMode += new System.EventHandler(this.grid_AfterExitEditMode);
            this.gridRP.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.grid_AfterRowUpdate);
            this.gridRP.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridRP_AfterSelectChange);
            this.gridRP.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.grid_BeforeEnterEditMode);
            this.gridRP.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.grid_BeforeExitEditMode);
            this.gridRP.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.grid_DoubleClickCell);
            // 
            // tabs
            // 
            resources.ApplyResources(this.tabs, "tabs");
            this.tabs.Name = "tabs";
            // 
            // ugb_Preview
            // 
            resources.ApplyResources(this.ugb_Preview, "ugb_Preview");
            this.ugb_Preview.Controls.Add(this.previewTree);
            this.ugb_Preview.Controls.Add(this.ultraPanel1);
            this.ugb_Preview.Name = "ugb_Preview";
            // 
            // previewTree
            // 
            resources.ApplyResources(this.previewTree, "previewTree");
            this.previewTree.BackColor = System.Drawing.SystemColors.Window;
            this.previewTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.previewTree.Columns.Add(this.colPreviewIndex);
            this.previewTree.Columns.Add(this.colPreviewOldValue);
            this.previewTree.Columns.Add(this.colPreviewNewValue);
            this.previewTree.DefaultToolTipProvider = null;
            this.previewTree.DragDropMarkColor = System.Drawing.Color.Black;
            this.previewTree.FirstVisibleRow = 0;
            this.previewTree.FullRowSelect = true;
            this.previewTree.LineColor = System.Drawing.SystemColors.ControlDark;
            this.previewTree.Model = null;
            this.previewTree.Name = "previewTree";
            this.previewTree.NodeControls.Add(this.nc_Icon);
            this.previewTree.NodeControls.Add(this.nc_IsChecked);
            this.previewTree.NodeControls.Add(this.nc_Index);
            this.previewTree.NodeControls.Add(this.nc_OldValueImg);
            this.previewTree.NodeControls.Add(this.nc_OldValueString);
            this.previewTree.NodeControls.Add(this.nc_NewValueImg);
            this.previewTree.NodeControls.Add(this.nc_NewValueString);
            this.previewTree.SelectedNode = null;
            this.previewTree.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.previewTree.UseColumns = true;
            this.previewTree.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.previewTree_NodeMouseDoubleClick);
            this.previewTree.SelectionChanged += new System.EventHandler(this.previewTree_SelectionChanged);
            // 
            // colPreviewIndex
            // 
            resources.ApplyResources(this.colPreviewIndex, "colPreviewIndex");
            this.colPreviewIndex.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // colPreviewOldValue
            // 
            resources.ApplyResources(this.colPreviewOldValue, "colPreviewOldValue");
            this.colPreviewOldValue.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // colPreviewNewValue
            // 
            resources.ApplyResources(this.colPreviewNewValue, "colPreviewNewValue");
            this.colPreviewNewValue.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // nc_Icon
            // 
            this.nc_Icon.DataPropertyName = "Icon";
            this.nc_Icon.LeftMargin = 1;
            this.nc_Icon.ParentColumn = this.colPreviewIndex;
            // 
            // nc_IsChecked
            // 
            this.nc_IsChecked.DataPropertyName = "IsChecked";
            this.nc_IsChecked.LeftMargin = 0;
            this.nc_IsChecked.ParentColumn = this.colPreviewIndex;
            // 
            // nc_Index
            // 
            this.nc_Index.DataPropertyName = "Index";
            this.nc_Index.EditEnabled = false;
            this.nc_Index.IncrementalSearchEnabled = true;
            this.nc_Index.LeftMargin = 3;
            this.nc_Index.ParentColumn = this.colPreviewIndex;
            // 
            // nc_OldValueImg
            // 
            this.nc_OldValueImg.DataPropertyName = "OldValueImg";
            this.nc_OldValueImg.LeftMargin = 1;
            this.nc_OldValueImg.ParentColumn = this.colPreviewOldValue;
            // 
            // nc_OldValueString
            // 
            this.nc_OldValueString.DataPropertyName = "OldValueString";
            this.nc_OldValueString.EditEnabled = false;
            this.nc_OldValueString.IncrementalSearchEnabled = true;
            this.nc_OldValueString.LeftMargin = 3;
            this.nc_OldValueString.ParentColumn = this.colPreviewOldValue;
            // 
            // nc_NewValueImg
            // 
            this.nc_NewValueImg.DataPropertyName = "NewValueImg";
            this.nc_NewValueImg.LeftMargin = 1;
            this.nc_NewValueImg.ParentColumn = this.colPreviewNewValue;
            // 
            // nc_NewValueString
            // 
            this.nc_NewValueString.DataPropertyName = "NewValueString";
            this.nc_NewValueString.IncrementalSearchEnabled = true;
            this.nc_NewValueString.LeftMargin = 3;
            this.nc_NewValueString.ParentColumn = this.colPreviewNewValue;
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOk
            // 
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Name = "btOk";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // ultraTabPageControl1
            // 
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Controls.Add(this.help1);
            this.ultraTabPageControl1.Controls.Add(this.uteMask1);
            this.ultraTabPageControl1.Controls.Add(this.uneIncrement1);
            this.ultraTabPageControl1.Controls.Add(this.uneStart1);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel3);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel5);
            this.ultraTabPageControl1.Controls.Add(this.ugb_Preview);
            this.ultraTabPageControl1.Controls.Add(this.btCancel);
            this.ultraTabPageControl1.Controls.Add(this.btOk);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // help1
            // 
            resources.ApplyResources(this.help1, "help1");
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1, "appearance1");
            this.help1.Appearance = appearance1;
            this.help1.BorderShadowColor = System.Drawing.Color.Empty;
            this.help1.Image = resources.GetObject("help1.Image");
            this.help1.Name = "help1";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.ttm.SetUltraToolTip(this.help1, ultraToolTipInfo1);
            // 
            // uteMask1
            // 
            resources.ApplyResources(this.uteMask1, "uteMask1");
            this.uteMask1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
            this.uteMask1.Name = "uteMask1";
            this.uteMask1.ValueChanged += new System.EventHandler(this.UpdateValue_1);
            // 
            // uneIncrement1
            // 
            resources.ApplyResources(this.uneIncrement1, "uneIncrement1");
            this.uneIncrement1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
            this.uneIncrement1.MaskInput = "-nnnnnnnnn";
            this.uneIncrement1.Name = "uneIncrement1";
            this.uneIncrement1.PromptChar = ' ';
            this.uneIncrement1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.uneIncrement1.Value = 1;
            this.uneIncrement1.ValueChanged += new System.EventHandler(this.UpdateValue_1);
            // 
            // uneStart1
            // 
            resources.ApplyResources(this.uneStart1, "uneStart1");
            this.uneStart1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
            this.uneStart1.MaskInput = "-nnnnnnnnn";
            this.uneStart1.Name = "uneStart1";
            this.uneStart1.Nullable = true;
            this.uneStart1.PromptChar = ' ';
            this.uneStart1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.uneStart1.Value = 1;
            this.uneStart1.ValueChanged += new System.EventHandler(this.UpdateValue_1);
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraTabPageControl2
            // 
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Controls.Add(this.uneIncrement2);
            this.ultraTabPageControl2.Controls.Add(this.uneStart2);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel6);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // uneIncrement2
            // 
            resources.ApplyResources(this.uneIncrement2, "uneIncrement2");
            this.uneIncrement2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
            this.uneIncrement2.MaskInput = "-nnnnnnnnn.nnnnnn";
            this.uneIncrement2.Name = "uneIncrement2";
            this.uneIncrement2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneIncrement2.PromptChar = ' ';
            this.uneIncrement2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            // 
            // uneStart2
            // 
            resources.ApplyResources(this.uneStart2, "uneStart2");
            this.uneStart2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
            this.uneStart2.MaskInput = "-nnnnnnnnn.nnnnnn";
            this.uneStart2.Name = "uneStart2";
            this.uneStart2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneStart2.PromptChar = ' ';
            this.uneStart2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // valueTypeTabs
            // 
            resources.ApplyResources(this.valueTypeTabs, "valueTypeTabs");
            this.valueTypeTabs.Controls.Add(this.tab0);
            this.valueTypeTabs.Controls.Add(this.tabs);
            this.valueTypeTabs.Controls.Add(this.ultraTabPageControl1);
            this.valueTypeTabs.Controls.Add(this.ultraTabPageControl2);
            this.valueTypeTabs.Name = "valueTypeTabs";
            this.valueTypeTabs.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.ugb_Preview,
            this.btCancel,
            this.btOk});
            this.valueTypeTabs.SharedControlsPage = this.tab0;
            this.valueTypeTabs.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.TabPage = this.tabs;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "String";
            ultraTab2.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "Double";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.valueTypeTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.valueTypeTabs.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // tab0
            // 
            resources.ApplyResources(this.tab0, "tab0");
            this.tab0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tab0.Controls.Add(this.ugb_Preview);
            this.tab0.Controls.Add(this.btCancel);
            this.tab0.Controls.Add(this.btOk);
            this.tab0.Name = "tab0";
            // 
            // ultraSplitter2
            // 
            resources.ApplyResources(this.ultraSplitter2, "ultraSplitter2");
            this.ultraSplitter2.BackColor = System.Drawing.SystemColors.Control;
            this.ultraSplitter2.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.None;
            this.ultraSplitter2.Name = "ultraSplitter2";
            this.ultraSplitter2.RestoreExtent = 236;
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2013;
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Top
            // 
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Top, "_ArchiveExplorer_UltraFormManager_Dock_Area_Top");
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Top";
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Bottom
            // 
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom, "_ArchiveExplorer_UltraFormManager_Dock_Area_Bottom");
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Bottom";
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Left
            // 
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Left, "_ArchiveExplorer_UltraFormManager_Dock_Area_Left");
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Left";
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Right
            // 
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Right, "_ArchiveExplorer_UltraFormManager_Dock_Area_Right");
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Right";
            // 
            // ttm
            // 
            this.ttm.AutoPopDelay = 999999;
            this.ttm.ContainingControl = this;
            this.ttm.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            this.ttm.InitialDelay = 0;
            this.ttm.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
            this.ttm.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Formatted;
            // 
            // ToolDataMapTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraSplitter2);
            this.Controls.Add(this.fillPanel);
            this.Controls.Add(this.valueTypeTabs);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom);
            this.MinimizeBox = false;
            this.Name = "ToolDataMapTable";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolDataMapTable_FormClosing);
            this.Load += new System.EventHandler(this.ToolDataMapTable_Load);
            this.Shown += new System.EventHandler(this.ToolDataMapTable_Shown);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uceAll)).EndInit();
            this.fillPanel.ClientArea.ResumeLayout(false);
            this.fillPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugb_Preview)).EndInit();
            this.ugb_Preview.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteMask1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart1)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTypeTabs)).EndInit();
            this.valueTypeTabs.ResumeLayout(false);
            this.tab0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            this.ResumeLayout(false);
        }

        private Infragistics.Win.Misc.UltraPanel fillPanel;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl valueTypeTabs;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tab0;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabs;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridRP;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridAV;
        private Infragistics.Win.Misc.UltraSplitter ultraSplitter1;
        private Aga.Controls.Tree.TreeViewAdv previewTree;
        private Aga.Controls.Tree.TreeColumn colPreviewIndex;
        private Aga.Controls.Tree.TreeColumn colPreviewOldValue;
        private Aga.Controls.Tree.TreeColumn colPreviewNewValue;
        private Aga.Controls.Tree.NodeControls.NodeIcon nc_Icon;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nc_IsChecked;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_Index;
        private Aga.Controls.Tree.NodeControls.NodeIcon nc_OldValueImg;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_OldValueString;
        private Aga.Controls.Tree.NodeControls.NodeIcon nc_NewValueImg;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_NewValueString;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraSplitter ultraSplitter2;
        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ttm;
        private Infragistics.Win.Misc.UltraGroupBox ugb_Preview;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceAll;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox help1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteMask1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneIncrement1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneStart1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private System.Windows.Forms.Button btApplyValues;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneIncrement2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneStart2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
    }
}
