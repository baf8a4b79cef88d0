namespace ALDATO.ProjectPanels
{
  partial class PP_ExternalComponentType_gdml
  {
    private System.ComponentModel.IContainer components = null;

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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PP_ExternalComponentType_gdml));
      this.SuspendLayout();
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "PP_ExternalComponentType_gdml";
      this.PanelBounds = new System.Drawing.Rectangle(3, 128, 494, 169);
      this.Picture = global::ALDATO.Properties.Resources.GDMLFile16;
      this.PrepareCommonOpenFileDialog += new System.EventHandler<PP_FileReference.PrepareCommonOpenFileDialogEventArgs>(this.PP_ExternalComponentType_gdml_PrepareCommonOpenFileDialog);
      this.FileSelected += new System.EventHandler<PP_FileReference.FileSelectedEventArgs>(this.PP_ExternalComponentType_gdml_FileSelected);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
