using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Implemented by a component that shows its own filter UI in place of the grid's filter drop-down.
	/// </summary>
	public interface IFilterUIProvider
	{
		/// <summary>
		/// Shows the filter UI for a column.
		/// </summary>
		/// <param name="columnFilter">The filter of the column being filtered.</param>
		/// <param name="rows">The rows the filter applies to.</param>
		/// <param name="exclusionRect">The filter button's rectangle in screen coordinates.</param>
		/// <param name="valueList">The grid's filter value list, filled with the column's values.</param>
		void Show( ColumnFilter columnFilter, RowsCollection rows, Rectangle exclusionRect, ValueList valueList );
	}

	/// <summary>
	/// A filter UI provider that also says how the operand list is filtered.
	/// </summary>
	public interface IFilterUIProviderEx : IFilterUIProvider
	{
		/// <summary>
		/// Whether the operand list shows all items or only those of the rows left by the other filters.
		/// </summary>
		OperandListFilterBehavior OperandListFilterBehaviorResolved { get; }
	}
}
