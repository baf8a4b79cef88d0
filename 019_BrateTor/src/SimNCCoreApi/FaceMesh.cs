/*
 * Wraps a native face mesh (vertices, normals, faces with materials and face ids) behind a managed
 * object that BaseClass identifies by an integer Handle. Most operations come in two forms. One
 * returns an EResult: it passes this.Handle, plus any other object's handle, to a
 * Module1.bsCore_FaceMesh* function and casts the integer it gets back. The X-prefixed form calls
 * that method and turns any result other than SUCCESS into a SimNCException carrying a BSInfo. The
 * constructor is protected, so outside code gets instances from the static XCreate* factories. The
 * count and array properties forward to the throwing getters, so each read calls into the native
 * mesh again.
 */
namespace BrateTor.SimNCCoreApi
{
    public partial class FaceMesh : BrateTor.SimNCApiBasics.BaseClass
    {
        /// <summary>
        /// Empty and protected: only this class and derived types can call it, so callers go
        /// through the static XCreate* methods to get a FaceMesh.
        /// </summary>
        protected FaceMesh()
        {
        }

        /// <summary>
        /// Overrides the BaseClass member to mark the wrapped handle as a FACE_MESH.
        /// </summary>
        public override BrateTor.SimNCApiBasics.EHandleType HandleType { get { return BrateTor.SimNCApiBasics.EHandleType.FACE_MESH; } }

        /// <summary>
        /// Reads the face at i_index through GetFace and fills all five out values in one call. A
        /// result other than SUCCESS throws, so callers should not rely on the out values after an
        /// exception.
        /// </summary>
        public void XGetFace(uint i_index, out uint[] o_vertexArray, out uint[] o_normalArray, out uint o_faceId, out BrateTor.SimNCApiBasics.SMaterial o_material, out BrateTor.SimNCApiBasics.SVector3 o_faceNormal)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetFace(i_index, out o_vertexArray, out o_normalArray, out o_faceId, out o_material, out o_faceNormal);
            // This is an exact comparison with SUCCESS, so any other value throws, whatever bits
            // it carries. Every X method below uses the same test.
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                // The exception carries the failing EResult wrapped in a BSInfo, so callers can
                // inspect the native code after catching.
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Adds one face whose corners are given as uint arrays, the same type as the indices
        /// XAddVertex and XAddNormal return. Every corner shares one material and face id. Returns
        /// the face index that AddFace reports.
        /// </summary>
        public uint XAddFace(uint[] i_vertexArray, uint[] i_normalArray, BrateTor.SimNCApiBasics.SMaterial i_material, uint i_faceId)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.AddFace(i_vertexArray, i_normalArray, i_material, i_faceId, out uint o_addedFaceIndex);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            // Read only after the success check, so callers never get an index from a failed add.
            return o_addedFaceIndex;
        }

        /// <summary>
        /// Adds a single normal and returns the index that AddNormal reports for it.
        /// </summary>
        public uint XAddNormal(BrateTor.SimNCApiBasics.SVector3 i_normal)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.AddNormal(i_normal, out uint o_addedNormalIndex);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_addedNormalIndex;
        }

        /// <summary>
        /// Batch form of XAddNormal. The returned value is whatever index AddNormals reports
        /// through its single out value, not one index per input normal.
        /// </summary>
        public uint XAddNormals(BrateTor.SimNCApiBasics.SVector3[] i_normalArray)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.AddNormals(i_normalArray, out uint o_addedNormalIndex);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_addedNormalIndex;
        }

        /// <summary>
        /// Adds several triangles from parallel arrays in one native call. Unlike XAddFace, it
        /// returns no indices for the new faces, so callers who need them must query the mesh
        /// afterwards.
        /// </summary>
        public void XAddTriangles(uint[] i_vertexArray, uint[] i_normalArray, BrateTor.SimNCApiBasics.SMaterial[] i_materialArray, uint[] i_faceIdArray)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.AddTriangles(i_vertexArray, i_normalArray, i_materialArray, i_faceIdArray);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Adds one vertex and returns the index that AddVertex reports. That uint is what the face
        /// arrays of XAddFace are built from.
        /// </summary>
        public uint XAddVertex(BrateTor.SimNCApiBasics.SPoint3 i_vertex)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.AddVertex(i_vertex, out uint o_addedVertexIndex);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_addedVertexIndex;
        }

        /// <summary>
        /// Batch form of XAddVertex. As with XAddNormals, only one index comes back for the whole
        /// array.
        /// </summary>
        public uint XAddVertices(BrateTor.SimNCApiBasics.SPoint3[] i_vertexArray)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.AddVertices(i_vertexArray, out uint o_addedVertexIndex);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_addedVertexIndex;
        }

        /// <summary>
        /// Whether the mesh forms a cylinder comes back in o_isCylinder, separate from the result
        /// code. Only a non-SUCCESS result throws, so callers must test the flag before using the
        /// point, direction and radius.
        /// </summary>
        public void XCalcCylinder(out bool o_isCylinder, out BrateTor.SimNCApiBasics.SPoint3 o_point, out BrateTor.SimNCApiBasics.SVector3 o_direction, out double o_radius)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.CalcCylinder(out o_isCylinder, out o_point, out o_direction, out o_radius);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Returns the feature edges as the flat SPoint3 array that CalcFeatureEdges gives back.
        /// </summary>
        public BrateTor.SimNCApiBasics.SPoint3[] XCalcFeatureEdges()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.CalcFeatureEdges(out var o_point3Array);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_point3Array;
        }

        /// <summary>
        /// Fills two arrays from one native computation: the SFeatureProfile entries and an SPoint3
        /// array returned alongside them.
        /// </summary>
        public void XCalcFeatureProfiles(out SFeatureProfile[] o_featureProfileArray, out BrateTor.SimNCApiBasics.SPoint3[] o_point3Array)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.CalcFeatureProfiles(out o_featureProfileArray, out o_point3Array);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// The caller creates the CheckGeometryResult and passes it in. The check writes through
        /// that object's handle rather than returning a new object.
        /// </summary>
        public void XCheckGeometry(CheckGeometryResult i_checkGeometryResult)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.CheckGeometry(i_checkGeometryResult);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Non-throwing form: returns the native code unchanged so callers can branch on it
        /// themselves.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult CheckGeometry(CheckGeometryResult i_checkGeometryResult)
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The handle is read before the native call. A null argument therefore throws
                // NullReferenceException here, and the empty finally lets it propagate unchanged.
                uint i_checkGeometryResult_handle = i_checkGeometryResult.Handle;
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshCheckGeometry(this.Handle, i_checkGeometryResult_handle);
                // Tests the ERROR_TBB_NOT_UP_TO_DATE bit with a bitwise AND. Whether it returns
                // here or falls through, the caller receives the same iRet.
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// Throwing wrapper around Clear for the whole mesh.
        /// </summary>
        public void XClear()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.Clear();
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Passes only this mesh's handle, so the native side acts on this instance alone.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult Clear()
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshClear(this.Handle);
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// Static factory that creates an empty native mesh and returns its managed wrapper.
        /// Failure throws instead of returning a result code.
        /// </summary>
        public static FaceMesh XCreate()
        {
            BrateTor.SimNCApiBasics.EResult iError = FaceMesh.Create(out BrateTor.SimNCCoreApi.FaceMesh o_clientInstance);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_clientInstance;
        }

        /// <summary>
        /// Builds a new mesh from the file named by i_filename through CreateFromFile. Compare
        /// XSave, which writes such a file with optional compression.
        /// </summary>
        public static FaceMesh XCreateFromFile(string i_filename)
        {
            BrateTor.SimNCApiBasics.EResult iError = FaceMesh.CreateFromFile(i_filename, out BrateTor.SimNCCoreApi.FaceMesh o_clientInstance);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_clientInstance;
        }

        /// <summary>
        /// STL-specific loader: i_scalingFactor is passed to CreateFromStlFile along with the file
        /// name. XExportStl takes the same kind of factor when writing.
        /// </summary>
        public static FaceMesh XCreateFromStlFile(string i_filename, double i_scalingFactor)
        {
            BrateTor.SimNCApiBasics.EResult iError = FaceMesh.CreateFromStlFile(i_filename, i_scalingFactor, out BrateTor.SimNCCoreApi.FaceMesh o_clientInstance);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_clientInstance;
        }

        /// <summary>
        /// Takes float coordinates and int triangle entries, unlike the uint indices and SPoint3
        /// values used by the Add methods. Both arrays go to CreateFromTriangles as given.
        /// </summary>
        public static FaceMesh XCreateFromTriangles(float[] i_vertexArray, int[] i_triangleArray)
        {
            BrateTor.SimNCApiBasics.EResult iError = FaceMesh.CreateFromTriangles(i_vertexArray, i_triangleArray, out BrateTor.SimNCCoreApi.FaceMesh o_clientInstance);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_clientInstance;
        }

        /// <summary>
        /// Writes the mesh as STL. The i_binary flag selects the binary or text form, and
        /// i_scalingFactor is applied on export.
        /// </summary>
        public void XExportStl(string i_filename, double i_scalingFactor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_binary)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.ExportStl(i_filename, i_scalingFactor, i_binary);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Returns the material at i_index. A bad index surfaces as a SimNCException, not as a
        /// default material.
        /// </summary>
        public BrateTor.SimNCApiBasics.SMaterial XGetMaterial(uint i_index)
        {
            // This starting value is replaced, because GetMaterial must assign o_material through
            // its out parameter.
            BrateTor.SimNCApiBasics.SMaterial o_material = new BrateTor.SimNCApiBasics.SMaterial();
            BrateTor.SimNCApiBasics.EResult iError = this.GetMaterial(i_index, out o_material);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_material;
        }

        /// <summary>
        /// Returns the normal at i_index. As with materials, the pre-built value is overwritten by
        /// GetNormal.
        /// </summary>
        public BrateTor.SimNCApiBasics.SVector3 XGetNormal(uint i_index)
        {
            BrateTor.SimNCApiBasics.SVector3 o_normal = new BrateTor.SimNCApiBasics.SVector3();
            BrateTor.SimNCApiBasics.EResult iError = this.GetNormal(i_index, out o_normal);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_normal;
        }

        /// <summary>
        /// Each read calls XGetNormals, and through it the native mesh. A property read can throw
        /// SimNCException, and repeated reads repeat the call.
        /// </summary>
        public BrateTor.SimNCApiBasics.SVector3[] Normals { get { return this.XGetNormals(); } } 

        public BrateTor.SimNCApiBasics.SVector3[] XGetNormals()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetNormals(out var o_normalArray);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_normalArray;
        }

        /// <summary>
        /// Like Normals, every read goes through XGetNumberOfFaces and can throw.
        /// </summary>
        public uint NumberOfFaces { get { return this.XGetNumberOfFaces(); } } 

        public uint XGetNumberOfFaces()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetNumberOfFaces(out uint o_numberOfFaces);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_numberOfFaces;
        }

        /// <summary>
        /// Counts the vertices of one face, given by i_faceIndex. Faces are not limited to
        /// triangles until XTriangulate or WriteToFaceMesh with triangulation is used.
        /// </summary>
        public uint XGetNumberOfFaceVertices(uint i_faceIndex)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetNumberOfFaceVertices(i_faceIndex, out uint o_numberOfFaceVertices);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_numberOfFaceVertices;
        }

        /// <summary>
        /// Forwards to XGetNumberOfMaterials on every read.
        /// </summary>
        public uint NumberOfMaterials { get { return this.XGetNumberOfMaterials(); } } 

        public uint XGetNumberOfMaterials()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetNumberOfMaterials(out uint o_numberOfMaterials);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_numberOfMaterials;
        }

        /// <summary>
        /// Forwards to XGetNumberOfNormals on every read. XHasNormals gives a boolean answer
        /// through its own native call.
        /// </summary>
        public uint NumberOfNormals { get { return this.XGetNumberOfNormals(); } } 

        public uint XGetNumberOfNormals()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetNumberOfNormals(out uint o_numberOfNormals);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_numberOfNormals;
        }

        /// <summary>
        /// Forwards to XGetNumberOfVertices on every read.
        /// </summary>
        public uint NumberOfVertices { get { return this.XGetNumberOfVertices(); } } 

        public uint XGetNumberOfVertices()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetNumberOfVertices(out uint o_numberOfVertices);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_numberOfVertices;
        }

        /// <summary>
        /// Returns one vertex. The pre-built SPoint3 is replaced by GetVertex's out value.
        /// </summary>
        public BrateTor.SimNCApiBasics.SPoint3 XGetVertex(uint i_index)
        {
            BrateTor.SimNCApiBasics.SPoint3 o_vertex = new BrateTor.SimNCApiBasics.SPoint3();
            BrateTor.SimNCApiBasics.EResult iError = this.GetVertex(i_index, out o_vertex);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_vertex;
        }

        /// <summary>
        /// Each read calls XGetVertices. Loops that index into Vertices repeat the native call on
        /// each access unless the array is stored first.
        /// </summary>
        public BrateTor.SimNCApiBasics.SPoint3[] Vertices { get { return this.XGetVertices(); } } 

        public BrateTor.SimNCApiBasics.SPoint3[] XGetVertices()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.GetVertices(out var o_vertexArray);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_vertexArray;
        }

        /// <summary>
        /// Returns the flag that HasNormals reports. XRemoveNormals is the call that drops normals
        /// from the mesh.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool XHasNormals()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.HasNormals(out bool o_hasNormals);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
            return o_hasNormals;
        }

        /// <summary>
        /// Works on this mesh in place with i_tolerance. IdentifyVerticesAndWriteToFaceMesh takes
        /// the same tolerance but passes a second mesh to receive the output.
        /// </summary>
        public void XIdentifyVertices(double i_tolerance)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.IdentifyVertices(i_tolerance);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Forwards i_tolerance unchanged to the native function. This wrapper does no range check.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult IdentifyVertices(double i_tolerance)
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshIdentifyVertices(this.Handle, i_tolerance);
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// Throwing wrapper. i_output must be a FaceMesh the caller has already created, for
        /// example with XCreate.
        /// </summary>
        public void XIdentifyVerticesAndWriteToFaceMesh(double i_tolerance, FaceMesh i_output)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.IdentifyVerticesAndWriteToFaceMesh(i_tolerance, i_output);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        public BrateTor.SimNCApiBasics.EResult IdentifyVerticesAndWriteToFaceMesh(double i_tolerance, FaceMesh i_output)
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // Reading i_output.Handle throws NullReferenceException for a null output before
                // any native work starts.
                uint i_output_handle = i_output.Handle;
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshIdentifyVerticesAndWriteToFaceMesh(this.Handle, i_tolerance, i_output_handle);
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// Throwing wrapper around RemoveNormals.
        /// </summary>
        public void XRemoveNormals()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.RemoveNormals();
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Acts only on this mesh's handle and passes no arguments besides it.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult RemoveNormals()
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshRemoveNormals(this.Handle);
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// Saves the mesh to i_filename, with i_useCompression chosen by the caller.
        /// </summary>
        public void XSave(string i_filename, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_useCompression)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.Save(i_filename, i_useCompression);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Applies one material to the mesh. i_forceMaterials is passed through to SetMaterials,
        /// which decides how it affects the materials already present.
        /// </summary>
        public void XSetMaterials(BrateTor.SimNCApiBasics.SMaterial i_material, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_forceMaterials)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.SetMaterials(i_material, i_forceMaterials);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Throwing wrapper around Simplify.
        /// </summary>
        public void XSimplify()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.Simplify();
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Single-handle native call like Clear and Triangulate. Its result passes through the same
        /// TBB bit test.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult Simplify()
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshSimplify(this.Handle);
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// Applies i_transformation to this mesh through Transform and throws if it fails.
        /// </summary>
        public void XTransform(BrateTor.SimNCApiBasics.STransformation3 i_transformation)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.Transform(i_transformation);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Throwing wrapper around Triangulate.
        /// </summary>
        public void XTriangulate()
        {
            BrateTor.SimNCApiBasics.EResult iError = this.Triangulate();
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Changes this mesh itself. WriteToFaceMesh with i_triangulate set is the variant that
        /// writes to another mesh.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult Triangulate()
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshTriangulate(this.Handle);
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// Copies this mesh into the caller's i_output mesh, optionally triangulating it. Both
        /// meshes must exist before the call.
        /// </summary>
        public void XWriteToFaceMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_triangulate, FaceMesh i_output)
        {
            BrateTor.SimNCApiBasics.EResult iError = this.WriteToFaceMesh(i_triangulate, i_output);
            if (iError != BrateTor.SimNCApiBasics.EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(iError));
            }
        }

        /// <summary>
        /// Non-throwing form. It turns the bool into an int before calling the native function.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult WriteToFaceMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_triangulate, FaceMesh i_output)
        {
            BrateTor.SimNCApiBasics.EResult iRet = BrateTor.SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // Starts at -1 (all bits set). For false, ~(-1) gives 0, so true becomes -1 and
                // false becomes 0. For example, i_triangulate = false yields 0 at the native call.
                int i_triangulate_1 = -1;
                if (!i_triangulate)
                    i_triangulate_1 = ~i_triangulate_1;
                // The converted value is copied unchanged into the variable that is actually
                // passed.
                int i_triangulate_0 = i_triangulate_1;
                // A null i_output throws NullReferenceException here, before the native function
                // runs.
                uint i_output_handle = i_output.Handle;
                iRet = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.Module1.bsCore_FaceMeshWriteToFaceMesh(this.Handle, i_triangulate_0, i_output_handle);
                if ((iRet & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                    return iRet;
            }
            finally
            {
            }
            // Returns the native code as received, including any flag bits, for the X wrapper to
            // compare with SUCCESS.
            return iRet;
        }


    }
}
