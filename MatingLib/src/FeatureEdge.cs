/*
 * A straight outline edge stored as 2-D points in its face's profile plane; its 3-D vertices,
 * length and direction are recomputed on each access through the shared ProfileFrame.
 */
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace MatingLib
{
    /// <summary>
    /// A straight piece of a face outline, running in the outline's direction.
    /// </summary>
    public class FeatureEdge : Feature
    {
        private readonly ProfileFrame _frame;

        internal FeatureEdge(MachineNodeBase machineNode, SPoint3 pickedPointLocal, ProfileFrame frame, SPoint2 start2d, SPoint2 end2d)
            : base(machineNode, pickedPointLocal)
        {
            _frame = frame;
            StartVertex2d = start2d;
            EndVertex2d = end2d;
        }

        public override FeatureType Type => FeatureType.Edge;

        public STransformation3 ProfileTransformation => _frame.Transformation;

        public SPoint2 StartVertex2d { get; }

        public SPoint2 EndVertex2d { get; }

        public SPoint3 StartVertex => _frame.To3d(StartVertex2d);

        public SPoint3 EndVertex => _frame.To3d(EndVertex2d);

        public double Length => SPoint3.Distance(StartVertex, EndVertex);

        /// <summary>
        /// The start vertex, not the midpoint, is the point that the mating operations place.
        /// </summary>
        internal override SPoint3 LocalPoint => StartVertex;

        internal override bool GetLocalDirection(out SVector3 direction)
        {
            // The direction runs from start to end, so swapping the two vertices reverses the
            // edge.
            direction = ((SVector3)(EndVertex - StartVertex)).Normalized;
            return true;
        }
    }
}
