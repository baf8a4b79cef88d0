namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Layout information the designer asks of the formatted text controls.
	/// </summary>
	public interface IFormattedTextEditorDesignInfoBase
	{
		/// <summary>
		/// Returns the distance from the top of the control to the base line of its first line
		/// of text.
		/// </summary>
		DefaultableInteger GetTextBaseLine( );
	}
}
