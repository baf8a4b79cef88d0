/*
 * Exposes the settings of a workpiece render description (clipping mode, clipping plane colours
 * and planes, face mesh subset, model state, outline, override material and transparency) as
 * accessors over native calls that report an EResult. Each setting has two layers: a method that
 * returns the EResult code, and an X-prefixed method that calls it and turns any nonzero code into
 * a SimNCException built from a BSInfo around that code. Properties sit on top of the X methods,
 * so every property read or write goes to the native object and throws on failure instead of
 * returning a code. This class holds no fields, so nothing is cached between calls.
 */
using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    public partial class WorkpieceRenderDescription : BaseRenderDescription
    {
        public override EHandleType HandleType { get { return EHandleType.WORKPIECE_RENDER_DESCRIPTION; } }

        /// <summary>
        /// Copies this description through Clone. On any nonzero code it throws, so a failed Clone
        /// never hands the caller the null that ret starts as.
        /// </summary>
        public WorkpieceRenderDescription
        XClone()
        {
            EResult result;

            WorkpieceRenderDescription ret = null;

            result = Clone(out ret);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return ret;
        }

        /// <summary>
        /// Builds a new description through the static Create and returns whatever Create put in
        /// the out argument. Any nonzero code is thrown instead.
        /// </summary>
        public static WorkpieceRenderDescription
        XCreate()
        {
            EResult result;

            WorkpieceRenderDescription ret = null;

            result = Create(out ret);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return ret;
        }

        /// <summary>
        /// Both accessors go to the native object each time. A failed read or write surfaces as a
        /// SimNCException from the getter or setter itself.
        /// </summary>
        public EClippingMode ClippingMode { get { return XGetClippingMode(); } set { XSetClippingMode(value); } }

        public EClippingMode
        XGetClippingMode()
        {
            EResult result;

            // The out argument of GetClippingMode replaces this starting value. On failure the
            // method throws before returning, so DISABLED is never reported as the result of a
            // failed call.
            EClippingMode ret = EClippingMode.DISABLED;

            result = GetClippingMode(out ret);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return ret;
        }

        /// <summary>
        /// The getter returns the array that GetClippingPlaneColors produced. The setter hands the
        /// caller's array to XSetClippingPlaneColors as given.
        /// </summary>
        public SColor[] ClippingPlaneColors { get { return XGetClippingPlaneColors(); } set { XSetClippingPlaneColors(value); } }

        public SColor[]
        XGetClippingPlaneColors()
        {
            EResult result;

            SColor[] o_colorsArray = null;

            result = GetClippingPlaneColors(out o_colorsArray);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return o_colorsArray;
        }

        /// <summary>
        /// Normals and distances come back as two out arrays, which a single property getter cannot
        /// return, so this pair has no property. Any nonzero code from GetClippingPlanes is thrown.
        /// </summary>
        public void
        XGetClippingPlanes(
            out SVector3[] o_normalsArray, out double[] o_distancesArray)
        {
            EResult result = GetClippingPlanes(out o_normalsArray, out o_distancesArray);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// The index is forwarded as a plain Int32 with no range check in this layer. An index the
        /// native call rejects shows up only as the exception thrown by XSetFaceMeshSubset.
        /// </summary>
        public Int32 FaceMeshSubset { get { return XGetFaceMeshSubset(); } set { XSetFaceMeshSubset(value); } }

        public Int32
        XGetFaceMeshSubset()
        {
            EResult result;

            // No initializer is needed because GetFaceMeshSubset must assign its out argument
            // before returning.
            Int32 o_index;

            result = GetFaceMeshSubset(out o_index);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return o_index;
        }

        public EModelState ModelState { get { return XGetModelState(); } set { XSetModelState(value); } }

        public EModelState
        XGetModelState()
        {
            EResult result;

            EModelState ret = EModelState.DEFAULT;

            result = GetModelState(out ret);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return ret;
        }

        public EOutlineMode Outline { get { return XGetOutline(); } set { XSetOutline(value); } }

        public EOutlineMode
        XGetOutline()
        {
            EResult result;

            EOutlineMode ret = EOutlineMode.DISABLED;

            result = GetOutline(out ret);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return ret;
        }

        /// <summary>
        /// Edge angle, line width, line colour and transparency all come from one
        /// GetOutlineProperties call. A nonzero code throws.
        /// </summary>
        public void
        XGetOutlineProperties(
            out double o_edgeAngle, out double o_lineWidth, out SColor o_lineColor, out double o_transparency)
        {
            EResult result = GetOutlineProperties(out o_edgeAngle, out o_lineWidth, out o_lineColor, out o_transparency);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// The material and its override factor come from one GetOverrideMaterial call. A nonzero
        /// code throws.
        /// </summary>
        public void
        XGetOverrideMaterial(
            out SMaterial o_material, out double o_overrideFactor)
        {
            EResult result = GetOverrideMaterial(out o_material, out o_overrideFactor);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Reads and writes go through XGetTransparency and XSetTransparency, so the value is never
        /// held locally.
        /// </summary>
        public double Transparency { get { return XGetTransparency(); } set { XSetTransparency(value); } }

        public double
        XGetTransparency()
        {
            EResult result;

            double ret;

            result = GetTransparency(out ret);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return ret;
        }

        public void
        XSetClippingMode(
            EClippingMode i_clippingMode)
        {
            EResult result = SetClippingMode(i_clippingMode);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Reports failure only through the returned code. XSetClippingMode is the form that
        /// throws.
        /// </summary>
        public EResult
        SetClippingMode(
            EClippingMode i_clippingMode)
        {
            // The native call always replaces this starting value, so what is returned is always
            // the native code.
            EResult result = EResult.SUCCESS;

            try
            {
                // The unchecked cast reinterprets the managed enum's number as a BS_ClippingMode
                // with no range check. The managed and native enums must therefore use the same
                // numbering for the mode to arrive intact.
                result = (EResult)Module1.bsCore_WorkpieceRenderDescriptionSetClippingMode(
                    Handle,
                    unchecked((BS_ClippingMode)i_clippingMode));

                // This is a bitwise test. Any code that has the ERROR_TBB_NOT_UP_TO_DATE bit set,
                // alone or combined with other bits, is returned at once and unchanged. Every
                // other code reaches the final return, so the caller gets the native code either
                // way.
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        public void
        XSetClippingPlaneColors(
            SColor[] i_colorsArray)
        {
            EResult result = SetClippingPlaneColors(i_colorsArray);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public void
        XSetClippingPlanes(
            SVector3[] i_normalsArray, double[] i_distancesArray)
        {
            EResult result = SetClippingPlanes(i_normalsArray, i_distancesArray);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public void
        XSetFaceMeshSubset(
            Int32 i_index)
        {
            EResult result = SetFaceMeshSubset(i_index);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public EResult
        SetFaceMeshSubset(
            Int32 i_index)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                // The index crosses without a cast, so negative values are not filtered before the
                // native call.
                result = (EResult)Module1.bsCore_WorkpieceRenderDescriptionSetFaceMeshSubset(
                    Handle,
                    i_index);

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        public void
        XSetModelState(
            EModelState i_modelState)
        {
            EResult result = SetModelState(i_modelState);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public EResult
        SetModelState(
            EModelState i_modelState)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                // The mode is reinterpreted numerically as BSCORE_ModelState, in the same way the
                // clipping mode is mapped.
                result = (EResult)Module1.bsCore_WorkpieceRenderDescriptionSetModelState(
                    Handle,
                    unchecked((BSCORE_ModelState)i_modelState));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        public void
        XSetOutline(
            EOutlineMode i_mode)
        {
            EResult result = SetOutline(i_mode);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public EResult
        SetOutline(
            EOutlineMode i_mode)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                // The outline mode is reinterpreted numerically as BS_OutlineMode, with no range
                // check.
                result = (EResult)Module1.bsCore_WorkpieceRenderDescriptionSetOutline(
                    Handle,
                    unchecked((BS_OutlineMode)i_mode));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// All four outline values are set in one SetOutlineProperties call, and none is validated
        /// in managed code.
        /// </summary>
        public void
        XSetOutlineProperties(
            double i_edgeAngle, double i_lineWidth, SColor i_lineColor, double i_transparency)
        {
            EResult result = SetOutlineProperties(i_edgeAngle, i_lineWidth, i_lineColor, i_transparency);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// The material and factor go to SetOverrideMaterial together. A nonzero code throws.
        /// </summary>
        public void
        XSetOverrideMaterial(
            SMaterial i_material, double i_overrideFactor)
        {
            EResult result = SetOverrideMaterial(i_material, i_overrideFactor);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public void
        XSetTransparency(
            double i_trans)
        {
            EResult result = SetTransparency(i_trans);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public EResult
        SetTransparency(
            double i_trans)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                // i_trans is passed as a double with no clamping, and the native code returned is
                // the method's result.
                result = (EResult)Module1.bsCore_WorkpieceRenderDescriptionSetTransparency(
                    Handle,
                    i_trans);

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }
    }
}
