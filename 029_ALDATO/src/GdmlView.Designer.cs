using System;
using System.Collections.Generic;
using BrateTor.SimNCMachineApi;
using Aga.Controls.Tree;
using gdml;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using IO=System.IO;
using ALDATO.MDI;
using ALDATO.Dialogs;
using System.Threading;
using BrateTor.OpenGL;
using System.Drawing;

namespace ALDATO
{
    public partial class GdmlView : ALDATO.MDI.MDIView, Aga.Controls.Tree.ITreeModelImplementation, Aga.Controls.Tree.ITreeModel, IGdmlView, IVirtualALDATOView, ALDATO.PluginDefs.ISelectItem
    {
        #region Designer
        /// <summary>
        /// Designer-generated layout; tools are defined once in the manager's Tools collection and
        /// placed on toolbars and menus by key, so renaming a key string breaks the link between an
        /// instance and its shared properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton calculatorButton1 = new Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton(15);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GdmlView));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Set to view in the front plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Resets to default viewing in the front plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Set to view in the right plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Set to view in the left plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo5 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Set to view in the top plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo6 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Set to view in the bottom plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo7 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Set to view in the back plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo8 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Set to view in the rear plane.", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar GdmlView_Toolbars_Dock_Area_Left_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("View2DToolbar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool File_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Edit_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool View2D_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Positioning");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Window_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Window_Tool");
            Infragistics.Win.UltraWinToolbars.UltraToolbar EditorToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("EditorToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Redo_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
            Infragistics.Win.UltraWinToolbars.UltraToolbar PositioningToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("View2D_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomAll_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomAll_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool OptimalView_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("OptimalView_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewZoomToFit_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomToFit");
            Infragistics.Win.UltraWinToolbars.StateButtonTool PerspectiveButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Perspective", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DisplayCoordSystemButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DisplayCoordSystemButtonTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DisplayPartsButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DisplayPartsButtonTool", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ViewToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ViewToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool VerifyMachineComponent_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyMachineComponent");
            Infragistics.Win.UltraWinToolbars.ButtonTool VerifyMachine_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyMachine");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ControlToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Positioning");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_CancelGridPositioning_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("CancelPositioning");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_ApplyGridPositioning_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyPositioning");
            Infragistics.Win.UltraWinToolbars.LabelTool ePlaneSpacer = new Infragistics.Win.UltraWinToolbars.LabelTool("ePlaneSpacer");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignDist_Grid_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AlignDist_Grid_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignDist_XYZ_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AlignDist_XYZ_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignDist_Reference_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AlignDist_Reference_Tool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ControlContainer_Tool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainer_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool rAnimButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("rAnimButtonTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignDist_Snapping_Tool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignDist_Snapping_Tool", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool File_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool Close_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveAs_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_SaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExportGdml_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Export");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Edit_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Redo_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool Delete_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool FileInfo_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileInfo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveAs_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_SaveAs");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ExportGdml_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Export");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Redo_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Delete_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Delete");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Close_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Close");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool View2D_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Positioning");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewZoomToFit_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomToFit");
            Infragistics.Win.UltraWinToolbars.StateButtonTool PerspectiveButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Perspective", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DisplayCoordSystemButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DisplayCoordSystemButtonTool", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool StandardView_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("StandardViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewReset_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewReset_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool CustomViews_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool SetPreview_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetPreview");
            Infragistics.Win.UltraWinToolbars.ButtonTool CustomViews_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool SetPreview_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetPreview");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewZoomToFit_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomToFit");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool PerspectiveButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Perspective", "");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewBottom_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Bottom");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewLeft_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Left");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewRight_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Right");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewFront_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Front");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewBack_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Back");
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewReset_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewReset_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomAll_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomAll_Tool");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewTop_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Top");
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool OptimalView_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OptimalView_Tool");
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool DisplayCoordSystemButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DisplayCoordSystemButtonTool", "");
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool StandardView_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("StandardViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewLeft_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Left");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewRight_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Right");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewFront_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Front");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewBack_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Back");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewTop_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Top");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewBottom_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Bottom");
            Infragistics.Win.UltraWinToolbars.ButtonTool FileInfo_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileInfo");
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Rename_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rename");
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool VerifyMachineComponent_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyMachineComponent");
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool VerifyMachine_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyMachine");
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_CancelGridPositioning_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CancelPositioning");
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_ApplyGridPositioning_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyPositioning");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_StartGridPositioning_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("StartPositioning");
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool ePlaneSpacer1 = new Infragistics.Win.UltraWinToolbars.LabelTool("ePlaneSpacer");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_StartAlign_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_StartAlign_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_StartXYZ_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_StartXYZ_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignDist_Grid_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AlignDist_Grid_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_StartAlign_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_StartAlign_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_ResetGrid_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_ResetGrid_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_ResetGrid_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_ResetGrid_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignDist_Grid_Distance_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AlignDist_Grid_Distance_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignDist_XYZ_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AlignDist_XYZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_StartXYZ_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_StartXYZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_SetXYZPosition_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_SetXYZPosition_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_SetXYZPosition_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_SetXYZPosition_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AlignDist_Reference_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AlignDist_Reference_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_StartReference_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_StartReference_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_SelectReferenceOrigin_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_SelectReferenceOrigin_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_StartReference_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_StartReference_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AlignDist_Grid_SelectReferenceOrigin_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AlignDist_Grid_SelectReferenceOrigin_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Window_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Window_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool VerifyMachine_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyMachine");
            Infragistics.Win.UltraWinToolbars.ButtonTool VerifyMachineComponent_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyMachineComponent");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneMove_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneMove_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneRotate_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneRotate_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneMoveAxis_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneMoveAxis_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveX_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveX_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveY_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveZ_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveZ_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneMovePlane_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneMovePlane_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveXY_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveXY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveYZ_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveYZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveZX_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveZX_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveReset_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveReset_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveX_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveX_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveY_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveZ_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveXY_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveXY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveYZ_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveYZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveZX_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveZX_Tool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ControlContainer_Tool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainer_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneMove_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneMove_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneMoveAxis_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneMoveAxis_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneMovePlane_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneMovePlane_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneMoveReset_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneMoveReset_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneRotate_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneRotate_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneRotateAxis_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneRotateAxis_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneRotatePlane_Tool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneRotatePlane_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateReset_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateReset_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneRotateAxis_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneRotateAxis_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateX_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateX_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateY_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateZ_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateZ_Tool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AxisPlaneRotatePlane_Tool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AxisPlaneRotatePlane_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateXY_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateXY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateYZ_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateYZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateZX_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateZX_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateReset_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateReset_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateX_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateX_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateY_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateZ_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateXY_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateXY_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateYZ_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateYZ_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AxisPlaneRotateZX_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AxisPlaneRotateZX_Tool");
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewFrontSet_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetFront");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ViewFrontReset_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetFront");
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool rAnimButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("rAnimButtonTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignDist_Snapping_Tool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignDist_Snapping_Tool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DisplayPartsButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DisplayPartsButtonTool", "");
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            this.fillPanel = new Infragistics.Win.Misc.UltraPanel();
            this.alignDistCalc = new Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown();
            this.standardViewPanel = new Infragistics.Win.Misc.UltraPanel();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btResetFront = new Infragistics.Win.Misc.UltraButton();
            this.btSetFront = new Infragistics.Win.Misc.UltraButton();
            this.btRight = new Infragistics.Win.Misc.UltraButton();
            this.btFront = new Infragistics.Win.Misc.UltraButton();
            this.btBack = new Infragistics.Win.Misc.UltraButton();
            this.btBottom = new Infragistics.Win.Misc.UltraButton();
            this.btLeft = new Infragistics.Win.Misc.UltraButton();
            this.btTop = new Infragistics.Win.Misc.UltraButton();
            this.customViewPanel = new Infragistics.Win.Misc.UltraPanel();
            this.tbAddCustomView = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._viewList = new Infragistics.Win.Misc.UltraPanel();
            this.gdmlPanel = new gdml.Gfx.GdmlPanel();
            this._GdmlView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.gdmlViewToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.Il32 = new System.Windows.Forms.ImageList(this.components);
            this.Il16 = new System.Windows.Forms.ImageList(this.components);
            this._GdmlView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GdmlView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GdmlView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.customViewsPopup = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.customViewLayoutManager = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.standardViewsPopup = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.ttm = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.mbm = new Infragistics.Win.UltraMessageBox.UltraMessageBoxManager(this.components);
            this.fillPanel.ClientArea.SuspendLayout();
            this.fillPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alignDistCalc)).BeginInit();
            this.standardViewPanel.ClientArea.SuspendLayout();
            this.standardViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.customViewPanel.ClientArea.SuspendLayout();
            this.customViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddCustomView)).BeginInit();
            this._viewList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdmlViewToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customViewLayoutManager)).BeginInit();
            this.SuspendLayout();
            // 
            // fillPanel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.fillPanel.Appearance = appearance1;
            this.fillPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            // 
            // fillPanel.ClientArea
            // 
            this.fillPanel.ClientArea.Controls.Add(this.alignDistCalc);
            this.fillPanel.ClientArea.Controls.Add(this.standardViewPanel);
            this.fillPanel.ClientArea.Controls.Add(this.customViewPanel);
            this.fillPanel.ClientArea.Controls.Add(this.gdmlPanel);
            resources.ApplyResources(this.fillPanel, "fillPanel");
            this.fillPanel.Name = "fillPanel";
            // 
            // alignDistCalc
            // 
            calculatorButton1.Key = "Clear";
            calculatorButton1.KeyCodeAlternateValue = 190;
            calculatorButton1.KeyCodeValue = 110;
            resources.ApplyResources(calculatorButton1, "calculatorButton1");
            this.alignDistCalc.Buttons.AddRange(new Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton[] {
            calculatorButton1});
            this.alignDistCalc.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaTaskbar;
            this.alignDistCalc.CalculatorDropDownStyle = Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorDropDownStyle.SimpleWithMemory;
            this.alignDistCalc.DigitGrouping = false;
            this.alignDistCalc.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.alignDistCalc.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            resources.ApplyResources(this.alignDistCalc, "alignDistCalc");
            this.alignDistCalc.Name = "alignDistCalc";
            this.alignDistCalc.ShowOverflowIndicator = true;
            // 
            // standardViewPanel
            // 
            this.standardViewPanel.ClientArea.Controls.Add(this.ultraGroupBox3);
            resources.ApplyResources(this.standardViewPanel, "standardViewPanel");
            this.standardViewPanel.Name = "standardViewPanel";
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Alpha;
            this.ultraGroupBox3.Controls.Add(this.ultraGroupBox1);
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraGroupBox1
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.ImageBackground = global::ALDATO.Properties.Resources.cross;
            this.ultraGroupBox1.Appearance = appearance3;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.ultraGroupBox1.Controls.Add(this.btResetFront);
            this.ultraGroupBox1.Controls.Add(this.btSetFront);
            this.ultraGroupBox1.Controls.Add(this.btRight);
            this.ultraGroupBox1.Controls.Add(this.btFront);
            this.ultraGroupBox1.Controls.Add(this.btBack);
            this.ultraGroupBox1.Controls.Add(this.btBottom);
            this.ultraGroupBox1.Controls.Add(this.btLeft);
            this.ultraGroupBox1.Controls.Add(this.btTop);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // btResetFront
            // 
            this.btResetFront.AcceptsFocus = false;
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.Image = global::ALDATO.Properties.Resources.VFrontReset16;
            this.btResetFront.Appearance = appearance4;
            resources.ApplyResources(this.btResetFront, "btResetFront");
            this.btResetFront.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btResetFront.Name = "btResetFront";
            this.btResetFront.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo1, "resource.ToolTipText");
            this.ttm.SetUltraToolTip(this.btResetFront, ultraToolTipInfo1);
            this.btResetFront.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btResetFront.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btResetFront.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // btSetFront
            // 
            this.btSetFront.AcceptsFocus = false;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.Image = global::ALDATO.Properties.Resources.VFrontSet16;
            this.btSetFront.Appearance = appearance5;
            resources.ApplyResources(this.btSetFront, "btSetFront");
            this.btSetFront.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btSetFront.Name = "btSetFront";
            this.btSetFront.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo2, "resource.ToolTipText1");
            this.ttm.SetUltraToolTip(this.btSetFront, ultraToolTipInfo2);
            this.btSetFront.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btSetFront.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btSetFront.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // btRight
            // 
            this.btRight.AcceptsFocus = false;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.Image = global::ALDATO.Properties.Resources.VRight16;
            this.btRight.Appearance = appearance6;
            resources.ApplyResources(this.btRight, "btRight");
            this.btRight.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btRight.Name = "btRight";
            this.btRight.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo3, "resource.ToolTipText2");
            this.ttm.SetUltraToolTip(this.btRight, ultraToolTipInfo3);
            this.btRight.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btRight.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btRight.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // btFront
            // 
            this.btFront.AcceptsFocus = false;
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.Image = global::ALDATO.Properties.Resources.VFront16;
            this.btFront.Appearance = appearance7;
            resources.ApplyResources(this.btFront, "btFront");
            this.btFront.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btFront.Name = "btFront";
            this.btFront.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo4, "resource.ToolTipText3");
            this.ttm.SetUltraToolTip(this.btFront, ultraToolTipInfo4);
            this.btFront.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btFront.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btFront.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // btBack
            // 
            this.btBack.AcceptsFocus = false;
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.Image = global::ALDATO.Properties.Resources.VBack16;
            this.btBack.Appearance = appearance8;
            resources.ApplyResources(this.btBack, "btBack");
            this.btBack.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btBack.Name = "btBack";
            this.btBack.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo5, "resource.ToolTipText4");
            this.ttm.SetUltraToolTip(this.btBack, ultraToolTipInfo5);
            this.btBack.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btBack.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btBack.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // btBottom
            // 
            this.btBottom.AcceptsFocus = false;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.Image = global::ALDATO.Properties.Resources.VBottom16;
            this.btBottom.Appearance = appearance9;
            resources.ApplyResources(this.btBottom, "btBottom");
            this.btBottom.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btBottom.Name = "btBottom";
            this.btBottom.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo6, "resource.ToolTipText5");
            this.ttm.SetUltraToolTip(this.btBottom, ultraToolTipInfo6);
            this.btBottom.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btBottom.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btBottom.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // btLeft
            // 
            this.btLeft.AcceptsFocus = false;
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.Image = global::ALDATO.Properties.Resources.VLeft16;
            this.btLeft.Appearance = appearance10;
            resources.ApplyResources(this.btLeft, "btLeft");
            this.btLeft.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btLeft.Name = "btLeft";
            this.btLeft.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo7, "resource.ToolTipText6");
            this.ttm.SetUltraToolTip(this.btLeft, ultraToolTipInfo7);
            this.btLeft.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btLeft.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btLeft.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // btTop
            // 
            this.btTop.AcceptsFocus = false;
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.Image = global::ALDATO.Properties.Resources.VTop16;
            this.btTop.Appearance = appearance11;
            resources.ApplyResources(this.btTop, "btTop");
            this.btTop.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btTop.Name = "btTop";
            this.btTop.TabStop = false;
            resources.ApplyResources(ultraToolTipInfo8, "resource.ToolTipText7");
            this.ttm.SetUltraToolTip(this.btTop, ultraToolTipInfo8);
            this.btTop.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btTop.Click += new System.EventHandler(this.StandardViewButton_Click);
            this.btTop.MouseEnter += new System.EventHandler(this.StandardViewButton_MouseEnter);
            // 
            // customViewPanel
            // 
            appearance12.BackColor = System.Drawing.SystemColors.Menu;
            appearance12.ForeColor = System.Drawing.SystemColors.MenuText;
            this.customViewPanel.Appearance = appearance12;
            // 
            // customViewPanel.ClientArea
            // 
            this.customViewPanel.ClientArea.Controls.Add(this.tbAddCustomView);
            this.customViewPanel.ClientArea.Controls.Add(this._viewList);
            resources.ApplyResources(this.customViewPanel, "customViewPanel");
            this.customViewPanel.Name = "customViewPanel";
            // 
            // tbAddCustomView
            // 
            resources.ApplyResources(this.tbAddCustomView, "tbAddCustomView");
            appearance13.Image = global::ALDATO.Properties.Resources.CameraAdd16;
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
            editorButton1.Appearance = appearance13;
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            editorButton1.Enabled = false;
            editorButton1.Width = 24;
            this.tbAddCustomView.ButtonsRight.Add(editorButton1);
            this.tbAddCustomView.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.tbAddCustomView.Name = "tbAddCustomView";
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.tbAddCustomView.NullTextAppearance = appearance14;
            this.tbAddCustomView.ValueChanged += new System.EventHandler(this.tbAddCustomView_ValueChanged);
            this.tbAddCustomView.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.tbAddCustomView_EditorButtonClick);
            this.tbAddCustomView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAddCustomView_KeyDown);
            // 
            // _viewList
            // 
            resources.ApplyResources(this._viewList, "_viewList");
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.ForeColor = System.Drawing.SystemColors.WindowText;
            this._viewList.Appearance = appearance15;
            this._viewList.AutoScroll = true;
            this._viewList.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._viewList.Name = "_viewList";
            // 
            // gdmlPanel
            // 
            this.gdmlPanel.BackColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(this.gdmlPanel, "gdmlPanel");
            this.gdmlPanel.HiddenShapes = null;
            this.gdmlPanel.KeysEnabled = true;
            this.gdmlPanel.MouseEnabled = true;
            this.gdmlPanel.MovePlane = null;
            this.gdmlPanel.Name = "gdmlPanel";
            this.gdmlPanel.OwnRenderTree = false;
            this.gdmlPanel.AxisMoved += new System.EventHandler<gdml.Gfx.AxisMovedEventArgs>(this.gdmlPanel_AxisMoved);
            this.gdmlPanel.CustomDrawBoundingBox += new System.EventHandler<gdml.Gfx.CustomDrawBoundingBoxEventArgs>(this.gdmlPanel_CustomDrawBoundingBox);
            this.gdmlPanel.CustomDraw += new System.EventHandler<gdml.Gfx.CustomDrawEventArgs>(this.gdmlPanel_CustomDraw);
            this.gdmlPanel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gdmlPanel_KeyDown);
            this.gdmlPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gdmlPanel_MouseDoubleClick);
            this.gdmlPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gdmlPanel_MouseDown);
            this.gdmlPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gdmlPanel_MouseMove);
            // 
            // _GdmlView_Toolbars_Dock_Area_Left
            // 
            this._GdmlView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GdmlView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._GdmlView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._GdmlView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Left, "_GdmlView_Toolbars_Dock_Area_Left");
            this._GdmlView_Toolbars_Dock_Area_Left.Name = "_GdmlView_Toolbars_Dock_Area_Left";
            this._GdmlView_Toolbars_Dock_Area_Left.ToolbarsManager = this.gdmlViewToolbarsManager;
            // 
            // gdmlViewToolbarsManager
            // 
            this.gdmlViewToolbarsManager.DesignerFlags = 1;
            this.gdmlViewToolbarsManager.DockWithinContainer = this;
            this.gdmlViewToolbarsManager.DockWithinContainerBaseType = typeof(ALDATO.MDI.MDIView);
            this.gdmlViewToolbarsManager.ImageListLarge = this.Il32;
            this.gdmlViewToolbarsManager.ImageListSmall = this.Il16;
            this.gdmlViewToolbarsManager.ShowFullMenusDelay = 500;
            this.gdmlViewToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            GdmlView_Toolbars_Dock_Area_Left_Toolbar.DockedColumn = 0;
            GdmlView_Toolbars_Dock_Area_Left_Toolbar.DockedRow = 0;
            GdmlView_Toolbars_Dock_Area_Left_Toolbar.IsMainMenuBar = true;
            GdmlView_Toolbars_Dock_Area_Left_Toolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            File_Tool,
            Edit_Tool,
            View2D_Tool,
            Window_Tool});
            resources.ApplyResources(GdmlView_Toolbars_Dock_Area_Left_Toolbar, "GdmlView_Toolbars_Dock_Area_Left_Toolbar");
            EditorToolbar.DockedColumn = 1;
            EditorToolbar.DockedRow = 1;
            Save_Tool.InstanceProps.IsFirstInGroup = true;
            Undo_Tool.InstanceProps.IsFirstInGroup = true;
            Cut_Tool.InstanceProps.IsFirstInGroup = true;
            EditorToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Save_Tool,
            Undo_Tool,
            Redo_Tool,
            Cut_Tool,
            Copy_Tool,
            Paste_Tool});
            resources.ApplyResources(EditorToolbar, "EditorToolbar");
            PositioningToolbar.DockedColumn = 0;
            PositioningToolbar.DockedRow = 1;
            PositioningToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ZoomAll_Tool,
            OptimalView_Tool,
            ViewZoomToFit_Tool,
            PerspectiveButtonTool,
            DisplayCoordSystemButtonTool,
            DisplayPartsButtonTool});
            resources.ApplyResources(PositioningToolbar, "PositioningToolbar");
            ViewToolbar.DockedColumn = 2;
            ViewToolbar.DockedRow = 1;
            ViewToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            VerifyMachineComponent_Tool,
            VerifyMachine_Tool});
            resources.ApplyResources(ViewToolbar, "ViewToolbar");
            ControlToolbar.DockedColumn = 0;
            ControlToolbar.DockedRow = 2;
            ControlToolbar.FloatingSize = new System.Drawing.Size(147, 110);
            ePlaneSpacer.InstanceProps.IsFirstInGroup = true;
            ePlaneSpacer.InstanceProps.Width = 13;
            AlignDist_XYZ_Tool.InstanceProps.IsFirstInGroup = true;
            ControlContainer_Tool.ControlName = "alignDistCalc";
            ControlContainer_Tool.InstanceProps.Width = 158;
            AxisPlaneTool.InstanceProps.IsFirstInGroup = true;
            rAnimButtonTool.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Glyph;
            AlignDist_Snapping_Tool.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Glyph;
            ControlToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AlignDist_Grid_CancelGridPositioning_Tool,
            AlignDist_Grid_ApplyGridPositioning_Tool,
            ePlaneSpacer,
            AlignDist_Grid_Tool,
            AlignDist_XYZ_Tool,
            AlignDist_Reference_Tool,
            ControlContainer_Tool,
            AxisPlaneTool,
            rAnimButtonTool,
            AlignDist_Snapping_Tool});
            ControlToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ControlToolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ControlToolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ControlToolbar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ControlToolbar.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ControlToolbar.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ControlToolbar, "ControlToolbar");
            ControlToolbar.Visible = false;
            this.gdmlViewToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            GdmlView_Toolbars_Dock_Area_Left_Toolbar,
            EditorToolbar,
            PositioningToolbar,
            ViewToolbar,
            ControlToolbar});
            this.gdmlViewToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(File_Tool1.SharedPropsInternal, "File_Tool.SharedPropsInternal");
            Save_Tool1.InstanceProps.IsFirstInGroup = true;
            File_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Close_Tool,
            Save_Tool1,
            SaveAs_Tool,
            ExportGdml_Tool});
            File_Tool1.ForceApplyResources = "";
            resources.ApplyResources(Edit_Tool1.SharedPropsInternal, "Edit_Tool.SharedPropsInternal");
            Edit_Tool1.SharedPropsInternal.MergeOrder = 10;
            FileInfo_Tool.InstanceProps.IsFirstInGroup = true;
            Edit_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Undo_Tool1,
            Redo_Tool1,
            Cut_Tool1,
            Copy_Tool1,
            Paste_Tool1,
            Delete_Tool,
            FileInfo_Tool});
            Edit_Tool1.ForceApplyResources = "";
            appearance16.Image = global::ALDATO.Properties.Resources.FileSave32;
            Save_Tool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance16;
            appearance17.Image = global::ALDATO.Properties.Resources.FileSave16;
            Save_Tool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(Save_Tool2.SharedPropsInternal, "Save_Tool.SharedPropsInternal");
            Save_Tool2.SharedPropsInternal.MergeOrder = 20;
            Save_Tool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            Save_Tool2.ForceApplyResources = "";
            appearance18.Image = global::ALDATO.Properties.Resources.FileSaveAs32;
            SaveAs_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance18;
            appearance19.Image = global::ALDATO.Properties.Resources.FileSaveAs16;
            SaveAs_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(SaveAs_Tool1.SharedPropsInternal, "SaveAs_Tool.SharedPropsInternal");
            SaveAs_Tool1.SharedPropsInternal.MergeOrder = 21;
            SaveAs_Tool1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            SaveAs_Tool1.ForceApplyResources = "";
            appearance20.Image = global::ALDATO.Properties.Resources.Export32;
            ExportGdml_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance20;
            appearance21.Image = global::ALDATO.Properties.Resources.Export16;
            ExportGdml_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(ExportGdml_Tool1.SharedPropsInternal, "ExportGdml_Tool.SharedPropsInternal");
            ExportGdml_Tool1.SharedPropsInternal.MergeOrder = 22;
            ExportGdml_Tool1.ForceApplyResources = "";
            appearance22.Image = global::ALDATO.Properties.Resources.Undo32;
            Undo_Tool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance22;
            appearance23.Image = global::ALDATO.Properties.Resources.Undo16;
            Undo_Tool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            resources.ApplyResources(Undo_Tool2.SharedPropsInternal, "Undo_Tool.SharedPropsInternal");
            Undo_Tool2.SharedPropsInternal.MergeOrder = 30;
            Undo_Tool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            Undo_Tool2.ForceApplyResources = "";
            appearance24.Image = global::ALDATO.Properties.Resources.Redo32;
            Redo_Tool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance24;
            appearance25.Image = global::ALDATO.Properties.Resources.Redo16;
            Redo_Tool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            resources.ApplyResources(Redo_Tool2.SharedPropsInternal, "Redo_Tool.SharedPropsInternal");
            Redo_Tool2.SharedPropsInternal.MergeOrder = 40;
            Redo_Tool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            Redo_Tool2.ForceApplyResources = "";
            appearance26.Image = global::ALDATO.Properties.Resources.Cut32;
            Cut_Tool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance26;
            appearance27.Image = global::ALDATO.Properties.Resources.Cut16;
            Cut_Tool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            resources.ApplyResources(Cut_Tool2.SharedPropsInternal, "Cut_Tool.SharedPropsInternal");
            Cut_Tool2.SharedPropsInternal.MergeOrder = 50;
            Cut_Tool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            Cut_Tool2.ForceApplyResources = "";
            appearance28.Image = global::ALDATO.Properties.Resources.Copy32;
            Copy_Tool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance28;
            appearance29.Image = global::ALDATO.Properties.Resources.Copy16;
            Copy_Tool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
            resources.ApplyResources(Copy_Tool2.SharedPropsInternal, "Copy_Tool.SharedPropsInternal");
            Copy_Tool2.SharedPropsInternal.MergeOrder = 60;
            Copy_Tool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            Copy_Tool2.ForceApplyResources = "";
            appearance30.Image = global::ALDATO.Properties.Resources.Paste32;
            Paste_Tool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance30;
            appearance31.Image = global::ALDATO.Properties.Resources.Paste16;
            Paste_Tool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            resources.ApplyResources(Paste_Tool2.SharedPropsInternal, "Paste_Tool.SharedPropsInternal");
            Paste_Tool2.SharedPropsInternal.MergeOrder = 70;
            Paste_Tool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            Paste_Tool2.ForceApplyResources = "";
            appearance32.Image = global::ALDATO.Properties.Resources.Delete32;
            Delete_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance32;
            appearance33.Image = global::ALDATO.Properties.Resources.Delete16;
            Delete_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
            resources.ApplyResources(Delete_Tool1.SharedPropsInternal, "Delete_Tool.SharedPropsInternal");
            Delete_Tool1.SharedPropsInternal.MergeOrder = 80;
            Delete_Tool1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.Del;
            Delete_Tool1.ForceApplyResources = "";
            appearance34.Image = global::ALDATO.Properties.Resources.FileClose32;
            Close_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance34;
            appearance35.Image = global::ALDATO.Properties.Resources.FileClose16;
            Close_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
            resources.ApplyResources(Close_Tool1.SharedPropsInternal, "Close_Tool.SharedPropsInternal");
            Close_Tool1.SharedPropsInternal.MergeOrder = 11;
            Close_Tool1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
            Close_Tool1.ForceApplyResources = "";
            resources.ApplyResources(View2D_Tool1.SharedPropsInternal, "View2D_Tool.SharedPropsInternal");
            View2D_Tool1.SharedPropsInternal.MergeOrder = 20;
            StandardView_Tool.InstanceProps.IsFirstInGroup = true;
            ViewReset_Tool.InstanceProps.IsFirstInGroup = true;
            View2D_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ViewZoomToFit_Tool1,
            PerspectiveButtonTool1,
            DisplayCoordSystemButtonTool1,
            StandardView_Tool,
            CustomViews_Tool,
            SetPreview_Tool,
            ViewReset_Tool});
            View2D_Tool1.ForceApplyResources = "";
            resources.ApplyResources(CustomViews_Tool1.SharedPropsInternal, "CustomViews_Tool.SharedPropsInternal");
            resources.ApplyResources(SetPreview_Tool1.SharedPropsInternal, "SetPreview_Tool.SharedPropsInternal");
            appearance36.Image = global::ALDATO.Properties.Resources.ZoomToFit32;
            ViewZoomToFit_Tool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance36;
            appearance37.Image = global::ALDATO.Properties.Resources.ZoomToFit16;
            ViewZoomToFit_Tool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
            resources.ApplyResources(ViewZoomToFit_Tool2.SharedPropsInternal, "ViewZoomToFit_Tool.SharedPropsInternal");
            ViewZoomToFit_Tool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            ViewZoomToFit_Tool2.ForceApplyResources = "";
            appearance38.Image = global::ALDATO.Properties.Resources.VPerspective32;
            PerspectiveButtonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance38;
            appearance39.Image = global::ALDATO.Properties.Resources.VPerspective16;
            PerspectiveButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance39;
            resources.ApplyResources(PerspectiveButtonTool2.SharedPropsInternal, "PerspectiveButtonTool.SharedPropsInternal");
            PerspectiveButtonTool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
            PerspectiveButtonTool2.ForceApplyResources = "";
            appearance40.Image = global::ALDATO.Properties.Resources.VBottom32;
            ViewBottom_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance40;
            appearance41.Image = global::ALDATO.Properties.Resources.VBottom16;
            ViewBottom_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance41;
            resources.ApplyResources(ViewBottom_Tool.SharedPropsInternal, "ViewBottom_Tool.SharedPropsInternal");
            ViewBottom_Tool.ForceApplyResources = "";
            appearance42.Image = global::ALDATO.Properties.Resources.VLeft32;
            ViewLeft_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance42;
            appearance43.Image = global::ALDATO.Properties.Resources.VLeft16;
            ViewLeft_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance43;
            resources.ApplyResources(ViewLeft_Tool.SharedPropsInternal, "ViewLeft_Tool.SharedPropsInternal");
            ViewLeft_Tool.ForceApplyResources = "";
            appearance44.Image = global::ALDATO.Properties.Resources.VRight32;
            ViewRight_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance44;
            appearance45.Image = global::ALDATO.Properties.Resources.VRight16;
            ViewRight_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance45;
            resources.ApplyResources(ViewRight_Tool.SharedPropsInternal, "ViewRight_Tool.SharedPropsInternal");
            ViewRight_Tool.ForceApplyResources = "";
            appearance46.Image = global::ALDATO.Properties.Resources.VFront32;
            ViewFront_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance46;
            appearance47.Image = global::ALDATO.Properties.Resources.VFront16;
            ViewFront_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance47;
            resources.ApplyResources(ViewFront_Tool.SharedPropsInternal, "ViewFront_Tool.SharedPropsInternal");
            ViewFront_Tool.ForceApplyResources = "";
            appearance48.Image = global::ALDATO.Properties.Resources.VBack32;
            ViewBack_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance48;
            appearance49.Image = global::ALDATO.Properties.Resources.VBack16;
            ViewBack_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance49;
            resources.ApplyResources(ViewBack_Tool.SharedPropsInternal, "ViewBack_Tool.SharedPropsInternal");
            ViewBack_Tool.ForceApplyResources = "";
            resources.ApplyResources(ViewReset_Tool1.SharedPropsInternal, "ViewReset_Tool.SharedPropsInternal");
            ViewReset_Tool1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
            ViewReset_Tool1.ForceApplyResources = "";
            appearance50.Image = 0;
            ZoomAll_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance50;
            appearance51.Image = 0;
            ZoomAll_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance51;
            resources.ApplyResources(ZoomAll_Tool1.SharedPropsInternal, "ZoomAll_Tool.SharedPropsInternal");
            ZoomAll_Tool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ZoomAll_Tool1.ForceApplyResources = "";
            appearance52.Image = global::ALDATO.Properties.Resources.VTop32;
            ViewTop_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance52;
            appearance53.Image = global::ALDATO.Properties.Resources.VTop16;
            ViewTop_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance53;
            resources.ApplyResources(ViewTop_Tool.SharedPropsInternal, "ViewTop_Tool.SharedPropsInternal");
            ViewTop_Tool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ViewTop_Tool.ForceApplyResources = "";
            appearance54.Image = global::ALDATO.Properties.Resources.StandardView32;
            OptimalView_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance54;
            appearance55.Image = global::ALDATO.Properties.Resources.StandardView16;
            OptimalView_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance55;
            resources.ApplyResources(OptimalView_Tool1.SharedPropsInternal, "OptimalView_Tool.SharedPropsInternal");
            OptimalView_Tool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            OptimalView_Tool1.ForceApplyResources = "";
            appearance56.Image = global::ALDATO.Properties.Resources.VPerspective32;
            DisplayCoordSystemButtonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance56;
            appearance57.Image = global::ALDATO.Properties.Resources.VPerspective16;
            DisplayCoordSystemButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance57;
            resources.ApplyResources(DisplayCoordSystemButtonTool2.SharedPropsInternal, "DisplayCoordSystemButtonTool.SharedPropsInternal");
            DisplayCoordSystemButtonTool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftO;
            DisplayCoordSystemButtonTool2.ForceApplyResources = "";
            resources.ApplyResources(StandardView_Tool1.SharedPropsInternal, "StandardView_Tool.SharedPropsInternal");
            StandardView_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ViewLeft_Tool1,
            ViewRight_Tool1,
            ViewFront_Tool1,
            ViewBack_Tool1,
            ViewTop_Tool1,
            ViewBottom_Tool1});
            StandardView_Tool1.ForceApplyResources = "";
            appearance58.Image = global::ALDATO.Properties.Resources.FileInfo32;
            FileInfo_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance58;
            appearance59.Image = global::ALDATO.Properties.Resources.FileInfo16;
            FileInfo_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance59;
            resources.ApplyResources(FileInfo_Tool1.SharedPropsInternal, "FileInfo_Tool.SharedPropsInternal");
            FileInfo_Tool1.SharedPropsInternal.MergeOrder = 90;
            FileInfo_Tool1.ForceApplyResources = "";
            appearance60.Image = global::ALDATO.Properties.Resources.Rename32;
            Rename_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance60;
            appearance61.Image = global::ALDATO.Properties.Resources.Rename16;
            Rename_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance61;
            resources.ApplyResources(Rename_Tool.SharedPropsInternal, "Rename_Tool.SharedPropsInternal");
            Rename_Tool.ForceApplyResources = "";
            appearance62.Image = global::ALDATO.Properties.Resources.VerifyMachineComponent32;
            VerifyMachineComponent_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance62;
            appearance63.Image = global::ALDATO.Properties.Resources.VerifyMachineComponent16;
            VerifyMachineComponent_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance63;
            resources.ApplyResources(VerifyMachineComponent_Tool1.SharedPropsInternal, "VerifyMachineComponent_Tool.SharedPropsInternal");
            VerifyMachineComponent_Tool1.SharedPropsInternal.MergeOrder = 11;
            VerifyMachineComponent_Tool1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftV;
            VerifyMachineComponent_Tool1.ForceApplyResources = "";
            appearance64.Image = global::ALDATO.Properties.Resources.VerifyMachine32;
            VerifyMachine_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance64;
            appearance65.Image = global::ALDATO.Properties.Resources.VerifyMachine16;
            VerifyMachine_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance65;
            resources.ApplyResources(VerifyMachine_Tool1.SharedPropsInternal, "VerifyMachine_Tool.SharedPropsInternal");
            VerifyMachine_Tool1.SharedPropsInternal.MergeOrder = 10;
            VerifyMachine_Tool1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftV;
            VerifyMachine_Tool1.ForceApplyResources = "";
            appearance66.Image = global::ALDATO.Properties.Resources.MN_CancelPositioning32;
            AlignDist_Grid_CancelGridPositioning_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance66;
            appearance67.Image = global::ALDATO.Properties.Resources.MN_CancelPositioning16;
            AlignDist_Grid_CancelGridPositioning_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance67;
            resources.ApplyResources(AlignDist_Grid_CancelGridPositioning_Tool1.SharedPropsInternal, "AlignDist_Grid_CancelGridPositioning_Tool.SharedPropsInternal");
            AlignDist_Grid_CancelGridPositioning_Tool1.ForceApplyResources = "";
            appearance68.Image = global::ALDATO.Properties.Resources.MN_ApplyPositioning32;
            AlignDist_Grid_ApplyGridPositioning_Tool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance68;
            appearance69.Image = global::ALDATO.Properties.Resources.MN_ApplyPositioning16;
            AlignDist_Grid_ApplyGridPositioning_Tool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance69;
            resources.ApplyResources(AlignDist_Grid_ApplyGridPositioning_Tool1.SharedPropsInternal, "AlignDist_Grid_ApplyGridPositioning_Tool.SharedPropsInternal");
            AlignDist_Grid_ApplyGridPositioning_Tool1.ForceApplyResources = "";
            appearance70.Image = global::ALDATO.Properties.Resources.MN_StartPositioning32;
            AlignDist_Grid_StartGridPositioning_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance70;
            appearance71.Image = global::ALDATO.Properties.Resources.MN_StartPositioning16;
            AlignDist_Grid_StartGridPositioning_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance71;
            resources.ApplyResources(AlignDist_Grid_StartGridPositioning_Tool.SharedPropsInternal, "AlignDist_Grid_StartGridPositioning_Tool.SharedPropsInternal");
            AlignDist_Grid_StartGridPositioning_Tool.ForceApplyResources = "";
            ePlaneSpacer1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            resources.ApplyResources(AlignDist_Grid_StartAlign_Tool.SharedPropsInternal, "AlignDist_Grid_StartAlign_Tool.SharedPropsInternal");
            AlignDist_Grid_StartAlign_Tool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            AlignDist_Grid_StartAlign_Tool.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Grid_StartXYZ_Tool.SharedPropsInternal, "AlignDist_Grid_StartXYZ_Tool.SharedPropsInternal");
            AlignDist_Grid_StartXYZ_Tool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            AlignDist_Grid_StartXYZ_Tool.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Grid_Tool1.SharedPropsInternal, "AlignDist_Grid_Tool.SharedPropsInternal");
            AlignDist_Grid_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AlignDist_Grid_StartAlign_Tool1,
            AlignDist_Grid_ResetGrid_Tool});
            AlignDist_Grid_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Grid_ResetGrid_Tool1.SharedPropsInternal, "AlignDist_Grid_ResetGrid_Tool.SharedPropsInternal");
            AlignDist_Grid_ResetGrid_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Grid_Distance_Tool.SharedPropsInternal, "AlignDist_Grid_Distance_Tool.SharedPropsInternal");
            AlignDist_Grid_Distance_Tool.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_XYZ_Tool1.SharedPropsInternal, "AlignDist_XYZ_Tool.SharedPropsInternal");
            AlignDist_XYZ_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AlignDist_Grid_StartXYZ_Tool1,
            AlignDist_Grid_SetXYZPosition_Tool});
            AlignDist_XYZ_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Grid_SetXYZPosition_Tool1.SharedPropsInternal, "AlignDist_Grid_SetXYZPosition_Tool.SharedPropsInternal");
            AlignDist_Grid_SetXYZPosition_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Reference_Tool1.SharedPropsInternal, "AlignDist_Reference_Tool.SharedPropsInternal");
            AlignDist_Reference_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AlignDist_Grid_StartReference_Tool,
            AlignDist_Grid_SelectReferenceOrigin_Tool});
            AlignDist_Reference_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Grid_StartReference_Tool1.SharedPropsInternal, "AlignDist_Grid_StartReference_Tool.SharedPropsInternal");
            AlignDist_Grid_StartReference_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Grid_SelectReferenceOrigin_Tool1.SharedPropsInternal, "AlignDist_Grid_SelectReferenceOrigin_Tool.SharedPropsInternal");
            AlignDist_Grid_SelectReferenceOrigin_Tool1.ForceApplyResources = "";
            resources.ApplyResources(Window_Tool1.SharedPropsInternal, "Window_Tool.SharedPropsInternal");
            VerifyMachine_Tool2.InstanceProps.IsFirstInGroup = true;
            VerifyMachineComponent_Tool2.InstanceProps.IsFirstInGroup = true;
            Window_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            VerifyMachine_Tool2,
            VerifyMachineComponent_Tool2});
            Window_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneTool1.SharedPropsInternal, "AxisPlaneTool.SharedPropsInternal");
            AxisPlaneTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AxisPlaneMove_Tool,
            AxisPlaneRotate_Tool});
            AxisPlaneTool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveAxis_Tool.SharedPropsInternal, "AxisPlaneMoveAxis_Tool.SharedPropsInternal");
            AxisPlaneMoveAxis_Tool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AxisPlaneMoveX_Tool,
            AxisPlaneMoveY_Tool,
            AxisPlaneMoveZ_Tool});
            AxisPlaneMoveAxis_Tool.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMovePlane_Tool.SharedPropsInternal, "AxisPlaneMovePlane_Tool.SharedPropsInternal");
            AxisPlaneMovePlane_Tool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AxisPlaneMoveXY_Tool,
            AxisPlaneMoveYZ_Tool,
            AxisPlaneMoveZX_Tool});
            AxisPlaneMovePlane_Tool.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveReset_Tool.SharedPropsInternal, "AxisPlaneMoveReset_Tool.SharedPropsInternal");
            AxisPlaneMoveReset_Tool.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveX_Tool1.SharedPropsInternal, "AxisPlaneMoveX_Tool.SharedPropsInternal");
            AxisPlaneMoveX_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveY_Tool1.SharedPropsInternal, "AxisPlaneMoveY_Tool.SharedPropsInternal");
            AxisPlaneMoveY_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveZ_Tool1.SharedPropsInternal, "AxisPlaneMoveZ_Tool.SharedPropsInternal");
            AxisPlaneMoveZ_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveXY_Tool1.SharedPropsInternal, "AxisPlaneMoveXY_Tool.SharedPropsInternal");
            AxisPlaneMoveXY_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveYZ_Tool1.SharedPropsInternal, "AxisPlaneMoveYZ_Tool.SharedPropsInternal");
            AxisPlaneMoveYZ_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMoveZX_Tool1.SharedPropsInternal, "AxisPlaneMoveZX_Tool.SharedPropsInternal");
            AxisPlaneMoveZX_Tool1.ForceApplyResources = "";
            ControlContainer_Tool1.ControlName = "alignDistCalc";
            resources.ApplyResources(ControlContainer_Tool1.SharedPropsInternal, "ControlContainer_Tool.SharedPropsInternal");
            ControlContainer_Tool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ControlContainer_Tool1.SharedPropsInternal.Width = 158;
            ControlContainer_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneMove_Tool1.SharedPropsInternal, "AxisPlaneMove_Tool.SharedPropsInternal");
            AxisPlaneMove_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AxisPlaneMoveAxis_Tool1,
            AxisPlaneMovePlane_Tool1,
            AxisPlaneMoveReset_Tool1});
            AxisPlaneMove_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotate_Tool1.SharedPropsInternal, "AxisPlaneRotate_Tool.SharedPropsInternal");
            AxisPlaneRotate_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AxisPlaneRotateAxis_Tool,
            AxisPlaneRotatePlane_Tool,
            AxisPlaneRotateReset_Tool});
            AxisPlaneRotate_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateAxis_Tool1.SharedPropsInternal, "AxisPlaneRotateAxis_Tool.SharedPropsInternal");
            AxisPlaneRotateAxis_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AxisPlaneRotateX_Tool,
            AxisPlaneRotateY_Tool,
            AxisPlaneRotateZ_Tool});
            AxisPlaneRotateAxis_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotatePlane_Tool1.SharedPropsInternal, "AxisPlaneRotatePlane_Tool.SharedPropsInternal");
            AxisPlaneRotatePlane_Tool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AxisPlaneRotateXY_Tool,
            AxisPlaneRotateYZ_Tool,
            AxisPlaneRotateZX_Tool});
            AxisPlaneRotatePlane_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateReset_Tool1.SharedPropsInternal, "AxisPlaneRotateReset_Tool.SharedPropsInternal");
            AxisPlaneRotateReset_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateX_Tool1.SharedPropsInternal, "AxisPlaneRotateX_Tool.SharedPropsInternal");
            AxisPlaneRotateX_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateY_Tool1.SharedPropsInternal, "AxisPlaneRotateY_Tool.SharedPropsInternal");
            AxisPlaneRotateY_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateZ_Tool1.SharedPropsInternal, "AxisPlaneRotateZ_Tool.SharedPropsInternal");
            AxisPlaneRotateZ_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateXY_Tool1.SharedPropsInternal, "AxisPlaneRotateXY_Tool.SharedPropsInternal");
            AxisPlaneRotateXY_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateYZ_Tool1.SharedPropsInternal, "AxisPlaneRotateYZ_Tool.SharedPropsInternal");
            AxisPlaneRotateYZ_Tool1.ForceApplyResources = "";
            resources.ApplyResources(AxisPlaneRotateZX_Tool1.SharedPropsInternal, "AxisPlaneRotateZX_Tool.SharedPropsInternal");
            AxisPlaneRotateZX_Tool1.ForceApplyResources = "";
            appearance72.Image = global::ALDATO.Properties.Resources.VFrontSet32;
            ViewFrontSet_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance72;
            appearance73.Image = global::ALDATO.Properties.Resources.VFrontSet16;
            ViewFrontSet_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance73;
            resources.ApplyResources(ViewFrontSet_Tool.SharedPropsInternal, "ViewFrontSet_Tool.SharedPropsInternal");
            ViewFrontSet_Tool.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            ViewFrontSet_Tool.ForceApplyResources = "";
            appearance74.Image = global::ALDATO.Properties.Resources.VFrontReset32;
            ViewFrontReset_Tool.SharedPropsInternal.AppearancesLarge.Appearance = appearance74;
            appearance75.Image = global::ALDATO.Properties.Resources.VFrontReset16;
            ViewFrontReset_Tool.SharedPropsInternal.AppearancesSmall.Appearance = appearance75;
            resources.ApplyResources(ViewFrontReset_Tool.SharedPropsInternal, "ViewFrontReset_Tool.SharedPropsInternal");
            ViewFrontReset_Tool.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF;
            ViewFrontReset_Tool.ForceApplyResources = "";
            resources.ApplyResources(rAnimButtonTool1.SharedPropsInternal, "rAnimButtonTool.SharedPropsInternal");
            rAnimButtonTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            rAnimButtonTool1.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Glyph;
            rAnimButtonTool1.ForceApplyResources = "";
            resources.ApplyResources(AlignDist_Snapping_Tool1.SharedPropsInternal, "AlignDist_Snapping_Tool.SharedPropsInternal");
            AlignDist_Snapping_Tool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            AlignDist_Snapping_Tool1.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Glyph;
            AlignDist_Snapping_Tool1.ForceApplyResources = "";
            appearance76.Image = global::ALDATO.Properties.Resources.Measurement32;
            DisplayPartsButtonTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance76;
            appearance77.Image = global::ALDATO.Properties.Resources.Measurement16;
            DisplayPartsButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance77;
            resources.ApplyResources(DisplayPartsButtonTool1.SharedPropsInternal, "DisplayPartsButtonTool.SharedPropsInternal");
            DisplayPartsButtonTool1.ForceApplyResources = "";
            this.gdmlViewToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            File_Tool1,
            Edit_Tool1,
            Save_Tool2,
            SaveAs_Tool1,
            ExportGdml_Tool1,
            Undo_Tool2,
            Redo_Tool2,
            Cut_Tool2,
            Copy_Tool2,
            Paste_Tool2,
            Delete_Tool1,
            Close_Tool1,
            View2D_Tool1,
            ViewZoomToFit_Tool2,
            PerspectiveButtonTool2,
            ViewBottom_Tool,
            ViewLeft_Tool,
            ViewRight_Tool,
            ViewFront_Tool,
            ViewBack_Tool,
            ViewReset_Tool1,
            ZoomAll_Tool1,
            ViewTop_Tool,
            OptimalView_Tool1,
            DisplayCoordSystemButtonTool2,
            StandardView_Tool1,
            CustomViews_Tool1,
            SetPreview_Tool1,
            FileInfo_Tool1,
            Rename_Tool,
            VerifyMachineComponent_Tool1,
            VerifyMachine_Tool1,
            AlignDist_Grid_CancelGridPositioning_Tool1,
            AlignDist_Grid_ApplyGridPositioning_Tool1,
            AlignDist_Grid_StartGridPositioning_Tool,
            ePlaneSpacer1,
            AlignDist_Grid_StartAlign_Tool,
            AlignDist_Grid_StartXYZ_Tool,
            AlignDist_Grid_Tool1,
            AlignDist_Grid_ResetGrid_Tool1,
            AlignDist_Grid_Distance_Tool,
            AlignDist_XYZ_Tool1,
            AlignDist_Grid_SetXYZPosition_Tool1,
            AlignDist_Reference_Tool1,
            AlignDist_Grid_StartReference_Tool1,
            AlignDist_Grid_SelectReferenceOrigin_Tool1,
            Window_Tool1,
            AxisPlaneTool1,
            AxisPlaneMoveAxis_Tool,
            AxisPlaneMovePlane_Tool,
            AxisPlaneMoveReset_Tool,
            AxisPlaneMoveX_Tool1,
            AxisPlaneMoveY_Tool1,
            AxisPlaneMoveZ_Tool1,
            AxisPlaneMoveXY_Tool1,
            AxisPlaneMoveYZ_Tool1,
            AxisPlaneMoveZX_Tool1,
            ControlContainer_Tool1,
            AxisPlaneMove_Tool1,
            AxisPlaneRotate_Tool1,
            AxisPlaneRotateAxis_Tool1,
            AxisPlaneRotatePlane_Tool1,
            AxisPlaneRotateReset_Tool1,
            AxisPlaneRotateX_Tool1,
            AxisPlaneRotateY_Tool1,
            AxisPlaneRotateZ_Tool1,
            AxisPlaneRotateXY_Tool1,
            AxisPlaneRotateYZ_Tool1,
            AxisPlaneRotateZX_Tool1,
            ViewFrontSet_Tool,
            ViewFrontReset_Tool,
            rAnimButtonTool1,
            AlignDist_Snapping_Tool1,
            DisplayPartsButtonTool1});
            this.gdmlViewToolbarsManager.BeforeShortcutKeyProcessed += new Infragistics.Win.UltraWinToolbars.BeforeShortcutKeyProcessedEventHandler(this.viewToolbarsManager_BeforeShortcutKeyProcessed);
            this.gdmlViewToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.viewToolbarsManager_ToolClick);
            // 
            // Il32
            // 
            this.Il32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Il32.ImageStream")));
            this.Il32.TransparentColor = System.Drawing.Color.Transparent;
            this.Il32.Images.SetKeyName(0, "");
            this.Il32.Images.SetKeyName(1, "");
            this.Il32.Images.SetKeyName(2, "");
            this.Il32.Images.SetKeyName(3, "");
            this.Il32.Images.SetKeyName(4, "");
            // 
            // Il16
            // 
            this.Il16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Il16.ImageStream")));
            this.Il16.TransparentColor = System.Drawing.Color.Transparent;
            this.Il16.Images.SetKeyName(0, "");
            this.Il16.Images.SetKeyName(1, "");
            this.Il16.Images.SetKeyName(2, "");
            this.Il16.Images.SetKeyName(3, "");
            this.Il16.Images.SetKeyName(4, "");
            // 
            // _GdmlView_Toolbars_Dock_Area_Right
            // 
            this._GdmlView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GdmlView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._GdmlView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._GdmlView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Right, "_GdmlView_Toolbars_Dock_Area_Right");
            this._GdmlView_Toolbars_Dock_Area_Right.Name = "_GdmlView_Toolbars_Dock_Area_Right";
            this._GdmlView_Toolbars_Dock_Area_Right.ToolbarsManager = this.gdmlViewToolbarsManager;
            // 
            // _GdmlView_Toolbars_Dock_Area_Top
            // 
            this._GdmlView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GdmlView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._GdmlView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._GdmlView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Top, "_GdmlView_Toolbars_Dock_Area_Top");
            this._GdmlView_Toolbars_Dock_Area_Top.Name = "_GdmlView_Toolbars_Dock_Area_Top";
            this._GdmlView_Toolbars_Dock_Area_Top.ToolbarsManager = this.gdmlViewToolbarsManager;
            // 
            // _GdmlView_Toolbars_Dock_Area_Bottom
            // 
            this._GdmlView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GdmlView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._GdmlView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._GdmlView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Bottom, "_GdmlView_Toolbars_Dock_Area_Bottom");
            this._GdmlView_Toolbars_Dock_Area_Bottom.Name = "_GdmlView_Toolbars_Dock_Area_Bottom";
            this._GdmlView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.gdmlViewToolbarsManager;
            // 
            // timer
            // 
            this.timer.Interval = 1;
            // 
            // customViewsPopup
            // 
            this.customViewsPopup.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.DiagonalResize;
            this.customViewsPopup.PopupControl = this.customViewPanel;
            this.customViewsPopup.Closed += new System.EventHandler(this.customViewsPopup_Closed);
            // 
            // customViewLayoutManager
            // 
            this.customViewLayoutManager.ContainerControl = this._viewList.ClientArea;
            this.customViewLayoutManager.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.customViewLayoutManager.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            // 
            // standardViewsPopup
            // 
            this.standardViewsPopup.PopupControl = this.standardViewPanel;
            this.standardViewsPopup.Opening += new System.ComponentModel.CancelEventHandler(this.standardViewsPopup_Opening);
            this.standardViewsPopup.Closed += new System.EventHandler(this.standardViewsPopup_Closed);
            // 
            // ttm
            // 
            this.ttm.ContainingControl = this;
            this.ttm.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // mbm
            // 
            this.mbm.ContainingControl = this;
            // 
            // GdmlView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.fillPanel);
            this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Top);
            this.KeyPreview = true;
            this.Name = "GdmlView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GdmlView_FormClosing);
            this.Shown += new System.EventHandler(this.GdmlView_Shown);
            this.fillPanel.ClientArea.ResumeLayout(false);
            this.fillPanel.ClientArea.PerformLayout();
            this.fillPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alignDistCalc)).EndInit();
            this.standardViewPanel.ClientArea.ResumeLayout(false);
            this.standardViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.customViewPanel.ClientArea.ResumeLayout(false);
            this.customViewPanel.ClientArea.PerformLayout();
            this.customViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbAddCustomView)).EndInit();
            this._viewList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdmlViewToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customViewLayoutManager)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
