using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

namespace Infragistics.Win
{
	/// <summary>
	/// A dialog that edits an image with an <see cref="UltraImageEditor.UltraImageEditor"/>: a
	/// choice of drawing tool, undo/redo, and the floating text toolbar while the text tool is
	/// chosen. The edited image is <see cref="EditedImage"/> after OK.
	/// </summary>
	internal class frmImageEditor : Form
	{
		private readonly UltraImageEditor.UltraImageEditor imageEditor;
		private readonly ComboBox modeCombo;
		private frmTextToolbar textToolbar;

		/// <summary>
		/// Creates the dialog for <paramref name="image"/> (null starts a blank 16x16 image).
		/// </summary>
		internal frmImageEditor( Image image )
		{
			this.Text = "Image Editor";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.ClientSize = new Size( 480, 400 );

			Panel top = new Panel { Dock = DockStyle.Top, Height = 34 };

			this.modeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point( 8, 6 ), Width = 200 };

			foreach ( ImageEditMode mode in Enum.GetValues( typeof( ImageEditMode ) ) )
				this.modeCombo.Items.Add( mode );

			top.Controls.Add( this.modeCombo );

			Button undo = new Button { Text = "Undo", Location = new Point( 216, 5 ), Width = 60 };
			Button redo = new Button { Text = "Redo", Location = new Point( 282, 5 ), Width = 60 };
			top.Controls.Add( undo );
			top.Controls.Add( redo );

			Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right, Width = 75 };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right, Width = 75 };
			ok.Location = new Point( this.ClientSize.Width - 166, 8 );
			cancel.Location = new Point( this.ClientSize.Width - 83, 8 );
			bottom.Controls.Add( ok );
			bottom.Controls.Add( cancel );
			this.AcceptButton = ok;
			this.CancelButton = cancel;

			this.imageEditor = new UltraImageEditor.UltraImageEditor { Dock = DockStyle.Fill };

			if ( image != null )
				this.imageEditor.SetImage( image );
			else
				this.imageEditor.SetImage( new Bitmap( 16, 16 ) );

			this.Controls.Add( this.imageEditor );
			this.Controls.Add( top );
			this.Controls.Add( bottom );

			this.modeCombo.SelectedItem = this.imageEditor.EditMode;
			this.modeCombo.SelectedIndexChanged += this.OnModeSelected;
			this.imageEditor.EditModeChanged += this.OnEditModeChanged;
			this.imageEditor.DrawingFontChanged += this.OnDrawingFontChanged;
			undo.Click += delegate { if ( this.imageEditor.CanUndo ) this.imageEditor.Undo(); };
			redo.Click += delegate { if ( this.imageEditor.CanRedo ) this.imageEditor.Redo(); };
		}

		/// <summary>
		/// The image as edited.
		/// </summary>
		internal Bitmap EditedImage
		{
			get { return this.imageEditor.GetImage(); }
		}

		private void OnModeSelected( object sender, EventArgs e )
		{
			if ( this.modeCombo.SelectedItem is ImageEditMode )
				this.imageEditor.EditMode = (ImageEditMode)this.modeCombo.SelectedItem;
		}

		/// <summary>
		/// Keeps the tool choice in step with the editor and shows the text toolbar for the text tool.
		/// </summary>
		private void OnEditModeChanged( object sender, EventArgs e )
		{
			ImageEditMode mode = this.imageEditor.EditMode;

			if ( !mode.Equals( this.modeCombo.SelectedItem ) )
				this.modeCombo.SelectedItem = mode;

			if ( mode == ImageEditMode.DrawText )
			{
				if ( this.textToolbar == null || this.textToolbar.IsDisposed )
					this.textToolbar = new frmTextToolbar( this, this.imageEditor.DrawingFont ?? this.Font );

				this.textToolbar.InitializeFromFont( this.imageEditor.DrawingFont ?? this.Font );
				this.textToolbar.Show( this );
			}
			else if ( this.textToolbar != null && !this.textToolbar.IsDisposed )
				this.textToolbar.Hide();
		}

		private void OnDrawingFontChanged( object sender, DrawingFontChangedEventArgs e )
		{
			if ( this.textToolbar != null && !this.textToolbar.IsDisposed && this.imageEditor.DrawingFont != null )
				this.textToolbar.InitializeFromFont( this.imageEditor.DrawingFont );
		}

		/// <summary>
		/// Called by the text toolbar when the user picks another font, size or style.
		/// </summary>
		internal void TextToolbar_OnFontChanged()
		{
			if ( this.textToolbar == null )
				return;

			try
			{
				this.imageEditor.DrawingFont = new Font( this.textToolbar.FontName, this.textToolbar.FontSize, this.textToolbar.FontStyle );
			}
			catch ( ArgumentException )
			{
				// A font the family cannot draw in this style is left unapplied.
			}
		}

		/// <summary>
		/// Releases the text toolbar with the dialog.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.textToolbar != null )
			{
				this.textToolbar.Dispose();
				this.textToolbar = null;
			}

			base.Dispose( disposing );
		}
	}
}
