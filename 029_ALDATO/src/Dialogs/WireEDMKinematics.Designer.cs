namespace ALDATO.Dialogs
{
    partial class WireEDMKinematics
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinForm.UltraFormManager fm;
        private Infragistics.Win.Misc.UltraPanel WireEDMKinematics_Fill_Panel;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _WireEDMKinematics_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _WireEDMKinematics_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _WireEDMKinematics_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _WireEDMKinematics_UltraFormManager_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teOriginZ;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teOriginY;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teOriginX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teYAxisZ;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teXAxisZ;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teYAxisX;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teYAxisY;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teXAxisY;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teXAxisX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WireEDMKinematics));
            this.WireEDMKinematics_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.teOriginZ = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teOriginY = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teYAxisZ = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teXAxisZ = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teYAxisX = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teYAxisY = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teXAxisY = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teXAxisX = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teOriginX = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.fm = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.WireEDMKinematics_Fill_Panel.ClientArea.SuspendLayout();
            this.WireEDMKinematics_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teOriginZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOriginY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teYAxisZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teXAxisZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teYAxisX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teYAxisY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teXAxisY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teXAxisX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOriginX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fm)).BeginInit();
            this.SuspendLayout();
            // 
            // WireEDMKinematics_Fill_Panel
            // 
            resources.ApplyResources(this.WireEDMKinematics_Fill_Panel, "WireEDMKinematics_Fill_Panel");
            // 
            // WireEDMKinematics_Fill_Panel.ClientArea
            // 
            resources.ApplyResources(this.WireEDMKinematics_Fill_Panel.ClientArea, "WireEDMKinematics_Fill_Panel.ClientArea");
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.btOK);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teOriginZ);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teOriginY);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teYAxisZ);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teXAxisZ);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teYAxisX);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teYAxisY);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teXAxisY);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teXAxisX);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.teOriginX);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel3);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel2);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel6);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel8);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel7);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel5);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel4);
            this.WireEDMKinematics_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel1);
            this.WireEDMKinematics_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.WireEDMKinematics_Fill_Panel.Name = "WireEDMKinematics_Fill_Panel";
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
            // teOriginZ
            // 
            resources.ApplyResources(this.teOriginZ, "teOriginZ");
            this.teOriginZ.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teOriginZ.Name = "teOriginZ";
            this.teOriginZ.Nullable = false;
            // 
            // teOriginY
            // 
            resources.ApplyResources(this.teOriginY, "teOriginY");
            this.teOriginY.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teOriginY.Name = "teOriginY";
            this.teOriginY.Nullable = false;
            // 
            // teYAxisZ
            // 
            resources.ApplyResources(this.teYAxisZ, "teYAxisZ");
            this.teYAxisZ.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teYAxisZ.Name = "teYAxisZ";
            this.teYAxisZ.Nullable = false;
            // 
            // teXAxisZ
            // 
            resources.ApplyResources(this.teXAxisZ, "teXAxisZ");
            this.teXAxisZ.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teXAxisZ.Name = "teXAxisZ";
            this.teXAxisZ.Nullable = false;
            // 
            // teYAxisX
            // 
            resources.ApplyResources(this.teYAxisX, "teYAxisX");
            this.teYAxisX.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teYAxisX.Name = "teYAxisX";
            this.teYAxisX.Nullable = false;
            // 
            // teYAxisY
            // 
            resources.ApplyResources(this.teYAxisY, "teYAxisY");
            this.teYAxisY.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teYAxisY.Name = "teYAxisY";
            this.teYAxisY.Nullable = false;
            // 
            // teXAxisY
            // 
            resources.ApplyResources(this.teXAxisY, "teXAxisY");
            this.teXAxisY.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teXAxisY.Name = "teXAxisY";
            this.teXAxisY.Nullable = false;
            // 
            // teXAxisX
            // 
            resources.ApplyResources(this.teXAxisX, "teXAxisX");
            this.teXAxisX.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teXAxisX.Name = "teXAxisX";
            this.teXAxisX.Nullable = false;
            // 
            // teOriginX
            // 
            resources.ApplyResources(this.teOriginX, "teOriginX");
            this.teOriginX.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.teOriginX.Name = "teOriginX";
            this.teOriginX.Nullable = false;
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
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
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // fm
            // 
            this.fm.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
            this.fm.FormStyleSettings.IsGlassSupported = true;
            this.fm.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2010Silver;
            // 
            // _WireEDMKinematics_UltraFormManager_Dock_Area_Left
            // 
            resources.ApplyResources(this._WireEDMKinematics_UltraFormManager_Dock_Area_Left, "_WireEDMKinematics_UltraFormManager_Dock_Area_Left");
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Left.FormManager = this.fm;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Left.Name = "_WireEDMKinematics_UltraFormManager_Dock_Area_Left";
            // 
            // _WireEDMKinematics_UltraFormManager_Dock_Area_Right
            // 
            resources.ApplyResources(this._WireEDMKinematics_UltraFormManager_Dock_Area_Right, "_WireEDMKinematics_UltraFormManager_Dock_Area_Right");
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Right.FormManager = this.fm;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Right.Name = "_WireEDMKinematics_UltraFormManager_Dock_Area_Right";
            // 
            // _WireEDMKinematics_UltraFormManager_Dock_Area_Top
            // 
            resources.ApplyResources(this._WireEDMKinematics_UltraFormManager_Dock_Area_Top, "_WireEDMKinematics_UltraFormManager_Dock_Area_Top");
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Top.FormManager = this.fm;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Top.Name = "_WireEDMKinematics_UltraFormManager_Dock_Area_Top";
            // 
            // _WireEDMKinematics_UltraFormManager_Dock_Area_Bottom
            // 
            resources.ApplyResources(this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom, "_WireEDMKinematics_UltraFormManager_Dock_Area_Bottom");
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom.FormManager = this.fm;
            this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom.Name = "_WireEDMKinematics_UltraFormManager_Dock_Area_Bottom";
            // 
            // WireEDMKinematics
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WireEDMKinematics_Fill_Panel);
            this.Controls.Add(this._WireEDMKinematics_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._WireEDMKinematics_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._WireEDMKinematics_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._WireEDMKinematics_UltraFormManager_Dock_Area_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WireEDMKinematics";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WireEDMKinematics_Fill_Panel.ClientArea.ResumeLayout(false);
            this.WireEDMKinematics_Fill_Panel.ClientArea.PerformLayout();
            this.WireEDMKinematics_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teOriginZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOriginY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teYAxisZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teXAxisZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teYAxisX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teYAxisY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teXAxisY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teXAxisX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOriginX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
