namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Drop Down Button Visible values.
	/// </summary>
	public enum DropDownButtonVisible
	{
		Default = 0,
		IfHasChildren,
		Always
	}
}
