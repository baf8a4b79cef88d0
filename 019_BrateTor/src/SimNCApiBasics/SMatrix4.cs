/*
 * Stores a 4x4 transform in a flat 16-slot array read row by row, with the offset in the bottom
 * row at slots 12 to 14. Translation and Rotation build elementary matrices, * multiplies row by
 * column, ~ transposes and ! inverts a rigid transform. The Local, Global and InPlace methods
 * compose these into the current value. The Local mutators first copy this into S, which is
 * possible because the struct is copied on assignment, and then build the product that replaces
 * it.
 */
namespace BrateTor.SimNCApiBasics
{
    using System;

    [Serializable]
    public struct SMatrix4
    {
        /// <summary>
        /// Slot n * 4 + m holds row n, column m, the layout the indexer and every operator here
        /// assume.
        /// </summary>
        public S4x4 _M;

        public SMatrix4(SVector3 trans, SPoint3 center, SVector3 axis, double angle) : this()
        {
            SMatrix4 T1 = Translation(-center);
            SMatrix4 R = Rotation(axis, angle);
            SMatrix4 T2 = Translation(center) * R * T1;
            this = T2;
            // Replaces the offset row the product produced, so the matrix ends with the rotation
            // block and trans as its offset.
            this.TranslationPart = trans;
        }

        /// <summary>
        /// Rotation through the origin, with trans then written in as the offset.
        /// </summary>
        public SMatrix4(SVector3 trans, SVector3 axis, double angle) : this()
        {
            SMatrix4 T = Rotation(axis, angle);
            this = T;
            this.TranslationPart = trans;
        }

        public static SMatrix4 Identity
        {
            get
            {
                SMatrix4 matrix = new SMatrix4();
                matrix._M[0] = 1.0;
                matrix._M[1] = 0.0;
                matrix._M[2] = 0.0;
                matrix._M[3] = 0.0;
                matrix._M[4] = 0.0;
                matrix._M[5] = 1.0;
                matrix._M[6] = 0.0;
                matrix._M[7] = 0.0;
                matrix._M[8] = 0.0;
                matrix._M[9] = 0.0;
                matrix._M[10] = 1.0;
                matrix._M[11] = 0.0;
                matrix._M[12] = 0.0;
                matrix._M[13] = 0.0;
                matrix._M[14] = 0.0;
                matrix._M[15] = 1.0;
                return matrix;
            }
        }


        /// <summary>
        /// Identity with the offset written into the bottom row; Translation(1, 2, 3) sets slots
        /// 12, 13 and 14 to 1, 2 and 3.
        /// </summary>
        public static SMatrix4 Translation(double x, double y, double z)
        {
            SMatrix4 matrix = Identity;
            matrix._M[12] = x;
            matrix._M[13] = y;
            matrix._M[14] = z;
            return matrix;
        }

          public static SMatrix4 Translation(SVector3 V)
        {
            return Translation(V.X, V.Y, V.Z);
        }

         public static SMatrix4 Rotation(SPoint3 center, SVector3 axis, double angle)
        {
            SMatrix4 T1 = Translation(-center);
            SMatrix4 R = Rotation(axis, angle);
            // Moves the centre to the origin, rotates, then moves back. For centre (1, 0, 0), axis
            // Z and angle pi/2, the offset row comes out as (1, 1, 0). The row vector (1, 0, 0, 1)
            // times the result gives back (1, 0, 0, 1), so the centre stays fixed.
            SMatrix4 T2 = T1 * R * Translation(center);
            return T2;
        }



        /// <summary>
        /// Uses the sine and cosine of angle, which Math.Sin and Math.Cos take in radians, and the
        /// formulas assume axis has length 1. Diagonal slots use x*x + (1 - x*x) * cos, which
        /// equals cos + x*x * (1 - cos). For axis (0, 0, 1) and angle pi/2, slot 1 is -1 and slot 4
        /// is 1, so the vector operator * turns (1, 0, 0) into (0, 1, 0).
        /// </summary>
        public static SMatrix4 Rotation(SVector3 axis, double angle)
        {
            SMatrix4 T = new SMatrix4();
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            double a;

            a = 1.0 - cos;
            T._M[0] = axis.X * axis.X + (1.0 - axis.X * axis.X) * cos;
            T._M[1] = axis.X * axis.Y * a - axis.Z * sin;
            T._M[2] = axis.Z * axis.X * a + axis.Y * sin;
            T._M[3] = 0.0;

            T._M[4] = axis.X * axis.Y * a + axis.Z * sin;
            T._M[5] = axis.Y * axis.Y + (1.0 - axis.Y * axis.Y) * cos;
            T._M[6] = axis.Y * axis.Z * a - axis.X * sin;
            T._M[7] = 0.0;

            T._M[8] = axis.Z * axis.X * a - axis.Y * sin;
            T._M[9] = axis.Y * axis.Z * a + axis.X * sin;
            T._M[10] = axis.Z * axis.Z + (1.0 - axis.Z * axis.Z) * cos;
            T._M[11] = 0.0;
            T._M[12] = 0.0;
            T._M[13] = 0.0;
            T._M[14] = 0.0;
            T._M[15] = 1.0;

            return T;
        }
         

        /// <summary>
        /// n and m should each be 0 to 3: [3, 0] is slot 12, the x offset, while [0, 4] reads slot
        /// 4, which is row 1, column 0.
        /// </summary>
        public double this[int n, int m]
        {
            get { return _M[n * 4 + m]; }

            set { _M[n * 4 + m] = value; }
        }

        public static SMatrix4 operator ~(SMatrix4 M)
        {
            SMatrix4 M1 = new SMatrix4();
            int k = 0;

            // k is the output row, i / 4. Output row k takes column k of M, so slot (k, j)
            // receives slot (j, k).
            for (int i = 0; i < 16; i += 4, k = k + 1)
            {
                for (int j = 0; j < 4; j = j + 1)
                    M1._M[i + j] = M._M[k + j * 4];
            }

            return M1;
        }

        /// <summary>
        /// Inverts a rigid transform only. The 3x3 block is transposed rather than inverted, which
        /// matches the inverse when the block is a pure rotation; scale or shear is not undone.
        /// </summary>
        public static SMatrix4 operator !(SMatrix4 M)
        {
            SMatrix4 M1 = SMatrix4.Identity;
            SVector3 trans = M.TranslationPart;
            // M arrives as a copy of the caller's value, so clearing its offset does not reach the
            // caller.
            M._M[14] = 0.0;
            M._M[13] = 0.0;
            M._M[12] = 0.0;
            int k = 0;

            // Only the 3x3 block is transposed into M1; M1's fourth column and corner keep their
            // Identity values.
            for (int i = 0; i < 12; i += 4, k = k + 1)
            {
                for (int j = 0; j < 3; j = j + 1)
                    M1._M[i + j] = M._M[k + j * 4];
            }

            // M * trans dots each row of the original block with the old offset, which equals the
            // offset times the transposed block. Negated, it gives the offset that undoes the
            // move.
            SVector3 transInv = -(M * trans);
            M1.TranslationPart = transInv;
            return M1;
        }

        public static SMatrix4 operator *(SMatrix4 M1, SMatrix4 M2)
        {
            int k;
            double S1, S2, S;
            SMatrix4 M = new SMatrix4();

            // Row i / 4 of M1 times column k of M2: slot j gets the sum over m of M1[i + m] * M2[k
            // + m * 4], accumulated in the fresh result M.
            for (int i = 0; i < 16; i += 4)
            {
                for (int j = i; j < 4 + i; j = j + 1)
                {
                    M._M[j] = 0.0;
                    k = j - i;

                    for (int m = 0; m < 4; m = m + 1)
                    {
                        S = M._M[j];
                        S1 = M1._M[i + m];
                        S2 = M2._M[k + m * 4];
                        M._M[j] = S2 * S1 + S;
                    }
                }
            }

            return M;
        }

        /// <summary>
        /// Turns a direction by the 3x3 block, row by column; the translation row is not applied.
        /// </summary>
        public static SVector3 operator *(SMatrix4 M, SVector3 v)
        {
            return new SVector3(M._M[0] * v.X + M._M[1] * v.Y + M._M[2] * v.Z,
                M._M[4] * v.X + M._M[5] * v.Y + M._M[6] * v.Z,
                M._M[8] * v.X + M._M[9] * v.Y + M._M[10] * v.Z);
        }

        public SVector3 TranslationPart
        {
            get { return new SVector3(_M[12], _M[13], _M[14]); }
            set
            {
                _M[12] = value.X;
                _M[13] = value.Y;
                _M[14] = value.Z;
            }
        }

        public void TranslateLocal(double x, double y, double z)
        {
            SMatrix4 S = this;
            SMatrix4 T = SMatrix4.Translation(x, y, z);
            // Multiplies this by the conjugate !S * T * S, so the move is given in the matrix's own
            // axes.
            SMatrix4 Ti = !S * T * S;
            // Because S * !S is the identity for a rigid S, the net value is T * S. The move is
            // turned by S's block and then added to S's offset.
            this *= Ti;
        }

        public void TranslateLocal(SVector3 trans)
        {
            SMatrix4 S = this;
            SMatrix4 T = SMatrix4.Translation(trans);
            SMatrix4 Ti = !S * T * S;

            // As in the other overload, this multiplies the current matrix by the conjugate
            // rather than replacing it.
            this *= Ti;
        }

        public void RotateLocal(SPoint3 center, SVector3 axis, double angle)
        {
            SMatrix4 S = this;
            SMatrix4 T1 = SMatrix4.Translation(-center);
            SMatrix4 R = SMatrix4.Rotation(axis, angle);
            SMatrix4 T2 = T1 * R * SMatrix4.Translation(center);
            SMatrix4 Ti = !S * T2 * S;
            // As with the translations, the net result for a rigid S is T2 * S, so the centre and
            // axis are read in the matrix's own frame.
            this *= Ti;
        }

        public void RotateLocal(SVector3 axis, double angle)
        {
            SMatrix4 S = this;
            SMatrix4 T = SMatrix4.Rotation(axis, angle);
            SMatrix4 Ti = !S * T * S;
            this *= Ti;
        }

        public void TranslateGlobal(double x, double y, double z)
        {
            // Adds straight to the offset without touching the 3x3 block. This is the same as
            // multiplying by Translation(x, y, z) on the right.
            _M[12] += x;
            _M[13] += y;
            _M[14] += z;
        }

        public void TranslateGlobal(SVector3 trans)
        {
            _M[12] += trans.X;
            _M[13] += trans.Y;
            _M[14] += trans.Z;
        }
  
        public void RotateInPlace(SPoint3 center, SVector3 axis, double angle)
        {
            SMatrix4 T, R, T1;
            SVector3 trans = TranslationPart;
            // The offset is cleared so the product below only changes the 3x3 block, and the saved
            // value is written back at the end, so the position stays where it was.
            TranslationPart = SVector3.ZERO;
            T1 = SMatrix4.Translation(-center);
            R = SMatrix4.Rotation(axis, angle);
            T = SMatrix4.Translation(center) * R * T1;
            this = this * T;
            TranslationPart = trans;
        }

        public void RotateInPlace(SVector3 axis, double angle)
        {
            SMatrix4 R;
            SVector3 trans = TranslationPart;
            // Without clearing the offset, the product would also turn it by R.
            TranslationPart = SVector3.ZERO;
            R = SMatrix4.Rotation(axis, angle);
            this *= R;
            TranslationPart = trans;
        }
    }
}
