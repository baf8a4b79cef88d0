/*
 * A resizable tool window that previews an image stretched with a given set of background stretch
 * margins. The constructor only stores the image and margins. The Load handler sizes the window
 * and then builds a docked, text-less progress bar whose appearance background is that image with
 * those margins, so resizing the window shows the stretch. SetMargins later swaps in new margins,
 * and closing the window is cancelled in favour of clearing the owner's preview check box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Summary description for ImageBackgroundStretchMarginsPreviewForm.
	/// </summary>
	public class ImageBackgroundStretchMarginsPreviewForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Drawing.Image image;
		private ImageBackgroundStretchMargins margins;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar;

		public ImageBackgroundStretchMarginsPreviewForm(System.Drawing.Image image, ImageBackgroundStretchMargins margins)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.InitDialogStrings();
			this.image = image;
			this.margins = margins;
                
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 118);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageBackgroundStretchMarginsPreviewForm";
			this.ShowInTaskbar = false;
			this.Text = "Resize this dialog to preview your stretched image.";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ImageBackgroundStretchMarginsPreviewForm_Closing);
			this.Load += new System.EventHandler(this.ImageBackgroundStretchMarginsPreviewForm_Load);
			
		}
		#endregion

		#region Handle Dialog Strings
		private void InitDialogStrings()
		{
			this.Text = SR.GetString("ImageBackgroundStretchMarginsPreview_DialogTitle");

		}
		#endregion

		#region Load

		private void ImageBackgroundStretchMarginsPreviewForm_Load(object sender, System.EventArgs e)
		{
			// The client area starts at twice the image size, so a 40x30 image gives 80x60; image
			// must be non-null by the time Load runs.
			this.ClientSize = new System.Drawing.Size(image.Size.Width * 2,image.Size.Height*2);
			Screen screen = Utilities.ScreenFromRectangle( this.Bounds );
			System.Drawing.Rectangle workingArea = screen.WorkingArea;

			if (this.Size.Width > workingArea.Width)
			{
				// BoundsSpecified.Width makes SetBounds change only the width, so the zero x, y
				// and height arguments are ignored.
				this.SetBounds( 0, 0, workingArea.Width, 0, System.Windows.Forms.BoundsSpecified.Width );
				if (this.Left < 0) this.Left = 0;
			}
			if (this.Size.Height > workingArea.Height)
			{
				this.SetBounds( 0, 0, 0, workingArea.Height, System.Windows.Forms.BoundsSpecified.Height );
				if (this.Top < 0) this.Top = 0;
			}

			this.ultraProgressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.ultraProgressBar.TextVisible = false;
			this.ultraProgressBar.UseOsThemes = DefaultableBoolean.False;
			this.ultraProgressBar.Value = 0;
			this.ultraProgressBar.Appearance.ImageBackground = image;
			this.ultraProgressBar.Appearance.ImageBackgroundStretchMargins = margins;
			this.ultraProgressBar.BorderStyle = UIElementBorderStyle.None;
			// Fill docking makes the bar track the form's client area, so resizing the dialog
			// resizes the stretched background.
			this.ultraProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(this.ultraProgressBar);
		}

		#endregion Load

		#region SetMargins

		/// <summary>
		/// The progress bar is created only in the Load handler, so this must be called after the
		/// form has loaded.
		/// </summary>
		internal void  SetMargins(ImageBackgroundStretchMargins margins)
		{
			this.ultraProgressBar.Appearance.ImageBackgroundStretchMargins = margins;
			this.Invalidate();
		}

		#endregion SetMargins

		#region Closing

		private void ImageBackgroundStretchMarginsPreviewForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The form is never actually closed here; the cast on the next line requires Owner to
			// be an ImageBackgroundStretchMarginsTypeEditorForm.
			e.Cancel = true;
			((ImageBackgroundStretchMarginsTypeEditorForm)this.Owner).chkPreview.Checked = false;
		}

		#endregion Closing


	}
}
