/*
 * Wraps a tool's geometric and laser operations as throwing calls: bounding boxes, distance,
 * volume, accuracy, ray intersection, face-mesh subsets, writing to face meshes, position, laser
 * state and cloning. Most inputs select a tool part and a model through EToolPart and EModel. Each
 * X-prefixed method calls its EResult-returning counterpart and turns any code other than SUCCESS
 * into a SimNCException carrying a BSInfo. The counterparts shown here cast the managed arguments,
 * pass this object's Handle to a bsCore_DedTool function and return its code as an EResult.
 */
using BrateTor.SimNCApiBasics;
using System;

namespace BrateTor.SimNCCoreApi
{
  public partial class DedTool
    : Tool
  {
    /// <summary>
    /// Reports this object's kind as DED_TOOL, overriding the Tool base.
    /// </summary>
    public override EHandleType HandleType
    {
      get { return EHandleType.DED_TOOL; }
    }
    /// <summary>
    /// Returns the uint produced by AddFaceMeshSubset. The subset queries and XRemoveFaceMeshSubset
    /// below address a subset through a uint index.
    /// </summary>
    public uint XAddFaceMeshSubset( EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
    {
      EResult r;
      uint result;
      r = AddFaceMeshSubset( i_toolPart, i_model, i_writeToFaceMeshDescription, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    /// <summary>
    /// C# requires CalcBoundingBox to assign both out points before it returns, even on failure.
    /// The thrown exception keeps callers from reading them in that case.
    /// </summary>
    public void XCalcBoundingBox( EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
    {
      EResult r = CalcBoundingBox( i_toolPart, i_model, out o_minPt, out o_maxPt);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    /// <summary>
    /// The minimum and maximum distance are passed through unchanged; the distance and the point on
    /// the object come back as out parameters.
    /// </summary>
    public void XCalcDistance( EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
    {
      EResult r = CalcDistance( i_toolPart, i_model, i_point, i_minimumDistance, i_maximumDistance, out o_distance, out o_pointOnObject);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public double XCalcVolume( EToolPart i_toolPart, EModel i_model)
    {
      EResult r;
      double result;
      r = CalcVolume( i_toolPart, i_model, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public DedTool XClone()
    {
      EResult r;
      DedTool result = null;
      r = Clone(out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    /// <summary>
    /// Builds a DedTool from a MillToolDescription. On failure the exception replaces the return,
    /// so callers never see the null that result starts as.
    /// </summary>
    public static DedTool XCreate(MillToolDescription i_millToolDescription)
    {
      EResult r;
      DedTool result = null;
      r = Create(i_millToolDescription, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    /// <summary>
    /// Accuracy, like volume and bounding box, is queried for one tool part and one model at a
    /// time.
    /// </summary>
    public double XGetAccuracy( EToolPart i_toolPart, EModel i_model)
    {
      EResult r;
      double result;
      r = GetAccuracy( i_toolPart, i_model, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public void XGetBoundingBox( EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
    {
      EResult r = GetBoundingBox( i_toolPart, i_model, out o_minPt, out o_maxPt);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public void XGetBoundingBoxOfFacesInFaceMeshSubset( EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
    {
      EResult r = GetBoundingBoxOfFacesInFaceMeshSubset( i_toolPart, i_model, i_index, out o_minPt, out o_maxPt);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    /// <summary>
    /// Reading calls XGetLaserState and writing calls XSetLaserState, so both directions throw on
    /// failure. The U1 attributes mark the bool as a one-byte value for interop marshalling.
    /// </summary>
    public bool LaserState
    {
		  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get { return XGetLaserState(); }
		  [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] set { XSetLaserState(value); }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] public bool XGetLaserState()
    {
      EResult r;
      bool result;
      r = GetLaserState( out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public uint XGetNumberOfFaceMeshSubsets( EToolPart i_toolPart, EModel i_model)
    {
      EResult r;
      uint result;
      r = GetNumberOfFaceMeshSubsets( i_toolPart, i_model, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public uint XGetNumberOfFacesInFaceMeshSubset( EToolPart i_toolPart, EModel i_model, uint i_index)
    {
      EResult r;
      uint result;
      r = GetNumberOfFacesInFaceMeshSubset( i_toolPart, i_model, i_index, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    /// <summary>
    /// Position comes back as a point and orientation as a vector.
    /// </summary>
    public void XGetPos(out SPoint3 o_pos, out SVector3 o_ori)
    {
      EResult r = GetPos(out o_pos, out o_ori);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public Profile XGetProfileRevolve( EToolPart i_toolPart, EModel i_model)
    {
      EResult r;
      Profile result = null;
      r = GetProfileRevolve( i_toolPart, i_model, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    /// <summary>
    /// Returns a double for the same part and model as XCalcVolume, but obtains it through
    /// GetVolume rather than CalcVolume.
    /// </summary>
    public double XGetVolume( EToolPart i_toolPart, EModel i_model)
    {
      EResult r;
      double result;
      r = GetVolume( i_toolPart, i_model, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    /// <summary>
    /// Returns the double produced by RayIntersection for a ray given by i_rayStart and
    /// i_rayDirection. XRayIntersectionGrid instead takes two extra direction vectors and two point
    /// counts and returns an array.
    /// </summary>
    public double XRayIntersection( EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh)
    {
      EResult r;
      double result;
      r = RayIntersection( i_toolPart, i_model, i_rayStart, i_rayDirection, i_faceMesh, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public double[] XRayIntersectionGrid( EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY)
    {
      EResult r;
      double[] result = null;
      r = RayIntersectionGrid( i_toolPart, i_model, i_raysStart, i_raysDirection, i_directionX, i_directionY, i_pointsX, i_pointsY, out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public void XRemoveAllFaceMeshSubsets( EToolPart i_toolPart, EModel i_model)
    {
      EResult r = RemoveAllFaceMeshSubsets( i_toolPart, i_model);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    /// <summary>
    /// Unlike XRemoveAllFaceMeshSubsets, this returns the native code instead of throwing, so
    /// callers can inspect flags such as ERROR_TBB_NOT_UP_TO_DATE themselves.
    /// </summary>
    public EResult RemoveAllFaceMeshSubsets( EToolPart i_toolPart, EModel i_model)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        // The enum casts carry the numeric values of EToolPart and EModel unchanged into
        // BSCORE_ToolPart and BSCORE_Model.
        result = (EResult)bsCore_DedToolRemoveAllFaceMeshSubsets(Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model);
        // ERROR_TBB_NOT_UP_TO_DATE is tested with a bitwise AND, so it is detected even when other
        // bits are set in the same code.
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
          return result;
      }
      finally
      {
      }
      return result;
    }
    public void XRemoveFaceMeshSubset( EToolPart i_toolPart, EModel i_model, uint i_index)
    {
      EResult r = RemoveFaceMeshSubset( i_toolPart, i_model, i_index);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    /// <summary>
    /// Removes one subset by its uint index and returns the native code without throwing.
    /// </summary>
    public EResult RemoveFaceMeshSubset( EToolPart i_toolPart, EModel i_model, uint i_index)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)bsCore_DedToolRemoveFaceMeshSubset(Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_index);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
          return result;
      }
      finally
      {
      }
      return result;
    }
    /// <summary>
    /// obsolete
    /// </summary>
    [Obsolete]
    public void XRender(ToolRenderDescription i_toolRenderDescription)
    {
      EResult r = Render(i_toolRenderDescription);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    /// obsolete
    [Obsolete]
    public EResult Render(ToolRenderDescription i_toolRenderDescription)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        // A null description throws NullReferenceException here, before the native call is made.
        uint h0 = i_toolRenderDescription.Handle;
        result = (EResult)bsCore_DedToolRender(Handle, h0);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
          return result;
      }
      finally
      {
      }
      return result;
    }
    public void XResetOffset( EToolPart i_toolPart, double i_offset)
    {
      EResult r = ResetOffset( i_toolPart, i_offset);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public EResult ResetOffset( EToolPart i_toolPart, double i_offset)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        // The offset goes to the native call unchanged for the chosen tool part only; unlike most
        // calls, this one takes no EModel.
        result = (EResult)bsCore_DedToolResetOffset(Handle, (BSCORE_ToolPart)i_toolPart, i_offset);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
          return result;
      }
      finally
      {
      }
      return result;
    }
    /// <summary>
    /// The attribute marks i_enable as a one-byte bool; SetLaserState turns it into the int that
    /// the native call takes.
    /// </summary>
    public void XSetLaserState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_enable)
    {
      EResult r = SetLaserState( i_enable);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public EResult SetLaserState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_enable)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        // The native flag is an int where true is -1, with all bits set, and false is its bitwise
        // complement, 0. For example, XSetLaserState(false) flips -1 (0xFFFFFFFF) to 0 before the
        // call.
        int h0 = -1; // True
        if(!i_enable) h0 = ~h0;
        result = (EResult)bsCore_DedToolSetLaserState(Handle, h0);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
          return result;
      }
      finally
      {
      }
      return result;
    }
    public void XSetPos(SPoint3 i_pos, SVector3 i_ori)
    {
      EResult r = SetPos( i_pos, i_ori);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    /// <summary>
    /// Write-only: assigning calls XSetPosByMotion, which throws on failure, and there is no
    /// getter.
    /// </summary>
    public MillMotionContainer PosByMotion
    {
		  set { XSetPosByMotion(value); }
    }
    public void XSetPosByMotion(MillMotionContainer i_millMotionContainer)
    {
      EResult r = SetPosByMotion( i_millMotionContainer);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public EResult SetPosByMotion(MillMotionContainer i_millMotionContainer)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        // A null container throws NullReferenceException here, before the native call.
        uint h0 = i_millMotionContainer.Handle;
        result = (EResult)bsCore_DedToolSetPosByMotion(Handle, h0);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
          return result;
      }
      finally
      {
      }
      return result;
    }
    /// <summary>
    /// There are three ways to fill a FaceMesh. This one uses i_ptMin and i_ptMax. The next uses an
    /// SWriteToFaceMeshDescription, and the last adds an explicit point and axis to the two limits.
    /// Each throws on failure.
    /// </summary>
    public void XWriteToFaceMesh( EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
    {
      EResult r = WriteToFaceMesh( i_toolPart, i_model, i_faceMesh, i_ptMin, i_ptMax);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public void XWriteToFaceMeshWithDescr( EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
    {
      EResult r = WriteToFaceMeshWithDescr( i_toolPart, i_model, i_faceMesh, i_writeToFaceMeshDescription);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
    public void XWriteToFaceMeshWithPos( EToolPart i_toolPart, EModel i_model, SPoint3 i_point, SVector3 i_axis, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
    {
      EResult r = WriteToFaceMeshWithPos( i_toolPart, i_model, i_point, i_axis, i_faceMesh, i_ptMin, i_ptMax);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
    }
  }
}
