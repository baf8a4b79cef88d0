namespace BrateTor.SimNCCoreApi
{
  using BrateTor.SimNCApiBasics;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Class for wire motions.
  /// </summary>
  public partial class WireMotionContainer : TechMotionContainer
  {
    /// <summary>
    /// The handle type of this class.
    /// </summary>
    public override EHandleType HandleType
    {
      // The base class reads this value to tell what kind of native container the handle refers
      // to, so it has to stay WIRE_MOTION_CONTAINER for this class.
      get { return BrateTor.SimNCApiBasics.EHandleType.WIRE_MOTION_CONTAINER; }
    }

    /// <summary>
    /// Add an arc arc motion to this instance.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_arcCenter0">
    /// Arc-0 center position.
    /// </param>
    /// <param name="i_direction0">
    /// Arc-0 rotation direction.
    /// </param>
    /// <param name="i_endPoint0">
    /// Arc-0 end point of the arc.
    /// </param>
    /// <param name="i_endDistToPlane0">
    /// Arc-0 end distance to the plane of the arc.
    /// </param>
    /// <param name="i_numberOfFullTurns0">
    /// Arc-0 Number of full arc-turns before the end.
    /// </param>
    /// <param name="i_arcCenter1">
    /// Arc-1 center position.
    /// </param>
    /// <param name="i_direction1">
    /// Arc-1 rotation direction.
    /// </param>
    /// <param name="i_endPoint1">
    /// Arc-1 end point of the arc.
    /// </param>
    /// <param name="i_endDistToPlane1">
    /// Arc-1 end distance to the plane of the arc.
    /// </param>
    /// <param name="i_numberOfFullTurns1">
    /// Arc-1 Number of full arc-turns before the end.
    /// </param>
    /// <param name="i_cutting">
    /// The cutting flag for these positions.
    /// true = cutting, false = not cutting.
    /// </param>
    /// <param name="i_mark">
    /// The mark value for this source piece corresponding to this point.
    /// </param>
    /// <returns>
    /// Index of the added arc arc section.
    /// </returns>
    public uint XAddArcArc(
      BrateTor.SimNCApiBasics.SPoint3 i_arcCenter0,
      ERotationDirection i_direction0,
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint0,
      double i_endDistToPlane0,
      uint i_numberOfFullTurns0,
      BrateTor.SimNCApiBasics.SPoint3 i_arcCenter1,
      ERotationDirection i_direction1,
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint1,
      double i_endDistToPlane1,
      uint i_numberOfFullTurns1,
      [MarshalAs(UnmanagedType.U1)] bool i_cutting,
      uint i_mark
      )
    {
      // The native call fills this in. It is returned only when the call reports OK.
      uint result;
      // Index 0 of each pair describes the arc of one wire guide and index 1 the arc of the other.
      // Both guides move in the same section, so they share one cutting flag and one mark.
      EResult eResult = AddArcArc
        (
        i_arcCenter0,
        i_direction0,
        i_endPoint0,
        i_endDistToPlane0,
        i_numberOfFullTurns0,
        i_arcCenter1,
        i_direction1,
        i_endPoint1,
        i_endDistToPlane1,
        i_numberOfFullTurns1,
        i_cutting,
        i_mark,
        out result
        );

      // Any result other than OK becomes an exception, so the caller never gets an index from a
      // failed add.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // BSInfo carries the native result code, so the caller can see which engine error
        // occurred.
        throw new SimNCException(new BSInfo(eResult));
      }

      // This is the index the engine gave the new section. Pass it to XMotionGetType or XGetArcArc
      // to read the section back.
      return result;
    }

    /// <summary>
    /// Add an arc translation motion to this instance.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_arcCenter0">
    /// Arc center position.
    /// </param>
    /// <param name="i_direction0">
    /// Rotation direction of the arc.
    /// </param>
    /// <param name="i_endPoint0">
    /// End point of the arc.
    /// </param>
    /// <param name="i_endDistToPlane0">
    /// End distance to plane of the arc.
    /// </param>
    /// <param name="i_numberOfFullTurns0">
    /// Number of full arc-turns before the end.
    /// </param>
    /// <param name="i_endPoint1">
    /// End point of the translation.
    /// </param>
    /// <param name="i_endDistToPlane1">
    /// End-distance of the point in the direction of the axis vector.
    /// </param>
    /// <param name="i_cutting">
    /// The cutting flag for these positions.
    /// true = cutting, false = not cutting.
    /// </param>
    /// <param name="i_mark">
    /// The mark value for this source piece corresponding to this point.
    /// </param>
    /// <returns>
    /// Index of the added arc translation section.
    /// </returns>
    public uint XAddArcTranslation(
      BrateTor.SimNCApiBasics.SPoint3 i_arcCenter0,
      ERotationDirection i_direction0,
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint0,
      double i_endDistToPlane0,
      uint i_numberOfFullTurns0,
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint1,
      double i_endDistToPlane1,
      [MarshalAs(UnmanagedType.U1)] bool i_cutting,
      uint i_mark
      )
    {
      // The native call fills this in. It is returned only when the call reports OK.
      uint result;
      // Guide 0 follows an arc and guide 1 a straight line in the same section. Because of this,
      // the arc center, direction and full turns are given only for side 0.
      EResult eResult = AddArcTranslation
        (
        i_arcCenter0,
        i_direction0,
        i_endPoint0,
        i_endDistToPlane0,
        i_numberOfFullTurns0,
        i_endPoint1,
        i_endDistToPlane1,
        i_cutting,
        i_mark,
        out result
        );

      // On failure the exception replaces the return value, so no partial index reaches the
      // caller.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }

      // This is the index of the new section, for use with XGetArcTranslation and XMotionGetType.
      return result;
    }


    /// <summary>
    /// Add a translation arc motion to this instance.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_endPoint0">
    /// Translation endpoint of the motion.
    /// </param>
    /// <param name="i_endDistToPlane0">
    /// End-distance of the point in the direction of the axis vector.
    /// </param>
    /// <param name="i_arcCenter1">
    /// Center of the arc.
    /// </param>
    /// <param name="i_direction1">
    /// Rotation direction.
    /// </param>
    /// <param name="i_endPoint1">
    /// End point of the arc.
    /// </param>
    /// <param name="i_endDistToPlane1">
    /// End distance to plane of the arc.
    /// </param>
    /// <param name="i_numberOfFullTurns1">
    /// Number of full arc-turns before the end.
    /// </param>
    /// <param name="i_cutting">
    /// The cutting flag for these positions.
    /// true = cutting, false = not cutting.
    /// </param>
    /// <param name="i_mark">
    /// The mark value for this source piece corresponding to this point.
    /// </param>
    /// <returns>
    /// Index of the added translation arc section.
    /// </returns>
    public uint XAddTranslationArc(
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint0,
      double i_endDistToPlane0,
      BrateTor.SimNCApiBasics.SPoint3 i_arcCenter1,
      ERotationDirection i_direction1,
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint1,
      double i_endDistToPlane1,
      uint i_numberOfFullTurns1,
      [MarshalAs(UnmanagedType.U1)] bool i_cutting,
      uint i_mark
      )
    {
      // The native call fills this in. It is returned only when the call reports OK.
      uint result;
      // This mirrors XAddArcTranslation: guide 0 moves straight and guide 1 follows the arc. Only
      // side 1 takes a center, a direction and full turns.
      EResult eResult = AddTranslationArc
        (
        i_endPoint0,
        i_endDistToPlane0,
        i_arcCenter1,
        i_direction1,
        i_endPoint1,
        i_endDistToPlane1,
        i_numberOfFullTurns1,
        i_cutting,
        i_mark,
        out result
        );

      // Any result other than OK becomes an exception, so a failed add never returns an index.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }

      // This is the index of the new section, for use with XGetTranslationArc and XMotionGetType.
      return result;
    }


    /// <summary>
    /// Add a translation translation motion to this instance.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_endPoint0">
    /// Translation endpoint 0 of the motion.
    /// </param>
    /// <param name="i_endDistToPlane0">
    /// End-distance to axis of endpoint 0.
    /// </param>
    /// <param name="i_endPoint1">
    /// Translation endpoint 1 of the motion.
    /// </param>
    /// <param name="i_endDistToPlane1">
    /// End-distance to axis of endpoint 1.
    /// </param>
    /// <param name="i_cutting">
    /// The cutting flag for these positions.
    /// true = cutting, false = not cutting.
    /// </param>
    /// <param name="i_mark">
    /// The mark value for this source piece corresponding to this point.
    /// </param>
    /// <returns>
    /// Index of the added translation translation section.
    /// </returns>
    public uint XAddTranslationTranslation(
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint0,
      double i_endDistToPlane0,
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint1,
      double i_endDistToPlane1,
      [MarshalAs(UnmanagedType.U1)] bool i_cutting,
      uint i_mark
      )
    {
      // The native call fills this in. It is returned only when the call reports OK.
      uint result;
      // Both guides move straight, so each side needs only an end point and an end distance. Their
      // start values come from where the previous section ended.
      EResult eResult = AddTranslationTranslation
        (
        i_endPoint0,
        i_endDistToPlane0,
        i_endPoint1,
        i_endDistToPlane1,
        i_cutting,
        i_mark,
        out result
        );

      // Any result other than OK becomes an exception, so a failed add never returns an index.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }

      // This is the index of the new section, for use with XGetTranslationTranslation and
      // XMotionGetType.
      return result;
    }


    /// <summary>
    /// Add a three-point translation-rotation-translation motion to this wire motion.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_translationEndPoint0">
    /// End point to which the source of the axis0 will be translated.
    /// </param>
    /// <param name="i_translationEndPoint1">
    /// End point to which the source of the axis1 will be translated.
    /// </param>
    /// <param name="i_rotationAxis">
    /// Axis around which the holder will be rotated.
    /// </param>
    /// <param name="i_rotationCenter">
    /// A point through which the rotation axis passes.
    /// </param>
    /// <param name="i_endPoint0">
    /// End point of the translation.
    /// </param>
    /// <param name="i_endDistToPlane0">
    /// End distance to xy-plane.
    /// </param>
    /// <param name="i_endDistToPlane1">
    /// End distance to xy-plane.
    /// </param>
    /// <param name="i_numberOfFullTurns">
    /// Number of full rotation turns of the holder around the axis.
    /// </param>
    /// <param name="i_cutting">
    /// The cutting flag for these positions.
    /// true = cutting, false = not cutting.
    /// </param>
    /// <param name="i_mark">
    /// The mark value for this source piece corresponding to this point.
    /// </param>
    /// <param name="o_endAxis0">
    /// Calculated axis0 after the translation-rotation-translation.
    /// </param>
    /// <param name="o_endAxis1">
    /// Calculated axis1 after the translation-rotation-translation.
    /// </param>
    /// <param name="o_endPoint1">
    /// Calculated position1 after the translation-rotation-translation.
    /// </param>
    /// <param name="o_index">
    /// The index of the added translation-rotation-translation section is returned here.
    /// </param>
    public void XAddTranslationTranslationAndRotation(
      BrateTor.SimNCApiBasics.SPoint3 i_translationEndPoint0,
      BrateTor.SimNCApiBasics.SPoint3 i_translationEndPoint1,
      BrateTor.SimNCApiBasics.SVector3 i_rotationAxis,
      BrateTor.SimNCApiBasics.SPoint3 i_rotationCenter,
      BrateTor.SimNCApiBasics.SPoint3 i_endPoint0,
      double i_endDistToPlane0,
      double i_endDistToPlane1,
      uint i_numberOfFullTurns,
      [MarshalAs(UnmanagedType.U1)] bool i_cutting,
      uint i_mark,
      out BrateTor.SimNCApiBasics.SVector3 o_endAxis0,
      out BrateTor.SimNCApiBasics.SVector3 o_endAxis1,
      out BrateTor.SimNCApiBasics.SPoint3 o_endPoint1,
      out uint o_index
      )
    {
      // Unlike the other add methods, this one returns the section index through o_index and also
      // passes back the end axes and end point 1 that the engine worked out. The caller gives only
      // end point 0, so end point 1 follows from the translation and the rotation.
      EResult eResult = AddTranslationTranslationAndRotation
        (
        i_translationEndPoint0,
        i_translationEndPoint1,
        i_rotationAxis,
        i_rotationCenter,
        i_endPoint0,
        i_endDistToPlane0,
        i_endDistToPlane1,
        i_numberOfFullTurns,
        i_cutting,
        i_mark,
        out o_endAxis0,
        out o_endAxis1,
        out o_endPoint1,
        out o_index
        );

      // If this throws, do not rely on the out values. The exception leaves the method before the
      // caller can use them.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Create an instance of this class.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_startPoint0">
    /// Start position0.
    /// </param>
    /// <param name="i_startAxis0">
    /// Start Axis0.
    /// </param>
    /// <param name="i_startAxis1">
    /// Start Axis1.
    /// </param>
    /// <param name="i_startDistToPlane0">
    /// Start distance to the plane.
    /// </param>
    /// <param name="i_startPoint1">
    /// Start position1.
    /// </param>
    /// <param name="i_startDistToPlane1">
    /// Start distance to the plane.
    /// </param>
    /// <param name="i_interpolationType">
    /// Interpolation type that is used in this container.
    /// </param>
    /// <returns>
    /// Instance of this class.
    /// </returns>
    public static WireMotionContainer XCreate(
      SPoint3 i_startPoint0,
      SVector3 i_startAxis0,
      SVector3 i_startAxis1,
      double i_startDistToPlane0,
      SPoint3 i_startPoint1,
      double i_startDistToPlane1,
      EInterpolationType i_interpolationType)
    {
      // This starts as null and is returned only after the engine reports OK. A failed create
      // therefore ends in an exception, never in a null return.
      WireMotionContainer n_result = null;
      // The start values give the state from which the first added section begins. The
      // interpolation type chosen here applies to the whole container.
      EResult eResult = Create(i_startPoint0, i_startAxis0, i_startAxis1, i_startDistToPlane0, i_startPoint1, i_startDistToPlane1, i_interpolationType, out n_result);
      // Any result other than OK becomes an exception, so no half-built instance reaches the
      // caller.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
      // This is the instance the engine created. It is only reached when the create succeeded.
      return n_result;
    }

    /// <summary>
    /// Returns the arc-arc section parameters of this motion at the specified index.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_index">
    /// Index of the arc-arc section to return.
    /// </param>
    /// <param name="o_arcCenter0">
    /// Arc-0 center point.
    /// </param>
    /// <param name="o_arcPlaneNormal0">
    /// Arc-0 plane normal.
    /// </param>
    /// <param name="o_startPoint0">
    /// Arc-0 start point.
    /// </param>
    /// <param name="o_startDistToPlane0">
    /// Arc-0 start distance to plane.
    /// </param>
    /// <param name="o_startGuidePoint0">
    /// Arc-0 start guide point.
    /// </param>
    /// <param name="o_endPoint0">
    /// Arc-0 end point.
    /// </param>
    /// <param name="o_endDistToPlane0">
    /// Arc-0 end distance to plane.
    /// </param>
    /// <param name="o_endGuidePoint0">
    /// Arc-0 end guide point.
    /// </param>
    /// <param name="o_numberOfFullTurns0">
    /// Arc-0 number of full turns.
    /// </param>
    /// <param name="o_arcCenter1">
    /// Arc-1 center point.
    /// </param>
    /// <param name="o_arcPlaneNormal1">
    /// Arc-1 plane normal.
    /// </param>
    /// <param name="o_startPoint1">
    /// Arc-1 start point.
    /// </param>
    /// <param name="o_startDistToPlane1">
    /// Arc-1 start distance to plane.
    /// </param>
    /// <param name="o_startGuidePoint1">
    /// Arc-1 start guide point.
    /// </param>
    /// <param name="o_endPoint1">
    /// Arc-1 end point.
    /// </param>
    /// <param name="o_endDistToPlane1">
    /// Arc-1 end distance to plane.
    /// </param>
    /// <param name="o_endGuidePoint1">
    /// Arc-1 end guide point.
    /// </param>
    /// <param name="o_numberOfFullTurns1">
    /// Arc-1 number of full turns.
    /// </param>
    /// <param name="o_axis0">
    /// Axis-0.
    /// </param>
    /// <param name="o_axis1">
    /// Axis-1.
    /// </param>
    /// <param name="o_cutting">
    /// The cutting flag.
    /// </param>
    /// <param name="o_mark">
    /// The mark value.
    /// </param>
    public void XGetArcArc(uint i_index,
        out BrateTor.SimNCApiBasics.SPoint3 o_arcCenter0,
        out BrateTor.SimNCApiBasics.SVector3 o_arcPlaneNormal0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint0,
        out double o_startDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint0,
        out double o_endDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint0,
        out uint o_numberOfFullTurns0,
        out BrateTor.SimNCApiBasics.SPoint3 o_arcCenter1,
        out BrateTor.SimNCApiBasics.SVector3 o_arcPlaneNormal1,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint1,
        out double o_startDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint1,
        out double o_endDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint1,
        out uint o_numberOfFullTurns1,
        out BrateTor.SimNCApiBasics.SVector3 o_axis0,
        out BrateTor.SimNCApiBasics.SVector3 o_axis1,
        out bool o_cutting,
        out uint o_mark)
    {
      // Call this only for an index whose section type, from XMotionGetType, is the arc-arc kind.
      // The native call decides what happens for other types and for an index at or beyond Size.
      EResult eResult = GetArcArc(i_index, out o_arcCenter0, out o_arcPlaneNormal0, out o_startPoint0, out o_startDistToPlane0, out o_startGuidePoint0, out o_endPoint0, out o_endDistToPlane0, out o_endGuidePoint0, out o_numberOfFullTurns0, out o_arcCenter1, out o_arcPlaneNormal1, out o_startPoint1, out o_startDistToPlane1, out o_startGuidePoint1, out o_endPoint1, out o_endDistToPlane1, out o_endGuidePoint1, out o_numberOfFullTurns1, out o_axis0, out o_axis1, out o_cutting, out o_mark);

      // Any result other than OK becomes an exception. The out values are then never handed to the
      // caller.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Returns the arc-translation section parameters of this instance at the specified index.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_index">
    /// Index of the arc-translation section to return.
    /// </param>
    /// <param name="o_arcCenter0">
    /// Arc center point.
    /// </param>
    /// <param name="o_arcPlaneNormal0">
    /// Arc plane normal.
    /// </param>
    /// <param name="o_startPoint0">
    /// Arc start point.
    /// </param>
    /// <param name="o_startDistToPlane0">
    /// Arc start distance to plane.
    /// </param>
    /// <param name="o_startGuidePoint0">
    /// Arc start guide point.
    /// </param>
    /// <param name="o_endPoint0">
    /// Arc end point.
    /// </param>
    /// <param name="o_endDistToPlane0">
    /// Arc end distance to plane.
    /// </param>
    /// <param name="o_endGuidePoint0">
    /// Arc end guide point.
    /// </param>
    /// <param name="o_numberOfFullTurns0">
    /// Arc number of full turns.
    /// </param>
    /// <param name="o_startPoint1">
    /// Translation start point.
    /// </param>
    /// <param name="o_startDistToPlane1">
    /// Translation start distance to plane.
    /// </param>
    /// <param name="o_startGuidePoint1">
    /// Translation start guide point.
    /// </param>
    /// <param name="o_endPoint1">
    /// Translation end point.
    /// </param>
    /// <param name="o_endDistToPlane1">
    /// Translation end distance to plane.
    /// </param>
    /// <param name="o_endGuidePoint1">
    /// Translation end guide point.
    /// </param>
    /// <param name="o_axis0">
    /// Axis-0.
    /// </param>
    /// <param name="o_axis1">
    /// Axis-1.
    /// </param>
    /// <param name="o_cutting">
    /// The cutting flag.
    /// </param>
    /// <param name="o_mark">
    /// The mark value.
    /// </param>
    public void XGetArcTranslation(uint i_index,
        out BrateTor.SimNCApiBasics.SPoint3 o_arcCenter0,
        out BrateTor.SimNCApiBasics.SVector3 o_arcPlaneNormal0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint0,
        out double o_startDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint0,
        out double o_endDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint0,
        out uint o_numberOfFullTurns0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint1,
        out double o_startDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint1,
        out double o_endDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint1,
        out BrateTor.SimNCApiBasics.SVector3 o_axis0,
        out BrateTor.SimNCApiBasics.SVector3 o_axis1,
        out bool o_cutting,
        out uint o_mark
        )
    {
      // Call this only for an index whose section type, from XMotionGetType, is the
      // arc-translation kind. Only side 0 has arc values here, and side 1 reports just translation
      // points.
      EResult eResult = GetArcTranslation(i_index, out o_arcCenter0, out o_arcPlaneNormal0, out o_startPoint0, out o_startDistToPlane0, out o_startGuidePoint0, out o_endPoint0, out o_endDistToPlane0, out o_endGuidePoint0, out o_numberOfFullTurns0, out o_startPoint1, out o_startDistToPlane1, out o_startGuidePoint1, out o_endPoint1, out o_endDistToPlane1, out o_endGuidePoint1, out o_axis0, out o_axis1, out o_cutting, out o_mark);

      // Any result other than OK becomes an exception, so the out values are never used after a
      // failure.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// This function will return the last position values of this wire instance.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="o_point0">
    /// End point of motion-0.
    /// </param>
    /// <param name="o_axis0">
    /// Orientation of motion-0.
    /// </param>
    /// <param name="o_axis1">
    /// Orientation of motion-1.
    /// </param>
    /// <param name="o_distToPlane0">
    /// End distance to the plane of motion-0.
    /// </param>
    /// <param name="o_guidePoint0">
    /// Guide point of motion-0.
    /// </param>
    /// <param name="o_point1">
    /// End point of motion-1.
    /// </param>
    /// <param name="o_distToPlane1">
    /// End distance to the plane of motion-1.
    /// </param>
    /// <param name="o_guidePoint1">
    /// Guide point of the motion-1.
    /// </param>
    public void XGetLastPos(
      out BrateTor.SimNCApiBasics.SPoint3 o_point0,
      out BrateTor.SimNCApiBasics.SVector3 o_axis0,
      out BrateTor.SimNCApiBasics.SVector3 o_axis1,
      out double o_distToPlane0,
      out BrateTor.SimNCApiBasics.SPoint3 o_guidePoint0,
      out BrateTor.SimNCApiBasics.SPoint3 o_point1,
      out double o_distToPlane1,
      out BrateTor.SimNCApiBasics.SPoint3 o_guidePoint1
      )
    {
      // This reads the state after the last added section. It is where the next add will start.
      EResult eResult = GetLastPos(out o_point0, out o_axis0, out o_axis1, out o_distToPlane0, out o_guidePoint0, out o_point1, out o_distToPlane1, out o_guidePoint1);

      // Any result other than OK becomes an exception, so the out values are never used after a
      // failure.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Get the motion position at the specified index and fractional value.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_index">
    /// Index of the requested position.
    /// </param>
    /// <param name="i_fraction">
    /// The relative distance over motion from 0 to 1.
    /// </param>
    /// <param name="o_point0">
    /// Position on axis0.
    /// </param>
    /// <param name="o_axis0">
    /// Orientation of axis0.
    /// </param>
    /// <param name="o_axis1">
    /// Orientation of axis1.
    /// </param>
    /// <param name="o_distToPlane0">
    /// Distance to the plane of axis0.
    /// </param>
    /// <param name="o_guidePoint0">
    /// Guide point of the axis0-0.
    /// </param>
    /// <param name="o_point1">
    /// Position on axis1.
    /// </param>
    /// <param name="o_distToPlane1">
    /// Distance to the plane of axis1.
    /// </param>
    /// <param name="o_guidePoint1">
    /// Guide point of the axis1-1.
    /// </param>
    public void XGetPos(
      uint i_index,
      double i_fraction,
      out BrateTor.SimNCApiBasics.SPoint3 o_point0,
      out BrateTor.SimNCApiBasics.SVector3 o_axis0,
      out BrateTor.SimNCApiBasics.SVector3 o_axis1,
      out double o_distToPlane0,
      out BrateTor.SimNCApiBasics.SPoint3 o_guidePoint0,
      out BrateTor.SimNCApiBasics.SPoint3 o_point1,
      out double o_distToPlane1,
      out BrateTor.SimNCApiBasics.SPoint3 o_guidePoint1
      )
    {
      // The fraction runs over one section: 0 gives its start and 1 gives its end. For example,
      // index 2 with fraction 0.5 asks for the position halfway along section 2. The engine checks
      // the index and fraction.
      EResult eResult = GetPos(i_index, i_fraction, out o_point0, out o_axis0, out o_axis1, out o_distToPlane0, out o_guidePoint0, out o_point1, out o_distToPlane1, out o_guidePoint1);

      // Any result other than OK becomes an exception, for example when the engine rejects the
      // index or the fraction.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Returns the count of sections inside this motion container.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    public uint Size
    {
      // This asks the engine every time it is read and may throw, so store the value in a local
      // before using it in a loop.
      get { return XGetSize(); }
    }

    /// <summary>
    /// Obtain the number of motion sections in this instance.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <returns>
    /// Number of sections in this instance.
    /// </returns>
    public uint XGetSize()
    {
      // The native call fills this in. It is returned only when the call reports OK.
      uint n_result;
      // The count is the number of sections added since the last create or reset. Valid indexes
      // run from 0 to this count minus 1.
      EResult eResult = GetSize(out n_result);

      // Any result other than OK becomes an exception, so a failed query never returns a count.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }

      // This is the number of sections the engine reported.
      return n_result;
    }

    /// <summary>
    /// This function will return the start position values of this wire instance.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="o_startPoint0">
    /// Start point of motion-0.
    /// </param>
    /// <param name="o_startAxis0">
    /// Start orientation of motion-0.
    /// </param>
    /// <param name="o_startAxis1">
    /// Start orientation of motion-1.
    /// </param>
    /// <param name="o_startDistToPlane0">
    /// Start distance to the plane of motion-0.
    /// </param>
    /// <param name="o_startGuidePoint0">
    /// Start guide point of motion-0.
    /// </param>
    /// <param name="o_startPoint1">
    /// Start position of motion-1.
    /// </param>
    /// <param name="o_startDistToPlane1">
    /// Start distance to the plane of motion-1.
    /// </param>
    /// <param name="o_startGuidePoint1">
    /// Start guide point of motion-1.
    /// </param>
    public void XGetStartPos(
      out BrateTor.SimNCApiBasics.SPoint3 o_startPoint0,
      out BrateTor.SimNCApiBasics.SVector3 o_startAxis0,
      out BrateTor.SimNCApiBasics.SVector3 o_startAxis1,
      out double o_startDistToPlane0,
      out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint0,
      out BrateTor.SimNCApiBasics.SPoint3 o_startPoint1,
      out double o_startDistToPlane1,
      out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint1
      )
    {
      // This returns the state given to XCreate or XReset, not the start of some later section.
      EResult eResult = GetStartPos(out o_startPoint0, out o_startAxis0, out o_startAxis1, out o_startDistToPlane0, out o_startGuidePoint0, out o_startPoint1, out o_startDistToPlane1, out o_startGuidePoint1);

      // Any result other than OK becomes an exception, so the out values are never used after a
      // failure.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Returns the translation-arc section parameters of this motion at the specified index.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_index">
    /// Index of the translation-arc section to return.
    /// </param>
    /// <param name="o_startPoint0">
    /// Translation start point.
    /// </param>
    /// <param name="o_startDistToPlane0">
    /// Translation start distance to plane.
    /// </param>
    /// <param name="o_startGuidePoint0">
    /// Translation start guide point.
    /// </param>
    /// <param name="o_endPoint0">
    /// Translation end point.
    /// </param>
    /// <param name="o_endDistToPlane0">
    /// Translation end distance to plane.
    /// </param>
    /// <param name="o_endGuidePoint0">
    /// Translation end guide point.
    /// </param>
    /// <param name="o_arcCenter1">
    /// Arc center point.
    /// </param>
    /// <param name="o_arcPlaneNormal1">
    /// Arc plane normal.
    /// </param>
    /// <param name="o_startPoint1">
    /// Arc start point.
    /// </param>
    /// <param name="o_startDistToPlane1">
    /// Arc start distance to plane.
    /// </param>
    /// <param name="o_startGuidePoint1">
    /// Arc start guide point.
    /// </param>
    /// <param name="o_endPoint1">
    /// Arc end point.
    /// </param>
    /// <param name="o_endDistToPlane1">
    /// Arc end distance to plane.
    /// </param>
    /// <param name="o_endGuidePoint1">
    /// Arc end guide point.
    /// </param>
    /// <param name="o_numberOfFullTurns1">
    /// Arc number of full turns.
    /// </param>
    /// <param name="o_axis0">
    /// Axis-0.
    /// </param>
    /// <param name="o_axis1">
    /// Axis-1.
    /// </param>
    /// <param name="o_cutting">
    /// The cutting flag.
    /// </param>
    /// <param name="o_mark">
    /// The mark value.
    /// </param>
    public void XGetTranslationArc(uint i_index,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint0,
        out double o_startDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint0,
        out double o_endDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_arcCenter1,
        out BrateTor.SimNCApiBasics.SVector3 o_arcPlaneNormal1,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint1,
        out double o_startDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint1,
        out double o_endDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint1,
        out uint o_numberOfFullTurns1,
        out BrateTor.SimNCApiBasics.SVector3 o_axis0,
        out BrateTor.SimNCApiBasics.SVector3 o_axis1,
        out bool o_cutting,
        out uint o_mark
        )
    {
      // Call this only for an index of the translation-arc kind. Side 0 reports translation
      // values, and the arc values belong to side 1.
      EResult eResult = GetTranslationArc(i_index, out o_startPoint0, out o_startDistToPlane0, out o_startGuidePoint0, out o_endPoint0, out o_endDistToPlane0, out o_endGuidePoint0, out o_arcCenter1, out o_arcPlaneNormal1, out o_startPoint1, out o_startDistToPlane1, out o_startGuidePoint1, out o_endPoint1, out o_endDistToPlane1, out o_endGuidePoint1, out o_numberOfFullTurns1, out o_axis0, out o_axis1, out o_cutting, out o_mark);

      // Any result other than OK becomes an exception, so the out values are never used after a
      // failure.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Returns the translation-translation section parameters of this motion at the specified index.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_index">
    /// Index of the translation-translation section to return.
    /// </param>
    /// <param name="o_startPoint0">
    /// Translation start point-0.
    /// </param>
    /// <param name="o_startDistToPlane0">
    /// Translation start distance to plane-0.
    /// </param>
    /// <param name="o_startGuidePoint0">
    /// Translation start guide point-0.
    /// </param>
    /// <param name="o_endPoint0">
    /// Translation end point-0.
    /// </param>
    /// <param name="o_endDistToPlane0">
    /// Translation end distance to plane-0.
    /// </param>
    /// <param name="o_endGuidePoint0">
    /// Translation end guide point-0.
    /// </param>  
    /// <param name="o_startPoint1">
    /// Translation start point-1.
    /// </param>
    /// <param name="o_startDistToPlane1">
    /// Translation start distance to plane-1.
    /// </param>
    /// <param name="o_startGuidePoint1">
    /// Translation start guide point-1.
    /// </param>
    /// <param name="o_endPoint1">
    /// Translation end point-1.
    /// </param>
    /// <param name="o_endDistToPlane1">
    /// Translation end distance to plane-1.
    /// </param>
    /// <param name="o_endGuidePoint1">
    /// Translation end guide point-1.
    /// </param>
    /// <param name="o_axis0">
    /// Axis-0.
    /// </param>
    /// <param name="o_axis1">
    /// Axis-1.
    /// </param>
    /// <param name="o_cutting">
    /// The cutting flag.
    /// </param>
    /// <param name="o_mark">
    /// The mark value.
    /// </param>
    public void XGetTranslationTranslation(uint i_index,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint0,
        out double o_startDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint0,
        out double o_endDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint1,
        out double o_startDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint1,
        out double o_endDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint1,
        out BrateTor.SimNCApiBasics.SVector3 o_axis0,
        out BrateTor.SimNCApiBasics.SVector3 o_axis1,
        out bool o_cutting,
        out uint o_mark
        )
    {
      // Call this only for an index of the translation-translation kind. Neither side reports a
      // center or full turns.
      EResult eResult = GetTranslationTranslation(i_index, out o_startPoint0, out o_startDistToPlane0, out o_startGuidePoint0, out o_endPoint0, out o_endDistToPlane0, out o_endGuidePoint0, out o_startPoint1, out o_startDistToPlane1, out o_startGuidePoint1, out o_endPoint1, out o_endDistToPlane1, out o_endGuidePoint1, out o_axis0, out o_axis1, out o_cutting, out o_mark);

      // Any result other than OK becomes an exception, so the out values are never used after a
      // failure.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Returns the translation-translation-rotation section parameters of this motion at the specified index.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_index">
    /// Index of the translation-translation-rotation section to return.
    /// </param>
    /// <param name="o_startPoint0">
    /// Translation start point-0.
    /// </param>
    /// <param name="o_startDistToPlane0">
    /// Translation start distance to plane-0.
    /// </param>
    /// <param name="o_startGuidePoint0">
    /// Translation start guide point-0.
    /// </param>
    /// <param name="o_translationEndPoint0">
    /// Translation end point-0.
    /// </param>
    /// <param name="o_startPoint1">
    /// Translation start point-1.
    /// </param>
    /// <param name="o_startDistToPlane1">
    /// Translation start distance to plane-1.
    /// </param>
    /// <param name="o_startGuidePoint1">
    /// Translation start guide point-1.
    /// </param>
    /// <param name="o_translationEndPoint1">
    /// Translation end point-1.
    /// </param>
    /// <param name="o_startAxis0">
    /// Start Axis-0.
    /// </param>
    /// <param name="o_startAxis1">
    /// Start Axis-1.
    /// </param>
    /// <param name="o_rotationAxis">
    /// Rotation Axis.
    /// </param>
    /// <param name="o_rotationCenter">
    /// Rotation Center.
    /// </param>
    /// <param name="o_endPoint0">
    /// End point-0.
    /// </param>
    /// <param name="o_endDistToPlane0">
    /// End distance to plane-0.
    /// </param>
    /// <param name="o_endGuidePoint0">
    /// end guide point-0.
    /// </param>
    /// <param name="o_endPoint1">
    /// End point-1.
    /// </param>
    /// <param name="o_endDistToPlane1">
    /// End distance to plane-1.
    /// </param>
    /// <param name="o_endGuidePoint1">
    /// End guide point-1.
    /// </param>
    /// <param name="o_endAxis0">
    /// End Axis-0.
    /// </param>
    /// <param name="o_endAxis1">
    /// End Axis-1.
    /// </param>
    /// <param name="o_numberOfFullTurns">
    /// Number of full rotation turns.
    /// </param>
    /// <param name="o_cutting">
    /// The cutting flag.
    /// </param>
    /// <param name="o_mark">
    /// The mark value.
    /// </param>
    public void XGetTranslationTranslationAndRotation(uint i_index,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint0,
        out double o_startDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_translationEndPoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_startPoint1,
        out double o_startDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_startGuidePoint1,
        out BrateTor.SimNCApiBasics.SPoint3 o_translationEndPoint1,
        out BrateTor.SimNCApiBasics.SVector3 o_startAxis0,
        out BrateTor.SimNCApiBasics.SVector3 o_startAxis1,
        out BrateTor.SimNCApiBasics.SVector3 o_rotationAxis,
        out BrateTor.SimNCApiBasics.SPoint3 o_rotationCenter,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint0,
        out double o_endDistToPlane0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint0,
        out BrateTor.SimNCApiBasics.SPoint3 o_endPoint1,
        out double o_endDistToPlane1,
        out BrateTor.SimNCApiBasics.SPoint3 o_endGuidePoint1,
        out BrateTor.SimNCApiBasics.SVector3 o_endAxis0,
        out BrateTor.SimNCApiBasics.SVector3 o_endAxis1,
        out uint o_numberOfFullTurns,
        out bool o_cutting,
        out uint o_mark
        )
    {
      // Call this only for an index added with XAddTranslationTranslationAndRotation. This read
      // also returns the start and end axes, because the rotation changes them within the section.
      EResult eResult = GetTranslationTranslationAndRotation(i_index, out o_startPoint0, out o_startDistToPlane0, out o_startGuidePoint0, out o_translationEndPoint0, out o_startPoint1, out o_startDistToPlane1, out o_startGuidePoint1, out o_translationEndPoint1, out o_startAxis0, out o_startAxis1, out o_rotationAxis, out o_rotationCenter, out o_endPoint0, out o_endDistToPlane0, out o_endGuidePoint0, out o_endPoint1, out o_endDistToPlane1, out o_endGuidePoint1, out o_endAxis0, out o_endAxis1, out o_numberOfFullTurns, out o_cutting, out o_mark);

      // Any result other than OK becomes an exception, so the out values are never used after a
      // failure.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }

    /// <summary>
    /// Returns the section type.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_index">
    /// Index of the section from which to obtain the type.
    /// </param>
    /// <returns>
    /// The row section type.
    /// </returns>
    public EWireMotionType XMotionGetType(uint i_index)
    {
      // This holds the native result, which decides whether the type is returned or an exception
      // is thrown.
      EResult eResult;
      // The native call overwrites this start value. CONSTANT never reaches the caller from a
      // failed call, because a failure throws first.
      EWireMotionType n_result = EWireMotionType.CONSTANT;
      // Use the returned type to pick which XGet method can read this index.
      eResult = MotionGetType(i_index, out n_result);

      // Any result other than OK becomes an exception, for example for an index the engine
      // rejects.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }

      // This is the type the engine reported for the index.
      return n_result;
    }

    /// <summary>
    /// Reset this instance to a start motion.
    /// </summary>
    /// <exception cref="SimNCException">Any error that occurred inside the C-API.</exception>
    /// <param name="i_startPoint0">
    /// Start position0.
    /// </param>
    /// <param name="i_startAxis0">
    /// Start Axis0.
    /// </param>
    /// <param name="i_startAxis1">
    /// Start Axis1.
    /// </param>
    /// <param name="i_startDistToPlane0">
    /// Start distance to the plane.
    /// </param>
    /// <param name="i_startPoint1">
    /// Start position1.
    /// </param>
    /// <param name="i_startDistToPlane1">
    /// Start distance to the plane.
    /// </param>
    /// <param name="i_interpolationType">
    /// Interpolation type that is used in this container.
    /// </param>
    public void XReset(
      SPoint3 i_startPoint0,
      SVector3 i_startAxis0,
      SVector3 i_startAxis1,
      double i_startDistToPlane0,
      SPoint3 i_startPoint1,
      double i_startDistToPlane1,
      EInterpolationType i_interpolationType)
    {
      // This takes the same start values as XCreate but reuses this instance. Section indexes
      // handed out before the reset should not be used afterwards.
      EResult eResult = Reset(i_startPoint0, i_startAxis0, i_startAxis1, i_startDistToPlane0, i_startPoint1, i_startDistToPlane1, i_interpolationType);
      // Any result other than OK becomes an exception, so the caller learns when the reset did not
      // succeed.
      if (eResult != BrateTor.SimNCApiBasics.EResult.SUCCESS)
      {
        // The engine's result code is wrapped unchanged in the exception.
        throw new SimNCException(new BSInfo(eResult));
      }
    }
  }
}
