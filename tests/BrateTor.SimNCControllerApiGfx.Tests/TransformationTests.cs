/*
 * Checks rigid motions in three dimensions. STransformation3 takes its angles in degrees, and
 * Global.XApplyTransformation maps one point and two directions through it, turning the directions
 * without shifting them. The * operator applies its right operand first, Inverse undoes a
 * transformation, and XCalcTransformation builds the transformation that carries a point with two
 * directions onto another. SMatrix4 takes radians and uses ! for its inverse.
 */
using System;
using BrateTor.SimNCApiBasics;
using Xunit;

namespace BrateTor.SimNCControllerApiGfx.Tests
{
    public class TransformationTests
    {
        /// <summary>
        /// Passes when the difference has a norm under 1e-9; points reach it through their
        /// conversion to SVector3.
        /// </summary>
        private static void Near(SVector3 expected, SVector3 actual)
        {
            Assert.True((expected - actual).Norm < 1e-9, string.Format("expected ({0} {1} {2}), got ({3} {4} {5})",
                expected.X, expected.Y, expected.Z, actual.X, actual.Y, actual.Z));
        }

        /// <summary>
        /// Maps only the point: fixed axes go in as directions and their images are discarded.
        /// </summary>
        private static SPoint3 Apply(STransformation3 t, SPoint3 p)
        {
            SPoint3 q;
            SVector3 a0, a1;
            Global.XApplyTransformation(t, p, SVector3.Z_AXIS_POS, SVector3.X_AXIS_POS, out q, out a0, out a1);
            return q;
        }

        [Fact]
        public void ApplyTurnsAboutTheAxisPointThenTranslatesAndTurnsDirectionsOnly()
        {
            // 90 degrees about Z through (1,0,0), then 5 along Z.
            var t = new STransformation3(new SVector3(0, 0, 5), new SPoint3(1, 0, 0), SVector3.Z_AXIS_POS, 90);
            SPoint3 q;
            SVector3 a0, a1;
            // Traced: (2,0,0) lies at (1,0,0) from the axis point, the quarter turn gives (0,1,0),
            // adding the axis point back gives (1,1,0) and the shift gives (1,1,5); X turns to Y,
            // Z on the axis stays, and neither direction picks up the shift.
            Global.XApplyTransformation(t, new SPoint3(2, 0, 0), SVector3.X_AXIS_POS, SVector3.Z_AXIS_POS, out q, out a0, out a1);
            Near(new SVector3(1, 1, 5), q);
            Near(SVector3.Y_AXIS_POS, a0);
            Near(SVector3.Z_AXIS_POS, a1);
        }

        [Fact]
        public void MultAppliesTheSecondTransformationFirst()
        {
            var shift = new STransformation3(new SVector3(1, 0, 0));
            var turn = new STransformation3(SVector3.ZERO, SVector3.Z_AXIS_POS, 90);
            // Traced on (1,0,0): shift * turn turns first to (0,1,0), then shifts to (1,1,0); turn
            // * shift shifts first to (2,0,0), then turns to (0,2,0).
            Near(new SVector3(1, 1, 0), Apply(shift * turn, new SPoint3(1, 0, 0)));
            Near(new SVector3(0, 2, 0), Apply(turn * shift, new SPoint3(1, 0, 0)));
        }

        [Fact]
        public void InverseUndoesATransformation()
        {
            // An off-origin axis point, the non-unit axis (1,1,0) and an angle that is no multiple
            // of 90 degrees.
            var t = new STransformation3(new SVector3(3, -2, 7), new SPoint3(1, 2, 3), new SVector3(1, 1, 0), 33);
            var p = new SPoint3(4, 5, 6);
            Near(p, Apply(t.Inverse, Apply(t, p)));
            // Both undoing the result step by step and applying the product t * t.Inverse must
            // return p.
            Near(p, Apply(t * t.Inverse, p));
        }

        [Fact]
        public void HalfTurnsSurviveComposition()
        {
            // Two quarter turns give a half turn, whose axis the composition has to recover.
            var quarter = new STransformation3(SVector3.ZERO, SVector3.X_AXIS_POS, 90);
            var half = quarter * quarter;
            // RotationAngle is read in degrees and compared to nine decimals.
            Assert.Equal(180.0, half.RotationAngle, 9);
            Near(new SVector3(0, -1, 0), Apply(half, new SPoint3(0, 1, 0)));
        }

        [Fact]
        public void CalcTransformationCarriesOneFrameOntoTheOther()
        {
            var p1 = new SPoint3(1, 2, 3);
            var p2 = new SPoint3(-4, 0, 2);
            // The second direction need not be normal to the first; its normal part counts.
            STransformation3 t = Global.XCalcTransformation(p1, SVector3.Z_AXIS_POS, new SVector3(1, 0, 1), p2, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS);
            SPoint3 q;
            SVector3 a0, a1;
            // Traced: p1 must land on p2 and Z on X, and (1,0,1) counts only by its part normal to
            // Z, (1,0,0), so X must land on Y.
            Global.XApplyTransformation(t, p1, SVector3.Z_AXIS_POS, SVector3.X_AXIS_POS, out q, out a0, out a1);
            Near(p2, q);
            Near(SVector3.X_AXIS_POS, a0);
            Near(SVector3.Y_AXIS_POS, a1);
        }

        [Fact]
        public void CalcTransformationRejectsParallelDirections()
        {
            STransformation3 t;
            // CalcTransformation reports the parallel pair, (0,0,2) along Z, through its EResult,
            // while XCalcTransformation throws SimNCException instead, here for a zero first
            // direction.
            EResult r = Global.CalcTransformation(SPoint3.ORIGIN, SVector3.Z_AXIS_POS, new SVector3(0, 0, 2),
                SPoint3.ORIGIN, SVector3.Z_AXIS_POS, SVector3.X_AXIS_POS, out t);
            Assert.Equal(EResult.ERROR_BAD_PARAMETER, r);
            Assert.Throws<SimNCException>(() => Global.XCalcTransformation(SPoint3.ORIGIN, SVector3.ZERO, SVector3.X_AXIS_POS,
                SPoint3.ORIGIN, SVector3.Z_AXIS_POS, SVector3.X_AXIS_POS));
        }

        [Fact]
        public void OrthonormalBasisVectorIsUnitAndNormal()
        {
            foreach (SVector3 v in new[] { SVector3.Z_AXIS_POS, new SVector3(1, 2, 3).Normalized, new SVector3(-5, 0.1, 0).Normalized })
            {
                SVector3 n = v.CalcONB();
                Assert.Equal(1.0, n.Norm, 9);
                // n * v is the dot product, so zero to nine decimals means n is normal to v.
                Assert.Equal(0.0, n * v, 9);
            }
        }

        [Fact]
        public void MatrixInverseUndoesARigidMatrix()
        {
            // Translation, axis and an angle in radians, here 60 degrees about Z; m times !m must
            // give the 4x4 identity.
            SMatrix4 m = new SMatrix4(new SVector3(1, 2, 3), new SVector3(0, 0, 1), Math.PI / 3);
            SMatrix4 product = m * !m;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    Assert.Equal(i == j ? 1.0 : 0.0, product[i, j], 9);
            // The direction product turns without translating.
            Near(new SVector3(Math.Cos(Math.PI / 3), Math.Sin(Math.PI / 3), 0), m * SVector3.X_AXIS_POS);
        }

        [Fact]
        public void MatrixTurnsAboutItsCenterAndLocalMovesStartFromItsPlacement()
        {
            // A half turn about Z through (1,0,0) carries the origin to (2,0,0).
            Near(new SVector3(2, 0, 0), SMatrix4.Rotation(new SPoint3(1, 0, 0), SVector3.Z_AXIS_POS, Math.PI).TranslationPart);

            // Moving along its own X axis keeps the orientation.
            SMatrix4 m = new SMatrix4(new SVector3(1, 2, 3), SVector3.Z_AXIS_POS, Math.PI / 2);
            SMatrix4 moved = m;
            moved.TranslateLocal(1, 0, 0);
            // Row 0 of m gives the local X axis, so one local unit moves the translation part by
            // exactly that row.
            Near(m.TranslationPart + new SVector3(m[0, 0], m[0, 1], m[0, 2]), moved.TranslationPart);
            Assert.Equal(m[0, 1], moved[0, 1], 9);

            // Turning about the local origin keeps the position.
            SMatrix4 turned = m;
            // Both overloads, the bare axis and the axis through the local origin, must leave the
            // translation at (1,2,3).
            turned.RotateLocal(SVector3.Z_AXIS_POS, Math.PI / 2);
            Near(m.TranslationPart, turned.TranslationPart);
            turned = m;
            turned.RotateLocal(SPoint3.ORIGIN, SVector3.Z_AXIS_POS, Math.PI / 2);
            Near(m.TranslationPart, turned.TranslationPart);
        }
    }
}
