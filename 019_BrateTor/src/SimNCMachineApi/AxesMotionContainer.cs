using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace BrateTor.SimNCMachineApi
{
    public partial class AxesMotionContainer : BaseClass
    {
        /// <summary>
        /// Protected so that instances come only from XCreate or XClone, which receive a container
        /// the engine has already set up.
        /// </summary>
        protected AxesMotionContainer()
        {
        }

        public override EHandleType HandleType
        {
            get
            {
                return EHandleType.AXES_MOTION_CONTAINER;
            }
        }

        /// <summary>
        /// Appends one motion and returns its index in the container. The three arrays are matched
        /// by position, so axis k moves to position k with motion type k.
        /// </summary>
        public uint XAddMotion(
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray // [in] (null not allowed)
            ,
            double[] i_positionArray // [in] (null not allowed)
            ,
            EAxisMotionType[] i_motionTypeArray // [in] (null not allowed)
            ,
            uint i_id // [in]
            )
        {
            uint o_containerMotionIndex;
            // The out index is read only when the result is SUCCESS. On any other result the
            // method throws before returning.
            EResult result = AddMotion(
                i_machineNodeAxisBaseArray, // [in] (null not allowed)
                i_positionArray, // [in] (null not allowed)
                i_motionTypeArray, // [in] (null not allowed)
                i_id, // [in]
                out o_containerMotionIndex // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_containerMotionIndex;
        }

        /// <summary>
        /// Tool-tip-centred variant of XAddMotion. The tool tip reference and offset apply only to
        /// RTCP motions, and the compound axes array must not be null even when it has no entries.
        /// </summary>
        public uint XAddRtcpMotion(
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray // [in] (null not allowed)
            ,
            double[] i_positionArray // [in] (null not allowed)
            ,
            EAxisMotionType[] i_motionTypeArray // [in] (null not allowed)
            ,
            EMotionInterpolationType i_motionInterpolationType // [in]
            ,
            MachineNodeAxisBase i_toolTipReference // [in] (null is not allowed only RTCP/tool tip center rotation)
            ,
            SPoint3 i_toolTipOffset // [in] (RTCP Vector: toolTip reference's embedded coordinate system origin --> tool tip center offset; only RTCP/tool tip center rotation)
            ,
            MachineNodeAxisBase[] i_compoundAxesArray // [in] (null not allowed)
            ,
            uint i_id // [in]
            )
        {
            uint o_containerMotionIndex;
            EResult result = AddRtcpMotion(
                i_machineNodeAxisBaseArray, // [in] (null not allowed)
                i_positionArray, // [in] (null not allowed)
                i_motionTypeArray, // [in] (null not allowed)
                i_motionInterpolationType, // [in]
                i_toolTipReference, // [in] (null is not allowed only RTCP/tool tip center rotation)
                i_toolTipOffset, // [in] (RTCP Vector: toolTip reference's embedded coordinate system origin --> tool tip center offset; only RTCP/tool tip center rotation)
                i_compoundAxesArray, // [in] (null not allowed)
                i_id, // [in]
                out o_containerMotionIndex // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_containerMotionIndex;
        }

        /// <summary>
        /// Returns a new container from the engine's Clone call, so later edits to one container go
        /// through a different handle from the other.
        /// </summary>
        public AxesMotionContainer XClone()
        {
            AxesMotionContainer o_axesMotionContainerClone = null;
            EResult result = Clone(
                out o_axesMotionContainerClone // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_axesMotionContainerClone;
        }

        /// <summary>
        /// Only way to get a container: it is bound to the given machine, which must not be null.
        /// </summary>
        public static AxesMotionContainer XCreate(
            Machine i_machine // [in] (null not allowed)
            )
        {
            AxesMotionContainer o_axesMotionContainer = null;
            EResult result = Create(
                i_machine, // [in] (null not allowed)
                out o_axesMotionContainer // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_axesMotionContainer;
        }

        /// <summary>
        /// Each read calls into the engine and builds a new array, so cache the value inside loops
        /// instead of reading it per iteration.
        /// </summary>
        public MachineNodeAxisBase[] Axes
        {
            get
            {
                return XGetAxes(
                    );
            }
        }

        public MachineNodeAxisBase[] XGetAxes()
        {
            MachineNodeAxisBase[] o_machineNodeAxisBaseArray = null;
            EResult result = GetAxes(
                out o_machineNodeAxisBaseArray // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_machineNodeAxisBaseArray;
        }

        /// <summary>
        /// Gives axis positions inside motion i_index at the given fraction of its time step. The
        /// result follows the order of the axes passed in, not the order of the container's own
        /// axis list.
        /// </summary>
        public double[] XGetAxisPositions(
            uint i_index // [in]
            ,
            double i_fraction // [in] (delta time positions fraction)
            ,
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray // [in] (null not allowed)
            )
        {
            double[] o_positionArray = null;
            EResult result = GetAxisPositions(
                i_index, // [in]
                i_fraction, // [in] (delta time positions fraction)
                i_machineNodeAxisBaseArray, // [in] (null not allowed)
                out o_positionArray // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_positionArray;
        }

        /// <summary>
        /// Both accessors call the engine each time and throw SimNCException on failure, so setting
        /// the property can throw.
        /// </summary>
        public bool IgnoreAllCollisionPairs
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return XGetIgnoreAllCollisionPairs(
                );
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                XSetIgnoreAllCollisionPairs(
                    value // [in]
                    );
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetIgnoreAllCollisionPairs()
        {
            bool o_ignoreCollisionPairs;
            EResult result = GetIgnoreAllCollisionPairs(
                out o_ignoreCollisionPairs // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_ignoreCollisionPairs;
        }

        /// <summary>
        /// The four out values describe one motion and match by position, as in XAddMotion.
        /// </summary>
        public void XGetMotion(
            uint i_index // [in]
            ,
            out MachineNodeAxisBase[] o_axisArray // [out] (null not allowed)
            ,
            out double[] o_positionArray // [out] (null not allowed)
            ,
            out EAxisMotionType[] o_motionTypeArray // [out] (null not allowed)
            ,
            out uint o_id // [out] (null not allowed)
            )
        {
            EResult result = GetMotion(
                i_index, // [in]
                out o_axisArray, // [out] (null not allowed)
                out o_positionArray, // [out] (null not allowed)
                out o_motionTypeArray, // [out] (null not allowed)
                out o_id // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// The count applies to the single motion at i_index, not to the whole container.
        /// </summary>
        public uint XGetNumberOfAxes(
            uint i_index // [in]
            )
        {
            uint o_numberOfAxes;
            EResult result = GetNumberOfAxes(
                i_index, // [in]
                out o_numberOfAxes // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_numberOfAxes;
        }

        /// <summary>
        /// Queried from the engine on every read. Motions added or removed in the meantime change
        /// it.
        /// </summary>
        public uint NumberOfMotions
        {
            get
            {
                return XGetNumberOfMotions(
                    );
            }
        }

        public uint XGetNumberOfMotions()
        {
            uint o_numberOfMotions;
            EResult result = GetNumberOfMotions(
                out o_numberOfMotions // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_numberOfMotions;
        }

        public void XIgnoreAxisLimits(
            MachineNodeAxisBase i_machineNodeAxisBase // [in] (null not allowed)
            ,
            [MarshalAs(UnmanagedType.U1)]
            bool i_ignore // [in] (TRUE to ignore)
            )
        {
            EResult result = IgnoreAxisLimits(
                i_machineNodeAxisBase, // [in] (null not allowed)
                i_ignore // [in] (TRUE to ignore)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// The native call takes the flag as an int: true is sent as -1 (all bits set) and false as
        /// 0, not as 1 and 0.
        /// </summary>
        public EResult IgnoreAxisLimits(
            MachineNodeAxisBase i_machineNodeAxisBase // [in] (null not allowed)
            ,
            [MarshalAs(UnmanagedType.U1)]
            bool i_ignore // [in] (TRUE to ignore)
            )
        {
            // Throws NullReferenceException before reaching the engine if the axis is null,
            // because its Handle is read here.
            uint ta1 = i_machineNodeAxisBase.Handle;
            int ta2 = i_ignore ? -1 : 0; // [in] (TRUE to ignore)
            EResult result = (EResult)bsMachine_AxesMotionContainerIgnoreAxisLimits(
                Handle,
                ta1, // [in] (null not allowed)
                ta2 // [in] (TRUE to ignore)
                );
            return result;
        }

        public void XIgnoreCollisionPair(
            MachineNodeBase i_first // [in]
            ,
            EToolPart i_tool0Part // [in]
            ,
            MachineNodeBase i_second // [in]
            ,
            EToolPart i_tool1Part // [in]
            ,
            ECollisionIgnoreLevel i_collisionIgnoreLevel // [in]
            )
        {
            EResult result = IgnoreCollisionPair(
                i_first, // [in]
                i_tool0Part, // [in]
                i_second, // [in]
                i_tool1Part, // [in]
                i_collisionIgnoreLevel // [in]
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public EResult IgnoreCollisionPair(
            MachineNodeBase i_first // [in]
            ,
            EToolPart i_tool0Part // [in]
            ,
            MachineNodeBase i_second // [in]
            ,
            EToolPart i_tool1Part // [in]
            ,
            ECollisionIgnoreLevel i_collisionIgnoreLevel // [in]
            )
        {
            // Both nodes are read through Handle here, so a null node throws
            // NullReferenceException even though the parameters carry no null note.
            uint ta1 = i_first.Handle;
            // The managed enums are cast straight to the native enums. This only holds while their
            // numeric values stay in step.
            BSCORE_ToolPart ta2 = (BSCORE_ToolPart)i_tool0Part; // [in]
            uint ta3 = i_second.Handle;
            BSCORE_ToolPart ta4 = (BSCORE_ToolPart)i_tool1Part; // [in]
            BSMACHINE_CollisionIgnoreLevel ta5 = (BSMACHINE_CollisionIgnoreLevel)i_collisionIgnoreLevel; // [in]
            EResult result = (EResult)bsMachine_AxesMotionContainerIgnoreCollisionPair(
                Handle,
                ta1, // [in]
                ta2, // [in]
                ta3, // [in]
                ta4, // [in]
                ta5 // [in]
                );
            return result;
        }

        public void XModifyStartPositions(
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray // [in] (null not allowed)
            ,
            double[] i_positionArray // [in] (null not allowed)
            )
        {
            EResult result = ModifyStartPositions(
                i_machineNodeAxisBaseArray, // [in] (null not allowed)
                i_positionArray // [in] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Drops the given number of motions from the front. Indexes of the remaining motions are
        /// assumed to shift down by that count, so earlier indexes from XAddMotion no longer point
        /// at the same motions.
        /// </summary>
        public void XRemoveFrontMotions(
            uint i_numberOfMotionsToRemove // [in]
            )
        {
            EResult result = RemoveFrontMotions(
                i_numberOfMotionsToRemove // [in]
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public EResult RemoveFrontMotions(
            uint i_numberOfMotionsToRemove // [in]
            )
        {
            EResult result = (EResult)bsMachine_AxesMotionContainerRemoveFrontMotions(
                Handle,
                i_numberOfMotionsToRemove // [in]
                );
            return result;
        }

        /// <summary>
        /// XReset and XResetMotions take the same axis and position pairs. ResetIgnoreData is a
        /// separate call, which suggests ignore settings are kept apart from motion resets.
        /// </summary>
        public void XReset(
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray // [in] (null not allowed)
            ,
            double[] i_positionArray // [in] (null not allowed)
            )
        {
            EResult result = Reset(
                i_machineNodeAxisBaseArray, // [in] (null not allowed)
                i_positionArray // [in] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public void XResetIgnoreData()
        {
            EResult result = ResetIgnoreData(
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Clears the settings made by IgnoreAxisLimits, IgnoreCollisionPair and
        /// SetIgnoreAllCollisionPairs.
        /// </summary>
        public EResult ResetIgnoreData()
        {
            EResult result = (EResult)bsMachine_AxesMotionContainerResetIgnoreData(
                Handle
                );
            return result;
        }

        public void XResetMotions(
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray // [in] (null not allowed)
            ,
            double[] i_positionArray // [in] (null not allowed)
            )
        {
            EResult result = ResetMotions(
                i_machineNodeAxisBaseArray, // [in] (null not allowed)
                i_positionArray // [in] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public void XSetIgnoreAllCollisionPairs(
            [MarshalAs(UnmanagedType.U1)]
            bool i_ignoreCollisionPairs // [in] (TRUE to ignore)
            )
        {
            EResult result = SetIgnoreAllCollisionPairs(
                i_ignoreCollisionPairs // [in] (TRUE to ignore)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public EResult SetIgnoreAllCollisionPairs(
            [MarshalAs(UnmanagedType.U1)]
            bool i_ignoreCollisionPairs // [in] (TRUE to ignore)
            )
        {
            // The bool is sent as -1 or 0, the same encoding IgnoreAxisLimits uses.
            int ta1 = i_ignoreCollisionPairs ? -1 : 0; // [in] (TRUE to ignore)
            EResult result = (EResult)bsMachine_AxesMotionContainerSetIgnoreAllCollisionPairs(
                Handle,
                ta1 // [in] (TRUE to ignore)
                );
            return result;
        }
    }
}
