namespace BrateTor.SimNCCoreApi
{
    #region USING_DIRECTIVES

    using BrateTor.SimNCApiBasics;

    #endregion

    /// <summary>
    /// Description of a tool component for rendering in the scene.
    /// </summary>
    public partial class ToolRenderDescription : BaseRenderDescription
    {
        #region PROPERTIES

        /// <summary>
        /// Identifies the native object kind behind this handle as a tool render description.
        /// </summary>
        public override EHandleType HandleType => EHandleType.TOOL_RENDER_DESCRIPTION;

        /// <summary>
        /// Returns a new native description that carries the same settings. The two can then be
        /// changed separately without affecting each other.
        /// </summary>
        public ToolRenderDescription XClone()
        {
            EResult ereturn;
            ToolRenderDescription xreturn = null;
            // xreturn is assigned only through the native out parameter; on failure the exception
            // is thrown before null can be returned.
            ereturn = Clone(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        public static ToolRenderDescription XCreate()
        {
            EResult ereturn;
            ToolRenderDescription xreturn = null;
            ereturn = Create(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        /// <summary>
        /// Each get and set goes straight to the native object. A failure throws SimNCException
        /// instead of returning a result code.
        /// </summary>
        public EClippingMode ClippingMode
        {
            get => XGetClippingMode();

            /// <summary>
            /// Enables / Disables clipping by given planes.
            /// </summary>
            set => XSetClippingMode(value);
        }

        public EClippingMode XGetClippingMode()
        {
            EResult ereturn;
            // The DISABLED default only gives the out variable a value; the native call overwrites
            // it.
            EClippingMode xreturn = EClippingMode.DISABLED;
            ereturn = GetClippingMode(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        /// <summary>
        /// One color per clipping plane, matched by index to the arrays of XSetClippingPlanes.
        /// </summary>
        public SColor[] ClippingPlaneColors
        {
            get => XGetClippingPlaneColors();

            /// <summary>
            /// The colors into which the clipped faces should be changed rendered.
            /// The colors are assigned to the planes indivuallary.
            /// <para>
            /// Use a transparency greater zero (0) to see through the tool
            /// </para>
            /// </summary>
            set => XSetClippingPlaneColors(value);
        }

        /// <summary>
        /// The returned array is marshalled from the native side, so changing its elements does not
        /// change the render description until it is passed back through the setter.
        /// </summary>
        public SColor[] XGetClippingPlaneColors()
        {
            EResult ereturn;
            SColor[] xreturn = null;
            ereturn = GetClippingPlaneColors(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        /// <summary>
        /// The two arrays come back in parallel: element i of each describes the same plane.
        /// </summary>
        public void XGetClippingPlanes(out SVector3[] o_normalsArray, out double[] o_distancesArray)
        {
            EResult ereturn = GetClippingPlanes(out o_normalsArray, out o_distancesArray);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Index of the face mesh subset to render. Any negative value selects all subsets at once.
        /// </summary>
        public int FaceMeshSubset
        {
            get => XGetFaceMeshSubset();

            /// <summary>
            /// If < 0 all subsets of the tool geometry will be rendered.
            /// </summary>
            set => XSetFaceMeshSubset(value);
        }

        public int XGetFaceMeshSubset()
        {
            EResult ereturn;
            int xreturn;
            ereturn = GetFaceMeshSubset(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        public EModel Model
        {
            get => XGetModel();

            /// <summary>
            /// Determines the geometry (collision, rotation or stationary) model to be rendered.
            /// </summary>
            set => XSetModel(value);
        }

        public EModel XGetModel()
        {
            EResult ereturn;
            // The COLLISION default only gives the out variable a value; the native call
            // overwrites it.
            EModel xreturn = EModel.COLLISION;
            ereturn = GetModel(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        public EOutlineMode Outline
        {
            get => XGetOutline();

            /// <summary>
            /// Enables / Disables a surface outline based on the face normal angle of attached triangles.
            /// </summary>
            set => XSetOutline(value);
        }

        public EOutlineMode XGetOutline()
        {
            EResult ereturn;
            EOutlineMode xreturn = EOutlineMode.DISABLED;
            ereturn = GetOutline(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        /// <summary>
        /// The edge angle is the face normal angle between neighbouring triangles at which an
        /// outline edge is drawn.
        /// </summary>
        public void XGetOutlineProperties(out double o_edgeAngle, out double o_lineWidth, out SColor o_lineColor, out double o_transparency)
        {
            EResult ereturn = GetOutlineProperties(out o_edgeAngle, out o_lineWidth, out o_lineColor, out o_transparency);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Reads back the material that replaces the tool's own material, together with its
        /// override factor.
        /// </summary>
        public void XGetOverrideMaterial(out SMaterial o_material, out double o_overrideFactor)
        {
            EResult ereturn = GetOverrideMaterial(out o_material, out o_overrideFactor);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public EToolPart ToolPart
        {
            get => XGetToolPart();

            /// <summary>
            /// Determines the tool part which is rendered.
            /// </summary>
            set => XSetToolPart(value);
        }

        public EToolPart XGetToolPart()
        {
            EResult ereturn;
            // The CUTTER default only gives the out variable a value; the native call overwrites
            // it.
            EToolPart xreturn = EToolPart.CUTTER;
            ereturn = GetToolPart(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        /// <summary>
        /// A value of 1.0 means fully opaque, so lower values make the tool more see-through.
        /// </summary>
        public double Transparency
        {
            get => XGetTransparency();

            /// <summary>
            /// Determines how transparent the rendered tool geometry is.
            /// A value of 1.0 means that the tool has no transparency.
            /// </summary>
            set => XSetTransparency(value);
        }

        public double XGetTransparency()
        {
            EResult ereturn;
            double xreturn;
            ereturn = GetTransparency(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        /// <summary>
        /// Enables / Disables clipping by given planes.
        /// </summary>
        public void XSetClippingMode(EClippingMode i_clippingMode)
        {
            EResult ereturn = SetClippingMode(i_clippingMode);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Enables / Disables clipping by given planes.
        /// </summary>
        public EResult SetClippingMode(EClippingMode i_clippingMode) => (EResult)Module1.bsCore_ToolRenderDescriptionSetClippingMode(Handle, (BS_ClippingMode)i_clippingMode);

        /// <summary>
        /// The colors into which the clipped faces should be changed rendered.
        /// The colors are assigned to the planes indivuallary.
        /// <para>
        /// Use a transparency greater zero (0) to see through the tool
        /// </para>
        /// </summary>
        public void XSetClippingPlaneColors(SColor[] i_colorsArray)
        {
            EResult ereturn = SetClippingPlaneColors(i_colorsArray);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Sets the vector of plane normals and the vector of shift distances describing the clipping cutting planes.
        /// Each element of the first vector contains the normal component of the plane with the same index from the second
        /// vector.
        /// The vectors must be of the same size!
        /// </summary>
        public void XSetClippingPlanes(SVector3[] i_normalsArray, double[] i_distancesArray)
        {
            // The native call rejects normal and distance arrays of different lengths. That
            // failure surfaces here as a SimNCException.
            EResult ereturn = SetClippingPlanes(i_normalsArray, i_distancesArray);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// If < 0 all subsets of the tool geometry will be rendered.
        /// </summary>
        public void XSetFaceMeshSubset(int i_index)
        {
            EResult ereturn = SetFaceMeshSubset(i_index);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// If < 0 all subsets of the tool geometry will be rendered.
        /// </summary>
        public EResult SetFaceMeshSubset(int i_index) => (EResult)Module1.bsCore_ToolRenderDescriptionSetFaceMeshSubset(Handle, i_index);

        /// <summary>
        /// Determines the geometry (collision, rotation or stationary) model to be rendered.
        /// </summary>
        public void XSetModel(EModel i_model)
        {
            EResult ereturn = SetModel(i_model);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Determines the geometry (collision, rotation or stationary) model to be rendered.
        /// </summary>
        public EResult SetModel(EModel i_model) => (EResult)Module1.bsCore_ToolRenderDescriptionSetModel(Handle, (BSCORE_Model)i_model);

        /// <summary>
        /// Enables / Disables a surface outline based on the face normal angle of attached triangles.
        /// </summary>
        public void XSetOutline(EOutlineMode i_mode)
        {
            EResult ereturn = SetOutline(i_mode);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Enables / Disables a surface outline based on the face normal angle of attached triangles.
        /// </summary>
        public EResult SetOutline(EOutlineMode i_mode) => (EResult)Module1.bsCore_ToolRenderDescriptionSetOutline(Handle, (BS_OutlineMode)i_mode);

        /// <summary>
        /// Sets the outline properties for this tool.
        /// </summary>
        public void XSetOutlineProperties(double i_edgeAngle, double i_lineWidth, SColor i_lineColor, double i_transparency)
        {
            EResult ereturn = SetOutlineProperties(i_edgeAngle, i_lineWidth, i_lineColor, i_transparency);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Replaces the tool's material for rendering. i_overrideFactor is passed on unchanged to
        /// the native side.
        /// </summary>
        public void XSetOverrideMaterial(SMaterial i_material, double i_overrideFactor)
        {
            EResult ereturn = SetOverrideMaterial(i_material, i_overrideFactor);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Determines the tool part which is rendered.
        /// </summary>
        public void XSetToolPart(EToolPart i_toolPart)
        {
            EResult ereturn = SetToolPart(i_toolPart);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Determines the tool part which is rendered.
        /// </summary>
        public EResult SetToolPart(EToolPart i_toolPart) => (EResult)Module1.bsCore_ToolRenderDescriptionSetToolPart(Handle, (BSCORE_ToolPart)i_toolPart);

        /// <summary>
        /// Determines how transparent the rendered tool geometry is.
        /// A value of 1.0 means that the tool has no transparency.
        /// </summary>
        public void XSetTransparency(double i_trans)
        {
            EResult ereturn = SetTransparency(i_trans);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// Determines how transparent the rendered tool geometry is.
        /// A value of 1.0 means that the tool has no transparency.
        /// </summary>
        public EResult SetTransparency(double i_trans) => (EResult)Module1.bsCore_ToolRenderDescriptionSetTransparency(Handle, i_trans);

        #endregion
    }

}
