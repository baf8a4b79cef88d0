namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Button Property Ids values.
	/// </summary>
	public enum ButtonPropertyIds
	{
		ButtonStyle = 0,
		PressedAppearance,
		AcceptsFocus,
		ShowFocusRect,
		ShowOutline,
		DialogResult,
		AutoRepeat,
		AutoRepeatDelay,
		AutoRepeatInterval,
		ShapeImage
	}
}
