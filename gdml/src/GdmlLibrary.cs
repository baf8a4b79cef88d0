using System;
using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace gdml
{
    /// <summary>Settings of the library: who edits the documents written.</summary>
    public static class GdmlLibrary
    {
        /// <summary>Written as the creator / modifier name of saved documents.</summary>
        public static string Editor { get; set; }
        /// <summary>Written as the creator / modifier organization of saved documents.</summary>
        public static string Organization { get; set; }
    }

    /// <summary>File extensions of the library's documents.</summary>
    public static class Extension
    {
        /// <summary>The extension of a plain document as the simulation engine opens it.</summary>
        public const string SIMNC = ".gdml";
    }

    /// <summary>An error in a GDML document or in the library's use.</summary>
    public class GdmlException : Exception
    {
        public GdmlException(string message) : base(message) { }
        public GdmlException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// The packed form of a face mesh (<see cref="Nodes.V01_00.FaceMesh.PackedData"/>): vertex
    /// count, vertices (x, y, z), normal count, normals, face count, then per face its vertex
    /// count and indices, normal count and indices, id, and material if it has one; counts are
    /// 32-bit, coordinates doubles, little-endian.
    /// </summary>
    public static class FaceMeshExtensions
    {
        /// <summary>Builds an engine face mesh from packed data.</summary>
        public static FaceMesh ReadFromMemory(byte[] data)
        {
            var mesh = FaceMesh.XCreate();
            var d = Nodes.V01_00.FaceMesh.Unpack(data);
            foreach (var v in d.Vertices) mesh.XAddVertex(new SPoint3(v.X, v.Y, v.Z));
            foreach (var n in d.Normals) mesh.XAddNormal(n);
            foreach (var f in d.Faces) mesh.XAddFace(f.Vertices, f.Normals, f.Material, f.Id);
            return mesh;
        }

        /// <summary>Writes an engine face mesh in packed form.</summary>
        public static void WriteFaceMesh(FaceMesh mesh, out System.IO.MemoryStream stream)
        {
            var node = new Nodes.V01_00.FaceMesh();
            node.SetFaceMesh(mesh);
            stream = new System.IO.MemoryStream(node.PackedData);
        }
    }
}
