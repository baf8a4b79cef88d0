namespace Infragistics.Win.UltraWinGrid
{
	using Infragistics.Win;

	#region FilterOperatorValueList

	/// <summary>
	/// The list of comparison operators a filter cell's operator drop-down and the custom filter
	/// dialog offer; the layout fills it with the operators a column's
	/// <see cref="FilterOperatorDropDownItems"/> allow, each item's data value a
	/// <see cref="FilterComparisionOperator"/>.
	/// </summary>
	internal class FilterOperatorValueList : ValueList
	{
		internal FilterOperatorValueList( )
		{
		}
	}

	#endregion // FilterOperatorValueList
}
