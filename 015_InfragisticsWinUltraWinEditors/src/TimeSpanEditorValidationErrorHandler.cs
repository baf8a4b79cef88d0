namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Called when a validation error occurs in the time span editor.
	/// </summary>
	public delegate void TimeSpanEditorValidationErrorHandler(object sender, TimeSpanEditorValidationErrorEventArgs e);
}
