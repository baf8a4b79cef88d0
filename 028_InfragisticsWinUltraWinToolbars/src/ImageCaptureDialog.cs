using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialog of the image editor that captures an image of the editor's size from the screen.
	/// The mouse is pressed on the capture target and dragged over the screen; the area around
	/// the pointer is shown enlarged and is taken when the button is released.
	/// </summary>
	internal class ImageCaptureDialog : System.Windows.Forms.Form
	{
		#region Private Members

		private ScreenSnapshot snapshot;
		private Bitmap image;
		private Label lblInstructions = new Label();
		private Label lblTarget = new Label();
		private PictureBox picPreview = new PictureBox();
		private Button cmdOK = new Button();
		private Button cmdCancel = new Button();

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the dialog that captures an image of the given size.
		/// </summary>
		/// <param name="imageSize">The size of the screen area that is captured.</param>
		internal ImageCaptureDialog( Size imageSize )
		{
			this.snapshot = new ScreenSnapshot( imageSize );
			this.snapshot.ImageChanged += new EventHandler( this.OnSnapshotImageChanged );

			this.lblInstructions.SetBounds( 8, 8, 272, 48 );
			this.lblTarget.SetBounds( 8, 64, 64, 64 );
			this.picPreview.SetBounds( 88, 64, 128, 128 );
			this.cmdOK.SetBounds( 124, 204, 75, 23 );
			this.cmdCancel.SetBounds( 205, 204, 75, 23 );

			this.lblTarget.BorderStyle = BorderStyle.Fixed3D;
			this.lblTarget.TextAlign = ContentAlignment.MiddleCenter;
			this.lblTarget.Cursor = Cursors.Cross;
			this.picPreview.BorderStyle = BorderStyle.FixedSingle;
			this.picPreview.Paint += new PaintEventHandler( this.picPreview_Paint );

			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.Enabled = false;
			this.cmdCancel.DialogResult = DialogResult.Cancel;

			this.lblInstructions.Text = SR.GetString( "ImageCaptureDlg_Instructions" );
			this.lblTarget.Text = SR.GetString( "ImageCaptureDlg_Target" );
			this.cmdOK.Text = SR.GetString( "ImageCaptureDlg_OK" );
			this.cmdCancel.Text = SR.GetString( "ImageCaptureDlg_Cancel" );
			this.Text = SR.GetString( "ImageCaptureDlg_Caption" );

			this.lblTarget.MouseDown += new MouseEventHandler( this.lblTarget_MouseDown );
			this.lblTarget.MouseMove += new MouseEventHandler( this.lblTarget_MouseMove );
			this.lblTarget.MouseUp += new MouseEventHandler( this.lblTarget_MouseUp );

			this.Controls.AddRange( new Control[] { this.lblInstructions, this.lblTarget, this.picPreview, this.cmdOK, this.cmdCancel } );

			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size( 288, 235 );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		#endregion //Constructor

		#region Image

		/// <summary>
		/// Returns the captured image, or null when nothing has been captured.
		/// </summary>
		internal Image Image
		{
			get { return this.image; }
		}

		#endregion //Image

		#region Dispose

		/// <summary>
		/// Ends a capture still running, which erases its frame from the screen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.snapshot )
			{
				this.snapshot.ImageChanged -= new EventHandler( this.OnSnapshotImageChanged );
				this.snapshot.Dispose();
				this.snapshot = null;
			}

			base.Dispose( disposing );
		}

		#endregion //Dispose

		#region Event Handlers

		private void lblTarget_MouseDown( object sender, MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left )
				return;

			// The target keeps the mouse capture, so its MouseMove and MouseUp follow the
			// pointer over the whole screen.
			this.lblTarget.Capture = true;
			this.snapshot.BeginCapture();
		}

		private void lblTarget_MouseMove( object sender, MouseEventArgs e )
		{
			this.snapshot.UpdateCapture();
		}

		private void lblTarget_MouseUp( object sender, MouseEventArgs e )
		{
			if ( !this.snapshot.IsCapturing )
				return;

			// Ending the capture takes the last image under the pointer and erases the frame.
			this.snapshot.EndCapture();
			this.lblTarget.Capture = false;
			this.cmdOK.Enabled = null != this.image;
		}

		private void OnSnapshotImageChanged( object sender, EventArgs e )
		{
			this.image = this.snapshot.Image;
			this.picPreview.Invalidate();
		}

		private void picPreview_Paint( object sender, PaintEventArgs e )
		{
			if ( null == this.image )
				return;

			// The captured pixels are drawn enlarged, each one as a block.
			e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
			e.Graphics.DrawImage( this.image, this.picPreview.ClientRectangle );
		}

		#endregion //Event Handlers
	}
}
