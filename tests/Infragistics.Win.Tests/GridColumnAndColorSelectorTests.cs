/*
 * Checks three behaviours of hosted editor columns and the colour selector. A text editor column
 * in a grid with no rows measures to zero for displayed cells. A progress bar column's fill
 * appearance is marked for serialization, given to a clone as its own object and cleared on reset.
 * After a Ctrl+End key press, the selector shows a colour just added to its palette somewhere in
 * its grid of boxes.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraDataGridView;
using Infragistics.Win.UltraImageEditor;
using Xunit;

namespace Infragistics.Win.Tests
{
	// The editor columns as a DataGridView hosts them, and the image editor's colour selector.
	public class GridColumnAndColorSelectorTests
	{
		[Fact]
		public void AutoSizingToDisplayedCells_OfAGridWithNoRows_FitsNoCell()
		{
			using ( Form form = new Form() )
			using ( DataGridView grid = new DataGridView() )
			{
				// Turning off the new-row line leaves the grid with no rows at all, which is the
				// case under test.
				grid.AllowUserToAddRows = false;
				UltraTextEditorColumn column = new UltraTextEditorColumn();
				grid.Columns.Add( column );
				form.Controls.Add( grid );
				form.Show();

				Assert.Equal( 0, column.GetPreferredWidth( DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader, true ) );
			}
		}

		[Fact]
		public void ProgressBarColumn_FillAppearance_IsPersistedCopiedAndReset()
		{
			using ( UltraProgressBarEditorColumn column = new UltraProgressBarEditorColumn() )
			{
				Appearance fill = new Appearance();
				fill.BackColor = Color.Red;
				column.FillAppearance = fill;
				Assert.True( column.ShouldSerializeFillAppearance() );

				using ( UltraProgressBarEditorColumn copy = (UltraProgressBarEditorColumn)column.Clone() )
				{
					// The clone holds an equal appearance but not the same object, so changing one
					// column's fill does not change the other's.
					Assert.NotSame( fill, copy.FillAppearance );
					Assert.Equal( Color.Red, copy.FillAppearance.BackColor );
				}

				column.ResetFillAppearance();
				Assert.False( column.HasFillAppearance );
				Assert.Null( column.FillAppearance );
			}
		}

		private sealed class TestColorSelector : ColorSelector
		{
			/// <summary>
			/// OnKeyDown is protected, so the subclass exposes it to feed a key straight into the
			/// selector's handling.
			/// </summary>
			internal void Press( Keys keys )
			{
				this.OnKeyDown( new KeyEventArgs( keys ) );
			}
		}

		[Fact]
		public void ColorSelector_ScrolledToTheEnd_ShowsTheLastColor()
		{
			using ( Form form = new Form() )
			{
				TestColorSelector selector = new TestColorSelector();
				form.Controls.Add( selector );
				form.Show();
				Color added = Color.FromArgb( 1, 2, 3 );
				selector.AddColorToPalette( added );

				selector.Press( Keys.Control | Keys.End );

				bool shown = false;
				// One sample per colour box, each taken one pixel in from the box's corner, over
				// the client area left of the first child control; for example, with a box width
				// of 12 and a height of 100, y takes the values 1, 13, 25 and so on up to 85,
				// because the loop stops at y < 88.
				for ( int y = 1; y < selector.Height - selector.ColorBoxWidth; y += selector.ColorBoxWidth )
					for ( int x = 1; x < selector.Width - selector.Controls[ 0 ].Width - selector.ColorBoxWidth; x += selector.ColorBoxWidth )
						shown |= selector.GetColorFromPoint( x, y ).ToArgb() == added.ToArgb();
				Assert.True( shown );
			}
		}
	}
}
