namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Peek Popup Property Ids values.
	/// </summary>
	public enum PeekPopupPropertyIds
	{
		None = 0,
		AutoHideDelay,
		Appearance,
		ButtonStyle,
		Caption,
		CaptionAppearance,
		CaptionMargin,
		Content,
		ContentMargin,
		PeekLocation,
		Style,
		Appearances
	}
}
