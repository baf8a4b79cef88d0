/*
 * Mutable double 3-vector for property editing that converts implicitly to and from SVector3 and
 * SPoint3. Components are plain settable properties, so a copy must be normalized or assigned back
 * explicitly. Equality compares each component with BS.IsEqual rather than exact ==. Normalize and
 * Normalized throw ArithmeticException when the length is zero by BS.IsZero, which callers such as
 * the unit-vector part converter catch.
 */
using System.ComponentModel;

using BrateTor.SimNCApiBasics;

using ALDATO.Design;

namespace ALDATO.Design {
	[TypeConverter(typeof(MVector3Converter))]
	public struct MVector3 {
		public static readonly MVector3 ZERO = new MVector3(SVector3.ZERO);
		public static readonly MVector3 X_AXIS_POS = new MVector3(SVector3.X_AXIS_POS);
		public static readonly MVector3 Y_AXIS_POS = new MVector3(SVector3.Y_AXIS_POS);
		public static readonly MVector3 Z_AXIS_POS = new MVector3(SVector3.Z_AXIS_POS);
		public static readonly MVector3 X_AXIS_NEG = new MVector3(SVector3.X_AXIS_NEG);
		public static readonly MVector3 Y_AXIS_NEG = new MVector3(SVector3.Y_AXIS_NEG);
		public static readonly MVector3 Z_AXIS_NEG = new MVector3(SVector3.Z_AXIS_NEG);


		public double X { get; set; }
		public double Y { get; set; }
		public double Z { get; set; }


		public MVector3(double x, double y, double z) {
			this.X = x;
			this.Y = y;
			this.Z = z;
		}

		/// <summary>
		/// Builds the vector pointing from a to b, i.e. b minus a.
		/// </summary>
		public MVector3(SPoint3 a, SPoint3 b) {
			this.X = b.X - a.X;
			this.Y = b.Y - a.Y;
			this.Z = b.Z - a.Z;
		}

		/// <summary>
		/// Accepts only MVector3, SVector3 or SPoint3. Any other object, including null, matches no
		/// case and throws ArgumentException.
		/// </summary>
		public MVector3(object obj) {
			switch(obj) {
				case MVector3 v: this.X = v.X; this.Y = v.Y; this.Z = v.Z; break;
				case SVector3 v: this.X = v.X; this.Y = v.Y; this.Z = v.Z; break;
				case SPoint3 v: this.X = v.X; this.Y = v.Y; this.Z = v.Z; break;
				default: throw new System.ArgumentException();
			}
		}



		public void Set(MVector3 V) {
			this.X = V.X;
			this.Y = V.Y;
			this.Z = V.Z;
		}


		public static implicit operator SVector3(MVector3 v) {
			return new SVector3(v.X, v.Y, v.Z);
		}

		public static implicit operator SPoint3(MVector3 v) {
			return new SPoint3(v.X, v.Y, v.Z);
		}

		public static implicit operator MVector3(SVector3 v) {
			return new MVector3(v.X, v.Y, v.Z);
		}

		public static implicit operator MVector3(SPoint3 v) {
			return new MVector3(v.X, v.Y, v.Z);
		}


		/// <summary>
		/// Any non-MVector3 argument, including a boxed SVector3, compares unequal.
		/// </summary>
		public override bool Equals(object obj) {
			if(!(obj is MVector3)) return false;
			MVector3 v = (MVector3)obj;
			if(!BS.IsEqual(this.X, v.X)) return false;
			if(!BS.IsEqual(this.Y, v.Y)) return false;
			if(!BS.IsEqual(this.Z, v.Z)) return false;
			return true;
		}

		public override int GetHashCode() {
			return this.X.GetHashCode() ^ this.Y.GetHashCode() ^ this.Z.GetHashCode();
		}

		public static bool operator ==(MVector3 a, MVector3 b) {
			return a.Equals(b);
		}

		public static bool operator !=(MVector3 a, MVector3 b) {
			return !a.Equals(b);
		}


		/// <summary>
		/// Squared length; it avoids the square root when only comparisons are needed.
		/// </summary>
		public double NormQ {
			get { return this.X*this.X + this.Y*this.Y + this.Z*this.Z; }
		}

		public double Norm {
			get { return System.Math.Sqrt(this.NormQ); }
		}

		public MVector3 Normalized {
			get {
				var norm = this.Norm;
				if(BS.IsZero(norm)) throw new System.ArithmeticException();
				return new MVector3(this.X / norm, this.Y / norm, this.Z / norm);
			}
		}

		/// <summary>
		/// Mutates in place, unlike Normalized, which returns a new vector and leaves this one
		/// unchanged.
		/// </summary>
		public void Normalize() {
			var norm = this.Norm;
			if(BS.IsZero(norm)) throw new System.ArithmeticException();
			this.X = this.X / norm;
			this.Y = this.Y / norm;
			this.Z = this.Z / norm;
		}


		/// <summary>
		/// f=0 yields a, f=1 yields b, and f=0.5 the midpoint. f is not clamped, so values outside
		/// 0..1 extrapolate.
		/// </summary>
		public static MVector3 Lerp(MVector3 a, MVector3 b, double f) {
			var F = 1.0-f;
			return new MVector3(a.X*F+b.X*f, a.Y*F+b.Y*f, a.Z*F+b.Z*f);
		}


		/// <summary>
		/// The "r" round-trip format with the invariant culture keeps full precision. The invariant
		/// culture takes the comma branch, so (1,0.5,0) becomes "1,0.5,0".
		/// </summary>
		public override string ToString() {
			var Culture = System.Globalization.CultureInfo.InvariantCulture;
			var parts = new string[3];
			parts[0] = this.X.ToString("r", Culture);
			parts[1] = this.Y.ToString("r", Culture);
			parts[2] = this.Z.ToString("r", Culture);
			return string.Join((Culture.Name == "" ? "," : Culture.TextInfo.ListSeparator).Substring(0, 1), parts);
		}
	}
}
