/*
 * Alpha choices: Default, use the alpha level, fully opaque or fully transparent.
 */
namespace Infragistics.Win
{
	public enum Alpha
	{
		Default,
		UseAlphaLevel,
		Opaque,
		Transparent
	}
}
