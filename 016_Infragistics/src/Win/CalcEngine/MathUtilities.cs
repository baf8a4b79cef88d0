using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Number helpers of the calculation engine.
	/// </summary>
	internal static class MathUtilities
	{
		// Digits a spreadsheet shows of a number.
		private const int DisplayedSignificantDigits = 15;

		private const NumberStyles ParseStyles = NumberStyles.Float | NumberStyles.AllowThousands;

		/// <summary>
		/// Rounds the value to the 15 significant digits a spreadsheet displays, so that values that
		/// differ only beyond them compare as equal.
		/// </summary>
		public static double RoundToExcelDisplayValue( double value )
		{
			if ( value == 0 || double.IsNaN( value ) || double.IsInfinity( value ) )
				return value;

			return double.Parse( value.ToString( "G" + DisplayedSignificantDigits, CultureInfo.InvariantCulture ), CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// Parses a number, allowing a sign, thousands separators, a decimal point and an exponent.
		/// </summary>
		public static bool DoubleTryParse( string s, IFormatProvider provider, out double result )
		{
			return double.TryParse( s, ParseStyles, provider, out result );
		}

		/// <summary>
		/// Parses a decimal number, allowing a sign, thousands separators, a decimal point and an exponent.
		/// </summary>
		public static bool DecimalTryParse( string s, IFormatProvider provider, out decimal result )
		{
			return decimal.TryParse( s, ParseStyles, provider, out result );
		}
	}
}
