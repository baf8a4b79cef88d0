/*
 * Drawing resource source for one ColorRenderMode. It hands out pens and brushes for given colors,
 * including hatch brushes from two colors, and maps a color to its nearest back or fore color.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	public interface IDrawCache
	{
		ColorRenderMode ColorRenderMode { get; }
		Pen CreatePen(Color color);
		Brush GetBackBrush(Color color);
		HatchBrush GetHatchBrush(HatchStyle style, Color color1, Color color2);
		Color GetNearestBackColor(Color color);
		Color GetNearestForeColor(Color color);
		Pen GetPen(DrawCache.PenType penType, Color color);
	}
}
