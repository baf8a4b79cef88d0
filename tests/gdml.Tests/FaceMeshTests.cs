/*
 * Builds one triangle in an engine mesh, stores it in the model's FaceMesh, writes it inside a
 * schema-1 document to a temporary file and reads it back. The checks cover two views of the
 * loaded mesh: the model's own vertex and face lists, and an engine mesh rebuilt from PackedData
 * with its positions, face id and material.
 */
using System.Linq;
using BrateTor.SimNCApiBasics;
using gdml.IO;
using Xunit;
using V1 = gdml.Nodes.V01_00;
using EngineMesh = BrateTor.SimNCCoreApi.FaceMesh;

namespace gdml.Tests
{
    /// <summary>Face meshes kept in the model's packed form and handed back to the engine.</summary>
    public class FaceMeshTests
    {
        [Fact]
        public void MeshSurvivesPackingAndTheDocument()
        {
            // Every material value is distinct, including the NOT_SET slot, so equality after the
            // round trip shows that nothing was lost or reordered.
            var red = new SMaterial(new SColor(255, 0, 0), 0.25, 10, new SColor(1, 2, 3), SColor.NOT_SET, new SColor(4, 5, 6));
            V1.FaceMesh model = new V1.FaceMesh();
            using (var mesh = EngineMesh.XCreate())
            {
                mesh.XAddVertex(new SPoint3(0, 0, 0));
                mesh.XAddVertex(new SPoint3(1, 0, 0));
                mesh.XAddVertex(new SPoint3(0, 1, 0));
                mesh.XAddNormal(new SVector3(0, 0, 1));
                // The face gets id 7 and the material so that both can be checked after they
                // return from the packed data.
                mesh.XAddFace(new uint[] { 0, 1, 2 }, new uint[] { 0, 0, 0 }, red, 7);
                // SetFaceMesh reports whether it accepted the mesh. The model keeps the data after
                // the engine mesh is disposed at the end of the block.
                Assert.True(model.SetFaceMesh(mesh));
            }
            var doc = new V1.GDML { MachineDefinition = new V1.MachineDefinition { Machine = new V1.Machine { Child = new V1.Shape { Solid = new V1.Solid { Geometry = model } } } } };
            var file = System.IO.Path.GetTempFileName();
            GdmlFile.SaveToFile(doc, new GdmlFileInfo(file), null);
            var read = Visitors.Find<V1.FaceMesh>.FindFirst(GdmlFile.LoadFromFile(file, out _));
            // The temporary file is deleted right after loading, and the assertions below use only
            // the loaded tree.
            System.IO.File.Delete(file);

            Assert.Equal(3, read.VertexList.Vertices.Count);
            Assert.Equal(new[] { 0, 1, 2 }, read.FaceList.Faces.Single().VertexIndices.Indices);
            using (var back = FaceMeshExtensions.ReadFromMemory(read.PackedData))
            {
                Assert.Equal(1u, back.NumberOfFaces);
                Assert.Equal(new SPoint3(1, 0, 0), back.Vertices[1]);
                back.XGetFace(0, out var vi, out _, out var id, out var material, out _);
                Assert.Equal(new uint[] { 0, 1, 2 }, vi);
                Assert.Equal(7u, id);
                Assert.Equal(red, material);
            }
        }
    }
}
