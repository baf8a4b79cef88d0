namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Caption Alignment values.
	/// </summary>
	public enum GroupBoxCaptionAlignment
	{
		Default = 0,
		Center,
		Far,
		Near
	}
}
