namespace ALDATO.Dialogs
{
    partial class MultipleModify
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraPanel panel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucbType;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOk;
        private Infragistics.Win.Misc.UltraGroupBox ugbSelectProperty;
        private Infragistics.Win.Misc.UltraGroupBox ugbSelectType;
        private Aga.Controls.Tree.TreeViewAdv propertiesTree;
        private Infragistics.Win.Misc.UltraGroupBox ugb_Preview;
        private Aga.Controls.Tree.TreeViewAdv previewTree;
        private Aga.Controls.Tree.TreeColumn colPreviewIndex;
        private Aga.Controls.Tree.TreeColumn colPreviewOldValue;
        private Aga.Controls.Tree.TreeColumn colPreviewNewValue;
        private Aga.Controls.Tree.NodeControls.NodeIcon nc_Icon;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_Index;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_OldValueString;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_NewValueString;
        private Infragistics.Win.Misc.UltraPopupControlContainer pcc1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_PropertiesTreeName;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor uteProperty;
        private Infragistics.Win.Misc.UltraGroupBox ugbSpecifyValue;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl valueTypeTabs;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tpc0;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpc1_String;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox help1;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ttm;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteMask1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneIncrement1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneStart1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpc2_Int32;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneIncrement2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneStart2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private System.Windows.Forms.Button btApply;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneMaxDepth;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceMaxDepth;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneIncrementZ;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneIncrementY;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneStartZ;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneStartY;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneIncrementX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneStartX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nc_IsChecked;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceAll;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneDiffR;
        private Infragistics.Win.Misc.UltraLabel ulbDiffR;
        private Infragistics.Win.Misc.UltraLabel ulbDiffG;
        private Infragistics.Win.Misc.UltraLabel ulbDiffB;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneDiffB;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneDiffG;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceA;
        private Infragistics.Win.Misc.UltraLabel ulbAmbG;
        private Infragistics.Win.Misc.UltraLabel ulbAmbB;
        private Infragistics.Win.Misc.UltraLabel ulbAmbR;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneAmbB;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneAmbG;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneAmbR;
        private Infragistics.Win.Misc.UltraLabel ulbE;
        private Infragistics.Win.Misc.UltraLabel ulbEmR;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneEmR;
        private Infragistics.Win.Misc.UltraLabel ulbEmG;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneEmG;
        private Infragistics.Win.Misc.UltraLabel ulbEmB;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneEmB;
        private Infragistics.Win.Misc.UltraLabel ulbS;
        private Infragistics.Win.Misc.UltraLabel ulbSpecR;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneSpecR;
        private Infragistics.Win.Misc.UltraLabel ulbSpecG;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneSpecG;
        private Infragistics.Win.Misc.UltraLabel ulbSpecB;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneSpecB;
        private Infragistics.Win.Misc.UltraLabel ulbShininess;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneShininess;
        private Infragistics.Win.Misc.UltraLabel ulbTransparency;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneTransparency;
        private Infragistics.Win.Misc.UltraButton ubMaterialEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceD;
        private Infragistics.Win.Misc.UltraLabel ulbD;
        private Aga.Controls.Tree.NodeControls.NodeIcon nc_OldValueImg;
        private Aga.Controls.Tree.NodeControls.NodeIcon nc_NewValueImg;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor enumSelect;
        private Infragistics.Win.Misc.UltraLabel enumName;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet booleanValue;
        private Infragistics.Win.Misc.UltraLabel booleanName;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleModify));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.DropDownEditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("btnPopupTypes");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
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
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            this.panel = new Infragistics.Win.Misc.UltraPanel();
            this.ugbSelectType = new Infragistics.Win.Misc.UltraGroupBox();
            this.uneMaxDepth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uceMaxDepth = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucbType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ugbSelectProperty = new Infragistics.Win.Misc.UltraGroupBox();
            this.uteProperty = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.ugbSpecifyValue = new Infragistics.Win.Misc.UltraGroupBox();
            this.valueTypeTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpc0 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tpc1_String = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.help1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.uteMask1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uneIncrement1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneStart1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.tpc2_Int32 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.uneIncrement2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneStart2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.uneIncrementZ = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.uneIncrementY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneStartZ = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.uneStartY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.uneIncrementX = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.uneStartX = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.uceD = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ulbD = new Infragistics.Win.Misc.UltraLabel();
            this.ulbDiffR = new Infragistics.Win.Misc.UltraLabel();
            this.uneDiffR = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbDiffG = new Infragistics.Win.Misc.UltraLabel();
            this.uneDiffG = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbDiffB = new Infragistics.Win.Misc.UltraLabel();
            this.uneDiffB = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uceA = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ulbAmbR = new Infragistics.Win.Misc.UltraLabel();
            this.uneAmbR = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbAmbG = new Infragistics.Win.Misc.UltraLabel();
            this.uneAmbG = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbAmbB = new Infragistics.Win.Misc.UltraLabel();
            this.uneAmbB = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbE = new Infragistics.Win.Misc.UltraLabel();
            this.ulbEmR = new Infragistics.Win.Misc.UltraLabel();
            this.uneEmR = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbEmG = new Infragistics.Win.Misc.UltraLabel();
            this.uneEmG = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbEmB = new Infragistics.Win.Misc.UltraLabel();
            this.uneEmB = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbS = new Infragistics.Win.Misc.UltraLabel();
            this.ulbSpecR = new Infragistics.Win.Misc.UltraLabel();
            this.uneSpecR = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbSpecG = new Infragistics.Win.Misc.UltraLabel();
            this.uneSpecG = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbSpecB = new Infragistics.Win.Misc.UltraLabel();
            this.uneSpecB = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbShininess = new Infragistics.Win.Misc.UltraLabel();
            this.uneShininess = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulbTransparency = new Infragistics.Win.Misc.UltraLabel();
            this.uneTransparency = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ubMaterialEditor = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.enumSelect = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.enumName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.booleanValue = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.booleanName = new Infragistics.Win.Misc.UltraLabel();
            this.ugb_Preview = new Infragistics.Win.Misc.UltraGroupBox();
            this.propertiesTree = new Aga.Controls.Tree.TreeViewAdv();
            this.nc_PropertiesTreeName = new Aga.Controls.Tree.NodeControls.NodeTextBox();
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
            this.uceAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btApply = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.ttm = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.pcc1 = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.panel.ClientArea.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSelectType)).BeginInit();
            this.ugbSelectType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneMaxDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceMaxDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucbType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSelectProperty)).BeginInit();
            this.ugbSelectProperty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSpecifyValue)).BeginInit();
            this.ugbSpecifyValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueTypeTabs)).BeginInit();
            this.valueTypeTabs.SuspendLayout();
            this.tpc1_String.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteMask1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart1)).BeginInit();
            this.tpc2_Int32.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart2)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrementZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrementY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStartZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrementX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStartX)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiffR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiffG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiffB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAmbR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAmbG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAmbB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneEmR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneEmG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneEmB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneSpecR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneSpecG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneSpecB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneShininess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneTransparency)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumSelect)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugb_Preview)).BeginInit();
            this.ugb_Preview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.ClientArea.Controls.Add(this.ugbSelectType);
            this.panel.ClientArea.Controls.Add(this.ugbSelectProperty);
            this.panel.ClientArea.Controls.Add(this.ugbSpecifyValue);
            this.panel.ClientArea.Controls.Add(this.ugb_Preview);
            this.panel.ClientArea.Controls.Add(this.btApply);
            this.panel.ClientArea.Controls.Add(this.btOk);
            this.panel.ClientArea.Controls.Add(this.btCancel);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // ugbSelectType
            // 
            this.ugbSelectType.Controls.Add(this.uneMaxDepth);
            this.ugbSelectType.Controls.Add(this.uceMaxDepth);
            this.ugbSelectType.Controls.Add(this.ucbType);
            appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("appearance1.FontData.SizeInPoints")));
            appearance1.Image = global::ALDATO.Properties.Resources._1_16;
            this.ugbSelectType.HeaderAppearance = appearance1;
            resources.ApplyResources(this.ugbSelectType, "ugbSelectType");
            this.ugbSelectType.Name = "ugbSelectType";
            // 
            // uneMaxDepth
            // 
            this.uneMaxDepth.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.uneMaxDepth, "uneMaxDepth");
            this.uneMaxDepth.MaskInput = "nnn";
            this.uneMaxDepth.MinValue = 1;
            this.uneMaxDepth.Name = "uneMaxDepth";
            this.uneMaxDepth.Nullable = true;
            this.uneMaxDepth.PromptChar = ' ';
            this.uneMaxDepth.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneMaxDepth.Value = null;
            this.uneMaxDepth.ValueChanged += new System.EventHandler(this.uneMaxDepth_ValueChanged);
            // 
            // uceMaxDepth
            // 
            resources.ApplyResources(this.uceMaxDepth, "uceMaxDepth");
            this.uceMaxDepth.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.uceMaxDepth.Name = "uceMaxDepth";
            this.uceMaxDepth.CheckedChanged += new System.EventHandler(this.uceMaxDepth_CheckedChanged);
            // 
            // ucbType
            // 
            resources.ApplyResources(this.ucbType, "ucbType");
            this.ucbType.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.ucbType.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucbType.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.VerticalResize;
            this.ucbType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ucbType.Name = "ucbType";
            this.ucbType.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ucbType.ValueChanged += new System.EventHandler(this.ucbType_ValueChanged);
            // 
            // ugbSelectProperty
            // 
            this.ugbSelectProperty.Controls.Add(this.uteProperty);
            appearance2.FontData.SizeInPoints = ((float)(resources.GetObject("appearance2.FontData.SizeInPoints")));
            appearance2.Image = global::ALDATO.Properties.Resources._2_16;
            this.ugbSelectProperty.HeaderAppearance = appearance2;
            resources.ApplyResources(this.ugbSelectProperty, "ugbSelectProperty");
            this.ugbSelectProperty.Name = "ugbSelectProperty";
            // 
            // uteProperty
            // 
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010ScrollbarButton;
            editorButton1.Key = "btnPopupTypes";
            this.uteProperty.ButtonsRight.Add(editorButton1);
            this.uteProperty.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.uteProperty, "uteProperty");
            this.uteProperty.Name = "uteProperty";
            this.uteProperty.ReadOnly = true;
            this.uteProperty.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uteProperty.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.uteProperty_EditorButtonClick);
            this.uteProperty.Click += new System.EventHandler(this.uteProperty_Click);
            // 
            // ugbSpecifyValue
            // 
            resources.ApplyResources(this.ugbSpecifyValue, "ugbSpecifyValue");
            this.ugbSpecifyValue.Controls.Add(this.valueTypeTabs);
            appearance3.FontData.SizeInPoints = ((float)(resources.GetObject("appearance3.FontData.SizeInPoints")));
            appearance3.Image = global::ALDATO.Properties.Resources._3_16;
            this.ugbSpecifyValue.HeaderAppearance = appearance3;
            this.ugbSpecifyValue.Name = "ugbSpecifyValue";
            // 
            // valueTypeTabs
            // 
            this.valueTypeTabs.Controls.Add(this.tpc0);
            this.valueTypeTabs.Controls.Add(this.tpc1_String);
            this.valueTypeTabs.Controls.Add(this.tpc2_Int32);
            this.valueTypeTabs.Controls.Add(this.ultraTabPageControl1);
            this.valueTypeTabs.Controls.Add(this.ultraTabPageControl2);
            this.valueTypeTabs.Controls.Add(this.ultraTabPageControl3);
            this.valueTypeTabs.Controls.Add(this.ultraTabPageControl4);
            this.valueTypeTabs.Controls.Add(this.ultraTabPageControl5);
            resources.ApplyResources(this.valueTypeTabs, "valueTypeTabs");
            this.valueTypeTabs.Name = "valueTypeTabs";
            this.valueTypeTabs.SharedControlsPage = this.tpc0;
            this.valueTypeTabs.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "System.String";
            ultraTab2.TabPage = this.tpc1_String;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "System.Int32|System.Double";
            ultraTab3.TabPage = this.tpc2_Int32;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "BrateTor.SimNCApiBasics.SVector3|ALDATO.Design.MVector3";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "gdml.Nodes.V01_00.Material|gdml.Nodes.V01_00.CutMaterial";
            ultraTab5.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = "System.Enum";
            ultraTab6.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab7.Key = "System.Boolean";
            ultraTab7.TabPage = this.ultraTabPageControl5;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            this.valueTypeTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7});
            this.valueTypeTabs.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // tpc0
            // 
            resources.ApplyResources(this.tpc0, "tpc0");
            this.tpc0.Name = "tpc0";
            // 
            // tpc1_String
            // 
            this.tpc1_String.Controls.Add(this.help1);
            this.tpc1_String.Controls.Add(this.uteMask1);
            this.tpc1_String.Controls.Add(this.uneIncrement1);
            this.tpc1_String.Controls.Add(this.uneStart1);
            this.tpc1_String.Controls.Add(this.ultraLabel2);
            this.tpc1_String.Controls.Add(this.ultraLabel3);
            this.tpc1_String.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.tpc1_String, "tpc1_String");
            this.tpc1_String.Name = "tpc1_String";
            // 
            // help1
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.help1.Appearance = appearance4;
            resources.ApplyResources(this.help1, "help1");
            this.help1.BorderShadowColor = System.Drawing.Color.Empty;
            this.help1.Image = resources.GetObject("help1.Image");
            this.help1.Name = "help1";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.ttm.SetUltraToolTip(this.help1, ultraToolTipInfo1);
            // 
            // uteMask1
            // 
            this.uteMask1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uteMask1, "uteMask1");
            this.uteMask1.Name = "uteMask1";
            this.uteMask1.ValueChanged += new System.EventHandler(this.UpdateValue_1);
            // 
            // uneIncrement1
            // 
            this.uneIncrement1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneIncrement1, "uneIncrement1");
            this.uneIncrement1.MaskInput = "-nnnnnnnnn";
            this.uneIncrement1.Name = "uneIncrement1";
            this.uneIncrement1.PromptChar = ' ';
            this.uneIncrement1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneIncrement1.Value = 1;
            this.uneIncrement1.ValueChanged += new System.EventHandler(this.UpdateValue_1);
            // 
            // uneStart1
            // 
            this.uneStart1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneStart1, "uneStart1");
            this.uneStart1.MaskInput = "-nnnnnnnnn";
            this.uneStart1.Name = "uneStart1";
            this.uneStart1.Nullable = true;
            this.uneStart1.PromptChar = ' ';
            this.uneStart1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneStart1.Value = 1;
            this.uneStart1.ValueChanged += new System.EventHandler(this.UpdateValue_1);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // tpc2_Int32
            // 
            this.tpc2_Int32.Controls.Add(this.uneIncrement2);
            this.tpc2_Int32.Controls.Add(this.uneStart2);
            this.tpc2_Int32.Controls.Add(this.ultraLabel5);
            this.tpc2_Int32.Controls.Add(this.ultraLabel6);
            resources.ApplyResources(this.tpc2_Int32, "tpc2_Int32");
            this.tpc2_Int32.Name = "tpc2_Int32";
            // 
            // uneIncrement2
            // 
            this.uneIncrement2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneIncrement2, "uneIncrement2");
            this.uneIncrement2.MaskInput = "-nnnnnnnnn";
            this.uneIncrement2.Name = "uneIncrement2";
            this.uneIncrement2.PromptChar = ' ';
            this.uneIncrement2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneIncrement2.ValueChanged += new System.EventHandler(this.UpdateValue_2);
            // 
            // uneStart2
            // 
            this.uneStart2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneStart2, "uneStart2");
            this.uneStart2.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
            this.uneStart2.Name = "uneStart2";
            this.uneStart2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneStart2.PromptChar = ' ';
            this.uneStart2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneStart2.ValueChanged += new System.EventHandler(this.UpdateValue_2);
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraTabPageControl1
            // 
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel15);
            this.ultraTabPageControl2.Controls.Add(this.uneIncrementZ);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel12);
            this.ultraTabPageControl2.Controls.Add(this.uneIncrementY);
            this.ultraTabPageControl2.Controls.Add(this.uneStartZ);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel9);
            this.ultraTabPageControl2.Controls.Add(this.uneStartY);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel14);
            this.ultraTabPageControl2.Controls.Add(this.uneIncrementX);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel11);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel13);
            this.ultraTabPageControl2.Controls.Add(this.uneStartX);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel10);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel7);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel8);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ultraLabel15
            // 
            appearance5.FontData.SizeInPoints = ((float)(resources.GetObject("appearance5.FontData.SizeInPoints")));
            this.ultraLabel15.Appearance = appearance5;
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            // 
            // uneIncrementZ
            // 
            this.uneIncrementZ.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneIncrementZ, "uneIncrementZ");
            this.uneIncrementZ.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
            this.uneIncrementZ.Name = "uneIncrementZ";
            this.uneIncrementZ.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneIncrementZ.PromptChar = ' ';
            this.uneIncrementZ.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneIncrementZ.SpinIncrement = 1D;
            this.uneIncrementZ.ValueChanged += new System.EventHandler(this.UpdateValue_3);
            // 
            // ultraLabel12
            // 
            appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("appearance6.FontData.SizeInPoints")));
            this.ultraLabel12.Appearance = appearance6;
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // uneIncrementY
            // 
            this.uneIncrementY.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneIncrementY, "uneIncrementY");
            this.uneIncrementY.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
            this.uneIncrementY.Name = "uneIncrementY";
            this.uneIncrementY.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneIncrementY.PromptChar = ' ';
            this.uneIncrementY.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneIncrementY.SpinIncrement = 1D;
            this.uneIncrementY.ValueChanged += new System.EventHandler(this.UpdateValue_3);
            // 
            // uneStartZ
            // 
            this.uneStartZ.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneStartZ, "uneStartZ");
            this.uneStartZ.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
            this.uneStartZ.Name = "uneStartZ";
            this.uneStartZ.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneStartZ.PromptChar = ' ';
            this.uneStartZ.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneStartZ.SpinIncrement = 1D;
            this.uneStartZ.ValueChanged += new System.EventHandler(this.UpdateValue_3);
            // 
            // ultraLabel9
            // 
            appearance7.FontData.SizeInPoints = ((float)(resources.GetObject("appearance7.FontData.SizeInPoints")));
            this.ultraLabel9.Appearance = appearance7;
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // uneStartY
            // 
            this.uneStartY.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneStartY, "uneStartY");
            this.uneStartY.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
            this.uneStartY.Name = "uneStartY";
            this.uneStartY.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneStartY.PromptChar = ' ';
            this.uneStartY.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneStartY.SpinIncrement = 1D;
            this.uneStartY.ValueChanged += new System.EventHandler(this.UpdateValue_3);
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // uneIncrementX
            // 
            this.uneIncrementX.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneIncrementX, "uneIncrementX");
            this.uneIncrementX.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
            this.uneIncrementX.Name = "uneIncrementX";
            this.uneIncrementX.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneIncrementX.PromptChar = ' ';
            this.uneIncrementX.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneIncrementX.SpinIncrement = 1D;
            this.uneIncrementX.ValueChanged += new System.EventHandler(this.UpdateValue_3);
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // uneStartX
            // 
            this.uneStartX.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneStartX, "uneStartX");
            this.uneStartX.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
            this.uneStartX.Name = "uneStartX";
            this.uneStartX.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneStartX.PromptChar = ' ';
            this.uneStartX.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneStartX.SpinIncrement = 1D;
            this.uneStartX.ValueChanged += new System.EventHandler(this.UpdateValue_3);
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.uceD);
            this.ultraTabPageControl3.Controls.Add(this.ulbD);
            this.ultraTabPageControl3.Controls.Add(this.ulbDiffR);
            this.ultraTabPageControl3.Controls.Add(this.uneDiffR);
            this.ultraTabPageControl3.Controls.Add(this.ulbDiffG);
            this.ultraTabPageControl3.Controls.Add(this.uneDiffG);
            this.ultraTabPageControl3.Controls.Add(this.ulbDiffB);
            this.ultraTabPageControl3.Controls.Add(this.uneDiffB);
            this.ultraTabPageControl3.Controls.Add(this.uceA);
            this.ultraTabPageControl3.Controls.Add(this.ulbAmbR);
            this.ultraTabPageControl3.Controls.Add(this.uneAmbR);
            this.ultraTabPageControl3.Controls.Add(this.ulbAmbG);
            this.ultraTabPageControl3.Controls.Add(this.uneAmbG);
            this.ultraTabPageControl3.Controls.Add(this.ulbAmbB);
            this.ultraTabPageControl3.Controls.Add(this.uneAmbB);
            this.ultraTabPageControl3.Controls.Add(this.ulbE);
            this.ultraTabPageControl3.Controls.Add(this.ulbEmR);
            this.ultraTabPageControl3.Controls.Add(this.uneEmR);
            this.ultraTabPageControl3.Controls.Add(this.ulbEmG);
            this.ultraTabPageControl3.Controls.Add(this.uneEmG);
            this.ultraTabPageControl3.Controls.Add(this.ulbEmB);
            this.ultraTabPageControl3.Controls.Add(this.uneEmB);
            this.ultraTabPageControl3.Controls.Add(this.ulbS);
            this.ultraTabPageControl3.Controls.Add(this.ulbSpecR);
            this.ultraTabPageControl3.Controls.Add(this.uneSpecR);
            this.ultraTabPageControl3.Controls.Add(this.ulbSpecG);
            this.ultraTabPageControl3.Controls.Add(this.uneSpecG);
            this.ultraTabPageControl3.Controls.Add(this.ulbSpecB);
            this.ultraTabPageControl3.Controls.Add(this.uneSpecB);
            this.ultraTabPageControl3.Controls.Add(this.ulbShininess);
            this.ultraTabPageControl3.Controls.Add(this.uneShininess);
            this.ultraTabPageControl3.Controls.Add(this.ulbTransparency);
            this.ultraTabPageControl3.Controls.Add(this.uneTransparency);
            this.ultraTabPageControl3.Controls.Add(this.ubMaterialEditor);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // uceD
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.FontData.SizeInPoints = ((float)(resources.GetObject("appearance8.FontData.SizeInPoints")));
            this.uceD.Appearance = appearance8;
            this.uceD.BackColor = System.Drawing.Color.Transparent;
            this.uceD.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.uceD, "uceD");
            this.uceD.Name = "uceD";
            this.uceD.CheckedChanged += new System.EventHandler(this.uceD_CheckedChanged);
            // 
            // ulbD
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.FontData.SizeInPoints = ((float)(resources.GetObject("appearance9.FontData.SizeInPoints")));
            this.ulbD.Appearance = appearance9;
            resources.ApplyResources(this.ulbD, "ulbD");
            this.ulbD.Name = "ulbD";
            // 
            // ulbDiffR
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.ulbDiffR.Appearance = appearance10;
            resources.ApplyResources(this.ulbDiffR, "ulbDiffR");
            this.ulbDiffR.Name = "ulbDiffR";
            // 
            // uneDiffR
            // 
            this.uneDiffR.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneDiffR, "uneDiffR");
            this.uneDiffR.MaskInput = "nnn";
            this.uneDiffR.MaxValue = 255D;
            this.uneDiffR.MinValue = 0D;
            this.uneDiffR.Name = "uneDiffR";
            this.uneDiffR.PromptChar = ' ';
            this.uneDiffR.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneDiffR.SpinIncrement = 1D;
            this.uneDiffR.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbDiffG
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.ulbDiffG.Appearance = appearance11;
            resources.ApplyResources(this.ulbDiffG, "ulbDiffG");
            this.ulbDiffG.Name = "ulbDiffG";
            // 
            // uneDiffG
            // 
            this.uneDiffG.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneDiffG, "uneDiffG");
            this.uneDiffG.MaskInput = "nnn";
            this.uneDiffG.MaxValue = 255D;
            this.uneDiffG.MinValue = 0D;
            this.uneDiffG.Name = "uneDiffG";
            this.uneDiffG.PromptChar = ' ';
            this.uneDiffG.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneDiffG.SpinIncrement = 1D;
            this.uneDiffG.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbDiffB
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            this.ulbDiffB.Appearance = appearance12;
            resources.ApplyResources(this.ulbDiffB, "ulbDiffB");
            this.ulbDiffB.Name = "ulbDiffB";
            // 
            // uneDiffB
            // 
            this.uneDiffB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneDiffB, "uneDiffB");
            this.uneDiffB.MaskInput = "nnn";
            this.uneDiffB.MaxValue = 255D;
            this.uneDiffB.MinValue = 0D;
            this.uneDiffB.Name = "uneDiffB";
            this.uneDiffB.PromptChar = ' ';
            this.uneDiffB.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneDiffB.SpinIncrement = 1D;
            this.uneDiffB.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // uceA
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.FontData.SizeInPoints = ((float)(resources.GetObject("appearance13.FontData.SizeInPoints")));
            this.uceA.Appearance = appearance13;
            this.uceA.BackColor = System.Drawing.Color.Transparent;
            this.uceA.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.uceA, "uceA");
            this.uceA.Name = "uceA";
            this.uceA.CheckedChanged += new System.EventHandler(this.uceA_CheckedChanged);
            // 
            // ulbAmbR
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.ulbAmbR.Appearance = appearance14;
            resources.ApplyResources(this.ulbAmbR, "ulbAmbR");
            this.ulbAmbR.Name = "ulbAmbR";
            // 
            // uneAmbR
            // 
            this.uneAmbR.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneAmbR, "uneAmbR");
            this.uneAmbR.MaskInput = "nnn";
            this.uneAmbR.MaxValue = 255D;
            this.uneAmbR.MinValue = 0D;
            this.uneAmbR.Name = "uneAmbR";
            this.uneAmbR.PromptChar = ' ';
            this.uneAmbR.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneAmbR.SpinIncrement = 1D;
            this.uneAmbR.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbAmbG
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.ulbAmbG.Appearance = appearance15;
            resources.ApplyResources(this.ulbAmbG, "ulbAmbG");
            this.ulbAmbG.Name = "ulbAmbG";
            // 
            // uneAmbG
            // 
            this.uneAmbG.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneAmbG, "uneAmbG");
            this.uneAmbG.MaskInput = "nnn";
            this.uneAmbG.MaxValue = 255D;
            this.uneAmbG.MinValue = 0D;
            this.uneAmbG.Name = "uneAmbG";
            this.uneAmbG.PromptChar = ' ';
            this.uneAmbG.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneAmbG.SpinIncrement = 1D;
            this.uneAmbG.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbAmbB
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.ulbAmbB.Appearance = appearance16;
            resources.ApplyResources(this.ulbAmbB, "ulbAmbB");
            this.ulbAmbB.Name = "ulbAmbB";
            // 
            // uneAmbB
            // 
            this.uneAmbB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneAmbB, "uneAmbB");
            this.uneAmbB.MaskInput = "nnn";
            this.uneAmbB.MaxValue = 255D;
            this.uneAmbB.MinValue = 0D;
            this.uneAmbB.Name = "uneAmbB";
            this.uneAmbB.PromptChar = ' ';
            this.uneAmbB.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneAmbB.SpinIncrement = 1D;
            this.uneAmbB.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbE
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.FontData.SizeInPoints = ((float)(resources.GetObject("appearance17.FontData.SizeInPoints")));
            this.ulbE.Appearance = appearance17;
            resources.ApplyResources(this.ulbE, "ulbE");
            this.ulbE.Name = "ulbE";
            // 
            // ulbEmR
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            this.ulbEmR.Appearance = appearance18;
            resources.ApplyResources(this.ulbEmR, "ulbEmR");
            this.ulbEmR.Name = "ulbEmR";
            // 
            // uneEmR
            // 
            this.uneEmR.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneEmR, "uneEmR");
            this.uneEmR.MaskInput = "nnn";
            this.uneEmR.MaxValue = 255D;
            this.uneEmR.MinValue = 0D;
            this.uneEmR.Name = "uneEmR";
            this.uneEmR.PromptChar = ' ';
            this.uneEmR.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneEmR.SpinIncrement = 1D;
            this.uneEmR.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbEmG
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.ulbEmG.Appearance = appearance19;
            resources.ApplyResources(this.ulbEmG, "ulbEmG");
            this.ulbEmG.Name = "ulbEmG";
            // 
            // uneEmG
            // 
            this.uneEmG.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneEmG, "uneEmG");
            this.uneEmG.MaskInput = "nnn";
            this.uneEmG.MaxValue = 255D;
            this.uneEmG.MinValue = 0D;
            this.uneEmG.Name = "uneEmG";
            this.uneEmG.PromptChar = ' ';
            this.uneEmG.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneEmG.SpinIncrement = 1D;
            this.uneEmG.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbEmB
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            this.ulbEmB.Appearance = appearance20;
            resources.ApplyResources(this.ulbEmB, "ulbEmB");
            this.ulbEmB.Name = "ulbEmB";
            // 
            // uneEmB
            // 
            this.uneEmB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneEmB, "uneEmB");
            this.uneEmB.MaskInput = "nnn";
            this.uneEmB.MaxValue = 255D;
            this.uneEmB.MinValue = 0D;
            this.uneEmB.Name = "uneEmB";
            this.uneEmB.PromptChar = ' ';
            this.uneEmB.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneEmB.SpinIncrement = 1D;
            this.uneEmB.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbS
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.FontData.SizeInPoints = ((float)(resources.GetObject("appearance21.FontData.SizeInPoints")));
            this.ulbS.Appearance = appearance21;
            resources.ApplyResources(this.ulbS, "ulbS");
            this.ulbS.Name = "ulbS";
            // 
            // ulbSpecR
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.ulbSpecR.Appearance = appearance22;
            resources.ApplyResources(this.ulbSpecR, "ulbSpecR");
            this.ulbSpecR.Name = "ulbSpecR";
            // 
            // uneSpecR
            // 
            this.uneSpecR.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneSpecR, "uneSpecR");
            this.uneSpecR.MaskInput = "nnn";
            this.uneSpecR.MaxValue = 255D;
            this.uneSpecR.MinValue = 0D;
            this.uneSpecR.Name = "uneSpecR";
            this.uneSpecR.PromptChar = ' ';
            this.uneSpecR.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneSpecR.SpinIncrement = 1D;
            this.uneSpecR.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbSpecG
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.ulbSpecG.Appearance = appearance23;
            resources.ApplyResources(this.ulbSpecG, "ulbSpecG");
            this.ulbSpecG.Name = "ulbSpecG";
            // 
            // uneSpecG
            // 
            this.uneSpecG.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneSpecG, "uneSpecG");
            this.uneSpecG.MaskInput = "nnn";
            this.uneSpecG.MaxValue = 255D;
            this.uneSpecG.MinValue = 0D;
            this.uneSpecG.Name = "uneSpecG";
            this.uneSpecG.PromptChar = ' ';
            this.uneSpecG.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneSpecG.SpinIncrement = 1D;
            this.uneSpecG.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbSpecB
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.ulbSpecB.Appearance = appearance24;
            resources.ApplyResources(this.ulbSpecB, "ulbSpecB");
            this.ulbSpecB.Name = "ulbSpecB";
            // 
            // uneSpecB
            // 
            this.uneSpecB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneSpecB, "uneSpecB");
            this.uneSpecB.MaskInput = "nnn";
            this.uneSpecB.MaxValue = 255D;
            this.uneSpecB.MinValue = 0D;
            this.uneSpecB.Name = "uneSpecB";
            this.uneSpecB.PromptChar = ' ';
            this.uneSpecB.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneSpecB.SpinIncrement = 1D;
            this.uneSpecB.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbShininess
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            appearance25.FontData.SizeInPoints = ((float)(resources.GetObject("appearance25.FontData.SizeInPoints")));
            this.ulbShininess.Appearance = appearance25;
            resources.ApplyResources(this.ulbShininess, "ulbShininess");
            this.ulbShininess.Name = "ulbShininess";
            // 
            // uneShininess
            // 
            this.uneShininess.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneShininess, "uneShininess");
            this.uneShininess.MaskInput = "nnn.nn";
            this.uneShininess.MaxValue = 128;
            this.uneShininess.MinValue = 0D;
            this.uneShininess.Name = "uneShininess";
            this.uneShininess.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneShininess.PromptChar = ' ';
            this.uneShininess.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneShininess.SpinIncrement = 1D;
            this.uneShininess.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ulbTransparency
            // 
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.FontData.SizeInPoints = ((float)(resources.GetObject("appearance26.FontData.SizeInPoints")));
            this.ulbTransparency.Appearance = appearance26;
            resources.ApplyResources(this.ulbTransparency, "ulbTransparency");
            this.ulbTransparency.Name = "ulbTransparency";
            // 
            // uneTransparency
            // 
            this.uneTransparency.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            resources.ApplyResources(this.uneTransparency, "uneTransparency");
            this.uneTransparency.MaskInput = "nnn";
            this.uneTransparency.MaxValue = 255D;
            this.uneTransparency.MinValue = 0D;
            this.uneTransparency.Name = "uneTransparency";
            this.uneTransparency.PromptChar = ' ';
            this.uneTransparency.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneTransparency.SpinIncrement = 1D;
            this.uneTransparency.ValueChanged += new System.EventHandler(this.UpdateValue_4);
            // 
            // ubMaterialEditor
            // 
            this.ubMaterialEditor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            resources.ApplyResources(this.ubMaterialEditor, "ubMaterialEditor");
            this.ubMaterialEditor.Name = "ubMaterialEditor";
            this.ubMaterialEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ubMaterialEditor.Click += new System.EventHandler(this.ubMaterialEditor_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.enumSelect);
            this.ultraTabPageControl4.Controls.Add(this.enumName);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // enumSelect
            // 
            this.enumSelect.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.enumSelect.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.enumSelect.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.enumSelect.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.enumSelect, "enumSelect");
            this.enumSelect.Name = "enumSelect";
            this.enumSelect.ValueChanged += new System.EventHandler(this.UpdateValue_5);
            // 
            // enumName
            // 
            resources.ApplyResources(this.enumName, "enumName");
            this.enumName.Name = "enumName";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.booleanValue);
            this.ultraTabPageControl5.Controls.Add(this.booleanName);
            resources.ApplyResources(this.ultraTabPageControl5, "ultraTabPageControl5");
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // booleanValue
            // 
            this.booleanValue.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = false;
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = true;
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            this.booleanValue.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.booleanValue.ItemSpacingVertical = 6;
            resources.ApplyResources(this.booleanValue, "booleanValue");
            this.booleanValue.Name = "booleanValue";
            this.booleanValue.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.booleanValue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.booleanValue.ValueChanged += new System.EventHandler(this.UpdateValue_6);
            // 
            // booleanName
            // 
            resources.ApplyResources(this.booleanName, "booleanName");
            this.booleanName.Name = "booleanName";
            // 
            // ugb_Preview
            // 
            resources.ApplyResources(this.ugb_Preview, "ugb_Preview");
            this.ugb_Preview.Controls.Add(this.propertiesTree);
            this.ugb_Preview.Controls.Add(this.previewTree);
            this.ugb_Preview.Controls.Add(this.uceAll);
            appearance27.FontData.SizeInPoints = ((float)(resources.GetObject("appearance27.FontData.SizeInPoints")));
            this.ugb_Preview.HeaderAppearance = appearance27;
            this.ugb_Preview.Name = "ugb_Preview";
            // 
            // propertiesTree
            // 
            this.propertiesTree.BackColor = System.Drawing.SystemColors.Menu;
            this.propertiesTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.propertiesTree.DefaultToolTipProvider = null;
            this.propertiesTree.DragDropMarkColor = System.Drawing.Color.Black;
            this.propertiesTree.FirstVisibleRow = 0;
            this.propertiesTree.ForeColor = System.Drawing.SystemColors.MenuText;
            this.propertiesTree.FullRowSelect = true;
            this.propertiesTree.LineColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.propertiesTree, "propertiesTree");
            this.propertiesTree.Model = null;
            this.propertiesTree.Name = "propertiesTree";
            this.propertiesTree.NodeControls.Add(this.nc_PropertiesTreeName);
            this.propertiesTree.SelectedNode = null;
            this.propertiesTree.ShowLines = false;
            // 
            // nc_PropertiesTreeName
            // 
            this.nc_PropertiesTreeName.DataPropertyName = "Name";
            this.nc_PropertiesTreeName.EditEnabled = false;
            this.nc_PropertiesTreeName.IncrementalSearchEnabled = true;
            this.nc_PropertiesTreeName.LeftMargin = 3;
            this.nc_PropertiesTreeName.ParentColumn = null;
            // 
            // previewTree
            // 
            this.previewTree.BackColor = System.Drawing.SystemColors.Window;
            this.previewTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.previewTree.Columns.Add(this.colPreviewIndex);
            this.previewTree.Columns.Add(this.colPreviewOldValue);
            this.previewTree.Columns.Add(this.colPreviewNewValue);
            this.previewTree.DefaultToolTipProvider = null;
            resources.ApplyResources(this.previewTree, "previewTree");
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
            this.nc_OldValueImg.DataPropertyName = "OldValueImage";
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
            this.nc_NewValueImg.DataPropertyName = "NewValueImage";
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
            // uceAll
            // 
            resources.ApplyResources(this.uceAll, "uceAll");
            this.uceAll.Name = "uceAll";
            this.uceAll.CheckedChanged += new System.EventHandler(this.uceAll_CheckedChanged);
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btOk
            // 
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Name = "btOk";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2010;
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Top
            // 
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Top, "_ArchiveExplorer_UltraFormManager_Dock_Area_Top");
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Top";
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Bottom
            // 
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom, "_ArchiveExplorer_UltraFormManager_Dock_Area_Bottom");
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Bottom";
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Left
            // 
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Left, "_ArchiveExplorer_UltraFormManager_Dock_Area_Left");
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Left";
            // 
            // _ArchiveExplorer_UltraFormManager_Dock_Area_Right
            // 
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Right, "_ArchiveExplorer_UltraFormManager_Dock_Area_Right");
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
            // pcc1
            // 
            this.pcc1.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.VerticalResize;
            this.pcc1.PopupControl = this.propertiesTree;
            this.pcc1.Opening += new System.ComponentModel.CancelEventHandler(this.pcc1_Opening);
            this.pcc1.Opened += new System.EventHandler(this.pcc1_Opened);
            this.pcc1.Closed += new System.EventHandler(this.pcc1_Closed);
            // 
            // MultipleModify
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom);
            this.MinimizeBox = false;
            this.Name = "MultipleModify";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultipleModify_FormClosing);
            this.Load += new System.EventHandler(this.MultipleModify_Load);
            this.panel.ClientArea.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbSelectType)).EndInit();
            this.ugbSelectType.ResumeLayout(false);
            this.ugbSelectType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneMaxDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceMaxDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucbType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSelectProperty)).EndInit();
            this.ugbSelectProperty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbSpecifyValue)).EndInit();
            this.ugbSpecifyValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valueTypeTabs)).EndInit();
            this.valueTypeTabs.ResumeLayout(false);
            this.tpc1_String.ResumeLayout(false);
            this.tpc1_String.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteMask1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart1)).EndInit();
            this.tpc2_Int32.ResumeLayout(false);
            this.tpc2_Int32.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrement2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStart2)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrementZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrementY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStartZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneIncrementX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneStartX)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiffR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiffG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiffB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAmbR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAmbG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAmbB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneEmR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneEmG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneEmB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneSpecR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneSpecG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneSpecB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneShininess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneTransparency)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumSelect)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugb_Preview)).EndInit();
            this.ugb_Preview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uceAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
