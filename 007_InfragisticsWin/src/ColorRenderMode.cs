/*
 * Color rendering modes; Normal and Standard are aliases of Color (zero).
 */
namespace Infragistics.Win
{
	public enum ColorRenderMode
	{
		Color,
		GrayScale,
		Monochrome,
		Normal = Color,
		Standard = Color
	}
}
