#region

using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using ESPRIT_TNG.Properties;
using ALDATO.PluginDefs;
using Panel = System.Windows.Forms.Panel;

#endregion

namespace ESPRIT_TNG.UI
{
    public partial class CustomDataView
    {
        /// <summary>
        ///     Legt fest, ob im Dokument aktuell Änderungen, die von diesem Panel verursacht werden sind
        ///     zugelässig sind.
        /// </summary>
        public static bool PreventDocumentModified { get; set; }

        public class ModifyLock : System.IDisposable
        {
            public ModifyLock()
            {
                CustomDataView.PreventDocumentModified = true;
            }

            public void Dispose()
            {
                CustomDataView.PreventDocumentModified = false;
            }
        }

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;

        private System.Windows.Forms.Integration.ElementHost host;

        /// <summary>
        ///     Clean up any resources being used.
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

        event System.ComponentModel.CancelEventHandler IEspritTNGPanel.PanelClosing
        {
            add { base.PanelClosing += value; }
            remove { base.PanelClosing -= value; }
        }

        event System.EventHandler IEspritTNGPanel.PanelClosed
        {
            add { base.PanelClosed += value; }
            remove { base.PanelClosed -= value; }
        }

        event System.EventHandler IEspritTNGPanel.ApplyChanges
        {
            add { base.ApplyChanges += value; }
            remove { base.ApplyChanges -= value; }
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomDataView));
            this.host = new System.Windows.Forms.Integration.ElementHost();
            base.HeaderPanel.ClientArea.SuspendLayout();
            base.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            resources.ApplyResources(TitlePanel, "TitlePanel");
            // 
            // host
            // 
            resources.ApplyResources(this.host, "host");
            this.host.Name = "host";
            this.host.Child = null;
            // 
            // V_CustomData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.host);
            this.DeleteVisible = false;
            this.Name = "V_CustomData";
            this.Picture = ESPRIT_TNG.Properties.Resources.Icon16;
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.host, 1);
            base.HeaderPanel.ClientArea.ResumeLayout(false);
            base.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
