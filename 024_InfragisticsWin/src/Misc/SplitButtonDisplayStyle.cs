namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Split Button Display Style values.
	/// </summary>
	public enum SplitButtonDisplayStyle
	{
		SplitButton = 0,
		DropDownButtonOnly
	}
}
