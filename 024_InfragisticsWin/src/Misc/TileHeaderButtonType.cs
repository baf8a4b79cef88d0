namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Tile Header Button Type values.
	/// </summary>
	public enum TileHeaderButtonType
	{
		None = 0,
		Close,
		StateChange
	}
}
