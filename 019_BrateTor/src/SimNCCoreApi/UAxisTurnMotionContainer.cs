using BrateTor.SimNCApiBasics;
using System.Runtime.InteropServices;

namespace BrateTor.SimNCCoreApi
{
//-------------------------------------------------------------------
public partial class UAxisTurnMotionContainer : TechMotionContainer
{
   public override EHandleType HandleType => EHandleType.U_AXIS_TURN_MOTION_CONTAINER;

   //================================================================
   /// <summary>
   /// Adds a spin translation.
   /// </summary>
   /// <param name="i_endPoint">The end point</param>
   /// <param name="i_cutting">Set as cutting motion?</param>
   /// <param name="i_mark">The mark</param>
   /// <returns>The index of the added motion</returns>
   public uint XAddSpinTranslation(SPoint3 i_endPoint, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
   {
      // The returned index is the position of the new motion and can be passed to XGetPos,
      // XGetSpinTranslation and XMotionGetType.
      uint o_index;
      // i_cutting is marshalled as a one-byte boolean, matching the MarshalAs U1 on the parameter.
      EResult result = AddSpinTranslation(i_endPoint, i_cutting, i_mark, out o_index);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_index;
   }

   //================================================================
   /// <summary>
   /// Creates a new u axis turn motion container.
   /// </summary>
   /// <param name="i_startPoint">The start point</param>
   /// <param name="i_startAxis0">The first component of the initial tool axis</param>
   /// <param name="i_startAxis1">The second component of the initial tool axis</param>
   /// <param name="i_spindlePoint">The spindle axis point</param>
   /// <param name="i_spindleDirection">The spindle axis direction</param>
   /// <returns>The new u axis turn motion container</returns>
   public static UAxisTurnMotionContainer XCreate
      (SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
   {
      // The container's start pose and spindle axis are fixed here; XReset is the call that
      // replaces them later.
      UAxisTurnMotionContainer o_uATMC = null;
      EResult result = Create(i_startPoint, i_startAxis0,
       i_startAxis1, i_spindlePoint, i_spindleDirection, out o_uATMC);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));

      return o_uATMC;
   }

   //================================================================
   /// <summary>
   /// Gets the last point.
   /// </summary>
   /// <param name="o_point">The point</param>
   /// <param name="o_axis0">The first component of the tool axis</param>
   /// <param name="o_axis1">The second component of the tool axis</param>
   public void XGetLastPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
   {
      EResult result = GetLastPos(out o_point, out o_axis0, out o_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }

   //================================================================
   /// <summary>
   /// Gets the plane.
   /// </summary>
   /// <param name="o_planeNormal">The plane normal</param>
   /// <param name="o_planeDistance">The plane distance</param>
   public void XGetPlane(out SVector3 o_planeNormal, out double o_planeDistance)
   {
      EResult result = GetPlane(out o_planeNormal, out o_planeDistance);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Gets the point at the given index and fraction.
   /// </summary>
   /// <param name="i_index">The index</param>
   /// <param name="i_fraction">The fraction in [0, 1]</param>
   /// <param name="o_point">The point</param>
   /// <param name="o_axis0">The first component of the tool axis</param>
   /// <param name="o_axis1">The second component of the tool axis</param>
   public void XGetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
   {
      // i_fraction in [0, 1] selects a point along motion i_index, so for example 0.5 gives the
      // pose halfway through that motion.
      EResult result = GetPos(i_index, i_fraction, out o_point, out o_axis0, out o_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));

   }

   //================================================================
   /// <summary>
   /// Gets the size
   /// </summary>
   public uint Size
   {
         // The property getter throws SimNCException on an engine error, which is unusual for a
         // property and worth keeping in mind when it is read in a debugger or in a loop
         // condition.
         get => XGetSize();
   }

   public uint XGetSize()
   {
      // A valid motion index runs from 0 to size - 1; for a size of 3 the valid indices are 0, 1
      // and 2.
      EResult result = GetSize(out uint o_size);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_size;
   }

   //================================================================
   /// <summary>
   /// Gets the spindle axis.
   /// </summary>
   /// <param name="o_spindlePoint">The spindle axis point</param>
   /// <param name="o_spindleDirection">The spindle axis direction</param>
   public void XGetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
   {
      EResult result = GetSpindleAxis(out o_spindlePoint, out o_spindleDirection);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }

   //================================================================
   /// <summary>
   /// Gets the spin translation at the given index.
   /// </summary>
   /// <param name="i_index">The index</param>
   /// <param name="o_startPoint">The start point</param>
   /// <param name="o_endPoint">The end point</param>
   /// <param name="o_axis0">The first component of the tool axis</param>
   /// <param name="o_axis1">The second component of the tool axis</param>
   /// <param name="o_cutting">Return cutting move?</param>
   /// <param name="o_mark">The mark</param>
   public void XGetSpinTranslation(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint,
      out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
   {
      EResult result = GetSpinTranslation(i_index, out o_startPoint, out o_endPoint,
         out o_axis0, out o_axis1, out o_cutting, out o_mark);
      if (result != EResult.SUCCESS)
      {
         throw new SimNCException(new BSInfo(result));
      }
   }

   //================================================================
   /// <summary>
   /// Gets the start point.
   /// </summary>
   /// <param name="o_startPoint">The start point</param>
   /// <param name="o_startAxis0">The first component of the initial tool axis</param>
   /// <param name="o_startAxis1">The second component of the initial tool axis</param>
   public void XGetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0, out SVector3 o_startAxis1)
   {
      EResult result = GetStartPos(out o_startPoint, out o_startAxis0, out o_startAxis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }

   //================================================================
   /// <summary>
   /// Gets the type of motion
   /// </summary>
   /// <param name="i_index">The motion index</param>
   /// <returns>The type of motion</returns>
   public EMotionType XMotionGetType(uint i_index)
   {
      // CONSTANT is only an initial value; on any engine failure the method throws instead of
      // returning it.
      EMotionType o_type = EMotionType.CONSTANT;
      EResult result = MotionGetType(i_index, out o_type);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_type;
   }

   //================================================================
   /// <summary>
   /// Resets the container 
   /// </summary>
   /// <param name="i_startPoint">The start point</param>
   /// <param name="i_startAxis0">The first component of the initial tool axis</param>
   /// <param name="i_startAxis1">The second component of the initial tool axis</param>
   /// <param name="i_spindlePoint">The spindle axis point</param>
   /// <param name="i_spindleDirection">The spindle axis direction</param>
   public void XReset
      (SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
   {
      // Takes the same arguments as XCreate and reinitialises the existing container to a new
      // start pose and spindle axis.
      EResult result = Reset(i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
   }
}
//-------------------------------------------------------------------
}
