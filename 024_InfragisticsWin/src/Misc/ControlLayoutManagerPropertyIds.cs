namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Control Layout Manager Property Ids values.
	/// </summary>
	public enum ControlLayoutManagerPropertyIds
	{
		ContainerControl = 0,
		Margins,
		Orientation,
		HorizontalGap,
		VerticalGap,
		Alignment,
		WrapItems,
		HorizontalAlignment,
		VerticalAlignment,
		ExpandToFitWidth,
		ExpandToFitHeight
	}
}
