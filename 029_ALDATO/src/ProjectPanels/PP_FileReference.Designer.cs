namespace ALDATO.ProjectPanels
{
  partial class PP_FileReference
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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PP_FileReference));
      Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      this.tbFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.tbName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
      ((System.ComponentModel.ISupportInitialize)(this.tbFilePath)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
      this.SuspendLayout();
      // 
      // tbFilePath
      // 
      resources.ApplyResources(this.tbFilePath, "tbFilePath");
      appearance1.Image = global::ALDATO.Properties.Resources.FileOpen16;
      editorButton1.Appearance = appearance1;
      this.tbFilePath.ButtonsRight.Add(editorButton1);
      this.tbFilePath.Name = "tbFilePath";
      this.tbFilePath.ReadOnly = true;
      this.tbFilePath.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tbFilePath.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tbFilePath.ValueChanged += new System.EventHandler(this.tbFilePath_ValueChanged);
      this.tbFilePath.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.tbFilePath_EditorButtonClick);
      // 
      // tbName
      // 
      resources.ApplyResources(this.tbName, "tbName");
      this.tbName.Name = "tbName";
      this.tbName.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tbName.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tbName.ValueChanged += new System.EventHandler(this.tbName_ValueChanged);
      // 
      // ultraLabel2
      // 
      resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
      this.ultraLabel2.Name = "ultraLabel2";
      // 
      // ultraLabel1
      // 
      resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
      this.ultraLabel1.Name = "ultraLabel1";
      // 
      // PP_FileReference
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tbFilePath);
      this.Controls.Add(this.tbName);
      this.Controls.Add(this.ultraLabel2);
      this.Controls.Add(this.ultraLabel1);
      this.Name = "PP_FileReference";
      this.Controls.SetChildIndex(this.ultraLabel1, 0);
      this.Controls.SetChildIndex(this.ultraLabel2, 0);
      this.Controls.SetChildIndex(this.tbName, 0);
      this.Controls.SetChildIndex(this.tbFilePath, 0);
      ((System.ComponentModel.ISupportInitialize)(this.tbFilePath)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbFilePath;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbName;
    private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
  }
}
