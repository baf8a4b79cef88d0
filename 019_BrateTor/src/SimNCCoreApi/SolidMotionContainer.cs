/*
 * Wraps the motion container's status-code API in methods that throw instead of returning codes.
 * Each X method forwards its arguments to the matching EResult-returning call on this object. Any
 * result other than SUCCESS becomes a SimNCException carrying a BSInfo built from that code;
 * otherwise the out values are handed back. XCreate builds a container from a start point and two
 * start axes, the XAdd methods add motions and return the index the underlying call reports, and
 * the XGet methods read a motion back by such an index. XReset takes the same start data as
 * XCreate.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    public partial class SolidMotionContainer : BaseMotionContainer
    {
        /// <summary>
        /// Reports this object's kind as SOLID_MOTION_CONTAINER to code that only holds a
        /// BaseMotionContainer and checks HandleType to tell container kinds apart.
        /// </summary>
        public override EHandleType HandleType
        {
            get
            {
                return EHandleType.SOLID_MOTION_CONTAINER;
            }
        }
        /// <summary>
        /// Adds an arc about i_arcCenter in the plane whose normal is i_arcPlaneNormal, ending at
        /// i_endPoint, with i_numberOfFullTurns extra whole turns. It returns the index AddArc
        /// reports, which the XGet methods and XMotionGetType accept.
        /// </summary>
        public uint
        XAddArc(
            SPoint3 i_arcCenter,
            SVector3 i_arcPlaneNormal,
            SPoint3 i_endPoint,
            uint i_numberOfFullTurns)
        {
            EResult RetVal;
            // This default is never returned: on failure the method throws before reaching the
            // return.
            uint o_index = default(uint);
            RetVal = this.AddArc(i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, out o_index);
            // Every status other than SUCCESS throws, including codes that carry extra flags, so
            // callers never see a partial result from this method.
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// Same as XAddArc, but also passes the two axes the motion should end with; the plain arc
        /// variant takes no end axes.
        /// </summary>
        public uint
        XAddArcWithOriChange(
            SPoint3 i_arcCenter,
            SVector3 i_arcPlaneNormal,
            SPoint3 i_endPoint,
            uint i_numberOfFullTurns,
            SVector3 i_endAxis0,
            SVector3 i_endAxis1)
        {
            EResult RetVal;
            uint o_index = default(uint);
            RetVal = this.AddArcWithOriChange(i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_endAxis1, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// Adds a helix around the axis through i_helixAxisPoint along i_helixAxisDirection, ending
        /// at i_endPoint, and returns the index AddHelix reports.
        /// </summary>
        public uint
        XAddHelix(
            SPoint3 i_helixAxisPoint,
            SVector3 i_helixAxisDirection,
            SPoint3 i_endPoint,
            uint i_numberOfFullTurns)
        {
            EResult RetVal;
            uint o_index = default(uint);
            RetVal = this.AddHelix(i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// Helix variant that also passes two end axes, in the same argument order as
        /// XAddArcWithOriChange.
        /// </summary>
        public uint
        XAddHelixWithOriChange(
            SPoint3 i_helixAxisPoint,
            SVector3 i_helixAxisDirection,
            SPoint3 i_endPoint,
            uint i_numberOfFullTurns,
            SVector3 i_endAxis0,
            SVector3 i_endAxis1)
        {
            EResult RetVal;
            uint o_index = default(uint);
            RetVal = this.AddHelixWithOriChange(i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_endAxis1, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// Takes only the two end axes and no end point, and returns the index AddOriChange reports
        /// for the new motion.
        /// </summary>
        public uint
        XAddOriChange(
            SVector3 i_endAxis0,
            SVector3 i_endAxis1)
        {
            EResult RetVal;
            uint o_index = default(uint);
            RetVal = this.AddOriChange(i_endAxis0, i_endAxis1, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// Unlike the other XAdd methods, this returns nothing and hands back the index and both
        /// end axes through out parameters. The end axes are computed by AddRotation, not passed
        /// in, and on failure the exception means the caller gets none of these values.
        /// </summary>
        public void
        XAddRotation(
            SPoint3 i_rotationAxisPoint,
            SVector3 i_rotationAxisDirection,
            SPoint3 i_endPoint,
            uint i_numberOfFullTurns,
            out SVector3 o_endAxis0,
            out SVector3 o_endAxis1,
            out uint o_index)
        {
            EResult RetVal;
            RetVal = this.AddRotation(i_rotationAxisPoint, i_rotationAxisDirection, i_endPoint, i_numberOfFullTurns, out o_endAxis0, out o_endAxis1, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Passes a spindle point and direction along with the end point, and returns the index
        /// AddSpinTranslation reports.
        /// </summary>
        public uint
        XAddSpinTranslation(
            SPoint3 i_spindlePoint,
            SVector3 i_spindleDirection,
            SPoint3 i_endPoint)
        {
            EResult RetVal;
            uint o_index = default(uint);
            RetVal = this.AddSpinTranslation(i_spindlePoint, i_spindleDirection, i_endPoint, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// The simplest add: only the end point is passed, and the result is the index
        /// AddTranslation reports.
        /// </summary>
        public uint
        XAddTranslation(
            SPoint3 i_endPoint)
        {
            EResult RetVal;
            uint o_index = default(uint);
            RetVal = this.AddTranslation(i_endPoint, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// Translation variant that also passes the two axes the motion should end with.
        /// </summary>
        public uint
        XAddTranslationWithOriChange(
            SPoint3 i_endPoint,
            SVector3 i_endAxis0,
            SVector3 i_endAxis1)
        {
            EResult RetVal;
            uint o_index = default(uint);
            RetVal = this.AddTranslationWithOriChange(i_endPoint, i_endAxis0, i_endAxis1, out o_index);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_index;
        }
        /// <summary>
        /// Static factory: the start point and both start axes are given here, before any XAdd
        /// call. A failed Create throws, so a null default container is never returned.
        /// </summary>
        public static SolidMotionContainer
        XCreate(
            SPoint3 i_startPoint,
            SVector3 i_startAxis0,
            SVector3 i_startAxis1)
        {
            EResult RetVal;
            SolidMotionContainer o_newMotionContainer = default(SolidMotionContainer);
            RetVal = SolidMotionContainer.Create(i_startPoint, i_startAxis0, i_startAxis1, out o_newMotionContainer);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_newMotionContainer;
        }
        /// <summary>
        /// Reads back the arc at i_index. Only one pair of axes comes back here, while
        /// XGetArcWithOriChange returns start and end values for each axis.
        /// </summary>
        public void
        XGetArc(
            uint i_index,
            out SPoint3 o_arcCenter,
            out SVector3 o_arcPlaneNormal,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out SVector3 o_axis0,
            out SVector3 o_axis1,
            out uint o_numberOfFullTurns)
        {
            EResult RetVal;
            RetVal = this.GetArc(i_index, out o_arcCenter, out o_arcPlaneNormal, out o_startPoint, out o_endPoint, out o_axis0, out o_axis1, out o_numberOfFullTurns);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// The out order pairs each axis's start and end value (start0, end0, start1, end1), which
        /// differs from the end0-then-end1 order used by XAddArcWithOriChange.
        /// </summary>
        public void
        XGetArcWithOriChange(
            uint i_index,
            out SPoint3 o_arcCenter,
            out SVector3 o_arcPlaneNormal,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out SVector3 o_startAxis0,
            out SVector3 o_endAxis0,
            out SVector3 o_startAxis1,
            out SVector3 o_endAxis1,
            out uint o_numberOfFullTurns)
        {
            EResult RetVal;
            RetVal = this.GetArcWithOriChange(i_index, out o_arcCenter, out o_arcPlaneNormal, out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1, out o_numberOfFullTurns);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Returns the helix axis, both end points, one pair of axes and the turn count for the
        /// helix at i_index.
        /// </summary>
        public void
        XGetHelix(
            uint i_index,
            out SPoint3 o_helixAxisPoint,
            out SVector3 o_helixAxisDirection,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out SVector3 o_axis0,
            out SVector3 o_axis1,
            out uint o_numberOfFullTurns)
        {
            EResult RetVal;
            RetVal = this.GetHelix(i_index, out o_helixAxisPoint, out o_helixAxisDirection, out o_startPoint, out o_endPoint, out o_axis0, out o_axis1, out o_numberOfFullTurns);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Here the turn count comes before the four axis values, while XGetArcWithOriChange puts
        /// it last. Callers must match this order positionally.
        /// </summary>
        public void
        XGetHelixWithOriChange(
            uint i_index,
            out SPoint3 o_helixAxisPoint,
            out SVector3 o_helixAxisDirection,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out uint o_numberOfFullTurns,
            out SVector3 o_startAxis0,
            out SVector3 o_endAxis0,
            out SVector3 o_startAxis1,
            out SVector3 o_endAxis1)
        {
            EResult RetVal;
            RetVal = this.GetHelixWithOriChange(i_index, out o_helixAxisPoint, out o_helixAxisDirection, out o_startPoint, out o_endPoint, out o_numberOfFullTurns, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Reads the current end position and axes through GetLastPos; no index is taken.
        /// </summary>
        public void
        XGetLastPos(
            out SPoint3 o_point,
            out SVector3 o_axis0,
            out SVector3 o_axis1)
        {
            EResult RetVal;
            RetVal = this.GetLastPos(out o_point, out o_axis0, out o_axis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Returns one point plus start and end values for both axes of the motion at i_index.
        /// </summary>
        public void
        XGetOriChange(
            uint i_index,
            out SPoint3 o_point,
            out SVector3 o_startAxis0,
            out SVector3 o_endAxis0,
            out SVector3 o_startAxis1,
            out SVector3 o_endAxis1)
        {
            EResult RetVal;
            RetVal = this.GetOriChange(i_index, out o_point, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Reads a point and axes within the motion at i_index, with i_fraction passed straight to
        /// GetPos unchecked. Any rejected value arrives here as a non-success code and throws.
        /// </summary>
        public void
        XGetPos(
            uint i_index,
            double i_fraction,
            out SPoint3 o_point,
            out SVector3 o_axis0,
            out SVector3 o_axis1)
        {
            EResult RetVal;
            RetVal = this.GetPos(i_index, i_fraction, out o_point, out o_axis0, out o_axis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// The turn count comes third here, before the start and end points, unlike XGetArc and
        /// XGetHelix.
        /// </summary>
        public void
        XGetRotation(
            uint i_index,
            out SPoint3 o_rotationAxisPoint,
            out SVector3 o_rotationAxisDirection,
            out uint o_numberOfFullTurns,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out SVector3 o_startAxis0,
            out SVector3 o_endAxis0,
            out SVector3 o_startAxis1,
            out SVector3 o_endAxis1)
        {
            EResult RetVal;
            RetVal = this.GetRotation(i_index, out o_rotationAxisPoint, out o_rotationAxisDirection, out o_numberOfFullTurns, out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Each read calls XGetSize, so nothing is cached and a failing GetSize throws from a
        /// property getter.
        /// </summary>
        public uint
        Size
        {
            get
            {
                return XGetSize();
            }
        }
        /// <summary>
        /// Returns the count GetSize reports. On failure it throws, so the default of 0 never
        /// escapes as a count.
        /// </summary>
        public uint
        XGetSize()
        {
            EResult RetVal;
            uint o_num = default(uint);
            RetVal = this.GetSize(out o_num);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_num;
        }
        /// <summary>
        /// Returns the spindle point and direction, both end points and one pair of axes for the
        /// motion at i_index.
        /// </summary>
        public void
        XGetSpinTranslation(
            uint i_index,
            out SPoint3 o_spindlePoint,
            out SVector3 o_spindleDirection,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out SVector3 o_axis0,
            out SVector3 o_axis1)
        {
            EResult RetVal;
            RetVal = this.GetSpinTranslation(i_index, out o_spindlePoint, out o_spindleDirection, out o_startPoint, out o_endPoint, out o_axis0, out o_axis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Reads the start point and axes through GetStartPos.
        /// </summary>
        public void
        XGetStartPos(
            out SPoint3 o_startPoint,
            out SVector3 o_startAxis0,
            out SVector3 o_startAxis1)
        {
            EResult RetVal;
            RetVal = this.GetStartPos(out o_startPoint, out o_startAxis0, out o_startAxis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Returns both end points and a single pair of axes for the translation at i_index.
        /// </summary>
        public void
        XGetTranslation(
            uint i_index,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out SVector3 o_axis0,
            out SVector3 o_axis1)
        {
            EResult RetVal;
            RetVal = this.GetTranslation(i_index, out o_startPoint, out o_endPoint, out o_axis0, out o_axis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Returns start and end values of both axes, ordered start0, end0, start1, end1.
        /// </summary>
        public void
        XGetTranslationWithOriChange(
            uint i_index,
            out SPoint3 o_startPoint,
            out SPoint3 o_endPoint,
            out SVector3 o_startAxis0,
            out SVector3 o_endAxis0,
            out SVector3 o_startAxis1,
            out SVector3 o_endAxis1)
        {
            EResult RetVal;
            RetVal = this.GetTranslationWithOriChange(i_index, out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
        /// <summary>
        /// Returns the EMotionType of the motion at i_index. Callers can check it before choosing
        /// which XGet method to call for that index.
        /// </summary>
        public EMotionType
        XMotionGetType(
            uint i_index)
        {
            EResult RetVal;
            EMotionType o_type = default(EMotionType);
            RetVal = this.MotionGetType(i_index, out o_type);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
            return o_type;
        }
        /// <summary>
        /// Passes a new start point and start axes to Reset, the same data XCreate takes, on an
        /// existing container.
        /// </summary>
        public void
        XReset(
            SPoint3 i_startPoint,
            SVector3 i_startAxis0,
            SVector3 i_startAxis1)
        {
            EResult RetVal;
            RetVal = this.Reset(i_startPoint, i_startAxis0, i_startAxis1);
            if (RetVal != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(RetVal));
        }
    }
}
