namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Values follow declaration order: BackColor 0, ForeColor 1, Transparent 2, Background 3.
	/// </summary>
	public enum ImageEditColorType
	{
		BackColor,
		ForeColor,
		Transparent,
		Background
	}
}
