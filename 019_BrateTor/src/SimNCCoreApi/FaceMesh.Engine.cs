/*
 * Keeps a face mesh's vertices, normals and faces as whole arrays in engine values on the mesh
 * object, each under its own name, and reads them back by position. Every add reads the current
 * array, appends to it and writes the joined array back, so a returned index is a position in that
 * list. Faces are checked against the current vertex and normal counts when added, so vertices and
 * normals must be added before the faces that use them. Getters report engine status through
 * EngineValues.Check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    /// <summary>
    /// Face meshes as given: the vertices, normals and faces added to a mesh are kept on the
    /// engine object and read back by index.
    /// </summary>
    public partial class FaceMesh
    {
        /// <summary>
        /// Reads the first value stored under the name; when that gives null, an empty array stands
        /// in, so counts are zero and every index lookup fails.
        /// </summary>
        private T[] Items<T>(string i_name)
        {
            object[] values;
            EngineValues.Get(this, i_name, null, out values);
            return EngineValues.As<T[]>(values, 0) ?? new T[0];
        }

        /// <summary>Appends items to a list and gives the index of the first one.</summary>
        private EResult Append<T>(string i_name, T[] i_items, out uint o_firstIndex)
        {
            T[] items = Items<T>(i_name);
            // The first new index is the old length: with 4 vertices stored, adding 2 returns 4,
            // and the new ones sit at 4 and 5.
            o_firstIndex = (uint)items.Length;
            return EngineValues.Set(this, i_name, 0, (object)items.Concat(i_items).ToArray());
        }

        private EResult At<T>(string i_name, uint i_index, out T o_item)
        {
            T[] items = Items<T>(i_name);
            // An out-of-range index yields default(T) rather than throwing.
            o_item = i_index < items.Length ? items[i_index] : default(T);
            EResult check = EngineValues.Check(this);
            // An engine failure is reported ahead of a bad index.
            return check != EResult.SUCCESS ? check : i_index < items.Length ? EResult.SUCCESS : EResult.ERROR_INVALID_INDEX_USED;
        }

        private EResult Count<T>(string i_name, out uint o_count)
        {
            o_count = (uint)Items<T>(i_name).Length;
            return EngineValues.Check(this);
        }

        public EResult AddVertex(SPoint3 i_vertex, out uint o_addedVertexIndex) { return Append("Vertices", new[] { i_vertex }, out o_addedVertexIndex); }

        public EResult AddVertices(SPoint3[] i_vertexArray, out uint o_addedVertexIndex) { return Append("Vertices", i_vertexArray, out o_addedVertexIndex); }

        public EResult AddNormal(SVector3 i_normal, out uint o_addedNormalIndex) { return Append("Normals", new[] { i_normal }, out o_addedNormalIndex); }

        public EResult AddNormals(SVector3[] i_normalArray, out uint o_addedNormalIndex) { return Append("Normals", i_normalArray, out o_addedNormalIndex); }

        public EResult AddFace(uint[] i_vertexArray, uint[] i_normalArray, SMaterial i_material, uint i_faceId, out uint o_addedFaceIndex)
        {
            o_addedFaceIndex = 0;
            uint vertices, normals;
            // The counts are taken only to bound the index check below; their result codes are not
            // used.
            Count<SPoint3>("Vertices", out vertices);
            Count<SVector3>("Normals", out normals);
            // A face needs at least three corners, each naming an existing vertex; the normal list
            // may be null, but if given every entry must be in range. With 3 vertices, corners
            // {0,1,3} are rejected and nothing is stored.
            if (i_vertexArray == null || i_vertexArray.Length < 3 || i_vertexArray.Any(v => v >= vertices)
                || i_normalArray != null && i_normalArray.Any(n => n >= normals))
                return EResult.ERROR_INVALID_INDEX_USED;
            // The face is stored as one object array in the order corners, normals, material, id,
            // which GetFace and GetNumberOfFaceVertices read back by those positions.
            return Append("Faces", new[] { new object[] { i_vertexArray, i_normalArray, i_material, i_faceId } }, out o_addedFaceIndex);
        }

        public EResult GetVertex(uint i_index, out SPoint3 o_vertex) { return At("Vertices", i_index, out o_vertex); }

        public EResult GetNormal(uint i_index, out SVector3 o_normal) { return At("Normals", i_index, out o_normal); }

        public EResult GetVertices(out SPoint3[] o_vertexArray)
        {
            o_vertexArray = Items<SPoint3>("Vertices");
            return EngineValues.Check(this);
        }

        public EResult GetNormals(out SVector3[] o_normalArray)
        {
            o_normalArray = Items<SVector3>("Normals");
            return EngineValues.Check(this);
        }

        public EResult GetNumberOfVertices(out uint o_numberOfVertices) { return Count<SPoint3>("Vertices", out o_numberOfVertices); }

        public EResult GetNumberOfNormals(out uint o_numberOfNormals) { return Count<SVector3>("Normals", out o_numberOfNormals); }

        public EResult GetNumberOfFaces(out uint o_numberOfFaces) { return Count<object[]>("Faces", out o_numberOfFaces); }

        public EResult HasNormals(out bool o_hasNormals)
        {
            // True once any normal has been added, whether or not a face refers to it.
            o_hasNormals = Items<SVector3>("Normals").Length > 0;
            return EngineValues.Check(this);
        }

        public EResult GetNumberOfFaceVertices(uint i_faceIndex, out uint o_numberOfFaceVertices)
        {
            object[] face;
            EResult result = At("Faces", i_faceIndex, out face);
            // A missing face gives zero corners alongside the index error from At.
            o_numberOfFaceVertices = face == null ? 0 : (uint)((uint[])face[0]).Length;
            return result;
        }

        /// <summary>A face's corners, normals, id and material; its normal follows its first three corners.</summary>
        public EResult GetFace(uint i_index, out uint[] o_vertexArray, out uint[] o_normalArray, out uint o_faceId, out SMaterial o_material, out SVector3 o_faceNormal)
        {
            object[] face;
            EResult result = At("Faces", i_index, out face);
            o_vertexArray = face == null ? null : (uint[])face[0];
            o_normalArray = face == null ? null : (uint[])face[1];
            o_material = face == null ? default(SMaterial) : (SMaterial)face[2];
            o_faceId = face == null ? 0 : (uint)face[3];
            // Stays zero when the face index is out of range.
            o_faceNormal = SVector3.ZERO;
            if (face != null)
            {
                SPoint3[] vertices = Items<SPoint3>("Vertices");
                // Combines with % the edges from corner 0 to corner 1 and from corner 0 to corner
                // 2; only these first three corners count.
                SVector3 n = new SVector3(vertices[o_vertexArray[0]], vertices[o_vertexArray[1]]) % new SVector3(vertices[o_vertexArray[0]], vertices[o_vertexArray[2]]);
                // Only a vector of positive length is normalized, so a face with coincident
                // corners keeps the unnormalized result.
                o_faceNormal = n.Norm > 0.0 ? n.Normalized : n;
            }
            return result;
        }
    }
}
