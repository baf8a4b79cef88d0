namespace ALDATO.Document_Panels
{
	partial class GDMLOverviewPanel_CD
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
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ContextMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Delete");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rename");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GDMLOverviewPanel_CD));
			this.treeView = new Aga.Controls.Tree.TreeViewAdv();
			this.ncNodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.ncNodeInfoIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.ncNodeName = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this._OverviewPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.gdmlOverviewCDToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._OverviewPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._OverviewPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._OverviewPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gdmlOverviewCDToolbarsManager)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.AllowDrop = true;
			this.treeView.BackColor = System.Drawing.SystemColors.Window;
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gdmlOverviewCDToolbarsManager.SetContextMenuUltra(this.treeView, "ContextMenu");
			this.treeView.DefaultToolTipProvider = null;
			this.treeView.DisplayDraggingNodes = true;
			resources.ApplyResources(this.treeView, "treeView");
			this.treeView.DragDropMarkColor = System.Drawing.Color.Black;
			this.treeView.FirstVisibleRow = 0;
			this.treeView.FullRowSelect = true;
			this.treeView.Indent = 8;
			this.treeView.LineColor = System.Drawing.SystemColors.ControlDark;
			this.treeView.Model = null;
			this.treeView.Name = "treeView";
			this.treeView.NodeControls.Add(this.ncNodeIcon);
			this.treeView.NodeControls.Add(this.ncNodeInfoIcon);
			this.treeView.NodeControls.Add(this.ncNodeName);
			this.treeView.SelectedNode = null;
			this.treeView.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
			this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
			this.treeView.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.treeView_NodeMouseDoubleClick);
			this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
			this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
			this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
			this.treeView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeView_QueryContinueDrag);
			// 
			// ncNodeIcon
			// 
			this.ncNodeIcon.DataPropertyName = "nc_NodeIcon";
			this.ncNodeIcon.LeftMargin = 1;
			this.ncNodeIcon.ParentColumn = null;
			// 
			// ncNodeInfoIcon
			// 
			this.ncNodeInfoIcon.DataPropertyName = "nc_NodeInfoIcon";
			this.ncNodeInfoIcon.LeftMargin = 1;
			this.ncNodeInfoIcon.ParentColumn = null;
			// 
			// ncNodeName
			// 
			this.ncNodeName.DataPropertyName = "nc_NodeName";
			this.ncNodeName.IncrementalSearchEnabled = true;
			this.ncNodeName.LeftMargin = 3;
			this.ncNodeName.ParentColumn = null;
			this.ncNodeName.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// _OverviewPanel_Toolbars_Dock_Area_Top
			// 
			this._OverviewPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._OverviewPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._OverviewPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._OverviewPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._OverviewPanel_Toolbars_Dock_Area_Top, "_OverviewPanel_Toolbars_Dock_Area_Top");
			this._OverviewPanel_Toolbars_Dock_Area_Top.Name = "_OverviewPanel_Toolbars_Dock_Area_Top";
			this._OverviewPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.gdmlOverviewCDToolbarsManager;
			// 
			// gdmlOverviewCDToolbarsManager
			// 
			this.gdmlOverviewCDToolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.gdmlOverviewCDToolbarsManager.DesignerFlags = 1;
			this.gdmlOverviewCDToolbarsManager.DockWithinContainer = this;
			this.gdmlOverviewCDToolbarsManager.LockToolbars = true;
			this.gdmlOverviewCDToolbarsManager.MdiMergeable = false;
			this.gdmlOverviewCDToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.gdmlOverviewCDToolbarsManager.ShowFullMenusDelay = 500;
			this.gdmlOverviewCDToolbarsManager.ShowShortcutsInToolTips = true;
			this.gdmlOverviewCDToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			this.gdmlOverviewCDToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
			popupMenuTool1.ForceApplyResources = "SharedProps";
			appearance1.Image = global::ALDATO.Properties.Resources.Cut32;
			buttonTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance1;
			appearance2.Image = global::ALDATO.Properties.Resources.Cut16;
			buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
			resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
			buttonTool1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			buttonTool1.ForceApplyResources = "SharedProps";
			appearance3.Image = global::ALDATO.Properties.Resources.Copy32;
			buttonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance3;
			appearance4.Image = global::ALDATO.Properties.Resources.Copy16;
			buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
			resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
			buttonTool2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			buttonTool2.ForceApplyResources = "SharedProps";
			appearance5.Image = global::ALDATO.Properties.Resources.Paste32;
			buttonTool3.SharedPropsInternal.AppearancesLarge.Appearance = appearance5;
			appearance6.Image = global::ALDATO.Properties.Resources.Paste16;
			buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
			resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
			buttonTool3.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			buttonTool3.ForceApplyResources = "SharedProps";
			appearance7.Image = global::ALDATO.Properties.Resources.Delete32;
			buttonTool4.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
			appearance8.Image = global::ALDATO.Properties.Resources.Delete16;
			buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
			resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
			buttonTool4.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.Del;
			buttonTool4.ForceApplyResources = "SharedProps";
			appearance9.Image = resources.GetObject("appearance9.Image");
			buttonTool5.SharedPropsInternal.AppearancesLarge.Appearance = appearance9;
			appearance10.Image = resources.GetObject("appearance10.Image");
			buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
			resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
			buttonTool5.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F2;
			buttonTool5.ForceApplyResources = "SharedProps";
			this.gdmlOverviewCDToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5});
			this.gdmlOverviewCDToolbarsManager.BeforeShortcutKeyProcessed += new Infragistics.Win.UltraWinToolbars.BeforeShortcutKeyProcessedEventHandler(this.gdmlOverviewCDToolbarsManager_BeforeShortcutKeyProcessed);
			this.gdmlOverviewCDToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.overviewCDToolbarsManager_ToolClick);
			// 
			// _OverviewPanel_Toolbars_Dock_Area_Bottom
			// 
			this._OverviewPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._OverviewPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._OverviewPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._OverviewPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._OverviewPanel_Toolbars_Dock_Area_Bottom, "_OverviewPanel_Toolbars_Dock_Area_Bottom");
			this._OverviewPanel_Toolbars_Dock_Area_Bottom.Name = "_OverviewPanel_Toolbars_Dock_Area_Bottom";
			this._OverviewPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.gdmlOverviewCDToolbarsManager;
			// 
			// _OverviewPanel_Toolbars_Dock_Area_Left
			// 
			this._OverviewPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._OverviewPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._OverviewPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._OverviewPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._OverviewPanel_Toolbars_Dock_Area_Left, "_OverviewPanel_Toolbars_Dock_Area_Left");
			this._OverviewPanel_Toolbars_Dock_Area_Left.Name = "_OverviewPanel_Toolbars_Dock_Area_Left";
			this._OverviewPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.gdmlOverviewCDToolbarsManager;
			// 
			// _OverviewPanel_Toolbars_Dock_Area_Right
			// 
			this._OverviewPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._OverviewPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._OverviewPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._OverviewPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._OverviewPanel_Toolbars_Dock_Area_Right, "_OverviewPanel_Toolbars_Dock_Area_Right");
			this._OverviewPanel_Toolbars_Dock_Area_Right.Name = "_OverviewPanel_Toolbars_Dock_Area_Right";
			this._OverviewPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.gdmlOverviewCDToolbarsManager;
			// 
			// toolTipManager
			// 
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
			// 
			// GDMLOverviewPanel_CD
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeView);
			this.Controls.Add(this._OverviewPanel_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._OverviewPanel_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._OverviewPanel_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._OverviewPanel_Toolbars_Dock_Area_Top);
			this.Name = "GDMLOverviewPanel_CD";
			((System.ComponentModel.ISupportInitialize)(this.gdmlOverviewCDToolbarsManager)).EndInit();
			this.ResumeLayout(false);
		}

		private Aga.Controls.Tree.TreeViewAdv treeView;
		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager gdmlOverviewCDToolbarsManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _OverviewPanel_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _OverviewPanel_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _OverviewPanel_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _OverviewPanel_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
		private Aga.Controls.Tree.NodeControls.NodeIcon ncNodeIcon;
		private Aga.Controls.Tree.NodeControls.NodeIcon ncNodeInfoIcon;
		private Aga.Controls.Tree.NodeControls.NodeTextBox ncNodeName;
	}
}
