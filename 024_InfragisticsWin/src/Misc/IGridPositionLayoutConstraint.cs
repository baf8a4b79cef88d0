namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The cell of a layout item in the grid that the <see cref="GridLayoutManager"/> lays out.
	/// </summary>
	internal interface IGridPositionLayoutConstraint
	{
		int Column { get; }
		int Row { get; }
	}
}
