namespace ALDATO.Dialogs
{
    partial class MachineWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineWizard));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem186 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem187 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MdAxes", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xi");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ind");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xname", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, true);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xzac");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xkin");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xmax");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xmin");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("vmax");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("vcnc");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1124 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance124 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Replace the existing configuration with a new one", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Load a new configuration from file", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Restore custom data from template", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand8 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MdCs0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn90 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xi");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn91 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xzac");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn92 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MdCs1");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand9 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MdCs1", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn93 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xi");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn94 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xlabel");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn95 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xzac");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn96 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MdCs2");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand10 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MdCs2", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn97 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xi");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn98 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xname");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn99 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn100 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xvalue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn101 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("zmin");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn102 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("zmax");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn103 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hmin");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn104 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn105 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("dmax");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn111 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hmax");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn112 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("vspl");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn113 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MdCs3");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand11 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MdCs3", 2);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn106 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("xi");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn107 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("flag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn108 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn109 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn110 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mult");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.utpCommonSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btLoadEMS = new Infragistics.Win.Misc.UltraButton();
            this.btLoadData = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.teControllerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teMachineName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teProjectName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.teProjectLocation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.gbLatheProps = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbHasPartCatcher = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbHasBarFeeder = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbHasTailstock = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel28 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.meNumberOfSteadyRests = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.meNumberOfSpindles = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.meNumberOfTurrets = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.osMillLathe = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.utpMillingAxes = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel29 = new Infragistics.Win.Misc.UltraLabel();
            this.gbMillToolSpindleSettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
            this.meMillToolMaxRpm = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.ultraLabel21 = new Infragistics.Win.Misc.UltraLabel();
            this.cbMillToolRatioRpm = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel22 = new Infragistics.Win.Misc.UltraLabel();
            this.cbMillToolPosDir = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btAxTableDown = new Infragistics.Win.Misc.UltraButton();
            this.btAxHeadDown = new Infragistics.Win.Misc.UltraButton();
            this.btAxTableUp = new Infragistics.Win.Misc.UltraButton();
            this.btAxHeadUp = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.lvMillAxesTable = new Infragistics.Win.UltraWinListView.UltraListView();
            this.lvMillAxesAvailable = new Infragistics.Win.UltraWinListView.UltraListView();
            this.lvMillAxesHead = new Infragistics.Win.UltraWinListView.UltraListView();
            this.utpTurret = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbBAxisToolSpindleSettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel25 = new Infragistics.Win.Misc.UltraLabel();
            this.meBAxisToolMaxRpm = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.ultraLabel26 = new Infragistics.Win.Misc.UltraLabel();
            this.cbBAxisToolRatioRpm = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel27 = new Infragistics.Win.Misc.UltraLabel();
            this.cbBAxisToolPosDir = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.gbStations = new Infragistics.Win.Misc.UltraGroupBox();
            this.nrTurretDiameter = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.nrNumberOfStations = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel32 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.cbHolderOrientation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cbNumberDirection = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.btAxTurretDown = new Infragistics.Win.Misc.UltraButton();
            this.btAxTurretUp = new Infragistics.Win.Misc.UltraButton();
            this.lvTurretAxes = new Infragistics.Win.UltraWinListView.UltraListView();
            this.lvTurretAxesAvailable = new Infragistics.Win.UltraWinListView.UltraListView();
            this.cbTurretType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.uteTurretName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.utpSpindle = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel17 = new Infragistics.Win.Misc.UltraLabel();
            this.meSpindleMaxRpm = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
            this.cbSpindleRatioRpm = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel19 = new Infragistics.Win.Misc.UltraLabel();
            this.cbSpindlePosDir = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.btAxSpindleDown = new Infragistics.Win.Misc.UltraButton();
            this.btAxSpindleUp = new Infragistics.Win.Misc.UltraButton();
            this.lvSpindleAxes = new Infragistics.Win.UltraWinListView.UltraListView();
            this.lvSpindleAxesAvailable = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uteSpindleName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.utpTailstock = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel23 = new Infragistics.Win.Misc.UltraLabel();
            this.btAxTailstockDown = new Infragistics.Win.Misc.UltraButton();
            this.btAxTailstockUp = new Infragistics.Win.Misc.UltraButton();
            this.lvTailstockAxes = new Infragistics.Win.UltraWinListView.UltraListView();
            this.lvTailstockAxesAvailable = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraLabel24 = new Infragistics.Win.Misc.UltraLabel();
            this.utpSteadyRest = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel30 = new Infragistics.Win.Misc.UltraLabel();
            this.btAxSteadyRestDown = new Infragistics.Win.Misc.UltraButton();
            this.btAxSteadyRestUp = new Infragistics.Win.Misc.UltraButton();
            this.lvSteadyRestAxes = new Infragistics.Win.UltraWinListView.UltraListView();
            this.lvSteadyRestAxesAvailable = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uteSteadyRestName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel31 = new Infragistics.Win.Misc.UltraLabel();
            this.utpAxes = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.axesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.md = new ALDATO.Dialogs.Helpers.MachineData();
            this.utpCustomSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btSaveCS = new Infragistics.Win.Misc.UltraButton();
            this.btLoadCD = new Infragistics.Win.Misc.UltraButton();
            this.btResetCD = new Infragistics.Win.Misc.UltraButton();
            this.csGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pnNavigation = new Infragistics.Win.Misc.UltraPanel();
            this.btFinish = new Infragistics.Win.Misc.UltraButton();
            this.btNext = new Infragistics.Win.Misc.UltraButton();
            this.btCancel = new Infragistics.Win.Misc.UltraButton();
            this.btBack = new Infragistics.Win.Misc.UltraButton();
            this.utpSummary = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ceExportSummary = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btSaveSummary = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ceControllerFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ceMachineFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ceProjectFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btSaveDataAs = new Infragistics.Win.Misc.UltraButton();
            this.summaryRtf = new System.Windows.Forms.RichTextBox();
            this.fm = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._NewFromTemplate_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._NewFromTemplate_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._NewFromTemplate_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.mainTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpcCommon = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ttm = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.uv = new Infragistics.Win.Misc.UltraValidator(this.components);
            this.utpCommonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teControllerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teProjectName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teProjectLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLatheProps)).BeginInit();
            this.gbLatheProps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasPartCatcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBarFeeder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasTailstock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.osMillLathe)).BeginInit();
            this.utpMillingAxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbMillToolSpindleSettings)).BeginInit();
            this.gbMillToolSpindleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMillToolRatioRpm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMillToolPosDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvMillAxesTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvMillAxesAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvMillAxesHead)).BeginInit();
            this.utpTurret.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBAxisToolSpindleSettings)).BeginInit();
            this.gbBAxisToolSpindleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBAxisToolRatioRpm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBAxisToolPosDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbStations)).BeginInit();
            this.gbStations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrTurretDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrNumberOfStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHolderOrientation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNumberDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTurretAxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTurretAxesAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTurretType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteTurretName)).BeginInit();
            this.utpSpindle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSpindleRatioRpm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSpindlePosDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSpindleAxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSpindleAxesAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteSpindleName)).BeginInit();
            this.utpTailstock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvTailstockAxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTailstockAxesAvailable)).BeginInit();
            this.utpSteadyRest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvSteadyRestAxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSteadyRestAxesAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteSteadyRestName)).BeginInit();
            this.utpAxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.md)).BeginInit();
            this.utpCustomSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csGrid)).BeginInit();
            this.pnNavigation.ClientArea.SuspendLayout();
            this.pnNavigation.SuspendLayout();
            this.utpSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceExportSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceControllerFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMachineFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceProjectFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.tpcCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uv)).BeginInit();
            this.SuspendLayout();
            // 
            // utpCommonSettings
            // 
            this.utpCommonSettings.Controls.Add(this.btLoadEMS);
            this.utpCommonSettings.Controls.Add(this.btLoadData);
            this.utpCommonSettings.Controls.Add(this.ultraGroupBox1);
            this.utpCommonSettings.Controls.Add(this.teProjectLocation);
            this.utpCommonSettings.Controls.Add(this.ultraLabel2);
            this.utpCommonSettings.Controls.Add(this.gbLatheProps);
            this.utpCommonSettings.Controls.Add(this.osMillLathe);
            resources.ApplyResources(this.utpCommonSettings, "utpCommonSettings");
            this.utpCommonSettings.Name = "utpCommonSettings";
            // 
            // btLoadEMS
            // 
            resources.ApplyResources(this.btLoadEMS, "btLoadEMS");
            appearance1.Image = global::ALDATO.Properties.Resources.ESPRIT16;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btLoadEMS.Appearance = appearance1;
            this.btLoadEMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.btLoadEMS.Name = "btLoadEMS";
            this.btLoadEMS.Click += new System.EventHandler(this.btLoadEMS_Click);
            // 
            // btLoadData
            // 
            resources.ApplyResources(this.btLoadData, "btLoadData");
            appearance2.Image = global::ALDATO.Properties.Resources.FileOpen16;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btLoadData.Appearance = appearance2;
            this.btLoadData.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.btLoadData.Name = "btLoadData";
            this.btLoadData.Click += new System.EventHandler(this.btLoadData_Click);
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.teControllerName);
            this.ultraGroupBox1.Controls.Add(this.teMachineName);
            this.ultraGroupBox1.Controls.Add(this.teProjectName);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // teControllerName
            // 
            resources.ApplyResources(this.teControllerName, "teControllerName");
            this.teControllerName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.teControllerName.Name = "teControllerName";
            this.teControllerName.ValueChanged += new System.EventHandler(this.teControllerName_ValueChanged);
            this.teControllerName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.teControllerName_KeyPress);
            // 
            // teMachineName
            // 
            resources.ApplyResources(this.teMachineName, "teMachineName");
            this.teMachineName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.teMachineName.Name = "teMachineName";
            this.teMachineName.ValueChanged += new System.EventHandler(this.teMachineName_ValueChanged);
            // 
            // teProjectName
            // 
            resources.ApplyResources(this.teProjectName, "teProjectName");
            this.teProjectName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.teProjectName.Name = "teProjectName";
            this.teProjectName.ValueChanged += new System.EventHandler(this.teProjectName_ValueChanged);
            this.teProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.teProjectName_KeyPress);
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // teProjectLocation
            // 
            resources.ApplyResources(this.teProjectLocation, "teProjectLocation");
            appearance3.Image = global::ALDATO.Properties.Resources.Folder16;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            editorButton1.Appearance = appearance3;
            this.teProjectLocation.ButtonsRight.Add(editorButton1);
            this.teProjectLocation.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.teProjectLocation.Name = "teProjectLocation";
            this.teProjectLocation.ReadOnly = true;
            this.teProjectLocation.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.teProjectLocation_EditorButtonClick);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // gbLatheProps
            // 
            this.gbLatheProps.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            this.gbLatheProps.Controls.Add(this.cbHasPartCatcher);
            this.gbLatheProps.Controls.Add(this.cbHasBarFeeder);
            this.gbLatheProps.Controls.Add(this.cbHasTailstock);
            this.gbLatheProps.Controls.Add(this.ultraLabel28);
            this.gbLatheProps.Controls.Add(this.ultraLabel7);
            this.gbLatheProps.Controls.Add(this.ultraLabel6);
            this.gbLatheProps.Controls.Add(this.meNumberOfSteadyRests);
            this.gbLatheProps.Controls.Add(this.meNumberOfSpindles);
            this.gbLatheProps.Controls.Add(this.meNumberOfTurrets);
            this.gbLatheProps.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomLeft;
            resources.ApplyResources(this.gbLatheProps, "gbLatheProps");
            this.gbLatheProps.Name = "gbLatheProps";
            // 
            // cbHasPartCatcher
            // 
            resources.ApplyResources(appearance4, "appearance4");
            this.cbHasPartCatcher.Appearance = appearance4;
            resources.ApplyResources(this.cbHasPartCatcher, "cbHasPartCatcher");
            this.cbHasPartCatcher.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbHasPartCatcher.Name = "cbHasPartCatcher";
            // 
            // cbHasBarFeeder
            // 
            resources.ApplyResources(appearance5, "appearance5");
            this.cbHasBarFeeder.Appearance = appearance5;
            resources.ApplyResources(this.cbHasBarFeeder, "cbHasBarFeeder");
            this.cbHasBarFeeder.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbHasBarFeeder.Name = "cbHasBarFeeder";
            // 
            // cbHasTailstock
            // 
            resources.ApplyResources(appearance82, "appearance82");
            this.cbHasTailstock.Appearance = appearance82;
            resources.ApplyResources(this.cbHasTailstock, "cbHasTailstock");
            this.cbHasTailstock.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbHasTailstock.Name = "cbHasTailstock";
            // 
            // ultraLabel28
            // 
            resources.ApplyResources(this.ultraLabel28, "ultraLabel28");
            this.ultraLabel28.Name = "ultraLabel28";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // meNumberOfSteadyRests
            // 
            this.meNumberOfSteadyRests.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.meNumberOfSteadyRests.InputMask = "nn";
            resources.ApplyResources(this.meNumberOfSteadyRests, "meNumberOfSteadyRests");
            this.meNumberOfSteadyRests.MinValue = 0;
            this.meNumberOfSteadyRests.Name = "meNumberOfSteadyRests";
            this.meNumberOfSteadyRests.NonAutoSizeHeight = 20;
            this.meNumberOfSteadyRests.Nullable = false;
            this.meNumberOfSteadyRests.PromptChar = ' ';
            this.meNumberOfSteadyRests.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
            // 
            // meNumberOfSpindles
            // 
            this.meNumberOfSpindles.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.meNumberOfSpindles.InputMask = "nn";
            resources.ApplyResources(this.meNumberOfSpindles, "meNumberOfSpindles");
            this.meNumberOfSpindles.MaxValue = 2;
            this.meNumberOfSpindles.MinValue = 1;
            this.meNumberOfSpindles.Name = "meNumberOfSpindles";
            this.meNumberOfSpindles.NonAutoSizeHeight = 20;
            this.meNumberOfSpindles.Nullable = false;
            this.meNumberOfSpindles.PromptChar = ' ';
            this.meNumberOfSpindles.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
            this.uv.GetValidationSettings(this.meNumberOfSpindles).Condition = new Infragistics.Win.RangeCondition(1, 2, typeof(int));
            this.uv.GetValidationSettings(this.meNumberOfSpindles).DataType = typeof(int);
            this.uv.GetValidationSettings(this.meNumberOfSpindles).IsRequired = true;
            this.uv.GetValidationSettings(this.meNumberOfSpindles).RetainFocusOnError = true;
            this.uv.GetValidationSettings(this.meNumberOfSpindles).ValidationPropertyName = "EditAsValue";
            this.uv.GetValidationSettings(this.meNumberOfSpindles).ValidationTrigger = Infragistics.Win.Misc.ValidationTrigger.LostFocus;
            // 
            // meNumberOfTurrets
            // 
            this.meNumberOfTurrets.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.meNumberOfTurrets.InputMask = "nn";
            resources.ApplyResources(this.meNumberOfTurrets, "meNumberOfTurrets");
            this.meNumberOfTurrets.MaxValue = 2;
            this.meNumberOfTurrets.MinValue = 1;
            this.meNumberOfTurrets.Name = "meNumberOfTurrets";
            this.meNumberOfTurrets.NonAutoSizeHeight = 20;
            this.meNumberOfTurrets.Nullable = false;
            this.meNumberOfTurrets.PromptChar = ' ';
            this.meNumberOfTurrets.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
            this.uv.GetValidationSettings(this.meNumberOfTurrets).Condition = new Infragistics.Win.RangeCondition(0, 2, typeof(int));
            this.uv.GetValidationSettings(this.meNumberOfTurrets).DataType = typeof(int);
            this.uv.GetValidationSettings(this.meNumberOfTurrets).IsRequired = true;
            this.uv.GetValidationSettings(this.meNumberOfTurrets).RetainFocusOnError = true;
            this.uv.GetValidationSettings(this.meNumberOfTurrets).ValidationPropertyName = "EditAsValue";
            this.uv.GetValidationSettings(this.meNumberOfTurrets).ValidationTrigger = Infragistics.Win.Misc.ValidationTrigger.LostFocus;
            // 
            // osMillLathe
            // 
            appearance6.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.osMillLathe.Appearance = appearance6;
            this.osMillLathe.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            valueListItem1.DataValue = 0;
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = 1;
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            this.osMillLathe.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.osMillLathe.ItemSpacingVertical = 6;
            resources.ApplyResources(this.osMillLathe, "osMillLathe");
            this.osMillLathe.Name = "osMillLathe";
            this.osMillLathe.ValueChanged += new System.EventHandler(this.osMillLathe_ValueChanged);
            // 
            // utpMillingAxes
            // 
            this.utpMillingAxes.Controls.Add(this.ultraLabel29);
            this.utpMillingAxes.Controls.Add(this.gbMillToolSpindleSettings);
            this.utpMillingAxes.Controls.Add(this.btAxTableDown);
            this.utpMillingAxes.Controls.Add(this.btAxHeadDown);
            this.utpMillingAxes.Controls.Add(this.btAxTableUp);
            this.utpMillingAxes.Controls.Add(this.btAxHeadUp);
            this.utpMillingAxes.Controls.Add(this.ultraLabel10);
            this.utpMillingAxes.Controls.Add(this.lvMillAxesTable);
            this.utpMillingAxes.Controls.Add(this.lvMillAxesAvailable);
            this.utpMillingAxes.Controls.Add(this.lvMillAxesHead);
            resources.ApplyResources(this.utpMillingAxes, "utpMillingAxes");
            this.utpMillingAxes.Name = "utpMillingAxes";
            // 
            // ultraLabel29
            // 
            resources.ApplyResources(this.ultraLabel29, "ultraLabel29");
            this.ultraLabel29.Name = "ultraLabel29";
            // 
            // gbMillToolSpindleSettings
            // 
            this.gbMillToolSpindleSettings.Controls.Add(this.ultraLabel20);
            this.gbMillToolSpindleSettings.Controls.Add(this.meMillToolMaxRpm);
            this.gbMillToolSpindleSettings.Controls.Add(this.ultraLabel21);
            this.gbMillToolSpindleSettings.Controls.Add(this.cbMillToolRatioRpm);
            this.gbMillToolSpindleSettings.Controls.Add(this.ultraLabel22);
            this.gbMillToolSpindleSettings.Controls.Add(this.cbMillToolPosDir);
            resources.ApplyResources(this.gbMillToolSpindleSettings, "gbMillToolSpindleSettings");
            this.gbMillToolSpindleSettings.Name = "gbMillToolSpindleSettings";
            // 
            // ultraLabel20
            // 
            resources.ApplyResources(this.ultraLabel20, "ultraLabel20");
            this.ultraLabel20.Name = "ultraLabel20";
            // 
            // meMillToolMaxRpm
            // 
            this.meMillToolMaxRpm.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.meMillToolMaxRpm.InputMask = "nn";
            resources.ApplyResources(this.meMillToolMaxRpm, "meMillToolMaxRpm");
            this.meMillToolMaxRpm.MinValue = 10;
            this.meMillToolMaxRpm.Name = "meMillToolMaxRpm";
            this.meMillToolMaxRpm.NonAutoSizeHeight = 20;
            this.meMillToolMaxRpm.Nullable = false;
            this.meMillToolMaxRpm.PromptChar = ' ';
            this.meMillToolMaxRpm.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
            // 
            // ultraLabel21
            // 
            resources.ApplyResources(this.ultraLabel21, "ultraLabel21");
            this.ultraLabel21.Name = "ultraLabel21";
            // 
            // cbMillToolRatioRpm
            // 
            this.cbMillToolRatioRpm.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem3.DataValue = 1D;
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            valueListItem4.DataValue = -1D;
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem4.ForceApplyResources = "";
            this.cbMillToolRatioRpm.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
            resources.ApplyResources(this.cbMillToolRatioRpm, "cbMillToolRatioRpm");
            this.cbMillToolRatioRpm.Name = "cbMillToolRatioRpm";
            // 
            // ultraLabel22
            // 
            resources.ApplyResources(this.ultraLabel22, "ultraLabel22");
            this.ultraLabel22.Name = "ultraLabel22";
            // 
            // cbMillToolPosDir
            // 
            this.cbMillToolPosDir.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem5.DataValue = "M3";
            resources.ApplyResources(valueListItem5, "valueListItem5");
            valueListItem5.ForceApplyResources = "";
            valueListItem6.DataValue = "M4";
            resources.ApplyResources(valueListItem6, "valueListItem6");
            valueListItem6.ForceApplyResources = "";
            this.cbMillToolPosDir.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6});
            resources.ApplyResources(this.cbMillToolPosDir, "cbMillToolPosDir");
            this.cbMillToolPosDir.Name = "cbMillToolPosDir";
            // 
            // btAxTableDown
            // 
            appearance7.Image = global::ALDATO.Properties.Resources.ArrowDown16;
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxTableDown.Appearance = appearance7;
            resources.ApplyResources(this.btAxTableDown, "btAxTableDown");
            this.btAxTableDown.Name = "btAxTableDown";
            this.btAxTableDown.Click += new System.EventHandler(this.btAxTableDown_Click);
            // 
            // btAxHeadDown
            // 
            appearance8.Image = global::ALDATO.Properties.Resources.ArrowDown16;
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxHeadDown.Appearance = appearance8;
            resources.ApplyResources(this.btAxHeadDown, "btAxHeadDown");
            this.btAxHeadDown.Name = "btAxHeadDown";
            this.btAxHeadDown.Click += new System.EventHandler(this.btAxHeadDown_Click);
            // 
            // btAxTableUp
            // 
            appearance9.Image = global::ALDATO.Properties.Resources.ArrowUp16;
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance9.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxTableUp.Appearance = appearance9;
            resources.ApplyResources(this.btAxTableUp, "btAxTableUp");
            this.btAxTableUp.Name = "btAxTableUp";
            this.btAxTableUp.Click += new System.EventHandler(this.btAxTableUp_Click);
            // 
            // btAxHeadUp
            // 
            appearance10.Image = global::ALDATO.Properties.Resources.ArrowUp16;
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxHeadUp.Appearance = appearance10;
            resources.ApplyResources(this.btAxHeadUp, "btAxHeadUp");
            this.btAxHeadUp.Name = "btAxHeadUp";
            this.btAxHeadUp.Click += new System.EventHandler(this.btAxHeadUp_Click);
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // lvMillAxesTable
            // 
            this.lvMillAxesTable.AllowDrop = true;
            this.lvMillAxesTable.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesTable.ItemSettings.HideSelection = false;
            this.lvMillAxesTable.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvMillAxesTable, "lvMillAxesTable");
            this.lvMillAxesTable.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesTable.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesTable.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesTable.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesTable.MainColumn.Text = resources.GetString("resource.Text");
            this.lvMillAxesTable.Name = "lvMillAxesTable";
            this.lvMillAxesTable.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvMillAxesTable.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvMillAxesTable.ViewSettingsDetails.FullRowSelect = true;
            this.lvMillAxesTable.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvMillAxes_ItemDoubleClick);
            // 
            // lvMillAxesAvailable
            // 
            this.lvMillAxesAvailable.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesAvailable.ItemSettings.HideSelection = false;
            this.lvMillAxesAvailable.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvMillAxesAvailable, "lvMillAxesAvailable");
            this.lvMillAxesAvailable.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesAvailable.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesAvailable.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesAvailable.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesAvailable.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            this.lvMillAxesAvailable.MainColumn.Text = resources.GetString("resource.Text1");
            this.lvMillAxesAvailable.Name = "lvMillAxesAvailable";
            this.lvMillAxesAvailable.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvMillAxesAvailable.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvMillAxesAvailable.ViewSettingsDetails.FullRowSelect = true;
            // 
            // lvMillAxesHead
            // 
            this.lvMillAxesHead.AllowDrop = true;
            this.lvMillAxesHead.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesHead.ItemSettings.HideSelection = false;
            this.lvMillAxesHead.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvMillAxesHead, "lvMillAxesHead");
            this.lvMillAxesHead.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesHead.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesHead.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesHead.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvMillAxesHead.MainColumn.Text = resources.GetString("resource.Text2");
            this.lvMillAxesHead.Name = "lvMillAxesHead";
            this.lvMillAxesHead.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvMillAxesHead.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvMillAxesHead.ViewSettingsDetails.FullRowSelect = true;
            this.lvMillAxesHead.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvMillAxes_ItemDoubleClick);
            // 
            // utpTurret
            // 
            this.utpTurret.Controls.Add(this.gbBAxisToolSpindleSettings);
            this.utpTurret.Controls.Add(this.gbStations);
            this.utpTurret.Controls.Add(this.ultraLabel13);
            this.utpTurret.Controls.Add(this.btAxTurretDown);
            this.utpTurret.Controls.Add(this.btAxTurretUp);
            this.utpTurret.Controls.Add(this.lvTurretAxes);
            this.utpTurret.Controls.Add(this.lvTurretAxesAvailable);
            this.utpTurret.Controls.Add(this.cbTurretType);
            this.utpTurret.Controls.Add(this.uteTurretName);
            this.utpTurret.Controls.Add(this.ultraLabel12);
            this.utpTurret.Controls.Add(this.ultraLabel11);
            resources.ApplyResources(this.utpTurret, "utpTurret");
            this.utpTurret.Name = "utpTurret";
            // 
            // gbBAxisToolSpindleSettings
            // 
            this.gbBAxisToolSpindleSettings.Controls.Add(this.ultraLabel25);
            this.gbBAxisToolSpindleSettings.Controls.Add(this.meBAxisToolMaxRpm);
            this.gbBAxisToolSpindleSettings.Controls.Add(this.ultraLabel26);
            this.gbBAxisToolSpindleSettings.Controls.Add(this.cbBAxisToolRatioRpm);
            this.gbBAxisToolSpindleSettings.Controls.Add(this.ultraLabel27);
            this.gbBAxisToolSpindleSettings.Controls.Add(this.cbBAxisToolPosDir);
            resources.ApplyResources(this.gbBAxisToolSpindleSettings, "gbBAxisToolSpindleSettings");
            this.gbBAxisToolSpindleSettings.Name = "gbBAxisToolSpindleSettings";
            // 
            // ultraLabel25
            // 
            resources.ApplyResources(this.ultraLabel25, "ultraLabel25");
            this.ultraLabel25.Name = "ultraLabel25";
            // 
            // meBAxisToolMaxRpm
            // 
            this.meBAxisToolMaxRpm.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.meBAxisToolMaxRpm.InputMask = "nn";
            resources.ApplyResources(this.meBAxisToolMaxRpm, "meBAxisToolMaxRpm");
            this.meBAxisToolMaxRpm.MinValue = 10;
            this.meBAxisToolMaxRpm.Name = "meBAxisToolMaxRpm";
            this.meBAxisToolMaxRpm.NonAutoSizeHeight = 20;
            this.meBAxisToolMaxRpm.Nullable = false;
            this.meBAxisToolMaxRpm.PromptChar = ' ';
            this.meBAxisToolMaxRpm.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
            // 
            // ultraLabel26
            // 
            resources.ApplyResources(this.ultraLabel26, "ultraLabel26");
            this.ultraLabel26.Name = "ultraLabel26";
            // 
            // cbBAxisToolRatioRpm
            // 
            this.cbBAxisToolRatioRpm.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem7.DataValue = 1D;
            resources.ApplyResources(valueListItem7, "valueListItem7");
            valueListItem7.ForceApplyResources = "";
            valueListItem8.DataValue = -1D;
            resources.ApplyResources(valueListItem8, "valueListItem8");
            valueListItem8.ForceApplyResources = "";
            this.cbBAxisToolRatioRpm.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem7,
            valueListItem8});
            resources.ApplyResources(this.cbBAxisToolRatioRpm, "cbBAxisToolRatioRpm");
            this.cbBAxisToolRatioRpm.Name = "cbBAxisToolRatioRpm";
            // 
            // ultraLabel27
            // 
            resources.ApplyResources(this.ultraLabel27, "ultraLabel27");
            this.ultraLabel27.Name = "ultraLabel27";
            // 
            // cbBAxisToolPosDir
            // 
            this.cbBAxisToolPosDir.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem9.DataValue = "M3";
            resources.ApplyResources(valueListItem9, "valueListItem9");
            valueListItem9.ForceApplyResources = "";
            valueListItem10.DataValue = "M4";
            resources.ApplyResources(valueListItem10, "valueListItem10");
            valueListItem10.ForceApplyResources = "";
            this.cbBAxisToolPosDir.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem9,
            valueListItem10});
            resources.ApplyResources(this.cbBAxisToolPosDir, "cbBAxisToolPosDir");
            this.cbBAxisToolPosDir.Name = "cbBAxisToolPosDir";
            // 
            // gbStations
            // 
            this.gbStations.Controls.Add(this.nrTurretDiameter);
            this.gbStations.Controls.Add(this.nrNumberOfStations);
            this.gbStations.Controls.Add(this.ultraLabel32);
            this.gbStations.Controls.Add(this.ultraLabel14);
            this.gbStations.Controls.Add(this.ultraLabel15);
            this.gbStations.Controls.Add(this.ultraLabel16);
            this.gbStations.Controls.Add(this.cbHolderOrientation);
            this.gbStations.Controls.Add(this.cbNumberDirection);
            resources.ApplyResources(this.gbStations, "gbStations");
            this.gbStations.Name = "gbStations";
            // 
            // nrTurretDiameter
            // 
            this.nrTurretDiameter.FormatString = "";
            resources.ApplyResources(this.nrTurretDiameter, "nrTurretDiameter");
            this.nrTurretDiameter.MaskInput = "nnnn.n";
            this.nrTurretDiameter.Name = "nrTurretDiameter";
            this.nrTurretDiameter.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.nrTurretDiameter.PromptChar = ' ';
            // 
            // nrNumberOfStations
            // 
            resources.ApplyResources(this.nrNumberOfStations, "nrNumberOfStations");
            this.nrNumberOfStations.MaskInput = "nn";
            this.nrNumberOfStations.MinValue = 1;
            this.nrNumberOfStations.Name = "nrNumberOfStations";
            this.nrNumberOfStations.PromptChar = ' ';
            this.nrNumberOfStations.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            // 
            // ultraLabel32
            // 
            resources.ApplyResources(this.ultraLabel32, "ultraLabel32");
            this.ultraLabel32.Name = "ultraLabel32";
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // ultraLabel15
            // 
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            // 
            // ultraLabel16
            // 
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
            // 
            // cbHolderOrientation
            // 
            this.cbHolderOrientation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem11.DataValue = ((int)(-1));
            resources.ApplyResources(valueListItem11, "valueListItem11");
            valueListItem11.ForceApplyResources = "";
            valueListItem12.DataValue = ((int)(1));
            resources.ApplyResources(valueListItem12, "valueListItem12");
            valueListItem12.ForceApplyResources = "";
            this.cbHolderOrientation.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem11,
            valueListItem12});
            resources.ApplyResources(this.cbHolderOrientation, "cbHolderOrientation");
            this.cbHolderOrientation.Name = "cbHolderOrientation";
            // 
            // cbNumberDirection
            // 
            this.cbNumberDirection.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem13.DataValue = ((int)(-1));
            resources.ApplyResources(valueListItem13, "valueListItem13");
            valueListItem13.ForceApplyResources = "";
            valueListItem14.DataValue = ((int)(1));
            resources.ApplyResources(valueListItem14, "valueListItem14");
            valueListItem14.ForceApplyResources = "";
            this.cbNumberDirection.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem13,
            valueListItem14});
            resources.ApplyResources(this.cbNumberDirection, "cbNumberDirection");
            this.cbNumberDirection.Name = "cbNumberDirection";
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // btAxTurretDown
            // 
            appearance11.Image = global::ALDATO.Properties.Resources.ArrowDown16;
            appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance11.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxTurretDown.Appearance = appearance11;
            resources.ApplyResources(this.btAxTurretDown, "btAxTurretDown");
            this.btAxTurretDown.Name = "btAxTurretDown";
            this.btAxTurretDown.Click += new System.EventHandler(this.btAxTurretDown_Click);
            // 
            // btAxTurretUp
            // 
            appearance12.Image = global::ALDATO.Properties.Resources.ArrowUp16;
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxTurretUp.Appearance = appearance12;
            resources.ApplyResources(this.btAxTurretUp, "btAxTurretUp");
            this.btAxTurretUp.Name = "btAxTurretUp";
            this.btAxTurretUp.Click += new System.EventHandler(this.btAxTurretUp_Click);
            // 
            // lvTurretAxes
            // 
            this.lvTurretAxes.AllowDrop = true;
            this.lvTurretAxes.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxes.ItemSettings.HideSelection = false;
            this.lvTurretAxes.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvTurretAxes, "lvTurretAxes");
            this.lvTurretAxes.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxes.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxes.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxes.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxes.MainColumn.Text = resources.GetString("resource.Text3");
            this.lvTurretAxes.Name = "lvTurretAxes";
            this.lvTurretAxes.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvTurretAxes.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvTurretAxes.ViewSettingsDetails.FullRowSelect = true;
            this.lvTurretAxes.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvTurretAxes_ItemDoubleClick);
            // 
            // lvTurretAxesAvailable
            // 
            this.lvTurretAxesAvailable.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxesAvailable.ItemSettings.HideSelection = false;
            this.lvTurretAxesAvailable.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvTurretAxesAvailable, "lvTurretAxesAvailable");
            this.lvTurretAxesAvailable.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxesAvailable.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxesAvailable.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxesAvailable.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvTurretAxesAvailable.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            this.lvTurretAxesAvailable.MainColumn.Text = resources.GetString("resource.Text4");
            this.lvTurretAxesAvailable.Name = "lvTurretAxesAvailable";
            this.lvTurretAxesAvailable.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvTurretAxesAvailable.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvTurretAxesAvailable.ViewSettingsDetails.FullRowSelect = true;
            this.lvTurretAxesAvailable.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvTurretAxesAvailable_ItemDoubleClick);
            // 
            // cbTurretType
            // 
            this.cbTurretType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem15.DataValue = 0;
            resources.ApplyResources(valueListItem15, "valueListItem15");
            valueListItem15.ForceApplyResources = "";
            valueListItem16.DataValue = 1;
            resources.ApplyResources(valueListItem16, "valueListItem16");
            valueListItem16.ForceApplyResources = "";
            this.cbTurretType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem15,
            valueListItem16});
            resources.ApplyResources(this.cbTurretType, "cbTurretType");
            this.cbTurretType.Name = "cbTurretType";
            this.cbTurretType.ValueChanged += new System.EventHandler(this.cbTurretType_ValueChanged);
            // 
            // uteTurretName
            // 
            resources.ApplyResources(this.uteTurretName, "uteTurretName");
            this.uteTurretName.Name = "uteTurretName";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // utpSpindle
            // 
            this.utpSpindle.Controls.Add(this.ultraGroupBox4);
            this.utpSpindle.Controls.Add(this.ultraLabel9);
            this.utpSpindle.Controls.Add(this.btAxSpindleDown);
            this.utpSpindle.Controls.Add(this.btAxSpindleUp);
            this.utpSpindle.Controls.Add(this.lvSpindleAxes);
            this.utpSpindle.Controls.Add(this.lvSpindleAxesAvailable);
            this.utpSpindle.Controls.Add(this.uteSpindleName);
            this.utpSpindle.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.utpSpindle, "utpSpindle");
            this.utpSpindle.Name = "utpSpindle";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.ultraLabel17);
            this.ultraGroupBox4.Controls.Add(this.meSpindleMaxRpm);
            this.ultraGroupBox4.Controls.Add(this.ultraLabel18);
            this.ultraGroupBox4.Controls.Add(this.cbSpindleRatioRpm);
            this.ultraGroupBox4.Controls.Add(this.ultraLabel19);
            this.ultraGroupBox4.Controls.Add(this.cbSpindlePosDir);
            resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            // 
            // ultraLabel17
            // 
            resources.ApplyResources(this.ultraLabel17, "ultraLabel17");
            this.ultraLabel17.Name = "ultraLabel17";
            // 
            // meSpindleMaxRpm
            // 
            this.meSpindleMaxRpm.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.meSpindleMaxRpm.InputMask = "nn";
            resources.ApplyResources(this.meSpindleMaxRpm, "meSpindleMaxRpm");
            this.meSpindleMaxRpm.MinValue = 10;
            this.meSpindleMaxRpm.Name = "meSpindleMaxRpm";
            this.meSpindleMaxRpm.NonAutoSizeHeight = 20;
            this.meSpindleMaxRpm.Nullable = false;
            this.meSpindleMaxRpm.PromptChar = ' ';
            this.meSpindleMaxRpm.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
            // 
            // ultraLabel18
            // 
            resources.ApplyResources(this.ultraLabel18, "ultraLabel18");
            this.ultraLabel18.Name = "ultraLabel18";
            // 
            // cbSpindleRatioRpm
            // 
            this.cbSpindleRatioRpm.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem17.DataValue = 1D;
            resources.ApplyResources(valueListItem17, "valueListItem17");
            valueListItem17.ForceApplyResources = "";
            valueListItem18.DataValue = -1D;
            resources.ApplyResources(valueListItem18, "valueListItem18");
            valueListItem18.ForceApplyResources = "";
            this.cbSpindleRatioRpm.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem17,
            valueListItem18});
            resources.ApplyResources(this.cbSpindleRatioRpm, "cbSpindleRatioRpm");
            this.cbSpindleRatioRpm.Name = "cbSpindleRatioRpm";
            // 
            // ultraLabel19
            // 
            resources.ApplyResources(this.ultraLabel19, "ultraLabel19");
            this.ultraLabel19.Name = "ultraLabel19";
            // 
            // cbSpindlePosDir
            // 
            this.cbSpindlePosDir.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem187.DataValue = "M3";
            resources.ApplyResources(valueListItem187, "valueListItem187");
            valueListItem187.ForceApplyResources = "";
            valueListItem186.DataValue = "M4";
            resources.ApplyResources(valueListItem186, "valueListItem186");
            valueListItem186.ForceApplyResources = "";
            this.cbSpindlePosDir.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem187,
            valueListItem186});
            resources.ApplyResources(this.cbSpindlePosDir, "cbSpindlePosDir");
            this.cbSpindlePosDir.Name = "cbSpindlePosDir";
            // 
            // ultraLabel9
            // 
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // btAxSpindleDown
            // 
            appearance13.Image = global::ALDATO.Properties.Resources.ArrowDown16;
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxSpindleDown.Appearance = appearance13;
            resources.ApplyResources(this.btAxSpindleDown, "btAxSpindleDown");
            this.btAxSpindleDown.Name = "btAxSpindleDown";
            this.btAxSpindleDown.Click += new System.EventHandler(this.btAxSpindleDown_Click);
            // 
            // btAxSpindleUp
            // 
            appearance14.Image = global::ALDATO.Properties.Resources.ArrowUp16;
            appearance14.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance14.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxSpindleUp.Appearance = appearance14;
            resources.ApplyResources(this.btAxSpindleUp, "btAxSpindleUp");
            this.btAxSpindleUp.Name = "btAxSpindleUp";
            this.btAxSpindleUp.Click += new System.EventHandler(this.btAxSpindleUp_Click);
            // 
            // lvSpindleAxes
            // 
            this.lvSpindleAxes.AllowDrop = true;
            this.lvSpindleAxes.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxes.ItemSettings.HideSelection = false;
            this.lvSpindleAxes.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvSpindleAxes, "lvSpindleAxes");
            this.lvSpindleAxes.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxes.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxes.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxes.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxes.MainColumn.Text = resources.GetString("resource.Text5");
            this.lvSpindleAxes.Name = "lvSpindleAxes";
            this.lvSpindleAxes.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvSpindleAxes.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvSpindleAxes.ViewSettingsDetails.FullRowSelect = true;
            this.lvSpindleAxes.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvSpindleAxes_ItemDoubleClick);
            // 
            // lvSpindleAxesAvailable
            // 
            this.lvSpindleAxesAvailable.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxesAvailable.ItemSettings.HideSelection = false;
            this.lvSpindleAxesAvailable.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvSpindleAxesAvailable, "lvSpindleAxesAvailable");
            this.lvSpindleAxesAvailable.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxesAvailable.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxesAvailable.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxesAvailable.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvSpindleAxesAvailable.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            this.lvSpindleAxesAvailable.MainColumn.Text = resources.GetString("resource.Text6");
            this.lvSpindleAxesAvailable.Name = "lvSpindleAxesAvailable";
            this.lvSpindleAxesAvailable.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvSpindleAxesAvailable.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvSpindleAxesAvailable.ViewSettingsDetails.FullRowSelect = true;
            this.lvSpindleAxesAvailable.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvSpindleAxesAvailable_ItemDoubleClick);
            // 
            // uteSpindleName
            // 
            resources.ApplyResources(this.uteSpindleName, "uteSpindleName");
            this.uteSpindleName.Name = "uteSpindleName";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // utpTailstock
            // 
            this.utpTailstock.Controls.Add(this.ultraLabel23);
            this.utpTailstock.Controls.Add(this.btAxTailstockDown);
            this.utpTailstock.Controls.Add(this.btAxTailstockUp);
            this.utpTailstock.Controls.Add(this.lvTailstockAxes);
            this.utpTailstock.Controls.Add(this.lvTailstockAxesAvailable);
            this.utpTailstock.Controls.Add(this.ultraLabel24);
            resources.ApplyResources(this.utpTailstock, "utpTailstock");
            this.utpTailstock.Name = "utpTailstock";
            // 
            // ultraLabel23
            // 
            resources.ApplyResources(this.ultraLabel23, "ultraLabel23");
            this.ultraLabel23.Name = "ultraLabel23";
            // 
            // btAxTailstockDown
            // 
            appearance15.Image = global::ALDATO.Properties.Resources.ArrowDown16;
            appearance15.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance15.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxTailstockDown.Appearance = appearance15;
            resources.ApplyResources(this.btAxTailstockDown, "btAxTailstockDown");
            this.btAxTailstockDown.Name = "btAxTailstockDown";
            this.btAxTailstockDown.Click += new System.EventHandler(this.btAxTailstockDown_Click);
            // 
            // btAxTailstockUp
            // 
            appearance16.Image = global::ALDATO.Properties.Resources.ArrowUp16;
            appearance16.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance16.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxTailstockUp.Appearance = appearance16;
            resources.ApplyResources(this.btAxTailstockUp, "btAxTailstockUp");
            this.btAxTailstockUp.Name = "btAxTailstockUp";
            this.btAxTailstockUp.Click += new System.EventHandler(this.btAxTailstockUp_Click);
            // 
            // lvTailstockAxes
            // 
            this.lvTailstockAxes.AllowDrop = true;
            this.lvTailstockAxes.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxes.ItemSettings.HideSelection = false;
            this.lvTailstockAxes.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvTailstockAxes, "lvTailstockAxes");
            this.lvTailstockAxes.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxes.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxes.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxes.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxes.MainColumn.Text = resources.GetString("resource.Text7");
            this.lvTailstockAxes.Name = "lvTailstockAxes";
            this.lvTailstockAxes.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvTailstockAxes.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvTailstockAxes.ViewSettingsDetails.FullRowSelect = true;
            this.lvTailstockAxes.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvTailstockAxes_ItemDoubleClick);
            // 
            // lvTailstockAxesAvailable
            // 
            this.lvTailstockAxesAvailable.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxesAvailable.ItemSettings.HideSelection = false;
            this.lvTailstockAxesAvailable.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvTailstockAxesAvailable, "lvTailstockAxesAvailable");
            this.lvTailstockAxesAvailable.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxesAvailable.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxesAvailable.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxesAvailable.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvTailstockAxesAvailable.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            this.lvTailstockAxesAvailable.MainColumn.Text = resources.GetString("resource.Text8");
            this.lvTailstockAxesAvailable.Name = "lvTailstockAxesAvailable";
            this.lvTailstockAxesAvailable.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvTailstockAxesAvailable.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvTailstockAxesAvailable.ViewSettingsDetails.FullRowSelect = true;
            this.lvTailstockAxesAvailable.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvTailstockAxesAvailable_ItemDoubleClick);
            // 
            // ultraLabel24
            // 
            resources.ApplyResources(this.ultraLabel24, "ultraLabel24");
            this.ultraLabel24.Name = "ultraLabel24";
            // 
            // utpSteadyRest
            // 
            this.utpSteadyRest.Controls.Add(this.ultraLabel30);
            this.utpSteadyRest.Controls.Add(this.btAxSteadyRestDown);
            this.utpSteadyRest.Controls.Add(this.btAxSteadyRestUp);
            this.utpSteadyRest.Controls.Add(this.lvSteadyRestAxes);
            this.utpSteadyRest.Controls.Add(this.lvSteadyRestAxesAvailable);
            this.utpSteadyRest.Controls.Add(this.uteSteadyRestName);
            this.utpSteadyRest.Controls.Add(this.ultraLabel31);
            resources.ApplyResources(this.utpSteadyRest, "utpSteadyRest");
            this.utpSteadyRest.Name = "utpSteadyRest";
            // 
            // ultraLabel30
            // 
            resources.ApplyResources(this.ultraLabel30, "ultraLabel30");
            this.ultraLabel30.Name = "ultraLabel30";
            // 
            // btAxSteadyRestDown
            // 
            appearance17.Image = global::ALDATO.Properties.Resources.ArrowDown16;
            appearance17.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance17.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxSteadyRestDown.Appearance = appearance17;
            resources.ApplyResources(this.btAxSteadyRestDown, "btAxSteadyRestDown");
            this.btAxSteadyRestDown.Name = "btAxSteadyRestDown";
            // 
            // btAxSteadyRestUp
            // 
            appearance18.Image = global::ALDATO.Properties.Resources.ArrowUp16;
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btAxSteadyRestUp.Appearance = appearance18;
            resources.ApplyResources(this.btAxSteadyRestUp, "btAxSteadyRestUp");
            this.btAxSteadyRestUp.Name = "btAxSteadyRestUp";
            // 
            // lvSteadyRestAxes
            // 
            this.lvSteadyRestAxes.AllowDrop = true;
            this.lvSteadyRestAxes.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxes.ItemSettings.HideSelection = false;
            this.lvSteadyRestAxes.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvSteadyRestAxes, "lvSteadyRestAxes");
            this.lvSteadyRestAxes.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxes.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxes.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxes.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxes.MainColumn.Text = resources.GetString("resource.Text9");
            this.lvSteadyRestAxes.Name = "lvSteadyRestAxes";
            this.lvSteadyRestAxes.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvSteadyRestAxes.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvSteadyRestAxes.ViewSettingsDetails.FullRowSelect = true;
            // 
            // lvSteadyRestAxesAvailable
            // 
            this.lvSteadyRestAxesAvailable.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxesAvailable.ItemSettings.HideSelection = false;
            this.lvSteadyRestAxesAvailable.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
            resources.ApplyResources(this.lvSteadyRestAxesAvailable, "lvSteadyRestAxesAvailable");
            this.lvSteadyRestAxesAvailable.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxesAvailable.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxesAvailable.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxesAvailable.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.lvSteadyRestAxesAvailable.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            this.lvSteadyRestAxesAvailable.MainColumn.Text = resources.GetString("resource.Text10");
            this.lvSteadyRestAxesAvailable.Name = "lvSteadyRestAxesAvailable";
            this.lvSteadyRestAxesAvailable.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.lvSteadyRestAxesAvailable.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.lvSteadyRestAxesAvailable.ViewSettingsDetails.FullRowSelect = true;
            // 
            // uteSteadyRestName
            // 
            resources.ApplyResources(this.uteSteadyRestName, "uteSteadyRestName");
            this.uteSteadyRestName.Name = "uteSteadyRestName";
            // 
            // ultraLabel31
            // 
            resources.ApplyResources(this.ultraLabel31, "ultraLabel31");
            this.ultraLabel31.Name = "ultraLabel31";
            // 
            // utpAxes
            // 
            this.utpAxes.Controls.Add(this.axesGrid);
            resources.ApplyResources(this.utpAxes, "utpAxes");
            this.utpAxes.Name = "utpAxes";
            // 
            // axesGrid
            // 
            this.axesGrid.DataMember = "Axes";
            this.axesGrid.DataSource = this.md;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.axesGrid.DisplayLayout.Appearance = appearance19;
            this.axesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn51.Header.Editor = null;
            ultraGridColumn51.Header.VisiblePosition = 0;
            ultraGridColumn51.Hidden = true;
            ultraGridColumn51.Width = 55;
            ultraGridColumn52.Header.Editor = null;
            ultraGridColumn52.Header.VisiblePosition = 1;
            ultraGridColumn52.Hidden = true;
            ultraGridColumn52.Width = 49;
            ultraGridColumn53.Header.Editor = null;
            ultraGridColumn53.Header.VisiblePosition = 2;
            ultraGridColumn53.Width = 93;
            ultraGridColumn54.Header.Editor = null;
            ultraGridColumn54.Header.VisiblePosition = 3;
            ultraGridColumn54.Width = 102;
            ultraGridColumn55.Header.Editor = null;
            ultraGridColumn55.Header.VisiblePosition = 4;
            ultraGridColumn55.Width = 79;
            ultraGridColumn56.Header.Editor = null;
            ultraGridColumn56.Header.VisiblePosition = 5;
            ultraGridColumn56.Width = 82;
            ultraGridColumn57.Header.Editor = null;
            ultraGridColumn57.Header.VisiblePosition = 6;
            ultraGridColumn57.Width = 82;
            ultraGridColumn58.Header.Editor = null;
            ultraGridColumn58.Header.VisiblePosition = 7;
            ultraGridColumn58.Width = 101;
            ultraGridColumn59.Header.Editor = null;
            ultraGridColumn59.Header.VisiblePosition = 8;
            ultraGridColumn59.Width = 96;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59});
            this.axesGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.axesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            this.axesGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.axesGrid.DisplayLayout.GroupByBox.Hidden = true;
            this.axesGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.axesGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            appearance20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.axesGrid.DisplayLayout.Override.ActiveCellAppearance = appearance20;
            appearance21.BackColor = System.Drawing.SystemColors.Highlight;
            appearance21.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.axesGrid.DisplayLayout.Override.ActiveRowAppearance = appearance21;
            this.axesGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.axesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.axesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.axesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.axesGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.axesGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.axesGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            this.axesGrid.DisplayLayout.Override.CardAreaAppearance = appearance22;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.axesGrid.DisplayLayout.Override.CellAppearance = appearance23;
            this.axesGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.axesGrid.DisplayLayout.Override.CellPadding = 0;
            appearance1124.BackColor = System.Drawing.SystemColors.Control;
            appearance1124.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1124.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance1124.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance1124.BorderColor = System.Drawing.SystemColors.Window;
            this.axesGrid.DisplayLayout.Override.GroupByRowAppearance = appearance1124;
            this.axesGrid.DisplayLayout.Override.GroupByRowDescriptionMask = resources.GetString("axesGrid.DisplayLayout.Override.GroupByRowDescriptionMask");
            this.axesGrid.DisplayLayout.Override.GroupByRowExpansionStyle = Infragistics.Win.UltraWinGrid.GroupByRowExpansionStyle.AlwaysExpanded;
            this.axesGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance124.BackColor = System.Drawing.SystemColors.Window;
            appearance124.BorderColor = System.Drawing.Color.Silver;
            this.axesGrid.DisplayLayout.Override.RowAppearance = appearance124;
            this.axesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.axesGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.axesGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.axesGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance49.BackColor = System.Drawing.SystemColors.ControlLight;
            this.axesGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance49;
            this.axesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.axesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.axesGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.axesGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            resources.ApplyResources(this.axesGrid, "axesGrid");
            this.axesGrid.Name = "axesGrid";
            this.axesGrid.RowUpdateCancelAction = Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.RetainDataAndActivation;
            this.axesGrid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.axesGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.axesGrid_InitializeLayout);
            this.axesGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.axesGrid_InitializeRow);
            this.axesGrid.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.axesGrid_InitializeGroupByRow);
            this.axesGrid.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.axesGrid_BeforeRowUpdate);
            this.axesGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.axesGrid_CellChange);
            // 
            // md
            // 
            this.md.DataSetName = "MachineData";
            this.md.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // utpCustomSettings
            // 
            this.utpCustomSettings.Controls.Add(this.btSaveCS);
            this.utpCustomSettings.Controls.Add(this.btLoadCD);
            this.utpCustomSettings.Controls.Add(this.btResetCD);
            this.utpCustomSettings.Controls.Add(this.csGrid);
            this.utpCustomSettings.Controls.Add(this.pnNavigation);
            resources.ApplyResources(this.utpCustomSettings, "utpCustomSettings");
            this.utpCustomSettings.Name = "utpCustomSettings";
            // 
            // btSaveCS
            // 
            resources.ApplyResources(this.btSaveCS, "btSaveCS");
            appearance24.Image = global::ALDATO.Properties.Resources.FileExport16;
            appearance24.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance24.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btSaveCS.Appearance = appearance24;
            this.btSaveCS.Name = "btSaveCS";
            resources.ApplyResources(ultraToolTipInfo1, "resource.ToolTipText");
            this.ttm.SetUltraToolTip(this.btSaveCS, ultraToolTipInfo1);
            this.btSaveCS.Click += new System.EventHandler(this.btExportCD_Click);
            // 
            // btLoadCD
            // 
            resources.ApplyResources(this.btLoadCD, "btLoadCD");
            appearance25.Image = global::ALDATO.Properties.Resources.FileImport16;
            appearance25.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance25.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btLoadCD.Appearance = appearance25;
            this.btLoadCD.Name = "btLoadCD";
            resources.ApplyResources(ultraToolTipInfo2, "resource.ToolTipText1");
            this.ttm.SetUltraToolTip(this.btLoadCD, ultraToolTipInfo2);
            this.btLoadCD.Click += new System.EventHandler(this.btImportCD_Click);
            // 
            // btResetCD
            // 
            resources.ApplyResources(this.btResetCD, "btResetCD");
            appearance26.Image = global::ALDATO.Properties.Resources.Refresh16;
            appearance26.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance26.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btResetCD.Appearance = appearance26;
            this.btResetCD.Name = "btResetCD";
            resources.ApplyResources(ultraToolTipInfo3, "resource.ToolTipText2");
            this.ttm.SetUltraToolTip(this.btResetCD, ultraToolTipInfo3);
            this.btResetCD.Click += new System.EventHandler(this.btResetCD_Click);
            // 
            // csGrid
            // 
            resources.ApplyResources(this.csGrid, "csGrid");
            this.csGrid.DataMember = "Owners";
            this.csGrid.DataSource = this.md;
            appearance52.BackColor = System.Drawing.SystemColors.Window;
            appearance52.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.csGrid.DisplayLayout.Appearance = appearance52;
            this.csGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn90.Header.Editor = null;
            ultraGridColumn90.Header.VisiblePosition = 0;
            ultraGridColumn90.Hidden = true;
            ultraGridColumn90.Width = 198;
            ultraGridColumn91.Header.Editor = null;
            ultraGridColumn91.Header.VisiblePosition = 1;
            ultraGridColumn91.Width = 521;
            ultraGridColumn92.Header.Editor = null;
            ultraGridColumn92.Header.VisiblePosition = 2;
            ultraGridBand8.Columns.AddRange(new object[] {
            ultraGridColumn90,
            ultraGridColumn91,
            ultraGridColumn92});
            ultraGridColumn93.Header.Editor = null;
            ultraGridColumn93.Header.VisiblePosition = 0;
            ultraGridColumn93.Hidden = true;
            ultraGridColumn93.Width = 141;
            ultraGridColumn94.Header.Editor = null;
            ultraGridColumn94.Header.VisiblePosition = 1;
            ultraGridColumn94.Hidden = true;
            ultraGridColumn94.Width = 185;
            ultraGridColumn95.Header.Editor = null;
            ultraGridColumn95.Header.VisiblePosition = 2;
            ultraGridColumn95.Width = 502;
            ultraGridColumn96.Header.Editor = null;
            ultraGridColumn96.Header.VisiblePosition = 3;
            ultraGridBand9.Columns.AddRange(new object[] {
            ultraGridColumn93,
            ultraGridColumn94,
            ultraGridColumn95,
            ultraGridColumn96});
            ultraGridColumn97.Header.Editor = null;
            ultraGridColumn97.Header.VisiblePosition = 0;
            ultraGridColumn97.Hidden = true;
            ultraGridColumn97.Width = 24;
            ultraGridColumn98.Header.Editor = null;
            ultraGridColumn98.Header.VisiblePosition = 1;
            ultraGridColumn98.Hidden = true;
            ultraGridColumn98.Width = 38;
            ultraGridColumn99.Header.Editor = null;
            ultraGridColumn99.Header.VisiblePosition = 2;
            ultraGridColumn99.Width = 69;
            ultraGridColumn100.Header.Editor = null;
            ultraGridColumn100.Header.VisiblePosition = 3;
            ultraGridColumn100.Width = 58;
            ultraGridColumn101.Header.Editor = null;
            ultraGridColumn101.Header.VisiblePosition = 4;
            ultraGridColumn101.Width = 34;
            ultraGridColumn102.Header.Editor = null;
            ultraGridColumn102.Header.VisiblePosition = 5;
            ultraGridColumn102.Width = 47;
            ultraGridColumn103.Header.Editor = null;
            ultraGridColumn103.Header.VisiblePosition = 6;
            ultraGridColumn103.Width = 35;
            ultraGridColumn104.Header.Editor = null;
            ultraGridColumn104.Header.VisiblePosition = 7;
            ultraGridColumn104.Width = 60;
            ultraGridColumn105.Header.Editor = null;
            ultraGridColumn105.Header.VisiblePosition = 8;
            ultraGridColumn105.Width = 60;
            ultraGridColumn111.Header.Editor = null;
            ultraGridColumn111.Header.VisiblePosition = 9;
            ultraGridColumn111.Width = 60;
            ultraGridColumn112.Header.Editor = null;
            ultraGridColumn112.Header.VisiblePosition = 10;
            ultraGridColumn112.Width = 60;
            ultraGridColumn113.Header.Editor = null;
            ultraGridColumn113.Header.VisiblePosition = 11;
            ultraGridBand10.Columns.AddRange(new object[] {
            ultraGridColumn97,
            ultraGridColumn98,
            ultraGridColumn99,
            ultraGridColumn100,
            ultraGridColumn101,
            ultraGridColumn102,
            ultraGridColumn103,
            ultraGridColumn104,
            ultraGridColumn105,
            ultraGridColumn111,
            ultraGridColumn112,
            ultraGridColumn113});
            ultraGridColumn106.Header.Editor = null;
            ultraGridColumn106.Header.VisiblePosition = 0;
            ultraGridColumn106.Hidden = true;
            ultraGridColumn106.Width = 62;
            ultraGridColumn107.Header.Editor = null;
            ultraGridColumn107.Header.VisiblePosition = 1;
            ultraGridColumn107.Hidden = true;
            ultraGridColumn107.Width = 119;
            ultraGridColumn108.Header.Editor = null;
            ultraGridColumn108.Header.VisiblePosition = 2;
            ultraGridColumn108.Width = 158;
            ultraGridColumn109.Header.Editor = null;
            ultraGridColumn109.Header.VisiblePosition = 3;
            ultraGridColumn109.Width = 152;
            ultraGridColumn110.Header.Editor = null;
            ultraGridColumn110.Header.VisiblePosition = 4;
            ultraGridColumn110.Width = 154;
            ultraGridBand11.Columns.AddRange(new object[] {
            ultraGridColumn106,
            ultraGridColumn107,
            ultraGridColumn108,
            ultraGridColumn109,
            ultraGridColumn110});
            this.csGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand8);
            this.csGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand9);
            this.csGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand10);
            this.csGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand11);
            this.csGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            this.csGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            this.csGrid.DisplayLayout.GroupByBox.Appearance = appearance27;
            appearance36.ForeColor = System.Drawing.SystemColors.GrayText;
            this.csGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance36;
            this.csGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            this.csGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.csGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.csGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.csGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.csGrid.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.csGrid.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.csGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.csGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.csGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.csGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.csGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.csGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.csGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.csGrid.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.csGrid.DisplayLayout.Override.CellAppearance = appearance32;
            this.csGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.csGrid.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.csGrid.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            this.csGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            this.csGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance34.BackColor = System.Drawing.SystemColors.Window;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            this.csGrid.DisplayLayout.Override.RowAppearance = appearance34;
            this.csGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.csGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.csGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.csGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.csGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance35.BackColor = System.Drawing.SystemColors.ControlLight;
            this.csGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance35;
            this.csGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.csGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.csGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.csGrid.Name = "csGrid";
            this.csGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.csGrid_InitializeLayout);
            this.csGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.csGrid_InitializeRow);
            this.csGrid.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.csGrid_InitializeGroupByRow);
            // 
            // pnNavigation
            // 
            resources.ApplyResources(this.pnNavigation, "pnNavigation");
            // 
            // pnNavigation.ClientArea
            // 
            this.pnNavigation.ClientArea.Controls.Add(this.btFinish);
            this.pnNavigation.ClientArea.Controls.Add(this.btNext);
            this.pnNavigation.ClientArea.Controls.Add(this.btCancel);
            this.pnNavigation.ClientArea.Controls.Add(this.btBack);
            this.pnNavigation.Name = "pnNavigation";
            // 
            // btFinish
            // 
            resources.ApplyResources(this.btFinish, "btFinish");
            this.btFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btFinish.Name = "btFinish";
            this.btFinish.ShowFocusRect = false;
            // 
            // btNext
            // 
            resources.ApplyResources(this.btNext, "btNext");
            this.btNext.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btNext.Name = "btNext";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.ShowFocusRect = false;
            // 
            // btBack
            // 
            resources.ApplyResources(this.btBack, "btBack");
            this.btBack.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btBack.Name = "btBack";
            this.btBack.ShowFocusRect = false;
            // 
            // utpSummary
            // 
            this.utpSummary.Controls.Add(this.ultraGroupBox3);
            this.utpSummary.Controls.Add(this.ultraGroupBox2);
            this.utpSummary.Controls.Add(this.btSaveDataAs);
            this.utpSummary.Controls.Add(this.summaryRtf);
            resources.ApplyResources(this.utpSummary, "utpSummary");
            this.utpSummary.Name = "utpSummary";
            // 
            // ultraGroupBox3
            // 
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Controls.Add(this.ceExportSummary);
            this.ultraGroupBox3.Controls.Add(this.btSaveSummary);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            // 
            // ceExportSummary
            // 
            this.ceExportSummary.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ceExportSummary, "ceExportSummary");
            this.ceExportSummary.Name = "ceExportSummary";
            // 
            // btSaveSummary
            // 
            appearance37.Image = global::ALDATO.Properties.Resources.FileSaveAs16;
            this.btSaveSummary.Appearance = appearance37;
            resources.ApplyResources(this.btSaveSummary, "btSaveSummary");
            this.btSaveSummary.Name = "btSaveSummary";
            this.btSaveSummary.Click += new System.EventHandler(this.btSaveSummary_Click);
            // 
            // ultraGroupBox2
            // 
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Controls.Add(this.ceControllerFile);
            this.ultraGroupBox2.Controls.Add(this.ceMachineFile);
            this.ultraGroupBox2.Controls.Add(this.ceProjectFile);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            // 
            // ceControllerFile
            // 
            this.ceControllerFile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ceControllerFile, "ceControllerFile");
            this.ceControllerFile.Name = "ceControllerFile";
            // 
            // ceMachineFile
            // 
            this.ceMachineFile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.ceMachineFile.Checked = true;
            this.ceMachineFile.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ceMachineFile, "ceMachineFile");
            this.ceMachineFile.Name = "ceMachineFile";
            // 
            // ceProjectFile
            // 
            this.ceProjectFile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ceProjectFile, "ceProjectFile");
            this.ceProjectFile.Name = "ceProjectFile";
            // 
            // btSaveDataAs
            // 
            resources.ApplyResources(this.btSaveDataAs, "btSaveDataAs");
            appearance38.Image = global::ALDATO.Properties.Resources.FileSaveAs16;
            appearance38.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btSaveDataAs.Appearance = appearance38;
            this.btSaveDataAs.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.btSaveDataAs.Name = "btSaveDataAs";
            this.btSaveDataAs.Click += new System.EventHandler(this.btSaveDataAs_Click);
            // 
            // summaryRtf
            // 
            resources.ApplyResources(this.summaryRtf, "summaryRtf");
            this.summaryRtf.BackColor = System.Drawing.SystemColors.Window;
            this.summaryRtf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.summaryRtf.Name = "summaryRtf";
            this.summaryRtf.ReadOnly = true;
            // 
            // fm
            // 
            this.fm.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedTop;
            this.fm.FormStyleSettings.IsGlassSupported = true;
            this.fm.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2013;
            // 
            // _NewFromTemplate_UltraFormManager_Dock_Area_Top
            // 
            this._NewFromTemplate_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._NewFromTemplate_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Top.FormManager = this.fm;
            resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Top, "_NewFromTemplate_UltraFormManager_Dock_Area_Top");
            this._NewFromTemplate_UltraFormManager_Dock_Area_Top.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Top";
            // 
            // _NewFromTemplate_UltraFormManager_Dock_Area_Bottom
            // 
            this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.FormManager = this.fm;
            resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom, "_NewFromTemplate_UltraFormManager_Dock_Area_Bottom");
            this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Bottom";
            // 
            // _NewFromTemplate_UltraFormManager_Dock_Area_Left
            // 
            this._NewFromTemplate_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._NewFromTemplate_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Left.FormManager = this.fm;
            resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Left, "_NewFromTemplate_UltraFormManager_Dock_Area_Left");
            this._NewFromTemplate_UltraFormManager_Dock_Area_Left.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Left";
            // 
            // _NewFromTemplate_UltraFormManager_Dock_Area_Right
            // 
            this._NewFromTemplate_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._NewFromTemplate_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._NewFromTemplate_UltraFormManager_Dock_Area_Right.FormManager = this.fm;
            resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Right, "_NewFromTemplate_UltraFormManager_Dock_Area_Right");
            this._NewFromTemplate_UltraFormManager_Dock_Area_Right.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Right";
            // 
            // mainTabControl
            // 
            this.mainTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.mainTabControl.Controls.Add(this.tpcCommon);
            this.mainTabControl.Controls.Add(this.utpCommonSettings);
            this.mainTabControl.Controls.Add(this.utpMillingAxes);
            this.mainTabControl.Controls.Add(this.utpTurret);
            this.mainTabControl.Controls.Add(this.utpAxes);
            this.mainTabControl.Controls.Add(this.utpSummary);
            this.mainTabControl.Controls.Add(this.utpCustomSettings);
            this.mainTabControl.Controls.Add(this.utpSpindle);
            this.mainTabControl.Controls.Add(this.utpTailstock);
            this.mainTabControl.Controls.Add(this.utpSteadyRest);
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.pnNavigation});
            this.mainTabControl.SharedControlsPage = this.tpcCommon;
            this.mainTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2013;
            ultraTab1.Key = "CommonSettings";
            ultraTab1.TabPage = this.utpCommonSettings;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "MillingAxes";
            ultraTab2.TabPage = this.utpMillingAxes;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "Turret";
            ultraTab3.TabPage = this.utpTurret;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "Spindle";
            ultraTab4.TabPage = this.utpSpindle;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "Tailstock";
            ultraTab5.TabPage = this.utpTailstock;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = "SteadyRest";
            ultraTab6.TabPage = this.utpSteadyRest;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab7.Key = "Axes";
            ultraTab7.TabPage = this.utpAxes;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            ultraTab8.Key = "CustomSettings";
            ultraTab8.TabPage = this.utpCustomSettings;
            resources.ApplyResources(ultraTab8, "ultraTab8");
            ultraTab8.ForceApplyResources = "";
            ultraTab9.Key = "Summary";
            ultraTab9.TabPage = this.utpSummary;
            resources.ApplyResources(ultraTab9, "ultraTab9");
            ultraTab9.ForceApplyResources = "";
            this.mainTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9});
            this.mainTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2010;
            this.mainTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.mainTabControl_SelectedTabChanged);
            // 
            // tpcCommon
            // 
            this.tpcCommon.Controls.Add(this.pnNavigation);
            resources.ApplyResources(this.tpcCommon, "tpcCommon");
            this.tpcCommon.Name = "tpcCommon";
            // 
            // ttm
            // 
            this.ttm.ContainingControl = this;
            this.uv.Validating += new Infragistics.Win.Misc.ValidatingHandler(this.uv_Validating);
            // 
            // MachineWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MachineWizard";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MachineWizzard_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MachineWizzard_FormClosed);
            this.Load += new System.EventHandler(this.MachineWizzard_Load);
            this.utpCommonSettings.ResumeLayout(false);
            this.utpCommonSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teControllerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teProjectName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teProjectLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLatheProps)).EndInit();
            this.gbLatheProps.ResumeLayout(false);
            this.gbLatheProps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasPartCatcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBarFeeder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasTailstock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.osMillLathe)).EndInit();
            this.utpMillingAxes.ResumeLayout(false);
            this.utpMillingAxes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbMillToolSpindleSettings)).EndInit();
            this.gbMillToolSpindleSettings.ResumeLayout(false);
            this.gbMillToolSpindleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMillToolRatioRpm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMillToolPosDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvMillAxesTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvMillAxesAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvMillAxesHead)).EndInit();
            this.utpTurret.ResumeLayout(false);
            this.utpTurret.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBAxisToolSpindleSettings)).EndInit();
            this.gbBAxisToolSpindleSettings.ResumeLayout(false);
            this.gbBAxisToolSpindleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBAxisToolRatioRpm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBAxisToolPosDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbStations)).EndInit();
            this.gbStations.ResumeLayout(false);
            this.gbStations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrTurretDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrNumberOfStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHolderOrientation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNumberDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTurretAxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTurretAxesAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTurretType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteTurretName)).EndInit();
            this.utpSpindle.ResumeLayout(false);
            this.utpSpindle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSpindleRatioRpm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSpindlePosDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSpindleAxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSpindleAxesAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteSpindleName)).EndInit();
            this.utpTailstock.ResumeLayout(false);
            this.utpTailstock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvTailstockAxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTailstockAxesAvailable)).EndInit();
            this.utpSteadyRest.ResumeLayout(false);
            this.utpSteadyRest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvSteadyRestAxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSteadyRestAxesAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteSteadyRestName)).EndInit();
            this.utpAxes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.md)).EndInit();
            this.utpCustomSettings.ResumeLayout(false);
            this.utpCustomSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csGrid)).EndInit();
            this.pnNavigation.ClientArea.ResumeLayout(false);
            this.pnNavigation.ResumeLayout(false);
            this.utpSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceExportSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceControllerFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMachineFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceProjectFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.tpcCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraOptionSet osMillLathe;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraButton btLoadData;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teProjectLocation;
        private Infragistics.Win.Misc.UltraGroupBox gbLatheProps;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbHasPartCatcher;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbHasBarFeeder;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbHasTailstock;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit meNumberOfSteadyRests;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit meNumberOfSpindles;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit meNumberOfTurrets;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teControllerName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teMachineName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teProjectName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel29;
        private Infragistics.Win.Misc.UltraLabel ultraLabel28;
        private Infragistics.Win.UltraWinListView.UltraListView lvMillAxesHead;
        private Infragistics.Win.UltraWinListView.UltraListView lvMillAxesAvailable;
        private Infragistics.Win.UltraWinListView.UltraListView lvMillAxesTable;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraButton btAxHeadUp;
        private Infragistics.Win.Misc.UltraButton btAxTableUp;
        private Infragistics.Win.Misc.UltraButton btAxHeadDown;
        private Infragistics.Win.Misc.UltraButton btAxTableDown;
        private Infragistics.Win.Misc.UltraGroupBox gbMillToolSpindleSettings;
        private Infragistics.Win.Misc.UltraLabel ultraLabel20;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit meMillToolMaxRpm;
        private Infragistics.Win.Misc.UltraLabel ultraLabel21;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbMillToolRatioRpm;
        private Infragistics.Win.Misc.UltraLabel ultraLabel22;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbMillToolPosDir;
        private Infragistics.Win.Misc.UltraLabel ultraLabel25;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit meBAxisToolMaxRpm;
        private Infragistics.Win.Misc.UltraLabel ultraLabel26;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbBAxisToolRatioRpm;
        private Infragistics.Win.Misc.UltraLabel ultraLabel27;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbBAxisToolPosDir;
        private Infragistics.Win.Misc.UltraLabel ultraLabel17;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit meSpindleMaxRpm;
        private Infragistics.Win.Misc.UltraLabel ultraLabel18;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbSpindleRatioRpm;
        private Infragistics.Win.Misc.UltraLabel ultraLabel19;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbSpindlePosDir;
        private Infragistics.Win.Misc.UltraGroupBox gbStations;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor nrTurretDiameter;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor nrNumberOfStations;
        private Infragistics.Win.Misc.UltraLabel ultraLabel32;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbHolderOrientation;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbNumberDirection;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraButton btAxTurretDown;
        private Infragistics.Win.Misc.UltraButton btAxTurretUp;
        private Infragistics.Win.UltraWinListView.UltraListView lvTurretAxes;
        private Infragistics.Win.UltraWinListView.UltraListView lvTurretAxesAvailable;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbTurretType;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteTurretName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraButton btAxSpindleDown;
        private Infragistics.Win.Misc.UltraButton btAxSpindleUp;
        private Infragistics.Win.UltraWinListView.UltraListView lvSpindleAxes;
        private Infragistics.Win.UltraWinListView.UltraListView lvSpindleAxesAvailable;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteSpindleName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel23;
        private Infragistics.Win.Misc.UltraButton btAxTailstockDown;
        private Infragistics.Win.Misc.UltraButton btAxTailstockUp;
        private Infragistics.Win.UltraWinListView.UltraListView lvTailstockAxes;
        private Infragistics.Win.UltraWinListView.UltraListView lvTailstockAxesAvailable;
        private Infragistics.Win.Misc.UltraLabel ultraLabel24;
        private Infragistics.Win.Misc.UltraLabel ultraLabel30;
        private Infragistics.Win.Misc.UltraButton btAxSteadyRestDown;
        private Infragistics.Win.Misc.UltraButton btAxSteadyRestUp;
        private Infragistics.Win.UltraWinListView.UltraListView lvSteadyRestAxes;
        private Infragistics.Win.UltraWinListView.UltraListView lvSteadyRestAxesAvailable;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteSteadyRestName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel31;
        private Infragistics.Win.UltraWinGrid.UltraGrid csGrid;
        private Infragistics.Win.Misc.UltraButton btFinish;
        private Infragistics.Win.Misc.UltraButton btCancel;
        private Infragistics.Win.Misc.UltraButton btBack;
        private Infragistics.Win.Misc.UltraButton btNext;
        private Infragistics.Win.UltraWinGrid.UltraGrid axesGrid;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ceExportSummary;
        private Infragistics.Win.Misc.UltraButton btSaveSummary;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ceControllerFile;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ceMachineFile;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ceProjectFile;
        private Infragistics.Win.Misc.UltraButton btSaveDataAs;
        private System.Windows.Forms.RichTextBox summaryRtf;
        private Infragistics.Win.Misc.UltraButton btResetCD;
        private Infragistics.Win.Misc.UltraButton btSaveCS;
        private Infragistics.Win.Misc.UltraButton btLoadCD;
        private Infragistics.Win.Misc.UltraButton btLoadEMS;
        private Infragistics.Win.UltraWinForm.UltraFormManager fm;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl mainTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpCommonSettings;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tpcCommon;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpMillingAxes;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpTurret;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpSpindle;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpAxes;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpCustomSettings;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpSummary;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpTailstock;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpSteadyRest;
        private ALDATO.Dialogs.Helpers.MachineData md;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ttm;
        private Infragistics.Win.Misc.UltraValidator uv;
        private Infragistics.Win.Misc.UltraPanel pnNavigation;
    }
}
