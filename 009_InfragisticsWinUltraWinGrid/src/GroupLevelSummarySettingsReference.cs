using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region GroupLevelSummarySettingsReference

	/// <summary>
	/// Reference object for a summary at the level of one group-by column: the summary's formula
	/// evaluated over the group-by rows of that column. Names are created through the summary's
	/// own reference.
	/// </summary>
	internal class GroupLevelSummarySettingsReference : SummarySettingsReference
	{
		private UltraGridColumn groupByColumn;

		internal GroupLevelSummarySettingsReference( SummarySettings summary, UltraGridColumn groupByColumn ) : base( summary )
		{
			this.groupByColumn = groupByColumn;
		}

		/// <summary>
		/// The group-by column whose level this reference is for.
		/// </summary>
		internal UltraGridColumn GroupByColumn
		{
			get { return this.groupByColumn; }
		}
	}

	#endregion // GroupLevelSummarySettingsReference
}
