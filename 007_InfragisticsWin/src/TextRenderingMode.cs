/*
 * Choices for text rendering; Default is value 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum TextRenderingMode
	{
		Default,
		GDI,
		GDIPlus,
		DefaultResolution,
		GdiPlus,
		SystemDrawing
	}
}
