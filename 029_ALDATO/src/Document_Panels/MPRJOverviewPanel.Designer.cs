
namespace ALDATO.Document_Panels
{
    partial class MPRJOverviewPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MPRJOverviewPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.AddSetupData);
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(NamingConventions.CommandPrefix + NamingConventions.AddCustomData);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.AddExternalComponent);
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.RemoveMachineSetup);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.RemoveSetupData);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.RemoveController);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.RemoveCustomData);
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.RenameSetupData);
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.AddMachineSetup);
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.AddControllerSetup);
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.RemoveExternalComponent);
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.RemoveControllerSetup);
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.OpenThisFile);
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.CreateNewController);
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NamingConventions.CommandPrefix + NamingConventions.AddController);
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.settingsPanel = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.tbFileRevision = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.tbProjectName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.explorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.settingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileRevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar)).BeginInit();
            this.explorerBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsPanel
            // 
            this.settingsPanel.Controls.Add(this.tbFileRevision);
            this.settingsPanel.Controls.Add(this.ultraLabel2);
            this.settingsPanel.Controls.Add(this.tbProjectName);
            this.settingsPanel.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.settingsPanel, "settingsPanel");
            this.settingsPanel.Name = "settingsPanel";
            // 
            // tbFileRevision
            // 
            this.tbFileRevision.AlwaysInEditMode = true;
            resources.ApplyResources(this.tbFileRevision, "tbFileRevision");
            this.tbFileRevision.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            this.tbFileRevision.Name = "tbFileRevision";
            this.tbFileRevision.ValueChanged += new System.EventHandler(this.tbFileRevision_ValueChanged);
            // 
            // ultraLabel2
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Appearance = appearance1;
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // tbProjectName
            // 
            this.tbProjectName.AlwaysInEditMode = true;
            resources.ApplyResources(this.tbProjectName, "tbProjectName");
            this.tbProjectName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.ScenicRibbon;
            this.tbProjectName.Name = "tbProjectName";
            this.tbProjectName.ValueChanged += new System.EventHandler(this.tbProjectName_ValueChanged);
            // 
            // ultraLabel1
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = appearance2;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // explorerBar
            // 
            this.explorerBar.AcceptsFocus = Infragistics.Win.DefaultableBoolean.True;
            this.ultraToolbarsManager.SetContextMenuUltra(this.explorerBar, "ContextMenu");
            this.explorerBar.Controls.Add(this.settingsPanel);
            resources.ApplyResources(this.explorerBar, "explorerBar");
            ultraExplorerBarGroup1.Container = this.settingsPanel;
            ultraExplorerBarGroup1.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarGroup1.Key = NamingConventions.ProjectSettingsName;
            ultraExplorerBarGroup1.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.True;
            appearance3.Image = global::ALDATO.Properties.Resources.ProjectSettings16;
            ultraExplorerBarGroup1.Settings.AppearancesSmall.HeaderAppearance = appearance3;
            ultraExplorerBarGroup1.Settings.ContainerHeight = 93;
            ultraExplorerBarGroup1.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            ultraExplorerBarGroup1.ForceApplyResources = "";
            this.explorerBar.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            this.explorerBar.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.True;
            this.explorerBar.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.AllowItemUncheck = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.BorderStyleItemArea = (Infragistics.Win.UIElementBorderStyle)9;
            this.explorerBar.GroupSettings.HeaderButtonStyle = (Infragistics.Win.UIElementButtonStyle)21;
            this.explorerBar.GroupSettings.ItemSort = Infragistics.Win.UltraWinExplorerBar.ItemSortType.None;
            this.explorerBar.GroupSettings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            this.explorerBar.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.explorerBar.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.explorerBar.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BorderColor = System.Drawing.SystemColors.Highlight;
            appearance4.FontData.BoldAsString = resources.GetString("appearance4.FontData.BoldAsString");
            appearance4.FontData.UnderlineAsString = resources.GetString("appearance4.FontData.UnderlineAsString");
            this.explorerBar.ItemSettings.AppearancesSmall.ActiveAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Menu;
            appearance5.ForeColor = System.Drawing.SystemColors.MenuText;
            this.explorerBar.ItemSettings.AppearancesSmall.Appearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.ActiveCaption;
            appearance6.BackColor2 = System.Drawing.SystemColors.GradientActiveCaption;
            this.explorerBar.ItemSettings.AppearancesSmall.HotTrackAppearance = appearance6;
            this.explorerBar.ItemSettings.Indent = 32;
            this.explorerBar.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.ItemSettings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            this.explorerBar.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.Name = "explorerBar";
            this.explorerBar.NavigationAllowGroupReorder = false;
            this.explorerBar.ShowDefaultContextMenu = false;
            this.explorerBar.Style = (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle)4;
            this.explorerBar.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.ViewStyle = (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle)6;
            this.explorerBar.ActiveItemChanging += new Infragistics.Win.UltraWinExplorerBar.ActiveItemChangingEventHandler(this.explorerBar_ActiveItemChanging);
            this.explorerBar.ActiveItemChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler(this.explorerBar_ActiveItemChanged);
            this.explorerBar.GroupCollapsing += new Infragistics.Win.UltraWinExplorerBar.GroupCollapsingEventHandler(this.explorerBar_GroupCollapsing);
            this.explorerBar.ItemDoubleClick += new Infragistics.Win.UltraWinExplorerBar.ItemDoubleClickEventHandler(this.explorerBar_ItemDoubleClick);
            this.explorerBar.VisibleChanged += new System.EventHandler(this.explorerBar_VisibleChanged);
            this.explorerBar.DoubleClick += new System.EventHandler(this.explorerBar_DoubleClick);
            this.explorerBar.Resize += new System.EventHandler(this.explorerBar_Resize);
            // 
            // _MPRJOverviewPanel_Toolbars_Dock_Area_Left
            // 
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MPRJOverviewPanel_Toolbars_Dock_Area_Left, "_MPRJOverviewPanel_Toolbars_Dock_Area_Left");
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Left.Name = "_MPRJOverviewPanel_Toolbars_Dock_Area_Left";
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // ultraToolbarsManager
            // 
            this.ultraToolbarsManager.DesignerFlags = 0;
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager.Style = (Infragistics.Win.UltraWinToolbars.ToolbarStyle)7;
            this.ultraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.ForceApplyResources = "SharedProps";
            appearance7.Image = global::ALDATO.Properties.Resources.AddSetupData;
            buttonTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = global::ALDATO.Properties.Resources.AddSetupData;
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool1.ForceApplyResources = "SharedProps";
            popupMenuTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
            appearance9.Image = global::ALDATO.Properties.Resources.AddCustomData;
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            popupMenuTool2.SharedPropsInternal.Enabled = false;
            popupMenuTool2.ForceApplyResources = "SharedProps";
            appearance10.Image = global::ALDATO.Properties.Resources.AddExternalComponent;
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.ForceApplyResources = "SharedProps";
            appearance11.Image = global::ALDATO.Properties.Resources.RemoveExternalComponent;
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
            buttonTool3.ForceApplyResources = "SharedProps";
            appearance12.Image = global::ALDATO.Properties.Resources.RemoveSetupData;
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.ForceApplyResources = "SharedProps";
            appearance13.Image = global::ALDATO.Properties.Resources.RemoveController;
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            buttonTool5.ForceApplyResources = "SharedProps";
            appearance14.Image = global::ALDATO.Properties.Resources.RemoveCustomData;
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            buttonTool6.ForceApplyResources = "SharedProps";
            appearance15.Image = global::ALDATO.Properties.Resources.RenameSetupData;
            buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool7.SharedPropsInternal");
            buttonTool7.ForceApplyResources = "SharedProps";
            appearance16.Image = global::ALDATO.Properties.Resources.AddMachineSetup;
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            buttonTool8.ForceApplyResources = "SharedProps";
            appearance17.Image = global::ALDATO.Properties.Resources.AddControllerSetup;
            buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
            buttonTool9.ForceApplyResources = "SharedProps";
            appearance18.Image = global::ALDATO.Properties.Resources.RemoveControllerSetup;
            buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            resources.ApplyResources(buttonTool10.SharedPropsInternal, "buttonTool10.SharedPropsInternal");
            buttonTool10.ForceApplyResources = "SharedProps";
            appearance19.Image = global::ALDATO.Properties.Resources.RemoveMachineSetup;
            buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            buttonTool11.ForceApplyResources = "SharedProps";
            appearance20.Image = global::ALDATO.Properties.Resources.OpenInVirtualALDATO32;
            buttonTool12.SharedPropsInternal.AppearancesLarge.Appearance = appearance20;
            appearance21.Image = global::ALDATO.Properties.Resources.OpenInVirtualALDATO16;
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            buttonTool12.ForceApplyResources = "SharedProps";
            appearance22.Image = global::ALDATO.Properties.Resources.CreateController;
            buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
            buttonTool13.ForceApplyResources = "SharedProps";
            appearance23.Image = global::ALDATO.Properties.Resources.AddController;
            buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
            buttonTool14.ForceApplyResources = "SharedProps";
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool1,
            popupMenuTool2,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14});
            this.ultraToolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.ultraToolbarsManager_BeforeToolDropdown);
            this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
            // 
            // _MPRJOverviewPanel_Toolbars_Dock_Area_Right
            // 
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MPRJOverviewPanel_Toolbars_Dock_Area_Right, "_MPRJOverviewPanel_Toolbars_Dock_Area_Right");
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Right.Name = "_MPRJOverviewPanel_Toolbars_Dock_Area_Right";
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _MPRJOverviewPanel_Toolbars_Dock_Area_Top
            // 
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MPRJOverviewPanel_Toolbars_Dock_Area_Top, "_MPRJOverviewPanel_Toolbars_Dock_Area_Top");
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Top.Name = "_MPRJOverviewPanel_Toolbars_Dock_Area_Top";
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _MPRJOverviewPanel_Toolbars_Dock_Area_Bottom
            // 
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom, "_MPRJOverviewPanel_Toolbars_Dock_Area_Bottom");
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom.Name = "_MPRJOverviewPanel_Toolbars_Dock_Area_Bottom";
            this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // MPRJOverviewPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.explorerBar);
            this.Controls.Add(this._MPRJOverviewPanel_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MPRJOverviewPanel_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MPRJOverviewPanel_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._MPRJOverviewPanel_Toolbars_Dock_Area_Top);
            this.Name = "MPRJOverviewPanel";
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileRevision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar)).EndInit();
            this.explorerBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar explorerBar;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl settingsPanel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor tbProjectName;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MPRJOverviewPanel_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MPRJOverviewPanel_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MPRJOverviewPanel_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MPRJOverviewPanel_Toolbars_Dock_Area_Top;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor tbFileRevision;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    }
}
