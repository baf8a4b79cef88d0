using System;
using System.Collections.Generic;
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;

namespace MatingLib
{
    /// <summary>
    /// Finds the feature at a point of a face mesh: the planar face under the point, the outline
    /// of that face split into straight edges, arcs and whole circles, and the outline's corners.
    /// </summary>
    internal static class FeaturePicker
    {
        /// <summary>
        /// Turns at an outline corner larger than this (radians) make a corner; smaller turns may
        /// belong to a tessellated arc.
        /// </summary>
        private const double MaxArcTurn = 46.0 * Math.PI / 180.0;

        private sealed class Segment
        {
            internal SPoint2 Start, End, Center;
            internal double Radius;
            internal bool IsArc, IsCircle, Ccw;
        }

        /// <summary>
        /// The feature at p (in the node's frame) within tol, or null when p lies over no face.
        /// </summary>
        internal static Feature Pick(MachineNodeBase node, List<MeshPolygon> faces, SPoint3 p, double tol)
        {
            MeshPolygon picked = null;
            double best = double.MaxValue;
            foreach (MeshPolygon f in faces)
            {
                double? d = f.DistanceOver(p, tol);
                if (d.HasValue && d.Value < best)
                {
                    best = d.Value;
                    picked = f;
                }
            }
            if (picked == null)
                return null;

            SVector3 n = picked.Normal;
            List<MeshPolygon> region = faces.Where(f => f.Normal * n > 1.0 - Geometry.Eps
                && Math.Abs(((SVector3)(f.Points[0] - picked.Points[0])) * n) <= Geometry.Eps).ToList();
            var frame = new ProfileFrame(picked.Points[0], picked.Points[1] - picked.Points[0], n);
            SPoint2 q = frame.To2d(p);

            List<Segment> segments = Outline(region, frame).SelectMany(Split).ToList();

            SPoint2[] corners = segments.Where(s => !s.IsCircle).Select(s => s.Start).ToArray();
            if (corners.Length > 0)
            {
                SPoint2 corner = corners.OrderBy(c => Geometry.Distance(q, c)).First();
                if (Geometry.Distance(q, corner) <= tol)
                    return new FeatureVertex(node, p, frame, corner);
            }

            Segment nearest = null;
            double nearestDistance = tol;
            foreach (Segment s in segments)
            {
                double d = Distance(q, s);
                if (d <= nearestDistance)
                {
                    nearestDistance = d;
                    nearest = s;
                }
            }
            if (nearest == null)
                return new FeatureFace(node, p, region);
            if (nearest.IsCircle)
                return new FeatureCircle(node, p, frame, nearest.Center, nearest.Radius);
            if (nearest.IsArc)
                return new FeatureArc(node, p, frame, nearest.Center, nearest.Radius, nearest.Start, nearest.End,
                    nearest.Ccw ? ERotationDirection.CCW : ERotationDirection.CW);
            return new FeatureEdge(node, p, frame, nearest.Start, nearest.End);
        }

        private static double Distance(SPoint2 q, Segment s)
        {
            if (s.IsCircle || (s.IsArc && Geometry.IsOnArc(q, s.Center, s.Start, s.End, s.Ccw)))
                return Math.Abs(Geometry.Distance(q, s.Center) - s.Radius);
            if (s.IsArc)
                return Math.Min(Geometry.Distance(q, s.Start), Geometry.Distance(q, s.End));
            return Geometry.DistanceToSegment(q, s.Start, s.End);
        }

        /// <summary>
        /// The closed outlines of a set of faces in one plane: the face sides that no other face
        /// of the set shares, chained in the faces' own order. Points on a straight line are
        /// merged.
        /// </summary>
        private static IEnumerable<List<SPoint2>> Outline(List<MeshPolygon> region, ProfileFrame frame)
        {
            var ids = new Dictionary<(long, long, long), int>();
            var points = new List<SPoint3>();
            int Id(SPoint3 v)
            {
                var key = ((long)Math.Round(v.X / Geometry.Eps), (long)Math.Round(v.Y / Geometry.Eps), (long)Math.Round(v.Z / Geometry.Eps));
                if (!ids.TryGetValue(key, out int id))
                {
                    id = points.Count;
                    ids.Add(key, id);
                    points.Add(v);
                }
                return id;
            }

            var sides = new List<(int, int)>();
            foreach (MeshPolygon f in region)
            {
                for (int i = 0; i < f.Points.Length; i++)
                {
                    int a = Id(f.Points[i]), b = Id(f.Points[(i + 1) % f.Points.Length]);
                    if (a != b)
                        sides.Add((a, b));
                }
            }
            var all = new HashSet<(int, int)>(sides);
            var shared = new HashSet<(int, int)>(sides.Where(s => all.Contains((s.Item2, s.Item1))));
            var next = new Dictionary<int, Queue<int>>();
            foreach ((int a, int b) in sides.Where(s => !shared.Contains(s)))
            {
                if (!next.ContainsKey(a))
                    next[a] = new Queue<int>();
                next[a].Enqueue(b);
            }

            foreach (int start in next.Keys.ToList())
            {
                while (next[start].Count > 0)
                {
                    var loop = new List<SPoint2>();
                    int v = start;
                    do
                    {
                        loop.Add(frame.To2d(points[v]));
                        v = next.TryGetValue(v, out Queue<int> q) && q.Count > 0 ? q.Dequeue() : start;
                    }
                    while (v != start);
                    RemoveStraightPoints(loop);
                    if (loop.Count >= 3)
                        yield return loop;
                }
            }
        }

        private static void RemoveStraightPoints(List<SPoint2> loop)
        {
            for (int i = 0; i < loop.Count && loop.Count >= 3;)
            {
                SVector2 a = new SVector2(loop[(i + loop.Count - 1) % loop.Count], loop[i]);
                SVector2 b = new SVector2(loop[i], loop[(i + 1) % loop.Count]);
                if (Math.Abs(Geometry.Cross(a, b)) <= Geometry.Eps * a.Norm * b.Norm && a.X * b.X + a.Y * b.Y > 0)
                    loop.RemoveAt(i);
                else
                    i++;
            }
        }

        /// <summary>
        /// Turn of the outline at point i: positive to the left.
        /// </summary>
        private static double TurnAt(List<SPoint2> loop, int i)
        {
            int n = loop.Count;
            SVector2 a = new SVector2(loop[(i + n - 1) % n], loop[i]);
            SVector2 b = new SVector2(loop[i], loop[(i + 1) % n]);
            return Math.Atan2(Geometry.Cross(a, b), a.X * b.X + a.Y * b.Y);
        }

        private static bool OnCircle(SPoint2 p, SPoint2 center, double radius)
        {
            return Math.Abs(Geometry.Distance(p, center) - radius) <= 1e-5 * radius + Geometry.Eps;
        }

        /// <summary>
        /// Splits one outline into straight edges and arcs. Runs of at least three sides whose
        /// points lie on one circle and that turn the same way by less than MaxArcTurn are arcs; an
        /// outline that is such a run all round is a circle.
        /// </summary>
        private static IEnumerable<Segment> Split(List<SPoint2> loop)
        {
            int n = loop.Count;
            double[] turns = Enumerable.Range(0, n).Select(i => TurnAt(loop, i)).ToArray();
            if (n >= 6 && Geometry.Circle(loop[0], loop[n / 3], loop[2 * n / 3], out SPoint2 c0, out double r0)
                && loop.All(p => OnCircle(p, c0, r0))
                && turns.All(t => Math.Abs(t) < MaxArcTurn && Math.Sign(t) == Math.Sign(turns[0])))
            {
                yield return new Segment { Center = c0, Radius = r0, IsCircle = true, Start = loop[0], End = loop[0], Ccw = turns[0] > 0 };
                yield break;
            }

            // Start at a corner, or else at the longest side, so that no arc is cut in two.
            int first = Array.FindIndex(turns, t => Math.Abs(t) >= MaxArcTurn);
            if (first < 0)
                first = Enumerable.Range(0, n).OrderByDescending(i => Geometry.Distance(loop[i], loop[(i + 1) % n])).First();
            SPoint2 P(int k) => loop[(first + k) % n];
            double T(int k) => turns[(first + k) % n];

            for (int i = 0; i < n;)
            {
                int j = i + 1;
                if (i + 2 <= n && Geometry.Circle(P(i), P(i + 1), P(i + 2), out SPoint2 c, out double r))
                {
                    double sign = Math.Sign(T(i + 1));
                    j = i + 2;
                    while (j < n && Math.Abs(T(j)) < MaxArcTurn && Math.Sign(T(j)) == sign && OnCircle(P(j + 1), c, r))
                        j++;
                    if (j - i >= 3 && Math.Abs(T(i + 1)) < MaxArcTurn)
                    {
                        yield return new Segment { Start = P(i), End = P(j), Center = c, Radius = r, IsArc = true, Ccw = sign > 0 };
                        i = j;
                        continue;
                    }
                    j = i + 1;
                }
                yield return new Segment { Start = P(i), End = P(j) };
                i = j;
            }
        }
    }
}
