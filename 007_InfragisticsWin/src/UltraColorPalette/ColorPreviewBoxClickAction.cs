/*
 * The palette opens a color dialog on a primary box double-click only for ShowDialog.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum ColorPreviewBoxClickAction
	{
		ColorPickerDropdown,
		ShowDialog
	}
}
