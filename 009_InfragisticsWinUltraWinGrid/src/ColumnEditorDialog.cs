/*
 * Lists each column's key in a list box beside a property grid; picking a key shows that column's
 * properties in the grid, and the one Close button serves as both accept and cancel button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The design-time dialog of a band's columns: the columns by key on the left, the properties
	/// of the selected column on the right, edited in place.
	/// </summary>
	internal class ColumnEditorDialog : Form
	{
		private ColumnsCollection columns;
		private ListBox columnList;
		private PropertyGrid propertyGrid;

		internal ColumnEditorDialog( ColumnsCollection columns )
		{
			this.columns = columns;

			this.Text = "Columns";
			this.ClientSize = new Size( 560, 400 );
			this.StartPosition = FormStartPosition.CenterParent;

			this.columnList = new ListBox( );
			this.columnList.Dock = DockStyle.Left;
			this.columnList.Width = 180;
			this.columnList.IntegralHeight = false;

			this.propertyGrid = new PropertyGrid( );
			this.propertyGrid.Dock = DockStyle.Fill;

			Button closeButton = new Button( );
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.OK;
			closeButton.Dock = DockStyle.Bottom;
			this.AcceptButton = closeButton;
			this.CancelButton = closeButton;

			// Docking runs from the last-added control to the first, so the button takes the
			// bottom, the list the left edge, and the grid fills the rest.
			this.Controls.Add( this.propertyGrid );
			this.Controls.Add( this.columnList );
			this.Controls.Add( closeButton );

			// Item positions match column indexes, which OnSelectedColumnChanged relies on.
			for ( int i = 0; i < columns.Count; i++ )
				this.columnList.Items.Add( columns[i].Key );

			// Hooked before the first selection so column 0 shows at once; with no columns the
			// grid stays empty.
			this.columnList.SelectedIndexChanged += new EventHandler( this.OnSelectedColumnChanged );

			if ( columns.Count > 0 )
				this.columnList.SelectedIndex = 0;
		}

		private void OnSelectedColumnChanged( object sender, EventArgs e )
		{
			int index = this.columnList.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, which clears the grid.
			this.propertyGrid.SelectedObject = index >= 0 && index < this.columns.Count ? this.columns[index] : null;
		}
	}
}
