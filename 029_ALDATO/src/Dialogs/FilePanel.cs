/*
 * User control that frames a picture, a check box that starts checked, a text editor and a
 * formatted link label in a bordered, transparent panel. Positions and texts come from the
 * control's resources. The four child controls are public, so the dialog that hosts the panel
 * reads and sets them directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DPTechnology.SecSystem;
using Infragistics.Win.FormattedLinkLabel;

using gdml;
using ALDATO.Properties;

namespace ALDATO.Dialogs
{
	// --------------------------------------------------------------------------
	public class FilePanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.PictureBox picture;
		public System.Windows.Forms.CheckBox check;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor filename;
		public Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel label;

		// --------------------------------------------------------------------------
		public FilePanel()
		{
			// Lets the panel itself take focus. It is set before InitializeComponent creates the
			// child controls.
			SetStyle(ControlStyles.Selectable, true);
			InitializeComponent();
		}

		// --------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// --------------------------------------------------------------------------
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilePanel));
			this.picture = new System.Windows.Forms.PictureBox();
			this.check = new System.Windows.Forms.CheckBox();
			this.filename = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filename)).BeginInit();
			this.SuspendLayout();
			// 
			// picture
			// 
			resources.ApplyResources(this.picture, "picture");
			this.picture.Name = "picture";
			this.picture.TabStop = false;
			// 
			// check
			// 
			resources.ApplyResources(this.check, "check");
			this.check.Checked = true;
			this.check.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check.Name = "check";
			this.check.UseVisualStyleBackColor = true;
			// 
			// filename
			// 
			resources.ApplyResources(this.filename, "filename");
			this.filename.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
			this.filename.Name = "filename";
			// 
			// label
			// 
			resources.ApplyResources(this.label, "label");
			this.label.Name = "label";
			this.label.TabStop = true;
			// 
			// FilePanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.label);
			this.Controls.Add(this.filename);
			this.Controls.Add(this.check);
			this.Controls.Add(this.picture);
			this.Name = "FilePanel";
			((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filename)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
