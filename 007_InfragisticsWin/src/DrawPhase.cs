/*
 * Drawing phase bit flags, mostly Before/After pairs of one bit each, so any set of phases can be
 * OR'd together.
 */
using System;
namespace Infragistics.Win
{
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 1,
		BeforeDrawTheme = 2,
		AfterDrawTheme = 4,
		BeforeDrawBackColor = 8,
		AfterDrawBackColor = 16,
		BeforeDrawImageBackground = 32,
		AfterDrawImageBackground = 64,
		BeforeDrawBorders = 128,
		AfterDrawBorders = 256,
		BeforeDrawImage = 512,
		AfterDrawImage = 1024,
		BeforeDrawForeground = 2048,
		AfterDrawForeground = 4096,
		BeforeDrawChildElements = 8192,
		AfterDrawChildElements = 16384,
		/// <summary>
		/// BeforeDrawFocus has no After pair.
		/// </summary>
		BeforeDrawFocus = 32768,
		AfterDrawElement = 65536
	}
}
