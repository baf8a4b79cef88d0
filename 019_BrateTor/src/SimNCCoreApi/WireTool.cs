/*
 * Gives managed callers access to a native wire tool through its handle, in two calling styles.
 * The plain methods call the native kernel and return its EResult code unchanged. The X-prefixed
 * wrappers call those methods and throw a SimNCException, carrying a BSInfo built from the code,
 * whenever the code is not SUCCESS. A single output from the kernel becomes the wrapper's return
 * value, while several outputs stay as out parameters. Every native call shown passes this
 * object's Handle first, then enum arguments cast to the kernel's types, and for object arguments
 * their own Handle values.
 */
using BrateTor.SimNCApiBasics;
using System;

namespace BrateTor.SimNCCoreApi
{
    public partial class WireTool : Tool
    {
        /// <summary>
        /// Tags this handle as a wire tool, so it can be told apart from other handle kinds sharing
        /// the Tool base.
        /// </summary>
        public override EHandleType HandleType
        {
            get { return EHandleType.WIRE_TOOL; }
        }

        /// <summary>
        /// Calls AddFaceMeshSubset and hands back the uint it writes to its out index. On any
        /// non-SUCCESS code the exception is thrown instead, so callers never receive an index from
        /// a failed add.
        /// </summary>
        public uint XAddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            EResult result;
            uint o_index;
            result = AddFaceMeshSubset(i_toolPart, i_model, i_writeToFaceMeshDescription, out o_index);
            if (result != EResult.SUCCESS)
            {
                // The same throw pattern runs through every X wrapper below: the EResult is
                // wrapped in a BSInfo, so the caller can still read the kernel's failure code from
                // the exception.
                throw new SimNCException(new BSInfo(result));
            }
            return o_index;
        }

        /// <summary>
        /// Both corners come straight from CalcBoundingBox for the chosen tool part and model.
        /// Nothing is checked or reordered here, so the min/max meaning is whatever the kernel
        /// reports.
        /// </summary>
        public void XCalcBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            var result = CalcBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// The minimum and maximum distance bounds go through unchanged. The wrapper only adds the
        /// throw on failure and does not validate that min is below max.
        /// </summary>
        public void XCalcDistance(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            var result = CalcDistance(i_toolPart, i_model, i_point, i_minimumDistance, i_maximumDistance, out o_distance, out o_pointOnObject);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public double XCalcVolume(EToolPart i_toolPart, EModel i_model)
        {
            EResult result;
            double o_volume;
            result = CalcVolume(i_toolPart, i_model, out o_volume);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_volume;
        }

        /// <summary>
        /// Returns the instance that Clone writes to its out parameter. The local starts at null,
        /// but it is only returned after a SUCCESS code.
        /// </summary>
        public WireTool XClone()
        {
            EResult result;
            WireTool o_wireTool = null;
            result = Clone(out o_wireTool);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_wireTool;
        }

        /// <summary>
        /// A static factory: the new tool is built from a WireToolDescription, so that description
        /// must be configured before this call. A failing Create throws rather than returning the
        /// null local.
        /// </summary>
        public static WireTool XCreate(WireToolDescription i_wireToolDescription)
        {
            EResult result;
            WireTool o_wireTool = null;
            result = Create(i_wireToolDescription, out o_wireTool);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_wireTool;
        }

        public double XGetAccuracy(EToolPart i_toolPart, EModel i_model)
        {
            EResult result;
            double o_accuracy;
            result = GetAccuracy(i_toolPart, i_model, out o_accuracy);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_accuracy;
        }

        public void XGetBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            var result = GetBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public void XGetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            var result = GetBoundingBoxOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, out o_minPt, out o_maxPt);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Returns the subset count for one tool part and model. Together with
        /// XGetNumberOfFacesInFaceMeshSubset and XGetBoundingBoxOfFacesInFaceMeshSubset, it lets a
        /// caller walk subsets by their uint index.
        /// </summary>
        public uint XGetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
        {
            EResult result;
            uint o_numberOfFaceMeshSubsets;
            result = GetNumberOfFaceMeshSubsets(i_toolPart, i_model, out o_numberOfFaceMeshSubsets);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_numberOfFaceMeshSubsets;
        }

        public uint XGetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
        {
            EResult result;
            uint o_numberOfFaces;
            result = GetNumberOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, out o_numberOfFaces);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_numberOfFaces;
        }

        /// <summary>
        /// Reads two points and two axes in the order pos0, axis0, axis1, pos1. XSetPos and
        /// XWriteToFaceMeshWithPos take the same order, so values read here can be passed back
        /// without reshuffling.
        /// </summary>
        public void XGetPos(out SPoint3 o_pos0, out SVector3 o_axis0, out SVector3 o_axis1, out SPoint3 o_pos1)
        {
            var result = GetPos(out o_pos0, out o_axis0, out o_axis1, out o_pos1);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public double XGetVolume(EToolPart i_toolPart, EModel i_model)
        {
            EResult result;
            double o_volume;
            result = GetVolume(i_toolPart, i_model, out o_volume);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_volume;
        }

        /// <summary>
        /// Casts one ray from i_rayStart along i_rayDirection against the chosen part and model.
        /// The FaceMesh is passed through, and the single double the kernel produces is returned.
        /// </summary>
        public double XRayIntersection(EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh)
        {
            EResult result;
            double o_intersection;
            result = RayIntersection(i_toolPart, i_model, i_rayStart, i_rayDirection, i_faceMesh, out o_intersection);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_intersection;
        }

        /// <summary>
        /// Grid variant of the ray query: a shared start and direction plus two grid directions and
        /// point counts along X and Y. The array the kernel fills is returned as is, and the local
        /// is null only until RayIntersectionGrid assigns it.
        /// </summary>
        public double[] XRayIntersectionGrid(EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY)
        {
            EResult result;
            double[] o_intersections = null;
            result = RayIntersectionGrid(i_toolPart, i_model, i_raysStart, i_raysDirection, i_directionX, i_directionY, i_pointsX, i_pointsY, out o_intersections);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_intersections;
        }

        public void XRemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
        {
            var result = RemoveAllFaceMeshSubsets(i_toolPart, i_model);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Returns the kernel's code rather than throwing. Use XRemoveAllFaceMeshSubsets when
        /// failure should raise an exception.
        /// </summary>
        public EResult RemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                // Enum values are cast to their kernel counterparts field by field.
                result = (EResult)Module1.bsCore_WireToolRemoveAllFaceMeshSubsets(Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        public void XRemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
        {
            var result = RemoveFaceMeshSubset(i_toolPart, i_model, i_index);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Removes one subset by its uint index for the given part and model. A bad index surfaces
        /// only as a non-SUCCESS code, because no range check is done on the managed side.
        /// </summary>
        public EResult RemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                result = (EResult)Module1.bsCore_WireToolRemoveFaceMeshSubset(Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_index);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Marked Obsolete, so the compiler warns at every call site. It still forwards to Render
        /// and throws on failure.
        /// </summary>
        [Obsolete]
        public void XRender(ToolRenderDescription i_toolRenderDescription)
        {
            var result = Render(i_toolRenderDescription);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        [Obsolete]
        public EResult Render(ToolRenderDescription i_toolRenderDescription)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                // The description's Handle is read before the native call. A null description
                // therefore raises NullReferenceException here, even from this code-returning
                // method, instead of producing an EResult.
                uint i_toolRenderDescriptionHandle = i_toolRenderDescription.Handle;
                result = (EResult)Module1.bsCore_WireToolRender(Handle, i_toolRenderDescriptionHandle);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        public void XResetCutter(double i_radiusMaterialRemoval, double i_radiusCollision, double i_radiusRender)
        {
            var result = ResetCutter(i_radiusMaterialRemoval, i_radiusCollision, i_radiusRender);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Takes three radii in the order material removal, collision, render. This matches
        /// SetCutter and GetCutter on WireToolDescription, which keeps one radius per model kind.
        /// </summary>
        public EResult ResetCutter(double i_radiusMaterialRemoval, double i_radiusCollision, double i_radiusRender)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                result = (EResult)Module1.bsCore_WireToolResetCutter(Handle, i_radiusMaterialRemoval, i_radiusCollision, i_radiusRender);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        public void XSetPos(SPoint3 i_pos0, SVector3 i_axis0, SVector3 i_axis1, SPoint3 i_pos1)
        {
            var result = SetPos(i_pos0, i_axis0, i_axis1, i_pos1);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// A write-only property: assigning it runs XSetPosByMotion, so a failed assignment throws
        /// SimNCException. No getter exists to read the value back.
        /// </summary>
        public WireMotionContainer PosByMotion { set { XSetPosByMotion(value); } }

        public void XSetPosByMotion(WireMotionContainer i_wireMotionContainer)
        {
            var result = SetPosByMotion(i_wireMotionContainer);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public EResult SetPosByMotion(WireMotionContainer i_wireMotionContainer)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                // As in Render, a null container fails on this Handle read before the kernel is
                // reached.
                uint i_wireMotionContainerHandle = i_wireMotionContainer.Handle;
                result = (EResult)Module1.bsCore_WireToolSetPosByMotion(Handle, i_wireMotionContainerHandle);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Writes the tool into a FaceMesh limited by i_ptMin and i_ptMax.
        /// XWriteToFaceMeshWithDescr replaces the limits with a description, and
        /// XWriteToFaceMeshWithPos also supplies an explicit position.
        /// </summary>
        public void XWriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            var result = WriteToFaceMesh(i_toolPart, i_model, i_faceMesh, i_ptMin, i_ptMax);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public void XWriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            var result = WriteToFaceMeshWithDescr(i_toolPart, i_model, i_faceMesh, i_writeToFaceMeshDescription);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Takes the position in the same pos0, axis0, axis1, pos1 order as XSetPos. This lets the
        /// tool be written at a given placement without a separate SetPos call.
        /// </summary>
        public void XWriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, SPoint3 i_point0, SVector3 i_axis0, SVector3 i_axis1, SPoint3 i_point1, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            var result = WriteToFaceMeshWithPos(i_toolPart, i_model, i_point0, i_axis0, i_axis1, i_point1, i_faceMesh, i_ptMin, i_ptMax);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }
    }
}
