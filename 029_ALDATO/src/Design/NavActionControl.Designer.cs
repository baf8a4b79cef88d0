namespace ALDATO.Design {
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;
    
    
    public partial class NavActionControl {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavActionControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ddb = new Infragistics.Win.Misc.UltraDropDownButton();
            this.pcc = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.lbl = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // ddb
            // 
            this.ddb.AcceptsFocus = false;
            resources.ApplyResources(this.ddb, "ddb");
            appearance1.Image = global::ALDATO.Properties.Resources.Mouse_R_16;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Right;
            resources.ApplyResources(appearance1, "appearance1");
            this.ddb.Appearance = appearance1;
            this.ddb.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.ddb.Name = "ddb";
            this.ddb.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.ddb.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // pcc
            // 
            this.pcc.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.None;
            this.pcc.Opening += new System.ComponentModel.CancelEventHandler(this.pcc_Opening);
            this.pcc.Closed += new System.EventHandler(this.pcc_Closed);
            // 
            // lbl
            // 
            resources.ApplyResources(this.lbl, "lbl");
            resources.ApplyResources(appearance2, "appearance2");
            this.lbl.Appearance = appearance2;
            this.lbl.Name = "lbl";
            // 
            // NavActionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.ddb);
            this.Name = "NavActionControl";
            this.ResumeLayout(false);
        }
        #endregion

        private Infragistics.Win.Misc.UltraDropDownButton ddb;
        private Infragistics.Win.Misc.UltraLabel lbl;
        private Infragistics.Win.Misc.UltraPopupControlContainer pcc;
    }
}
