using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridEmptyRow Class

	/// <summary>
	/// A row with no data that fills the space below the last row of a band, drawn as the
	/// layout's <see cref="EmptyRowSettings"/> tell.
	/// </summary>
	public class UltraGridEmptyRow : UltraGridSpecialRowBase
	{
		#region Constructor

		/// <summary>
		/// Creates an empty row of the rows collection.
		/// </summary>
		internal UltraGridEmptyRow( RowsCollection parentCollection )
			: base( parentCollection )
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The layout's settings of the empty rows.
		/// </summary>
		public EmptyRowSettings EmptyRowSettings
		{
			get { return this.Layout.EmptyRowSettings; }
		}

		/// <summary>
		/// The indent of the band's group-by levels: one group-by row indentation per group-by column.
		/// </summary>
		internal int GroupByRowsHierarchyIndent
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( !band.HasGroupBySortColumns )
					return 0;

				int levels = 0;
				foreach ( UltraGridColumn column in band.SortedColumns )
				{
					if ( column.IsGroupByColumn )
						levels++;
				}

				return levels * band.IndentationGroupByRowResolved;
			}
		}

		/// <summary>
		/// Where the cells begin, so they line up with the cells of the data rows: after the pre-row
		/// area, the row selectors and the group-by indent.
		/// </summary>
		internal int BeginCellsAt
		{
			get
			{
				UltraGridBand band = this.Band;
				return band.PreRowAreaExtent + band.RowSelectorExtent + this.GroupByRowsHierarchyIndent;
			}
		}

		#endregion // Properties
	}

	#endregion // UltraGridEmptyRow Class
}
