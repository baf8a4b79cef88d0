/*
 * Tests how Scene.Pick turns a mesh point into a feature: a face in the interior, an edge or
 * vertex within snap tolerance, a circle or arc on a curved rim, and null off the mesh. Points go
 * in and results come back in mesh coordinates, so the scene's placement does not change the
 * expected values. One test changes the static Settings.SnapPixels and must restore it for the
 * others.
 */
using System;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using MatingLib;
using Xunit;

namespace MatingLib.Tests
{
    public class PickFeatureTests
    {
        /// <summary>
        /// Built once and shared by the tests. It spans 0..4 in x, 0..2 in y and 0..1 in z.
        /// </summary>
        private static readonly FaceMesh s_box = Scene.Box(0, 0, 0, 4, 2, 1);

        [Fact]
        public void PicksFaceEdgeVertexOfTheFaceUnderThePoint()
        {
            // A is rotated and moved, yet the expected values stay in the box's own coordinates.
            var scene = new Scene(new STransformation3(new SVector3(10, 0, 0), SVector3.Z_AXIS_POS, 90));

            var face = Assert.IsType<FeatureFace>(Scene.Pick(scene.ShapeA, s_box, new SPoint3(2, 1, 1)));
            Assert.Equal(new SPoint3(2, 1, 1), face.PickedPointLocal);
            Assert.Equal(new SVector3(0, 0, 1), face.GetFaceNormal(0));
            // Without the extra flag, the box gives its top as a single face.
            Assert.Equal(1u, face.NumberOfFaces);

            // A point 0.02 off the y = 0 edge of the top snaps to that edge under the default
            // SnapPixels, and the edge has length 4.
            var edge = Assert.IsType<FeatureEdge>(Scene.Pick(scene.ShapeA, s_box, new SPoint3(2, 0.02, 1)));
            Assert.Equal(4.0, edge.Length, 9);
            Assert.Equal(0.0, edge.StartVertex.Y, 9);
            // Only Y and Z of the two ends are checked, so which end counts as start is left open.
            Assert.Equal(0.0, edge.EndVertex.Y, 9);
            Assert.Equal(1.0, edge.StartVertex.Z, 9);

            // Within 0.02 in x and y of the corner (4, 2, 1), the pick snaps to the vertex rather
            // than to either edge.
            var vertex = Assert.IsType<FeatureVertex>(Scene.Pick(scene.ShapeA, s_box, new SPoint3(3.98, 1.98, 1)));
            Assert.Equal(new SPoint3(4, 2, 1), vertex.Vertex);

            // Half a unit above the top touches no face, so nothing is picked.
            Assert.Null(Scene.Pick(scene.ShapeA, s_box, new SPoint3(2, 1, 1.5)));
        }

        [Fact]
        public void TrianglesOfOnePlaneMakeOneFace()
        {
            var scene = new Scene(STransformation3.IDENTITY);
            // The trailing true gives the top as two triangles, and Pick joins them into one face
            // whose NumberOfFaces counts both.
            FaceMesh box = Scene.Box(0, 0, 0, 4, 2, 1, true);
            // On the inner diagonal of the top: no edge there, the face of both triangles.
            var face = Assert.IsType<FeatureFace>(Scene.Pick(scene.ShapeB, box, new SPoint3(2, 1, 1)));
            Assert.Equal(2u, face.NumberOfFaces);
            // The outer edge of the joined face still reads as one edge of length 4.
            var edge = Assert.IsType<FeatureEdge>(Scene.Pick(scene.ShapeB, box, new SPoint3(2, 0.02, 1)));
            Assert.Equal(4.0, edge.Length, 9);
        }

        [Fact]
        public void SnapToleranceFollowsSnapPixels()
        {
            var scene = new Scene(STransformation3.IDENTITY);
            double old = Settings.SnapPixels;
            try
            {
                // With one pixel, the same point that gave an edge above now gives the face, so
                // the tolerance shrinks with SnapPixels.
                Settings.SnapPixels = 1;
                Assert.IsType<FeatureFace>(Scene.Pick(scene.ShapeB, s_box, new SPoint3(2, 0.02, 1)));
            }
            finally
            {
                // Restored because the setting is static and other tests rely on its default.
                Settings.SnapPixels = old;
            }
        }

        [Fact]
        public void PicksCircleRimAndArcOfAnOutline()
        {
            var scene = new Scene(STransformation3.IDENTITY);
            FaceMesh cylinder = Scene.Cylinder(1, 2, 3, 1);
            // (4, 2, 1) is on the top rim: the centre x of 1 plus the radius 3, at height 1.
            var circle = Assert.IsType<FeatureCircle>(Scene.Pick(scene.ShapeB, cylinder, new SPoint3(4, 2, 1)));
            Assert.Equal(3.0, circle.Radius, 6);
            Assert.Equal(new SPoint3(1, 2, 1), circle.Center);
            Assert.Equal(new SVector3(0, 0, 1), circle.NormalGlobal);

            // A "D": a half circle of radius 1 closed by three straight sides.
            SPoint2[] half = Scene.Arc(0, 0, 1, -Math.PI / 2, Math.PI / 2, 12);
            // The half circle runs from (0, -1) through (1, 0) to (0, 1), and the two added
            // corners close the outline back to its start.
            SPoint2[] d = new SPoint2[half.Length + 2];
            half.CopyTo(d, 0);
            d[half.Length] = new SPoint2(-2, 1);
            d[half.Length + 1] = new SPoint2(-2, -1);
            FaceMesh mesh = Scene.Prism(d, 1);

            // 45 degrees round the unit circle, on the curved side of the D's top.
            var arc = Assert.IsType<FeatureArc>(Scene.Pick(scene.ShapeB, mesh, new SPoint3(Math.Sqrt(0.5), Math.Sqrt(0.5), 1)));
            Assert.Equal(1.0, arc.Radius, 6);
            Assert.Equal(new SPoint3(0, 0, 1), arc.Center);
            Assert.Equal(new SPoint3(0, -1, 1), arc.StartVertex);
            Assert.Equal(new SPoint3(0, 1, 1), arc.EndVertex);
            // Start and end follow the arc's angle order, -pi/2 to pi/2, which runs
            // counterclockwise seen from +z.
            Assert.Equal(ERotationDirection.CCW, arc.Orientation);

            // On the arc's circle but off its span there is no outline, only the face.
            Assert.IsType<FeatureFace>(Scene.Pick(scene.ShapeB, mesh, new SPoint3(-1, 0, 1)));
        }
    }
}
