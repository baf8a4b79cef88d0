namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Tile Header Position values.
	/// </summary>
	public enum TileHeaderPosition
	{
		Default = 0,
		Top,
		Hidden,
		Bottom
	}
}
