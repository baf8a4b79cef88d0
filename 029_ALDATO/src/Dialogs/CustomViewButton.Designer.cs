namespace ALDATO.Dialogs
{
    partial class CustomViewButton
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomViewButton));
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton("UpdateView");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton("DeleteView");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.btSelect = new Infragistics.Win.Misc.UltraButton();
            this.tbTitle = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.tbTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // btSelect
            // 
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btSelect.Appearance = appearance1;
            this.btSelect.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.btSelect.ImageSize = new System.Drawing.Size(150, 100);
            this.btSelect.Location = new System.Drawing.Point(3, 3);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(156, 106);
            this.btSelect.TabIndex = 0;
            this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
            // 
            // tbTitle
            // 
            appearance2.Image = global::ALDATO.Properties.Resources.CameraRefresh16;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            editorButton1.Appearance = appearance2;
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            editorButton1.Key = "UpdateView";
            editorButton1.Width = 24;
            appearance3.Image = global::ALDATO.Properties.Resources.CameraDel16;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            editorButton2.Appearance = appearance3;
            editorButton2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            editorButton2.Key = "DeleteView";
            editorButton2.Width = 24;
            this.tbTitle.ButtonsRight.Add(editorButton1);
            this.tbTitle.ButtonsRight.Add(editorButton2);
            this.tbTitle.Location = new System.Drawing.Point(3, 112);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.ReadOnly = true;
            this.tbTitle.ShowOverflowIndicator = true;
            this.tbTitle.Size = new System.Drawing.Size(156, 21);
            this.tbTitle.TabIndex = 1;
            this.tbTitle.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.tbTitle_BeforeEnterEditMode);
            this.tbTitle.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.tbTitle_EditorButtonClick);
            this.tbTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTitle_KeyDown);
            // 
            // CustomViewButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.btSelect);
            this.Name = "CustomViewButton";
            this.Size = new System.Drawing.Size(162, 139);
            ((System.ComponentModel.ISupportInitialize)(this.tbTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btSelect;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbTitle;
    }
}
