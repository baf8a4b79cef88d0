using System.Collections.Generic;
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace MatingLib
{
    /// <summary>
    /// One face of a face mesh, with its corner points, its normal (from the order of the
    /// corners) and one normal per corner.
    /// </summary>
    internal sealed class MeshPolygon
    {
        private MeshPolygon(SPoint3[] points, SVector3 normal, SVector3[] vertexNormals)
        {
            Points = points;
            Normal = normal;
            VertexNormals = vertexNormals;
        }

        internal SPoint3[] Points { get; }
        internal SVector3 Normal { get; }
        internal SVector3[] VertexNormals { get; }

        /// <summary>
        /// The faces of the mesh; faces without area are left out.
        /// </summary>
        internal static List<MeshPolygon> Read(FaceMesh mesh)
        {
            var faces = new List<MeshPolygon>();
            SPoint3[] vertices = mesh.XGetVertices();
            SVector3[] normals = mesh.XHasNormals() ? mesh.XGetNormals() : null;
            uint count = mesh.XGetNumberOfFaces();
            for (uint i = 0; i < count; i++)
            {
                mesh.XGetFace(i, out uint[] vertexIndices, out uint[] normalIndices, out _, out _, out SVector3 faceNormal);
                SPoint3[] points = vertexIndices.Select(k => vertices[k]).ToArray();
                SVector3 normal = Newell(points);
                if (normal.Norm < Geometry.Eps)
                    continue;
                normal.Normalize();
                SVector3[] vertexNormals = normals != null && normalIndices != null && normalIndices.Length == points.Length
                    ? normalIndices.Select(k => normals[k]).ToArray()
                    : Enumerable.Repeat(normal, points.Length).ToArray();
                faces.Add(new MeshPolygon(points, normal, vertexNormals));
            }
            return faces;
        }

        /// <summary>
        /// Normal of a polygon by Newell's method: counterclockwise corners give a normal towards
        /// the viewer, its length twice the area.
        /// </summary>
        private static SVector3 Newell(SPoint3[] p)
        {
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < p.Length; i++)
            {
                SPoint3 a = p[i], b = p[(i + 1) % p.Length];
                x += (a.Y - b.Y) * (a.Z + b.Z);
                y += (a.Z - b.Z) * (a.X + b.X);
                z += (a.X - b.X) * (a.Y + b.Y);
            }
            return new SVector3(x, y, z);
        }

        /// <summary>
        /// Distance of p from the plane of the face when p lies over the face or within tol of its
        /// border; otherwise null.
        /// </summary>
        internal double? DistanceOver(SPoint3 p, double tol)
        {
            double d = ((SVector3)(p - Points[0])) * Normal;
            if (System.Math.Abs(d) > tol)
                return null;
            var frame = new ProfileFrame(Points[0], Points[1] - Points[0], Normal);
            SPoint2 q = frame.To2d(p);
            SPoint2[] poly = Points.Select(frame.To2d).ToArray();
            if (Geometry.Inside(q, poly))
                return System.Math.Abs(d);
            for (int i = 0; i < poly.Length; i++)
            {
                if (Geometry.DistanceToSegment(q, poly[i], poly[(i + 1) % poly.Length]) <= tol)
                    return System.Math.Abs(d);
            }
            return null;
        }
    }
}
