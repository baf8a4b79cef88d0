using System;
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;

using Global = BrateTor.SimNCApiBasics.Global;

namespace MatingLib
{
    /// <summary>
    /// Picking of features and the positioning operations between them. An operation moves the
    /// transformable node, which holds the first feature, against the second feature, and returns
    /// the node's new transformation; it does not set it.
    /// </summary>
    public static class Mating
    {
        /// <summary>
        /// The feature of faceMesh (a mesh of machineNode) at position, a point in the world frame.
        /// The snap tolerance is Settings.SnapPixels times unit, the size of one pixel there.
        /// Null when position lies over no face of the mesh.
        /// </summary>
        public static Feature PickFeature(MachineNodeBase machineNode, FaceMesh faceMesh, SPoint3 position, double unit)
        {
            if (machineNode == null || faceMesh == null)
                return null;
            STransformation3 acc = machineNode.XGetAccumulatedTransformation(null, true, true, null, null);
            Global.XApplyTransformation(acc.Inverse, position, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out SPoint3 local, out _, out _);
            return FeaturePicker.Pick(machineNode, MeshPolygon.Read(faceMesh), local, Settings.SnapPixels * unit);
        }

        /// <summary>
        /// The operations the selected features allow with the transformable node. Centring in a
        /// bounding box needs features that all lie outside the node. The other operations need two
        /// features of which exactly one lies under the node: MakeParallel two features with a
        /// direction, Align two faces, two edges or two vertices, Center two circles.
        /// </summary>
        public static OperationTypes CheckOperations(MachineNodeBase transformable, Feature[] features)
        {
            OperationTypes types = OperationTypes.None;
            if (transformable == null || features == null || features.Length == 0)
                return types;
            if (features.All(f => !f.HasParent(transformable)))
                types |= OperationTypes.CenterInBoundingBox;
            if (features.Length != 2 || features[0].HasParent(transformable) == features[1].HasParent(transformable))
                return types;

            FeatureType t0 = features[0].Type, t1 = features[1].Type;
            if (features[0].GetLocalDirection(out _) && features[1].GetLocalDirection(out _))
                types |= OperationTypes.MakeParallel;
            if (t0 == t1 && (t0 == FeatureType.Face || t0 == FeatureType.Edge || t0 == FeatureType.Vertex))
                types |= OperationTypes.Align;
            if (t0 == FeatureType.Circle && t1 == FeatureType.Circle)
                types |= OperationTypes.Center;
            return types;
        }

        /// <summary>
        /// Turns the node about the moving feature's point so that its direction becomes that of
        /// the fixed feature, or the opposite one when opposite is set.
        /// </summary>
        public static STransformation3 MakeParallel(MachineNodeBase transformable, Feature moving, Feature fixedFeature, bool opposite)
        {
            moving.GetWorld(out SPoint3 p0, out SVector3 d0);
            fixedFeature.GetWorld(out _, out SVector3 d1);
            return Move(transformable, Turn(p0, d0, opposite ? -d1 : d1, new SVector3(0, 0, 0)));
        }

        /// <summary>
        /// Makes the features parallel as MakeParallel does (vertices are not turned), then moves
        /// the node: onto a face, the moving feature's plane comes to lie at distance along the
        /// face normal; onto an edge or a vertex, the moving feature's point comes to lie at
        /// distance along the edge from its start, or on the vertex.
        /// </summary>
        public static STransformation3 Align(MachineNodeBase transformable, Feature moving, Feature fixedFeature, bool opposite, double distance)
        {
            return Place(transformable, moving, fixedFeature, opposite, distance);
        }

        /// <summary>
        /// Makes the circles' axes parallel as MakeParallel does and moves the moving circle's
        /// centre onto the fixed circle's axis, at distance from its centre along that axis.
        /// </summary>
        public static STransformation3 Center(MachineNodeBase transformable, FeatureCircle moving, FeatureCircle fixedCircle, bool opposite, double distance)
        {
            return Place(transformable, moving, fixedCircle, opposite, distance);
        }

        /// <summary>
        /// Moves the node so that its origin comes to the centre of the box (given in the node's
        /// frame) on the chosen axes.
        /// </summary>
        public static STransformation3 CenterOriginInBoundingBox(MachineNodeBase transformable, SPoint3 min, SPoint3 max, bool x, bool y, bool z)
        {
            return Shift(transformable, (min + max) / 2.0, x, y, z);
        }

        /// <summary>
        /// Moves the node so that the centre of its own bounding box comes to the centre of the box
        /// (given in the node's frame) on the chosen axes.
        /// </summary>
        public static STransformation3 CenterBoundingBoxInBoundingBox(MachineNodeBase transformable, SPoint3 min, SPoint3 max, bool x, bool y, bool z)
        {
            transformable.XGetLocalBoundingBox(out SPoint3 ownMin, out SPoint3 ownMax);
            return Shift(transformable, (min + max) / 2.0 - (ownMin + ownMax) / 2.0, x, y, z);
        }

        private static STransformation3 Place(MachineNodeBase transformable, Feature moving, Feature fixedFeature, bool opposite, double distance)
        {
            bool turns = moving.GetWorld(out SPoint3 p0, out SVector3 d0);
            bool hasDirection = fixedFeature.GetWorld(out SPoint3 p1, out SVector3 d1);
            turns &= hasDirection;
            SVector3 t;
            if (fixedFeature is FeatureFace)
                t = d1 * (distance - ((SVector3)(p0 - p1)) * d1);
            else
                t = (SVector3)(p1 - p0) + (hasDirection ? d1 * distance : new SVector3(0, 0, 0));
            return Move(transformable, turns ? Turn(p0, d0, opposite ? -d1 : d1, t) : new STransformation3(t));
        }

        /// <summary>
        /// The world motion that turns direction from onto direction to about point about, then
        /// moves by translation.
        /// </summary>
        private static STransformation3 Turn(SPoint3 about, SVector3 from, SVector3 to, SVector3 translation)
        {
            from = from.Normalized;
            to = to.Normalized;
            double cos = Math.Max(-1.0, Math.Min(1.0, from * to));
            SVector3 axis = from % to;
            if (axis.Norm < Geometry.Eps)
            {
                if (cos > 0)
                    return new STransformation3(translation);
                axis = from.CalcONB();
            }
            return new STransformation3(translation, about, axis.Normalized, Math.Acos(cos) * 180.0 / Math.PI);
        }

        /// <summary>
        /// The node's transformation after the world motion: the node then sits where the motion
        /// carries it now.
        /// </summary>
        private static STransformation3 Move(MachineNodeBase transformable, STransformation3 motion)
        {
            STransformation3 acc = transformable.XGetAccumulatedTransformation(null, true, true, null, null);
            return transformable.Transformation * acc.Inverse * motion * acc;
        }

        /// <summary>
        /// The node's transformation after a move by v in its own frame, on the chosen axes.
        /// </summary>
        private static STransformation3 Shift(MachineNodeBase transformable, SPoint3 v, bool x, bool y, bool z)
        {
            var move = new SVector3(x ? v.X : 0.0, y ? v.Y : 0.0, z ? v.Z : 0.0);
            return transformable.Transformation * new STransformation3(move);
        }
    }
}
