namespace ESPRIT_TNG.UI
{
    partial class ImportSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSettings));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Category", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CustomSetting");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("CustomSetting", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Key");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OldImage");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Action");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NewImage");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Category");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("CustomSetting");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tag");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Key");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("OldImage");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Action");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("NewImage");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tag");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tag");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn4 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            this.grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.csData = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.btImportNew = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btOverwrite = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btDeleteOld = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.btOk = new Infragistics.Win.Misc.UltraButton();
            this.btCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.oldUDEGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.oldUDE = new Infragistics.Win.UltraWinListView.UltraListView();
            this.oldKeyGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.oldKey = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.oldReadOnly = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.oldVisible = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.oldDefaultInchGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.oldDefaultInch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.oldDefaultGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.oldDefault = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.oldCLCodeGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.oldCLCode = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.oldDescriptionGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.oldDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraGroupBox8 = new Infragistics.Win.Misc.UltraGroupBox();
            this.newUDEGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.newUDE = new Infragistics.Win.UltraWinListView.UltraListView();
            this.newKeyGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.newKey = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.newReadOnly = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.newVisible = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.newDefaultInchGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.newDefaultInch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.newDefaultGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.newDefault = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.newCLCodeGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.newCLCode = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.newDescriptionGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.newDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btImportNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOverwrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteOld)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldUDEGroup)).BeginInit();
            this.oldUDEGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldUDE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldKeyGroup)).BeginInit();
            this.oldKeyGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldVisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefaultInchGroup)).BeginInit();
            this.oldDefaultInchGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefaultInch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefaultGroup)).BeginInit();
            this.oldDefaultGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCLCodeGroup)).BeginInit();
            this.oldCLCodeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldCLCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDescriptionGroup)).BeginInit();
            this.oldDescriptionGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).BeginInit();
            this.ultraGroupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newUDEGroup)).BeginInit();
            this.newUDEGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newUDE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newKeyGroup)).BeginInit();
            this.newKeyGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newVisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDefaultInchGroup)).BeginInit();
            this.newDefaultInchGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newDefaultInch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDefaultGroup)).BeginInit();
            this.newDefaultGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCLCodeGroup)).BeginInit();
            this.newCLCodeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newCLCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDescriptionGroup)).BeginInit();
            this.newDescriptionGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.DataSource = this.csData;
            appearance1.BackColor = System.Drawing.SystemColors.ControlLight;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.grid.DisplayLayout.Appearance = appearance1;
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn2.Width = 300;
            resources.ApplyResources(ultraGridColumn2.Header, "ultraGridColumn2.Header");
            ultraGridColumn2.ForceApplyResources = "Header";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            ultraGridBand1.Header.Caption = resources.GetString("ultraGridBand1.Header.Caption");
            ultraGridBand1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            ultraGridColumn4.Header.VisiblePosition = 0;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.Header.VisiblePosition = 1;
            ultraGridColumn5.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn5.Width = 300;
            resources.ApplyResources(ultraGridColumn5.Header, "ultraGridColumn5.Header");
            ultraGridColumn5.ForceApplyResources = "Header";
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6});
            ultraGridBand2.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            ultraGridColumn7.Header.VisiblePosition = 0;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Width = 80;
            ultraGridColumn8.Header.VisiblePosition = 1;
            ultraGridColumn8.Width = 300;
            resources.ApplyResources(ultraGridColumn8.Header, "ultraGridColumn8.Header");
            ultraGridColumn8.ForceApplyResources = "Header";
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn9.CellAppearance = appearance2;
            ultraGridColumn9.Header.VisiblePosition = 2;
            ultraGridColumn9.MaxWidth = 40;
            ultraGridColumn9.MinWidth = 40;
            ultraGridColumn9.Width = 40;
            resources.ApplyResources(ultraGridColumn9.Header, "ultraGridColumn9.Header");
            ultraGridColumn9.ForceApplyResources = "Header";
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn10.CellAppearance = appearance3;
            ultraGridColumn10.Header.VisiblePosition = 3;
            ultraGridColumn10.MaxWidth = 40;
            ultraGridColumn10.MinWidth = 40;
            ultraGridColumn10.Width = 40;
            resources.ApplyResources(ultraGridColumn10.Header, "ultraGridColumn10.Header");
            ultraGridColumn10.ForceApplyResources = "Header";
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn11.CellAppearance = appearance4;
            ultraGridColumn11.Header.VisiblePosition = 4;
            ultraGridColumn11.MaxWidth = 40;
            ultraGridColumn11.MinWidth = 40;
            ultraGridColumn11.Width = 40;
            resources.ApplyResources(ultraGridColumn11.Header, "ultraGridColumn11.Header");
            ultraGridColumn11.ForceApplyResources = "Header";
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11});
            ultraGridBand3.Header.Caption = resources.GetString("ultraGridBand3.Header.Caption");
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.grid.DisplayLayout.GroupByBox.Hidden = true;
            this.grid.DisplayLayout.InterBandSpacing = 10;
            this.grid.DisplayLayout.MaxColScrollRegions = 1;
            this.grid.DisplayLayout.MaxRowScrollRegions = 1;
            this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.grid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.grid.DisplayLayout.Override.CellAppearance = appearance6;
            this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.grid.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance8.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.grid.DisplayLayout.Override.RowSelectorAppearance = appearance8;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance9.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.grid.DisplayLayout.Override.SelectedRowAppearance = appearance9;
            this.grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grid.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.ControlDarkDark;
            this.grid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grid.Name = "grid";
            this.grid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grid_AfterSelectChange);
            this.grid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.grid_BeforeSelectChange);
            this.grid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.grid_ClickCell);
            // 
            // csData
            // 
            ultraDataColumn1.DataType = typeof(object);
            ultraDataColumn3.DataType = typeof(System.Drawing.Bitmap);
            ultraDataColumn4.DataType = typeof(System.Drawing.Bitmap);
            ultraDataColumn5.DataType = typeof(System.Drawing.Bitmap);
            ultraDataBand2.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5});
            ultraDataBand1.ChildBands.AddRange(new object[] {
            ultraDataBand2});
            ultraDataColumn6.DataType = typeof(object);
            ultraDataBand1.Columns.AddRange(new object[] {
            ultraDataColumn6,
            ultraDataColumn7});
            this.csData.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1});
            ultraDataColumn8.DataType = typeof(object);
            this.csData.Band.Columns.AddRange(new object[] {
            ultraDataColumn8,
            ultraDataColumn9});
            this.csData.Band.Key = "Band 0";
            // 
            // btImportNew
            // 
            resources.ApplyResources(this.btImportNew, "btImportNew");
            appearance10.Image = global::ESPRIT_TNG.Properties.Resources.CreasteNew32;
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btImportNew.Appearance = appearance10;
            this.btImportNew.Checked = true;
            this.btImportNew.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btImportNew.Name = "btImportNew";
            this.btImportNew.Style = Infragistics.Win.EditCheckStyle.Button;
            this.btImportNew.CheckedChanged += new System.EventHandler(this.UpdateActions);
            // 
            // btOverwrite
            // 
            resources.ApplyResources(this.btOverwrite, "btOverwrite");
            appearance11.Image = global::ESPRIT_TNG.Properties.Resources.Overwrite32;
            appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance11.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btOverwrite.Appearance = appearance11;
            this.btOverwrite.Checked = true;
            this.btOverwrite.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btOverwrite.Name = "btOverwrite";
            this.btOverwrite.Style = Infragistics.Win.EditCheckStyle.Button;
            this.btOverwrite.CheckedChanged += new System.EventHandler(this.UpdateActions);
            // 
            // btDeleteOld
            // 
            resources.ApplyResources(this.btDeleteOld, "btDeleteOld");
            appearance12.Image = global::ESPRIT_TNG.Properties.Resources.DeleteOld32;
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btDeleteOld.Appearance = appearance12;
            this.btDeleteOld.Name = "btDeleteOld";
            this.btDeleteOld.Style = Infragistics.Win.EditCheckStyle.Button;
            this.btDeleteOld.CheckedChanged += new System.EventHandler(this.UpdateActions);
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // btOk
            // 
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Name = "btOk";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.oldUDEGroup);
            this.ultraGroupBox1.Controls.Add(this.oldKeyGroup);
            this.ultraGroupBox1.Controls.Add(this.oldReadOnly);
            this.ultraGroupBox1.Controls.Add(this.oldVisible);
            this.ultraGroupBox1.Controls.Add(this.oldDefaultInchGroup);
            this.ultraGroupBox1.Controls.Add(this.oldDefaultGroup);
            this.ultraGroupBox1.Controls.Add(this.oldCLCodeGroup);
            this.ultraGroupBox1.Controls.Add(this.oldDescriptionGroup);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // oldUDEGroup
            // 
            resources.ApplyResources(this.oldUDEGroup, "oldUDEGroup");
            appearance13.BorderColor = System.Drawing.Color.Black;
            this.oldUDEGroup.Appearance = appearance13;
            this.oldUDEGroup.Controls.Add(this.oldUDE);
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.oldUDEGroup.HeaderAppearance = appearance14;
            this.oldUDEGroup.Name = "oldUDEGroup";
            this.oldUDEGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // oldUDE
            // 
            resources.ApplyResources(this.oldUDE, "oldUDE");
            appearance15.BackColor = System.Drawing.SystemColors.Control;
            this.oldUDE.Appearance = appearance15;
            this.oldUDE.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.oldUDE.MainColumn.Text = resources.GetString("oldUDE.MainColumn.Text");
            this.oldUDE.Name = "oldUDE";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            resources.ApplyResources(ultraListViewSubItemColumn2, "ultraListViewSubItemColumn2");
            this.oldUDE.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2});
            this.oldUDE.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.oldUDE.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.oldUDE.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.AllItems;
            this.oldUDE.ViewSettingsDetails.FullRowSelect = true;
            this.oldUDE.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // oldKeyGroup
            // 
            appearance16.BorderColor = System.Drawing.Color.Black;
            this.oldKeyGroup.Appearance = appearance16;
            this.oldKeyGroup.Controls.Add(this.oldKey);
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.oldKeyGroup.HeaderAppearance = appearance17;
            resources.ApplyResources(this.oldKeyGroup, "oldKeyGroup");
            this.oldKeyGroup.Name = "oldKeyGroup";
            this.oldKeyGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // oldKey
            // 
            this.oldKey.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.oldKey, "oldKey");
            this.oldKey.Name = "oldKey";
            this.oldKey.ReadOnly = true;
            // 
            // oldReadOnly
            // 
            resources.ApplyResources(this.oldReadOnly, "oldReadOnly");
            this.oldReadOnly.Name = "oldReadOnly";
            // 
            // oldVisible
            // 
            resources.ApplyResources(this.oldVisible, "oldVisible");
            this.oldVisible.Name = "oldVisible";
            // 
            // oldDefaultInchGroup
            // 
            appearance18.BorderColor = System.Drawing.Color.Black;
            this.oldDefaultInchGroup.Appearance = appearance18;
            this.oldDefaultInchGroup.Controls.Add(this.oldDefaultInch);
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.oldDefaultInchGroup.HeaderAppearance = appearance19;
            resources.ApplyResources(this.oldDefaultInchGroup, "oldDefaultInchGroup");
            this.oldDefaultInchGroup.Name = "oldDefaultInchGroup";
            this.oldDefaultInchGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // oldDefaultInch
            // 
            this.oldDefaultInch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.oldDefaultInch, "oldDefaultInch");
            this.oldDefaultInch.Name = "oldDefaultInch";
            this.oldDefaultInch.ReadOnly = true;
            // 
            // oldDefaultGroup
            // 
            appearance20.BorderColor = System.Drawing.Color.Black;
            this.oldDefaultGroup.Appearance = appearance20;
            this.oldDefaultGroup.Controls.Add(this.oldDefault);
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.oldDefaultGroup.HeaderAppearance = appearance21;
            resources.ApplyResources(this.oldDefaultGroup, "oldDefaultGroup");
            this.oldDefaultGroup.Name = "oldDefaultGroup";
            this.oldDefaultGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // oldDefault
            // 
            this.oldDefault.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.oldDefault, "oldDefault");
            this.oldDefault.Name = "oldDefault";
            this.oldDefault.ReadOnly = true;
            // 
            // oldCLCodeGroup
            // 
            appearance22.BorderColor = System.Drawing.Color.Black;
            this.oldCLCodeGroup.Appearance = appearance22;
            this.oldCLCodeGroup.Controls.Add(this.oldCLCode);
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.oldCLCodeGroup.HeaderAppearance = appearance23;
            resources.ApplyResources(this.oldCLCodeGroup, "oldCLCodeGroup");
            this.oldCLCodeGroup.Name = "oldCLCodeGroup";
            this.oldCLCodeGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // oldCLCode
            // 
            this.oldCLCode.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.oldCLCode, "oldCLCode");
            this.oldCLCode.Name = "oldCLCode";
            this.oldCLCode.ReadOnly = true;
            // 
            // oldDescriptionGroup
            // 
            appearance24.BorderColor = System.Drawing.Color.Black;
            this.oldDescriptionGroup.Appearance = appearance24;
            this.oldDescriptionGroup.Controls.Add(this.oldDescription);
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.oldDescriptionGroup.HeaderAppearance = appearance25;
            resources.ApplyResources(this.oldDescriptionGroup, "oldDescriptionGroup");
            this.oldDescriptionGroup.Name = "oldDescriptionGroup";
            this.oldDescriptionGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // oldDescription
            // 
            this.oldDescription.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.oldDescription, "oldDescription");
            this.oldDescription.Name = "oldDescription";
            this.oldDescription.ReadOnly = true;
            // 
            // ultraGroupBox8
            // 
            resources.ApplyResources(this.ultraGroupBox8, "ultraGroupBox8");
            this.ultraGroupBox8.Controls.Add(this.newUDEGroup);
            this.ultraGroupBox8.Controls.Add(this.newKeyGroup);
            this.ultraGroupBox8.Controls.Add(this.newReadOnly);
            this.ultraGroupBox8.Controls.Add(this.newVisible);
            this.ultraGroupBox8.Controls.Add(this.newDefaultInchGroup);
            this.ultraGroupBox8.Controls.Add(this.newDefaultGroup);
            this.ultraGroupBox8.Controls.Add(this.newCLCodeGroup);
            this.ultraGroupBox8.Controls.Add(this.newDescriptionGroup);
            this.ultraGroupBox8.Name = "ultraGroupBox8";
            // 
            // newUDEGroup
            // 
            resources.ApplyResources(this.newUDEGroup, "newUDEGroup");
            appearance26.BorderColor = System.Drawing.Color.Black;
            this.newUDEGroup.Appearance = appearance26;
            this.newUDEGroup.Controls.Add(this.newUDE);
            appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.newUDEGroup.HeaderAppearance = appearance27;
            this.newUDEGroup.Name = "newUDEGroup";
            this.newUDEGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // newUDE
            // 
            resources.ApplyResources(this.newUDE, "newUDE");
            appearance28.BackColor = System.Drawing.SystemColors.Control;
            this.newUDE.Appearance = appearance28;
            this.newUDE.MainColumn.Text = resources.GetString("newUDE.MainColumn.Text");
            this.newUDE.Name = "newUDE";
            resources.ApplyResources(ultraListViewSubItemColumn3, "ultraListViewSubItemColumn3");
            resources.ApplyResources(ultraListViewSubItemColumn4, "ultraListViewSubItemColumn4");
            this.newUDE.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn3,
            ultraListViewSubItemColumn4});
            this.newUDE.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.newUDE.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.newUDE.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.AllItems;
            this.newUDE.ViewSettingsDetails.FullRowSelect = true;
            this.newUDE.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // newKeyGroup
            // 
            appearance29.BorderColor = System.Drawing.Color.Black;
            this.newKeyGroup.Appearance = appearance29;
            this.newKeyGroup.Controls.Add(this.newKey);
            appearance30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.newKeyGroup.HeaderAppearance = appearance30;
            resources.ApplyResources(this.newKeyGroup, "newKeyGroup");
            this.newKeyGroup.Name = "newKeyGroup";
            this.newKeyGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // newKey
            // 
            this.newKey.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.newKey, "newKey");
            this.newKey.Name = "newKey";
            this.newKey.ReadOnly = true;
            // 
            // newReadOnly
            // 
            resources.ApplyResources(this.newReadOnly, "newReadOnly");
            this.newReadOnly.Name = "newReadOnly";
            // 
            // newVisible
            // 
            resources.ApplyResources(this.newVisible, "newVisible");
            this.newVisible.Name = "newVisible";
            // 
            // newDefaultInchGroup
            // 
            appearance31.BorderColor = System.Drawing.Color.Black;
            this.newDefaultInchGroup.Appearance = appearance31;
            this.newDefaultInchGroup.Controls.Add(this.newDefaultInch);
            appearance32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.newDefaultInchGroup.HeaderAppearance = appearance32;
            resources.ApplyResources(this.newDefaultInchGroup, "newDefaultInchGroup");
            this.newDefaultInchGroup.Name = "newDefaultInchGroup";
            this.newDefaultInchGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // newDefaultInch
            // 
            this.newDefaultInch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.newDefaultInch, "newDefaultInch");
            this.newDefaultInch.Name = "newDefaultInch";
            this.newDefaultInch.ReadOnly = true;
            // 
            // newDefaultGroup
            // 
            appearance33.BorderColor = System.Drawing.Color.Black;
            this.newDefaultGroup.Appearance = appearance33;
            this.newDefaultGroup.Controls.Add(this.newDefault);
            appearance34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.newDefaultGroup.HeaderAppearance = appearance34;
            resources.ApplyResources(this.newDefaultGroup, "newDefaultGroup");
            this.newDefaultGroup.Name = "newDefaultGroup";
            this.newDefaultGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // newDefault
            // 
            this.newDefault.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.newDefault, "newDefault");
            this.newDefault.Name = "newDefault";
            this.newDefault.ReadOnly = true;
            // 
            // newCLCodeGroup
            // 
            appearance35.BorderColor = System.Drawing.Color.Black;
            this.newCLCodeGroup.Appearance = appearance35;
            this.newCLCodeGroup.Controls.Add(this.newCLCode);
            appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.newCLCodeGroup.HeaderAppearance = appearance36;
            resources.ApplyResources(this.newCLCodeGroup, "newCLCodeGroup");
            this.newCLCodeGroup.Name = "newCLCodeGroup";
            this.newCLCodeGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // newCLCode
            // 
            this.newCLCode.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.newCLCode, "newCLCode");
            this.newCLCode.Name = "newCLCode";
            this.newCLCode.ReadOnly = true;
            // 
            // newDescriptionGroup
            // 
            appearance37.BorderColor = System.Drawing.Color.Black;
            this.newDescriptionGroup.Appearance = appearance37;
            this.newDescriptionGroup.Controls.Add(this.newDescription);
            appearance38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.newDescriptionGroup.HeaderAppearance = appearance38;
            resources.ApplyResources(this.newDescriptionGroup, "newDescriptionGroup");
            this.newDescriptionGroup.Name = "newDescriptionGroup";
            this.newDescriptionGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // newDescription
            // 
            this.newDescription.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.newDescription, "newDescription");
            this.newDescription.Name = "newDescription";
            this.newDescription.ReadOnly = true;
            // 
            // ImportSettings
            // 
            this.AcceptButton = this.btOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.ultraGroupBox8);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.btDeleteOld);
            this.Controls.Add(this.btOverwrite);
            this.Controls.Add(this.btImportNew);
            this.Controls.Add(this.grid);
            this.MinimizeBox = false;
            this.Name = "ImportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportSettings_FormClosing);
            this.Shown += new System.EventHandler(this.ImportSettings_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btImportNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOverwrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteOld)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldUDEGroup)).EndInit();
            this.oldUDEGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oldUDE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldKeyGroup)).EndInit();
            this.oldKeyGroup.ResumeLayout(false);
            this.oldKeyGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldVisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefaultInchGroup)).EndInit();
            this.oldDefaultInchGroup.ResumeLayout(false);
            this.oldDefaultInchGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefaultInch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefaultGroup)).EndInit();
            this.oldDefaultGroup.ResumeLayout(false);
            this.oldDefaultGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCLCodeGroup)).EndInit();
            this.oldCLCodeGroup.ResumeLayout(false);
            this.oldCLCodeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldCLCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDescriptionGroup)).EndInit();
            this.oldDescriptionGroup.ResumeLayout(false);
            this.oldDescriptionGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).EndInit();
            this.ultraGroupBox8.ResumeLayout(false);
            this.ultraGroupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newUDEGroup)).EndInit();
            this.newUDEGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newUDE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newKeyGroup)).EndInit();
            this.newKeyGroup.ResumeLayout(false);
            this.newKeyGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newVisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDefaultInchGroup)).EndInit();
            this.newDefaultInchGroup.ResumeLayout(false);
            this.newDefaultInchGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newDefaultInch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDefaultGroup)).EndInit();
            this.newDefaultGroup.ResumeLayout(false);
            this.newDefaultGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCLCodeGroup)).EndInit();
            this.newCLCodeGroup.ResumeLayout(false);
            this.newCLCodeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newCLCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDescriptionGroup)).EndInit();
            this.newDescriptionGroup.ResumeLayout(false);
            this.newDescriptionGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newDescription)).EndInit();
            this.ResumeLayout(false);
        }

        private Infragistics.Win.UltraWinGrid.UltraGrid grid;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource csData;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor btImportNew;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor btOverwrite;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor btDeleteOld;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraButton btOk;
        private Infragistics.Win.Misc.UltraButton btCancel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor oldReadOnly;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor oldVisible;
        private Infragistics.Win.Misc.UltraGroupBox oldCLCodeGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor oldCLCode;
        private Infragistics.Win.Misc.UltraGroupBox oldDescriptionGroup;
        private Infragistics.Win.Misc.UltraGroupBox oldUDEGroup;
        private Infragistics.Win.Misc.UltraGroupBox oldKeyGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor oldKey;
        private Infragistics.Win.Misc.UltraGroupBox oldDefaultInchGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor oldDefaultInch;
        private Infragistics.Win.Misc.UltraGroupBox oldDefaultGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor oldDefault;
        private Infragistics.Win.UltraWinListView.UltraListView oldUDE;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor oldDescription;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox8;
        private Infragistics.Win.Misc.UltraGroupBox newUDEGroup;
        private Infragistics.Win.UltraWinListView.UltraListView newUDE;
        private Infragistics.Win.Misc.UltraGroupBox newKeyGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor newKey;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor newReadOnly;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor newVisible;
        private Infragistics.Win.Misc.UltraGroupBox newDefaultInchGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor newDefaultInch;
        private Infragistics.Win.Misc.UltraGroupBox newDefaultGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor newDefault;
        private Infragistics.Win.Misc.UltraGroupBox newCLCodeGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor newCLCode;
        private Infragistics.Win.Misc.UltraGroupBox newDescriptionGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor newDescription;
    }
}
