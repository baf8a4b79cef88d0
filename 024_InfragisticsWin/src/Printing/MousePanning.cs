namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Mouse Panning values.
	/// </summary>
	public enum MousePanning
	{
		None = 0,
		Default,
		Horizontal,
		Vertical
	}
}
