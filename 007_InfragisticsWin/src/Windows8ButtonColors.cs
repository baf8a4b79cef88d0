/*
 * Holds button face, border and text colors for the normal, hot, pressed and inactive states. When
 * Windows high contrast is on, each field picks a system or black-and-white color, and otherwise a
 * fixed RGB value. The choice is made once, at type initialization, so later changes to the
 * setting are not seen.
 */
using System.Drawing;
using System.Windows.Forms;



namespace Infragistics.Win
{
	internal static class Windows8ButtonColors
	{
		private static bool HighContrast
		{
			get { return SystemInformation.HighContrast; }
		}

		internal static readonly Color ButtonFace = HighContrast ? Color.Black : Color.FromArgb( 0xED, 0xED, 0xED );

		internal static readonly Color ButtonFaceHot = HighContrast ? SystemColors.Highlight : Color.FromArgb( 0xE5, 0xF1, 0xFC );

		internal static readonly Color ButtonFacePressed = HighContrast ? Color.Black : Color.FromArgb( 0xCF, 0xE6, 0xFC );

		internal static readonly Color ButtonBorder = HighContrast ? Color.White : Color.FromArgb( 0xAC, 0xAC, 0xAC );

		internal static readonly Color ButtonBorderHot = HighContrast ? Color.White : Color.FromArgb( 0x7E, 0xB4, 0xEA );

		internal static readonly Color ButtonBorderPressed = HighContrast ? Color.White : Color.FromArgb( 0x56, 0x9D, 0xE5 );

		internal static readonly Color ButtonForeColor = HighContrast ? Color.White : Color.Black;

		internal static readonly Color ButtonForeColorHot = Color.Black;

		/// <summary>
		/// Static initializers run in declaration order, so ButtonForeColor is already set when it
		/// is copied here.
		/// </summary>
		internal static readonly Color ButtonForeColorPressed = ButtonForeColor;

		internal static readonly Color ButtonForeColorInactive = Color.FromArgb( 0x80, 0x80, 0x80 );
	}
}
