namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Screen Position values.
	/// </summary>
	public enum ScreenPosition
	{
		Default = 0,
		Manual,
		BottomRight,
		BottomLeft,
		TopLeft,
		TopRight,
		Center
	}
}
