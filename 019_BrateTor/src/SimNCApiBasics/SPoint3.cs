/*
 * Represents a 3D point as three doubles, with the same space-separated, invariant-culture text
 * form as SPoint2, coordinate-wise arithmetic, per-coordinate Min and Max, and distances. Equality
 * tests each coordinate through BS.IsEqual. A point converts implicitly to an SVector3 with the
 * same coordinates, which is how SMatrix4 passes its centre points to Translation.
 */
namespace BrateTor.SimNCApiBasics
{
    using System;
    using System.Globalization;
    using System.ComponentModel;

    [Serializable]
    public struct SPoint3
    {
        double x;
        double y;
        double z;

        public static SPoint3 ORIGIN = new SPoint3(0, 0, 0);

        public string ToString(IFormatProvider provider)
        {
            return x.ToString(provider) + " " + y.ToString(provider) + " " + z.ToString(provider);
        }

        public override string ToString()
        {
            // Formats with the invariant culture, the same culture Parse(string) reads with.
            return ToString(CultureInfo.InvariantCulture);
        }

        public static SPoint3 Parse(string s)
        {
            return Parse(s, CultureInfo.InvariantCulture);
        }

        public static SPoint3 Parse(string s, IFormatProvider provider)
        {
            if (s == null)
                throw new ArgumentNullException("s");

            // Empty pieces are dropped, so any run of spaces, tabs or line breaks separates the
            // numbers.
            string[] subs = s.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Exactly three numbers are required; two or four give FormatException.
            if (subs.Length != 3)
                throw new FormatException("String must have 3 parts, separated by one space.");

            SPoint3 value = new SPoint3();
            value.x = double.Parse(subs[0], provider);
            value.y = double.Parse(subs[1], provider);
            value.z = double.Parse(subs[2], provider);

            return value;
        }

        /// <summary>
        /// Per-coordinate minimum, so the result may match neither input: Min((1, 5, 2), (3, 0, 4))
        /// is (1, 0, 2). Together with Max this gives the corners of an axis-aligned box.
        /// </summary>
        public static SPoint3 Min(SPoint3 a, SPoint3 b)
        {
            SPoint3 m;
            m.x = Math.Min(a.x, b.x);
            m.y = Math.Min(a.y, b.y);
            m.z = Math.Min(a.z, b.z);
            return m;
        }

        public static SPoint3 Max(SPoint3 a, SPoint3 b)
        {
            SPoint3 m;
            m.x = Math.Max(a.x, b.x);
            m.y = Math.Max(a.y, b.y);
            m.z = Math.Max(a.z, b.z);
            return m;
        }

        /// <summary>
        /// Lifts a 2D point to height Z.
        /// </summary>
        public SPoint3(SPoint2 pt, double Z)
        {
            this.x = pt.X;
            this.y = pt.Y;
            this.z = Z;
        }

        /// <summary>
        /// Moves dist along v from pt, which is a true distance only when v has length 1. From (1,
        /// 0, 0) with v (0, 0, 1) and dist 2, the result is (1, 0, 2).
        /// </summary>
        public SPoint3(SPoint3 pt, SVector3 v, double dist)
        {
            this.x = v.X * dist + pt.x;
            this.y = v.Y * dist + pt.y;
            this.z = v.Z * dist + pt.z;
        }

        public SPoint3(double _x, double _y, double _z)
        {
            x = _x;
            y = _y;
            z = _z;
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
        public double Z
        {
            set { z = value; }
            get { return z; }
        }

        /// <summary>
        /// Copies the coordinates into an SVector3 so a point can be used wherever vector code
        /// expects one.
        /// </summary>
        public static implicit operator SVector3(SPoint3 _a_)
        {
            return new SVector3(_a_.x, _a_.y, _a_.z);
        }


        //---- Operators ----

        public static bool operator ==(SPoint3 _a_, SPoint3 _b_)
        {
            // Each coordinate goes through BS.IsEqual rather than ==.
            return (BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y) && BS.IsEqual(_a_.z, _b_.z));
        }
        public static bool operator !=(SPoint3 _a_, SPoint3 _b_)
        {
            return !(BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y) && BS.IsEqual(_a_.z, _b_.z));
        }
        public override bool Equals(object obj)
        {
            // Only a boxed SPoint3 can match; a boxed SVector3 gives false even with the same
            // coordinates.
            return (obj != null && obj.GetType() == typeof(SPoint3)) ? this == ((SPoint3)obj) : false;
        }

        public static SPoint3 operator +(SPoint3 _a_, SPoint3 _b_)
        {
            SPoint3 result;
            result.x = _a_.x + _b_.x;
            result.y = _a_.y + _b_.y;
            result.z = _a_.z + _b_.z;
            return result;
        }

        public static SPoint3 operator -(SPoint3 _a_, SPoint3 _b_)
        {
            SPoint3 result;
            result.x = _a_.x - _b_.x;
            result.y = _a_.y - _b_.y;
            result.z = _a_.z - _b_.z;
            return result;
        }

        public static SPoint3 operator -(SPoint3 _a_)
        {
            SPoint3 result;
            result.x = -_a_.x;
            result.y = -_a_.y;
            result.z = -_a_.z;
            return result;
        }

        public static SPoint3 operator *(SPoint3 _a_, double _b_)
        {
            SPoint3 result;
            result.x = _a_.x * _b_;
            result.y = _a_.y * _b_;
            result.z = _a_.z * _b_;
            return result;
        }

        public static SPoint3 operator *(double _a_, SPoint3 _b_)
        {
            SPoint3 result;
            result.x = _b_.x * _a_;
            result.y = _b_.y * _a_;
            result.z = _b_.z * _a_;
            return result;
        }

        public static SPoint3 operator /(SPoint3 _a_, double _b_)
        {
            SPoint3 result;
            result.x = _a_.x / _b_;
            result.y = _a_.y / _b_;
            // Double division does not throw. Dividing by 0 yields infinities, or NaN for a zero
            // coordinate.
            result.z = _a_.z / _b_;
            return result;
        }

        [Browsable(false)]
        public double NormQ
        {
            get { return x * x + y * y + z * z; }
        }
        [Browsable(false)]
        public double Norm
        {
            get { return Math.Sqrt(NormQ); }
        }

        /// <summary>
        /// Length of b - a; from (0, 0, 0) to (1, 2, 2) this gives 3.
        /// </summary>
        public static double Distance(SPoint3 _a_, SPoint3 _b_)
        {
            SPoint3 v = _b_ - _a_;
            return Math.Sqrt(v.NormQ);
        }
    }
}
