using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	// The editors as the program's dialogs show them: laid out and drawn.
	public class ColorPickerPaintTests
	{
		[Fact]
		public void ColorPicker_DrawsItsColor()
		{
			using ( Form form = new Form() )
			{
				UltraColorPicker picker = new UltraColorPicker();
				picker.Size = new Size( 150, 22 );
				picker.Color = Color.Red;
				form.Controls.Add( new Button() );
				form.Controls.Add( picker );
				form.Show();
				Application.DoEvents();

				using ( Bitmap bitmap = new Bitmap( picker.Width, picker.Height ) )
				{
					picker.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );

					bool red = false;
					for ( int x = 0; x < bitmap.Width && !red; x++ )
						for ( int y = 0; y < bitmap.Height && !red; y++ )
							red = bitmap.GetPixel( x, y ).ToArgb() == Color.Red.ToArgb();
					Assert.True( red );
				}
			}
		}

		// The option set and the check editor as the machine wizard shows them: each option's
		// text and the check editor's text are drawn (dark, in the control's fore color) beside the glyph.
		[Fact]
		public void OptionSetAndCheckEditor_DrawTheirTexts()
		{
			using ( Form form = new Form() )
			{
				UltraOptionSet options = new UltraOptionSet();
				options.Size = new Size( 150, 40 );
				options.Items.Add( 0, "Milling" );
				options.Items.Add( 1, "Turning" );
				UltraCheckEditor check = new UltraCheckEditor();
				check.Size = new Size( 150, 20 );
				check.Text = "Tailstock";
				form.Controls.Add( new Button() );
				form.Controls.Add( options );
				form.Controls.Add( check );
				form.Show();
				Application.DoEvents();

				foreach ( Control control in new Control[] { options, check } )
				{
					using ( Bitmap bitmap = new Bitmap( control.Width, control.Height ) )
					{
						control.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );

						int text = 0;
						for ( int x = 20; x < bitmap.Width; x++ )
							for ( int y = 0; y < bitmap.Height; y++ )
								if ( bitmap.GetPixel( x, y ).GetBrightness() < 0.3f )
									text++;
						Assert.True( text > 20, control.GetType().Name + " " + text );
					}
				}
			}
		}

		// A button-style check editor, as the settings dialog's mouse buttons are, whose image is
		// given as an image list index is laid out and drawn.
		[Fact]
		public void ButtonStyleCheckEditorWithAnImageIndex_IsDrawn()
		{
			using ( Form form = new Form() )
			{
				UltraCheckEditor check = new UltraCheckEditor();
				check.Size = new Size( 60, 30 );
				check.Style = EditCheckStyle.Button;
				check.Appearance.Image = 0;
				form.Controls.Add( new Button() );
				form.Controls.Add( check );
				form.Show();

				using ( Bitmap bitmap = new Bitmap( check.Width, check.Height ) )
					check.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
			}
		}
	}
}
