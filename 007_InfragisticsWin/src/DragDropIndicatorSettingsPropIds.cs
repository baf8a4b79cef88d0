/*
 * Ids for drag-drop indicator settings: four edge images and a color.
 */
namespace Infragistics.Win
{
	public enum DragDropIndicatorSettingsPropIds
	{
		ImageBottom,
		ImageLeft,
		ImageRight,
		ImageTop,
		Color
	}
}
