using System;
using System.IO.Compression;
using System.Security;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;

using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCApiBasics
{
    /// <summary>
    /// This structure represents a 3D vector.
    /// </summary>
    [Serializable, TypeConverter("BrateTor.SimNCApiBasics.Design.SVector3Converter, BrateTor.SimNCControllerApiGfx.Design, Version=2021.17.52.5795, Culture=neutral, PublicKeyToken=4d92b16088784fb5")]
    [StructLayout(LayoutKind.Sequential)]
    public struct SVector3
    {
        /// <summary>
        /// Fields stay in declared order (x, y, z) because of the sequential layout, so the struct
        /// keeps a fixed memory layout of three consecutive doubles.
        /// </summary>
        private double x, y, z;

        /// <summary>
        /// These shared axis and zero vectors are assigned once, in the static constructor at the
        /// end of this struct.
        /// </summary>
        public static SVector3 ZERO;
        public static SVector3 X_AXIS_POS;
        public static SVector3 Y_AXIS_POS;
        public static SVector3 Z_AXIS_POS;
        public static SVector3 X_AXIS_NEG;
        public static SVector3 Y_AXIS_NEG;
        public static SVector3 Z_AXIS_NEG;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SVector3(SPoint2 a, double Z)
        {
            x = a.X;
            y = a.Y;
            z = Z;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SVector3(SPoint3 a, SPoint3 b)
        {
            // Builds the vector that points from a to b, e.g. a=(1,2,3), b=(4,6,3) gives (3,4,0).
            x = b.X - a.X;
            y = b.Y - a.Y;
            z = b.Z - a.Z;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SVector3(double _x, double _y, double _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        /// <summary>
        /// This method returns a string that represents the vector in the form
        /// of a list of components separated by a space character. The format
        /// of the strings is determined by the specified format provider.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public string ToString(IFormatProvider provider)
        {
            string sx, sy, sz;

            sx = x.ToString(provider); sy = y.ToString(provider); sz = z.ToString(provider);

            return sx + " " + sy + " " + sz;
        }

        /// <summary>
        /// This method returns a string that represents the vector in the form
        /// of a list of components separated by a space character. The format
        /// of the strings is determined by the system's current culture.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Formats with the current UI culture, while Parse(string) reads with the invariant
            // culture. Text is only read back reliably when both sides use the same provider, e.g.
            // when the UI culture writes "1,5" for one and a half.
            return ToString(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// This method converts a string representation of a vector to its
        /// SVector3 equivalent. Any leading or trailing whitespace is ignored
        /// and the components in the string must be separated by a space as in:
        /// "x y z".
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static SVector3 Parse(string s)
        {
            return Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This method converts a string representation of a vector to its
        /// SVector3 equivalent using the specified format provider. Any leading
        /// or trailing whitespace is ignored and the components in the string
        /// must be separated by a space as in: "x y z".
        /// </summary>
        /// <param name="s"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static SVector3 Parse(string s, IFormatProvider provider)
        {
            // A null string throws ArgumentNullException, so it is never treated as an empty
            // vector.
            if (s == null)
                throw new ArgumentNullException("s");

            // Any run of spaces, tabs or line breaks counts as one separator, and empty entries
            // are dropped, so "  1\t2   3\n" yields three parts.
            string[] sa = s.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // A count other than exactly three parts throws FormatException; a component that is
            // not a number throws from double.Parse.
            if (sa.Length != 3)
                throw new FormatException("String must have 3 parts, separated by one space.");

            return new SVector3(
              double.Parse(sa[0], provider),
              double.Parse(sa[1], provider),
              double.Parse(sa[2], provider));
        }

        /// <summary>
        /// This property allowes to access the x component.
        /// </summary>
        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        /// <summary>
        /// This property allowes to access the y component.
        /// </summary>
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        /// <summary>
        /// This property allowes to access the z component.
        /// </summary>
        public double Z
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }


        /// <summary>
        /// This operator converts a vector to an SPoint3.
        /// </summary>
        public static implicit operator SPoint3(SVector3 _a_)
        {
            return new SPoint3(_a_.x, _a_.y, _a_.z);
        }

        /// <summary>
        /// This operator checks for equality of two vectors.
        /// </summary>
        public static bool operator==(SVector3 _a_, SVector3 _b_)
        {
            // Each component is compared through BS.IsEqual rather than plain ==, and all three
            // must match.
            return (BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y) && BS.IsEqual(_a_.z, _b_.z)) == true ? true : false;
        }

        /// <summary>
        /// This operator checks for inequality of two vectors.
        /// </summary>
        public static bool operator!=(SVector3 _a_, SVector3 _b_)
        {
            return (BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y) && BS.IsEqual(_a_.z, _b_.z)) == true ? false : true;
        }

        /// <summary>
        /// This method compares two vectors for equalness. It checks first, if the arguments are non-null and are type-safe. If the check is positive, the arguments are casted in SVector3 values and the comparison operator is called to perform the implicit equalness check. The result of this execution is returned as the result of this method.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only a boxed SVector3 can be equal. Any other type, including SPoint3, returns false
            // even when the coordinates match.
            if (!(obj != null && obj.GetType() == typeof(SVector3)))
                return false;

            return this == (SVector3)obj;
        }

        // perform a linear interpolation between two points
        /// <summary>
        /// This linear interpolation operator allowes to interpolate between two vectors of their type.
        /// </summary>
        public static SVector3 Lerp(SVector3 a, SVector3 b, double f)
        {
            // When f is 0 the result is a, and when f is 1 it is b. Values outside 0..1
            // extrapolate; e.g. a=(0,0,0), b=(10,0,0) with f=0.25 gives (2.5,0,0), and with f=2
            // gives (20,0,0).
            double fInv = 1.0 - f;

            SVector3 result;

            result.x = a.x * fInv + b.x * f;
            result.y = a.y * fInv + b.y * f;
            result.z = a.z * fInv + b.z * f;

            return result;
        }

        /// <summary>
        /// This method rotates the vector around the given axis by the given angle in degrees.
        /// </summary>
        public void Rotate(SVector3 axis, double angle)
        {
            // The angle is given in degrees and converted to radians for the matrix, e.g. 90
            // becomes pi/2.
            SMatrix4 matrix = SMatrix4.Rotation(axis, angle * Math.PI / 180.0);
            SVector3 result;

            {
                // The current components are copied into a separate operand first, so the product
                // is computed from the unrotated values before they are overwritten.
                SVector3 operand;
                operand.x = x;
                operand.y = y;
                operand.z = z;

                result = matrix * operand;
            }

            x = result.x;
            y = result.y;
            z = result.z;
        }

        /// <summary>
        /// This method normalizes a vector.
        /// </summary>
        public void Normalize()
        {
            // A zero-length vector divides 0 by 0 here and every component becomes NaN.
            double norm = Math.Sqrt(NormQ);
            x = x / norm;
            y = y / norm;
            z = z / norm;
        }

        /// <summary>
        /// This method returns a unit vector which is orthogonal to this normalized vector.
        /// </summary>
        public SVector3 CalcONB()
        {
            // The vector must already have unit length. The final scaling by 1/sqrt(1 - v_i^2)
            // only yields a unit result under that condition.
            double[] ia = new double[] { x, y, z };
            int i, iMin;
            double norm;
            SVector3 c;

            // These steps pick the index of the component with the smallest absolute value; on a
            // tie the later index wins. The chosen axis is the one least parallel to the vector.
            iMin = System.Math.Abs(ia[0]) < System.Math.Abs(ia[1]) ? 0 : 1;
            norm = System.Math.Abs(ia[iMin]);
            i = (norm < System.Math.Abs(ia[2]) ? iMin : 2);

            c.x = 0.0;
            c.y = 0.0;
            c.z = 0.0;

            switch (i)
            {
                case 0:
                    c.x = 1.0;
                    break;
                case 1:
                    c.y = 1.0;
                    break;
                case 2:
                    c.z = 1.0;
                    break;
            }

            // The result is the unit axis minus its projection onto this vector, e_i - v * v_i,
            // which removes the parallel part. For v=(0,0,1): i=1, c=(0,1,0), v_i=0, so the scale
            // is 1 and the result is (0,1,0).
            norm = ia[i];

            c.x -= x * norm;
            c.y -= y * norm;
            c.z -= z * norm;

            norm = 1.0 / System.Math.Sqrt(1.0 - norm * norm);

            c = c * norm;

            return c;
        }

        #region Operators
        /// <summary>
        /// This operator adds two vectors.
        /// </summary>
        public static SVector3 operator+(SVector3 _a_, SVector3 _b_)
        {
            SVector3 result;

            result.x = _a_.x + _b_.x;
            result.y = _a_.y + _b_.y;
            result.z = _a_.z + _b_.z;

            return result;
        }

        /// <summary>
        /// This operator subtracts two vectors.
        /// </summary>
        public static SVector3 operator-(SVector3 _a_, SVector3 _b_)
        {
            SVector3 result;

            result.x = _a_.x - _b_.x;
            result.y = _a_.y - _b_.y;
            result.z = _a_.z - _b_.z;

            return result;
        }

        /// <summary>
        /// This is an unary operator which autonegates a vector.
        /// </summary>
        public static SVector3 operator-(SVector3 _a_)
        {
            SVector3 result;

            result.x = -_a_.x;
            result.y = -_a_.y;
            result.z = -_a_.z;

            return result;
        }

        /// <summary>
        /// This operator multiplies two vectors componentwise and adds the results. The result is a scalar.
        /// </summary>
        public static double operator*(SVector3 _a_, SVector3 _b_)
        {
            // This is the dot product; e.g. (1,2,3)*(4,5,6) = 4+10+18 = 32.
            return _a_.y * _b_.y + _a_.x * _b_.x + _a_.z * _b_.z;
        }

        /// <summary>
        /// This operator multiplies a scalar with a vector.
        /// </summary>
        public static SVector3 operator*(SVector3 _a_, double _b_)
        {
            SVector3 result;

            result.x = _a_.x * _b_;
            result.y = _a_.y * _b_;
            result.z = _a_.z * _b_;

            return result;
        }

        /// <summary>
        /// This is an alternate operator which allows to multiply a vector with a scalar (scalar * vector).
        /// </summary>
        public static SVector3 operator*(double _a_, SVector3 _b_)
        {
            SVector3 result;

            result.x = _b_.x * _a_;
            result.y = _b_.y * _a_;
            result.z = _b_.z * _a_;

            return result;
        }

        /// <summary>
        /// This operator calculates the ortogonal vector of two argument vectors.
        /// </summary>
        public static SVector3 operator%(SVector3 _a_, SVector3 _b_)
        {
            // This is the cross product, in the order a % b; e.g. X_AXIS_POS % Y_AXIS_POS =
            // (0,0,1). Swapping the operands negates the result.
            double ay = _a_.y;
            double az = _a_.z;
            double by = _b_.y;
            double bz = _b_.z;
            double ax = _a_.x;
            double bx = _b_.x;

            SVector3 result;

            result.x = ay * bz - by * az;
            result.y = bx * az - ax * bz;
            result.z = ax * by - bx * ay;

            return result;
        }

        /// <summary>
        /// This operator divides a vector by a scalar.
        /// </summary>
        public static SVector3 operator/(SVector3 _a_, double _b_)
        {
            // A zero divisor produces infinities or NaN instead of an exception, because these are
            // double divisions.
            SVector3 result;

            result.x = _a_.x / _b_;
            result.y = _a_.y / _b_;
            result.z = _a_.z / _b_;

            return result;
        }
        #endregion



        /// <summary>
        /// This property returns the square norm of a vector.
        /// </summary>
        [Browsable(false)]
        public double NormQ
        {
            get
            {
                // Returns the squared length without a square root, which is cheaper when only
                // comparing lengths; e.g. (3,4,0) gives 25.
                double x = this.x, y = this.y, z = this.z;

                return x * x + y * y + z * z;
            }
        }

        /// <summary>
        /// This property returns the norm of a vector.
        /// </summary>
        [Browsable(false)]
        public double Norm
        {
            get
            {
                return Math.Sqrt(NormQ);
            }
        }

        /// <summary>
        /// This property returns a normalized vector.
        /// </summary>
        [Browsable(false)]
        public SVector3 Normalized
        {
            get
            {
                // A zero vector yields NaN components; the vector itself is not modified.
                double norm = Math.Sqrt(NormQ);
                SVector3 v = new SVector3();

                v.x = x / norm;
                v.y = y / norm;
                v.z = z / norm;

                return v;
            }
        }

        /// <summary>
        /// These values are assigned before any static member is first used.
        /// </summary>
        static SVector3()
        {
            // static initializer
            ZERO = new SVector3(0.0, 0.0, 0.0);
            X_AXIS_POS = new SVector3(1.0, 0.0, 0.0);
            Y_AXIS_POS = new SVector3(0.0, 1.0, 0.0);
            Z_AXIS_POS = new SVector3(0.0, 0.0, 1.0);
            X_AXIS_NEG = new SVector3(-1.0, 0.0, 0.0);
            Y_AXIS_NEG = new SVector3(0.0, -1.0, 0.0);
            Z_AXIS_NEG = new SVector3(0.0, 0.0, -1.0);
        }
    }


    /// <summary>
    /// This structure represents a 2D vector.
    /// </summary>
    [Serializable, TypeConverter("BrateTor.SimNCApiBasics.Design.SVector2Converter, BrateTor.SimNCControllerApiGfx.Design, Version=2021.17.52.5795, Culture=neutral, PublicKeyToken=4d92b16088784fb5")]
    [StructLayout(LayoutKind.Sequential)]
    public struct SVector2
    {
        /// <summary>
        /// Fields stay in declared order (x, y) because of the sequential layout.
        /// </summary>
        private double x, y;

        public static SVector2 ZERO;
        public static SVector2 X_AXIS_POS;
        public static SVector2 Y_AXIS_POS;
        public static SVector2 X_AXIS_NEG;
        public static SVector2 Y_AXIS_NEG;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SVector2(SPoint2 a, SPoint2 b)
        {
            // Builds the vector from a to b, e.g. a=(1,1), b=(4,5) gives (3,4).
            x = b.X - a.X;
            y = b.Y - a.Y;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SVector2(double _x, double _y)
        {
            x = _x;
            y = _y;
        }

        /// <summary>
        /// This property allowes to access the x component.
        /// </summary>
        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        /// <summary>
        /// This property allowes to access the y component.
        /// </summary>
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        /// <summary>
        /// This method returns a string that represents the vector in the form
        /// of a list of components separated by a space character. The format
        /// of the strings is determined by the specified format provider.
        /// </summary>
        public string ToString(IFormatProvider provider)
        {
            string sx, sy;

            sx = x.ToString(provider); sy = y.ToString(provider);

            return sx + " " + sy;
        }

        /// <summary>
        /// This method returns a string that represents the vector in the form
        /// of a list of components separated by a space character. The format
        /// of the strings is determined by the system's current culture.
        /// </summary>
        public override string ToString()
        {
            // Formats with the current UI culture, while Parse(string) uses the invariant culture;
            // text only round-trips when both use the same provider.
            return ToString(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// This method converts a string representation of a vector to its
        /// SVector2 equivalent. Any leading or trailing whitespace is ignored
        /// and the components in the string must be separated by a space as in:
        /// "x y".
        /// </summary>
        public static SVector2 Parse(string s)
        {
            return Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This method converts a string representation of a vector to its
        /// SVector2 equivalent using the specified format provider. Any leading
        /// or trailing whitespace is ignored and the components in the string
        /// must be separated by a space as in: "x y".
        /// </summary>
        public static SVector2 Parse(string s, IFormatProvider provider)
        {
            if (s == null)
                throw new ArgumentNullException("s");

            // Any whitespace run separates the parts. Anything other than exactly two parts throws
            // FormatException.
            string[] sa = s.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            if (sa.Length != 2)
                throw new FormatException("String must have 2 parts, separated by one space.");

            return new SVector2(
              double.Parse(sa[0], provider),
              double.Parse(sa[1], provider));
        }

        /// <summary>
        /// This operator converts a vector to an SPoint2.
        /// </summary>
        public static implicit operator SPoint2(SVector2 _a_)
        {
            return new SPoint2(_a_.x, _a_.y);
        }

        /// <summary>
        /// This operator checks for equality of two vectors.
        /// </summary>
        public static bool operator==(SVector2 _a_, SVector2 _b_)
        {
            // Both components are compared through BS.IsEqual rather than plain ==.
            return (BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y)) == true ? true : false;
        }

        /// <summary>
        /// This operator checks for inequality of two vectors.
        /// </summary>
        public static bool operator!=(SVector2 _a_, SVector2 _b_)
        {
            return (BS.IsEqual(_a_.x, _b_.x) && BS.IsEqual(_a_.y, _b_.y)) == true ? false : true;
        }

        /// <summary>
        /// This method compares two vectors for equalness. It checks first, if the arguments are non-null and are type-safe. If the check is positive, the arguments are casted in SVector2 values and the comparison operator is called to perform the implicit equalness check. The result of this execution is returned as the result of this method.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only a boxed SVector2 can be equal; an SPoint2 with the same coordinates returns
            // false.
            if (!(obj != null && obj.GetType() == typeof(SVector2)))
                return false;

            return this == (SVector2)obj;
        }

        /// <summary>
        /// This linear interpolation operator allowes to interpolate between two vectors of their type.
        /// </summary>
        public static SVector2 Lerp(SVector2 a, SVector2 b, double f)
        {
            // f of 0 gives a and f of 1 gives b. For a=(0,0), b=(4,8) and f=0.5 the result is
            // (2,4).
            double fInv = 1.0 - f;

            SVector2 result;

            result.x = a.x * fInv + b.x * f;
            result.y = a.y * fInv + b.y * f;

            return result;
        }

        /// <summary>
        /// This method normalizes a vector.
        /// </summary>
        public void Normalize()
        {
            // A zero-length vector becomes (NaN, NaN).
            double norm = Math.Sqrt(NormQ);
            x = x / norm;
            y = y / norm;
        }

        #region Operators
        /// <summary>
        /// This operator adds two vectors.
        /// </summary>
        public static SVector2 operator+(SVector2 _a_, SVector2 _b_)
        {
            SVector2 result;

            result.x = _a_.x + _b_.x;
            result.y = _a_.y + _b_.y;

            return result;
        }

        /// <summary>
        /// This operator subtracts two vectors.
        /// </summary>
        public static SVector2 operator-(SVector2 _a_, SVector2 _b_)
        {
            SVector2 result;

            result.x = _a_.x - _b_.x;
            result.y = _a_.y - _b_.y;

            return result;
        }

        /// <summary>
        /// This is an unary operator which autonegates a vector.
        /// </summary>
        public static SVector2 operator-(SVector2 _a_)
        {
            SVector2 result;

            result.x = -_a_.x;
            result.y = -_a_.y;

            return result;
        }

        /// <summary>
        /// This operator multiplies a scalar with a vector.
        /// </summary>
        public static SVector2 operator*(SVector2 _a_, double _b_)
        {
            SVector2 result;

            result.x = _a_.x * _b_;
            result.y = _a_.y * _b_;

            return result;
        }

        /// <summary>
        /// This is an alternate operator which allows to multiply a vector with a scalar (scalar * vector).
        /// </summary>
        public static SVector2 operator*(double _a_, SVector2 _b_)
        {
            SVector2 result;

            result.x = _b_.x * _a_;
            result.y = _b_.y * _a_;

            return result;
        }

        /// <summary>
        /// This operator divides a vector by a scalar.
        /// </summary>
        public static SVector2 operator/(SVector2 _a_, double _b_)
        {
            SVector2 result;

            // A zero divisor gives infinities or NaN, not an exception.
            result.x = _a_.x / _b_;
            result.y = _a_.y / _b_;

            return result;
        }
        #endregion

        /// <summary>
        /// This property returns the square norm of a vector.
        /// </summary>
        [Browsable(false)]
        public double NormQ
        {
            get
            {
                double x = this.x, y = this.y;

                return x * x + y * y;
            }
        }

        /// <summary>
        /// This property returns the norm of a vector.
        /// </summary>
        [Browsable(false)]
        public double Norm
        {
            get
            {
                return Math.Sqrt(NormQ);
            }
        }

        /// <summary>
        /// This property returns a normalized vector.
        /// </summary>
        [Browsable(false)]
        public SVector2 Normalized
        {
            get
            {
                // A zero vector yields NaN components; this vector is not changed.
                double norm = Math.Sqrt(NormQ);

                SVector2 v;

                v.x = x / norm;
                v.y = y / norm;

                return v;
            }
        }

        static SVector2()
        {
            // static initializer
            ZERO = new SVector2(0.0, 0.0);
            X_AXIS_POS = new SVector2(1.0, 0.0);
            Y_AXIS_POS = new SVector2(0.0, 1.0);
            X_AXIS_NEG = new SVector2(-1.0, 0.0);
            Y_AXIS_NEG = new SVector2(0.0, -1.0);
        }
    }

    /// <summary>
    /// This structure represents a rigid 3D transformation, composed of a translation and rotation, where the rotation axis could be located at any 3D location.
    /// </summary>
    [Serializable]
    public struct STransformation3
    {
        /// <summary>
        /// The rotation is about an axis through _rotationAxisPoint along _rotationAxisDirection,
        /// by _rotationAngle.
        /// </summary>
        private SVector3 _translation;
        private SPoint3 _rotationAxisPoint;
        private SVector3 _rotationAxisDirection;
        private double _rotationAngle;

        /// <summary>
        /// Constructor.
        /// </summary>
        public STransformation3(SVector3 translation, SPoint3 rotationAxisPoint, SVector3 rotationAxisDirection, double rotationAngle)
        {
            _translation = translation;
            _rotationAxisPoint = rotationAxisPoint;
            _rotationAxisDirection = rotationAxisDirection;
            _rotationAngle = rotationAngle;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public STransformation3(SVector3 translation, SVector3 rotationAxisDirection, double rotationAngle)
        {
            _translation = translation;
            // The rotation axis passes through the origin.
            _rotationAxisPoint = SPoint3.ORIGIN;
            _rotationAxisDirection = rotationAxisDirection;
            _rotationAngle = rotationAngle;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public STransformation3(SVector3 translation)
        {
            _translation = translation;
            _rotationAxisPoint = SPoint3.ORIGIN;
            // With an angle of 0 the axis has no effect. X_AXIS_POS only gives it a non-zero
            // direction.
            _rotationAxisDirection = SVector3.X_AXIS_POS;
            _rotationAngle = 0.0;
        }

        /// <summary>
        /// This property returns an inverted transformation.
        /// </summary>
        public STransformation3 Inverse
        {
            get
            {
                // Inversion is carried out by Global.XInvertTransformation.
                return Global.XInvertTransformation(this);
            }
        }

        /// <summary>
        /// This property returns an identity transformation.
        /// </summary>
        public static STransformation3 IDENTITY
        {
            get
            {
                // A new zero-translation, zero-angle value is built on every access.
                return new STransformation3(new SVector3(0.0, 0.0, 0.0));
            }
        }

        /// <summary>
        /// This property allowes to access the translation part of the transformation.
        /// </summary>
        public SVector3 Translation
        {
            get
            {
                return _translation;
            }
            set
            {
                _translation = value;
            }
        }

        /// <summary>
        /// This property allowes to access the rotation axis point part of the transformation.
        /// </summary>
        public SPoint3 RotationAxisPoint
        {
            get
            {
                return _rotationAxisPoint;
            }
            set
            {
                _rotationAxisPoint = value;
            }
        }

        /// <summary>
        /// This property allowes to access the rotation axis direction part of the transformation.
        /// </summary>
        public SVector3 RotationAxisDirection
        {
            get
            {
                return _rotationAxisDirection;
            }
            set
            {
                _rotationAxisDirection = value;
            }
        }

        /// <summary>
        /// This property allowes to access the rotation angle part of the transformation.
        /// </summary>
        public double RotationAngle
        {
            get
            {
                return _rotationAngle;
            }
            set
            {
                _rotationAngle = value;
            }
        }

        /// <summary>
        /// This operator composes two rigid 3D transformations.
        /// </summary>
        public static STransformation3 operator *(STransformation3 a, STransformation3 b)
        {
            // The composition is carried out by Global.XMultTransformation, so operand order
            // follows that call.
            return Global.XMultTransformation(a, b);
        }

        /// <summary>
        /// This transformation composed with <paramref name="b"/>, as <c>this * b</c>.
        /// </summary>
        public STransformation3 Mult(STransformation3 b)
        {
            return this * b;
        }

        /// <summary>
        /// This transformation composed with the rotation that turns <paramref name="from"/> onto
        /// <paramref name="to"/>, so that the local direction <paramref name="from"/> points along
        /// <paramref name="to"/>.
        /// </summary>
        public STransformation3 Reorient(SVector3 from, SVector3 to)
        {
            from.Normalize();
            to.Normalize();
            SVector3 axis = from % to;
            double cos = Math.Max(-1.0, Math.Min(1.0, from * to));
            if (axis * axis < 1e-24)
            {
                if (cos > 0)
                    return this;
                axis = from.CalcONB();
            }
            return this * new STransformation3(new SVector3(0, 0, 0), axis, Math.Acos(cos) * 180.0 / Math.PI);
        }

        /// <summary>
        /// This operator checks the equality of two tranformations.
        /// </summary>
        public static bool operator ==(STransformation3 a, STransformation3 b)
        {
            // The vector and point parts go through their own == operators, but the angle is
            // compared with exact double equality.
            return (a._translation == b._translation && a._rotationAxisPoint == b._rotationAxisPoint && a._rotationAxisDirection == b._rotationAxisDirection && a._rotationAngle == b._rotationAngle) ? true : false;
        }

        /// <summary>
        /// This operator checks the inequality of two tranformations.
        /// </summary>
        public static bool operator !=(STransformation3 a, STransformation3 b)
        {
            return (a._translation != b._translation || a._rotationAxisPoint != b._rotationAxisPoint || a._rotationAxisDirection != b._rotationAxisDirection || a._rotationAngle != b._rotationAngle) ? true : false;
        }

        /// <summary>
        /// This method checks for equalness of two rigid 3D transformations.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj != null && obj.GetType() == typeof(STransformation3)))
                return false;

            return this == (STransformation3)obj;
        }

        /// <summary>
        /// This method returns the hashcode of a rigid 3D transformations.
        /// </summary>
        public override int GetHashCode()
        {
            // The four part hashes are combined with XOR.
            return ((ValueType)_translation).GetHashCode()
              ^ ((ValueType)_rotationAxisPoint).GetHashCode()
              ^ ((ValueType)_rotationAxisDirection).GetHashCode()
              ^ ((ValueType)_rotationAngle).GetHashCode();
        }
    }

    /// <summary>
    /// This structure represents data in a communication buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct SInputMemoryBuffer
    {
        /// <summary>
        /// This member represents the buffer size in bytes.
        /// </summary>
        public UInt64 size;
        /// <summary>
        /// This member references the memory of the buffer.
        /// </summary>
        public void* pBuffer;

        /// <summary>
        /// This operator checks the equality of two references in the buffers.
        /// </summary>
        public static bool operator==(SInputMemoryBuffer a, SInputMemoryBuffer b)
        {
            // This compares size and pointer address only, never the bytes they refer to. Two
            // buffers holding the same data at different addresses are unequal.
            return (a.size == b.size && a.pBuffer == b.pBuffer) ? true : false;
        }

        /// <summary>
        /// This operator checks the inequality of two references in the buffers.
        /// </summary>
        public static bool operator!=(SInputMemoryBuffer a, SInputMemoryBuffer b)
        {
            return (a.size != b.size || a.pBuffer != b.pBuffer) ? true : false;
        }
    }
}
