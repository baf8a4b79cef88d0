/*
 * Edits one spindle's settings kept in an XML element. Assigning XmlElement fills the name label,
 * both RPM boxes and the direction combo, and SetValues writes the edited values back into that
 * same element, so XmlElement must be set first. Numbers are formatted and parsed with the current
 * culture.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using BrateTor.SimNCApiBasics;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ALDATO.Design;
using ALDATO.Properties;

namespace ALDATO.Dialogs
{
	public class SpindleSettings : UserControl, IXmlSettings
	{
		private XmlElement elt;

		private IContainer components;

		private UltraLabel spindleName;

		private UltraTextEditor teMaxRPM;

		private UltraTextEditor teRatioRPM;

		private UltraValidator uv;

		private UltraLabel ultraLabel1;

		private UltraLabel ultraLabel2;

		private UltraComboEditor cbSpindleDirection;

		private UltraLabel ultraLabel3;

		public XmlElement XmlElement
		{
			set
			{
				SVector3 sVector = default(SVector3);
				elt = value;
				spindleName.Text = elt.Attr<string>("name");
				teMaxRPM.Text = elt.Attr<double>("max-rpm").ToString(CultureInfo.CurrentCulture);
				teRatioRPM.Text = elt.Attr<double>("ratio-rpm").ToString(CultureInfo.CurrentCulture);
				sVector = elt.Attr<SVector3>("direction");
				// Only Z is shown; the combo items carry -1.0 (counterclockwise) and 1.0
				// (clockwise).
				cbSpindleDirection.Value = sVector.Z;
			}
			get
			{
				return elt;
			}
		}

		public SpindleSettings()
		{
			InitializeComponent();
		}

		public void SetValues()
		{
			// double.Parse throws on text that is not a number in the current culture.
			elt.Attr("max-rpm", double.Parse(teMaxRPM.Text, CultureInfo.CurrentCulture));
			elt.Attr("ratio-rpm", double.Parse(teRatioRPM.Text, CultureInfo.CurrentCulture));
			// X and Y are always written as zero, replacing whatever X and Y the element held.
			elt.Attr("direction", new SVector3(0.0, 0.0, (double)cbSpindleDirection.Value));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			this.spindleName = new Infragistics.Win.Misc.UltraLabel();
			this.teMaxRPM = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.teRatioRPM = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.uv = new Infragistics.Win.Misc.UltraValidator(this.components);
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.cbSpindleDirection = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)this.teMaxRPM).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.teRatioRPM).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.uv).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cbSpindleDirection).BeginInit();
			base.SuspendLayout();
			appearance.BackColor = System.Drawing.SystemColors.ActiveCaption;
			appearance.FontData.SizeInPoints = 10f;
			appearance.Image = ALDATO.Properties.Resources.Spindle;
			appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance.TextHAlignAsString = "Center";
			appearance.TextVAlignAsString = "Middle";
			this.spindleName.Appearance = appearance;
			this.spindleName.Dock = System.Windows.Forms.DockStyle.Top;
			this.spindleName.Location = new System.Drawing.Point(0, 0);
			this.spindleName.Name = "spindleName";
			this.spindleName.Size = new System.Drawing.Size(336, 19);
			this.spindleName.TabIndex = 0;
			this.teMaxRPM.Location = new System.Drawing.Point(71, 25);
			this.teMaxRPM.Name = "teMaxRPM";
			this.teMaxRPM.Size = new System.Drawing.Size(54, 21);
			this.teMaxRPM.TabIndex = 2;
			this.uv.GetValidationSettings(this.teMaxRPM).DataType = typeof(double);
			this.uv.GetValidationSettings(this.teMaxRPM).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullOrEmpty;
			this.uv.GetValidationSettings(this.teMaxRPM).IsRequired = true;
			this.teRatioRPM.Location = new System.Drawing.Point(71, 52);
			this.teRatioRPM.Name = "teRatioRPM";
			this.teRatioRPM.Size = new System.Drawing.Size(54, 21);
			this.teRatioRPM.TabIndex = 4;
			this.uv.GetValidationSettings(this.teRatioRPM).DataType = typeof(double);
			this.uv.GetValidationSettings(this.teRatioRPM).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullOrEmpty;
			this.uv.GetValidationSettings(this.teRatioRPM).IsRequired = true;
			this.ultraLabel1.AutoSize = true;
			this.ultraLabel1.Location = new System.Drawing.Point(8, 29);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(57, 14);
			this.ultraLabel1.TabIndex = 1;
			this.ultraLabel1.Text = "Max. U/min.";
			this.ultraLabel2.AutoSize = true;
			this.ultraLabel2.Location = new System.Drawing.Point(3, 56);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(62, 14);
			this.ultraLabel2.TabIndex = 3;
			this.ultraLabel2.Text = "Ratio U/min.";
			this.cbSpindleDirection.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem.DataValue = -1.0;
			valueListItem.DisplayText = "Counterclockwise";
			valueListItem2.DataValue = 1.0;
			valueListItem2.DisplayText = "Clockwise";
			this.cbSpindleDirection.Items.AddRange(new Infragistics.Win.ValueListItem[2]
			{
				valueListItem,
				valueListItem2
			});
			this.cbSpindleDirection.Location = new System.Drawing.Point(269, 52);
			this.cbSpindleDirection.Name = "cbSpindleDirection";
			this.cbSpindleDirection.Size = new System.Drawing.Size(64, 21);
			this.cbSpindleDirection.TabIndex = 6;
			this.ultraLabel3.AutoSize = true;
			this.ultraLabel3.Location = new System.Drawing.Point(131, 56);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(132, 14);
			this.ultraLabel3.TabIndex = 5;
			this.ultraLabel3.Text = "M3 /M4 Spindle direction";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			base.Controls.Add(this.cbSpindleDirection);
			base.Controls.Add(this.teRatioRPM);
			base.Controls.Add(this.teMaxRPM);
			base.Controls.Add(this.ultraLabel3);
			base.Controls.Add(this.ultraLabel2);
			base.Controls.Add(this.ultraLabel1);
			base.Controls.Add(this.spindleName);
			base.Name = "SpindleDetail";
			base.Size = new System.Drawing.Size(336, 76);
			((System.ComponentModel.ISupportInitialize)this.teMaxRPM).EndInit();
			((System.ComponentModel.ISupportInitialize)this.teRatioRPM).EndInit();
			((System.ComponentModel.ISupportInitialize)this.uv).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cbSpindleDirection).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
