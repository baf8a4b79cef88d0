/*
 * Configures a wire tool description handle: per-model accuracy, face angle, face id and material,
 * three cutter radii, and four shank solid descriptions. WireTool.XCreate builds a tool from such
 * a description. Setters call the native kernel with this object's Handle first and return its
 * EResult. The X-prefixed wrappers throw a SimNCException carrying a BSInfo of that code on any
 * non-SUCCESS result. Enum models are cast to the kernel's model type, and object arguments are
 * passed as their Handle values.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    public partial class WireToolDescription : ToolDescription
    {
        /// <summary>
        /// Identifies this handle as a wire tool description rather than another ToolDescription
        /// kind.
        /// </summary>
        public override EHandleType HandleType
        {
            get { return EHandleType.WIRE_TOOL_DESCRIPTION; }
        }

        /// <summary>
        /// Applies one material to all three models in the order COLLISION, RENDER,
        /// MATERIAL_REMOVAL, stopping at the first failure. If RENDER fails, for example, COLLISION
        /// already holds the new material, MATERIAL_REMOVAL keeps its old one, and RENDER's error
        /// code is returned.
        /// </summary>
        public EResult SetMaterial(SMaterial i_material)
        {
            EResult result = SetMaterial(EModel.COLLISION, i_material);
            if (result != EResult.SUCCESS)
            {
                // Returning here skips the remaining models, so a partial update is left in place.
                return result;
            }
            result = SetMaterial(EModel.RENDER, i_material);
            if (result != EResult.SUCCESS)
            {
                return result;
            }
            result = SetMaterial(EModel.MATERIAL_REMOVAL, i_material);
            // The last call's code is returned directly, so SUCCESS here means all three models
            // were set.
            return result;
        }

        /// <summary>
        /// Copies the description through Clone and returns the copy only on SUCCESS. The null
        /// local is never handed out after a failure.
        /// </summary>
        public WireToolDescription XClone()
        {
            EResult result;
            WireToolDescription o_wireToolDescription = null;
            result = Clone(out o_wireToolDescription);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_wireToolDescription;
        }

        /// <summary>
        /// A parameterless static factory; its result is typically configured with the setters
        /// below and then passed to WireTool.XCreate.
        /// </summary>
        public static WireToolDescription XCreate()
        {
            EResult result;
            WireToolDescription o_wireToolDescription = null;
            result = Create(out o_wireToolDescription);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_wireToolDescription;
        }

        public double XGetAccuracy(EModel i_model)
        {
            EResult result;
            double o_accuracy;
            result = GetAccuracy(i_model, out o_accuracy);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_accuracy;
        }

        /// <summary>
        /// Outputs the three radii in material removal, collision, render order, which mirrors
        /// SetCutter's arguments.
        /// </summary>
        public void XGetCutter(out double o_radiusMaterialRemoval, out double o_radiusCollision, out double o_radiusRender)
        {
            var result = GetCutter(out o_radiusMaterialRemoval, out o_radiusCollision, out o_radiusRender);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public double XGetFaceAngle(EModel i_model)
        {
            EResult result;
            double o_faceAngle;
            result = GetFaceAngle(i_model, out o_faceAngle);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_faceAngle;
        }

        /// <summary>
        /// Returns the face id stored for one model. It pairs with XSetFaceId, which writes the
        /// same per-model value.
        /// </summary>
        public uint XGetFaceId(EModel i_model)
        {
            EResult result;
            uint o_faceId;
            result = GetFaceId(i_model, out o_faceId);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_faceId;
        }

        /// <summary>
        /// Returns the material that GetMaterial writes for one model. Because it is an out
        /// argument, the freshly constructed SMaterial is overwritten by that call.
        /// </summary>
        public SMaterial XGetMaterial(EModel i_model)
        {
            EResult result;
            SMaterial o_material = new SMaterial();
            result = GetMaterial(i_model, out o_material);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
            return o_material;
        }

        /// <summary>
        /// The four outputs come in the order collision0, render0, collision1, render1, which is
        /// the argument order SetShank expects.
        /// </summary>
        public void XGetShank(out SolidDescription o_collisionDescription0, out SolidDescription o_renderDescription0, out SolidDescription o_collisionDescription1, out SolidDescription o_renderDescription1)
        {
            var result = GetShank(out o_collisionDescription0, out o_renderDescription0, out o_collisionDescription1, out o_renderDescription1);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public void XSetAccuracy(EModel i_model, double i_accuracy)
        {
            var result = SetAccuracy(i_model, i_accuracy);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Sets accuracy for one model only. Each model keeps its own value, read back with
        /// XGetAccuracy(EModel).
        /// </summary>
        public EResult SetAccuracy(EModel i_model, double i_accuracy)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                result = (EResult)Module1.bsCore_WireToolDescriptionSetAccuracy(Handle, (BSCORE_Model)i_model, i_accuracy);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        public void XSetCutter(double i_radiusMaterialRemoval, double i_radiusCollision, double i_radiusRender)
        {
            var result = SetCutter(i_radiusMaterialRemoval, i_radiusCollision, i_radiusRender);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Takes no EModel: one call supplies a radius for each of the three models at once.
        /// </summary>
        public EResult SetCutter(double i_radiusMaterialRemoval, double i_radiusCollision, double i_radiusRender)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                result = (EResult)Module1.bsCore_WireToolDescriptionSetCutter(Handle, i_radiusMaterialRemoval, i_radiusCollision, i_radiusRender);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        public void XSetFaceAngle(EModel i_model, double i_faceAngle)
        {
            var result = SetFaceAngle(i_model, i_faceAngle);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Sets the face angle for one model, cast to the kernel's model type. The value is passed
        /// on as is, with no range check here.
        /// </summary>
        public EResult SetFaceAngle(EModel i_model, double i_faceAngle)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                result = (EResult)Module1.bsCore_WireToolDescriptionSetFaceAngle(Handle, (BSCORE_Model)i_model, i_faceAngle);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        public void XSetFaceId(EModel i_model, uint i_faceId)
        {
            var result = SetFaceId(i_model, i_faceId);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public EResult SetFaceId(EModel i_model, uint i_faceId)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                result = (EResult)Module1.bsCore_WireToolDescriptionSetFaceId(Handle, (BSCORE_Model)i_model, i_faceId);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Resolves to the two-argument SetMaterial overload, so only the given model changes. The
        /// one-argument overload above sets all three models.
        /// </summary>
        public void XSetMaterial(EModel i_model, SMaterial i_material)
        {
            var result = SetMaterial(i_model, i_material);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public void XSetShank(SolidDescription i_collisionDescription0, SolidDescription i_renderDescription0, SolidDescription i_collisionDescription1, SolidDescription i_renderDescription1)
        {
            var result = SetShank(i_collisionDescription0, i_renderDescription0, i_collisionDescription1, i_renderDescription1);
            if (result != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Passes two pairs of solid descriptions, collision0 and render0 followed by collision1
        /// and render1, as handles to the kernel in that order.
        /// </summary>
        public EResult SetShank(SolidDescription i_collisionDescription0, SolidDescription i_renderDescription0, SolidDescription i_collisionDescription1, SolidDescription i_renderDescription1)
        {
            EResult result = EResult.SUCCESS;
            try
            {
                // All four Handle reads happen before the native call. A null argument therefore
                // throws NullReferenceException and the kernel is never called, so nothing is
                // changed.
                uint i_collisionDescription0Handle = i_collisionDescription0.Handle;
                uint i_renderDescription0Handle = i_renderDescription0.Handle;
                uint i_collisionDescription1Handle = i_collisionDescription1.Handle;
                uint i_renderDescription1Handle = i_renderDescription1.Handle;
                result = (EResult)Module1.bsCore_WireToolDescriptionSetShank(Handle, i_collisionDescription0Handle, i_renderDescription0Handle, i_collisionDescription1Handle, i_renderDescription1Handle);
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return result;
            }
            finally
            {
            }
            return result;
        }
    }
}
