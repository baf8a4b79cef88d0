/*
 * Extension helpers for the measurement panel: one forwards a transformation to
 * Global.ApplyTransformation, and the other reduces any Feature to a single representative point,
 * which FeaturePair stores as each feature's center.
 */
using BrateTor.SimNCApiBasics;
using MatingLib;
using System.Linq;

namespace ALDATO.Document_Panels.Measurement
{
    static class ExtensionMethods
    {
        /// <summary>
        /// The engine's ApplyTransformation called on the transformation itself.
        /// </summary>
        public static EResult ApplyTransformation(this STransformation3 transformation, SPoint3 point, SVector3 axis0, SVector3 axis1,
            out SPoint3 point1, out SVector3 axis2, out SVector3 axis3)
        {
            return Global.ApplyTransformation(transformation, point, axis0, axis1, out point1, out axis2, out axis3);
        }

        public static SPoint3 GetCenter(this Feature feature)
        {
            // A face feature averages the vertices of each face, then averages those face
            // centroids, so every face weighs the same; a triangle and a quad give the mean of
            // their two centroids. Unknown feature types fall back to ORIGIN.
            return feature switch
            {
                FeatureArc f => f.Center,
                FeatureCircle f => f.Center,
                FeatureEdge { StartVertex: var start, EndVertex: var end } => (start + end) / 2,
                FeatureFace f => Enumerable.Range(0, (int)f.NumberOfFaces).Select(k => f.GetFaceVertices((uint)k)).Select(fa => fa.Aggregate(SPoint3.ORIGIN, (p0, p1) => p0 + p1) / fa.Length).Aggregate(SPoint3.ORIGIN, (p0, p1) => p0 + p1) / f.NumberOfFaces,
                FeatureVertex f => f.Vertex,
                _ => SPoint3.ORIGIN
            };
        }
    }
}
