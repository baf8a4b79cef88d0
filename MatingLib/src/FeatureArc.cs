/*
 * A circular arc of a face outline, kept as 2-D coordinates on a ProfileFrame and turned into
 * points of the node's frame on each read. Mating uses the arc's center as its point and the frame
 * normal as its direction. World values come from Feature.GetWorld, using the transformation read
 * at construction or at the last Update.
 */
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;

namespace MatingLib
{
    /// <summary>
    /// A circular piece of a face outline, from StartVertex to EndVertex around Center in the
    /// sense of Orientation (CCW: counterclockwise about the face normal).
    /// </summary>
    public class FeatureArc : Feature
    {
        private readonly ProfileFrame _frame;

        internal FeatureArc(MachineNodeBase machineNode, SPoint3 pickedPointLocal, ProfileFrame frame,
            SPoint2 center2d, double radius, SPoint2 start2d, SPoint2 end2d, ERotationDirection orientation)
            : base(machineNode, pickedPointLocal)
        {
            _frame = frame;
            Center2d = center2d;
            Radius = radius;
            StartVertex2d = start2d;
            EndVertex2d = end2d;
            Orientation = orientation;
        }

        public override FeatureType Type => FeatureType.Arc;

        public STransformation3 ProfileTransformation => _frame.Transformation;

        public SPoint2 Center2d { get; }

        public SPoint2 StartVertex2d { get; }

        public SPoint2 EndVertex2d { get; }

        /// <summary>
        /// Recomputed from the frame on each read; for example, Center2d (2, 0) gives Origin + 2U.
        /// </summary>
        public SPoint3 Center => _frame.To3d(Center2d);

        public SPoint3 StartVertex => _frame.To3d(StartVertex2d);

        public SPoint3 EndVertex => _frame.To3d(EndVertex2d);

        public double Radius { get; }

        public ERotationDirection Orientation { get; }

        /// <summary>
        /// The arc's axis in the world frame.
        /// </summary>
        public SVector3 NormalGlobal
        {
            get
            {
                // The result of GetWorld is ignored because GetLocalDirection always supplies a
                // direction.
                GetWorld(out _, out SVector3 normal);
                return normal;
            }
        }

        internal override SPoint3 LocalPoint => Center;

        internal override bool GetLocalDirection(out SVector3 direction)
        {
            // The normal is the same for both senses of the arc; only Orientation carries CW or
            // CCW.
            direction = _frame.N;
            return true;
        }
    }
}
