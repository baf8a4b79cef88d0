/*
 * Exposes a container of polygon-cutting motions through X-prefixed methods that each call an
 * EResult-returning counterpart and throw a SimNCException on any result other than SUCCESS. A
 * container is built, or reset later, from a start point with two axes, a spindle point and
 * direction, two turn counts and two angles. Translations and arcs are then appended, and each
 * append returns an index. That index is used to read a motion back, to get its type, or to sample
 * a position partway along it. Properties such as Size and TurnsTool call their getter on every
 * read, so they can throw and are not cached.
 */
using System;

namespace BrateTor.SimNCCoreApi
{
  public partial class PolygonCuttingMotionContainer : TechMotionContainer
  {
    /// <summary>
    /// Identifies this handle as POLYGON_CUTTING_MOTION_CONTAINER for the base class.
    /// </summary>
    public override BrateTor.SimNCApiBasics.EHandleType HandleType { get { return BrateTor.SimNCApiBasics.EHandleType.POLYGON_CUTTING_MOTION_CONTAINER; } }

    /// <summary>
    /// Appends an arc about i_arcCenter in the plane whose normal is i_arcPlaneNormal, ending at
    /// i_endPoint with i_numberOfFullTurns full turns. No start point is passed; XGetArc reports
    /// the start point the container holds for the arc. i_cutting and i_mark are stored with the
    /// motion, and the returned index addresses it.
    /// </summary>
    public UInt32 XAddArc( BrateTor.SimNCApiBasics.SPoint3 i_arcCenter, BrateTor.SimNCApiBasics.SVector3 i_arcPlaneNormal, BrateTor.SimNCApiBasics.SPoint3 i_endPoint, UInt32 i_numberOfFullTurns, Boolean i_cutting, UInt32 i_mark )
    {
      BrateTor.SimNCApiBasics.EResult result;
      UInt32 o_index;

      result = AddArc( i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark, out o_index );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_index;
    }

    /// <summary>
    /// Appends a straight move to i_endPoint. As with arcs, only the end point is given, and the
    /// returned index addresses the new motion.
    /// </summary>
    public UInt32 XAddTranslation( BrateTor.SimNCApiBasics.SPoint3 i_endPoint, Boolean i_cutting, UInt32 i_mark )
    {
      BrateTor.SimNCApiBasics.EResult result;
      UInt32 o_index;

      result = AddTranslation( i_endPoint, i_cutting, i_mark, out o_index );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_index;
    }

    /// <summary>
    /// Builds a container from nine inputs, the same ones XReset applies to an existing container.
    /// A failed Create throws instead of returning the default null reference.
    /// </summary>
    public static PolygonCuttingMotionContainer XCreate( BrateTor.SimNCApiBasics.SPoint3 i_startPoint, BrateTor.SimNCApiBasics.SVector3 i_startAxis0, BrateTor.SimNCApiBasics.SVector3 i_startAxis1, BrateTor.SimNCApiBasics.SPoint3 i_spindlePoint, BrateTor.SimNCApiBasics.SVector3 i_spindleDirection, UInt32 i_turnsWp, UInt32 i_turnsTool, double i_angleWp, double i_angleTool )
    {
      BrateTor.SimNCApiBasics.EResult result;
      PolygonCuttingMotionContainer o_container = default(PolygonCuttingMotionContainer);

      result = Create( i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection, i_turnsWp, i_turnsTool, i_angleWp, i_angleTool, out o_container );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_container;
    }

    #region property AngleTool

    /// <summary>
    /// Each read calls XGetAngleTool, so reading this property goes to the core every time and may
    /// throw a SimNCException.
    /// </summary>
    public double AngleTool { get { return XGetAngleTool(); } }

    #endregion

    public double XGetAngleTool()
    {
      BrateTor.SimNCApiBasics.EResult result;
      double o_angle;

      result = GetAngleTool( out o_angle );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_angle;
    }

    #region property AngleWp

    /// <summary>
    /// Like AngleTool, each read calls the getter and may throw.
    /// </summary>
    public double AngleWp { get { return XGetAngleWp(); } }

    #endregion

    public double XGetAngleWp()
    {
      BrateTor.SimNCApiBasics.EResult result;
      double o_angle;

      result = GetAngleWp( out o_angle );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_angle;
    }

    /// <summary>
    /// Reads back the arc at i_index. Besides the values given to XAddArc, it returns the start
    /// point and the two axes the container holds for the arc.
    /// </summary>
    public void XGetArc( UInt32 i_index, out BrateTor.SimNCApiBasics.SPoint3 o_arcCenter, out BrateTor.SimNCApiBasics.SVector3 o_arcPlaneNormal, out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, out BrateTor.SimNCApiBasics.SPoint3 o_endPoint, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1, out UInt32 o_numberOfFullTurns, out Boolean o_cutting, out UInt32 o_mark )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = GetArc( i_index, out o_arcCenter, out o_arcPlaneNormal, out o_startPoint, out o_endPoint, out o_axis0, out o_axis1, out o_numberOfFullTurns, out o_cutting, out o_mark );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    public void XGetLastPos( out BrateTor.SimNCApiBasics.SPoint3 o_point, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1 )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = GetLastPos( out o_point, out o_axis0, out o_axis1 );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    /// <summary>
    /// Samples the motion at i_index, with i_fraction choosing the point along it, and returns that
    /// point and two axes.
    /// </summary>
    public void XGetPos( UInt32 i_index, double i_fraction, out BrateTor.SimNCApiBasics.SPoint3 o_point, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1 )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = GetPos( i_index, i_fraction, out o_point, out o_axis0, out o_axis1 );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    #region property Size

    /// <summary>
    /// Number of motions in the container, fetched through XGetSize on every access.
    /// </summary>
    public UInt32 Size { get { return XGetSize(); } }

    #endregion

    public UInt32 XGetSize()
    {
      BrateTor.SimNCApiBasics.EResult result;
      UInt32 o_size;

      result = GetSize( out o_size );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_size;
    }

    public void XGetSpindleAxis( out BrateTor.SimNCApiBasics.SPoint3 o_spindlePoint, out BrateTor.SimNCApiBasics.SVector3 o_spindleDirection )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = GetSpindleAxis( out o_spindlePoint, out o_spindleDirection );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    public void XGetStartPos( out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, out BrateTor.SimNCApiBasics.SVector3 o_startAxis0, out BrateTor.SimNCApiBasics.SVector3 o_startAxis1 )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = GetStartPos( out o_startPoint, out o_startAxis0, out o_startAxis1 );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    /// <summary>
    /// Translation counterpart of XGetArc: it returns start and end points, the two axes, and the
    /// cutting flag and mark stored with the motion.
    /// </summary>
    public void XGetTranslation( UInt32 i_index, out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, out BrateTor.SimNCApiBasics.SPoint3 o_endPoint, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1, out Boolean o_cutting, out UInt32 o_mark )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = GetTranslation( i_index, out o_startPoint, out o_endPoint, out o_axis0, out o_axis1, out o_cutting, out o_mark );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }

    #region property TurnsTool

    public UInt32 TurnsTool { get { return XGetTurnsTool(); } }

    #endregion

    public UInt32 XGetTurnsTool()
    {
      BrateTor.SimNCApiBasics.EResult result;
      UInt32 o_turns;

      result = GetTurnsTool( out o_turns );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_turns;
    }

    #region property TurnsWp

    public UInt32 TurnsWp { get { return XGetTurnsWp(); } }

    #endregion

    public UInt32 XGetTurnsWp()
    {
      BrateTor.SimNCApiBasics.EResult result;
      UInt32 o_turns;

      result = GetTurnsWp( out o_turns );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_turns;
    }

    /// <summary>
    /// Returns the EMotionType of the motion at i_index, throwing if the lookup does not succeed.
    /// </summary>
    public EMotionType XMotionGetType( UInt32 i_index )
    {
      BrateTor.SimNCApiBasics.EResult result;
      EMotionType o_type = default(EMotionType);

      result = MotionGetType( i_index, out o_type );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }

      return o_type;
    }

    /// <summary>
    /// Applies the same nine start, spindle, turn and angle inputs as XCreate to this existing
    /// container.
    /// </summary>
    public void XReset( BrateTor.SimNCApiBasics.SPoint3 i_startPoint, BrateTor.SimNCApiBasics.SVector3 i_startAxis0, BrateTor.SimNCApiBasics.SVector3 i_startAxis1, BrateTor.SimNCApiBasics.SPoint3 i_spindlePoint, BrateTor.SimNCApiBasics.SVector3 i_spindleDirection, UInt32 i_turnsWp, UInt32 i_turnsTool, double i_angleWp, double i_angleTool )
    {
      BrateTor.SimNCApiBasics.EResult result;

      result = Reset( i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection, i_turnsWp, i_turnsTool, i_angleWp, i_angleTool );
      if( result != BrateTor.SimNCApiBasics.EResult.SUCCESS )
      {
        throw new SimNCException( new BSInfo( result ) );
      }
    }
  }
}
