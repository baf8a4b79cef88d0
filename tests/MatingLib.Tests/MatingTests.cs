/*
 * Tests the mating operations on a scene where part A is placed by the transformation passed to
 * the constructor and B is the fixed reference. Each test builds a mesh and picks features on both
 * shapes by a point in mesh coordinates. It then asks Mating for a transformation, passes it to
 * scene.Apply with the moving feature, and reads that feature's Transformation to check world
 * positions and directions. The expected numbers treat B's features as lying at their mesh
 * coordinates in world space.
 */
using System;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using MatingLib;
using Xunit;

namespace MatingLib.Tests
{
    public class MatingTests
    {
        /// <summary>
        /// Compares by the length of the difference, so rounding from rotations within 1e-6 still
        /// passes, and the message shows both values on failure.
        /// </summary>
        private static void Near(SVector3 expected, SVector3 actual)
        {
            Assert.True(((SVector3)(actual - expected)).Norm < 1e-6, $"expected {expected}, got {actual}");
        }

        /// <summary>
        /// Points are compared as vectors from the origin, so they get the same tolerance.
        /// </summary>
        private static void Near(SPoint3 expected, SPoint3 actual) => Near((SVector3)expected, (SVector3)actual);

        [Fact]
        public void CheckOperationsAllowsWhatTheFeaturesBear()
        {
            // The box top and the cylinder top both lie at z = 1, so each pair (faceA/faceB,
            // circleA/circleB) is the same kind of feature on the two parts.
            var scene = new Scene(new STransformation3(new SVector3(10, 0, 0)));
            FaceMesh box = Scene.Box(0, 0, 0, 4, 2, 1);
            FaceMesh cylinder = Scene.Cylinder(0, 0, 1, 1);
            Feature faceA = Scene.Pick(scene.ShapeA, box, new SPoint3(2, 1, 1));
            Feature faceB = Scene.Pick(scene.ShapeB, box, new SPoint3(2, 1, 1));
            Feature vertexB = Scene.Pick(scene.ShapeB, box, new SPoint3(0, 0, 1));
            Feature circleA = Scene.Pick(scene.ShapeA, cylinder, new SPoint3(1, 0, 1));
            Feature circleB = Scene.Pick(scene.ShapeB, cylinder, new SPoint3(1, 0, 1));

            Assert.Equal(OperationTypes.MakeParallel | OperationTypes.Align,
                Mating.CheckOperations(scene.A, new[] { faceA, faceB }));
            // The moving part's circle is listed second here, so the result does not depend on
            // listing the moving feature first.
            Assert.Equal(OperationTypes.MakeParallel | OperationTypes.Center,
                Mating.CheckOperations(scene.A, new[] { circleB, circleA }));
            // A vertex has no direction, and a face does not align with a vertex.
            Assert.Equal(OperationTypes.None, Mating.CheckOperations(scene.A, new[] { faceA, vertexB }));
            // Both features on the moving part: nothing to mate against.
            Assert.Equal(OperationTypes.None, Mating.CheckOperations(scene.A, new[] { faceA, circleA }));
            // Features outside the part only: the part can be centred in their box.
            Assert.Equal(OperationTypes.CenterInBoundingBox, Mating.CheckOperations(scene.A, new[] { faceB, circleB }));
            // A null part gives None rather than an exception.
            Assert.Equal(OperationTypes.None, Mating.CheckOperations(null, new[] { faceB }));
        }

        [Fact]
        public void MakeParallelTurnsTheFaceNormal()
        {
            // A starts turned 30 degrees about Z, so the side face at x = 4 points off the world x
            // axis until MakeParallel acts.
            var scene = new Scene(new STransformation3(new SVector3(10, 0, 0), SVector3.Z_AXIS_POS, 30));
            FaceMesh box = Scene.Box(0, 0, 0, 4, 2, 1);
            Feature side = Scene.Pick(scene.ShapeA, box, new SPoint3(4, 1, 0.5));
            Feature fixedSide = Scene.Pick(scene.ShapeB, box, new SPoint3(4, 1, 0.5));
            // Taken before either turn, so the final check covers both applies together.
            SPoint3 before = Scene.World(side.Transformation, new SPoint3(4, 1, 0.5));

            // With flip false, the side's normal ends up pointing the same way as the fixed side's
            // normal, +x.
            scene.Apply(Mating.MakeParallel(scene.A, side, fixedSide, false), side);
            Near(new SVector3(1, 0, 0), Scene.WorldDirection(side.Transformation, new SVector3(1, 0, 0)));

            // This call starts from the already turned part, and flip true reverses the normal to
            // -x.
            scene.Apply(Mating.MakeParallel(scene.A, side, fixedSide, true), side);
            Near(new SVector3(-1, 0, 0), Scene.WorldDirection(side.Transformation, new SVector3(1, 0, 0)));
            // The turn is about the face's centre, which stays where it was.
            Near(before, Scene.World(side.Transformation, new SPoint3(4, 1, 0.5)));
        }

        [Fact]
        public void AlignKeepsTheDistanceBetweenFaces()
        {
            // An arbitrary tilt about the (1, 1, 0) axis plus a shift, so Align has to undo both
            // the rotation and the position.
            var scene = new Scene(new STransformation3(new SVector3(3, 5, 7), new SVector3(1, 1, 0).Normalized, 40));
            FaceMesh box = Scene.Box(0, 0, 0, 4, 2, 1);
            Feature bottom = Scene.Pick(scene.ShapeA, box, new SPoint3(2, 1, 0));
            Feature top = Scene.Pick(scene.ShapeB, box, new SPoint3(2, 1, 1));

            // Flip true turns the bottom to oppose B's top, and 0.5 is the gap kept between the
            // two planes.
            scene.Apply(Mating.Align(scene.A, bottom, top, true, 0.5), bottom);
            // Bottom face now faces down onto the top face, 0.5 above it.
            Near(new SVector3(0, 0, -1), Scene.WorldDirection(bottom.Transformation, new SVector3(0, 0, -1)));
            // Two opposite bottom corners both at 1.5 (top at z = 1 plus the gap 0.5), together
            // with the normal check, show the whole face sits level at that height.
            foreach (SPoint3 corner in new[] { new SPoint3(0, 0, 0), new SPoint3(4, 2, 0) })
                Assert.Equal(1.5, Scene.World(bottom.Transformation, corner).Z, 6);
        }

        [Fact]
        public void AlignPutsEdgesOnOneLine()
        {
            // A is turned 90 degrees about Z, so its edge starts out across B's edge rather than
            // along it.
            var scene = new Scene(new STransformation3(new SVector3(0, 8, 0), SVector3.Z_AXIS_POS, 90));
            FaceMesh box = Scene.Box(0, 0, 0, 4, 2, 1);
            var moving = (FeatureEdge)Scene.Pick(scene.ShapeA, box, new SPoint3(2, 0, 1));
            var target = (FeatureEdge)Scene.Pick(scene.ShapeB, box, new SPoint3(2, 0, 1));
            SPoint3 targetStart = Scene.World(target.Transformation, target.StartVertex);
            // Built from the target's local vertices, which relies on B not being rotated.
            SVector3 along = ((SVector3)(target.EndVertex - target.StartVertex)).Normalized;

            scene.Apply(Mating.Align(scene.A, moving, target, false, 1.0), moving);
            // The start should sit 1 along the target line, the offset passed to Align, and the
            // end at 5 = 1 + the edge length 4.
            Near(new SPoint3(targetStart, along, 1.0), Scene.World(moving.Transformation, moving.StartVertex));
            Near(new SPoint3(targetStart, along, 5.0), Scene.World(moving.Transformation, moving.EndVertex));
        }

        [Fact]
        public void CenterPutsACircleOnTheOtherCirclesAxis()
        {
            // A is turned 90 degrees about X, so the pin's axis starts out horizontal.
            var scene = new Scene(new STransformation3(new SVector3(20, 0, 3), SVector3.X_AXIS_POS, 90));
            FaceMesh pin = Scene.Cylinder(0, 0, 1, 5);
            FaceMesh plate = Scene.Cylinder(6, 7, 1, 2);
            // (0, -1, 0) is on the pin's bottom rim (radius 1 about (0, 0), z = 0), and (7, 7, 2)
            // is on the plate's top rim (radius 1 about (6, 7), height 2).
            var pinRim = (FeatureCircle)Scene.Pick(scene.ShapeA, pin, new SPoint3(0, -1, 0));
            var hole = (FeatureCircle)Scene.Pick(scene.ShapeB, plate, new SPoint3(7, 7, 2));

            // Trace: the hole centre (6, 7, 2) moved by the offset -2 along its +z normal gives z
            // = 0, as checked below, and flip true sends the rim normal to -z.
            scene.Apply(Mating.Center(scene.A, pinRim, hole, true, -2.0), pinRim);
            // The pin's bottom rim sits on the hole's axis, 2 below the plate top, facing down.
            Near(new SPoint3(6, 7, 0), Scene.World(pinRim.Transformation, pinRim.Center));
            Near(new SVector3(0, 0, -1), pinRim.NormalGlobal);
        }

        [Fact]
        public void CenterOriginInBoundingBoxMovesOnTheChosenAxesOnly()
        {
            var scene = new Scene(new STransformation3(new SVector3(1, 1, 1), SVector3.Z_AXIS_POS, 90));
            // The three flags pick x, y and z in that order, and y is false here. The result is
            // checked only by where it maps the origin, so any rotation in it goes untested.
            STransformation3 t = Mating.CenterOriginInBoundingBox(scene.A, new SPoint3(2, 2, 2), new SPoint3(4, 6, 8), true, false, true);
            // x and z of the box centre (3, 4, 5) in A's frame; A's x axis is the world y axis.
            Near(new SPoint3(1, 4, 6), Scene.World(t, SPoint3.ORIGIN));
        }
    }
}
