using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace MatingLib
{
    /// <summary>
    /// A corner of a face outline.
    /// </summary>
    public class FeatureVertex : Feature
    {
        private readonly ProfileFrame _frame;

        internal FeatureVertex(MachineNodeBase machineNode, SPoint3 pickedPointLocal, ProfileFrame frame, SPoint2 vertex2d)
            : base(machineNode, pickedPointLocal)
        {
            _frame = frame;
            Vertex2d = vertex2d;
        }

        public override FeatureType Type => FeatureType.Vertex;

        /// <summary>
        /// Carries the 2-D coordinates of the outline into the frame of MachineNode.
        /// </summary>
        public STransformation3 ProfileTransformation => _frame.Transformation;

        public SPoint2 Vertex2d { get; }

        public SPoint3 Vertex => _frame.To3d(Vertex2d);

        internal override SPoint3 LocalPoint => Vertex;

        internal override bool GetLocalDirection(out SVector3 direction)
        {
            direction = SVector3.ZERO;
            return false;
        }
    }
}
