namespace ALDATO.Dialogs
{
    partial class SaveReferenced
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveReferenced));
            this.SaveReferened_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.list = new System.Windows.Forms.CheckedListBox();
            this.cbAlways = new System.Windows.Forms.CheckBox();
            this.btYes = new Infragistics.Win.Misc.UltraButton();
            this.btNo = new Infragistics.Win.Misc.UltraButton();
            this.btCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._SaveReferened_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SaveReferened_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SaveReferened_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.SaveReferened_Fill_Panel.ClientArea.SuspendLayout();
            this.SaveReferened_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveReferened_Fill_Panel
            // 
            resources.ApplyResources(this.SaveReferened_Fill_Panel, "SaveReferened_Fill_Panel");
            // 
            // SaveReferened_Fill_Panel.ClientArea
            // 
            resources.ApplyResources(this.SaveReferened_Fill_Panel.ClientArea, "SaveReferened_Fill_Panel.ClientArea");
            this.SaveReferened_Fill_Panel.ClientArea.Controls.Add(this.list);
            this.SaveReferened_Fill_Panel.ClientArea.Controls.Add(this.cbAlways);
            this.SaveReferened_Fill_Panel.ClientArea.Controls.Add(this.btYes);
            this.SaveReferened_Fill_Panel.ClientArea.Controls.Add(this.btNo);
            this.SaveReferened_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
            this.SaveReferened_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel1);
            this.SaveReferened_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.SaveReferened_Fill_Panel.Name = "SaveReferened_Fill_Panel";
            // 
            // list
            // 
            this.list.FormattingEnabled = true;
            resources.ApplyResources(this.list, "list");
            this.list.Name = "list";
            // 
            // cbAlways
            // 
            resources.ApplyResources(this.cbAlways, "cbAlways");
            this.cbAlways.Name = "cbAlways";
            this.cbAlways.UseVisualStyleBackColor = true;
            // 
            // btYes
            // 
            resources.ApplyResources(this.btYes, "btYes");
            this.btYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btYes.Name = "btYes";
            // 
            // btNo
            // 
            resources.ApplyResources(this.btNo, "btNo");
            this.btNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btNo.Name = "btNo";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = (Infragistics.Win.UltraWinForm.UltraFormStyle)7;
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Left
            // 
            resources.ApplyResources(this._SaveReferened_UltraFormManager_Dock_Area_Left, "_SaveReferened_UltraFormManager_Dock_Area_Left");
            this._SaveReferened_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 4;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.Name = "_SaveReferened_UltraFormManager_Dock_Area_Left";
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Right
            // 
            resources.ApplyResources(this._SaveReferened_UltraFormManager_Dock_Area_Right, "_SaveReferened_UltraFormManager_Dock_Area_Right");
            this._SaveReferened_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 4;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.Name = "_SaveReferened_UltraFormManager_Dock_Area_Right";
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Top
            // 
            resources.ApplyResources(this._SaveReferened_UltraFormManager_Dock_Area_Top, "_SaveReferened_UltraFormManager_Dock_Area_Top");
            this._SaveReferened_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.Name = "_SaveReferened_UltraFormManager_Dock_Area_Top";
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Bottom
            // 
            resources.ApplyResources(this._SaveReferened_UltraFormManager_Dock_Area_Bottom, "_SaveReferened_UltraFormManager_Dock_Area_Bottom");
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 4;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.Name = "_SaveReferened_UltraFormManager_Dock_Area_Bottom";
            // 
            // SaveReferenced
            // 
            this.AcceptButton = this.btYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.SaveReferened_Fill_Panel);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveReferenced";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SaveReferened_Fill_Panel.ClientArea.ResumeLayout(false);
            this.SaveReferened_Fill_Panel.ClientArea.PerformLayout();
            this.SaveReferened_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Infragistics.Win.Misc.UltraPanel SaveReferened_Fill_Panel;
        private System.Windows.Forms.CheckedListBox list;
        private System.Windows.Forms.CheckBox cbAlways;
        private Infragistics.Win.Misc.UltraButton btYes;
        private Infragistics.Win.Misc.UltraButton btNo;
        private Infragistics.Win.Misc.UltraButton btCancel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Bottom;
    }
}
