namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Control Base Property Ids values.
	/// </summary>
	public enum ControlBasePropertyIds
	{
		ImageList = 0,
		Appearances,
		Appearance,
		HotTrackAppearance,
		UseHotTracking,
		HotTracking,
		WrapText,
		ImageSize,
		ImageTransparentColor,
		UseMnemonic,
		Padding,
		AutoSize
	}
}
