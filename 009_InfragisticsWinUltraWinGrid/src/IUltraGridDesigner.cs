using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Implemented by the grid's designer: after a layout is loaded into the grid at design time,
	/// the designer points the sub-objects it holds at the columns that replaced the loaded ones.
	/// </summary>
	public interface IUltraGridDesigner
	{
		/// <summary>
		/// Replaces each loaded column the designer holds with its actual column from the map.
		/// </summary>
		/// <param name="deserializedColumnsToActualColumnsMap">The loaded columns, each with the column that took its place</param>
		void FixUpCachhedSubObjects( Dictionary<UltraGridColumn, UltraGridColumn> deserializedColumnsToActualColumnsMap );
	}
}
