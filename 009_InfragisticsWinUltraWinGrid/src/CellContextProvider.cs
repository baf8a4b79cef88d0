using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region CellContextProvider Class

	/// <summary>
	/// Hands the cell of a row and column to the conditions of a value-based appearance as their context.
	/// </summary>
	internal class CellContextProvider : IConditionContextProvider
	{
		private UltraGridRow row;
		private UltraGridColumn column;

		internal CellContextProvider( UltraGridRow row, UltraGridColumn column )
		{
			this.row = row;
			this.column = column;
		}

		/// <summary>
		/// The cell of the row in the column.
		/// </summary>
		public object Context
		{
			get { return this.row.Cells[this.column]; }
		}
	}

	#endregion // CellContextProvider Class
}
