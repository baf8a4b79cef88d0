/*
 * Four property identifiers, numbered 0 to 3 in declaration order.
 */
namespace Infragistics.Win.UltraWinForm
{
	public enum UltraFormManagerPropertyIds
	{
		AccessibleDescription,
		Appearances,
		FormStyleSettings,
		ShowToolTips
	}
}
