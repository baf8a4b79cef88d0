using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace MatingLib
{
    /// <summary>
    /// A closed circular outline of a face, such as the rim of a bore. Its axis is the face
    /// normal.
    /// </summary>
    public class FeatureCircle : Feature
    {
        private readonly ProfileFrame _frame;

        internal FeatureCircle(MachineNodeBase machineNode, SPoint3 pickedPointLocal, ProfileFrame frame, SPoint2 center2d, double radius)
            : base(machineNode, pickedPointLocal)
        {
            _frame = frame;
            Center2d = center2d;
            Radius = radius;
        }

        public override FeatureType Type => FeatureType.Circle;

        public STransformation3 ProfileTransformation => _frame.Transformation;

        public SPoint2 Center2d { get; }

        public SPoint3 Center => _frame.To3d(Center2d);

        public double Radius { get; }

        /// <summary>
        /// The circle's axis in the world frame.
        /// </summary>
        public SVector3 NormalGlobal
        {
            get
            {
                GetWorld(out _, out SVector3 normal);
                return normal;
            }
        }

        internal override SPoint3 LocalPoint => Center;

        internal override bool GetLocalDirection(out SVector3 direction)
        {
            direction = _frame.N;
            return true;
        }
    }
}
