/*
 * Three child item values: CloseButton 0, MaximizeButton 1, MinimizeButton 2.
 */
namespace Infragistics.Win.UltraWinForm
{
	public enum UltraformAccessibleChildItem
	{
		CloseButton,
		MaximizeButton,
		MinimizeButton
	}
}
