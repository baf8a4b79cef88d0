using System;
using System.Data;
using System.Windows.Forms;
using Xunit;
namespace Infragistics.Win.UltraWinGrid.Rules.Tests
{
	public class Scratch
	{
		[Fact]
		public void Dump()
		{
			DataSet data = new DataSet( "Data" );
			DataTable table = data.Tables.Add( "Axes" );
			table.Columns.Add( "Name", typeof( string ) );
			table.Rows.Add( "X" );
			UltraGrid grid = new UltraGrid();
			grid.DataSource = data;
			grid.DataMember = "Axes";
			Form form = new Form();
			form.Controls.Add( grid );
			form.Show();
			Application.DoEvents();
			var b = grid.DisplayLayout.Bands;
			string s = "bands " + b.Count;
			foreach ( UltraGridBand band in b ) { s += " | band " + band.Key + " cols " + band.Columns.Count; foreach ( UltraGridColumn c in band.Columns ) s += " " + c.Key; }
			s += " rows " + grid.Rows.Count;
			Assert.Equal( "", s );
		}
	}
}
