namespace ALDATO.ProjectPanels
{
  partial class PP_FileReferenceMachineSetup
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PP_FileReferenceMachineSetup));
      this.SuspendLayout();
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "PP_FileReferenceMachineSetup";
      this.Picture = global::ALDATO.Properties.Resources.PI_MachineSetup16;
      this.FileSelected += new System.EventHandler<PP_FileReference.FileSelectedEventArgs>(this.PP_FileReferenceMachineSetup_FileSelected);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
