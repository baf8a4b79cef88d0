using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridSummaryRow Class

	/// <summary>
	/// The row that shows the summaries of a rows collection in one of its summary display areas.
	/// </summary>
	public class UltraGridSummaryRow : UltraGridSpecialRowBase
	{
		#region Member Variables

		private SummaryDisplayAreaContext summaryDisplayAreaContext;

		#endregion // Member Variables

		#region Constructor

		internal UltraGridSummaryRow( RowsCollection parentCollection, SummaryDisplayAreaContext summaryDisplayAreaContext )
			: base( parentCollection )
		{
			this.summaryDisplayAreaContext = summaryDisplayAreaContext;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The display area whose summaries the row shows.
		/// </summary>
		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get { return this.summaryDisplayAreaContext; }
		}

		/// <summary>
		/// Summary rows hold no data to activate.
		/// </summary>
		internal override Activation ActivationResolvedInternal
		{
			get { return Activation.Disabled; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns the summary row of the summaries shown in the group-by row.
		/// </summary>
		internal static UltraGridSummaryRow GetInGroupByRowSummaryContext( UltraGridGroupByRow groupByRow )
		{
			return null != groupByRow ? groupByRow.SummaryRow : null;
		}

		/// <summary>
		/// True when the summary footer of group-by rows' children is indented like those rows: the footer of a group-by row's rows.
		/// </summary>
		internal static bool ShouldLeftAlignGroupByRowsFooter( SummaryDisplayAreaContext context, RowsCollection rows )
		{
			return null != context && null != rows
				&& 0 != ( context.DisplayArea & SummaryDisplayAreas.GroupByRowsFooter )
				&& rows.ParentRow is UltraGridGroupByRow;
		}

		#endregion // Methods
	}

	#endregion // UltraGridSummaryRow Class
}
