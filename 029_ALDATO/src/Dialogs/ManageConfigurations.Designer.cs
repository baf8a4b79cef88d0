namespace ALDATO.Dialogs
{
    public partial class ManageConfigurations
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                list.Model = null;

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageConfigurations));
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.list = new Aga.Controls.Tree.TreeViewAdv();
            this.nc_Name = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ManageConfigurations_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // list
            // 
            this.list.BackColor = System.Drawing.SystemColors.Window;
            this.list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.list.DefaultToolTipProvider = null;
            resources.ApplyResources(this.list, "list");
            this.list.DragDropMarkColor = System.Drawing.Color.Black;
            this.list.FirstVisibleRow = 0;
            this.list.FullRowSelect = true;
            this.list.LineColor = System.Drawing.SystemColors.ControlDark;
            this.list.Model = null;
            this.list.Name = "list";
            this.list.NodeControls.Add(this.nc_Name);
            this.list.SelectedNode = null;
            this.list.ShowLines = false;
            this.list.ShowPlusMinus = false;
            this.list.SelectionChanged += new System.EventHandler(this.list_SelectionChanged);
            this.list.DoubleClick += new System.EventHandler(this.list_DoubleClick);
            // 
            // nc_Name
            // 
            this.nc_Name.DataPropertyName = "ConfigurationName";
            this.nc_Name.IncrementalSearchEnabled = true;
            this.nc_Name.LeftMargin = 3;
            this.nc_Name.ParentColumn = null;
            this.nc_Name.Trimming = System.Drawing.StringTrimming.Character;
            // 
            // btAdd
            // 
            resources.ApplyResources(this.btAdd, "btAdd");
            this.btAdd.Name = "btAdd";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDelete
            // 
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.Name = "btDelete";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2007SilverAlternate;
            // 
            // _ManageConfigurations_UltraFormManager_Dock_Area_Left
            // 
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._ManageConfigurations_UltraFormManager_Dock_Area_Left, "_ManageConfigurations_UltraFormManager_Dock_Area_Left");
            this._ManageConfigurations_UltraFormManager_Dock_Area_Left.Name = "_ManageConfigurations_UltraFormManager_Dock_Area_Left";
            // 
            // _ManageConfigurations_UltraFormManager_Dock_Area_Right
            // 
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._ManageConfigurations_UltraFormManager_Dock_Area_Right, "_ManageConfigurations_UltraFormManager_Dock_Area_Right");
            this._ManageConfigurations_UltraFormManager_Dock_Area_Right.Name = "_ManageConfigurations_UltraFormManager_Dock_Area_Right";
            // 
            // _ManageConfigurations_UltraFormManager_Dock_Area_Top
            // 
            this._ManageConfigurations_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ManageConfigurations_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            resources.ApplyResources(this._ManageConfigurations_UltraFormManager_Dock_Area_Top, "_ManageConfigurations_UltraFormManager_Dock_Area_Top");
            this._ManageConfigurations_UltraFormManager_Dock_Area_Top.Name = "_ManageConfigurations_UltraFormManager_Dock_Area_Top";
            // 
            // _ManageConfigurations_UltraFormManager_Dock_Area_Bottom
            // 
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom, "_ManageConfigurations_UltraFormManager_Dock_Area_Bottom");
            this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom.Name = "_ManageConfigurations_UltraFormManager_Dock_Area_Bottom";
            // 
            // ManageConfigurations
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.list);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this._ManageConfigurations_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._ManageConfigurations_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._ManageConfigurations_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._ManageConfigurations_UltraFormManager_Dock_Area_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageConfigurations";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.EditConfigurations_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private Aga.Controls.Tree.TreeViewAdv list;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nc_Name;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btDelete;
        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ManageConfigurations_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ManageConfigurations_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ManageConfigurations_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ManageConfigurations_UltraFormManager_Dock_Area_Bottom;
    }
}
