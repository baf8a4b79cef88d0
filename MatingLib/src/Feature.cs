using System;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

using Global = BrateTor.SimNCApiBasics.Global;

namespace MatingLib
{
    /// <summary>
    /// A geometric feature picked on a face mesh of a machine node: a vertex, an edge, an arc or
    /// a circle of a face outline, or a planar face. The geometry is held in the node's own
    /// frame; Transformation carries it into the world frame.
    /// </summary>
    public abstract class Feature : IDisposable
    {
        internal Feature(MachineNodeBase machineNode, SPoint3 pickedPointLocal)
        {
            MachineNode = machineNode;
            PickedPointLocal = pickedPointLocal;
            Update();
        }

        /// <summary>
        /// The machine node whose face mesh holds the feature.
        /// </summary>
        public MachineNodeBase MachineNode { get; }

        /// <summary>
        /// The picked point in the frame of MachineNode.
        /// </summary>
        public SPoint3 PickedPointLocal { get; }

        /// <summary>
        /// Accumulated transformation of MachineNode, read by the last Update.
        /// </summary>
        public STransformation3 Transformation { get; private set; }

        public abstract FeatureType Type { get; }

        /// <summary>
        /// Reads the node's accumulated transformation again, after the node was moved.
        /// </summary>
        public void Update()
        {
            Transformation = MachineNode.XGetAccumulatedTransformation(null, true, true, null, null);
        }

        /// <summary>
        /// True when node is MachineNode or one of its ancestors.
        /// </summary>
        public bool HasParent(MachineNodeBase node)
        {
            if (node == null)
                return false;
            for (MachineNodeBase n = MachineNode; n != null; n = n.Parent)
            {
                if (n.Handle == node.Handle)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A feature holds copies of the mesh geometry and no engine object, so there is nothing
        /// to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The point the mating operations place, in the frame of MachineNode.
        /// </summary>
        internal abstract SPoint3 LocalPoint { get; }

        /// <summary>
        /// The direction the mating operations turn (face normal, edge direction, circle axis), in
        /// the frame of MachineNode; false for a vertex.
        /// </summary>
        internal abstract bool GetLocalDirection(out SVector3 direction);

        /// <summary>
        /// LocalPoint and the direction in the world frame.
        /// </summary>
        internal bool GetWorld(out SPoint3 point, out SVector3 direction)
        {
            bool hasDirection = GetLocalDirection(out SVector3 d);
            if (!hasDirection)
                d = SVector3.Z_AXIS_POS;
            Global.XApplyTransformation(Transformation, LocalPoint, d, d, out point, out direction, out _);
            return hasDirection;
        }
    }

    /// <summary>
    /// The plane of a face outline: 2-D profile coordinates (x, y) stand for the point
    /// Origin + x U + y V of the node's frame; N = U x V is the face normal.
    /// </summary>
    internal sealed class ProfileFrame
    {
        internal ProfileFrame(SPoint3 origin, SVector3 u, SVector3 n)
        {
            Origin = origin;
            N = n.Normalized;
            U = (u - N * (u * N)).Normalized;
            V = N % U;
        }

        internal SPoint3 Origin { get; }
        internal SVector3 U { get; }
        internal SVector3 V { get; }
        internal SVector3 N { get; }

        /// <summary>
        /// Carries profile coordinates into the node's frame.
        /// </summary>
        internal STransformation3 Transformation
        {
            get { return Global.XCalcTransformation(SPoint3.ORIGIN, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, Origin, U, V); }
        }

        internal SPoint2 To2d(SPoint3 p)
        {
            SVector3 d = p - Origin;
            return new SPoint2(d * U, d * V);
        }

        internal SPoint3 To3d(SPoint2 p)
        {
            return Origin + (SPoint3)(U * p.X + V * p.Y);
        }
    }
}
