// Stand-in for the native SimNC engine's rigid-transformation routines. A transformation is
// a rotation by an angle in degrees about an axis through a point, followed by a translation:
// x' = R (x - c) + c + t. Composition, inversion and application follow that reading.
using System;

namespace SimNCEngine
{
    /// <summary>
    /// Rigid transformations (a rotation in degrees about an axis through a point, then a
    /// translation) are worked by turning each into a 3x3 rotation matrix and translation vector,
    /// with the rotation built by Rodrigues' formula and left as identity when the axis has zero
    /// length or the angle is zero. Composition, inversion, application and frame-to-frame
    /// calculation act on those matrices. Results are turned back into a transformation whose axis
    /// passes through the origin and whose angle, read from the matrix trace, lies from 0 to 180
    /// degrees. BS_CalcTransformation returns BS_ERROR_BAD_PARAMETER when a frame's directions are
    /// zero or parallel. BS_MultTransformation, BS_InvertTransformation and BS_ApplyTransformation
    /// return BS_SUCCESS unconditionally.
    /// </summary>
    public struct BS_Vector3
    {
        public double x, y, z;

        public BS_Vector3(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct BS_Point3
    {
        public double x, y, z;

        public BS_Point3(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct BS_Transformation3
    {
        public BS_Vector3 translation;
        public BS_Point3 rotationAxisPoint;
        public BS_Vector3 rotationAxisDirection;
        public double rotationAngle;
    }

    public abstract partial class Native
    {
        private const double Eps = 1e-12;

        /// <summary>Rotation matrix (row by row) and translation of a transformation.</summary>
        private static void ToMatrix(BS_Transformation3 t, double[] r, double[] v)
        {
            BS_Vector3 d = t.rotationAxisDirection;
            double len = Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            double a = t.rotationAngle * Math.PI / 180.0;
            if (len < Eps || a == 0.0)
            {
                for (int i = 0; i < 9; i++) r[i] = i % 4 == 0 ? 1.0 : 0.0;
            }
            else
            {
                double x = d.x / len, y = d.y / len, z = d.z / len, c = Math.Cos(a), s = Math.Sin(a), k = 1.0 - c;
                r[0] = c + x * x * k; r[1] = x * y * k - z * s; r[2] = x * z * k + y * s;
                r[3] = y * x * k + z * s; r[4] = c + y * y * k; r[5] = y * z * k - x * s;
                r[6] = z * x * k - y * s; r[7] = z * y * k + x * s; r[8] = c + z * z * k;
            }
            BS_Point3 p = t.rotationAxisPoint;
            v[0] = p.x - (r[0] * p.x + r[1] * p.y + r[2] * p.z) + t.translation.x;
            v[1] = p.y - (r[3] * p.x + r[4] * p.y + r[5] * p.z) + t.translation.y;
            v[2] = p.z - (r[6] * p.x + r[7] * p.y + r[8] * p.z) + t.translation.z;
        }

        /// <summary>The transformation of a rotation matrix and translation, axis through the origin.</summary>
        private static BS_Transformation3 FromMatrix(double[] r, double[] v)
        {
            var t = new BS_Transformation3();
            t.translation = new BS_Vector3(v[0], v[1], v[2]);
            double cos = Math.Max(-1.0, Math.Min(1.0, (r[0] + r[4] + r[8] - 1.0) / 2.0));
            double angle = Math.Acos(cos);
            double x = r[7] - r[5], y = r[2] - r[6], z = r[3] - r[1];
            double len = Math.Sqrt(x * x + y * y + z * z);
            if (len < 1e-9)
            {
                if (cos > 0.0)
                {
                    // No rotation: any axis will do.
                    t.rotationAxisDirection = new BS_Vector3(1.0, 0.0, 0.0);
                    return t;
                }
                // Half turn: the axis is the column of R + I with the largest length.
                double[] col = new double[3];
                int best = 0; double bestLen = -1.0;
                for (int j = 0; j < 3; j++)
                {
                    double cx = r[j] + (j == 0 ? 1 : 0), cy = r[3 + j] + (j == 1 ? 1 : 0), cz = r[6 + j] + (j == 2 ? 1 : 0);
                    double l = cx * cx + cy * cy + cz * cz;
                    if (l > bestLen) { bestLen = l; best = j; }
                }
                x = r[best] + (best == 0 ? 1 : 0); y = r[3 + best] + (best == 1 ? 1 : 0); z = r[6 + best] + (best == 2 ? 1 : 0);
                len = Math.Sqrt(x * x + y * y + z * z);
            }
            t.rotationAxisDirection = new BS_Vector3(x / len, y / len, z / len);
            t.rotationAngle = angle * 180.0 / Math.PI;
            return t;
        }

        /// <summary>The transformation that applies i_second first and then i_first.</summary>
        public static BS_Result BS_MultTransformation(BS_Transformation3 i_first, BS_Transformation3 i_second, out BS_Transformation3 o_result)
        {
            double[] ra = new double[9], va = new double[3], rb = new double[9], vb = new double[3];
            ToMatrix(i_first, ra, va);
            ToMatrix(i_second, rb, vb);
            double[] r = new double[9], v = new double[3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    r[i * 3 + j] = ra[i * 3] * rb[j] + ra[i * 3 + 1] * rb[3 + j] + ra[i * 3 + 2] * rb[6 + j];
                v[i] = ra[i * 3] * vb[0] + ra[i * 3 + 1] * vb[1] + ra[i * 3 + 2] * vb[2] + va[i];
            }
            o_result = FromMatrix(r, v);
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_InvertTransformation(BS_Transformation3 i_transformation, out BS_Transformation3 o_result)
        {
            double[] r = new double[9], v = new double[3];
            ToMatrix(i_transformation, r, v);
            double[] ri = new double[9], vi = new double[3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    ri[i * 3 + j] = r[j * 3 + i];
            for (int i = 0; i < 3; i++)
                vi[i] = -(ri[i * 3] * v[0] + ri[i * 3 + 1] * v[1] + ri[i * 3 + 2] * v[2]);
            o_result = FromMatrix(ri, vi);
            return BS_Result.BS_SUCCESS;
        }

        /// <summary>Moves a point and turns two directions by a transformation.</summary>
        public static BS_Result BS_ApplyTransformation(BS_Transformation3 i_transformation, BS_Point3 i_point, BS_Vector3 i_axis0, BS_Vector3 i_axis1,
            out BS_Point3 o_point, out BS_Vector3 o_axis0, out BS_Vector3 o_axis1)
        {
            double[] r = new double[9], v = new double[3];
            ToMatrix(i_transformation, r, v);
            o_point = new BS_Point3(r[0] * i_point.x + r[1] * i_point.y + r[2] * i_point.z + v[0],
                r[3] * i_point.x + r[4] * i_point.y + r[5] * i_point.z + v[1],
                r[6] * i_point.x + r[7] * i_point.y + r[8] * i_point.z + v[2]);
            o_axis0 = Rotate(r, i_axis0);
            o_axis1 = Rotate(r, i_axis1);
            return BS_Result.BS_SUCCESS;
        }

        private static BS_Vector3 Rotate(double[] r, BS_Vector3 a)
        {
            return new BS_Vector3(r[0] * a.x + r[1] * a.y + r[2] * a.z, r[3] * a.x + r[4] * a.y + r[5] * a.z, r[6] * a.x + r[7] * a.y + r[8] * a.z);
        }

        /// <summary>
        /// Orthonormal basis of a frame: the first direction, the part of the second normal to
        /// it, and their cross product. False when the directions are zero or parallel.
        /// </summary>
        private static bool Basis(BS_Vector3 a0, BS_Vector3 a1, double[] b)
        {
            double l0 = Math.Sqrt(a0.x * a0.x + a0.y * a0.y + a0.z * a0.z);
            if (l0 < Eps) return false;
            double ex = a0.x / l0, ey = a0.y / l0, ez = a0.z / l0;
            double d = a1.x * ex + a1.y * ey + a1.z * ez;
            double fx = a1.x - d * ex, fy = a1.y - d * ey, fz = a1.z - d * ez;
            double l1 = Math.Sqrt(fx * fx + fy * fy + fz * fz);
            if (l1 < 1e-9) return false;
            fx /= l1; fy /= l1; fz /= l1;
            // Columns e, f, e x f.
            b[0] = ex; b[3] = ey; b[6] = ez;
            b[1] = fx; b[4] = fy; b[7] = fz;
            b[2] = ey * fz - ez * fy; b[5] = ez * fx - ex * fz; b[8] = ex * fy - ey * fx;
            return true;
        }

        /// <summary>
        /// The transformation that carries the first frame (point and two directions) onto the
        /// second one.
        /// </summary>
        public static BS_Result BS_CalcTransformation(BS_Point3 i_firstPoint, BS_Vector3 i_firstAxis0, BS_Vector3 i_firstAxis1,
            BS_Point3 i_secondPoint, BS_Vector3 i_secondAxis0, BS_Vector3 i_secondAxis1, out BS_Transformation3 o_result)
        {
            o_result = new BS_Transformation3();
            double[] b1 = new double[9], b2 = new double[9];
            if (!Basis(i_firstAxis0, i_firstAxis1, b1) || !Basis(i_secondAxis0, i_secondAxis1, b2))
                return BS_Result.BS_ERROR_BAD_PARAMETER;
            double[] r = new double[9];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i * 3 + j] = b2[i * 3] * b1[j * 3] + b2[i * 3 + 1] * b1[j * 3 + 1] + b2[i * 3 + 2] * b1[j * 3 + 2];
            BS_Vector3 rp = Rotate(r, new BS_Vector3(i_firstPoint.x, i_firstPoint.y, i_firstPoint.z));
            o_result = FromMatrix(r, new[] { i_secondPoint.x - rp.x, i_secondPoint.y - rp.y, i_secondPoint.z - rp.z });
            return BS_Result.BS_SUCCESS;
        }
    }
}
