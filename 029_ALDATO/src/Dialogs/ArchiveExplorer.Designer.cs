namespace ALDATO.Dialogs {
  partial class ArchiveExplorer {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveExplorer));
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      this.ArchiveExplorer_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
      this.button1 = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.btOK = new System.Windows.Forms.Button();
      this.tree = new Aga.Controls.Tree.TreeViewAdv();
      this.tcName = new Aga.Controls.Tree.TreeColumn();
      this.tcDate = new Aga.Controls.Tree.TreeColumn();
      this.tcSize = new Aga.Controls.Tree.TreeColumn();
      this.tcCompressedSize = new Aga.Controls.Tree.TreeColumn();
      this.nc_Icon = new Aga.Controls.Tree.NodeControls.NodeIcon();
      this.nc_Name = new Aga.Controls.Tree.NodeControls.NodeTextBox();
      this.nc_Date = new Aga.Controls.Tree.NodeControls.NodeTextBox();
      this.nc_Size = new Aga.Controls.Tree.NodeControls.NodeTextBox();
      this.nc_CompressedSize = new Aga.Controls.Tree.NodeControls.NodeTextBox();
      this.label = new Infragistics.Win.Misc.UltraLabel();
      this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this.ArchiveExplorer_Fill_Panel.ClientArea.SuspendLayout();
      this.ArchiveExplorer_Fill_Panel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
      this.SuspendLayout();
      // 
      // ArchiveExplorer_Fill_Panel
      // 
      this.ArchiveExplorer_Fill_Panel.ClientArea.Controls.Add(this.button1);
      this.ArchiveExplorer_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
      this.ArchiveExplorer_Fill_Panel.ClientArea.Controls.Add(this.btOK);
      this.ArchiveExplorer_Fill_Panel.ClientArea.Controls.Add(this.tree);
      this.ArchiveExplorer_Fill_Panel.ClientArea.Controls.Add(this.label);
      this.ArchiveExplorer_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
      resources.ApplyResources(this.ArchiveExplorer_Fill_Panel, "ArchiveExplorer_Fill_Panel");
      this.ArchiveExplorer_Fill_Panel.Name = "ArchiveExplorer_Fill_Panel";
      // 
      // button1
      // 
      this.button1.DialogResult = System.Windows.Forms.DialogResult.No;
      resources.ApplyResources(this.button1, "button1");
      this.button1.Name = "button1";
      this.button1.UseVisualStyleBackColor = true;
      // 
      // btCancel
      // 
      resources.ApplyResources(this.btCancel, "btCancel");
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Name = "btCancel";
      this.btCancel.UseVisualStyleBackColor = true;
      // 
      // btOK
      // 
      resources.ApplyResources(this.btOK, "btOK");
      this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btOK.Name = "btOK";
      this.btOK.UseVisualStyleBackColor = true;
      // 
      // tree
      // 
      resources.ApplyResources(this.tree, "tree");
      this.tree.BackColor = System.Drawing.SystemColors.Window;
      this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tree.Columns.Add(this.tcName);
      this.tree.Columns.Add(this.tcDate);
      this.tree.Columns.Add(this.tcSize);
      this.tree.Columns.Add(this.tcCompressedSize);
      this.tree.DefaultToolTipProvider = null;
      this.tree.DragDropMarkColor = System.Drawing.Color.Black;
      this.tree.FirstVisibleRow = 0;
      this.tree.FullRowSelect = true;
      this.tree.LineColor = System.Drawing.SystemColors.ControlDark;
      this.tree.Model = null;
      this.tree.Name = "tree";
      this.tree.NodeControls.Add(this.nc_Icon);
      this.tree.NodeControls.Add(this.nc_Name);
      this.tree.NodeControls.Add(this.nc_Date);
      this.tree.NodeControls.Add(this.nc_Size);
      this.tree.NodeControls.Add(this.nc_CompressedSize);
      this.tree.SelectedNode = null;
      this.tree.UseColumns = true;
      this.tree.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.tree_NodeMouseDoubleClick);
      this.tree.SelectionChanged += new System.EventHandler(this.tree_SelectionChanged);
      // 
      // tcName
      // 
      resources.ApplyResources(this.tcName, "tcName");
      this.tcName.SortOrder = System.Windows.Forms.SortOrder.None;
      // 
      // tcDate
      // 
      resources.ApplyResources(this.tcDate, "tcDate");
      this.tcDate.SortOrder = System.Windows.Forms.SortOrder.None;
      // 
      // tcSize
      // 
      resources.ApplyResources(this.tcSize, "tcSize");
      this.tcSize.SortOrder = System.Windows.Forms.SortOrder.None;
      // 
      // tcCompressedSize
      // 
      resources.ApplyResources(this.tcCompressedSize, "tcCompressedSize");
      this.tcCompressedSize.SortOrder = System.Windows.Forms.SortOrder.None;
      // 
      // nc_Icon
      // 
      this.nc_Icon.DataPropertyName = "Icon";
      this.nc_Icon.LeftMargin = 1;
      this.nc_Icon.ParentColumn = this.tcName;
      // 
      // nc_Name
      // 
      this.nc_Name.DataPropertyName = "Name";
      this.nc_Name.EditEnabled = false;
      this.nc_Name.IncrementalSearchEnabled = true;
      this.nc_Name.LeftMargin = 3;
      this.nc_Name.ParentColumn = this.tcName;
      this.nc_Name.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
      // 
      // nc_Date
      // 
      this.nc_Date.DataPropertyName = "DateTime";
      this.nc_Date.EditEnabled = false;
      this.nc_Date.IncrementalSearchEnabled = true;
      this.nc_Date.LeftMargin = 3;
      this.nc_Date.ParentColumn = this.tcDate;
      this.nc_Date.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nc_Date.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
      // 
      // nc_Size
      // 
      this.nc_Size.DataPropertyName = "Size";
      this.nc_Size.EditEnabled = false;
      this.nc_Size.IncrementalSearchEnabled = true;
      this.nc_Size.LeftMargin = 3;
      this.nc_Size.ParentColumn = this.tcSize;
      this.nc_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nc_Size.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
      // 
      // nc_CompressedSize
      // 
      this.nc_CompressedSize.DataPropertyName = "CompressedSize";
      this.nc_CompressedSize.EditEnabled = false;
      this.nc_CompressedSize.IncrementalSearchEnabled = true;
      this.nc_CompressedSize.LeftMargin = 3;
      this.nc_CompressedSize.ParentColumn = this.tcCompressedSize;
      this.nc_CompressedSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nc_CompressedSize.Trimming = System.Drawing.StringTrimming.Word;
      // 
      // label
      // 
      resources.ApplyResources(this.label, "label");
      resources.ApplyResources(appearance1, "appearance1");
      this.label.Appearance = appearance1;
      this.label.Name = "label";
      // 
      // formManager
      // 
      this.formManager.Form = this;
      this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
      this.formManager.FormStyleSettings.IsGlassSupported = true;
      this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2013;
      // 
      // _ArchiveExplorer_UltraFormManager_Dock_Area_Left
      // 
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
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
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
      resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Right, "_ArchiveExplorer_UltraFormManager_Dock_Area_Right");
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Right.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Right";
      // 
      // _ArchiveExplorer_UltraFormManager_Dock_Area_Top
      // 
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
      resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Top, "_ArchiveExplorer_UltraFormManager_Dock_Area_Top");
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Top.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Top";
      // 
      // _ArchiveExplorer_UltraFormManager_Dock_Area_Bottom
      // 
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
      resources.ApplyResources(this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom, "_ArchiveExplorer_UltraFormManager_Dock_Area_Bottom");
      this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom.Name = "_ArchiveExplorer_UltraFormManager_Dock_Area_Bottom";
      // 
      // ArchiveExplorer
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ArchiveExplorer_Fill_Panel);
      this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Left);
      this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Right);
      this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Top);
      this.Controls.Add(this._ArchiveExplorer_UltraFormManager_Dock_Area_Bottom);
      this.Name = "ArchiveExplorer";
      this.ArchiveExplorer_Fill_Panel.ClientArea.ResumeLayout(false);
      this.ArchiveExplorer_Fill_Panel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
      this.ResumeLayout(false);
    }

    private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
    private Infragistics.Win.Misc.UltraPanel ArchiveExplorer_Fill_Panel;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Left;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Right;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Top;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ArchiveExplorer_UltraFormManager_Dock_Area_Bottom;
    private Infragistics.Win.Misc.UltraLabel label;
    private Aga.Controls.Tree.TreeViewAdv tree;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;
    private Aga.Controls.Tree.TreeColumn tcName;
    private Aga.Controls.Tree.TreeColumn tcDate;
    private Aga.Controls.Tree.TreeColumn tcSize;
    private Aga.Controls.Tree.TreeColumn tcCompressedSize;
    private Aga.Controls.Tree.NodeControls.NodeIcon nc_Icon;
    private Aga.Controls.Tree.NodeControls.NodeTextBox nc_Name;
    private Aga.Controls.Tree.NodeControls.NodeTextBox nc_Date;
    private Aga.Controls.Tree.NodeControls.NodeTextBox nc_Size;
    private Aga.Controls.Tree.NodeControls.NodeTextBox nc_CompressedSize;
    private System.Windows.Forms.Button button1;
  }
}
