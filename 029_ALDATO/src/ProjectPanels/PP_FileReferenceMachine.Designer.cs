namespace ALDATO.ProjectPanels
{
    partial class PP_FileReferenceMachine
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PP_FileReferenceMachine));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.cbConfiguration = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btCheckDependencies = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ultraPopupControlContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.popupPanel = new Infragistics.Win.Misc.UltraPanel();
            this.btCheckDepsAll = new Infragistics.Win.Misc.UltraButton();
            this.btCheckDepsThis = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbConfiguration)).BeginInit();
            this.popupPanel.ClientArea.SuspendLayout();
            this.popupPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // ultraLabel3
            //
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            //
            // cbConfiguration
            //
            resources.ApplyResources(this.cbConfiguration, "cbConfiguration");
            this.cbConfiguration.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cbConfiguration.Name = "cbConfiguration";
            this.cbConfiguration.ValueChanged += new System.EventHandler(this.cbConfiguration_ValueChanged);
            //
            // btCheckDependencies
            //
            resources.ApplyResources(this.btCheckDependencies, "btCheckDependencies");
            this.btCheckDependencies.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)21;
            this.btCheckDependencies.Name = "btCheckDependencies";
            this.btCheckDependencies.Style = (Infragistics.Win.Misc.SplitButtonDisplayStyle)1;
            this.btCheckDependencies.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            //
            // ultraPopupControlContainer
            //
            this.ultraPopupControlContainer.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.None;
            this.ultraPopupControlContainer.PopupControl = this.popupPanel;
            //
            // popupPanel
            //
            resources.ApplyResources(this.popupPanel, "popupPanel");
            appearance1.BackColor = System.Drawing.SystemColors.Menu;
            resources.ApplyResources(appearance1, "appearance1");
            this.popupPanel.Appearance = appearance1;
            //
            // popupPanel.ClientArea
            //
            resources.ApplyResources(this.popupPanel.ClientArea, "popupPanel.ClientArea");
            this.popupPanel.ClientArea.Controls.Add(this.btCheckDepsAll);
            this.popupPanel.ClientArea.Controls.Add(this.btCheckDepsThis);
            this.popupPanel.Name = "popupPanel";
            //
            // btCheckDepsAll
            //
            resources.ApplyResources(this.btCheckDepsAll, "btCheckDepsAll");
            appearance2.BackColor = System.Drawing.SystemColors.Menu;
            appearance2.ForeColor = System.Drawing.SystemColors.MenuText;
            resources.ApplyResources(appearance2, "appearance2");
            this.btCheckDepsAll.Appearance = appearance2;
            this.btCheckDepsAll.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)21;
            appearance3.BackColor = System.Drawing.SystemColors.MenuHighlight;
            appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance3, "appearance3");
            this.btCheckDepsAll.HotTrackAppearance = appearance3;
            this.btCheckDepsAll.Name = "btCheckDepsAll";
            this.btCheckDepsAll.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btCheckDepsAll.Click += new System.EventHandler(this.btCheckDepsAll_Click);
            //
            // btCheckDepsThis
            //
            resources.ApplyResources(this.btCheckDepsThis, "btCheckDepsThis");
            appearance4.BackColor = System.Drawing.SystemColors.Menu;
            appearance4.ForeColor = System.Drawing.SystemColors.MenuText;
            resources.ApplyResources(appearance4, "appearance4");
            this.btCheckDepsThis.Appearance = appearance4;
            this.btCheckDepsThis.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)21;
            appearance5.BackColor = System.Drawing.SystemColors.MenuHighlight;
            appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance5, "appearance5");
            this.btCheckDepsThis.HotTrackAppearance = appearance5;
            this.btCheckDepsThis.Name = "btCheckDepsThis";
            this.btCheckDepsThis.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btCheckDepsThis.Click += new System.EventHandler(this.btCheckDepsThis_Click);
            //
            // PP_FileReferenceMachine
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupPanel);
            this.Controls.Add(this.btCheckDependencies);
            this.Controls.Add(this.cbConfiguration);
            this.Controls.Add(this.ultraLabel3);
            this.DeleteVisible = false;
            this.Name = "PP_FileReferenceMachine";
            this.PanelBounds = new System.Drawing.Rectangle(3, 173, 576, 211);
            this.Picture = global::ALDATO.Properties.Resources.PI_Machine16;
            this.PrepareCommonOpenFileDialog += new System.EventHandler<PP_FileReference.PrepareCommonOpenFileDialogEventArgs>(this.PP_FileReferenceMachine_PrepareCommonOpenFileDialog);
            this.FileSelected += new System.EventHandler<PP_FileReference.FileSelectedEventArgs>(this.PP_FileReferenceMachine_FileSelected);
            this.Controls.SetChildIndex(this.ultraLabel3, 0);
            this.Controls.SetChildIndex(this.cbConfiguration, 0);
            this.Controls.SetChildIndex(this.btCheckDependencies, 0);
            this.Controls.SetChildIndex(this.popupPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cbConfiguration)).EndInit();
            this.popupPanel.ClientArea.ResumeLayout(false);
            this.popupPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbConfiguration;
        private Infragistics.Win.Misc.UltraDropDownButton btCheckDependencies;
        private Infragistics.Win.Misc.UltraPopupControlContainer ultraPopupControlContainer;
        private Infragistics.Win.Misc.UltraPanel popupPanel;
        private Infragistics.Win.Misc.UltraButton btCheckDepsAll;
        private Infragistics.Win.Misc.UltraButton btCheckDepsThis;
    }
}
