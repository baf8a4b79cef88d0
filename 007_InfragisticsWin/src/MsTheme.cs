/*
 * Named visual themes: Aero, the three Luna colors, and Royale.
 */
namespace Infragistics.Win
{
	public enum MsTheme
	{
		Aero,
		LunaBlue,
		LunaGreen,
		LunaSilver,
		Royale
	}
}
