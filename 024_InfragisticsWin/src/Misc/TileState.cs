namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Tile State values.
	/// </summary>
	public enum TileState
	{
		Large = 0,
		Normal
	}
}
