/*
 * Tests the sorting, grouping, filtering and summaries of UltraGrid, and the checked rows of
 * UltraCombo, against small bound tables. A grid starts in initialization through NewGrid, the
 * test makes its layout settings, and then ShowGrid binds the grid, adds it to a form, ends the
 * initialization and shows the form; settings meant to apply on load must be made before ShowGrid.
 * Header clicks are sent as real pointer and key events through the X server's XTEST extension, so
 * those tests need an X display. Helpers read cell values from all rows, from the rows not
 * filtered out, or from the rows the grid shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Xunit;

namespace Infragistics.Win.UltraWinGrid.Rules.Tests
{
	public class GridRulesTests
	{
		// The click goes through the X server (its XTEST extension), as a user's does.
		[DllImport( "libX11.so.6" )]
		private static extern IntPtr XOpenDisplay( IntPtr name );

		/// <summary>
		/// Xlib buffers requests, so XFlush is needed to send them.
		/// </summary>
		[DllImport( "libX11.so.6" )]
		private static extern int XFlush( IntPtr display );

		[DllImport( "libX11.so.6" )]
		private static extern int XCloseDisplay( IntPtr display );

		/// <summary>
		/// A screen of -1 lets XTEST use the current screen.
		/// </summary>
		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeMotionEvent( IntPtr display, int screen, int x, int y, UIntPtr delay );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeButtonEvent( IntPtr display, uint button, bool press, UIntPtr delay );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeKeyEvent( IntPtr display, uint keycode, bool press, UIntPtr delay );

		/// <summary>
		/// Maps a keysym to the keycode that XTestFakeKeyEvent takes.
		/// </summary>
		[DllImport( "libX11.so.6" )]
		private static extern byte XKeysymToKeycode( IntPtr display, IntPtr keysym );

		/// <summary>
		/// Moves the pointer over the given point of the control and presses and releases button 1,
		/// with Shift held down if asked. It then pumps messages until done() is true or five
		/// seconds have passed. A timeout does not throw; the caller's asserts catch it.
		/// </summary>
		private static void Click( Control control, Point point, Func<bool> done, bool shift = false )
		{
			// A null display name opens the display named by the DISPLAY environment variable.
			IntPtr display = XOpenDisplay( IntPtr.Zero );
			// The point is in the control's client coordinates; XTEST takes screen coordinates.
			Point screen = control.PointToScreen( point );
			uint shiftKey = XKeysymToKeycode( display, (IntPtr)0xffe1 );

			try
			{
				// The pointer has to be over the point before the press, because the button event
				// is delivered where the pointer is.
				XTestFakeMotionEvent( display, -1, screen.X, screen.Y, UIntPtr.Zero );
				if ( shift )
					XTestFakeKeyEvent( display, shiftKey, true, UIntPtr.Zero );
				XTestFakeButtonEvent( display, 1, true, UIntPtr.Zero );
				XTestFakeButtonEvent( display, 1, false, UIntPtr.Zero );
				// Without the flush the events could still sit in Xlib's buffer while the loop
				// waits.
				XFlush( display );

				for ( DateTime end = DateTime.Now.AddSeconds( 5 ); !done() && DateTime.Now < end; )
					Application.DoEvents();
			}
			finally
			{
				// Shift is let go only after the click is handled, as the modifier state is read live.
				if ( shift )
					XTestFakeKeyEvent( display, shiftKey, false, UIntPtr.Zero );
				XCloseDisplay( display );
			}
		}

		private static DataSet CreateData( )
		{
			// The four rows are X Linear 30, B Rotary 10, Z Linear 20 and C Rotary 40, so ordering
			// by Name, by Kind or by Max gives a different order each time. Max adds up to 100
			// with an average of 25.
			DataSet data = new DataSet( "Data" );
			DataTable table = data.Tables.Add( "Axes" );
			table.Columns.Add( "Name", typeof( string ) );
			table.Columns.Add( "Kind", typeof( string ) );
			table.Columns.Add( "Max", typeof( int ) );
			table.Rows.Add( "X", "Linear", 30 );
			table.Rows.Add( "B", "Rotary", 10 );
			table.Rows.Add( "Z", "Linear", 20 );
			table.Rows.Add( "C", "Rotary", 40 );
			return data;
		}

		// A grid in initialization, as the designer code starts it; its settings are made before
		// ShowGrid ends the initialization.
		private static UltraGrid NewGrid( )
		{
			// The grid stays in initialization until ShowGrid calls EndInit, so layout settings
			// made in between are in place when the bound band is built.
			UltraGrid grid = new UltraGrid( );
			( (ISupportInitialize)grid ).BeginInit( );
			return grid;
		}

		// The grid bound and shown on a form, as the machine wizard binds its grids to a table of
		// its data set; the load handler runs as the form loads.
		private static Form ShowGrid( UltraGrid grid, object dataSource, string dataMember = "Axes", EventHandler load = null )
		{
			grid.Size = new Size( 400, 300 );
			// The member is set before the source. The Axes table is the default; a source that is
			// itself the list passes an empty member.
			grid.DataMember = dataMember;
			grid.DataSource = dataSource;

			Form form = new Form();
			form.Controls.Add( grid );
			( (ISupportInitialize)grid ).EndInit( );
			// The handler is attached before Show, so it runs while the form loads, after the
			// binding.
			if ( null != load )
				form.Load += load;
			form.Show();
			// Pumping messages lets the grid lay out and paint, so header elements have rectangles
			// and the rows are shown.
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Reads the cell under key from each row, in the order of the rows.
		/// </summary>
		private static List<object> Values( IEnumerable<UltraGridRow> rows, string key )
		{
			List<object> values = new List<object>();
			foreach ( UltraGridRow row in rows )
				values.Add( row.Cells[ key ].Value );
			return values;
		}

		private static List<UltraGridRow> All( RowsCollection rows )
		{
			List<UltraGridRow> list = new List<UltraGridRow>();
			// Enumerates the collection, so rows that are filtered out are included too.
			foreach ( UltraGridRow row in rows )
				list.Add( row );
			return list;
		}

		// The rows the grid shows, top to bottom.
		private static List<UltraGridRow> Shown( UltraGrid grid )
		{
			List<UltraGridRow> rows = new List<UltraGridRow>();
			// The active scroll region lists the rows the grid actually shows, in display order,
			// so this checks the display and not only the collection.
			foreach ( VisibleRow visibleRow in grid.ActiveRowScrollRegion.VisibleRows )
				rows.Add( visibleRow.Row );
			return rows;
		}

		private static Point HeaderCenter( UltraGridBand band, string key )
		{
			// The header element's rectangle is taken as a point of the grid for Click.
			Rectangle rect = band.Columns[ key ].Header.GetUIElement().Rect;
			return new Point( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
		}

		private static List<UltraGridRow> FilteredIn( RowsCollection rows )
		{
			return All( rows ).FindAll( row => !row.IsFilteredOut );
		}

		/// <summary>
		/// The second argument of SortedColumns.Add selects descending order. Kind ascending puts
		/// Linear (X 30, Z 20) before Rotary (B 10, C 40), and Max descending within each kind
		/// gives X, Z, C, B.
		/// </summary>
		[Fact]
		public void SortedColumnsOrderTheRowsAndMarkTheirHeaders()
		{
			UltraGrid grid = NewGrid();
			using ( Form form = ShowGrid( grid, CreateData() ) )
			{
				UltraGridBand band = grid.DisplayLayout.Bands[ 0 ];
				Assert.Equal( new object[] { "X", "B", "Z", "C" }, Values( All( grid.Rows ), "Name" ) );

				band.SortedColumns.Add( "Kind", false );
				band.SortedColumns.Add( "Max", true );

				Assert.Equal( new object[] { "X", "Z", "C", "B" }, Values( All( grid.Rows ), "Name" ) );
				Assert.Equal( SortIndicator.Ascending, band.Columns[ "Kind" ].SortIndicator );
				Assert.Equal( SortIndicator.Descending, band.Columns[ "Max" ].SortIndicator );
				Assert.Equal( SortIndicator.None, band.Columns[ "Name" ].SortIndicator );
			}
		}

		[Fact]
		public void AHeaderClickSortsByItsColumnAndASecondClickReverses()
		{
			// Laid out as the file info dialog's annotation grid: an UltraDataSource, a designed
			// band whose Name column is sorted, and single-sort header clicks.
			UltraDataSource source = new UltraDataSource();
			// The source has no rows yet; the load handler adds them once the grid is bound.
			source.Band.Columns.AddRange( new object[] { new UltraDataColumn( "Name" ), new UltraDataColumn( "Text" ) } );
			UltraGrid grid = NewGrid();
			// The designed band's Name column carries an ascending sort, so the rows arrive
			// ordered by name.
			UltraGridBand designed = new UltraGridBand( "Band 0", -1 );
			designed.Columns.AddRange( new object[] {
				new UltraGridColumn( "Name", -1, null, 0, SortIndicator.Ascending, false ),
				new UltraGridColumn( "Text" ) } );
			// Adding the designed band through BandsSerializer, during initialization, is how its
			// columns and sort get applied to the bound band.
			grid.DisplayLayout.BandsSerializer.Add( designed );
			grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
			// The rows are added in the order Owner, Date, Tool, and the sort puts them as Date,
			// Owner, Tool.
			EventHandler load = ( sender, e ) =>
			{
				source.Rows.Add( new object[] { "Owner", "b" } );
				source.Rows.Add( new object[] { "Date", "c" } );
				source.Rows.Add( new object[] { "Tool", "a" } );
			};

			using ( Form form = ShowGrid( grid, source, "", load ) )
			{
				UltraGridBand band = grid.DisplayLayout.Bands[ 0 ];
				Func<string, Point> headerCenter = key => HeaderCenter( band, key );
				Assert.Equal( new object[] { "Date", "Owner", "Tool" }, Values( All( grid.Rows ), "Name" ) );

				// Clicking the already sorted Name header reverses it, so the Name order becomes
				// Tool, Owner, Date, both in the collection and on screen.
				Click( grid, headerCenter( "Name" ), () => band.Columns[ "Name" ].SortIndicator == SortIndicator.Descending );
				Assert.Equal( new object[] { "Tool", "Owner", "Date" }, Values( All( grid.Rows ), "Name" ) );
				Assert.Equal( new object[] { "Tool", "Owner", "Date" }, Values( Shown( grid ), "Name" ) );

				// A single-sort click on another header replaces the sort.
				Click( grid, headerCenter( "Text" ), () => band.Columns[ "Text" ].SortIndicator == SortIndicator.Ascending );
				// Text holds Owner b, Date c and Tool a, so sorting it ascending orders a, b, c,
				// which is Tool, Owner, Date, and leaves Name without a sort.
				Assert.Equal( SortIndicator.None, band.Columns[ "Name" ].SortIndicator );
				Assert.Equal( new object[] { "Tool", "Owner", "Date" }, Values( All( grid.Rows ), "Name" ) );
				// A second click on Text makes it descending: c, b, a, which is Date, Owner, Tool.
				Click( grid, headerCenter( "Text" ), () => band.Columns[ "Text" ].SortIndicator == SortIndicator.Descending );
				Assert.Equal( new object[] { "Date", "Owner", "Tool" }, Values( All( grid.Rows ), "Name" ) );
			}
		}

		[Fact]
		public void AShiftClickAddsItsColumnToAMultiSort()
		{
			// As the custom settings import grid sorts: several columns, added with Shift.
			UltraGrid grid = NewGrid();
			grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
			using ( Form form = ShowGrid( grid, CreateData() ) )
			{
				UltraGridBand band = grid.DisplayLayout.Bands[ 0 ];
				Func<string, Point> headerCenter = key => HeaderCenter( band, key );

				// Sorting Kind ascending gives Linear (X, Z) and then Rotary (B, C).
				Click( grid, headerCenter( "Kind" ), () => band.Columns[ "Kind" ].SortIndicator == SortIndicator.Ascending );
				// The Shift click keeps Kind and adds Max ascending within each kind: Z 20 before
				// X 30, and B 10 before C 40, which gives Z, X, B, C.
				Click( grid, headerCenter( "Max" ), () => band.Columns[ "Max" ].SortIndicator == SortIndicator.Ascending, true );
				Assert.Equal( SortIndicator.Ascending, band.Columns[ "Kind" ].SortIndicator );
				Assert.Equal( new object[] { "Z", "X", "B", "C" }, Values( All( grid.Rows ), "Name" ) );

				// A click without Shift replaces the multi-sort with Name alone: B, C, X, Z.
				Click( grid, headerCenter( "Name" ), () => band.Columns[ "Name" ].SortIndicator == SortIndicator.Ascending );
				Assert.Equal( 1, band.SortedColumns.Count );
				Assert.Equal( new object[] { "B", "C", "X", "Z" }, Values( All( grid.Rows ), "Name" ) );
			}
		}

		[Fact]
		public void RemovingASortedColumnFromTheTableEndsThoughBeforeSortChangeCancelsIt()
		{
			// The handler cancels every sort change, as one that keeps a grid's order fixed does.
			// Past ten questions it lets the change through, so a removal asked again and again
			// ends instead of hanging the test.
			UltraGrid grid = NewGrid();
			DataSet data = CreateData();
			using ( Form form = ShowGrid( grid, data ) )
			{
				grid.DisplayLayout.Bands[ 0 ].SortedColumns.Add( "Kind", false );
				int asked = 0;
				// The handler cancels while the count is below ten, so the removal has to end by
				// itself and cannot rely on the handler giving in.
				grid.BeforeSortChange += ( sender, e ) => e.Cancel = ++asked < 10;

				// Removing the column from the table takes away the sorted column that the band
				// still refers to.
				data.Tables[ 0 ].Columns.Remove( "Kind" );

				// Asked once each time the band verifies its sorted columns.
				Assert.InRange( asked, 1, 2 );
				// All four rows are still bound after the removal.
				Assert.Equal( 4, grid.Rows.Count );
			}
		}

		[Fact]
		public void AGroupByColumnMakesGroupByRowsHoldingTheirRows()
		{
			// Laid out as the machine wizard's axes grid: a designed band whose column is grouped
			// by, the OutlookGroupBy view and group-by rows that are always expanded.
			UltraGrid grid = NewGrid();
			UltraGridBand designed = new UltraGridBand( "Axes", -1 );
			// The true after the ascending sort indicator marks Kind as the group-by column, so
			// the root rows become group-by rows, Linear before Rotary.
			designed.Columns.AddRange( new object[] {
				new UltraGridColumn( "Name" ),
				new UltraGridColumn( "Kind", -1, null, 0, SortIndicator.Ascending, true ),
				new UltraGridColumn( "Max" ) } );
			grid.DisplayLayout.BandsSerializer.Add( designed );
			grid.DisplayLayout.GroupByBox.Hidden = true;
			// With this mask the caption, value and row count give "Kind: Linear (2)".
			grid.DisplayLayout.Override.GroupByRowDescriptionMask = "[caption]: [value] ([count])";
			// Always-expanded group-by rows put their child rows among the shown rows, which the
			// display check below relies on.
			grid.DisplayLayout.Override.GroupByRowExpansionStyle = GroupByRowExpansionStyle.AlwaysExpanded;
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			List<object> initialized = new List<object>();
			// Initialization may be raised more than once for the same group-by row, so the check
			// below compares distinct values.
			grid.InitializeGroupByRow += ( sender, e ) => { initialized.Add( e.Row.Value ); };

			using ( Form form = ShowGrid( grid, CreateData() ) )
			{
				Assert.Equal( 2, grid.Rows.Count );
				UltraGridGroupByRow linear = (UltraGridGroupByRow)grid.Rows[ 0 ];
				UltraGridGroupByRow rotary = (UltraGridGroupByRow)grid.Rows[ 1 ];
				Assert.Equal( "Linear", linear.Value );
				Assert.Equal( "Rotary", rotary.Value );
				Assert.Equal( new object[] { "X", "Z" }, Values( All( linear.Rows ), "Name" ) );
				Assert.Equal( new object[] { "B", "C" }, Values( All( rotary.Rows ), "Name" ) );
				Assert.Equal( "Kind: Linear (2)", linear.Description );
				Assert.Equal( new object[] { "Linear", "Rotary" }, initialized.Distinct() );

				// The grid shows each group-by row followed by its rows.
				List<string> shown = new List<string>();
				foreach ( VisibleRow visibleRow in grid.ActiveRowScrollRegion.VisibleRows )
					shown.Add( visibleRow.Row is UltraGridGroupByRow ? visibleRow.Row.Description : (string)visibleRow.Row.Cells[ "Name" ].Value );
				Assert.Equal( new[] { "Kind: Linear (2)", "X", "Z", "Kind: Rotary (2)", "B", "C" }, shown );

				// A row added to the source joins its group.
				( (DataSet)grid.DataSource ).Tables[ 0 ].Rows.Add( "Y", "Linear", 25 );
				// The new Linear row goes into the Linear group after X and Z, since only Kind is
				// sorted.
				Assert.Equal( new object[] { "X", "Z", "Y" }, Values( All( ( (UltraGridGroupByRow)grid.Rows[ 0 ] ).Rows ), "Name" ) );
			}
		}

		[Fact]
		public void ADateColumnGroupsItsRowsByTheirDay()
		{
			DataSet data = new DataSet( "Data" );
			DataTable table = data.Tables.Add( "Axes" );
			table.Columns.Add( "Name", typeof( string ) );
			table.Columns.Add( "Checked", typeof( DateTime ) );
			table.Rows.Add( "X", new DateTime( 2024, 5, 1, 9, 0, 0 ) );
			table.Rows.Add( "Z", new DateTime( 2024, 5, 2, 8, 0, 0 ) );
			table.Rows.Add( "Y", new DateTime( 2024, 5, 1, 17, 30, 0 ) );
			UltraGrid grid = NewGrid();
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;

			using ( Form form = ShowGrid( grid, data ) )
			{
				// The third argument groups by the column. A date column groups by day, so the two
				// rows of the first day share a group even though their times differ.
				grid.DisplayLayout.Bands[ 0 ].SortedColumns.Add( "Checked", false, true );

				Assert.Equal( 2, grid.Rows.Count );
				UltraGridGroupByRow second = (UltraGridGroupByRow)grid.Rows[ 1 ];
				// Within a day the rows follow ascending time, so the earlier X comes before Y.
				Assert.Equal( new object[] { "X", "Y" }, Values( All( ( (UltraGridGroupByRow)grid.Rows[ 0 ] ).Rows ), "Name" ) );
				Assert.Equal( new object[] { "Z" }, Values( All( second.Rows ), "Name" ) );
				// The group-by row's value may still carry a time, so only its date part is
				// compared.
				Assert.Equal( new DateTime( 2024, 5, 2 ), ( (DateTime)second.Value ).Date );
			}
		}

		[Fact]
		public void AComboGivesItsCheckedRowsByIndex()
		{
			DataTable table = new DataTable( "Axes" );
			table.Columns.Add( "Name", typeof( string ) );
			table.Columns.Add( "Use", typeof( bool ) );
			table.Rows.Add( "X", false );
			table.Rows.Add( "B", true );
			UltraCombo combo = new UltraCombo();
			combo.DataSource = table;
			combo.ValueMember = "Name";

			using ( Form form = new Form() )
			{
				form.Controls.Add( combo );
				form.Show();
				Application.DoEvents();
				// The check state is tied to the bool Use column, so only B, whose Use is true, is
				// a checked row.
				combo.CheckedListSettings.CheckStateMember = "Use";

				Assert.Equal( "B", combo.CheckedRows[ 0 ].Cells[ "Name" ].Value );
				Assert.Equal( 1, combo.CheckedRows.Count );
			}
		}

		[Fact]
		public void AnEqualsFilterLeavesTheMatchingRowsAndClearingRestoresThem()
		{
			// As the reference position and tool data tables filter their axis grid by a column's
			// index: nothing while no position is chosen, then the rows of the chosen one.
			UltraGrid grid = NewGrid();
			// Column 2 is Max, and no row has a Max of 0, so right after loading no row is
			// visible.
			EventHandler load = ( sender, e ) => grid.Rows.ColumnFilters[ 2 ].FilterConditions.Add( FilterComparisionOperator.Equals, 0 );
			using ( Form form = ShowGrid( grid, CreateData(), "Axes", load ) )
			{
				Assert.Equal( 0, grid.Rows.VisibleRowCount );

				grid.Rows.ColumnFilters.ClearAllFilters();
				// Column 1 is Kind; only B and C are Rotary.
				grid.Rows.ColumnFilters[ 1 ].FilterConditions.Add( FilterComparisionOperator.Equals, "Rotary" );
				Assert.Equal( new object[] { "B", "C" }, Values( FilteredIn( grid.Rows ), "Name" ) );
				Assert.Equal( 2, grid.Rows.VisibleRowCount );

				grid.Rows.ColumnFilters.ClearAllFilters();
				// Clearing the filters brings all four rows back in their source order.
				Assert.Equal( new object[] { "X", "B", "Z", "C" }, Values( FilteredIn( grid.Rows ), "Name" ) );
				Assert.Equal( 4, grid.Rows.VisibleRowCount );
			}
		}

		[Fact]
		public void FilterConditionsJoinByAndOrOr()
		{
			UltraGrid grid = NewGrid();
			using ( Form form = ShowGrid( grid, CreateData() ) )
			{
				ColumnFilter max = grid.Rows.ColumnFilters[ "Max" ];
				max.LogicalOperator = FilterLogicalOperator.And;
				// With And, a row needs 15 < Max < 35, which only X 30 and Z 20 meet.
				max.FilterConditions.Add( FilterComparisionOperator.GreaterThan, 15 );
				max.FilterConditions.Add( FilterComparisionOperator.LessThan, 35 );
				Assert.Equal( new object[] { "X", "Z" }, Values( FilteredIn( grid.Rows ), "Name" ) );

				// With Or, every value is either above 15 or below 35, so all four rows pass.
				max.LogicalOperator = FilterLogicalOperator.Or;
				Assert.Equal( new object[] { "X", "B", "Z", "C" }, Values( FilteredIn( grid.Rows ), "Name" ) );

				// Filters of different columns join by the collection's operator.
				grid.Rows.ColumnFilters[ "Name" ].FilterConditions.Add( FilterComparisionOperator.Like, "[BX]" );
				// The Like pattern's character class matches B and X. The collection's operator
				// here joins Name and Max by And, and Max still lets all rows pass, which leaves X
				// and B.
				Assert.Equal( new object[] { "X", "B" }, Values( FilteredIn( grid.Rows ), "Name" ) );
				// With Or between the columns, a row passes if its Name is B or X or its Max is at
				// least 40, which gives X, B and C.
				grid.Rows.ColumnFilters.LogicalOperator = FilterLogicalOperator.Or;
				grid.Rows.ColumnFilters[ "Max" ].FilterConditions.Clear();
				grid.Rows.ColumnFilters[ "Max" ].FilterConditions.Add( FilterComparisionOperator.GreaterThanOrEqualTo, 40 );
				Assert.Equal( new object[] { "X", "B", "C" }, Values( FilteredIn( grid.Rows ), "Name" ) );
			}
		}

		[Fact]
		public void SummariesGiveTheirValueOverTheRowsAndFollowAChange()
		{
			UltraGrid grid = NewGrid();
			using ( Form form = ShowGrid( grid, CreateData() ) )
			{
				UltraGridBand band = grid.DisplayLayout.Bands[ 0 ];
				UltraGridColumn max = band.Columns[ "Max" ];
				// Summary values are read back by their index, in the order the summaries were
				// added.
				band.Summaries.Add( SummaryType.Sum, null, max, SummaryPosition.UseSummaryPositionColumn, max );
				band.Summaries.Add( SummaryType.Count, null, max, SummaryPosition.UseSummaryPositionColumn, max );
				band.Summaries.Add( SummaryType.Average, null, max, SummaryPosition.UseSummaryPositionColumn, max );
				band.Summaries.Add( SummaryType.Minimum, null, max, SummaryPosition.Left, null );
				band.Summaries.Add( SummaryType.Maximum, null, max, SummaryPosition.Right, null );

				// For Max, 30 + 10 + 20 + 40 gives a sum of 100 and an average of 100 / 4 = 25, a
				// minimum of 10 and a maximum of 40.
				Assert.Equal( 100m, Convert.ToDecimal( grid.Rows.SummaryValues[ 0 ].Value ) );
				Assert.Equal( "Sum = 100", grid.Rows.SummaryValues[ 0 ].SummaryText );
				Assert.Equal( 4, Convert.ToInt32( grid.Rows.SummaryValues[ 1 ].Value ) );
				Assert.Equal( 25m, Convert.ToDecimal( grid.Rows.SummaryValues[ 2 ].Value ) );
				Assert.Equal( 10, Convert.ToInt32( grid.Rows.SummaryValues[ 3 ].Value ) );
				Assert.Equal( 40, Convert.ToInt32( grid.Rows.SummaryValues[ 4 ].Value ) );

				// Changing X from 30 to 50 gives a sum of 120, an average of 30 and a maximum of
				// 50.
				grid.Rows[ 0 ].Cells[ "Max" ].Value = 50;
				Assert.Equal( 120m, Convert.ToDecimal( grid.Rows.SummaryValues[ 0 ].Value ) );
				Assert.Equal( 30m, Convert.ToDecimal( grid.Rows.SummaryValues[ 2 ].Value ) );
				Assert.Equal( 50, Convert.ToInt32( grid.Rows.SummaryValues[ 4 ].Value ) );

				// Filtered-out rows are left out of the summaries.
				grid.Rows.ColumnFilters[ "Kind" ].FilterConditions.Add( FilterComparisionOperator.Equals, "Rotary" );
				// Only the Rotary rows B 10 and C 40 remain, so the sum is 50 and the count is 2.
				Assert.Equal( 50m, Convert.ToDecimal( grid.Rows.SummaryValues[ 0 ].Value ) );
				Assert.Equal( 2, Convert.ToInt32( grid.Rows.SummaryValues[ 1 ].Value ) );
			}
		}
	}
}
