namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Label Property Ids values.
	/// </summary>
	public enum LabelPropertyIds
	{
		BorderStyleInner = 0,
		BorderStyleOuter,
		InnerBorderPadding,
		AutoEllipsis
	}
}
