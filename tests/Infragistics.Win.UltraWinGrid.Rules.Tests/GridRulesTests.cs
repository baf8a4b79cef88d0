using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.UltraWinGrid.Rules.Tests
{
	public class GridRulesTests
	{
		// A grid bound to a table of a data set on a shown form, as the machine wizard binds its grids.
		private static Form ShowGrid( out UltraGrid grid, out DataTable table )
		{
			DataSet data = new DataSet( "Data" );
			table = data.Tables.Add( "Axes" );
			table.Columns.Add( "Name", typeof( string ) );
			table.Columns.Add( "Kind", typeof( string ) );
			table.Columns.Add( "Max", typeof( int ) );
			table.Rows.Add( "X", "Linear", 30 );
			table.Rows.Add( "B", "Rotary", 10 );
			table.Rows.Add( "Z", "Linear", 20 );
			table.Rows.Add( "C", "Rotary", 40 );

			grid = new UltraGrid();
			grid.Size = new Size( 400, 300 );
			grid.DataSource = data;
			grid.DataMember = "Axes";

			Form form = new Form();
			form.Controls.Add( grid );
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static List<object> Values( RowsCollection rows, string key )
		{
			List<object> values = new List<object>();
			foreach ( UltraGridRow row in rows )
				values.Add( row.Cells[ key ].Value );
			return values;
		}

		[Fact]
		public void ASortedColumnOrdersTheRows()
		{
			UltraGrid grid;
			DataTable table;
			using ( Form form = ShowGrid( out grid, out table ) )
			{
				Assert.Equal( new object[] { "X", "B", "Z", "C" }, Values( grid.Rows, "Name" ) );
				UltraGridBand band = grid.DisplayLayout.Bands[ 0 ];
				band.SortedColumns.Add( "Name", false );
				Assert.Equal( new object[] { "B", "C", "X", "Z" }, Values( grid.Rows, "Name" ) );
				band.SortedColumns.Add( "Max", true );
				Assert.Equal( new object[] { 40, 30, 20, 10 }, Values( grid.Rows, "Max" ) );
			}
		}
	}
}
