/*
 * Panning action flags; each member is its own bit and None is 0, so actions combine with OR, e.g.
 * VerticalScrolling | HorizontalScrolling is 0x3.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum SupportedPanningActions
	{
		None = 0,
		VerticalScrolling = 0x1,
		HorizontalScrolling = 0x2,
		HorizontalPan = 0x4,
		DragSelection = 0x8,
		DragSelectionH = 0x10,
		DragSelectionV = 0x20,
		VerticalPan = 0x40,
		PanHorizontal = 0x80,
		PanVertical = 0x100,
		RectangularSelection = 0x200,
		UserMode = 0x400,
		Vertical = 0x800,
		Vertically = 0x1000
	}
}
