namespace ALDATO.PluginDefs
{
    partial class ProjectPanelBase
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectPanelBase));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.HeaderPanel = new Infragistics.Win.Misc.UltraPanel();
            this.TitlePanel = new Infragistics.Win.Misc.UltraLabel();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.btDelete = new Infragistics.Win.Misc.UltraButton();
            this.HeaderPanel.ClientArea.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.ClientArea.Controls.Add(this.TitlePanel);
            this.HeaderPanel.ClientArea.Controls.Add(this.pbPicture);
            this.HeaderPanel.ClientArea.Controls.Add(this.btDelete);
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            this.HeaderPanel.Name = "HeaderPanel";
            // 
            // TitlePanel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.TitlePanel.Appearance = appearance1;
            resources.ApplyResources(this.TitlePanel, "TitlePanel");
            this.TitlePanel.Name = "TitlePanel";
            // 
            // pbPicture
            // 
            this.pbPicture.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPicture, "pbPicture");
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.TabStop = false;
            // 
            // btDelete
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.Image = global::ALDATO.PluginDefs.Properties.Resources.Delete16;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btDelete.Appearance = appearance2;
            this.btDelete.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupBorderless;
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.Name = "btDelete";
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            this.btDelete.PressedAppearance = appearance3;
            this.btDelete.ShowFocusRect = false;
            this.btDelete.TabStop = false;
            this.btDelete.UseAppStyling = false;
            this.btDelete.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btDelete.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // ProjectPanelBase
            // 
            this.Controls.Add(this.HeaderPanel);
            this.Name = "ProjectPanelBase";
            resources.ApplyResources(this, "$this");
            this.HeaderPanel.ClientArea.ResumeLayout(false);
            this.HeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btDelete;
        private System.Windows.Forms.PictureBox pbPicture;
        public Infragistics.Win.Misc.UltraPanel HeaderPanel;
        public Infragistics.Win.Misc.UltraLabel TitlePanel;
    }
}
