namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Values follow declaration order from HeaderArea 0 to Button 5.
	/// </summary>
	public enum MessageBoxElement
	{
		HeaderArea,
		ContentArea,
		FooterArea,
		Base,
		ButtonArea,
		Button
	}
}
