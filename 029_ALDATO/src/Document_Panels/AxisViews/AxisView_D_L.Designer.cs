namespace ALDATO.Document_Panels.AxisViews
{
  partial class AxisView_D_L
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisView_D_L));
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
      this.btFirst = new Infragistics.Win.Misc.UltraButton();
      this.btPrev = new Infragistics.Win.Misc.UltraButton();
      this.btNext = new Infragistics.Win.Misc.UltraButton();
      this.btLast = new Infragistics.Win.Misc.UltraButton();
      this.cbValues = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.scrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
      ((System.ComponentModel.ISupportInitialize)(this.cbValues)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.scrollBar)).BeginInit();
      this.SuspendLayout();
      // 
      // btFirst
      // 
      appearance1.Image = global::ALDATO.Properties.Resources.FastRwd16;
      appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
      this.btFirst.Appearance = appearance1;
      this.btFirst.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.btFirst, "btFirst");
      this.btFirst.Name = "btFirst";
      this.btFirst.ShowFocusRect = false;
      this.btFirst.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.btFirst.Click += new System.EventHandler(this.btFirst_Click);
      // 
      // btPrev
      // 
      appearance2.Image = global::ALDATO.Properties.Resources.Prev16;
      appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
      this.btPrev.Appearance = appearance2;
      this.btPrev.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.btPrev, "btPrev");
      this.btPrev.Name = "btPrev";
      this.btPrev.ShowFocusRect = false;
      this.btPrev.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.btPrev.Click += new System.EventHandler(this.btPrev_Click);
      // 
      // btNext
      // 
      appearance3.Image = global::ALDATO.Properties.Resources.Next16;
      appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
      this.btNext.Appearance = appearance3;
      this.btNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.btNext, "btNext");
      this.btNext.Name = "btNext";
      this.btNext.ShowFocusRect = false;
      this.btNext.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.btNext.Click += new System.EventHandler(this.btNext_Click);
      // 
      // btLast
      // 
      appearance4.Image = global::ALDATO.Properties.Resources.FastFwd16;
      appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
      this.btLast.Appearance = appearance4;
      this.btLast.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.btLast, "btLast");
      this.btLast.Name = "btLast";
      this.btLast.ShowFocusRect = false;
      this.btLast.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.btLast.Click += new System.EventHandler(this.btLast_Click);
      // 
      // cbValues
      // 
      this.cbValues.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
      this.cbValues.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnFocus;
      resources.ApplyResources(this.cbValues, "cbValues");
      this.cbValues.Name = "cbValues";
      this.cbValues.SelectionChangeCommitted += new System.EventHandler(this.cbValues_SelectionChangeCommitted);
      this.cbValues.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.cbValues_BeforeExitEditMode);
      this.cbValues.AfterEnterEditMode += new System.EventHandler(this.cbValues_AfterEnterEditMode);
      // 
      // scrollBar
      // 
      resources.ApplyResources(this.scrollBar, "scrollBar");
      this.scrollBar.Name = "scrollBar";
      this.scrollBar.NonAutoSize = new System.Drawing.Size(80, 17);
      this.scrollBar.ScrollBarInfo.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      this.scrollBar.ScrollBarInfo.Enabled = true;
      scrollBarLook1.ScrollBarArrowStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarArrowStyle.Standard;
      this.scrollBar.ScrollBarInfo.ScrollBarLook = scrollBarLook1;
      this.scrollBar.ScrollBarInfo.ScrollTipsEnabled = false;
      this.scrollBar.ScrollBarInfo.SetFocusOnClick = true;
      this.scrollBar.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
      this.scrollBar.ValueChanged += new System.EventHandler(this.scrollBar_ValueChanged);
      this.scrollBar.Click += new System.EventHandler(this.scrollBar_Click);
      // 
      // AxisView_D_L
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.scrollBar);
      this.Controls.Add(this.cbValues);
      this.Controls.Add(this.btLast);
      this.Controls.Add(this.btNext);
      this.Controls.Add(this.btPrev);
      this.Controls.Add(this.btFirst);
      this.Name = "AxisView_D_L";
      this.Controls.SetChildIndex(this.btFirst, 0);
      this.Controls.SetChildIndex(this.btPrev, 0);
      this.Controls.SetChildIndex(this.btNext, 0);
      this.Controls.SetChildIndex(this.btLast, 0);
      this.Controls.SetChildIndex(this.cbValues, 0);
      this.Controls.SetChildIndex(this.scrollBar, 0);
      ((System.ComponentModel.ISupportInitialize)(this.cbValues)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.scrollBar)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private Infragistics.Win.Misc.UltraButton btFirst;
    private Infragistics.Win.Misc.UltraButton btPrev;
    private Infragistics.Win.Misc.UltraButton btNext;
    private Infragistics.Win.Misc.UltraButton btLast;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor cbValues;
    private Infragistics.Win.UltraWinScrollBar.UltraScrollBar scrollBar;
  }
}
