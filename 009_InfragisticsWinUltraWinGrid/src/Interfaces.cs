using System;
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Implemented by the items that take part in a row layout (columns and groups, and their
	/// headers): what the row-layout manager needs to place and size them.
	/// </summary>
	public interface IProvideRowLayoutColumnInfo
	{
		/// <summary>Returns the band the item belongs to.</summary>
		UltraGridBand Band { get; }

		/// <summary>Returns the item's row-layout settings.</summary>
		RowLayoutColumnInfo RowLayoutColumnInfo { get; }

		/// <summary>Returns the item's header.</summary>
		HeaderBase Header { get; }

		/// <summary>Returns the constraint that places the header.</summary>
		IGridBagConstraint HeaderConstraint { get; }

		/// <summary>Returns the layout item of the content (the cell or the group's area).</summary>
		ILayoutItem ContentLayoutItem { get; }

		/// <summary>Returns the layout item of the header.</summary>
		ILayoutItem HeaderLayoutItem { get; }

		/// <summary>Returns the layout item that is resized when the item is resized.</summary>
		ILayoutItem ResizeLayoutItem { get; }

		/// <summary>Returns the least width.</summary>
		int MinWidth { get; }

		/// <summary>Returns the least size of the header.</summary>
		Size MinimumHeaderSize { get; }

		/// <summary>Returns the least size of the content.</summary>
		Size MinimumSize { get; }

		/// <summary>Returns the preferred size of the header.</summary>
		Size PreferredHeaderSize { get; }

		/// <summary>Returns the preferred size of the content.</summary>
		Size PreferredSize { get; }
	}

	/// <summary>
	/// Gives the selection strategies an object's items use.
	/// </summary>
	public interface ISelectionStrategyProvider
	{
		/// <summary>Returns the strategy for selecting columns.</summary>
		SelectionStrategyBase SelectionStrategyColumn { get; }

		/// <summary>Returns the strategy for selecting rows.</summary>
		SelectionStrategyBase SelectionStrategyRow { get; }

		/// <summary>Returns the strategy for selecting cells.</summary>
		SelectionStrategyBase SelectionStrategyCell { get; }
	}

	/// <summary>
	/// Called for each row visited by a walk over the rows.
	/// </summary>
	internal interface IRowCallback
	{
		/// <summary>Processes one row; returns false to stop the walk.</summary>
		bool ProcessRow( UltraGridRow row );
	}

	/// <summary>
	/// Called for each rows collection visited by a walk over the rows collections.
	/// </summary>
	internal interface IRowsCollectionCallback
	{
		/// <summary>Processes one rows collection; returns false to stop the walk.</summary>
		bool ProcessRowsCollection( RowsCollection rows );
	}

	/// <summary>
	/// A filter over items.
	/// </summary>
	internal interface IMeetsCriteria
	{
		/// <summary>Returns whether the item passes.</summary>
		bool MeetsCriteria( object item );
	}

	/// <summary>
	/// Decides which group-by row a row falls in, and the value the group shows.
	/// </summary>
	public interface IGroupByEvaluator
	{
		/// <summary>Returns the value of the group that the row starts.</summary>
		object GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row );

		/// <summary>Returns whether the row belongs in the group.</summary>
		bool DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row );
	}

	/// <summary>
	/// Decides whether the cells of a column in two neighbouring rows are merged.
	/// </summary>
	public interface IMergedCellEvaluator
	{
		/// <summary>Returns whether the two rows' cells of the column are merged.</summary>
		bool ShouldCellsBeMerged( UltraGridRow row1, UltraGridRow row2, UltraGridColumn column );
	}

	/// <summary>
	/// A group-by evaluator that also orders the rows before they are grouped.
	/// </summary>
	public interface IGroupByEvaluatorEx : IGroupByEvaluator
	{
		/// <summary>Compares two cells of the group-by column.</summary>
		int Compare( UltraGridCell xxCell, UltraGridCell yyCell );
	}

	/// <summary>
	/// Calculates a summary: begun once per rows collection, given each row, then ended to yield
	/// the value.
	/// </summary>
	public interface ICustomSummaryCalculator
	{
		/// <summary>Starts a calculation over the rows.</summary>
		void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows );

		/// <summary>Adds one row to the calculation.</summary>
		void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row );

		/// <summary>Ends the calculation and returns the summary value.</summary>
		object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows );
	}

	/// <summary>
	/// The kinds of error the grid's Error event reports.
	/// </summary>
	public enum ErrorType
	{
		Printing,
		MultiCellOperation,
		Data
	}
}

namespace Infragistics.Win.UltraWinGrid.Design
{
	using Infragistics.Win.Layout;

	/// <summary>
	/// What the grid exposes to its row-layout designer and drag strategies: the layout managers
	/// of each area, the editor owners, and the design-mode flag.
	/// </summary>
	public interface IGridDesignInfo
	{
		bool DesignMode { get; set; }
		GridBagLayoutDragStrategy GridBagLayoutDragStrategy { get; set; }
		void EnsureColScrollRegionMetricsInitialized( );
		void ExtractDataStructure( object dataSource, string dataMember );
		GridBagLayoutManager GetCellAreaGridBagLayoutManager( UltraGridBand band );
		GridBagLayoutManager GetCellAreaGridBagLayoutManager( UltraGridRow row );
		GridBagLayoutManager GetHeaderAreaGridBagLayoutManager( UltraGridBand band );
		GridBagLayoutManager GetSummaryAreaGridBagLayoutManager( UltraGridBand band );
		GridBagLayoutManager GetCellAreaHierarchicalGridBagLayoutManager( ILayoutGroup group );
		GridBagLayoutManager GetHeaderAreaHierarchicalGridBagLayoutManager( ILayoutGroup group );
		GridBagLayoutManager GetSummaryAreaHierarchicalGridBagLayoutManager( ILayoutGroup group );
		GridBagLayoutManager GetSummaryRowLayoutManager( UltraGridSummaryRow summaryRow );
		EmbeddableEditorOwnerBase GetEditorOwner( UltraGridRow row, UltraGridColumn column );
		EmbeddableEditorOwnerBase GetEditorOwner( HeaderBase header );
		int GetSummaryHeight( ILayoutItem summaryLayoutItem, int level );
	}

	/// <summary>
	/// What the grid asks of its designer at design time: after a layout is deserialized, the designer's cached
	/// columns are pointed at the grid's actual columns.
	/// </summary>
	public interface IUltraGridDesigner
	{
		void FixUpCachhedSubObjects( System.Collections.Generic.Dictionary<UltraGridColumn, UltraGridColumn> deserializedColumnsToActualColumnsMap );
	}
}
