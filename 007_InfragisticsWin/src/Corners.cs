/*
 * Corner bit flags; Left = 5 is TopLeft | BottomLeft, All = 15.
 */
using System;
namespace Infragistics.Win
{
	[Flags]
	public enum Corners
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		Left = 5,
		Right = 10,
		Top = 3,
		Bottom = 12,
		All = 15
	}
}
