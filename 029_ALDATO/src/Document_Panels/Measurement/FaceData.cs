/*
 * Wraps one face of a FeatureFace for display. FaceData reads that face's normal, vertices and
 * per-vertex normals once in its constructor, then builds one FaceVertexData per vertex, which
 * pairs the vertex with its normal when there is one. Expanded is the only property here that
 * raises PropertyChanged.
 */
using BrateTor.SimNCApiBasics;
using MatingLib;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace ALDATO.Document_Panels.Measurement
{
    public class FaceData : INotifyPropertyChanged
    {
        private bool _expanded;

        /// <summary>
        /// The index i selects a face of the FeatureFace. The vertex list is filled only after
        /// FaceVertices and FaceVertexNormals are set, because each FaceVertexData reads them back
        /// from this object.
        /// </summary>
        public FaceData(FeatureFace face, uint i)
        {
            Vertices = new ObservableCollection<FaceVertexData>();
            FaceNormal = face.GetFaceNormal(i);
            FaceVertices = face.GetFaceVertices(i);
            FaceVertexNormals = face.GetVertexNormals(i);
            Vertices.Clear();
            for (uint k = 0; k < FaceVertices.Length; k++)
                Vertices.Add(new FaceVertexData(this, k));
        }

        public SVector3 FaceNormal { get; }
        public SPoint3[] FaceVertices { get; }
        public SVector3[] FaceVertexNormals { get; }
        public ObservableCollection<FaceVertexData> Vertices { get; }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                _expanded = value;
                OnPropertyChanged();
            }
        }

        public int NumVertices => FaceVertices?.Length ?? 0;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class FaceVertexData
    {
        public FaceVertexData(FaceData faceData, uint i)
        {
            FaceVertex = faceData.FaceVertices[i];
            // Normals may be missing or fewer than the vertices; in that case FaceVertexNormal
            // stays null and HasNormal is false.
            if (faceData.FaceVertexNormals != null && i < faceData.FaceVertexNormals.Length)
                FaceVertexNormal = faceData.FaceVertexNormals[i];
        }

        public SPoint3 FaceVertex { get; }
        public SVector3? FaceVertexNormal { get; }
        public bool HasNormal => FaceVertexNormal.HasValue;
    }
}
