/*
 * Provides double comparisons with a tolerance, plus classification of result codes. BS counts
 * values within eps of each other as equal, using 5E-08 when no eps is given, so for ordinary
 * numbers exactly one of IsLess, IsGreater and IsEqual holds. BSResult reads the top four bits of
 * an EResult for success or failure, and bit 29 for a warning.
 */
using System.Runtime.InteropServices;

namespace BrateTor.SimNCApiBasics
{
    public class BS
    {
        /// <summary>
        /// True only when a is below b by more than eps: with the default, IsLess(1.0, 1.00000004)
        /// is false because the gap is under 5E-08.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsLess(double a, double b, double eps)
        {
            return a < b - eps;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsLess(double a, double b)
        {
            return a < b - 5E-08d;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsGreater(double a, double b, double eps)
        {
            return a > b + eps;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsGreater(double a, double b)
        {
            return a > b + 5E-08d;
        }

        /// <summary>
        /// Counts a as zero when it lies in [-eps, eps], bounds included.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsZero(double a, double eps)
        {
            return !(a < -eps) && !(a > eps + 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsZero(double a)
        {
            return IsZero(a, 5E-08d);
        }

        /// <summary>
        /// Both tests are negated, so values on the band edges count as equal, and a NaN argument
        /// gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsEqual(double a, double b, double eps)
        {
            return !(a < b - eps) && !(a > b + eps);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsEqual(double a, double b)
        {
            return !(a < b - 5E-08d) && !(a > b + 5E-08d);
        }

        /// <summary>
        /// The two-argument overloads use the literal, so assigning Eps does not change their
        /// tolerance.
        /// </summary>
        public static double Eps = 5E-08d;
    }

    public class BSResult
    {
        /// <summary>
        /// Masking with -268435456 keeps the top four bits, and codes whose top four bits are 0 to
        /// 3 succeed. Example: 0x20000001 succeeds and 0x40000000 fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Succeeded(EResult res)
        {
            return (uint)((int)res & -268435456) < 1073741824U;
        }

        /// <summary>
        /// Bit 29 marks a warning and can be set on a success: 0x20000001 succeeds with a warning.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool WithWarning(EResult res)
        {
            return (((int)res >> 29 & 1) != 0);
        }

        /// <summary>
        /// Exact complement of Succeeded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Failed(EResult res)
        {
            return (uint)((int)res & -268435456) >= 1073741824U;
        }
    }
}
