namespace ALDATO.ProjectPanels
{
  partial class PP_FileReferenceController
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PP_FileReferenceController));
      this.SuspendLayout();
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "PP_FileReferenceController";
      this.Picture = global::ALDATO.Properties.Resources.PI_Controller16;
      this.PrepareCommonOpenFileDialog += new System.EventHandler<PP_FileReference.PrepareCommonOpenFileDialogEventArgs>(this.PP_FileReferenceController_PrepareCommonOpenFileDialog);
      this.FileSelected += new System.EventHandler<PP_FileReference.FileSelectedEventArgs>(this.PP_FileReferenceController_FileSelected);
      this.PanelClosing += new System.ComponentModel.CancelEventHandler(this.PP_FileReferenceController_PanelClosing);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
