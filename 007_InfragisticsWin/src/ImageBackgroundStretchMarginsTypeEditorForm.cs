using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The dialog of <see cref="ImageBackgroundStretchMarginsTypeEditor"/>: the left, top, right
	/// and bottom margins, and a Preview box that shows the image stretched in a resizable
	/// <see cref="ImageBackgroundStretchMarginsPreviewForm"/>.
	/// </summary>
	public class ImageBackgroundStretchMarginsTypeEditorForm : Form
	{
		private readonly Image image;
		private readonly NumericUpDown left;
		private readonly NumericUpDown top;
		private readonly NumericUpDown right;
		private readonly NumericUpDown bottom;
		private ImageBackgroundStretchMarginsPreviewForm previewForm;

		/// <summary>
		/// Shows the preview window while checked; the preview form clears it when closed.
		/// </summary>
		internal CheckBox chkPreview;

		/// <summary>
		/// Creates the dialog for <paramref name="image"/> (may be null: the preview is then
		/// unavailable) starting at <paramref name="margins"/>.
		/// </summary>
		public ImageBackgroundStretchMarginsTypeEditorForm( Image image, ImageBackgroundStretchMargins margins )
		{
			this.image = image;

			if ( margins == null )
				margins = ImageBackgroundStretchMargins.Empty;

			this.Text = "Image Background Stretch Margins";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size( 260, 170 );

			int maxExtent = image != null ? Math.Max( image.Width, image.Height ) : 10000;

			this.left = this.AddMargin( "Left:", 12, margins.Left, maxExtent );
			this.top = this.AddMargin( "Top:", 40, margins.Top, maxExtent );
			this.right = this.AddMargin( "Right:", 68, margins.Right, maxExtent );
			this.bottom = this.AddMargin( "Bottom:", 96, margins.Bottom, maxExtent );

			this.chkPreview = new CheckBox { Text = "Preview", Location = new Point( 12, 132 ), AutoSize = true, Enabled = image != null };
			this.chkPreview.CheckedChanged += this.OnPreviewCheckedChanged;
			this.Controls.Add( this.chkPreview );

			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point( 92, 128 ), Width = 75 };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point( 173, 128 ), Width = 75 };
			this.Controls.Add( ok );
			this.Controls.Add( cancel );
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		private NumericUpDown AddMargin( string caption, int y, int value, int maximum )
		{
			this.Controls.Add( new Label { Text = caption, Location = new Point( 12, y + 3 ), AutoSize = true } );

			NumericUpDown box = new NumericUpDown
			{
				Location = new Point( 92, y ),
				Width = 80,
				Minimum = 0,
				Maximum = Math.Max( maximum, value ),
				Value = Math.Max( 0, value )
			};

			box.ValueChanged += this.OnMarginChanged;
			this.Controls.Add( box );
			return box;
		}

		/// <summary>
		/// The margins as set in the dialog.
		/// </summary>
		public ImageBackgroundStretchMargins Margins
		{
			get
			{
				return new ImageBackgroundStretchMargins( (int)this.left.Value, (int)this.top.Value, (int)this.right.Value, (int)this.bottom.Value );
			}
		}

		private void OnMarginChanged( object sender, EventArgs e )
		{
			if ( this.previewForm != null && this.previewForm.Visible )
				this.previewForm.SetMargins( this.Margins );
		}

		private void OnPreviewCheckedChanged( object sender, EventArgs e )
		{
			if ( this.chkPreview.Checked && this.image != null )
			{
				if ( this.previewForm == null || this.previewForm.IsDisposed )
					this.previewForm = new ImageBackgroundStretchMarginsPreviewForm( this.image, this.Margins );

				this.previewForm.SetMargins( this.Margins );
				this.previewForm.Show( this );
			}
			else if ( this.previewForm != null && !this.previewForm.IsDisposed )
				this.previewForm.Hide();
		}

		/// <summary>
		/// Releases the preview window with the dialog.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.previewForm != null )
			{
				this.previewForm.Dispose();
				this.previewForm = null;
			}

			base.Dispose( disposing );
		}
	}
}
