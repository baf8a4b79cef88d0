/*
 * Edits one axis stored as an XmlElement. Assigning XmlElement picks unit converters from the
 * element name and fills the check box and text boxes from its attributes; SetValues parses the
 * texts back through the same converters, so XmlElement must be set first.
 */
namespace ALDATO.Dialogs
{
	using System;
	using System.Windows.Forms;
	using System.Xml;
	using ALDATO.Design;

	public partial class AxisSettings : UserControl, IXmlSettings
	{
		private UnitDoubleConverter convLength;
		private UnitDoubleConverter convSpeed;
		private XmlElement elt;

		public AxisSettings()
		{
			InitializeComponent();
			// Overrides the designer's double type with string, so the validator only rejects
			// blank or all-spaces text and keeps focus there; parsing is left to the converters.
			foreach (var te in new[] {teMinLimit, teMaxLimit, teRapidFeedrate, teMaxFeedrate})
			{
				var vs = uv.GetValidationSettings(te);
				vs.DataType = typeof(string);
				vs.IsRequired = true;
				vs.EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.AllSpaces;
				vs.RetainFocusOnError = true;
				uv.SetValidationSettings(te, vs);
			}
		}

		public void SetValues()
		{
			elt.Attr("use_limits", cbUseLimits.Checked);
			elt.Attr("min", convLength.ConvertFrom(teMinLimit.Text));
			elt.Attr("max", convLength.ConvertFrom(teMaxLimit.Text));
			elt.Attr("rapid_feed", convSpeed.ConvertFrom(teRapidFeedrate.Text));
			elt.Attr("max_feed", convSpeed.ConvertFrom(teMaxFeedrate.Text));
		}

		public XmlElement XmlElement
		{
			get => elt;
			set
			{
				elt = value;
				axisName.Text = elt.Attr<string>("name");

				if (elt.LocalName == "linear_axis")
				{
					axisName.Appearance.Image = Properties.Resources.LinearAxis;
					convLength = new LengthConverter();
					convSpeed = new LinearSpeedConverter();
				}
				else if (elt.LocalName == "rotation_axis")
				{
					axisName.Appearance.Image = Properties.Resources.RotationAxis;
					convLength = new AngleConverter();
					convSpeed = new AngularSpeedConverter();
				}
				else
				{
					axisName.Appearance.Image = null;
				}

				// Changing Checked here fires cbUseLimits_CheckedChanged, enabling or disabling
				// the limit boxes.
				cbUseLimits.Checked = elt.Attr("use_limits");
				teMinLimit.Text = convLength.ConvertToString(elt.Attr<double>("min"));
				teMaxLimit.Text = convLength.ConvertToString(elt.Attr<double>("max"));
				teRapidFeedrate.Text = convSpeed.ConvertToString(elt.Attr<double>("rapid_feed"));
				teMaxFeedrate.Text = convSpeed.ConvertToString(elt.Attr<double>("max_feed"));
			}
		}

		private void cbUseLimits_CheckedChanged(object sender, EventArgs e)
		{
			gbLimits.Enabled = cbUseLimits.Checked;
		}
	}
}
