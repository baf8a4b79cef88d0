/*
 * String drawing option bits; UseGDIPlus and UseGdiPlusMode alias GDIPlus, and UseGDI and
 * UseGdiCompatibleMode alias GDI.
 */
using System;
namespace Infragistics.Win
{
	[Flags]
	public enum GdiDrawStringFlags
	{
		None = 0,
		DirectionVertical = 1,
		IsPrinting = 2,
		GDIPlus = 4,
		GDI = 8,
		NoPadding = 16,
		Themed = 32,
		ThemedWithGlow = 64,
		NoClipping = 128,
		BackslashAsRegularCharacter = 256,
		UseGDIPlus = GDIPlus,
		UseGDI = GDI,
		UseGdiPlusMode = GDIPlus,
		UseGdiCompatibleMode = GDI
	}
}
