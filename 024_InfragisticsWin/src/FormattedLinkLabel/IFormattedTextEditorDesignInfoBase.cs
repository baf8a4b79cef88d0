namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Design-time information about a formatted text control, read by its designer.
	/// </summary>
	public interface IFormattedTextEditorDesignInfoBase
	{
		/// <summary>
		/// The distance from the top of the control to the base line of its first line of text.
		/// </summary>
		DefaultableInteger GetTextBaseLine();
	}
}
