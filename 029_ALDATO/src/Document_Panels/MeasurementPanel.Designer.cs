using System.ComponentModel;
using System.Windows.Forms.Integration;

namespace ALDATO.Document_Panels
{
    partial class MeasurementPanel
    {
        private IContainer components;
        private ElementHost host;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementPanel));
            this.host = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // host
            // 
            resources.ApplyResources(this.host, "host");
            this.host.Name = "host";
            // 
            // MeasurementPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.host);
            this.Name = "MeasurementPanel";
            this.ResumeLayout(false);
            this.Load += new System.EventHandler(this.OnLoad);

        }
    }
}
