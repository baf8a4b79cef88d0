namespace ALDATO.Dialogs
{
    partial class FileInfoDialog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileInfoDialog));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("pmt");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("set");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("reset");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("use");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("set");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("reset");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("use");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Text");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Text");
            this.FileInfoDialog_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.sharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tbFileId = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.tbFileRevision = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbFileVersion = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.tbApplicationVersion = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbApplication = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tbCreated = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.tbCreatedOrganization = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbCreatedEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ddbOrganization = new Infragistics.Win.Misc.UltraDropDownButton();
            this.tbm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ddbEditor = new Infragistics.Win.Misc.UltraDropDownButton();
            this.tbModified = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.tbEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.tbOrganization = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tabPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.documentInfoAnnotationGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.documentInfoAnnotations = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ddbCopyright = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ddbPublisher = new Infragistics.Win.Misc.UltraDropDownButton();
            this.lbTitle = new Infragistics.Win.Misc.UltraLabel();
            this.tbTitle = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbKeywords = new Infragistics.Win.Misc.UltraLabel();
            this.lbSummary = new Infragistics.Win.Misc.UltraLabel();
            this.tbKeywords = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbSummary = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbPublisher = new Infragistics.Win.Misc.UltraLabel();
            this.tbPublisher = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbCopyright = new Infragistics.Win.Misc.UltraLabel();
            this.tbCopyright = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cbMachineMachineType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.lbMachineModel = new Infragistics.Win.Misc.UltraLabel();
            this.lbMachineSeries = new Infragistics.Win.Misc.UltraLabel();
            this.lbMachineManufacturer = new Infragistics.Win.Misc.UltraLabel();
            this.tbMachineModel = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbMachineSeries = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbMachineManufacturer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lbControllerModel = new Infragistics.Win.Misc.UltraLabel();
            this.lbControllerSeries = new Infragistics.Win.Misc.UltraLabel();
            this.lbControllerManufacturer = new Infragistics.Win.Misc.UltraLabel();
            this.tbControllerModel = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbControllerSeries = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbControllerManufacturer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cbComponentComponentType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.lbComponentModel = new Infragistics.Win.Misc.UltraLabel();
            this.lbComponentSeries = new Infragistics.Win.Misc.UltraLabel();
            this.lbComponentManufacturer = new Infragistics.Win.Misc.UltraLabel();
            this.tbComponentModel = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbComponentSeries = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbComponentManufacturer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gdmlInfoAnnotationGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gdmlInfoAnnotations = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.btOK = new Infragistics.Win.Misc.UltraButton();
            this.btCancel = new Infragistics.Win.Misc.UltraButton();
            this._ClientArea_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClientArea_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClientArea_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClientArea_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraFormManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._FileInfoDialog_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.FileInfoDialog_Fill_Panel.ClientArea.SuspendLayout();
            this.FileInfoDialog_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
            this.ultraTabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileRevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbApplicationVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbApplication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreatedOrganization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreatedEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbModified)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrganization)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentInfoAnnotationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentInfoAnnotations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbKeywords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPublisher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCopyright)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMachineMachineType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMachineModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMachineSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMachineManufacturer)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerManufacturer)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbComponentComponentType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComponentModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComponentSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComponentManufacturer)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdmlInfoAnnotationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdmlInfoAnnotations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager)).BeginInit();
            this.SuspendLayout();
            // 
            // FileInfoDialog_Fill_Panel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.FileInfoDialog_Fill_Panel.Appearance = appearance1;
            // 
            // FileInfoDialog_Fill_Panel.ClientArea
            // 
            this.FileInfoDialog_Fill_Panel.ClientArea.Controls.Add(this.ultraTabControl);
            this.FileInfoDialog_Fill_Panel.ClientArea.Controls.Add(this.btOK);
            this.FileInfoDialog_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
            this.FileInfoDialog_Fill_Panel.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Left);
            this.FileInfoDialog_Fill_Panel.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Right);
            this.FileInfoDialog_Fill_Panel.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Bottom);
            this.FileInfoDialog_Fill_Panel.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Top);
            this.FileInfoDialog_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.FileInfoDialog_Fill_Panel, "FileInfoDialog_Fill_Panel");
            this.FileInfoDialog_Fill_Panel.Name = "FileInfoDialog_Fill_Panel";
            // 
            // ultraTabControl
            // 
            resources.ApplyResources(this.ultraTabControl, "ultraTabControl");
            this.ultraTabControl.Controls.Add(this.sharedControlsPage);
            this.ultraTabControl.Controls.Add(this.tabPage2);
            this.ultraTabControl.Controls.Add(this.tabPage1);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl.Name = "ultraTabControl";
            this.ultraTabControl.SharedControlsPage = this.sharedControlsPage;
            this.ultraTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            ultraTab1.Key = "document";
            ultraTab1.TabPage = this.tabPage1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "general";
            ultraTab2.TabPage = this.tabPage2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "machine";
            ultraTab3.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "controller";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "component";
            ultraTab5.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = "annotations";
            ultraTab6.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.ultraTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // sharedControlsPage
            // 
            resources.ApplyResources(this.sharedControlsPage, "sharedControlsPage");
            this.sharedControlsPage.Name = "sharedControlsPage";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ultraGroupBox2);
            this.tabPage2.Controls.Add(this.ultraGroupBox1);
            this.tabPage2.Controls.Add(this.ultraGroupBox3);
            this.tabPage2.Controls.Add(this.ultraGroupBox4);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.tbFileId);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox2.Controls.Add(this.tbFileRevision);
            this.ultraGroupBox2.Controls.Add(this.tbFileVersion);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            // 
            // tbFileId
            // 
            resources.ApplyResources(this.tbFileId, "tbFileId");
            this.tbFileId.Name = "tbFileId";
            appearance2.FontData.BoldAsString = resources.GetString("appearance2.FontData.BoldAsString");
            appearance2.FontData.ItalicAsString = resources.GetString("appearance2.FontData.ItalicAsString");
            appearance2.FontData.StrikeoutAsString = resources.GetString("appearance2.FontData.StrikeoutAsString");
            appearance2.FontData.UnderlineAsString = resources.GetString("appearance2.FontData.UnderlineAsString");
            appearance2.ForeColor = System.Drawing.Color.Gray;
            this.tbFileId.NullTextAppearance = appearance2;
            this.tbFileId.ReadOnly = true;
            // 
            // ultraLabel8
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel8.Appearance = appearance3;
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // ultraLabel2
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Appearance = appearance4;
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // tbFileRevision
            // 
            resources.ApplyResources(this.tbFileRevision, "tbFileRevision");
            this.tbFileRevision.Name = "tbFileRevision";
            appearance5.FontData.BoldAsString = resources.GetString("appearance5.FontData.BoldAsString");
            appearance5.FontData.ItalicAsString = resources.GetString("appearance5.FontData.ItalicAsString");
            appearance5.FontData.StrikeoutAsString = resources.GetString("appearance5.FontData.StrikeoutAsString");
            appearance5.FontData.UnderlineAsString = resources.GetString("appearance5.FontData.UnderlineAsString");
            appearance5.ForeColor = System.Drawing.Color.Gray;
            this.tbFileRevision.NullTextAppearance = appearance5;
            // 
            // tbFileVersion
            // 
            resources.ApplyResources(this.tbFileVersion, "tbFileVersion");
            this.tbFileVersion.Name = "tbFileVersion";
            appearance6.FontData.BoldAsString = resources.GetString("appearance6.FontData.BoldAsString");
            appearance6.FontData.ItalicAsString = resources.GetString("appearance6.FontData.ItalicAsString");
            appearance6.FontData.StrikeoutAsString = resources.GetString("appearance6.FontData.StrikeoutAsString");
            appearance6.FontData.UnderlineAsString = resources.GetString("appearance6.FontData.UnderlineAsString");
            appearance6.ForeColor = System.Drawing.Color.Gray;
            this.tbFileVersion.NullTextAppearance = appearance6;
            this.tbFileVersion.ReadOnly = true;
            // 
            // ultraLabel1
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = appearance7;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Controls.Add(this.tbApplicationVersion);
            this.ultraGroupBox1.Controls.Add(this.tbApplication);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // ultraLabel3
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.Appearance = appearance8;
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // tbApplicationVersion
            // 
            resources.ApplyResources(this.tbApplicationVersion, "tbApplicationVersion");
            this.tbApplicationVersion.Name = "tbApplicationVersion";
            appearance9.FontData.BoldAsString = resources.GetString("appearance9.FontData.BoldAsString");
            appearance9.FontData.ItalicAsString = resources.GetString("appearance9.FontData.ItalicAsString");
            appearance9.FontData.StrikeoutAsString = resources.GetString("appearance9.FontData.StrikeoutAsString");
            appearance9.FontData.UnderlineAsString = resources.GetString("appearance9.FontData.UnderlineAsString");
            appearance9.ForeColor = System.Drawing.Color.Gray;
            this.tbApplicationVersion.NullTextAppearance = appearance9;
            this.tbApplicationVersion.ReadOnly = true;
            // 
            // tbApplication
            // 
            resources.ApplyResources(this.tbApplication, "tbApplication");
            this.tbApplication.Name = "tbApplication";
            appearance10.FontData.BoldAsString = resources.GetString("appearance10.FontData.BoldAsString");
            appearance10.FontData.ItalicAsString = resources.GetString("appearance10.FontData.ItalicAsString");
            appearance10.FontData.StrikeoutAsString = resources.GetString("appearance10.FontData.StrikeoutAsString");
            appearance10.FontData.UnderlineAsString = resources.GetString("appearance10.FontData.UnderlineAsString");
            appearance10.ForeColor = System.Drawing.Color.Gray;
            this.tbApplication.NullTextAppearance = appearance10;
            this.tbApplication.ReadOnly = true;
            // 
            // ultraLabel4
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.Appearance = appearance11;
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.tbCreated);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel10);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel9);
            this.ultraGroupBox3.Controls.Add(this.tbCreatedOrganization);
            this.ultraGroupBox3.Controls.Add(this.tbCreatedEditor);
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            // 
            // tbCreated
            // 
            resources.ApplyResources(this.tbCreated, "tbCreated");
            this.tbCreated.Name = "tbCreated";
            appearance12.FontData.BoldAsString = resources.GetString("appearance12.FontData.BoldAsString");
            appearance12.FontData.ItalicAsString = resources.GetString("appearance12.FontData.ItalicAsString");
            appearance12.FontData.StrikeoutAsString = resources.GetString("appearance12.FontData.StrikeoutAsString");
            appearance12.FontData.UnderlineAsString = resources.GetString("appearance12.FontData.UnderlineAsString");
            appearance12.ForeColor = System.Drawing.Color.Gray;
            this.tbCreated.NullTextAppearance = appearance12;
            this.tbCreated.ReadOnly = true;
            // 
            // ultraLabel10
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel10.Appearance = appearance13;
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // ultraLabel9
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel9.Appearance = appearance14;
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // tbCreatedOrganization
            // 
            resources.ApplyResources(this.tbCreatedOrganization, "tbCreatedOrganization");
            this.tbCreatedOrganization.Name = "tbCreatedOrganization";
            appearance15.FontData.BoldAsString = resources.GetString("appearance15.FontData.BoldAsString");
            appearance15.FontData.ItalicAsString = resources.GetString("appearance15.FontData.ItalicAsString");
            appearance15.FontData.StrikeoutAsString = resources.GetString("appearance15.FontData.StrikeoutAsString");
            appearance15.FontData.UnderlineAsString = resources.GetString("appearance15.FontData.UnderlineAsString");
            appearance15.ForeColor = System.Drawing.Color.Gray;
            this.tbCreatedOrganization.NullTextAppearance = appearance15;
            this.tbCreatedOrganization.ReadOnly = true;
            // 
            // tbCreatedEditor
            // 
            resources.ApplyResources(this.tbCreatedEditor, "tbCreatedEditor");
            this.tbCreatedEditor.Name = "tbCreatedEditor";
            appearance16.FontData.BoldAsString = resources.GetString("appearance16.FontData.BoldAsString");
            appearance16.FontData.ItalicAsString = resources.GetString("appearance16.FontData.ItalicAsString");
            appearance16.FontData.StrikeoutAsString = resources.GetString("appearance16.FontData.StrikeoutAsString");
            appearance16.FontData.UnderlineAsString = resources.GetString("appearance16.FontData.UnderlineAsString");
            appearance16.ForeColor = System.Drawing.Color.Gray;
            this.tbCreatedEditor.NullTextAppearance = appearance16;
            this.tbCreatedEditor.ReadOnly = true;
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.ddbOrganization);
            this.ultraGroupBox4.Controls.Add(this.ddbEditor);
            this.ultraGroupBox4.Controls.Add(this.tbModified);
            this.ultraGroupBox4.Controls.Add(this.ultraLabel12);
            this.ultraGroupBox4.Controls.Add(this.tbEditor);
            this.ultraGroupBox4.Controls.Add(this.ultraLabel11);
            this.ultraGroupBox4.Controls.Add(this.tbOrganization);
            resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            // 
            // ddbOrganization
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.Image = global::ALDATO.Properties.Resources.PropSave16;
            this.ddbOrganization.Appearance = appearance17;
            resources.ApplyResources(this.ddbOrganization, "ddbOrganization");
            this.ddbOrganization.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance18.Image = global::ALDATO.Properties.Resources.PropSave16Hot;
            this.ddbOrganization.HotTrackAppearance = appearance18;
            this.ddbOrganization.Name = "ddbOrganization";
            this.ddbOrganization.PopupItemKey = "pmt";
            this.ddbOrganization.PopupItemProvider = this.tbm;
            this.ddbOrganization.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.ddbOrganization.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ddbOrganization.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ddb_DroppingDown);
            // 
            // tbm
            // 
            this.tbm.DesignerFlags = 1;
            this.tbm.DockWithinContainer = this.FileInfoDialog_Fill_Panel.ClientArea;
            this.tbm.ShowFullMenusDelay = 500;
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            appearance19.Image = global::ALDATO.Properties.Resources.PropSave16;
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.ForceApplyResources = "SharedPropsInternal";
            appearance20.Image = global::ALDATO.Properties.Resources.PropDel16;
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            buttonTool5.ForceApplyResources = "SharedPropsInternal";
            appearance21.Image = global::ALDATO.Properties.Resources.PropUse16;
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            buttonTool6.ForceApplyResources = "SharedPropsInternal";
            this.tbm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.tbm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbm_ToolClick);
            // 
            // ddbEditor
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            appearance22.Image = global::ALDATO.Properties.Resources.PropSave16;
            this.ddbEditor.Appearance = appearance22;
            resources.ApplyResources(this.ddbEditor, "ddbEditor");
            this.ddbEditor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance23.Image = global::ALDATO.Properties.Resources.PropSave16Hot;
            this.ddbEditor.HotTrackAppearance = appearance23;
            this.ddbEditor.Name = "ddbEditor";
            this.ddbEditor.PopupItemKey = "pmt";
            this.ddbEditor.PopupItemProvider = this.tbm;
            this.ddbEditor.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.ddbEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ddbEditor.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ddb_DroppingDown);
            // 
            // tbModified
            // 
            resources.ApplyResources(this.tbModified, "tbModified");
            this.tbModified.Name = "tbModified";
            appearance24.FontData.BoldAsString = resources.GetString("appearance24.FontData.BoldAsString");
            appearance24.FontData.ItalicAsString = resources.GetString("appearance24.FontData.ItalicAsString");
            appearance24.FontData.StrikeoutAsString = resources.GetString("appearance24.FontData.StrikeoutAsString");
            appearance24.FontData.UnderlineAsString = resources.GetString("appearance24.FontData.UnderlineAsString");
            appearance24.ForeColor = System.Drawing.Color.Gray;
            this.tbModified.NullTextAppearance = appearance24;
            this.tbModified.ReadOnly = true;
            // 
            // ultraLabel12
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel12.Appearance = appearance25;
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // tbEditor
            // 
            this.tbEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            resources.ApplyResources(this.tbEditor, "tbEditor");
            this.tbEditor.Name = "tbEditor";
            appearance26.FontData.BoldAsString = resources.GetString("appearance26.FontData.BoldAsString");
            appearance26.FontData.ItalicAsString = resources.GetString("appearance26.FontData.ItalicAsString");
            appearance26.FontData.StrikeoutAsString = resources.GetString("appearance26.FontData.StrikeoutAsString");
            appearance26.FontData.UnderlineAsString = resources.GetString("appearance26.FontData.UnderlineAsString");
            appearance26.ForeColor = System.Drawing.Color.Gray;
            this.tbEditor.NullTextAppearance = appearance26;
            this.tbEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tbEditor.ValueChanged += new System.EventHandler(this.tbCheckDefault);
            // 
            // ultraLabel11
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel11.Appearance = appearance27;
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // tbOrganization
            // 
            this.tbOrganization.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            resources.ApplyResources(this.tbOrganization, "tbOrganization");
            this.tbOrganization.Name = "tbOrganization";
            appearance28.FontData.BoldAsString = resources.GetString("appearance28.FontData.BoldAsString");
            appearance28.FontData.ItalicAsString = resources.GetString("appearance28.FontData.ItalicAsString");
            appearance28.FontData.StrikeoutAsString = resources.GetString("appearance28.FontData.StrikeoutAsString");
            appearance28.FontData.UnderlineAsString = resources.GetString("appearance28.FontData.UnderlineAsString");
            appearance28.ForeColor = System.Drawing.Color.Gray;
            this.tbOrganization.NullTextAppearance = appearance28;
            this.tbOrganization.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tbOrganization.ValueChanged += new System.EventHandler(this.tbCheckDefault);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.documentInfoAnnotationGrid);
            this.tabPage1.Controls.Add(this.ultraLabel7);
            this.tabPage1.Controls.Add(this.ddbCopyright);
            this.tabPage1.Controls.Add(this.ddbPublisher);
            this.tabPage1.Controls.Add(this.lbTitle);
            this.tabPage1.Controls.Add(this.tbTitle);
            this.tabPage1.Controls.Add(this.lbKeywords);
            this.tabPage1.Controls.Add(this.lbSummary);
            this.tabPage1.Controls.Add(this.tbKeywords);
            this.tabPage1.Controls.Add(this.tbSummary);
            this.tabPage1.Controls.Add(this.lbPublisher);
            this.tabPage1.Controls.Add(this.tbPublisher);
            this.tabPage1.Controls.Add(this.lbCopyright);
            this.tabPage1.Controls.Add(this.tbCopyright);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // documentInfoAnnotationGrid
            // 
            this.documentInfoAnnotationGrid.DataSource = this.documentInfoAnnotations;
            appearance29.BackColor = System.Drawing.Color.White;
            this.documentInfoAnnotationGrid.DisplayLayout.Appearance = appearance29;
            this.documentInfoAnnotationGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            resources.ApplyResources(ultraGridColumn1.Header, "ultraGridColumn1.Header");
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn2.Header, "ultraGridColumn2.Header");
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.ForceApplyResources = "Header";
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridBand1.Override.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FullEditorDisplay;
            ultraGridBand1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand1.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            ultraGridBand1.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            ultraGridBand1.Override.RowSizingArea = Infragistics.Win.UltraWinGrid.RowSizingArea.RowBordersOnly;
            ultraGridBand1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.documentInfoAnnotationGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.documentInfoAnnotationGrid.DisplayLayout.GroupByBox.Hidden = true;
            this.documentInfoAnnotationGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.documentInfoAnnotationGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.CardAreaAppearance = appearance30;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.CellPadding = 3;
            resources.ApplyResources(appearance31, "appearance31");
            this.documentInfoAnnotationGrid.DisplayLayout.Override.HeaderAppearance = appearance31;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance32.BorderColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(appearance32, "appearance32");
            this.documentInfoAnnotationGrid.DisplayLayout.Override.RowAppearance = appearance32;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance33.BorderColor = System.Drawing.Color.Black;
            appearance33.ForeColor = System.Drawing.Color.Black;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.SelectedRowAppearance = appearance33;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.documentInfoAnnotationGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.documentInfoAnnotationGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.documentInfoAnnotationGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.documentInfoAnnotationGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.documentInfoAnnotationGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            resources.ApplyResources(this.documentInfoAnnotationGrid, "documentInfoAnnotationGrid");
            this.documentInfoAnnotationGrid.Name = "documentInfoAnnotationGrid";
            this.documentInfoAnnotationGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.annotationGrid_BeforeRowsDeleted);
            // 
            // documentInfoAnnotations
            // 
            ultraDataColumn1.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn2.AllowDBNull = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            this.documentInfoAnnotations.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            // 
            // ultraLabel7
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel7.Appearance = appearance34;
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ddbCopyright
            // 
            appearance35.BackColor = System.Drawing.Color.Transparent;
            appearance35.BorderColor = System.Drawing.Color.Transparent;
            appearance35.Image = global::ALDATO.Properties.Resources.PropSave16;
            this.ddbCopyright.Appearance = appearance35;
            resources.ApplyResources(this.ddbCopyright, "ddbCopyright");
            this.ddbCopyright.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance36.Image = global::ALDATO.Properties.Resources.PropSave16Hot;
            this.ddbCopyright.HotTrackAppearance = appearance36;
            this.ddbCopyright.Name = "ddbCopyright";
            this.ddbCopyright.PopupItemKey = "pmt";
            this.ddbCopyright.PopupItemProvider = this.tbm;
            this.ddbCopyright.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.ddbCopyright.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ddbCopyright.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ddb_DroppingDown);
            // 
            // ddbPublisher
            // 
            appearance37.BackColor = System.Drawing.Color.Transparent;
            appearance37.BorderColor = System.Drawing.Color.Transparent;
            appearance37.Image = global::ALDATO.Properties.Resources.PropSave16;
            this.ddbPublisher.Appearance = appearance37;
            resources.ApplyResources(this.ddbPublisher, "ddbPublisher");
            this.ddbPublisher.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance38.Image = global::ALDATO.Properties.Resources.PropSave16Hot;
            this.ddbPublisher.HotTrackAppearance = appearance38;
            this.ddbPublisher.Name = "ddbPublisher";
            this.ddbPublisher.PopupItemKey = "pmt";
            this.ddbPublisher.PopupItemProvider = this.tbm;
            this.ddbPublisher.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.ddbPublisher.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ddbPublisher.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ddb_DroppingDown);
            // 
            // lbTitle
            // 
            appearance39.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Appearance = appearance39;
            resources.ApplyResources(this.lbTitle, "lbTitle");
            this.lbTitle.Name = "lbTitle";
            // 
            // tbTitle
            // 
            resources.ApplyResources(this.tbTitle, "tbTitle");
            this.tbTitle.Name = "tbTitle";
            appearance40.FontData.BoldAsString = resources.GetString("appearance40.FontData.BoldAsString");
            appearance40.FontData.ItalicAsString = resources.GetString("appearance40.FontData.ItalicAsString");
            appearance40.FontData.StrikeoutAsString = resources.GetString("appearance40.FontData.StrikeoutAsString");
            appearance40.FontData.UnderlineAsString = resources.GetString("appearance40.FontData.UnderlineAsString");
            appearance40.ForeColor = System.Drawing.Color.Gray;
            this.tbTitle.NullTextAppearance = appearance40;
            // 
            // lbKeywords
            // 
            appearance41.BackColor = System.Drawing.Color.Transparent;
            this.lbKeywords.Appearance = appearance41;
            resources.ApplyResources(this.lbKeywords, "lbKeywords");
            this.lbKeywords.Name = "lbKeywords";
            // 
            // lbSummary
            // 
            appearance42.BackColor = System.Drawing.Color.Transparent;
            this.lbSummary.Appearance = appearance42;
            resources.ApplyResources(this.lbSummary, "lbSummary");
            this.lbSummary.Name = "lbSummary";
            // 
            // tbKeywords
            // 
            this.tbKeywords.AcceptsReturn = true;
            resources.ApplyResources(this.tbKeywords, "tbKeywords");
            this.tbKeywords.Name = "tbKeywords";
            appearance43.FontData.BoldAsString = resources.GetString("appearance43.FontData.BoldAsString");
            appearance43.FontData.ItalicAsString = resources.GetString("appearance43.FontData.ItalicAsString");
            appearance43.FontData.StrikeoutAsString = resources.GetString("appearance43.FontData.StrikeoutAsString");
            appearance43.FontData.UnderlineAsString = resources.GetString("appearance43.FontData.UnderlineAsString");
            appearance43.ForeColor = System.Drawing.Color.Gray;
            this.tbKeywords.NullTextAppearance = appearance43;
            // 
            // tbSummary
            // 
            this.tbSummary.AcceptsReturn = true;
            resources.ApplyResources(this.tbSummary, "tbSummary");
            this.tbSummary.Name = "tbSummary";
            appearance44.FontData.BoldAsString = resources.GetString("appearance44.FontData.BoldAsString");
            appearance44.FontData.ItalicAsString = resources.GetString("appearance44.FontData.ItalicAsString");
            appearance44.FontData.StrikeoutAsString = resources.GetString("appearance44.FontData.StrikeoutAsString");
            appearance44.FontData.UnderlineAsString = resources.GetString("appearance44.FontData.UnderlineAsString");
            appearance44.ForeColor = System.Drawing.Color.Gray;
            this.tbSummary.NullTextAppearance = appearance44;
            // 
            // lbPublisher
            // 
            appearance45.BackColor = System.Drawing.Color.Transparent;
            this.lbPublisher.Appearance = appearance45;
            resources.ApplyResources(this.lbPublisher, "lbPublisher");
            this.lbPublisher.Name = "lbPublisher";
            // 
            // tbPublisher
            // 
            this.tbPublisher.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            resources.ApplyResources(this.tbPublisher, "tbPublisher");
            this.tbPublisher.Name = "tbPublisher";
            appearance46.FontData.BoldAsString = resources.GetString("appearance46.FontData.BoldAsString");
            appearance46.FontData.ItalicAsString = resources.GetString("appearance46.FontData.ItalicAsString");
            appearance46.FontData.StrikeoutAsString = resources.GetString("appearance46.FontData.StrikeoutAsString");
            appearance46.FontData.UnderlineAsString = resources.GetString("appearance46.FontData.UnderlineAsString");
            appearance46.ForeColor = System.Drawing.Color.Gray;
            this.tbPublisher.NullTextAppearance = appearance46;
            this.tbPublisher.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tbPublisher.ValueChanged += new System.EventHandler(this.tbCheckDefault);
            // 
            // lbCopyright
            // 
            appearance47.BackColor = System.Drawing.Color.Transparent;
            this.lbCopyright.Appearance = appearance47;
            resources.ApplyResources(this.lbCopyright, "lbCopyright");
            this.lbCopyright.Name = "lbCopyright";
            // 
            // tbCopyright
            // 
            this.tbCopyright.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            resources.ApplyResources(this.tbCopyright, "tbCopyright");
            this.tbCopyright.Name = "tbCopyright";
            appearance48.FontData.BoldAsString = resources.GetString("appearance48.FontData.BoldAsString");
            appearance48.FontData.ItalicAsString = resources.GetString("appearance48.FontData.ItalicAsString");
            appearance48.FontData.StrikeoutAsString = resources.GetString("appearance48.FontData.StrikeoutAsString");
            appearance48.FontData.UnderlineAsString = resources.GetString("appearance48.FontData.UnderlineAsString");
            appearance48.ForeColor = System.Drawing.Color.Gray;
            this.tbCopyright.NullTextAppearance = appearance48;
            this.tbCopyright.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tbCopyright.ValueChanged += new System.EventHandler(this.tbCheckDefault);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.cbMachineMachineType);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel5);
            this.ultraTabPageControl1.Controls.Add(this.lbMachineModel);
            this.ultraTabPageControl1.Controls.Add(this.lbMachineSeries);
            this.ultraTabPageControl1.Controls.Add(this.lbMachineManufacturer);
            this.ultraTabPageControl1.Controls.Add(this.tbMachineModel);
            this.ultraTabPageControl1.Controls.Add(this.tbMachineSeries);
            this.ultraTabPageControl1.Controls.Add(this.tbMachineManufacturer);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // cbMachineMachineType
            // 
            resources.ApplyResources(this.cbMachineMachineType, "cbMachineMachineType");
            this.cbMachineMachineType.Name = "cbMachineMachineType";
            this.cbMachineMachineType.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // ultraLabel5
            // 
            appearance49.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.Appearance = appearance49;
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // lbMachineModel
            // 
            appearance50.BackColor = System.Drawing.Color.Transparent;
            this.lbMachineModel.Appearance = appearance50;
            resources.ApplyResources(this.lbMachineModel, "lbMachineModel");
            this.lbMachineModel.Name = "lbMachineModel";
            // 
            // lbMachineSeries
            // 
            appearance51.BackColor = System.Drawing.Color.Transparent;
            this.lbMachineSeries.Appearance = appearance51;
            resources.ApplyResources(this.lbMachineSeries, "lbMachineSeries");
            this.lbMachineSeries.Name = "lbMachineSeries";
            // 
            // lbMachineManufacturer
            // 
            appearance52.BackColor = System.Drawing.Color.Transparent;
            this.lbMachineManufacturer.Appearance = appearance52;
            resources.ApplyResources(this.lbMachineManufacturer, "lbMachineManufacturer");
            this.lbMachineManufacturer.Name = "lbMachineManufacturer";
            // 
            // tbMachineModel
            // 
            resources.ApplyResources(this.tbMachineModel, "tbMachineModel");
            this.tbMachineModel.Name = "tbMachineModel";
            appearance53.FontData.BoldAsString = resources.GetString("appearance53.FontData.BoldAsString");
            appearance53.FontData.ItalicAsString = resources.GetString("appearance53.FontData.ItalicAsString");
            appearance53.FontData.StrikeoutAsString = resources.GetString("appearance53.FontData.StrikeoutAsString");
            appearance53.FontData.UnderlineAsString = resources.GetString("appearance53.FontData.UnderlineAsString");
            appearance53.ForeColor = System.Drawing.Color.Gray;
            this.tbMachineModel.NullTextAppearance = appearance53;
            this.tbMachineModel.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // tbMachineSeries
            // 
            resources.ApplyResources(this.tbMachineSeries, "tbMachineSeries");
            this.tbMachineSeries.Name = "tbMachineSeries";
            appearance54.FontData.BoldAsString = resources.GetString("appearance54.FontData.BoldAsString");
            appearance54.FontData.ItalicAsString = resources.GetString("appearance54.FontData.ItalicAsString");
            appearance54.FontData.StrikeoutAsString = resources.GetString("appearance54.FontData.StrikeoutAsString");
            appearance54.FontData.UnderlineAsString = resources.GetString("appearance54.FontData.UnderlineAsString");
            appearance54.ForeColor = System.Drawing.Color.Gray;
            this.tbMachineSeries.NullTextAppearance = appearance54;
            this.tbMachineSeries.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // tbMachineManufacturer
            // 
            resources.ApplyResources(this.tbMachineManufacturer, "tbMachineManufacturer");
            this.tbMachineManufacturer.Name = "tbMachineManufacturer";
            appearance55.FontData.BoldAsString = resources.GetString("appearance55.FontData.BoldAsString");
            appearance55.FontData.ItalicAsString = resources.GetString("appearance55.FontData.ItalicAsString");
            appearance55.FontData.StrikeoutAsString = resources.GetString("appearance55.FontData.StrikeoutAsString");
            appearance55.FontData.UnderlineAsString = resources.GetString("appearance55.FontData.UnderlineAsString");
            appearance55.ForeColor = System.Drawing.Color.Gray;
            this.tbMachineManufacturer.NullTextAppearance = appearance55;
            this.tbMachineManufacturer.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.lbControllerModel);
            this.ultraTabPageControl2.Controls.Add(this.lbControllerSeries);
            this.ultraTabPageControl2.Controls.Add(this.lbControllerManufacturer);
            this.ultraTabPageControl2.Controls.Add(this.tbControllerModel);
            this.ultraTabPageControl2.Controls.Add(this.tbControllerSeries);
            this.ultraTabPageControl2.Controls.Add(this.tbControllerManufacturer);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // lbControllerModel
            // 
            appearance56.BackColor = System.Drawing.Color.Transparent;
            this.lbControllerModel.Appearance = appearance56;
            resources.ApplyResources(this.lbControllerModel, "lbControllerModel");
            this.lbControllerModel.Name = "lbControllerModel";
            // 
            // lbControllerSeries
            // 
            appearance57.BackColor = System.Drawing.Color.Transparent;
            this.lbControllerSeries.Appearance = appearance57;
            resources.ApplyResources(this.lbControllerSeries, "lbControllerSeries");
            this.lbControllerSeries.Name = "lbControllerSeries";
            // 
            // lbControllerManufacturer
            // 
            appearance58.BackColor = System.Drawing.Color.Transparent;
            this.lbControllerManufacturer.Appearance = appearance58;
            resources.ApplyResources(this.lbControllerManufacturer, "lbControllerManufacturer");
            this.lbControllerManufacturer.Name = "lbControllerManufacturer";
            // 
            // tbControllerModel
            // 
            resources.ApplyResources(this.tbControllerModel, "tbControllerModel");
            this.tbControllerModel.Name = "tbControllerModel";
            appearance59.FontData.BoldAsString = resources.GetString("appearance59.FontData.BoldAsString");
            appearance59.FontData.ItalicAsString = resources.GetString("appearance59.FontData.ItalicAsString");
            appearance59.FontData.StrikeoutAsString = resources.GetString("appearance59.FontData.StrikeoutAsString");
            appearance59.FontData.UnderlineAsString = resources.GetString("appearance59.FontData.UnderlineAsString");
            appearance59.ForeColor = System.Drawing.Color.Gray;
            this.tbControllerModel.NullTextAppearance = appearance59;
            this.tbControllerModel.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // tbControllerSeries
            // 
            resources.ApplyResources(this.tbControllerSeries, "tbControllerSeries");
            this.tbControllerSeries.Name = "tbControllerSeries";
            appearance60.FontData.BoldAsString = resources.GetString("appearance60.FontData.BoldAsString");
            appearance60.FontData.ItalicAsString = resources.GetString("appearance60.FontData.ItalicAsString");
            appearance60.FontData.StrikeoutAsString = resources.GetString("appearance60.FontData.StrikeoutAsString");
            appearance60.FontData.UnderlineAsString = resources.GetString("appearance60.FontData.UnderlineAsString");
            appearance60.ForeColor = System.Drawing.Color.Gray;
            this.tbControllerSeries.NullTextAppearance = appearance60;
            this.tbControllerSeries.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // tbControllerManufacturer
            // 
            resources.ApplyResources(this.tbControllerManufacturer, "tbControllerManufacturer");
            this.tbControllerManufacturer.Name = "tbControllerManufacturer";
            appearance61.FontData.BoldAsString = resources.GetString("appearance61.FontData.BoldAsString");
            appearance61.FontData.ItalicAsString = resources.GetString("appearance61.FontData.ItalicAsString");
            appearance61.FontData.StrikeoutAsString = resources.GetString("appearance61.FontData.StrikeoutAsString");
            appearance61.FontData.UnderlineAsString = resources.GetString("appearance61.FontData.UnderlineAsString");
            appearance61.ForeColor = System.Drawing.Color.Gray;
            this.tbControllerManufacturer.NullTextAppearance = appearance61;
            this.tbControllerManufacturer.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.cbComponentComponentType);
            this.ultraTabPageControl3.Controls.Add(this.ultraLabel6);
            this.ultraTabPageControl3.Controls.Add(this.lbComponentModel);
            this.ultraTabPageControl3.Controls.Add(this.lbComponentSeries);
            this.ultraTabPageControl3.Controls.Add(this.lbComponentManufacturer);
            this.ultraTabPageControl3.Controls.Add(this.tbComponentModel);
            this.ultraTabPageControl3.Controls.Add(this.tbComponentSeries);
            this.ultraTabPageControl3.Controls.Add(this.tbComponentManufacturer);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // cbComponentComponentType
            // 
            resources.ApplyResources(this.cbComponentComponentType, "cbComponentComponentType");
            this.cbComponentComponentType.Name = "cbComponentComponentType";
            this.cbComponentComponentType.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // ultraLabel6
            // 
            appearance62.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel6.Appearance = appearance62;
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // lbComponentModel
            // 
            appearance63.BackColor = System.Drawing.Color.Transparent;
            this.lbComponentModel.Appearance = appearance63;
            resources.ApplyResources(this.lbComponentModel, "lbComponentModel");
            this.lbComponentModel.Name = "lbComponentModel";
            // 
            // lbComponentSeries
            // 
            appearance64.BackColor = System.Drawing.Color.Transparent;
            this.lbComponentSeries.Appearance = appearance64;
            resources.ApplyResources(this.lbComponentSeries, "lbComponentSeries");
            this.lbComponentSeries.Name = "lbComponentSeries";
            // 
            // lbComponentManufacturer
            // 
            appearance65.BackColor = System.Drawing.Color.Transparent;
            this.lbComponentManufacturer.Appearance = appearance65;
            resources.ApplyResources(this.lbComponentManufacturer, "lbComponentManufacturer");
            this.lbComponentManufacturer.Name = "lbComponentManufacturer";
            // 
            // tbComponentModel
            // 
            resources.ApplyResources(this.tbComponentModel, "tbComponentModel");
            this.tbComponentModel.Name = "tbComponentModel";
            appearance66.FontData.BoldAsString = resources.GetString("appearance66.FontData.BoldAsString");
            appearance66.FontData.ItalicAsString = resources.GetString("appearance66.FontData.ItalicAsString");
            appearance66.FontData.StrikeoutAsString = resources.GetString("appearance66.FontData.StrikeoutAsString");
            appearance66.FontData.UnderlineAsString = resources.GetString("appearance66.FontData.UnderlineAsString");
            appearance66.ForeColor = System.Drawing.Color.Gray;
            this.tbComponentModel.NullTextAppearance = appearance66;
            this.tbComponentModel.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // tbComponentSeries
            // 
            resources.ApplyResources(this.tbComponentSeries, "tbComponentSeries");
            this.tbComponentSeries.Name = "tbComponentSeries";
            appearance67.FontData.BoldAsString = resources.GetString("appearance67.FontData.BoldAsString");
            appearance67.FontData.ItalicAsString = resources.GetString("appearance67.FontData.ItalicAsString");
            appearance67.FontData.StrikeoutAsString = resources.GetString("appearance67.FontData.StrikeoutAsString");
            appearance67.FontData.UnderlineAsString = resources.GetString("appearance67.FontData.UnderlineAsString");
            appearance67.ForeColor = System.Drawing.Color.Gray;
            this.tbComponentSeries.NullTextAppearance = appearance67;
            this.tbComponentSeries.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // tbComponentManufacturer
            // 
            resources.ApplyResources(this.tbComponentManufacturer, "tbComponentManufacturer");
            this.tbComponentManufacturer.Name = "tbComponentManufacturer";
            appearance68.FontData.BoldAsString = resources.GetString("appearance68.FontData.BoldAsString");
            appearance68.FontData.ItalicAsString = resources.GetString("appearance68.FontData.ItalicAsString");
            appearance68.FontData.StrikeoutAsString = resources.GetString("appearance68.FontData.StrikeoutAsString");
            appearance68.FontData.UnderlineAsString = resources.GetString("appearance68.FontData.UnderlineAsString");
            appearance68.ForeColor = System.Drawing.Color.Gray;
            this.tbComponentManufacturer.NullTextAppearance = appearance68;
            this.tbComponentManufacturer.ValueChanged += new System.EventHandler(this.tb_ValueChanged);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gdmlInfoAnnotationGrid);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // gdmlInfoAnnotationGrid
            // 
            this.gdmlInfoAnnotationGrid.DataSource = this.gdmlInfoAnnotations;
            appearance69.BackColor = System.Drawing.Color.White;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Appearance = appearance69;
            this.gdmlInfoAnnotationGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn3.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraGridColumn3.Header, "ultraGridColumn3.Header");
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Width = 121;
            ultraGridColumn3.ForceApplyResources = "Header";
            ultraGridColumn4.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridColumn4.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FullEditorDisplay;
            ultraGridColumn4.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraGridColumn4.Header, "ultraGridColumn4.Header");
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.ForceApplyResources = "Header";
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4});
            ultraGridBand2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridBand2.Override.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FullEditorDisplay;
            ultraGridBand2.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand2.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            ultraGridBand2.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            ultraGridBand2.Override.RowSizingArea = Infragistics.Win.UltraWinGrid.RowSizingArea.RowBordersOnly;
            ultraGridBand2.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand2.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand2.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand2.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.gdmlInfoAnnotationGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.gdmlInfoAnnotationGrid.DisplayLayout.GroupByBox.Hidden = true;
            this.gdmlInfoAnnotationGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.gdmlInfoAnnotationGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            appearance70.BackColor = System.Drawing.Color.Transparent;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.CardAreaAppearance = appearance70;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.CellPadding = 3;
            resources.ApplyResources(appearance71, "appearance71");
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.HeaderAppearance = appearance71;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance72.BorderColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(appearance72, "appearance72");
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.RowAppearance = appearance72;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance73.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance73.BorderColor = System.Drawing.Color.Black;
            appearance73.ForeColor = System.Drawing.Color.Black;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.SelectedRowAppearance = appearance73;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gdmlInfoAnnotationGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gdmlInfoAnnotationGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.gdmlInfoAnnotationGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gdmlInfoAnnotationGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gdmlInfoAnnotationGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            resources.ApplyResources(this.gdmlInfoAnnotationGrid, "gdmlInfoAnnotationGrid");
            this.gdmlInfoAnnotationGrid.Name = "gdmlInfoAnnotationGrid";
            this.gdmlInfoAnnotationGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.annotationGrid_BeforeRowsDeleted);
            // 
            // gdmlInfoAnnotations
            // 
            ultraDataColumn3.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn4.AllowDBNull = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            this.gdmlInfoAnnotations.Band.Columns.AddRange(new object[] {
            ultraDataColumn3,
            ultraDataColumn4});
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // _ClientArea_Toolbars_Dock_Area_Left
            // 
            this._ClientArea_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.Transparent;
            this._ClientArea_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ClientArea_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ClientArea_Toolbars_Dock_Area_Left, "_ClientArea_Toolbars_Dock_Area_Left");
            this._ClientArea_Toolbars_Dock_Area_Left.Name = "_ClientArea_Toolbars_Dock_Area_Left";
            this._ClientArea_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbm;
            // 
            // _ClientArea_Toolbars_Dock_Area_Right
            // 
            this._ClientArea_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.Transparent;
            this._ClientArea_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ClientArea_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ClientArea_Toolbars_Dock_Area_Right, "_ClientArea_Toolbars_Dock_Area_Right");
            this._ClientArea_Toolbars_Dock_Area_Right.Name = "_ClientArea_Toolbars_Dock_Area_Right";
            this._ClientArea_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbm;
            // 
            // _ClientArea_Toolbars_Dock_Area_Bottom
            // 
            this._ClientArea_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.Transparent;
            this._ClientArea_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ClientArea_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ClientArea_Toolbars_Dock_Area_Bottom, "_ClientArea_Toolbars_Dock_Area_Bottom");
            this._ClientArea_Toolbars_Dock_Area_Bottom.Name = "_ClientArea_Toolbars_Dock_Area_Bottom";
            this._ClientArea_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbm;
            // 
            // _ClientArea_Toolbars_Dock_Area_Top
            // 
            this._ClientArea_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.Transparent;
            this._ClientArea_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ClientArea_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._ClientArea_Toolbars_Dock_Area_Top, "_ClientArea_Toolbars_Dock_Area_Top");
            this._ClientArea_Toolbars_Dock_Area_Top.Name = "_ClientArea_Toolbars_Dock_Area_Top";
            this._ClientArea_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbm;
            // 
            // ultraFormManager
            // 
            this.ultraFormManager.Form = this;
            this.ultraFormManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;
            this.ultraFormManager.FormStyleSettings.IsGlassSupported = true;
            this.ultraFormManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2010;
            // 
            // _FileInfoDialog_UltraFormManager_Dock_Area_Left
            // 
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left.FormManager = this.ultraFormManager;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._FileInfoDialog_UltraFormManager_Dock_Area_Left, "_FileInfoDialog_UltraFormManager_Dock_Area_Left");
            this._FileInfoDialog_UltraFormManager_Dock_Area_Left.Name = "_FileInfoDialog_UltraFormManager_Dock_Area_Left";
            // 
            // _FileInfoDialog_UltraFormManager_Dock_Area_Right
            // 
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right.FormManager = this.ultraFormManager;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._FileInfoDialog_UltraFormManager_Dock_Area_Right, "_FileInfoDialog_UltraFormManager_Dock_Area_Right");
            this._FileInfoDialog_UltraFormManager_Dock_Area_Right.Name = "_FileInfoDialog_UltraFormManager_Dock_Area_Right";
            // 
            // _FileInfoDialog_UltraFormManager_Dock_Area_Top
            // 
            this._FileInfoDialog_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._FileInfoDialog_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Top.FormManager = this.ultraFormManager;
            resources.ApplyResources(this._FileInfoDialog_UltraFormManager_Dock_Area_Top, "_FileInfoDialog_UltraFormManager_Dock_Area_Top");
            this._FileInfoDialog_UltraFormManager_Dock_Area_Top.Name = "_FileInfoDialog_UltraFormManager_Dock_Area_Top";
            // 
            // _FileInfoDialog_UltraFormManager_Dock_Area_Bottom
            // 
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom.FormManager = this.ultraFormManager;
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom, "_FileInfoDialog_UltraFormManager_Dock_Area_Bottom");
            this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom.Name = "_FileInfoDialog_UltraFormManager_Dock_Area_Bottom";
            // 
            // FileInfoDialog
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.FileInfoDialog_Fill_Panel);
            this.Controls.Add(this._FileInfoDialog_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._FileInfoDialog_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._FileInfoDialog_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._FileInfoDialog_UltraFormManager_Dock_Area_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileInfoDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FileInfoDialog_Fill_Panel.ClientArea.ResumeLayout(false);
            this.FileInfoDialog_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
            this.ultraTabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileRevision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbApplicationVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbApplication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreatedOrganization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreatedEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbModified)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrganization)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentInfoAnnotationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentInfoAnnotations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbKeywords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPublisher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCopyright)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMachineMachineType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMachineModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMachineSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMachineManufacturer)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerManufacturer)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbComponentComponentType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComponentModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComponentSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComponentManufacturer)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdmlInfoAnnotationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdmlInfoAnnotations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager)).EndInit();
            this.ResumeLayout(false);
        }

        private Infragistics.Win.UltraWinForm.UltraFormManager ultraFormManager;
        private Infragistics.Win.Misc.UltraPanel FileInfoDialog_Fill_Panel;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _FileInfoDialog_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _FileInfoDialog_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _FileInfoDialog_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _FileInfoDialog_UltraFormManager_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraButton btOK;
        private Infragistics.Win.Misc.UltraButton btCancel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage sharedControlsPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPage2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbApplication;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbFileVersion;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbFileId;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbApplicationVersion;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPage1;
        private Infragistics.Win.Misc.UltraLabel lbPublisher;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbSummary;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbPublisher;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbTitle;
        private Infragistics.Win.Misc.UltraLabel lbSummary;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCopyright;
        private Infragistics.Win.Misc.UltraLabel lbCopyright;
        private Infragistics.Win.Misc.UltraLabel lbTitle;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbModified;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbEditor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbOrganization;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCreated;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCreatedOrganization;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCreatedEditor;
        private Infragistics.Win.Misc.UltraDropDownButton ddbPublisher;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Top;
        private Infragistics.Win.Misc.UltraDropDownButton ddbCopyright;
        private Infragistics.Win.Misc.UltraDropDownButton ddbOrganization;
        private Infragistics.Win.Misc.UltraDropDownButton ddbEditor;
        private Infragistics.Win.Misc.UltraLabel lbKeywords;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbKeywords;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraLabel lbMachineModel;
        private Infragistics.Win.Misc.UltraLabel lbMachineSeries;
        private Infragistics.Win.Misc.UltraLabel lbMachineManufacturer;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbMachineModel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbMachineSeries;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbMachineManufacturer;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.Misc.UltraLabel lbControllerModel;
        private Infragistics.Win.Misc.UltraLabel lbControllerSeries;
        private Infragistics.Win.Misc.UltraLabel lbControllerManufacturer;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbControllerModel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbControllerSeries;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbControllerManufacturer;
        private Infragistics.Win.Misc.UltraLabel lbComponentModel;
        private Infragistics.Win.Misc.UltraLabel lbComponentSeries;
        private Infragistics.Win.Misc.UltraLabel lbComponentManufacturer;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbComponentModel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbComponentSeries;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbComponentManufacturer;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbMachineMachineType;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbComponentComponentType;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinGrid.UltraGrid gdmlInfoAnnotationGrid;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource gdmlInfoAnnotations;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource documentInfoAnnotations;
        private Infragistics.Win.UltraWinGrid.UltraGrid documentInfoAnnotationGrid;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbFileRevision;
    }
}
