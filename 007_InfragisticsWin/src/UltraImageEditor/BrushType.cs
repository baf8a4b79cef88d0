namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Circle is 0, so an unset BrushType field reads as Circle.
	/// </summary>
	public enum BrushType
	{
		Circle,
		Square
	}
}
