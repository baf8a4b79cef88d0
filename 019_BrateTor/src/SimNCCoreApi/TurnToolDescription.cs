using BrateTor.SimNCApiBasics;
namespace BrateTor.SimNCCoreApi
{
//-------------------------------------------------------------------
public partial class TurnToolDescription : ToolDescription
{
   public override EHandleType HandleType => EHandleType.TURN_TOOL_DESCRIPTION;

   //================================================================
   /// <summary>
   /// Sets the material for all models.
   /// </summary>
   /// <param name="i_material">The material</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetMaterial(SMaterial i_material)
   {
      // Applies the material to the collision, render and material-removal models in that order
      // and stops at the first failure, so a failed call can leave the earlier models already
      // changed while the later ones keep their old material.
      EResult result = SetMaterial(EModel.COLLISION, i_material);
      if (result != EResult.SUCCESS) return result;

      result = SetMaterial(EModel.RENDER, i_material);
      if (result != EResult.SUCCESS) return result;

      // The last result is returned as is, so SUCCESS here means all three models took the
      // material.
      result = SetMaterial(EModel.MATERIAL_REMOVAL, i_material);
      return result;
   }

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_clearanceAngle">The angle alpha in [0, 180[ degrees</param>
   /// <param name="i_thickness">The thickness of the cutter</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   private EResult __SetCutter(Profile i_materialRemoval, double i_clearanceAngle, double i_thickness, BaseClass i_collision, BaseClass i_render)
   {
      // Reading Handle from each argument throws NullReferenceException for a null profile before
      // any engine call is made, so nothing is changed on the tool in that case.
      uint materialRemovalHandle = i_materialRemoval.Handle;
      uint collisionHandle = i_collision.Handle;
      uint renderHandle = i_render.Handle;
      // Every Profile/SolidDescription overload of SetCutter funnels into this single engine call,
      // because the engine takes plain handles and does not distinguish the collision and render
      // kinds at this level.
      EResult result = (EResult)Module1.bsCore_TurnToolDescriptionSetCutterTaperSweep
         (Handle, materialRemovalHandle, i_clearanceAngle, i_thickness, collisionHandle, renderHandle);
      return result;
   }


   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_clearanceAngle">The angle alpha in [0, 180[ degrees</param>
   /// <param name="i_thickness">The thickness of the cutter</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, double i_clearanceAngle, double i_thickness, Profile i_collision, Profile i_render) 
      => __SetCutter(i_materialRemoval, i_clearanceAngle, i_thickness, i_collision, i_render);

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_clearanceAngle">The angle alpha in [0, 180[ degrees</param>
   /// <param name="i_thickness">The thickness of the cutter</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, double i_clearanceAngle, double i_thickness, SolidDescription i_collision, Profile i_render)
      => __SetCutter(i_materialRemoval, i_clearanceAngle, i_thickness, i_collision, i_render);

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_clearanceAngle">The angle alpha in [0, 180[ degrees</param>
   /// <param name="i_thickness">The thickness of the cutter</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, double i_clearanceAngle, double i_thickness, Profile i_collision, SolidDescription i_render)
      => __SetCutter(i_materialRemoval, i_clearanceAngle, i_thickness, i_collision, i_render);

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_clearanceAngle">The angle alpha in [0, 180[ degrees</param>
   /// <param name="i_thickness">The thickness of the cutter</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, double i_clearanceAngle, double i_thickness, SolidDescription i_collision, SolidDescription i_render)
      => __SetCutter(i_materialRemoval, i_clearanceAngle, i_thickness, i_collision, i_render);

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_sweepVector">The sweep vector</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, Profile i_collision, Profile i_render)
      => __SetCutter(i_materialRemoval, i_sweepVector, i_collision, i_render);

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_sweepVector">The sweep vector</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, SolidDescription i_collision, Profile i_render)
      => __SetCutter(i_materialRemoval, i_sweepVector, i_collision, i_render);

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_sweepVector">The sweep vector</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, Profile i_collision, SolidDescription i_render)
      => __SetCutter(i_materialRemoval, i_sweepVector, i_collision, i_render);

   //================================================================
   /// <summary>
   /// Sets a cutter profile including shank and holder
   /// </summary>
   /// <param name="i_materialRemoval">The profile describing the material
   /// removal cutter.</param>
   /// <param name="i_sweepVector">The sweep vector</param>
   /// <param name="i_collision">The collision profile</param>
   /// <param name="i_render">The render profile</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, SolidDescription i_collision, SolidDescription i_render)
      => __SetCutter(i_materialRemoval, i_sweepVector, i_collision, i_render);

   //================================================================
   public void XCalcOffset(out double o_profileOffset, out double o_sweepVectorOffset)
   {
      // Wraps CalcOffset so that the exception form reports engine failures instead of returning
      // an EResult; the out values are whatever CalcOffset wrote, and callers never see them when
      // it throws.
      EResult result = CalcOffset(out o_profileOffset, out o_sweepVectorOffset);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Clones the turn tool description
   /// </summary>
   /// <returns>The clone</returns>
   public TurnToolDescription XClone()
   {
      // Initialised to null only to satisfy definite assignment; on failure the exception is
      // thrown, so a null clone is never returned.
      TurnToolDescription clone = null;
      EResult result = Clone(out clone);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }

      return clone;
   }

   //================================================================
   /// <summary>
   /// Creates a new instance of type TurnToolDescription.
   /// </summary>
   /// <returns>The new tool description</returns>
   public static TurnToolDescription XCreate()
   {
      // The same pattern as XClone: a failed Create throws SimNCException, so callers of XCreate
      // never receive null from a failed engine call.
      TurnToolDescription td = null;
      EResult result = Create(out td);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }

      return td;
   }

   //================================================================
   /// <summary>
   /// Gets the current accuracy.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <returns>The accuracy in [m]</returns>
   public double XGetAccuracy(EModel i_model)
   {
      // The accuracy is returned in metres per the summary; an engine error code becomes a
      // SimNCException rather than a sentinel value.
      double accuracy;
      EResult result = GetAccuracy(i_model, out accuracy);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));

      return accuracy;
   }

   //================================================================
   /// <summary>
   /// Gets the current accuracy.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <returns>The accuracy in [m]</returns>
   public double XGetConvexificationAccuracy(EModel i_model)
   {
      // This reads the convexification accuracy, not the general accuracy set by XSetAccuracy,
      // even though both summaries read the same.
      double accuracy;
      EResult result = GetConvexificationAccuracy(i_model, out accuracy);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));

      return accuracy;
   }

   //================================================================
   public double XGetFaceAngle(EModel i_model)
   {
      double faceAngle;
      EResult result = GetFaceAngle(i_model, out faceAngle);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));

      return faceAngle;
   }

   //================================================================
   public uint XGetFaceId(EModel i_model)
   {
      uint faceId;
      EResult result = GetFaceId(i_model, out faceId);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));

      return faceId;
   }

   //================================================================
   /// <summary>
   /// Gets the material from the given model.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <returns>The material</returns>
   public SMaterial XGetMaterial(EModel i_model)
   {
      // The new SMaterial is overwritten by the out parameter; the initial value only matters if
      // GetMaterial leaves it untouched.
      SMaterial material = new SMaterial();
      EResult result = GetMaterial(i_model, out material);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));

      return material;
   }

   //================================================================
   /// <summary>
   /// Gets the profile offset and the sweep vector offset.
   /// </summary>
   /// <param name="o_profileOffset">The profile offset</param>
   /// <param name="o_sweepVectorOffset">The sweep vector offset</param>
   public void XGetOffset(out double o_profileOffset, out double o_sweepVectorOffset)
   {
      EResult result = GetOffset(out o_profileOffset, out o_sweepVectorOffset);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Extracts the shank models.
   /// </summary>
   /// <param name="o_collision">The shank collision model</param>
   /// <param name="o_render">The shank render model</param>
   public void XGetShank(out SolidDescription o_collision, out SolidDescription o_render)
   {
      // The out models come from GetShank; on failure the exception is thrown after GetShank has
      // assigned them, so callers must not rely on them.
      EResult result = GetShank(out o_collision, out o_render);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }

   //================================================================
   /// <summary>
   /// Extracts the tool axis and the reference point.
   /// 
   /// Elements o_axis0 and o_axis1 define the profiles orientation in space.
   /// The orthogonal base is the profile which is aligned as follows:
   /// i_axis0: local x-axis, i_axis0 x i_axis1: local y-axis
   /// 
   /// By default axis0 = (0, 0, 1), that is, the rotation axis.
   /// by default axis1 = (0, 1, 0), that is, the negative vertical axis.
   /// </summary>
   /// <param name="o_refPoint">The reference point</param>
   /// <param name="o_axis0">The first component of the tool axis</param>
   /// <param name="o_axis1">The second component of the tool axis</param>
   public void XGetTweakPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
   {
      // axis0 is the profile's local x-axis and axis0 x axis1 its local y-axis; with the default
      // axes (0,0,1) and (0,1,0) the cross product is (-1,0,0).
      EResult result = GetTweakPos(out o_refPoint, out o_axis0, out o_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }

   //================================================================
   /// <summary>
   /// Sets the accuracy.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_accuracy">The new accuracy</param>
   public void XSetAccuracy(EModel i_model, double i_accuracy)
   {
      // Each X-prefixed setter delegates to its EResult-returning twin and turns any non-SUCCESS
      // code into a SimNCException, so both styles share one engine path.
      EResult result = SetAccuracy(i_model, i_accuracy);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Sets the accuracy.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_accuracy">The new accuracy</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetAccuracy(EModel i_model, double i_accuracy)
   {
      // EModel is cast straight to BSCORE_Model, so the two enums must keep matching numeric
      // values for COLLISION, RENDER and MATERIAL_REMOVAL.
      EResult result = (EResult)Module1.bsCore_TurnToolDescriptionSetAccuracy
         (Handle, (BSCORE_Model)i_model, i_accuracy);
      return result;
   }

   //================================================================
   /// <summary>
   /// Sets the accuracy for a boundary.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_accuracy">The new accuracy</param>
   public void XSetConvexificationAccuracy(EModel i_model, double i_accuracy)
   {
      EResult result = SetConvexificationAccuracy(i_model, i_accuracy);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Sets the accuracy for a boundary.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_accuracy">The new accuracy</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetConvexificationAccuracy(EModel i_model, double i_accuracy)
   {
      // The same enum cast as SetAccuracy; this call targets the convexification accuracy of the
      // boundary for the chosen model.
      EResult result = (EResult)Module1.bsCore_TurnToolDescriptionSetConvexificationAccuracy
         (Handle, (BSCORE_Model)i_model, i_accuracy);
      return result;
   }

   //================================================================
   /// <summary>
   /// Sets the face angle.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_faceAngle">The new face angle</param>
   public void XSetFaceAngle(EModel i_model, double i_faceAngle)
   {
      EResult result = SetFaceAngle(i_model, i_faceAngle);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Sets the face angle.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_faceAngle">The new face angle</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetFaceAngle(EModel i_model, double i_faceAngle)
   {
      // The face angle is passed through unchanged; its unit and valid range are left to the
      // engine to check.
      EResult result = (EResult)Module1.bsCore_TurnToolDescriptionSetFaceAngle
         (Handle, (BSCORE_Model)i_model, i_faceAngle);
      return result;
   }

   //================================================================
   /// <summary>
   /// Sets the face identifier.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_faceId">The face identifier</param>
   public void XSetFaceId(EModel i_model, uint i_faceId)
   {
      EResult result = SetFaceId(i_model, i_faceId);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Sets the face identifier.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_faceId">The face identifier</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetFaceId(EModel i_model, uint i_faceId)
   {
      // The face identifier is a plain uint handed to the engine, so any range check happens
      // there.
      EResult result = (EResult)Module1.bsCore_TurnToolDescriptionSetFaceId
         (Handle, (BSCORE_Model)i_model, i_faceId);
      return result;
   }

   //================================================================
   /// <summary>
   /// Sets the material for a model.
   /// </summary>
   /// <param name="i_model">The model</param>
   /// <param name="i_material">The material</param>
   public void XSetMaterial(EModel i_model, SMaterial i_material)
   {
      EResult result = SetMaterial(i_model, i_material);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }

   //================================================================
   /// <summary>
   /// Sets the profile offset and shifts the profile.
   /// 
   /// Sets the sweep vector offset and shifts the tool axis.
   /// </summary>
   /// <param name="i_profileOffset">The profile offset</param>
   /// <param name="i_sweepVectorOffset">The sweep vector offset</param>
   public void XSetOffset(double i_profileOffset, double i_sweepVectorOffset)
   {
      // Sets the profile offset and the sweep vector offset together in one call; per the summary
      // this shifts the profile and the tool axis respectively.
      EResult result = SetOffset(i_profileOffset, i_sweepVectorOffset);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Sets the profile offset and shifts the profile.
   /// 
   /// Sets the sweep vector offset and shifts the tool axis.
   /// </summary>
   /// <param name="i_profileOffset">The profile offset</param>
   /// <param name="i_sweepVectorOffset">The sweep vector offset</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetOffset(double i_profileOffset, double i_sweepVectorOffset)
   {
      // The two offsets correspond to the pair read back by GetOffset and XGetOffset.
      EResult result = (EResult)Module1.bsCore_TurnToolDescriptionSetOffset
         (Handle, i_profileOffset, i_sweepVectorOffset);
      return result;
   }

   //================================================================
   /// <summary>
   /// Sets the shank models.
   /// </summary>
   /// <param name="i_collision">The shank collision model</param>
   /// <param name="i_render">The shank render model</param>
   public void XSetShank(SolidDescription i_collision, SolidDescription i_render)
   {
      EResult result = SetShank(i_collision, i_render);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }

   //================================================================
   /// <summary>
   /// Sets the shank models.
   /// </summary>
   /// <param name="i_collision">The shank collision model</param>
   /// <param name="i_render">The shank render model</param>
   /// <returns>SUCCESS or error</returns>
   public EResult SetShank(SolidDescription i_collision, SolidDescription i_render)
   {
      // Reading Handle from a null solid throws before the engine call, so the shank stays
      // unchanged.
      uint collisionHandle = i_collision.Handle;
      uint renderHandle = i_render.Handle;
      EResult result = (EResult)Module1.bsCore_TurnToolDescriptionSetShank(Handle, collisionHandle, renderHandle);
      return result;
   }

   //================================================================
   /// <summary>
   /// Sets the tool axis and the reference point.
   /// 
   /// Elements i_axis0 and i_axis1 define the profiles orientation in space.
   /// The orthogonal base is the profile which is aligned as follows:
   /// i_axis0: local x-axis, i_axis0 x i_axis1: local y-axis
   /// 
   /// By default axis0 = (0, 0, 1), that is, the rotation axis.
   /// by default axis1 = (0, 1, 0), that is, the negative vertical axis.
   /// </summary>
   /// <param name="i_refPoint">The reference point</param>
   /// <param name="i_axis0">The first component of the tool axis</param>
   /// <param name="i_axis1">The second component of the tool axis</param>
   public void XSetTweakPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
   {
      // The same axis convention as XGetTweakPos: axis0 is the local x-axis and axis0 x axis1 the
      // local y-axis.
      EResult result = SetTweakPos(i_refPoint, i_axis0, i_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }
}
//-------------------------------------------------------------------
}
