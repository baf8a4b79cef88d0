using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// The dialog in which the image editor's user picks a color on a color wheel, seeing the
	/// chosen color beside it.
	/// </summary>
	internal class ColorChooser : Form
	{
		#region Private Members

		private readonly ColorWheelControl colorWheel;
		private readonly Panel preview;
		private readonly Button okButton;
		private readonly Button cancelButton;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Layout for a 300x260 client area with 8px margins. The wheel spans x 8-228 and the
		/// swatch x 236-292. OK (136-211) and Cancel (217-292) sit on one row at y 224-249.
		/// </summary>
		public ColorChooser()
		{
			this.Text = SR.GetString( "ColorEditorTabCustom" );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size( 300, 260 );

			this.colorWheel = new ColorWheelControl();
			this.colorWheel.Bounds = new Rectangle( 8, 8, 220, 200 );
			// The wheel lives exactly as long as this form, so this handler is never detached.
			this.colorWheel.ColorChanged += this.OnColorWheelColorChanged;

			this.preview = new Panel();
			this.preview.Bounds = new Rectangle( 236, 8, 56, 56 );
			this.preview.BorderStyle = BorderStyle.FixedSingle;

			this.okButton = new Button();
			this.okButton.Text = SR.GetString( "DialogOK" );
			// Setting a button's DialogResult closes the modal dialog and returns that result when
			// the button is clicked.
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Bounds = new Rectangle( 136, 224, 75, 25 );

			this.cancelButton = new Button();
			this.cancelButton.Text = SR.GetString( "DialogCancel" );
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Bounds = new Rectangle( 217, 224, 75, 25 );

			this.Controls.AddRange( new Control[] { this.colorWheel, this.preview, this.okButton, this.cancelButton } );
			// Enter acts as OK and Esc acts as Cancel.
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
		}

		#endregion Constructor

		#region Color

		/// <summary>
		/// The chosen color.
		/// </summary>
		public Color Color
		{
			get { return this.colorWheel.Color; }
			set
			{
				// The swatch is also set here, so it matches the value without waiting on the
				// wheel's ColorChanged event.
				this.colorWheel.Color = value;
				this.preview.BackColor = value;
			}
		}

		/// <summary>
		/// Keeps the swatch in step with every change the user makes on the wheel.
		/// </summary>
		private void OnColorWheelColorChanged( object sender, EventArgs e )
		{
			this.preview.BackColor = this.colorWheel.Color;
		}

		#endregion Color
	}
}
