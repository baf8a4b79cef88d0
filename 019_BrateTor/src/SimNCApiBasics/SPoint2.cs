/*
 * Represents a 2D point as a pair of doubles, with a text form, coordinate-wise arithmetic and
 * distances. ToString and Parse put a space between the numbers and default to the invariant
 * culture, so the output of one can be fed to the other. Equality runs each coordinate through
 * BS.IsEqual.
 */
namespace BrateTor.SimNCApiBasics
{
    using System;
    using System.Globalization;
    using System.ComponentModel;

    [Serializable]
    public struct SPoint2
    {
        double x;
        double y;

        /// <summary>
        /// Fixed points at the origin and one unit along each axis direction.
        /// </summary>
        public static SPoint2 ORIGIN = new SPoint2(0, 0);
        public static SPoint2 X_AXIS_POS = new SPoint2(1, 0);
        public static SPoint2 X_AXIS_NEG = new SPoint2(-1, 0);
        public static SPoint2 Y_AXIS_POS = new SPoint2(0, 1);
        public static SPoint2 Y_AXIS_NEG = new SPoint2(0, -1);

        /// <summary>
        /// Writes x and y with the given provider and a single space between them, which is one of
        /// the separators Parse splits on.
        /// </summary>
        public string ToString(IFormatProvider provider)
        {
            return x.ToString(provider) + " " + y.ToString(provider);
        }

        public override string ToString()
        {
            // Formats with the invariant culture, the same culture Parse(string) reads with.
            return ToString(CultureInfo.InvariantCulture);
        }

        public static SPoint2 Parse(string s)
        {
            return Parse(s, CultureInfo.InvariantCulture);
        }

        public static SPoint2 Parse(string s, IFormatProvider provider)
        {
            if (s == null)
                throw new ArgumentNullException("s");

            // Empty pieces are dropped, so leading, trailing or repeated spaces, tabs and line
            // breaks are accepted; '  1.5   -2 ' gives (1.5, -2).
            string[] subs = s.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Anything other than exactly two pieces, including an empty or all-blank string,
            // raises FormatException. double.Parse can still throw for a piece that is not a
            // number.
            if (subs.Length != 2)
                throw new FormatException("String must have 2 parts, separated by one space.");

            SPoint2 value = new SPoint2();
            value.x = double.Parse(subs[0], provider);
            value.y = double.Parse(subs[1], provider);

            return value;
        }

        public SPoint2(double _x, double _y)
        {
            x = _x;
            y = _y;
        }

        public double X
        {
            set { x = value; }
            get { return x; }
        }
        public double Y
        {
            set { y = value; }
            get { return y; }
        }

        public static implicit operator SVector2(SPoint2 _a_)
        {
            return new SVector2(_a_.x, _a_.y);
        }

        public static bool operator ==(SPoint2 _a_, SPoint2 _b_)
        {
            // Each coordinate goes through BS.IsEqual rather than ==.
            return (BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y));
        }
        public static bool operator !=(SPoint2 _a_, SPoint2 _b_)
        {
            return !(BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y));
        }
        public override bool Equals(object obj)
        {
            // Only a boxed SPoint2 can match; a boxed SVector2 gives false even with the same
            // coordinates.
            return (obj != null && obj.GetType() == typeof(SPoint2)) ? this == ((SPoint2)obj) : false;
        }

        public static SPoint2 operator +(SPoint2 _a_, SPoint2 _b_)
        {
            SPoint2 result;
            result.x = _a_.x + _b_.x;
            result.y = _a_.y + _b_.y;
            return result;
        }

        public static SPoint2 operator -(SPoint2 _a_, SPoint2 _b_)
        {
            SPoint2 result;
            result.x = _a_.x - _b_.x;
            result.y = _a_.y - _b_.y;
            return result;
        }

        public static SPoint2 operator -(SPoint2 _a_)
        {
            SPoint2 result;
            result.x = -_a_.x;
            result.y = -_a_.y;
            return result;
        }

        public static SPoint2 operator *(SPoint2 _a_, double _b_)
        {
            SPoint2 result;
            result.x = _a_.x * _b_;
            result.y = _a_.y * _b_;
            return result;
        }

        public static SPoint2 operator *(double _a_, SPoint2 _b_)
        {
            SPoint2 result;
            result.x = _b_.x * _a_;
            result.y = _b_.y * _a_;
            return result;
        }

        public static SPoint2 operator /(SPoint2 _a_, double _b_)
        {
            SPoint2 result;
            // Double division does not throw. Dividing by 0 yields infinities, or NaN for a zero
            // coordinate.
            result.x = _a_.x / _b_;
            result.y = _a_.y / _b_;
            return result;
        }

        [Browsable(false)]
        public double Norm
        {
            // Distance from the origin, the square root of NormQ.
            get { return Math.Sqrt(NormQ); }
        }
        [Browsable(false)]
        public double NormQ
        {
            get { return x * x + y * y; }
        }

        /// <summary>
        /// Length of the vector from a to b; (0, 0) and (3, 4) give 5.
        /// </summary>
        public static double Distance(SPoint2 _a_, SPoint2 _b_)
        {
            SPoint2 v = _b_ - _a_;
            return Math.Sqrt(v.NormQ);
        }
    }
}
