/*
 * Wraps the result-code calls of a thread motion container in methods that throw on failure. Each
 * X method forwards its arguments to the matching call that returns an EResult, and throws
 * SimNCException with a BSInfo built from that code whenever it is not SUCCESS. XCreate builds a
 * container from a start point, two start axes and a spindle axis. XAddThreadMotion and
 * XAddArcThreadMotion append motions, and each reports the new motion's end axes and index. The
 * getters then read the stored data back by index, or at the start or last position.
 */
namespace BrateTor.SimNCCoreApi
{
    #region USING_DIRECTIVES

    using System.Runtime.InteropServices;
    using BrateTor.SimNCApiBasics;

    #endregion

    /// <summary>
    /// Container for thread motion command descriptions.
    /// <para>
    /// Any thread motion description can have it's own start and end
    /// axis orientation, which means that the corresponding axis will
    /// continuously rotate, even within the motion path.
    /// </para>
    /// </summary>
    public partial class ThreadMotionContainer : TechMotionContainer
    {
        #region PROPERTIES

        /// <summary>
        /// Every instance reports this fixed handle type, whatever its contents.
        /// </summary>
        public override EHandleType HandleType => EHandleType.THREAD_MOTION_CONTAINER;

        public void XAddArcThreadMotion(SPoint3 i_arcCenter, ERotationDirection i_arcDirection, SPoint3 i_endPoint, SVector3 i_endPlaneNormal, uint i_numberOfFullTurns, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out uint o_index)
        {
            // The arc variant also takes a center and a rotation direction. The out values are
            // written by AddArcThreadMotion before its result code is checked.
            EResult ereturn = AddArcThreadMotion(i_arcCenter, i_arcDirection, i_endPoint, i_endPlaneNormal, i_numberOfFullTurns, i_cutting, i_mark, out o_endAxis0, out o_endAxis1, out o_index);
            // A failing code becomes SimNCException, so code after this call runs only on SUCCESS.
            // The caller therefore sees o_index and the end axes only for a motion that was
            // actually added.
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XAddThreadMotion(SPoint3 i_endPoint, SVector3 i_endPlaneNormal, uint i_numberOfFullTurns, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out uint o_index)
        {
            // This is the same forwarding as the arc variant, but without a center or direction.
            // The end axes and index come back through the same out parameters.
            EResult ereturn = AddThreadMotion(i_endPoint, i_endPlaneNormal, i_numberOfFullTurns, i_cutting, i_mark, out o_endAxis0, out o_endAxis1, out o_index);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public static ThreadMotionContainer XCreate(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
        {
            EResult ereturn;
            // Create assigns xreturn through its out argument, so this null is replaced whenever
            // Create returns.
            ThreadMotionContainer xreturn = null;
            ereturn = Create(i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection, out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            // This line is reached only on SUCCESS, so a caller never gets a container back from a
            // failed Create.
            return xreturn;
        }

        public void XGetArcThreadMotion(uint i_index, out SPoint3 o_arcCenter, out ERotationDirection o_arcDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            // Motion i_index is read with eleven out values in one call. On failure the exception
            // means none of them can be used by the caller.
            EResult ereturn = GetArcThreadMotion(i_index, out o_arcCenter, out o_arcDirection, out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1, out o_numberOfFullTurns, out o_cutting, out o_mark);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XGetLastPlane(out SVector3 o_planeNormal, out double o_planeDist)
        {
            // This is the plane counterpart of XGetStartPlane: a normal plus a distance, rather
            // than a point.
            EResult ereturn = GetLastPlane(out o_planeNormal, out o_planeDist);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XGetLastPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            // This is the last-position counterpart of XGetStartPos, with the same
            // point-and-two-axes shape.
            EResult ereturn = GetLastPos(out o_point, out o_axis0, out o_axis1);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XGetPlane(uint i_index, double i_fraction, out SVector3 o_planeNormal, out double o_planeDist)
        {
            // Any index or fraction that GetPlane rejects surfaces as SimNCException rather than
            // as a result code.
            EResult ereturn = GetPlane(i_index, i_fraction, out o_planeNormal, out o_planeDist);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XGetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            // This takes the same index and fraction as XGetPlane, but returns a point and both
            // axes instead of a plane.
            EResult ereturn = GetPos(i_index, i_fraction, out o_point, out o_axis0, out o_axis1);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        /// <summary>
        /// This property simply routes through XGetSize. Every read calls into the core again and
        /// may throw.
        /// </summary>
        public uint Size => XGetSize();

        public uint XGetSize()
        {
            EResult ereturn;
            uint xreturn;
            // The count comes back through the out argument and is returned only if GetSize
            // reported SUCCESS.
            ereturn = GetSize(out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        public void XGetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
        {
            // These are the spindle point and direction given to XCreate or XReset.
            EResult ereturn = GetSpindleAxis(out o_spindlePoint, out o_spindleDirection);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XGetStartPlane(out SVector3 o_planeNormal, out double o_planeDist)
        {
            EResult ereturn = GetStartPlane(out o_planeNormal, out o_planeDist);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XGetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0, out SVector3 o_startAxis1)
        {
            // These are the start point and axes given to XCreate or XReset.
            EResult ereturn = GetStartPos(out o_startPoint, out o_startAxis0, out o_startAxis1);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public void XGetThreadMotion(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            // The straight variant returns the same fields as XGetArcThreadMotion, except the arc
            // center and direction.
            EResult ereturn = GetThreadMotion(i_index, out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1, out o_numberOfFullTurns, out o_cutting, out o_mark);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        public EMotionType XMotionGetType(uint i_index)
        {
            EResult ereturn;
            // MotionGetType overwrites CONSTANT through its out argument. The check below throws
            // on failure, so CONSTANT is never returned as an error value.
            EMotionType xreturn = EMotionType.CONSTANT;
            ereturn = MotionGetType(i_index, out xreturn);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
            return xreturn;
        }

        /// <summary>
        /// Resets the whole container.
        ///
        /// Always call this method before calculation of the numerical description!
        /// </summary>
        public void XReset(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
        {
            // This takes the same start and spindle arguments as XCreate, but applies them to this
            // existing instance instead of creating a new container.
            EResult ereturn = Reset(i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection);
            if (EResult.SUCCESS != ereturn) { throw new SimNCException(new BSInfo(ereturn)); }
        }

        #endregion
    }

}
