namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Vertical Text Orientation values.
	/// </summary>
	public enum GroupBoxVerticalTextOrientation
	{
		Default = 0,
		BottomToTop,
		TopToBottom
	}
}
