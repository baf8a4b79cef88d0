using BrateTor.SimNCApiBasics;
using MatingLib;
using System.Linq;

namespace ALDATO.Document_Panels.Measurement
{
    static class ExtensionMethods
    {
        /// <summary>
        /// Edges give their midpoint. A face gives the mean of its per-face vertex averages, so
        /// each face counts equally whatever its vertex count. Unknown types yield the origin.
        /// </summary>
        public static SPoint3 GetCenter(this Feature feature)
        {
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
