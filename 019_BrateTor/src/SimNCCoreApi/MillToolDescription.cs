/*
 * Wraps a mill tool description that is identified by a numeric Handle. Each setter casts its
 * enums to the core's own enum types, reduces any referenced objects to their handles, passes
 * everything to a bsCore_ function and returns that function's EResult. The shank and cutter
 * geometry setters accept any mix of Profile and SolidDescription through overloads that all lead
 * into one private routine, which locks every referenced object for the length of the call.
 * Convenience overloads default the tool part to CUTTER_SHANK or apply one material to every
 * model. Each X-prefixed method calls its EResult variant, turns any result other than SUCCESS
 * into a SimNCException, and otherwise returns the out value.
 */
using System;

namespace BrateTor.SimNCCoreApi
{
  public partial class MillToolDescription : ToolDescription
  {
    /// <summary>
    /// Reports this object's kind as MILL_TOOL_DESCRIPTION, overriding the ToolDescription value.
    /// </summary>
    public override BrateTor.SimNCApiBasics.EHandleType HandleType { get { return BrateTor.SimNCApiBasics.EHandleType.MILL_TOOL_DESCRIPTION; } }

    /// <summary>
    /// Fixes the part to CUTTER_SHANK, then applies the material to all three models through the
    /// overload below.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetMaterial( BrateTor.SimNCApiBasics.SMaterial i_material ) { return SetMaterial( EToolPart.CUTTER_SHANK, i_material ); }
    /// <summary>
    /// Assigns one material to the COLLISION, RENDER and MATERIAL_REMOVAL models of the given part,
    /// in that order, and stops at the first result that is not SUCCESS, returning it. Models set
    /// before a failure keep the new material, because this method does not undo them. For example,
    /// if the RENDER call fails, COLLISION already holds i_material and MATERIAL_REMOVAL is never
    /// called.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetMaterial( EToolPart i_toolPart, BrateTor.SimNCApiBasics.SMaterial i_material )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetMaterial( i_toolPart, EModel.COLLISION, i_material );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
        return result;

      result = SetMaterial( i_toolPart, EModel.RENDER, i_material );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
        return result;

      // The last call's result is returned as it is, whether it is SUCCESS or not.
      result = SetMaterial( i_toolPart, EModel.MATERIAL_REMOVAL, i_material );

      return result;
    }

    /// <summary>
    /// Sets the material on a single model, with the part fixed to CUTTER_SHANK.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetMaterial( EModel i_model, BrateTor.SimNCApiBasics.SMaterial i_material ) { return SetMaterial( EToolPart.CUTTER_SHANK, i_model, i_material ); }


    /// <summary>
    /// Shared body of the four SetShank overloads. The parameters are typed as BaseClass so that
    /// one routine serves both Profile and SolidDescription, while the public overloads restrict
    /// which types callers can pass.
    /// </summary>
    private BrateTor.SimNCApiBasics.EResult __SetShank( BrateTor.SimNCApiBasics.BaseClass i_collision, BrateTor.SimNCApiBasics.BaseClass i_render )
    {
      BrateTor.SimNCApiBasics.EResult returnValue;

      // Both inputs are locked before their handles are read and stay locked until the core call
      // returns. The finally block releases them in reverse order of acquisition.
      BrateTor.SimNCApiBasics.BaseClass.ApiLock lock_collision = new BrateTor.SimNCApiBasics.BaseClass.ApiLock( i_collision );
      BrateTor.SimNCApiBasics.BaseClass.ApiLock lock_render = new BrateTor.SimNCApiBasics.BaseClass.ApiLock( i_render );

      returnValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
      try
      {
        UInt32 param_collision;
        UInt32 param_render;

        param_collision   = i_collision.Handle;
        param_render      = i_render.Handle;

        // Handle is this tool description's own handle, passed first as the object being modified,
        // followed by the collision and render handles.
        returnValue = (BrateTor.SimNCApiBasics.EResult)bsCore_MillToolDescriptionSetShank( Handle, param_collision, param_render );

        // Tests the ERROR_TBB_NOT_UP_TO_DATE bit as a flag instead of comparing for equality.
        // Returning here hands back the same value as falling through, and the finally block runs
        // on both paths.
        if( ( returnValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
        {
          return returnValue;
        }
      }
      finally
      {
        // Locks are released in reverse order: render first, then collision.
        lock_render.Dispose();
        lock_collision.Dispose();
      }

      return returnValue;
    }

    /// <summary>
    /// These four overloads cover every pairing of Profile and SolidDescription for the collision
    /// and render geometry and differ only in their compile-time types.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetShank( Profile i_collision, Profile i_render ) { return __SetShank( i_collision, i_render ); }
    public BrateTor.SimNCApiBasics.EResult SetShank( SolidDescription i_collision, Profile i_render ) { return __SetShank( i_collision, i_render ); }
    public BrateTor.SimNCApiBasics.EResult SetShank( Profile i_collision, SolidDescription i_render ) { return __SetShank( i_collision, i_render ); }
    public BrateTor.SimNCApiBasics.EResult SetShank( SolidDescription i_collision, SolidDescription i_render ) { return __SetShank( i_collision, i_render ); }

    /// <summary>
    /// Shared body of the SetCutter overloads. The material-removal geometry must be a Profile,
    /// while collision and render may each be a Profile or a SolidDescription. All three objects
    /// stay locked for the length of the core call and are released in reverse order.
    /// </summary>
    private BrateTor.SimNCApiBasics.EResult __SetCutter( Profile i_materialRemoval, BrateTor.SimNCApiBasics.BaseClass i_collision, BrateTor.SimNCApiBasics.BaseClass i_render )
    {
      BrateTor.SimNCApiBasics.EResult returnValue;

      BrateTor.SimNCApiBasics.BaseClass.ApiLock lock_materialRemoval = new BrateTor.SimNCApiBasics.BaseClass.ApiLock( i_materialRemoval );
      BrateTor.SimNCApiBasics.BaseClass.ApiLock lock_collision = new BrateTor.SimNCApiBasics.BaseClass.ApiLock( i_collision );
      BrateTor.SimNCApiBasics.BaseClass.ApiLock lock_render = new BrateTor.SimNCApiBasics.BaseClass.ApiLock( i_render );

      returnValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
      try
      {
        UInt32 param_materialRemoval;
        UInt32 param_collision;
        UInt32 param_render;

        param_materialRemoval   = i_materialRemoval.Handle;
        param_collision         = i_collision.Handle;
        param_render            = i_render.Handle;

        // The core receives this handle first, then the material-removal, collision and render
        // handles, in that order.
        returnValue = (BrateTor.SimNCApiBasics.EResult)bsCore_MillToolDescriptionSetCutter( Handle, param_materialRemoval, param_collision, param_render );

        if( ( returnValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
        {
          return returnValue;
        }
      }
      finally
      {
        lock_render.Dispose();
        lock_collision.Dispose();
        lock_materialRemoval.Dispose();
      }

      return returnValue;
    }

    /// <summary>
    /// The four overloads cover the pairings of collision and render types, and none of them
    /// accepts a SolidDescription for material removal.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetCutter( Profile i_materialRemoval, Profile i_collision, Profile i_render ) { return __SetCutter( i_materialRemoval, i_collision, i_render ); }
    public BrateTor.SimNCApiBasics.EResult SetCutter( Profile i_materialRemoval, SolidDescription i_collision, Profile i_render ) { return __SetCutter( i_materialRemoval, i_collision, i_render ); }
    public BrateTor.SimNCApiBasics.EResult SetCutter( Profile i_materialRemoval, Profile i_collision, SolidDescription i_render ) { return __SetCutter( i_materialRemoval, i_collision, i_render ); }
    public BrateTor.SimNCApiBasics.EResult SetCutter( Profile i_materialRemoval, SolidDescription i_collision, SolidDescription i_render ) { return __SetCutter( i_materialRemoval, i_collision, i_render ); }


    /// <summary>
    /// Throwing form of CalcOffset: it returns the computed offset for the part, or throws a
    /// SimNCException if the result is not SUCCESS.
    /// </summary>
    public double XCalcOffset( EToolPart i_toolPart )
    {
      BrateTor.SimNCApiBasics.EResult result;
      double o_offset;

      result = CalcOffset( i_toolPart, out o_offset );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        // Wrapping the EResult in BSInfo lets the exception carry the exact failure code, and the
        // out value is discarded.
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_offset;
    }

    /// <summary>
    /// Returns the copy produced by Clone, or throws on any result other than SUCCESS, so callers
    /// never receive the default null reference.
    /// </summary>
    public MillToolDescription XClone()
    {
      BrateTor.SimNCApiBasics.EResult result;
      MillToolDescription o_dst = default(MillToolDescription);

      result = Clone( out o_dst );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_dst;
    }

    /// <summary>
    /// Static factory: a failed Create throws instead of returning the default null reference.
    /// </summary>
    public static MillToolDescription XCreate()
    {
      BrateTor.SimNCApiBasics.EResult result;
      MillToolDescription o_toolDescription = default(MillToolDescription);

      result = Create( out o_toolDescription );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_toolDescription;
    }

    /// <summary>
    /// Reads the accuracy of one part and model. The getters that follow use the same
    /// call-then-throw pattern, each for its own value.
    /// </summary>
    public double XGetAccuracy( EToolPart i_toolPart, EModel i_model )
    {
      BrateTor.SimNCApiBasics.EResult result;
      double o_accuracy;

      result = GetAccuracy( i_toolPart, i_model, out o_accuracy );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_accuracy;
    }

    public double XGetConvexificationAccuracy( EToolPart i_toolPart, EModel i_model )
    {
      BrateTor.SimNCApiBasics.EResult result;
      double o_accuracy;

      result = GetConvexificationAccuracy( i_toolPart, i_model, out o_accuracy );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_accuracy;
    }

    public double XGetFaceAngle( EToolPart i_toolPart, EModel i_model )
    {
      BrateTor.SimNCApiBasics.EResult result;
      double o_faceAngle;

      result = GetFaceAngle( i_toolPart, i_model, out o_faceAngle );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_faceAngle;
    }

    public UInt32 XGetFaceId( EToolPart i_toolPart, EModel i_model )
    {
      BrateTor.SimNCApiBasics.EResult result;
      UInt32 o_faceId;

      result = GetFaceId( i_toolPart, i_model, out o_faceId );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_faceId;
    }

    /// <summary>
    /// Returns the material currently held by one part and model, the counterpart of SetMaterial.
    /// </summary>
    public BrateTor.SimNCApiBasics.SMaterial XGetMaterial( EToolPart i_toolPart, EModel i_model )
    {
      BrateTor.SimNCApiBasics.EResult result;
      BrateTor.SimNCApiBasics.SMaterial o_material = default(BrateTor.SimNCApiBasics.SMaterial);

      result = GetMaterial( i_toolPart, i_model, out o_material );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_material;
    }

    public double XGetOffset( EToolPart i_toolPart )
    {
      BrateTor.SimNCApiBasics.EResult result;
      double o_offset;

      result = GetOffset( i_toolPart, out o_offset );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_offset;
    }

    /// <summary>
    /// Returns the tweak position through out parameters, as a reference point plus one axis, and
    /// throws on any result other than SUCCESS.
    /// </summary>
    public void XGetTweakPos( out BrateTor.SimNCApiBasics.SPoint3 o_refPoint, out BrateTor.SimNCApiBasics.SVector3 o_axis0 )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = GetTweakPos( out o_refPoint, out o_axis0 );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    public void XSetAccuracy( EToolPart i_toolPart, EModel i_model, double i_accuracy )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetAccuracy( i_toolPart, i_model, i_accuracy );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    /// <summary>
    /// Passes the part and model to the core by numeric enum casts, so EToolPart and EModel values
    /// must share their numbers with BSCORE_ToolPart and BSCORE_Model. The finally block is empty
    /// because no other API object is passed, so there is nothing to unlock.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetAccuracy( EToolPart i_toolPart, EModel i_model, double i_accuracy )
    {
      BrateTor.SimNCApiBasics.EResult returnValue;


      returnValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
      try
      {
        returnValue = (BrateTor.SimNCApiBasics.EResult)bsCore_MillToolDescriptionSetAccuracy( Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_accuracy );

        // Same flag test as in __SetShank: both return paths yield the core's result.
        if( ( returnValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
        {
          return returnValue;
        }
      }
      finally
      {
      }

      return returnValue;
    }

    public void XSetConvexificationAccuracy( EToolPart i_toolPart, EModel i_model, double i_accuracy )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetConvexificationAccuracy( i_toolPart, i_model, i_accuracy );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    /// <summary>
    /// Same shape as SetAccuracy, forwarding the convexification accuracy for one part and model.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetConvexificationAccuracy( EToolPart i_toolPart, EModel i_model, double i_accuracy )
    {
      BrateTor.SimNCApiBasics.EResult returnValue;


      returnValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
      try
      {
        returnValue = (BrateTor.SimNCApiBasics.EResult)bsCore_MillToolDescriptionSetConvexificationAccuracy( Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_accuracy );

        if( ( returnValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
        {
          return returnValue;
        }
      }
      finally
      {
      }

      return returnValue;
    }

    public void XSetFaceAngle( EToolPart i_toolPart, EModel i_model, double i_faceAngle )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetFaceAngle( i_toolPart, i_model, i_faceAngle );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    /// <summary>
    /// Same shape again for the face angle, which is passed through with no range check on this
    /// side.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetFaceAngle( EToolPart i_toolPart, EModel i_model, double i_faceAngle )
    {
      BrateTor.SimNCApiBasics.EResult returnValue;

      returnValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
      try
      {
        returnValue = (BrateTor.SimNCApiBasics.EResult)bsCore_MillToolDescriptionSetFaceAngle( Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_faceAngle );

        if( ( returnValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
        {
          return returnValue;
        }
      }
      finally
      {
      }

      return returnValue;
    }

    public void XSetFaceId( EToolPart i_toolPart, EModel i_model, UInt32 i_faceId )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetFaceId( i_toolPart, i_model, i_faceId );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    /// <summary>
    /// The face id is an unsigned 32-bit value passed through unchanged.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetFaceId( EToolPart i_toolPart, EModel i_model, UInt32 i_faceId )
    {
      BrateTor.SimNCApiBasics.EResult returnValue;

      returnValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
      try
      {
        returnValue = (BrateTor.SimNCApiBasics.EResult)bsCore_MillToolDescriptionSetFaceId( Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_faceId );

        if( ( returnValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
        {
          return returnValue;
        }
      }
      finally
      {
      }

      return returnValue;
    }

    public void XSetMaterial( EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SMaterial i_material )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetMaterial( i_toolPart, i_model, i_material );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    public void XSetOffset( EToolPart i_toolPart, double i_offset )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetOffset( i_toolPart, i_offset );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    /// <summary>
    /// Takes only a tool part and no model, so the offset is set per part rather than per model.
    /// </summary>
    public BrateTor.SimNCApiBasics.EResult SetOffset( EToolPart i_toolPart, double i_offset )
    {
      BrateTor.SimNCApiBasics.EResult returnValue;

      returnValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
      try
      {
        returnValue = (BrateTor.SimNCApiBasics.EResult)bsCore_MillToolDescriptionSetOffset( Handle, (BSCORE_ToolPart)i_toolPart, i_offset );

        if( ( returnValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
        {
          return returnValue;
        }
      }
      finally
      {
      }

      return returnValue;
    }

    /// <summary>
    /// Throwing form of SetTweakPos, taking the same reference point and axis that XGetTweakPos
    /// returns.
    /// </summary>
    public void XSetTweakPos( BrateTor.SimNCApiBasics.SPoint3 i_refPoint, BrateTor.SimNCApiBasics.SVector3 i_axis0 )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = SetTweakPos( i_refPoint, i_axis0 );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }
  }
}
