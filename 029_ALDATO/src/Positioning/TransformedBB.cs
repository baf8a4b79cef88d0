/*
 * Builds an axis-aligned bounding box in the coordinate frame of one machine node from points
 * given in other nodes' frames. Each added point is mapped by the accumulated transformation
 * between its source node and the target node, then widens a running minimum and maximum corner.
 * Mating-library features are reduced to their vertices, picked point or face vertices before
 * being added. The box is empty until the first point arrives, and reading its corners before that
 * throws.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using BrateTor.SimNCMachineApi;
using BrateTor.SimNCApiBasics;

namespace ALDATO.Positioning
{
    class TransformedBB
    {
        MachineNodeBase                                 _targetScope;
        /// <summary>
        /// Both corners are null until the first point is added and are always set together, so
        /// IsEmpty only needs to test the minimum.
        /// </summary>
        SPoint3?                                        _ptMin;
        SPoint3?                                        _ptMax;
        /// <summary>
        /// Accumulated transformations of the target node, computed once in the constructor with
        /// the inclusion flag true and false respectively; they are exposed here but not used when
        /// adding points.
        /// </summary>
        STransformation3                                _transformationIncl;
        STransformation3                                _transformationExcl;


        public TransformedBB(MachineNodeBase targetScope)
        {
            _targetScope = targetScope;

            MachineNodeBase.GetAccumulatedTransformation(null, true, targetScope, true, null, null, out _transformationIncl);
            EResult result = MachineNodeBase.GetAccumulatedTransformation(null, true, targetScope, false, null, null, out _transformationExcl);
        }


        public MachineNodeBase TargetScope
        {
            get { return _targetScope; }
        }

        /// <summary>
        /// Reads the nullable directly, so on an empty box this throws InvalidOperationException;
        /// the same holds for PtMax and PtCenter.
        /// </summary>
        public SPoint3 PtMin
        {
            get { return _ptMin.Value; }
        }

        public SPoint3 PtMax
        {
            get { return _ptMax.Value; }
        }

        /// <summary>
        /// Midpoint of the two corners, e.g. min (0,0,0) and max (2,4,6) give (1,2,3).
        /// </summary>
        public SPoint3 PtCenter
        {
            get { return (_ptMin.Value + _ptMax.Value) / 2.0; }
        }

        public STransformation3 TransformationIncl
        {
            get { return _transformationIncl; }
        }

        public STransformation3 TransformationExcl
        {
            get { return _transformationExcl; }
        }

        public Boolean IsEmpty
        {
            get { return _ptMin.HasValue == false; }
        }



        /// <summary>
        /// The transformation is computed once and reused for every point; an empty array leaves
        /// the box unchanged.
        /// </summary>
        public void AddPoints(MachineNodeBase sourceScope, params SPoint3[] sourcePoints)
        {
            STransformation3 tr = CalcTransformation(sourceScope, _targetScope);

            foreach (SPoint3 sp in sourcePoints)
            {
                AddPoint(tr, sp);
            }
        }

        public void AddPoint(MachineNodeBase sourceScope, SPoint3 sourcePoint)
        {
            STransformation3 tr = CalcTransformation(sourceScope, _targetScope);
            AddPoint(tr, sourcePoint);
        }

        /// <summary>
        /// Target node first and source node second; the result is the transform that AddPoint
        /// applies to source-local points to obtain target-frame points.
        /// </summary>
        private STransformation3 CalcTransformation(MachineNodeBase sourceScope, MachineNodeBase targetScope)
        {
            STransformation3 tr;
            EResult result = MachineNodeBase.GetAccumulatedTransformation(targetScope, true, sourceScope, true, null, null, out tr);
            return tr;
        }

        private void AddPoint(STransformation3 tr, SPoint3 sourcePoint)
        {
            SPoint3 targetPoint;
            // Only the transformed point is kept; the two axis vectors are transformed as well,
            // but their outputs are discarded.
            EResult result = BrateTor.SimNCApiBasics.Global.ApplyTransformation(tr, sourcePoint, SVector3.Z_AXIS_POS, SVector3.X_AXIS_POS, out targetPoint, out _, out _);

            AddPoint(targetPoint);
        }

        /// <summary>
        /// The first point sets both corners; every later point can only move the minimum down and
        /// the maximum up, through SPoint3.Min and SPoint3.Max.
        /// </summary>
        private void AddPoint(SPoint3 targetPoint)
        {
            if (_ptMin.HasValue)
                _ptMin = SPoint3.Min(_ptMin.Value, targetPoint);
            else
                _ptMin = targetPoint;


            if (_ptMax.HasValue)
                _ptMax = SPoint3.Max(_ptMax.Value, targetPoint);
            else
                _ptMax = targetPoint;
        }

        /// <summary>
        /// The type tests are independent, so a feature matching several kinds contributes points
        /// for each, and one matching none adds nothing. A circle contributes only its picked
        /// point, not its outline.
        /// </summary>
        internal void AddFeature(MatingLib.Feature F)
        {
            MatingLib.FeatureVertex FV = F as MatingLib.FeatureVertex;
            if (FV != null)
            {
                AddPoint(F.MachineNode, FV.Vertex);
            }
            MatingLib.FeatureEdge FE = F as MatingLib.FeatureEdge;
            if (FE != null)
            {
                AddPoint(F.MachineNode, FE.StartVertex);
                AddPoint(F.MachineNode, FE.EndVertex);
            }
            MatingLib.FeatureCircle FC = F as MatingLib.FeatureCircle;
            if (FC != null)
            {
                AddPoint(F.MachineNode, F.PickedPointLocal);
            }
            MatingLib.FeatureFace FF = F as MatingLib.FeatureFace;
            if (FF != null)
            {
                // Face indices run from 0 to NumberOfFaces minus 1; a face feature with zero faces
                // adds nothing.
                for (UInt32 i = 0; i < FF.NumberOfFaces; i++)
                {
                    AddPoints(F.MachineNode, FF.GetFaceVertices(i));
                }
            }
        }
    }



}
