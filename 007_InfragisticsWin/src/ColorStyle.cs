/*
 * Color palette choices, numbered from 1: web colors or system colors.
 */
namespace Infragistics.Win
{
	public enum ColorStyle
	{
		WebColors = 1,
		SystemColors
	}
}
