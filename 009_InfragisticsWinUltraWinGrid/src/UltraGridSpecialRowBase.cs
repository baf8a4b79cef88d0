using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridSpecialRowBase Class

	/// <summary>
	/// Base of the rows a rows collection shows besides its data rows: the filter row, summary rows, the empty-message and placeholder rows.
	/// </summary>
	/// <remarks>
	/// <p class="body">A special row has no list object and no child rows.</p>
	/// </remarks>
	public abstract class UltraGridSpecialRowBase : UltraGridRow
	{
		#region Constructor

		/// <summary>
		/// Creates the special row of the rows collection.
		/// </summary>
		internal UltraGridSpecialRowBase( RowsCollection parentCollection )
			: base( parentCollection.Band, parentCollection )
		{
		}

		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// A special row has no child rows to expand to.
		/// </summary>
		public override bool IsExpandable
		{
			get { return false; }
		}

		internal override bool HasChildRowsInternal( IncludeRowTypes includeRowTypes )
		{
			return false;
		}

		internal override UltraGridRow GetChild( ChildRow child, UltraGridBand band, bool excludeHidden, IncludeRowTypes includeRowTypes )
		{
			return null;
		}

		/// <summary>
		/// A special row is never expanded.
		/// </summary>
		public override bool Expanded
		{
			get { return false; }
			set { }
		}

		#endregion // Overrides
	}

	#endregion // UltraGridSpecialRowBase Class
}
