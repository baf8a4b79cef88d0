using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;
using Xunit;

namespace Infragistics.Win.Tests
{
	// The image editor lifts, recolours and deletes a selection, and undo brings back what was there.
	public class ImageEditorTests
	{
		// Keys reach the editor's tools through its own OnKeyDown, as a key press on it does.
		private class KeyedImageEditor : UltraImageEditor.UltraImageEditor
		{
			public void Press( Keys key )
			{
				this.OnKeyDown( new KeyEventArgs( key ) );
			}
		}

		private static KeyedImageEditor RedEditor()
		{
			KeyedImageEditor editor = new KeyedImageEditor();
			using ( Bitmap bitmap = new Bitmap( 4, 4 ) )
			{
				using ( Graphics g = Graphics.FromImage( bitmap ) )
					g.Clear( Color.Red );
				editor.SetImage( bitmap );
			}
			return editor;
		}

		[Fact]
		public void InvertedSelection_Undone_ShowsTheOldColoursWhenMoved()
		{
			using ( KeyedImageEditor editor = RedEditor() )
			{
				// Nudging with no selection lifts the whole image into one.
				editor.OffsetImage( 0, 0, false );
				editor.InvertColors();
				editor.Undo();

				editor.OffsetImage( 1, 0, false );
				Assert.Equal( Color.Red.ToArgb(), editor.GetPixel( 1, 0 ).ToArgb() );
			}
		}

		[Fact]
		public void DeleteKey_WithNoSelection_LeavesTheImage()
		{
			using ( KeyedImageEditor editor = RedEditor() )
			{
				editor.EditMode = ImageEditMode.SelectRectangle;
				editor.Press( Keys.Delete );

				Assert.Equal( Color.Red.ToArgb(), editor.GetPixel( 0, 0 ).ToArgb() );
			}
		}
	}
}
