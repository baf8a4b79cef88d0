namespace ALDATO.Dialogs
{
	partial class AxisSettings
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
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
			this.components = new System.ComponentModel.Container();
			var appearance = new Infragistics.Win.Appearance();
			this.axisName = new Infragistics.Win.Misc.UltraLabel();
			this.gbLimits = new Infragistics.Win.Misc.UltraGroupBox();
			this.teMaxLimit = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.teMinLimit = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.cbUseLimits = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.teRapidFeedrate = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.teMaxFeedrate = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.uv = new Infragistics.Win.Misc.UltraValidator(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gbLimits)).BeginInit();
			this.gbLimits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teMaxLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teMinLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbUseLimits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRapidFeedrate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teMaxFeedrate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uv)).BeginInit();
			this.SuspendLayout();
			// 
			// axisName
			// 
			appearance.BackColor = System.Drawing.SystemColors.ActiveCaption;
			appearance.FontData.SizeInPoints = 10F;
			appearance.Image = global::ALDATO.Properties.Resources.LinearAxis;
			appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
			appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance.TextHAlignAsString = "Left";
			appearance.TextVAlignAsString = "Middle";
			this.axisName.Appearance = appearance;
			this.axisName.Dock = System.Windows.Forms.DockStyle.Top;
			this.axisName.Location = new System.Drawing.Point(0, 0);
			this.axisName.Name = "axisName";
			this.axisName.Size = new System.Drawing.Size(358, 19);
			this.axisName.TabIndex = 0;
			this.axisName.Text = "Axis";
			// 
			// gbLimits
			// 
			this.gbLimits.Controls.Add(this.teMaxLimit);
			this.gbLimits.Controls.Add(this.teMinLimit);
			this.gbLimits.Controls.Add(this.ultraLabel2);
			this.gbLimits.Controls.Add(this.ultraLabel1);
			this.gbLimits.Location = new System.Drawing.Point(3, 25);
			this.gbLimits.Name = "gbLimits";
			this.gbLimits.Size = new System.Drawing.Size(178, 55);
			this.gbLimits.TabIndex = 1;
			// 
			// teMaxLimit
			// 
			this.teMaxLimit.Location = new System.Drawing.Point(92, 28);
			this.teMaxLimit.Name = "teMaxLimit";
			this.teMaxLimit.Size = new System.Drawing.Size(80, 21);
			this.teMaxLimit.TabIndex = 5;
			this.uv.GetValidationSettings(this.teMaxLimit).DataType = typeof(double);
			this.uv.GetValidationSettings(this.teMaxLimit).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.AllSpaces;
			this.uv.GetValidationSettings(this.teMaxLimit).IsRequired = true;
			// 
			// teMinLimit
			// 
			this.teMinLimit.Location = new System.Drawing.Point(6, 28);
			this.teMinLimit.Name = "teMinLimit";
			this.teMinLimit.Size = new System.Drawing.Size(80, 21);
			this.teMinLimit.TabIndex = 3;
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.AutoSize = true;
			this.ultraLabel2.Location = new System.Drawing.Point(92, 14);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(26, 14);
			this.ultraLabel2.TabIndex = 4;
			this.ultraLabel2.Text = "Max";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.AutoSize = true;
			this.ultraLabel1.Location = new System.Drawing.Point(6, 14);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(22, 14);
			this.ultraLabel1.TabIndex = 2;
			this.ultraLabel1.Text = "Min";
			// 
			// cbUseLimits
			// 
			this.cbUseLimits.AutoSize = true;
			this.cbUseLimits.Checked = true;
			this.cbUseLimits.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUseLimits.Location = new System.Drawing.Point(16, 19);
			this.cbUseLimits.Name = "cbUseLimits";
			this.cbUseLimits.Size = new System.Drawing.Size(70, 17);
			this.cbUseLimits.TabIndex = 0;
			this.cbUseLimits.Text = "Use Limits";
			this.cbUseLimits.CheckedChanged += new System.EventHandler(this.cbUseLimits_CheckedChanged);
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.AutoSize = true;
			this.ultraLabel3.Location = new System.Drawing.Point(187, 30);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(82, 14);
			this.ultraLabel3.TabIndex = 6;
			this.ultraLabel3.Text = "Rapid Feedrate";
			// 
			// teRapidFeedrate
			// 
			this.teRapidFeedrate.Location = new System.Drawing.Point(275, 26);
			this.teRapidFeedrate.Name = "teRapidFeedrate";
			this.teRapidFeedrate.Size = new System.Drawing.Size(80, 21);
			this.teRapidFeedrate.TabIndex = 7;
			this.uv.GetValidationSettings(this.teRapidFeedrate).DataType = typeof(double);
			this.uv.GetValidationSettings(this.teRapidFeedrate).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.AllSpaces;
			this.uv.GetValidationSettings(this.teRapidFeedrate).IsRequired = true;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.AutoSize = true;
			this.ultraLabel4.Location = new System.Drawing.Point(196, 57);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(73, 14);
			this.ultraLabel4.TabIndex = 8;
			this.ultraLabel4.Text = "Max Feedrate";
			// 
			// teMaxFeedrate
			// 
			this.teMaxFeedrate.Location = new System.Drawing.Point(275, 53);
			this.teMaxFeedrate.Name = "teMaxFeedrate";
			this.teMaxFeedrate.Size = new System.Drawing.Size(80, 21);
			this.teMaxFeedrate.TabIndex = 9;
			this.uv.GetValidationSettings(this.teMaxFeedrate).DataType = typeof(double);
			this.uv.GetValidationSettings(this.teMaxFeedrate).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.AllSpaces;
			this.uv.GetValidationSettings(this.teMaxFeedrate).IsRequired = true;
			// 
			// AxisSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.teMaxFeedrate);
			this.Controls.Add(this.teRapidFeedrate);
			this.Controls.Add(this.cbUseLimits);
			this.Controls.Add(this.gbLimits);
			this.Controls.Add(this.ultraLabel4);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.axisName);
			this.Name = "AxisSettings";
			this.Size = new System.Drawing.Size(358, 83);
			((System.ComponentModel.ISupportInitialize)(this.gbLimits)).EndInit();
			this.gbLimits.ResumeLayout(false);
			this.gbLimits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.teMaxLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teMinLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbUseLimits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRapidFeedrate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teMaxFeedrate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uv)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Infragistics.Win.Misc.UltraLabel axisName;
		private Infragistics.Win.Misc.UltraGroupBox gbLimits;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbUseLimits;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor teMaxLimit;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor teMinLimit;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor teRapidFeedrate;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor teMaxFeedrate;
		private Infragistics.Win.Misc.UltraValidator uv;
	}
}
