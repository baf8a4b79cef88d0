namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Which summaries an element shows: the display area it stands for and, for the summaries
	/// shown inside a group-by row, that row.
	/// </summary>
	internal class SummaryDisplayAreaContext
	{
		/// <summary>
		/// Every area except the summaries inside group-by rows.
		/// </summary>
		internal static readonly SummaryDisplayAreaContext AllExceptGroupbySummaries = new SummaryDisplayAreaContext(
			SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed
			| SummaryDisplayAreas.GroupByRowsFooter | SummaryDisplayAreas.RootRowsFootersOnly );

		private SummaryDisplayAreas displayArea;
		private UltraGridGroupByRow groupByRowContext;

		internal SummaryDisplayAreaContext( SummaryDisplayAreas displayArea ) : this( displayArea, null )
		{
		}

		private SummaryDisplayAreaContext( SummaryDisplayAreas displayArea, UltraGridGroupByRow groupByRowContext )
		{
			this.displayArea = displayArea;
			this.groupByRowContext = groupByRowContext;
		}

		/// <summary>
		/// The context of the summaries shown inside the given group-by row.
		/// </summary>
		internal static SummaryDisplayAreaContext GetInGroupByRowsSummariesContext( UltraGridGroupByRow groupByRow )
		{
			return new SummaryDisplayAreaContext( SummaryDisplayAreas.InGroupByRows, groupByRow );
		}

		internal SummaryDisplayAreas DisplayArea
		{
			get { return this.displayArea; }
		}

		/// <summary>
		/// The group-by row whose summaries these are, or null.
		/// </summary>
		internal UltraGridGroupByRow GroupByRowContext
		{
			get { return this.groupByRowContext; }
		}

		internal bool IsGroupByRowSummaries
		{
			get { return null != this.groupByRowContext; }
		}

		/// <summary>
		/// Whether the area is above the rows.
		/// </summary>
		internal bool IsDisplayAreaTop
		{
			get { return 0 != ( this.displayArea & ( SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed ) ); }
		}
	}
}
