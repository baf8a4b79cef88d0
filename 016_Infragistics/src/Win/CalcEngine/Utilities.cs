/*
 * Thin static wrappers that route culture lookup, OLE Automation date conversion, resource-string
 * lookup, null tests and culture-aware string comparison through one class, plus a helper that
 * extracts a range of bits from an integer.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Miscellaneous helper methods.
	/// </summary>
	internal static class Utilities
	{
		public const System.Text.RegularExpressions.RegexOptions RegexOptionsCompiled = 
			System.Text.RegularExpressions.RegexOptions.Compiled;

		public static System.Globalization.CultureInfo CurrentCulture
		{
			get
			{
				return System.Globalization.CultureInfo.CurrentCulture;
			}
		}

		public static DateTime DateTimeFromOADate(double d)
		{
			return DateTime.FromOADate(d);
		}

		public static void DebugFail(string message)
		{
		}

		/// <summary>
		/// Bit indexes are inclusive, counted from the least significant bit; for example value 108
		/// (binary 1101100) with bits 2 to 4 gives mask 7, shifted value 27, result 3.
		/// </summary>
		public static int GetBits(int value, int firstBitIndex, int lastBitIndex)
		{
			int numBits = lastBitIndex - firstBitIndex + 1;

			int bitMask = (1 << numBits) - 1;

			int maskedValue = value >> firstBitIndex;

			return maskedValue & bitMask;
		}

		public static string GetString(string name)
		{
			return Infragistics.Shared.SR.GetString(name);
		}

		public static string GetString(string name, params object[] args)
		{
			return Infragistics.Shared.SR.GetString(name, args);
		}

		public static bool IsNullResolved(object value)
		{
			// DBNull counts as null here, so callers treat database nulls like empty values.
			return value == null || value == System.DBNull.Value;
		}

		public static int StringCompare(string s1, string s2, System.Globalization.CultureInfo cultureInfo, System.Globalization.CompareOptions compareOptions)
		{
			return string.Compare(s1, s2, cultureInfo, compareOptions);
		}
	}
}
