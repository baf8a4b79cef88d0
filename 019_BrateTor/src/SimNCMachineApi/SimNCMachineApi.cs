/*
 * Wraps native machine-simulation entry points for collision tests, motion playback, setting axes,
 * ray intersection, recursive destruction and archive files. Each operation reads the Handle of
 * every managed wrapper it is given and converts it with a checked cast to UInt32. It then passes
 * those handles with the numeric arguments to a Module1 function and casts the integer result to
 * EResult. The plain methods return that code, and the X-prefixed methods call them and throw
 * SimNCException on any nonzero code. The return value carries only a status code; the collision
 * and motion calls also pass the handle of a MotionResult, and ray intersection passes a
 * RayIntersectionResult. ArchiveFile instances are obtained through XOpen and then queried for
 * their embedded file names by index.
 */
using BrateTor.SimNCApiBasics;
using System;
using System.Runtime.InteropServices;

namespace BrateTor.SimNCMachineApi
{
    public partial class Global
    {
        /// <summary>
        /// The protected constructor stops code outside Global and its subclasses from creating
        /// instances. The operations here are all called statically.
        /// </summary>
        protected Global() { }

        /// <summary>
        /// Sends the machine, one axis, the start and end values, a static part and a result object
        /// to bsMachine_OneAxisCollisionTest, and returns the code without throwing. If any
        /// argument is null, reading its Handle throws NullReferenceException before the native
        /// call.
        /// </summary>
        public static EResult
        OneAxisCollisionTest(
            Machine i_machine, MachineNodeAxisBase i_axis, Double i_startValue, Double i_endValue, MachineNodeBase i_staticPart, MotionResult i_motionResult)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                // Each checked cast throws OverflowException for a handle value that does not fit
                // in UInt32, instead of silently keeping only its low bits.
                result = (EResult)Module1.bsMachine_OneAxisCollisionTest(
                    checked((UInt32)i_machine.Handle), checked((UInt32)i_axis.Handle), i_startValue, i_endValue, checked((UInt32)i_staticPart.Handle), checked((UInt32)i_motionResult.Handle));

                // This is a bitwise flag test. A code equal to ERROR_TBB_NOT_UP_TO_DATE, or that
                // flag combined with other bits, is returned at once. Any other code falls through
                // to the same return value.
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// Uses the same native entry as the Machine overload; only the object that supplies the
        /// first handle differs.
        /// </summary>
        public static EResult
        OneAxisCollisionTest(
            MachineDescription i_machineDescription, MachineNodeAxisBase i_axis, Double i_startValue, Double i_endValue, MachineNodeBase i_staticPart, MotionResult i_motionResult)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_OneAxisCollisionTest(
                    checked((UInt32)i_machineDescription.Handle), checked((UInt32)i_axis.Handle), i_startValue, i_endValue, checked((UInt32)i_staticPart.Handle), checked((UInt32)i_motionResult.Handle));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// i_checkAll is sent as the Int32 1 for true and 0 for false.
        /// </summary>
        public static EResult
        StaticCollisionTest(
            Machine i_machine, MachineNodeBase i_first, MachineNodeBase i_second, MotionResult i_motionResult, [MarshalAs(UnmanagedType.U1)] Boolean i_checkAll)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_StaticCollisionTest(
                    checked((UInt32)i_machine.Handle), checked((UInt32)i_first.Handle), checked((UInt32)i_second.Handle), checked((UInt32)i_motionResult.Handle), unchecked((Int32)(i_checkAll ? 1 : 0)));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// Same as the Machine overload, with the first handle taken from a MachineDescription.
        /// true is again sent as 1.
        /// </summary>
        public static EResult
        StaticCollisionTest(
            MachineDescription i_machineDescription, MachineNodeBase i_first, MachineNodeBase i_second, MotionResult i_motionResult, [MarshalAs(UnmanagedType.U1)] Boolean i_checkAll)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_StaticCollisionTest(
                    checked((UInt32)i_machineDescription.Handle), checked((UInt32)i_first.Handle), checked((UInt32)i_second.Handle), checked((UInt32)i_motionResult.Handle), unchecked((Int32)(i_checkAll ? 1 : 0)));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// Takes the owner as a BaseClass rather than a Machine. It forwards all seven arguments
        /// unchanged to CollisionTestAlongDirection and throws SimNCException on a nonzero code.
        /// </summary>
        public static void
        XCollisionTestAlongDirection(
            BaseClass i_baseClass, SVector3 i_direction, Double i_distance, MachineNodeBase i_movingPart, MachineNodeBase i_staticPart, Double i_collisionBarrier, MotionResult i_motionResult)
        {
            EResult result = CollisionTestAlongDirection(
                i_baseClass, i_direction, i_distance, i_movingPart, i_staticPart, i_collisionBarrier, i_motionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public static void
        XDestroyRecursive(
            BaseClass i_baseClass)
        {
            EResult result = DestroyRecursive(i_baseClass);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Passes a single handle to bsMachine_DestroyRecursive. The managed i_baseClass object is
        /// not cleared here, so its Handle still holds the same value after the call returns.
        /// </summary>
        public static EResult
        DestroyRecursive(
            BaseClass i_baseClass)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_DestroyRecursive(
                    checked((UInt32)i_baseClass.Handle));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// The axis array and the position array go through unchanged to
        /// OneAxisCollisionTestForHolding, and a nonzero code is thrown.
        /// </summary>
        public static void
        XOneAxisCollisionTestForHolding(
            BaseClass i_baseClass, MachineNodeAxisBase i_machineNodeAxisBase, Double i_startValue, Double i_endValue, MachineNodeBase i_staticPart, MachineNodeAxisBase[] i_machineNodeAxisBaseArray, Double[] i_positionArray, MotionResult i_motionResult)
        {
            EResult result = OneAxisCollisionTestForHolding(
                i_baseClass, i_machineNodeAxisBase, i_startValue, i_endValue, i_staticPart, i_machineNodeAxisBaseArray, i_positionArray, i_motionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public static void
        XPerformMotion(
            AxesMotionContainer i_axesMotionContainer, UInt32 i_startMotion, Double i_startFraction, UInt32 i_endMotion, Double i_endFraction, MotionResult i_motionResult)
        {
            EResult result = PerformMotion(
                i_axesMotionContainer, i_startMotion, i_startFraction, i_endMotion, i_endFraction, i_motionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// The start and end motion indices are already UInt32, so they are sent uncast along with
        /// their fractions. Only the container and result handles go through the checked
        /// conversion.
        /// </summary>
        public static EResult
        PerformMotion(
            AxesMotionContainer i_axesMotionContainer, UInt32 i_startMotion, Double i_startFraction, UInt32 i_endMotion, Double i_endFraction, MotionResult i_motionResult)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_PerformMotion(
                    checked((UInt32)i_axesMotionContainer.Handle), i_startMotion, i_startFraction, i_endMotion, i_endFraction, checked((UInt32)i_motionResult.Handle));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        public static void
        XPerformMotionWithRealTimeLimit(
            AxesMotionContainer i_axesMotionContainer, UInt32 i_startMotion, Double i_startFraction, UInt32 i_endMotion, Double i_endFraction, Double i_realTimeLimit, MotionResult i_motionResult)
        {
            EResult result = PerformMotionWithRealTimeLimit(
                i_axesMotionContainer, i_startMotion, i_startFraction, i_endMotion, i_endFraction, i_realTimeLimit, i_motionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Has the same argument order as PerformMotion, with the Double real-time limit placed
        /// between the end fraction and the result handle.
        /// </summary>
        public static EResult
        PerformMotionWithRealTimeLimit(
            AxesMotionContainer i_axesMotionContainer, UInt32 i_startMotion, Double i_startFraction, UInt32 i_endMotion, Double i_endFraction, Double i_realTimeLimit, MotionResult i_motionResult)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_PerformMotionWithRealTimeLimit(
                    checked((UInt32)i_axesMotionContainer.Handle), i_startMotion, i_startFraction, i_endMotion, i_endFraction, i_realTimeLimit, checked((UInt32)i_motionResult.Handle));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        public static void
        XPerformWholeMotion(
            AxesMotionContainer i_axesMotionContainer, MotionResult i_motionResult)
        {
            EResult result = PerformWholeMotion(i_axesMotionContainer, i_motionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Sends only the container and result handles; no motion indices or fractions are passed.
        /// </summary>
        public static EResult
        PerformWholeMotion(
            AxesMotionContainer i_axesMotionContainer, MotionResult i_motionResult)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_PerformWholeMotion(
                    checked((UInt32)i_axesMotionContainer.Handle), checked((UInt32)i_motionResult.Handle));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        public static void
        XRayIntersection(
            MachineNodeBase i_root, RayIntersectionDescription i_rayIntersectionDescription, RayIntersectionResult i_rayIntersectionResult)
        {
            EResult result = RayIntersection(
                i_root, i_rayIntersectionDescription, i_rayIntersectionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// The root node, the description and the result each cross as a separate handle. If any of
        /// the three is null, the call throws before reaching native code.
        /// </summary>
        public static EResult
        RayIntersection(
            MachineNodeBase i_root, RayIntersectionDescription i_rayIntersectionDescription, RayIntersectionResult i_rayIntersectionResult)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_RayIntersection(
                    checked((UInt32)i_root.Handle), checked((UInt32)i_rayIntersectionDescription.Handle), checked((UInt32)i_rayIntersectionResult.Handle));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        public static void
        XSetAxesWithoutMotion(
            AxesMotionContainer i_axesMotionContainer, UInt32 i_motion, Double i_fraction, MotionResult i_motionResult)
        {
            EResult result = SetAxesWithoutMotion(
                i_axesMotionContainer, i_motion, i_fraction, i_motionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Takes a single motion index and fraction instead of the start and end pairs used by
        /// PerformMotion.
        /// </summary>
        public static EResult
        SetAxesWithoutMotion(
            AxesMotionContainer i_axesMotionContainer, UInt32 i_motion, Double i_fraction, MotionResult i_motionResult)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                result = (EResult)Module1.bsMachine_SetAxesWithoutMotion(
                    checked((UInt32)i_axesMotionContainer.Handle), i_motion, i_fraction, checked((UInt32)i_motionResult.Handle));

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// The axes and their positions arrive as two arrays and are forwarded with the machine to
        /// SetAxesWithoutMotionByAxisArray. A nonzero code throws.
        /// </summary>
        public static void
        XSetAxesWithoutMotionByAxisArray(
            Machine i_machine, MachineNodeAxisBase[] i_machineNodeAxisBaseArray, Double[] i_positionArray, MotionResult i_motionResult)
        {
            EResult result = SetAxesWithoutMotionByAxisArray(
                i_machine, i_machineNodeAxisBaseArray, i_positionArray, i_motionResult);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        public static void
        XStaticCollisionTestAtPosition(
            Machine i_machine, MachineNodeBase i_first, MachineNodeBase i_second, MotionResult i_motionResult, [MarshalAs(UnmanagedType.U1)] Boolean i_checkAll, AxesMotionContainer i_axesMotionContainer, UInt32 i_motion, Double i_fraction)
        {
            EResult result = StaticCollisionTestAtPosition(
                i_machine, i_first, i_second, i_motionResult, i_checkAll, i_axesMotionContainer, i_motion, i_fraction);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }
        }

        /// <summary>
        /// Combines the static collision arguments with a container, motion index and fraction. All
        /// of them go to bsMachine_StaticCollisionTestAtPosition in one call.
        /// </summary>
        public static EResult
        StaticCollisionTestAtPosition(
            Machine i_machine, MachineNodeBase i_first, MachineNodeBase i_second, MotionResult i_motionResult, [MarshalAs(UnmanagedType.U1)] Boolean i_checkAll, AxesMotionContainer i_axesMotionContainer, UInt32 i_motion, Double i_fraction)
        {
            EResult result = EResult.SUCCESS;

            try
            {
                // Unlike StaticCollisionTest, true is sent here as ~0 rather than 1. For true, 1
                // != 0 selects ~0, which is -1 with all 32 bits set; for false, 0 != 0 is false
                // and 0 is sent. The unchecked cast leaves that Int32 as it is.
                result = (EResult)Module1.bsMachine_StaticCollisionTestAtPosition(
                    checked((UInt32)i_machine.Handle), checked((UInt32)i_first.Handle), checked((UInt32)i_second.Handle), checked((UInt32)i_motionResult.Handle), unchecked((Int32)((i_checkAll ? 1 : 0) != 0 ? ~0 : 0)), checked((UInt32)i_axesMotionContainer.Handle), i_motion, i_fraction);

                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return result; }
            }
            finally
            {

            }

            return result;
        }
    }

    public partial class ArchiveFile : BaseClass
    {
        /// <summary>
        /// Outside code cannot construct an ArchiveFile directly. The static XOpen returns one
        /// instead.
        /// </summary>
        protected ArchiveFile() { }

        public override EHandleType HandleType { get { return EHandleType.ARCHIVE_FILE; } }

        /// <summary>
        /// The index goes to GetEmbeddedFileName without being compared to NumberOfEmbeddedFiles
        /// here. An index the call rejects surfaces as a SimNCException.
        /// </summary>
        public string
        XGetEmbeddedFileName(
            UInt32 i_index)
        {
            EResult result;

            string ret = null;

            result = GetEmbeddedFileName(i_index, out ret);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return ret;
        }

        /// <summary>
        /// This property is read-only, and each read calls GetNumberOfEmbeddedFiles again.
        /// </summary>
        public UInt32 NumberOfEmbeddedFiles { get { return XGetNumberOfEmbeddedFiles(); } }

        public UInt32
        XGetNumberOfEmbeddedFiles()
        {
            EResult result;

            UInt32 o_numberOfFiles;

            result = GetNumberOfEmbeddedFiles(out o_numberOfFiles);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return o_numberOfFiles;
        }

        /// <summary>
        /// Opens i_fileName through Open and throws on any nonzero code, so a failed open never
        /// returns the null placeholder.
        /// </summary>
        public static ArchiveFile
        XOpen(
            string i_fileName)
        {
            EResult result;

            ArchiveFile o_archiveFile = null;

            result = Open(i_fileName, out o_archiveFile);

            if (result != 0)
            {
                throw new SimNCException(new BSInfo(result));
            }

            return o_archiveFile;
        }
    }
}
