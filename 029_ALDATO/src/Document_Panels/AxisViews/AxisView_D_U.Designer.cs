namespace ALDATO.Document_Panels.AxisViews
{
    partial class AxisView_D_U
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisView_D_U));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btNext = new Infragistics.Win.Misc.UltraButton();
            this.btPrev = new Infragistics.Win.Misc.UltraButton();
            this.trackBar = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cbValues = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValues)).BeginInit();
            this.SuspendLayout();
            // 
            // btNext
            // 
            appearance1.Image = global::ALDATO.Properties.Resources.Next16;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btNext.Appearance = appearance1;
            this.btNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this.btNext, "btNext");
            this.btNext.Name = "btNext";
            this.btNext.ShowFocusRect = false;
            this.btNext.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btPrev
            // 
            appearance2.Image = global::ALDATO.Properties.Resources.Prev16;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btPrev.Appearance = appearance2;
            this.btPrev.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this.btPrev, "btPrev");
            this.btPrev.Name = "btPrev";
            this.btPrev.ShowFocusRect = false;
            this.btPrev.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btPrev.Click += new System.EventHandler(this.btPrev_Click);
            // 
            // trackBar
            // 
            resources.ApplyResources(this.trackBar, "trackBar");
            this.trackBar.ButtonSettings.ButtonSize = new System.Drawing.Size(8, 8);
            this.trackBar.ButtonSettings.ShowIncrementButtons = Infragistics.Win.DefaultableBoolean.False;
            this.trackBar.ButtonSettings.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.False;
            this.trackBar.LargeChange = 1;
            this.trackBar.MaxValue = 100;
            this.trackBar.MinValue = -100;
            this.trackBar.Name = "trackBar";
            this.trackBar.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.MSOffice2007;
            this.trackBar.ValueObjectChanging += new Infragistics.Win.UltraWinEditors.TrackBarValueChangingEventHandler(this.trackBar_ValueObjectChanging);
            this.trackBar.Click += new System.EventHandler(this.trackBar_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cbValues
            // 
            this.cbValues.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.StandardWithoutFocus;
            this.cbValues.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            resources.ApplyResources(this.cbValues, "cbValues");
            this.cbValues.Name = "cbValues";
            this.cbValues.SelectionChangeCommitted += new System.EventHandler(this.cbValues_SelectionChangeCommitted);
            this.cbValues.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.cbValues_BeforeExitEditMode);
            this.cbValues.AfterEnterEditMode += new System.EventHandler(this.cbValues_AfterEnterEditMode);
            // 
            // AxisView_D_U
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbValues);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.btPrev);
            this.Name = "AxisView_D_U";
            this.Controls.SetChildIndex(this.btPrev, 0);
            this.Controls.SetChildIndex(this.btNext, 0);
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.cbValues, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btNext;
        private Infragistics.Win.Misc.UltraButton btPrev;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBar;
        private System.Windows.Forms.Timer timer;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbValues;
    }
}
