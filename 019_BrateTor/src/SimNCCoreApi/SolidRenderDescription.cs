/*
 * Gives the solid render description a throwing API over its status-code calls. Most X methods
 * forward to an EResult-returning method and throw a SimNCException built from the code on
 * anything but SUCCESS, and the plain properties route through those X methods. Several setters
 * are redeclared with new. These call a Module1 entry point with this.Handle, cast the enum
 * argument to its BS or BSCORE counterpart, and return the code unchanged. OverrideMaterial is the
 * one property that calls the status methods directly and fixes the override factor.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    public partial class SolidRenderDescription : BaseRenderDescription
    {
        /// <summary>
        /// Reports SOLID_RENDER_DESCRIPTION so code holding a BaseRenderDescription can tell this
        /// kind apart.
        /// </summary>
        public override EHandleType HandleType
        {
            get
            {
                return EHandleType.SOLID_RENDER_DESCRIPTION;
            }
        }
        /// <summary>
        /// Returns the object Clone reports; a failed Clone throws, so the null default is never
        /// returned.
        /// </summary>
        public SolidRenderDescription
        XClone()
        {
            EResult RetVal;
            SolidRenderDescription o_clone = default(SolidRenderDescription);
            RetVal = this.Clone(out o_clone);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_clone;
        }
        /// <summary>
        /// The material that replaces the solids' own materials when they are drawn with this
        /// description (override factor 1). Throws on any non-success result.
        /// </summary>
        public SMaterial OverrideMaterial
        {
            // The override factor is read and discarded. Use XGetOverrideMaterial when the factor
            // matters, for example after XSetOverrideMaterial with 0.5, where this getter gives
            // only the material.
            get
            {
                EResult RetVal = this.GetOverrideMaterial(out SMaterial o_material, out double o_overrideFactor);
                if (RetVal != EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(RetVal));
                return o_material;
            }
            set
            {
                // Always sends 1.0 as the factor, so assigning this property replaces any factor
                // set earlier through XSetOverrideMaterial.
                EResult RetVal = this.SetOverrideMaterial(value, 1.0);
                if (RetVal != EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(RetVal));
            }
        }
        /// <summary>
        /// Static factory taking no settings. Every rendering property keeps whatever Create sets
        /// until assigned.
        /// </summary>
        public static SolidRenderDescription
        XCreate()
        {
            EResult RetVal;
            SolidRenderDescription o_handle = default(SolidRenderDescription);
            RetVal = SolidRenderDescription.Create(out o_handle);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_handle;
        }
        /// <summary>
        /// Get and set both go through the X methods, so a failing call throws from the property
        /// accessor.
        /// </summary>
        public EClippingMode
        ClippingMode
        {
            get
            {
                return XGetClippingMode();
            }
            set
            {
                XSetClippingMode(value);
            }
        }
        public EClippingMode
        XGetClippingMode()
        {
            EResult RetVal;
            EClippingMode o_status = default(EClippingMode);
            RetVal = this.GetClippingMode(out o_status);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_status;
        }
        /// <summary>
        /// The getter returns the array GetClippingPlaneColors produces, and the setter passes the
        /// given array to SetClippingPlaneColors without copying it here.
        /// </summary>
        public SColor[]
        ClippingPlaneColors
        {
            get
            {
                return XGetClippingPlaneColors();
            }
            set
            {
                XSetClippingPlaneColors(value);
            }
        }
        public SColor[]
        XGetClippingPlaneColors()
        {
            EResult RetVal;
            SColor[] o_colorsArray = default(SColor[]);
            RetVal = this.GetClippingPlaneColors(out o_colorsArray);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_colorsArray;
        }
        /// <summary>
        /// Planes come back as two parallel out arrays, normals and distances; the method itself
        /// does not check that their lengths match.
        /// </summary>
        public void
        XGetClippingPlanes(
            out SVector3[] o_normalsArray,
            out double[] o_distancesArray)
        {
            EResult RetVal;
            RetVal = this.GetClippingPlanes(out o_normalsArray, out o_distancesArray);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// An int index read and written through the X methods; any range check happens in the
        /// called methods, not here.
        /// </summary>
        public int
        FaceMeshSubset
        {
            get
            {
                return XGetFaceMeshSubset();
            }
            set
            {
                XSetFaceMeshSubset(value);
            }
        }
        public int
        XGetFaceMeshSubset()
        {
            EResult RetVal;
            int o_meshIndex = default(int);
            RetVal = this.GetFaceMeshSubset(out o_meshIndex);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_meshIndex;
        }
        /// <summary>
        /// Both accessors route through XGetModel and XSetModel, so the setter reaches the
        /// redeclared SetModel below.
        /// </summary>
        public EModel
        Model
        {
            get
            {
                return XGetModel();
            }
            set
            {
                XSetModel(value);
            }
        }
        public EModel
        XGetModel()
        {
            EResult RetVal;
            EModel o_viewModel = default(EModel);
            RetVal = this.GetModel(out o_viewModel);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_viewModel;
        }
        /// <summary>
        /// The setter goes through XSetModelState and therefore the redeclared SetModelState, which
        /// casts to BSCORE_ModelState.
        /// </summary>
        public EModelState
        ModelState
        {
            get
            {
                return XGetModelState();
            }
            set
            {
                XSetModelState(value);
            }
        }
        public EModelState
        XGetModelState()
        {
            EResult RetVal;
            EModelState o_modelState = default(EModelState);
            RetVal = this.GetModelState(out o_modelState);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_modelState;
        }
        /// <summary>
        /// Assigning this reaches SetOutline, which passes the mode to Module1 as a BS_OutlineMode.
        /// </summary>
        public EOutlineMode
        Outline
        {
            get
            {
                return XGetOutline();
            }
            set
            {
                XSetOutline(value);
            }
        }
        public EOutlineMode
        XGetOutline()
        {
            EResult RetVal;
            EOutlineMode o_drawOutline = default(EOutlineMode);
            RetVal = this.GetOutline(out o_drawOutline);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_drawOutline;
        }
        /// <summary>
        /// Reads edge angle, line width, line color and transparency in one call; there is no
        /// matching property.
        /// </summary>
        public void
        XGetOutlineProperties(
            out double o_edgeAngle,
            out double o_lineWidth,
            out SColor o_lineColor,
            out double o_transparency)
        {
            EResult RetVal;
            RetVal = this.GetOutlineProperties(out o_edgeAngle, out o_lineWidth, out o_lineColor, out o_transparency);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Returns both the material and the factor, unlike the OverrideMaterial getter.
        /// </summary>
        public void
        XGetOverrideMaterial(
            out SMaterial o_material,
            out double o_overrideFactor)
        {
            EResult RetVal;
            RetVal = this.GetOverrideMaterial(out o_material, out o_overrideFactor);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Both accessors go through XGetTransparency and XSetTransparency, so any failure throws
        /// from the property.
        /// </summary>
        public double
        Transparency
        {
            get
            {
                return XGetTransparency();
            }
            set
            {
                XSetTransparency(value);
            }
        }
        public double
        XGetTransparency()
        {
            EResult RetVal;
            double o_trans = default(double);
            RetVal = this.GetTransparency(out o_trans);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_trans;
        }
        /// <summary>
        /// Throws on any code the redeclared SetClippingMode returns other than SUCCESS, including
        /// codes with the ERROR_TBB_NOT_UP_TO_DATE bits set.
        /// </summary>
        public void
        XSetClippingMode(
            EClippingMode i_clippingMode)
        {
            EResult RetVal;
            RetVal = this.SetClippingMode(i_clippingMode);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Redeclared with new, so this version runs only when the call is made through a
        /// SolidRenderDescription reference; calls through a BaseRenderDescription reference reach
        /// the base method.
        /// </summary>
        public new EResult
        SetClippingMode(
            EClippingMode i_clippingMode)
        {
            EResult RetVal = EResult.SUCCESS;
            EResult ret_val;
            try
            {
                // The enum cast maps by underlying number, so each EClippingMode member becomes
                // the BS_ClippingMode member with the same value.
                RetVal = (EResult)Module1.bsCore_SolidRenderDescriptionSetClippingMode(this.Handle, (BS_ClippingMode)i_clippingMode);
                // Both paths return the same RetVal, so callers receive the code as is, with or
                // without the ERROR_TBB_NOT_UP_TO_DATE bits set.
                if ((RetVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
                    return RetVal;
            }
            finally
            {
            }
            ret_val = RetVal;
            return ret_val;
        }
        public void
        XSetClippingPlaneColors(
            SColor[] i_colorsArray)
        {
            EResult RetVal;
            RetVal = this.SetClippingPlaneColors(i_colorsArray);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Normals and distances are passed as two separate arrays and forwarded together to
        /// SetClippingPlanes in one call.
        /// </summary>
        public void
        XSetClippingPlanes(
            SVector3[] i_normalsArray,
            double[] i_distancesArray)
        {
            EResult RetVal;
            RetVal = this.SetClippingPlanes(i_normalsArray, i_distancesArray);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        public void
        XSetFaceMeshSubset(
            int i_index)
        {
            EResult RetVal;
            RetVal = this.SetFaceMeshSubset(i_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// The int index goes to Module1 uncast; any validity check lies in that call.
        /// </summary>
        public new EResult
        SetFaceMeshSubset(
            int i_index)
        {
            EResult RetVal = EResult.SUCCESS;
            EResult ret_val;
            try
            {
                RetVal = (EResult)Module1.bsCore_SolidRenderDescriptionSetFaceMeshSubset(this.Handle, i_index);
                if ((RetVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
                    return RetVal;
            }
            finally
            {
            }
            ret_val = RetVal;
            return ret_val;
        }
        public void
        XSetModel(
            EModel i_model)
        {
            EResult RetVal;
            RetVal = this.SetModel(i_model);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Casts the EModel value numerically to BSCORE_Model before the Module1 call.
        /// </summary>
        public new EResult
        SetModel(
            EModel i_model)
        {
            EResult RetVal = EResult.SUCCESS;
            EResult ret_val;
            try
            {
                RetVal = (EResult)Module1.bsCore_SolidRenderDescriptionSetModel(this.Handle, (BSCORE_Model)i_model);
                if ((RetVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
                    return RetVal;
            }
            finally
            {
            }
            ret_val = RetVal;
            return ret_val;
        }
        public void
        XSetModelState(
            EModelState i_modelState)
        {
            EResult RetVal;
            RetVal = this.SetModelState(i_modelState);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Same shape as SetModel: it casts to BSCORE_ModelState and returns the code whether or
        /// not the ERROR_TBB_NOT_UP_TO_DATE bits are set.
        /// </summary>
        public new EResult
        SetModelState(
            EModelState i_modelState)
        {
            EResult RetVal = EResult.SUCCESS;
            EResult ret_val;
            try
            {
                RetVal = (EResult)Module1.bsCore_SolidRenderDescriptionSetModelState(this.Handle, (BSCORE_ModelState)i_modelState);
                if ((RetVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
                    return RetVal;
            }
            finally
            {
            }
            ret_val = RetVal;
            return ret_val;
        }
        public void
        XSetOutline(
            EOutlineMode i_mode)
        {
            EResult RetVal;
            RetVal = this.SetOutline(i_mode);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Casts the mode numerically to BS_OutlineMode and returns the Module1 code unchanged.
        /// </summary>
        public new EResult
        SetOutline(
            EOutlineMode i_mode)
        {
            EResult RetVal = EResult.SUCCESS;
            EResult ret_val;
            try
            {
                RetVal = (EResult)Module1.bsCore_SolidRenderDescriptionSetOutline(this.Handle, (BS_OutlineMode)i_mode);
                if ((RetVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
                    return RetVal;
            }
            finally
            {
            }
            ret_val = RetVal;
            return ret_val;
        }
        /// <summary>
        /// Sets all four outline values in a single call, in the same order XGetOutlineProperties
        /// returns them.
        /// </summary>
        public void
        XSetOutlineProperties(
            double i_edgeAngle,
            double i_lineWidth,
            SColor i_lineColor,
            double i_transparency)
        {
            EResult RetVal;
            RetVal = this.SetOutlineProperties(i_edgeAngle, i_lineWidth, i_lineColor, i_transparency);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Unlike the OverrideMaterial setter, this passes the caller's factor through unchanged.
        /// </summary>
        public void
        XSetOverrideMaterial(
            SMaterial i_material,
            double i_overrideFactor)
        {
            EResult RetVal;
            RetVal = this.SetOverrideMaterial(i_material, i_overrideFactor);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        public void
        XSetTransparency(
            double i_trans)
        {
            EResult RetVal;
            RetVal = this.SetTransparency(i_trans);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Passes the double straight to Module1 with no range check here, and returns the code it
        /// gets back whatever flags it carries.
        /// </summary>
        public new EResult
        SetTransparency(
            double i_trans)
        {
            EResult RetVal = EResult.SUCCESS;
            EResult ret_val;
            try
            {
                RetVal = (EResult)Module1.bsCore_SolidRenderDescriptionSetTransparency(this.Handle, i_trans);
                if ((RetVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
                    return RetVal;
            }
            finally
            {
            }
            ret_val = RetVal;
            return ret_val;
        }
    }
}
