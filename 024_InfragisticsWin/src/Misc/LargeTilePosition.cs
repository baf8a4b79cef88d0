namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Large Tile Position values.
	/// </summary>
	public enum LargeTilePosition
	{
		Default = 0,
		Left,
		Right,
		Top,
		Bottom
	}
}
