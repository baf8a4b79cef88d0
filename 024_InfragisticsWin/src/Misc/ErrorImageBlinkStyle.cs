namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Error Image Blink Style values.
	/// </summary>
	public enum ErrorImageBlinkStyle
	{
		Never = 0,
		Always
	}
}
