using System.Collections.Generic;
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace MatingLib
{
    /// <summary>
    /// A planar face: the faces of the mesh that lie in the plane of the picked one.
    /// </summary>
    public class FeatureFace : Feature
    {
        private readonly List<MeshPolygon> _faces;

        internal FeatureFace(MachineNodeBase machineNode, SPoint3 pickedPointLocal, List<MeshPolygon> faces)
            : base(machineNode, pickedPointLocal)
        {
            _faces = faces;
        }

        public override FeatureType Type => FeatureType.Face;

        public uint NumberOfFaces => (uint)_faces.Count;

        public SPoint3[] GetFaceVertices(uint index) => _faces[(int)index].Points;

        public SVector3 GetFaceNormal(uint index) => _faces[(int)index].Normal;

        /// <summary>
        /// One normal per vertex: the mesh's vertex normals, or the face normal where the mesh
        /// has none.
        /// </summary>
        public SVector3[] GetVertexNormals(uint index) => _faces[(int)index].VertexNormals;

        /// <summary>
        /// The mean of the face centroids, as the callers take the face centre.
        /// </summary>
        internal override SPoint3 LocalPoint
        {
            get
            {
                SPoint3 sum = SPoint3.ORIGIN;
                foreach (MeshPolygon f in _faces)
                    sum = sum + f.Points.Aggregate(SPoint3.ORIGIN, (a, b) => a + b) / f.Points.Length;
                return sum / _faces.Count;
            }
        }

        internal override bool GetLocalDirection(out SVector3 direction)
        {
            direction = _faces[0].Normal;
            return true;
        }
    }
}
