namespace Infragistics.Win.UltraWinEditors
{
	public enum ButtonType
	{
		WithFlyoutArrow
	}
}
