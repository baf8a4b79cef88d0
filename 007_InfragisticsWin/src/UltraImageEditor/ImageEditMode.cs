namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// SelectRectangle is 0 and is the default of an unset field. Reordering members changes every
	/// value after it.
	/// </summary>
	public enum ImageEditMode
	{
		SelectRectangle,
		DrawPoint,
		ChooseHotSpot,
		ColorSelect,
		DrawAirbrush,
		DrawArc,
		DrawBrush,
		DrawEllipseOutline,
		DrawFilledEllipse,
		DrawFilledEllipseWithOutline,
		DrawFilledRectangle,
		DrawFilledRectangleWithOutline,
		DrawLine,
		DrawRectangleOutline,
		DrawText,
		Erase,
		EraseColor,
		Fill
	}
}
