/*
 * Background image layouts: stretched, centered or tiled; Default is the zero value.
 */
namespace Infragistics.Win
{
	public enum ImageBackgroundStyle
	{
		Default,
		Stretched,
		Centered,
		Tiled
	}
}
