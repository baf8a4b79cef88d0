using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
    /// Provides methods for performing math calculations.
	/// </summary>
    public class MathUtilities
    {
		/// <summary>
		/// Returns the Greatest Common Factor of all the items in the list.
		/// </summary>
		/// <param name="list">List containing one to many integers.</param>
		/// <returns>GCF as int.</returns>
		public static int GetGreatestCommonFactor(List<int> list)
		{
			// An empty list returns 0. A null list throws.
			int count = list.Count;
			if (0 == count)
				return 0;

			int gcf = list[0];

			for (int i = 1; i < count; i++)
			{
				gcf = GetGreatestCommonFactor(gcf, list[i]);

				// The factor cannot drop below 1, so the remaining items cannot change it.
				if (1 == gcf)
					break;
			}

			return gcf;
		}

		/// <summary>
		/// Returns the Greatest Common Factor of two integers.
		/// </summary>
		/// <param name="a">First number.</param>
		/// <param name="b">Second number.</param>
		/// <returns>GCF as int.</returns>
		public static int GetGreatestCommonFactor(int a, int b)
		{
			//ensure a and b are both positive
			a = Math.Abs(a); //could be result of a modulus with a negative number for instance
			// Math.Abs throws OverflowException for int.MinValue.
			b = Math.Abs(b);

			int p = Math.Max(a, b);
			int q = Math.Min(a, b);

			// A zero returns the other value, so (0, 7) gives 7 and (0, 0) gives 0.
			if (0 == q)
				return p;

			// Euclid's step: (12, 18) gives 18 % 12 = 6, then (12, 6) gives 0, so the result is 6.
			int r = p % q;

			if (r > 0)
				return GetGreatestCommonFactor(q, r);
			return q;
		}
    }
}
