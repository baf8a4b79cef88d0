using System;
using BrateTor.SimNCApiBasics;

namespace MatingLib
{
    /// <summary>
    /// Plane geometry of face outlines.
    /// </summary>
    internal static class Geometry
    {
        /// <summary>
        /// Lengths below this count as zero; points closer than this are one point.
        /// </summary>
        internal const double Eps = 1e-6;

        internal static double Cross(SVector2 a, SVector2 b) => a.X * b.Y - a.Y * b.X;

        internal static double Distance(SPoint2 a, SPoint2 b) => new SVector2(a, b).Norm;

        /// <summary>
        /// Even-odd test of q against a polygon.
        /// </summary>
        internal static bool Inside(SPoint2 q, SPoint2[] poly)
        {
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
            {
                SPoint2 a = poly[i], b = poly[j];
                if ((a.Y > q.Y) != (b.Y > q.Y) && q.X < (b.X - a.X) * (q.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }

        internal static double DistanceToSegment(SPoint2 q, SPoint2 a, SPoint2 b)
        {
            var ab = new SVector2(a, b);
            double len2 = ab.NormQ;
            double t = len2 < Eps * Eps ? 0.0 : Math.Max(0.0, Math.Min(1.0, (new SVector2(a, q).X * ab.X + new SVector2(a, q).Y * ab.Y) / len2));
            return Distance(q, a + (SPoint2)(ab * t));
        }

        /// <summary>
        /// The circle through three points; false when they lie on one line.
        /// </summary>
        internal static bool Circle(SPoint2 a, SPoint2 b, SPoint2 c, out SPoint2 center, out double radius)
        {
            double d = 2.0 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            center = new SPoint2(0, 0);
            radius = 0;
            if (Math.Abs(d) < Eps * Eps)
                return false;
            double a2 = a.X * a.X + a.Y * a.Y, b2 = b.X * b.X + b.Y * b.Y, c2 = c.X * c.X + c.Y * c.Y;
            center = new SPoint2((a2 * (b.Y - c.Y) + b2 * (c.Y - a.Y) + c2 * (a.Y - b.Y)) / d,
                (a2 * (c.X - b.X) + b2 * (a.X - c.X) + c2 * (b.X - a.X)) / d);
            radius = Distance(center, a);
            return true;
        }

        /// <summary>
        /// True when q, seen from center, lies on the arc from start to end in the given sense
        /// (counterclockwise when ccw).
        /// </summary>
        internal static bool IsOnArc(SPoint2 q, SPoint2 center, SPoint2 start, SPoint2 end, bool ccw)
        {
            double s = Angle(center, start);
            double sweep = Turn(Angle(center, end) - s, ccw);
            return Turn(Angle(center, q) - s, ccw) <= sweep;
        }

        private static double Angle(SPoint2 c, SPoint2 p) => Math.Atan2(p.Y - c.Y, p.X - c.X);

        /// <summary>
        /// The angle a, taken in the given sense, within [0, 2π).
        /// </summary>
        private static double Turn(double a, bool ccw)
        {
            if (!ccw)
                a = -a;
            a %= 2 * Math.PI;
            return a < 0 ? a + 2 * Math.PI : a;
        }
    }
}
