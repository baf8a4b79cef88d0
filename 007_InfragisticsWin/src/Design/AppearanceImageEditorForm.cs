/*
 * A dialog for choosing an image value, which is returned either as a position or key in an image
 * list or as an image loaded from a file. The constructor records the starting value, builds the
 * list, preview and buttons, fills the list with the matching item selected, and then shows the
 * preview. Picking a list item or loading a file replaces selectedImage. UpdatePreview turns
 * whichever form selectedImage holds into the picture shown. The caller reads SelectedImage once
 * the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// The dialog of the appearance image editor: picks an image of the control's image list
	/// (kept as its index, or its key when the value was a key) or loads an image from a file.
	/// </summary>
	public class AppearanceImageEditorForm : Form
	{
		private readonly ImageList imageList;
		private readonly ListView listView;
		private readonly PictureBox preview;
		private readonly bool useKeys;
		private object selectedImage;

		/// <summary>
		/// Creates the dialog for the property <paramref name="propertyName"/> whose current
		/// value is <paramref name="value"/> (an index, a key, an image or null).
		/// </summary>
		public AppearanceImageEditorForm( ITypeDescriptorContext context, IServiceProvider provider, object value, ImageList imageList, string propertyName )
		{
			this.imageList = imageList;
			// Only a string starting value makes list picks come back as keys. For example, with a
			// starting value of "Save", picking the item keyed "Open" gives "Open", while an int
			// starting value always gives the index.
			this.useKeys = value is string;
			this.selectedImage = value;

			this.Text = string.IsNullOrEmpty( propertyName ) ? "Image" : propertyName;
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size( 420, 300 );
			this.MinimumSize = new Size( 320, 240 );

			// The list stays disabled when there is no image list or it has no images, so no pick
			// can change the value.
			this.listView = new ListView
			{
				Location = new Point( 8, 8 ),
				Size = new Size( 250, 250 ),
				Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
				MultiSelect = false,
				HideSelection = false,
				View = View.LargeIcon,
				LargeImageList = imageList,
				Enabled = imageList != null && imageList.Images.Count > 0
			};
			// The handler is attached before FillImageList, so it also sees any selection made
			// while filling.
			this.listView.SelectedIndexChanged += this.OnListSelectionChanged;
			this.Controls.Add( this.listView );

			this.preview = new PictureBox
			{
				Location = new Point( 266, 8 ),
				Size = new Size( 146, 146 ),
				Anchor = AnchorStyles.Top | AnchorStyles.Right,
				BorderStyle = BorderStyle.FixedSingle,
				SizeMode = PictureBoxSizeMode.Zoom
			};
			this.Controls.Add( this.preview );

			Button browse = new Button { Text = "From File...", Location = new Point( 266, 162 ), Width = 146, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			browse.Click += this.OnBrowse;
			this.Controls.Add( browse );

			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point( 256, 266 ), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point( 337, 266 ), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			this.Controls.Add( ok );
			this.Controls.Add( cancel );
			this.AcceptButton = ok;
			this.CancelButton = cancel;

			this.FillImageList( value );
			this.UpdatePreview();
		}

		/// <summary>
		/// The chosen value: an image list index or key, or an image; null when nothing was chosen.
		/// </summary>
		public object SelectedImage
		{
			get { return this.selectedImage; }
		}

		private void FillImageList( object value )
		{
			if ( this.imageList == null )
				return;

			for ( int i = 0; i < this.imageList.Images.Count; i++ )
			{
				// An image without a key is shown by its index, so the third unnamed image appears
				// as "2".
				string key = this.imageList.Images.Keys.Count > i ? this.imageList.Images.Keys[i] : null;
				ListViewItem item = new ListViewItem( string.IsNullOrEmpty( key ) ? i.ToString() : key, i );
				// The Tag holds the index that OnListSelectionChanged reads back.
				item.Tag = i;
				this.listView.Items.Add( item );

				// The key comparison is ordinal and case-sensitive, so "save" does not select
				// "Save".
				if ( ( value is int && (int)value == i ) || ( value is string && string.Equals( (string)value, key, StringComparison.Ordinal ) ) )
					item.Selected = true;
			}
		}

		private void OnListSelectionChanged( object sender, EventArgs e )
		{
			// Clearing the selection in OnBrowse lands here with no item selected, and returning
			// keeps the image loaded from the file.
			if ( this.listView.SelectedItems.Count == 0 )
				return;

			int index = (int)this.listView.SelectedItems[0].Tag;
			string key = this.imageList.Images.Keys.Count > index ? this.imageList.Images.Keys[index] : null;

			// A key is used only when keys are wanted and the image has one; otherwise the index
			// is used.
			this.selectedImage = this.useKeys && !string.IsNullOrEmpty( key ) ? (object)key : index;
			this.UpdatePreview();
		}

		private void OnBrowse( object sender, EventArgs e )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico;*.tif;*.tiff|All files|*.*";

				// Cancelling the file dialog keeps the current choice.
				if ( dialog.ShowDialog( this ) != DialogResult.OK )
					return;

				try
				{
					// The file is read into memory so it is not kept locked.
					byte[] bytes = File.ReadAllBytes( dialog.FileName );
					// The loaded image replaces any index or key, so SelectedImage now returns an
					// Image.
					this.selectedImage = Image.FromStream( new MemoryStream( bytes ) );
					this.listView.SelectedItems.Clear();
					this.UpdatePreview();
				}
				catch ( Exception ex )
				{
					// If reading or decoding fails, the previous choice is kept and only the error
					// message is shown.
					MessageBox.Show( this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}

		private void UpdatePreview()
		{
			// An index outside the list, or a key it lacks, resolves to null and blanks the
			// preview; with three images, index 5 shows nothing.
			Image image = this.selectedImage as Image;

			if ( image == null && this.imageList != null )
			{
				if ( this.selectedImage is int && (int)this.selectedImage >= 0 && (int)this.selectedImage < this.imageList.Images.Count )
					image = this.imageList.Images[(int)this.selectedImage];
				else if ( this.selectedImage is string && this.imageList.Images.ContainsKey( (string)this.selectedImage ) )
					image = this.imageList.Images[(string)this.selectedImage];
			}

			this.preview.Image = image;
		}
	}
}
