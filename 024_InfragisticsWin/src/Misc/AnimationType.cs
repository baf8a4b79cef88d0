namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Animation Type values.
	/// </summary>
	public enum AnimationType
	{
		AviFile = 0,
		TileStateChange,
		ModeChange,
		TileReposition,
		TileDropped,
		Unknown
	}
}
