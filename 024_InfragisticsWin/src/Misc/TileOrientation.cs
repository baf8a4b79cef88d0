namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Tile Orientation values.
	/// </summary>
	public enum TileOrientation
	{
		Default = 0,
		Vertical,
		Horizontal
	}
}
