namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Handles the Validating event of the UltraValidator.
	/// </summary>
	public delegate void ValidatingHandler(object sender, ValidatingEventArgs e);

	/// <summary>
	/// Handles the ValidationError event of the UltraValidator.
	/// </summary>
	public delegate void ValidationErrorHandler(object sender, ValidationErrorEventArgs e);
}
