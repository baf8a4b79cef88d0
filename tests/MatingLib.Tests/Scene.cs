using System;
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;
using MatingLib;

using Global = BrateTor.SimNCApiBasics.Global;

namespace MatingLib.Tests
{
    /// <summary>
    /// Meshes and a small node tree: a root group holding the transformable group A (with its
    /// shape) and the fixed shape B.
    /// </summary>
    internal sealed class Scene
    {
        internal const double Unit = 0.01;

        internal readonly MachineNodeGroup Root = MachineNodeGroup.XCreate();
        internal readonly MachineNodeGroup A = MachineNodeGroup.XCreate();
        internal readonly MachineNodeShape ShapeA = MachineNodeShape.XCreate();
        internal readonly MachineNodeShape ShapeB = MachineNodeShape.XCreate();

        internal Scene(STransformation3 placeA)
        {
            Root.XAddChild(A);
            A.XAddChild(ShapeA);
            Root.XAddChild(ShapeB);
            A.Transformation = placeA;
        }

        /// <summary>
        /// Picks at a point given in the node's own frame.
        /// </summary>
        internal static Feature Pick(MachineNodeBase node, FaceMesh mesh, SPoint3 local)
        {
            STransformation3 acc = node.XGetAccumulatedTransformation(null, true, true, null, null);
            return Mating.PickFeature(node, mesh, World(acc, local), Unit);
        }

        internal static SPoint3 World(STransformation3 t, SPoint3 p)
        {
            Global.XApplyTransformation(t, p, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out SPoint3 w, out _, out _);
            return w;
        }

        internal static SVector3 WorldDirection(STransformation3 t, SVector3 d)
        {
            Global.XApplyTransformation(t, SPoint3.ORIGIN, d, d, out _, out SVector3 w, out _);
            return w;
        }

        /// <summary>
        /// Sets A to the transformation an operation returned and updates the moved feature.
        /// </summary>
        internal void Apply(STransformation3 t, Feature moved)
        {
            A.Transformation = t;
            moved.Update();
        }

        /// <summary>
        /// Axis-parallel box, corners counterclockwise seen from outside; each side one quad, or
        /// two triangles when triangles is set.
        /// </summary>
        internal static FaceMesh Box(double x0, double y0, double z0, double x1, double y1, double z1, bool triangles = false)
        {
            FaceMesh mesh = FaceMesh.XCreate();
            for (int k = 0; k < 8; k++)
                mesh.XAddVertex(new SPoint3((k & 1) == 0 ? x0 : x1, (k & 2) == 0 ? y0 : y1, (k & 4) == 0 ? z0 : z1));
            uint[][] faces =
            {
                new uint[] { 0, 2, 3, 1 }, new uint[] { 4, 5, 7, 6 }, new uint[] { 0, 4, 6, 2 },
                new uint[] { 1, 3, 7, 5 }, new uint[] { 0, 1, 5, 4 }, new uint[] { 2, 6, 7, 3 },
            };
            foreach (uint[] f in faces)
            {
                if (!triangles)
                {
                    mesh.XAddFace(f, new uint[0], new SMaterial(), 0);
                    continue;
                }
                mesh.XAddFace(new[] { f[0], f[1], f[2] }, new uint[0], new SMaterial(), 0);
                mesh.XAddFace(new[] { f[0], f[2], f[3] }, new uint[0], new SMaterial(), 0);
            }
            return mesh;
        }

        /// <summary>
        /// Prism of height h over a counterclockwise outline in the XY plane.
        /// </summary>
        internal static FaceMesh Prism(SPoint2[] outline, double h)
        {
            FaceMesh mesh = FaceMesh.XCreate();
            int n = outline.Length;
            foreach (SPoint2 p in outline)
                mesh.XAddVertex(new SPoint3(p.X, p.Y, 0));
            foreach (SPoint2 p in outline)
                mesh.XAddVertex(new SPoint3(p.X, p.Y, h));
            mesh.XAddFace(Enumerable.Range(n, n).Select(i => (uint)i).ToArray(), new uint[0], new SMaterial(), 0);
            mesh.XAddFace(Enumerable.Range(0, n).Reverse().Select(i => (uint)i).ToArray(), new uint[0], new SMaterial(), 0);
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                mesh.XAddFace(new[] { (uint)i, (uint)j, (uint)(j + n), (uint)(i + n) }, new uint[0], new SMaterial(), 0);
            }
            return mesh;
        }

        /// <summary>
        /// Points of a circle around (cx, cy), counterclockwise, from angle a0 to a1 in steps.
        /// </summary>
        internal static SPoint2[] Arc(double cx, double cy, double r, double a0, double a1, int steps)
        {
            return Enumerable.Range(0, steps + 1)
                .Select(i => a0 + (a1 - a0) * i / steps)
                .Select(a => new SPoint2(cx + r * Math.Cos(a), cy + r * Math.Sin(a))).ToArray();
        }

        internal static FaceMesh Cylinder(double cx, double cy, double r, double h)
        {
            return Prism(Arc(cx, cy, r, 0, 2 * Math.PI, 24).Take(24).ToArray(), h);
        }
    }
}
