namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Drop Down Button Property Ids values.
	/// </summary>
	public enum DropDownButtonPropertyIds
	{
		Style = 0,
		PopupItem,
		RightAlignPopup
	}
}
