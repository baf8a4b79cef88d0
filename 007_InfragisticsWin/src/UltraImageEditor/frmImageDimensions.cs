/*
 * Implements a modal dialog that asks for an image width and height, each limited to 1 through
 * MaximumDimensions. ShowMe fills both text boxes with the initial size, disables OK and shows the
 * form. Every text change revalidates both boxes, and OK is enabled only when both pass. Accepting
 * parses the text into Dimensions, while Cancel leaves Dimensions empty for the caller to test.
 */
namespace Infragistics.Win.UltraImageEditor
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win;

    /// <summary>
    /// Class that encapsulates a form to prompt for an image's height and width.
    /// </summary>
	public class frmImageDimensions : System.Windows.Forms.Form
	{
		#region Private Variables

		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.TextBox txtWidth;
		private System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.ErrorProvider errorProvider;

		/// <summary>
		/// Fallback values used by the OK handler when a box cannot be parsed.
		/// </summary>
		private Size initialDimensions = Size.Empty;
		private Size dimensions = Size.Empty;
		/// <summary>
		/// Effectively unlimited until a caller sets MaximumDimensions.
		/// </summary>
		private Size maxDimensions = new Size( Int32.MaxValue, Int32.MaxValue );

		#endregion Private Variables

		#region Constructor(s)

		/// <summary>
		/// Initializes a new instance of the <see cref="frmImageDimensions"/> class.
		/// </summary>
		public frmImageDimensions()
		{
			this.InitializeComponent();
			
			// The text assignments in the sizing constructor run after this line. Their
			// TextChanged checks can re-enable OK when both initial values are valid.
			this.cmdOk.Enabled = false;
			this.InitializeDialogStrings();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="frmImageDimensions"/> class.
		/// </summary>
        /// <param name="initialDimensions">Initial dimensions of the image.</param>
		public frmImageDimensions( Size initialDimensions ) : this()
		{
			this.initialDimensions = initialDimensions;

			this.txtWidth.Text = initialDimensions.Width.ToString();
			this.txtHeight.Text = initialDimensions.Height.ToString();
		}

		#endregion Constructor(s)

		#region Private Methods

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.lblWidth = new System.Windows.Forms.Label();
			this.txtWidth = new System.Windows.Forms.TextBox();
			this.txtHeight = new System.Windows.Forms.TextBox();
			this.lblHeight = new System.Windows.Forms.Label();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.Location = new System.Drawing.Point( 24, 16 );
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size( 36, 13 );
			this.lblWidth.TabIndex = 0;
			this.lblWidth.Text = "&Width:";
			// 
			// txtWidth
			// 
			this.txtWidth.Location = new System.Drawing.Point( 72, 13 );
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new System.Drawing.Size( 50, 20 );
			this.txtWidth.TabIndex = 1;
			this.txtWidth.Text = "";
			this.txtWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtWidth_KeyPress );
			this.txtWidth.Validating += new System.ComponentModel.CancelEventHandler( this.TextBox_Validating );
			this.txtWidth.TextChanged += new System.EventHandler( this.TextBox_TextChanged );
			// 
			// txtHeight
			// 
			this.txtHeight.Location = new System.Drawing.Point( 72, 40 );
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Size = new System.Drawing.Size( 50, 20 );
			this.txtHeight.TabIndex = 3;
			this.txtHeight.Text = "";
			this.txtHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtWidth_KeyPress );
			this.txtHeight.Validating += new System.ComponentModel.CancelEventHandler( this.TextBox_Validating );
			this.txtHeight.TextChanged += new System.EventHandler( this.TextBox_TextChanged );
			// 
			// lblHeight
			// 
			this.lblHeight.AutoSize = true;
			this.lblHeight.Location = new System.Drawing.Point( 24, 45 );
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size( 40, 13 );
			this.lblHeight.TabIndex = 2;
			this.lblHeight.Text = "&Height:";
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point( 16, 80 );
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size( 64, 24 );
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Text = "Ok";
			this.cmdOk.Click += new System.EventHandler( this.cmdOk_Click );
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point( 88, 80 );
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size( 64, 24 );
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler( this.cmdCancel_Click );
			// 
			// errorProvider
			// 
			this.errorProvider.DataMember = null;
			// 
			// frmImageDimensions
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size( 170, 112 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] { this.cmdCancel,
																this.cmdOk,
																this.txtHeight,
																this.lblHeight,
																this.lblWidth,
																this.txtWidth} );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmImageDimensions";
			this.Text = "Set Image Dimensions";
			this.ResumeLayout( false );
		}
		#endregion InitializeComponent

        #region Dimensions

        /// <summary>
        /// The <see cref="Size"/> of the chosen image dimensions if the user accepted the dialog; otherwise <see cref="Size.IsEmpty"/> is true.
        /// </summary>
        /// <seealso cref="MaximumDimensions"/>
        public Size Dimensions
		{
			get
			{
				return this.dimensions;				
			}
		}

        #endregion //Dimensions

        #region MaximumDimensions

        /// <summary>
        /// Property that exposes the maximum image height and width.
        /// </summary>
        /// <seealso cref="Dimensions"/>
        public Size MaximumDimensions
		{
			get
			{
				return this.maxDimensions;
			}
			set
			{
				// Non-positive limits are rejected, because they would leave no valid entry.
				if ( value == this.maxDimensions )
					return;

				if ( value.Width <= 0 || value.Height <= 0 )
					throw new ArgumentException();

				this.maxDimensions = value;
			}
		}

        #endregion //MaximumDimensions

		#region ShowMe

		/// <summary>
		/// Displays the form.
		/// </summary>
        /// <param name="initialDimensions">The initial <see cref="Size"/> of the image.</param>
        public void ShowMe( Size initialDimensions )
		{
			// Setting the text fires TextChanged, which may enable OK. The explicit disable
			// afterwards keeps OK off until the user edits a value.
			this.initialDimensions = initialDimensions;			
			this.txtWidth.Text = initialDimensions.Width.ToString();
			this.txtHeight.Text = initialDimensions.Height.ToString();								
			this.txtWidth.SelectAll();
			this.txtWidth.Select();
			this.cmdOk.Enabled = false;			

			this.StartPosition = FormStartPosition.CenterParent;
			// Cleared before showing, so a cancel or window close leaves Dimensions empty.
			this.dimensions = Size.Empty;
			this.ShowDialog();
		}

		#endregion ShowMe

		#region Helper Methods

		// Initialize Dialog strings from the resource strings:

		private void InitializeDialogStrings()
		{
			this.Text = Infragistics.Shared.SR.GetString( "ImageEditor_ImgDimensionsTitle" );
			this.cmdCancel.Text = Infragistics.Shared.SR.GetString( "DialogCancel" );
			this.cmdOk.Text = Infragistics.Shared.SR.GetString( "DialogOK" );
			this.lblHeight.Text = Infragistics.Shared.SR.GetString( "ImageEditor_ImgDimensionsHeight" );
			this.lblWidth.Text = Infragistics.Shared.SR.GetString( "ImageEditor_ImgDimensionsWidth" );			
		}

		// Textbox Validation helper:

		private bool ValidateTextBox( TextBox textBox )
		{
			// Returns false when the text does not parse, including numbers too large for Int32.
			// In that case no error icon is set.
			try
			{
				bool textIsValid = textBox.Text.Trim().Length > 0;

				// Empty or blank text keeps -1, which fails the range check below.
				int val = -1;

				if ( textIsValid )
					val = Convert.ToInt32( textBox.Text, 10 );

				// Each box is checked against its own limit: height against
				// MaximumDimensions.Height, width against Width.
				int max = ( textBox == this.txtHeight ) ?
					this.maxDimensions.Height :
					this.maxDimensions.Width;

				if ( val > max || val < 1 )
				{
					this.errorProvider.SetError( textBox, Infragistics.Shared.SR.GetString( "ImageEditor_InvalidSize", max ) );
					return false;
				}

				this.errorProvider.SetError( textBox, null );
				return true;
			}
			catch
			{
				return false;
			}
		}

		// Calculates image Size from form's Controls:

		private void cmdOk_Click( object sender, System.EventArgs e )
		{
			// If a box's text cannot be parsed, the initial dimension for that axis is kept
			// instead.
			int newWidth = this.initialDimensions.Width;
			int newHeight = this.initialDimensions.Height;

			try
			{
				newWidth = Convert.ToInt32( this.txtWidth.Text, 10 );
			}
			catch
			{
			}

			try
			{
				newHeight = Convert.ToInt32( this.txtHeight.Text, 10 );
			}
			catch
			{
			}
			
			// negative input is turned into a positive size
			newWidth = System.Math.Abs(newWidth);
			newHeight = System.Math.Abs(newHeight);
			this.dimensions = new Size( newWidth, newHeight );
			// Setting DialogResult ends ShowDialog, and the caller reads Dimensions afterwards.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		// [Cancel] button handler:

		private void cmdCancel_Click( object sender, System.EventArgs e )
		{
			// The button's DialogResult property closes the form. This handler only clears the
			// result.
			this.dimensions = Size.Empty;
		}

		// validation help:
		private void TextBox_TextChanged( object sender, EventArgs e )
		{
			// The && short-circuits. When height is invalid, width is not rechecked and its error
			// icon is not updated.
			bool fValid = 
				this.ValidateTextBox( this.txtHeight ) &&
				this.ValidateTextBox( this.txtWidth );

			this.cmdOk.Enabled = fValid;
		}

		private void TextBox_Validating( object sender, System.ComponentModel.CancelEventArgs e )
		{
		}

		private void txtWidth_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			// Both boxes use this handler. Only digits and control keys such as Backspace get
			// through, so a typed minus sign is blocked.
			if ( ! char.IsNumber( e.KeyChar ) && ! char.IsControl( e.KeyChar ) )
				e.Handled = true;
		}
		
		#endregion Helper Methods

		#endregion Private Methods
	} // frmImageDimensions
}
