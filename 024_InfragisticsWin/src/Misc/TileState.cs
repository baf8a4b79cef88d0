namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Tile State values.
	/// </summary>
	public enum TileState
	{
		Normal = 0,
		Large
	}
}
