using System;

namespace BrateTor.SimNCControllerApi
{
    /// <summary>
    /// One instance of a channel.
    /// 
    /// This class is a reference to one channel instance.
    /// </summary>
    public partial class Channel : BrateTor.SimNCApiBasics.BaseClass
    {
        /// <summary>
        /// Hidden default constructor.
        /// </summary>
        protected Channel() : base()
        { }


        /// <summary>
        /// This is an overridable property.
        /// Property HandleType returns the handle type of the object that is actually pointed to.
        /// This must be a valid handle type.
        /// </summary>
        /// <returns>Returns the handle type of the object that is actually pointed to.</returns>
        public override BrateTor.SimNCApiBasics.EHandleType HandleType
        {
            // The handle type is fixed to CHANNEL for every instance, so the base class always
            // treats this object as a channel handle.
            get { return BrateTor.SimNCApiBasics.EHandleType.CHANNEL; }
        }


        /**
      @brief Add circular motion toolTipPosition defines the endpose of the motion. 
      The request uses the contral spindle. i_center defines the 
      center of the circle.
    */
        public void XSetMotionToolTipCircularMotion(
        BrateTor.SimNCApiBasics.SPoint3 i_toolTipPosition, 
        uint i_toolTipPositionBitmask, 
        BrateTor.SimNCApiBasics.SPoint3 i_center, 
        uint i_centerBitmask,
        BrateTor.SimNCCoreApi.ERotationDirection i_rotationDirection, 
        uint i_numberOfFullCircles, 
        bool i_sameTargetPointIsFullCircle, 
        uint i_kinematicsIndex)
        {

            // The X-prefixed wrappers turn the EResult style into exceptions. Any result other
            // than SUCCESS becomes a SimNCException that carries a BSInfo built from that result,
            // so callers never see a failure code from these methods.
            BrateTor.SimNCApiBasics.EResult result = SetMotionToolTipCircularMotion(
              i_toolTipPosition,
              i_toolTipPositionBitmask,
              i_center,
              i_centerBitmask,
              i_rotationDirection,
              i_numberOfFullCircles,
              i_sameTargetPointIsFullCircle,
              i_kinematicsIndex);
            // Only SUCCESS counts as success here. Any other value, including non-error status
            // codes, throws.
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Add circular motion. toolTipPosition defines the endpose of the motion. The request uses the 
      control spindle. i_radius defines the radius of the circle.
    */
        public void XSetMotionToolTipCircularMotionWithRadius(
        BrateTor.SimNCApiBasics.SPoint3 i_toolTipPosition, 
        uint i_toolTipPositionBitmask, 
        double i_radius, 
        BrateTor.SimNCCoreApi.ERotationDirection i_rotationDirection,
        uint i_numberOfFullCircles, 
        uint i_kinematicsIndex)
        {
            // The radius variant takes no center point, so the circle is fixed by the end pose,
            // the radius and the rotation direction.
            BrateTor.SimNCApiBasics.EResult result = SetMotionToolTipCircularMotionWithRadius(
               i_toolTipPosition,
               i_toolTipPositionBitmask,
               i_radius,
               i_rotationDirection,
               i_numberOfFullCircles,
               i_kinematicsIndex
              );
            // On failure nothing is returned to the caller, because this wrapper has no command
            // index to hand back.
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
    @brief 
    
    Activates default kinematics:
    - Sets usage mode of  all axes without mapping to unused, 
        except from existing rotation axes
    - Adds new kinematics containt all axes with mapping
    - Activates kinematics

    This feature is usually used as base set-up for machines without machine data.
  */
        public uint XAddActivateDefaultKinematicsSettings(bool i_setRotationAxesUnused)
        {
            // Command-adding wrappers return the queue index reported by the controller. That
            // index is the value accepted later by the break point setters and removers.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddActivateDefaultKinematicsSettings(
              i_setRotationAxesUnused,
              out o_commandIndex);
            // The out index is returned only after the result check. A failed add throws, so the
            // caller never gets an index that was not reported with SUCCESS.
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
        @brief Appends a new kinematics to an active kinematics. 
        
        This adds a second kinematics to the active one, changes the kinematics 
        and switches the axis usage so that all related axes contributing to the new kinematics are used.
        
        The family parameter is taken from the default kinematics or is the default family.
        
        This kinematics may be extended with the same methods as any other kinematics.
    
        @since 2021.15
      */
        public uint XAddAppendKinematicsDefinition(string i_kinematicsDefinitionName)
        {
            // The kinematics definition name is passed through unchecked. Null or unknown names
            // are left to the controller to reject, and that rejection surfaces as a
            // SimNCException.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddAppendKinematicsDefinition(
              i_kinematicsDefinitionName,
              out o_commandIndex
             );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds break command.
    */
        public uint XAddBreak()
        {
            // A break takes no arguments. The only output is its position in the command queue.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddBreak(
            out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Changes the access rights of my component to a foreign component in another channel.
    */
        public uint XAddChangeAccessRight(
          string i_componentName,
          uint i_otherChannel,
          BrateTor.SimNCControllerApi.EAccessRight i_newAccessRight)
        {
            // The other channel is addressed by its numeric index, not by a Channel object.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddChangeAccessRight(
                      i_componentName,
          i_otherChannel,
          i_newAccessRight,
          out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Changes the usage mode of a machine component that is used in a kinematics definition.

      This interface changes only one axis. Use interface AddChangeAxisUsageModeAtMultipleChannels() for 
      group related motions.

      Changes to loop structures:
      
      I.e.: A loop A - B - C - A.
      The kinematics changes via changing kinematics definitions. An orange wall now divides the kinematics structure to the controlled machine 
      structure. Each time that a kinematics definition is about to be changed is is checked if its ends relate to a dedicated machine structure. 
      If so it is divided in the definition so that there will not be an error message. The fragment at the beginning will not be selected to compute
      the axes positions.

      This method changes the slider entry 
    */
        public uint XAddChangeAxisUsageMode(
          uint i_kinematicsIndex,
          string i_axisName,
          BrateTor.SimNCControllerApi.EAxisUsageMode i_usageMode)
        {
            // Only one axis of one kinematics changes per call. Grouped changes across channels go
            // through XAddChangeAxisUsageModeAtMultipleChannels.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddChangeAxisUsageMode(
              i_kinematicsIndex,                        
                      i_axisName,
          i_usageMode,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Changes the usage mode of a machine component that is used in a kinematics definition of multiple channels.

      It is not possible to change an axis from leading to mapped or unused.

      Changes to loop structures:
      
      I.e.: A loop A - B - C - A.
      The kinematics changes via changing kinematics definitions. An orange wall now divides the kinematics structure to the controlled machine 
      structure. Each time that a kinematics definition is about to be changed is is checked if its ends relate to a dedicated machine structure. 
      If so it is divided in the definition so that there will not be an error message. The fragment at the beginning will not be selected to compute
      the axes positions.
    */
        public uint XAddChangeAxisUsageModeAtMultipleChannels(
          string i_axisName,
          BrateTor.SimNCControllerApi.EAxisUsageMode[] i_axisUsageModesArray,
          uint[] i_channelIndicesArray)
        {
            // The usage mode array and the channel index array are passed as given. Pairing them
            // by position, and their lengths, are left to the controller.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddChangeAxisUsageModeAtMultipleChannels(
                i_axisName,
          i_axisUsageModesArray,
          i_channelIndicesArray,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Changes axis usage mode of a carrier axis.
      
      Use case:

      Change axis mapping from spatial to orientational and vice versa in a kinematics definition.
      The axes names in the two masaches stay the same. However their mapping flips. The machine structure remains the same. 

    */
        public uint XAddChangeCoordinateMapping(uint i_kinematicsIndex, string i_axisName, BrateTor.SimNCControllerApi.ECoordinate i_coordinateName)
        {
            // The axis keeps its name. Only the coordinate it maps to in the given kinematics
            // changes.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddChangeCoordinateMapping(
            i_kinematicsIndex, 
            i_axisName, 
            i_coordinateName, 
            out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Check a combination of axesValues at the end of a motion command.
      @param i_axesNamesArray Array of axis names.
      @param i_valuesArray Array of axis values.
      @param i_userDataArray
      @param [out] o_commandIndex Command-index
    */
        public uint XAddCheckAxesValues(
            string[] i_axesNamesArray, 
            double[] i_valuesArray, 
            ulong[] i_userDataArray)
        {
            // The three arrays are forwarded unchanged. Their lengths are not compared here, so a
            // mismatch is reported only through the controller's result.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddCheckAxesValues(
            i_axesNamesArray,
            i_valuesArray,
            i_userDataArray,
            out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }

        
        /**
      @brief Check an axis' value at the end of a motion command.
      @param [in] i_axisName Name of the axis.
      @param [in] i_value New value of the axis.
      @param [in] i_userData Extra user data.
      @param [out] o_commandIndex Command-index
    */
        public uint XAddCheckAxisValue(string i_axisName, double i_value, ulong i_userData)
        {
            // The user data value is carried with the check and not read here.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddCheckAxisValue(
            i_axisName,
            i_value,
            i_userData,
            out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Check a tool tip position at the end of a motion. 
      
      This method uses the kinematics from 
      AddActivateKinematicsDefinition().

      @param [in] i_toolTipPosition Tool tip cordinates
      @param [in] i_toolTipPositionBitmask Bitmask for tool tip position
      @param [in] i_toolOrientation Tool orientation vector
      @param [in] i_toolOrientationBitmask Bitmask for tool orientation
      @param [in] i_userData Extra user data
      @param [out] o_commandIndex Command-index

      @deprecated Low level interface using SPoint3 because of missing support in SWIG.
                  Use interface SetMotionToolTipLinearMotion() for better performance and simpler usage.
                  This interface will be removed in simulation release 2021.9
    */
        public uint XAddCheckToolTipPosition(
          uint i_kinematicsIndex,
                    
          BrateTor.SimNCApiBasics.SPoint3 i_toolTipPosition, 
               uint i_toolTipPositionBitmask,
          BrateTor.SimNCApiBasics.SPoint3 i_toolOrientation, 
               uint i_toolOrientationBitmask,
          ulong i_userData)
        {
            // The bitmasks select which components of the position and the orientation take part
            // in the check.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddCheckToolTipPosition(
                i_kinematicsIndex,
                    
          i_toolTipPosition,
           i_toolTipPositionBitmask,
          i_toolOrientation,
           i_toolOrientationBitmask,
          i_userData,
          out o_commandIndex
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to couple two axes.
      @param [in] i_masterAxis Master axis definition.
      @param [in] i_slaveAxis Slave axis definition.
      @param [in] i_factor Factor for the couplement. 

      If i_factor is negative the slave axis moves in opposite direction.
    */
        public uint XAddCoupleAxis(string i_masterAxis, string i_slaveAxis, double i_factor)
        {
            // The factor's sign sets the direction. A negative factor makes the slave move
            // opposite to the master.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddCoupleAxis(
              i_masterAxis,
              i_slaveAxis,
              i_factor,
              out o_commandIndex
              );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to couple two spindle speeds.
    */
        public uint XAddCoupleSpindleSpeed(string i_masterSpindleName, 
                         string i_slaveSpindleName,
                         bool i_isAdditive)
        {
            // i_isAdditive is forwarded as a flag. Its effect on the slave speed is decided by the
            // controller.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddCoupleSpindleSpeed( 
                i_masterSpindleName,
                i_slaveSpindleName,
                i_isAdditive,
                out o_commandIndex
             );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Releases a coupling.
      @param [in] i_slaveComponent Slave of the coupling.

      @since 2021.7
    */
        public uint XAddDecouple(string i_slaveComponent)
        {
            // This is the general release for a coupling, keyed by the slave component's name. The
            // axis-only and spindle-only variants below are marked obsolete in favour of it.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddDecouple(i_slaveComponent, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Releases a coupling. 
        /// @param [in] i_slaveAxis Slave axis of the coupling.
        /// @deprecated This interface releases axes couplings only and might be removed in future.
        ///             Use the general coupling release interface AddDecouple().
        /// </summary>
        [Obsolete()]
        public uint XAddDecoupleAxis(string i_slaveAxis)
        {
            // [Obsolete] only produces a compiler warning for callers. The call still works.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddDecoupleAxis(i_slaveAxis, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Releases a coupling. 
        /// @param [in] i_spindleName Spindle for spindle speed decoupling. This one can be the master or the slave index.
        /// @deprecated This interface releases spindle couplings only and might be removed in future.
        ///             Use the general coupling release interface AddDecouple().
        /// </summary>
        [Obsolete()]
        public uint XAddDecoupleSpindleSpeed(string i_spindleName)
        {
            // The spindle name may be either side of the coupling.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddDecoupleSpindleSpeed(i_spindleName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
    @brief Adds the a command which suppress existing backOffset.
  */
        public uint XAddDisableBackOffset(bool i_disable, uint i_kinematicsIndex)
        {
            // The kinematics index is forwarded unchanged, so index 0 refers to the active
            // kinematics, as in the push commands.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddDisableBackOffset(i_disable, i_kinematicsIndex, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }

        /**
      @brief Adds the a command which suppress existing frontOffset.
    */
        public uint XAddDisableFrontOffset(bool i_disable, uint i_kinematicsIndex)
        {
            // This mirrors XAddDisableBackOffset for the front offset stack.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddDisableFrontOffset(i_disable, i_kinematicsIndex, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds end of program command.
      @param [out] o_commandIndex Command-index
    */
        public uint XAddEndOfProgram()
        {
            // End of program is queued like any other command and gets its own index.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddEndOfProgram(
            out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
        @brief Adds the a command to close fixture.

        \warning Do not forget to disconnect the machine node afterwards with AddDisconnectMachineNodes().
        */
        public uint XAddFixtureClose(
          string i_fixtureName,
          BrateTor.SimNCMachineApi.MachineNodeBase[] i_machineNodeBaseArray,
          bool i_additionalHoldCheck)
        {
            // Closing a fixture does not disconnect the machine nodes. A separate disconnect
            // command has to be queued afterwards.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddFixtureClose(
                i_fixtureName,
          i_machineNodeBaseArray,
          i_additionalHoldCheck,
          out o_commandIndex
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds the a command to open fixture.
    */
        public uint XAddFixtureOpen(string i_fixtureName)
        {
            // Opening takes only the fixture name. No node array is needed, unlike closing.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddFixtureOpen(i_fixtureName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Flips an axes the within the active kinematics definition to the 
      complementary orientation direction. 

      Prerequisite:
      Carrier axes and the axis direction must be defined in the active definition.
    */
        public uint XAddFlipAxisOfActiveKinematics(string i_axisName)
        {
            // The prerequisite is that the axis and its carrier axes are defined in the active
            // definition. That is checked by the controller, not here.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddFlipAxisOfActiveKinematics(i_axisName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Idle command.
      @param [out] o_commandIndex Command-index
    */
        public uint XAddIdle()
        {
            // An idle command still takes a queue slot and returns an index.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddIdle(
            out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Commits/adds a kinematics definition which was build with the Append interfaces.
      */
        public void XAddKinematicsDefinition(
          string i_kinematicsDefinitionName,
          string i_startMachineNodeName,
          bool i_includeStartNode,
          string i_endMachineNodeName,
          bool i_includeEndNode)
        {
            // Committing a definition returns no command index. This is a definition change, not a
            // queued command, so only failure is reported, as an exception.
            BrateTor.SimNCApiBasics.EResult result = AddKinematicsDefinition(
                i_kinematicsDefinitionName,
                i_startMachineNodeName,
                i_includeStartNode,
                i_endMachineNodeName,
                i_includeEndNode
              );
            // A void wrapper signals success only by not throwing.
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /// <summary>
        /// @brief Commits a kinematics definition as an extension of another 
        ///        kinematics definition.
        /// 
        /// Workflow:
        /// - Copy the complete active kinematics definition with
        ///   CopyCompleteActiveKinematicsDefinition() to a new kinematics definition.
        /// - Append further elements to the new kinematics definition.
        /// - Start this command with the just copied and extended kinematics definition name, the name
        ///   of the original kinematics definition name as base and the machine nodes which where used at the beginning
        ///   and the end of the new definition.
        ///   i_startMachineNode and i_endMachineNode define the machine nodes where the fragment starts or ends.
        ///   So these nodes will not be part of the resulting longer fragment.
        ///   The result will be like kinematicsBase + kinematicsNew(without the first and last link)
        ///   
        ///   A new definition must always be commited with the according "commit" or "add" command.
        /// - After all kinematic fragments are committed the kinematics is selected and switched with
        ///   AddSelectKinematicsDefinition() and AddChangeAxisUsageMode().
        /// 
        /// @since 2021.17
        /// </summary>
        public void XAddKinematicsDefinitionAsExtension(
            string i_newKinematicsDefinitionName,
            string i_baseKinematicsDefinitionName,
            string i_startMachineNodeName,
            string i_endMachineNodeName
        ) {
            // The start and end nodes mark the ends of the fragment and are not part of the
            // result. With base A and new fragment N, the result is A followed by N without its
            // first and last link.
            BrateTor.SimNCApiBasics.EResult result = AddKinematicsDefinitionAsExtension(
                i_newKinematicsDefinitionName,
                i_baseKinematicsDefinitionName,
                i_startMachineNodeName,
                i_endMachineNodeName
             );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }    


        /**
      @brief Adds a command which locks a (controlled) spindle value to a value. 
    */
        public uint XAddLockSpindleValue(string i_spindleName, double i_spindleRpm)
        {
            // The value is taken as a speed in RPM, per the parameter name.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddLockSpindleValue(
                     i_spindleName,
           i_spindleRpm,
          out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds lookahead stopper.
      @param [out] o_commandIndex Command-index
    */
        public uint XAddLookAheadStopper()
        {
            // The lookahead stopper is queued with no parameters.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddLookAheadStopper(
            out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds pass object command.
    */
        public uint XAddPassObject(
          string i_source,
          string i_target)
        {
            // Source and target are object names. They are resolved by the controller.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPassObject(
                   i_source,
          i_target,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
        @brief Adds command to pop front offsets.

      Front offsets are replaced by back offsets
    */
        public uint XAddPopAllOffsetsFromBack(uint i_kinematicsIndex)
        {
            // Per the method's own description, this pops all front offsets and replaces them with
            // back offsets. Despite the name, it is the front side that is popped.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPopAllOffsetsFromBack(
                   i_kinematicsIndex,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to pop back offsets.

      Back offsets are replaced by front offsets
    */
        public uint XAddPopAllOffsetsFromFront(uint i_kinematicsIndex)
        {
            // This mirrors XAddPopAllOffsetsFromBack: back offsets are replaced by front offsets.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPopAllOffsetsFromFront(
                   i_kinematicsIndex,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Pops the last back offset transformation element. This aims to be the transformation which was pushed last.
            It is suggested to use combined commands for pushing and popping offsets.

            Each time that this command is excecuted the last offset transformation from the stack is removed.

            Actual transforamtion without the last back offset transformation is
            front transformation * mapping transformation * rest of back offset transformation stack

            Implementation alters only nodes which are part of the associated controlled structure. The position of leading and slider nodes
            keeps untouched.
    */
        public uint XAddPopOffsetFromBack(uint i_kinematicsIndex)
        {
            // Each execution removes one element, the last one pushed. Popping n times undoes n
            // pushes in reverse order.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPopOffsetFromBack(
          i_kinematicsIndex,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Pops the last front offset transformation element. This aims to be the transformation which was pushed last.
            It is suggested to use combined commands for pushing and popping offsets.

            Each time that this command is excecuted the last offset transformation from the stack is removed.

            Actual transforamtion without the last back offset transformation is
            front transformation * mapping transformation * rest of front offset transformation stack

            Implementation alters only nodes which are part of the associated controlled structure. The position of leading and slider nodes
            keeps untouched.
    */
        public uint XAddPopOffsetFromFront(uint i_kinematicsIndex)
        {
            // This is the front-stack counterpart of XAddPopOffsetFromBack. Only nodes of the
            // controlled structure move.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPopOffsetFromFront(
                   i_kinematicsIndex,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds a preselect state change command to the command queue.
      
      If the target is a carrier-like fixture it cannot change its states because it has only
      one kind of state (closed). 
      
      @param [in] i_carrier Carrier to preselect
      @param [in] i_component Component name or path alias to preselect
      @param [out] o_commandIndex Command-index
    */
        public uint XAddPreselectComponent(
          string i_carrier,
          string i_component)
        {
            // i_component may be a component name or a path alias. A carrier-like fixture has only
            // a closed state, so preselecting there cannot change its state.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPreselectComponent(
          i_carrier,
          i_component,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Adds a preselect state change command to the command queue.
        /// 
        /// If the target is a carrier-like fixture it cannot change its states because it has only
        /// one kind of state (closed). 
        /// 
        /// @param [in] i_carrier Carrier to preselect
        /// @param [in] i_index Index to preselect
        /// @param [out] o_commandIndex Command-index
        /// </summary>
        public uint XAddPreselectIndex(string i_carrier, int i_index)
        {
            // The index is a signed int, unlike the uint indices used elsewhere. The range it
            // accepts is left to the controller.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPreselectIndex(
          i_carrier,
          i_index,
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }        


        /**
      @brief Adds command to push an mirror transformation at a posistion into the controlled machine structure. 

      \param i_kinematicsIndex Index of the kinematics definition. Index 0 is the currently active kinematics.
    */
        public uint XAddPushMirrorAtFront(BrateTor.SimNCControllerApi.EPlane i_mirrorPlane, uint i_kinematicsIndex)
        {
            // Index 0 means the currently active kinematics.
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            result = AddPushMirrorAtFront(
            i_mirrorPlane, 
            i_kinematicsIndex,
            out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to push an additional rotation transformation at a posistion into the controlled structure. 

      \param i_kinematicsIndex Index of the kinematics definition. Index 0 is the currently active kinematics.

    */
        public uint XAddPushRotationAtBack(BrateTor.SimNCApiBasics.SPoint3 i_rotationCenter, 
                             BrateTor.SimNCApiBasics.SVector3 i_rotationDirection, 
                             double i_rotationAngle, 
                             uint i_kinematicsIndex)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The angle, center and direction are forwarded as given. No normalisation of the
            // direction vector happens here.
            result = AddPushRotationAtBack(
                        i_rotationCenter,
           i_rotationDirection,
           i_rotationAngle,
           i_kinematicsIndex, 
           out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to push front a additional rotation transformation at a posistion into the controlled structure. 

      \param i_kinematicsIndex Index of the kinematics definition. Index 0 is the currently active kinematics.
    */
        public uint XAddPushRotationAtFront(BrateTor.SimNCApiBasics.SPoint3 i_rotationCenter, 
                             BrateTor.SimNCApiBasics.SVector3 i_rotationDirection, 
                             double i_rotationAngle, 
                             uint i_kinematicsIndex
                             )
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This is the same as XAddPushRotationAtBack, but the element goes onto the front
            // stack.
            result = AddPushRotationAtFront(
                        i_rotationCenter,
           i_rotationDirection,
           i_rotationAngle,
           i_kinematicsIndex, 
           out o_commandIndex
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to push at the back an additional translation transformation at a posistion into the controlled structure. 

      \param i_kinematicsIndex Index of the kinematics definition. Index 0 is the currently active kinematics.
    */
        public uint XAddPushTranslationAtBack(BrateTor.SimNCApiBasics.SVector3 i_translation, 
                                uint i_kinematicsIndex
                                )
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // A translation needs only a vector, with no center point.
            result = AddPushTranslationAtBack(
          i_translation,
          i_kinematicsIndex, 
          out o_commandIndex
          );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to push at the front an additional translation transformation at a posistion into the controlled structure. 

      \param i_kinematicsIndex Index of the kinematics definition. Index 0 is the currently active kinematics.
    */
        public uint XAddPushTranslationAtFront(BrateTor.SimNCApiBasics.SVector3 i_translation, 
                                uint i_kinematicsIndex
                                )
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This is the front-stack counterpart of XAddPushTranslationAtBack.
            result = AddPushTranslationAtFront(
          i_translation,
          i_kinematicsIndex, 
          out o_commandIndex
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds remove object command.
    */
        public uint XAddRemoveObject(string i_object)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The object is named as a string and resolved by the controller.
            result = AddRemoveObject(
            i_object,
          out o_commandIndex
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
    @brief Reset offsets for all axes of the active coordinate system 
    in the active kinematics to  position 0.
  */
        public uint XAddResetAllLocalAxisOffsets()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This resets local offsets to 0 for every axis of the active coordinate system in the
            // active kinematics. It takes no axis argument.
            result = AddResetAllLocalAxisOffsets(
            out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Select kinematics definition and activate its axis usage modes.
      @param [in] i_kinematicsDefinitionName name of the kinematics definition 
      @param [out] o_commandIndex Command-index
      
    */
        public uint XAddSelectKinematicsDefinition(string i_kinematicsDefinitionName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Selecting a definition also activates that definition's axis usage modes.
            result = AddSelectKinematicsDefinition(i_kinematicsDefinitionName,
            out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
        @brief Adds select tool data command.

      \param i_toolIndex Tool index in map.
      \param i_toolNameAtMap Name of the tool in map.
      \param i_properties Which properties shall be selected.
      \param i_workingToolName Information, which tool shall be selected inside of the working tool. May be NULL for standard tools.
      \param i_kinematicsIndex Carrier node index for the tool. Index 0 is the currently active kinematics.
      \param [out] o_commandIndex Command-index
    */
        public uint XAddSelectToolData(
          int i_toolIndex,
          string i_toolNameAtMap,
          BrateTor.SimNCControllerApi.EToolDataProperty i_properties,
          string i_workingToolName,
          uint i_kinematicsIndex)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // i_workingToolName may be null for standard tools. It is passed on without a check.
            result = AddSelectToolData(
                        i_toolIndex,
           i_toolNameAtMap,
           i_properties,
           i_workingToolName,
           i_kinematicsIndex,
           out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds select wire edm kinematics command.
    */
        public uint XAddSelectWireEdmKinematics(string i_kinematicsDefinition0,
                                  string i_kinematicsDefinition1,
                      BrateTor.SimNCApiBasics.SPoint3 i_planeOrigin0,
                      BrateTor.SimNCApiBasics.SVector3 i_planeXAxis0,
                      BrateTor.SimNCApiBasics.SVector3 i_planeYAxis0,
                      BrateTor.SimNCApiBasics.SPoint3 i_planeOrigin1,
                      BrateTor.SimNCApiBasics.SVector3 i_planeXAxis1,
                      BrateTor.SimNCApiBasics.SVector3 i_planeYAxis1)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Two definitions, each with its own plane given as origin plus X and Y axes. Index
            // suffix 0 belongs to the first definition and suffix 1 to the second.
            result = AddSelectWireEdmKinematics(
                        i_kinematicsDefinition0,
           i_kinematicsDefinition1,
           i_planeOrigin0,
           i_planeXAxis0,
           i_planeYAxis0,
           i_planeOrigin1,
           i_planeXAxis1,
           i_planeYAxis1,
           out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds a command for activating/deactivating the 5-axis machine mode.
      The default machine mode is TCFS. Before 5-axis commands are executed,
      the machine mode needs to be set to AXISTILTING.

      Please refer to the PROgramming user guide for details.
    */
        public uint XAddSet5axisProgrammingMode(
          BrateTor.SimNCControllerApi.EProgrammingMode5axis i_programmingMode5axis)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The default mode is TCFS. 5-axis commands need AXISTILTING to be set first, so this
            // command has to come before them in the queue.
            result = AddSet5axisProgrammingMode(
          i_programmingMode5axis, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Add "set absolute center coordinates modes" command.
    */
        public uint XAddSetAbsoluteCenterCoordinates(
                      BrateTor.SimNCControllerApi.ECoordinate[] i_coordinatesArray,
                      bool[] i_isAbsoluteArray)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The coordinate array and the flag array are paired by position. The lengths are not
            // checked here.
            result = AddSetAbsoluteCenterCoordinates(
                        i_coordinatesArray,
           i_isAbsoluteArray,
           out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Add "set absolute coordinates modes" command.
    */
        public uint XAddSetAbsoluteCoordinates(
          ECoordinate[] i_coordinatesArray,
          bool[] i_isAbsoluteArray)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This pairs coordinates with absolute flags by position, as the center variant does,
            // but for the programmed coordinates.
            result = AddSetAbsoluteCoordinates(
                        i_coordinatesArray,
           i_isAbsoluteArray,
           out o_commandIndex
           );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds command to set an angle synchronization between master and slave spindle.
      @param [in] i_slaveSpindleName Name of the spindle to synchronize.
      @param [in] i_angle Angle between master and slave spindle.
    */
        public uint XAddSetAngleSynchronization(string i_slaveSpindleName, double i_angle)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The angle is relative to the master spindle of the existing coupling. The master is
            // not named here.
            result = AddSetAngleSynchronization(i_slaveSpindleName, i_angle, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      Set axis offset for the named axis to an offset value.
    */
        public uint XAddSetAxisOffset(string i_axis, double i_offset)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The axis is named as a string. Aliases are resolved by the controller.
            result = AddSetAxisOffset(i_axis, i_offset, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Sets the value for an unused axis of a kinematics.
    */
        public uint XAddSetAxisValueForUnusedAxis(uint i_kinematicsIndex, string i_axisName, double i_axisValue)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This applies only to axes that are unused in the given kinematics.
            result = AddSetAxisValueForUnusedAxis(i_kinematicsIndex, i_axisName, i_axisValue, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Sets an unused axis value for a kinematics to the current value.
    */
        public uint XAddSetAxisValueForUnusedAxisToCurrentValue(uint i_kinematicsIndex, string i_axisName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Instead of an explicit value, the axis keeps the value it has when the command is
            // queued or executed, as the controller decides.
            result = AddSetAxisValueForUnusedAxisToCurrentValue(i_kinematicsIndex, i_axisName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Sets the direction for tool radius compensation. 
        /// 
        /// @param i_direction Direction.
        /// @param i_kinematicsIndex Carrier node index for the tool. Index 0 is the currently active kinematics.
        /// </summary>
        public uint XAddSetCompensationDirection(
          BrateTor.SimNCApiBasics.SPoint2 i_direction, 
          uint i_kinematicsIndex
          )
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The direction is a 2D point, so it lies in a plane rather than in space.
            result = AddSetCompensationDirection(
            i_direction,
            i_kinematicsIndex,
            out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Adds command to set compensation radius.
        /// 
        /// @param i_radius Tool radius.
        /// @param i_kinematicsIndex Carrier node index for the tool. Index 0 is the currently active kinematics.
        /// </summary>
        public uint XAddSetCompensationRadius(
          double i_radius, 
          uint i_kinematicsIndex
          )
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The radius is forwarded as given. Sign and range checks are left to the controller.
            result = AddSetCompensationRadius(
            i_radius,
            i_kinematicsIndex,
            out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief 
        /// 
        /// Defines a renamed channel component entry. This is important for cross channel connectivity. It enables access between the individual 
        /// channel components.
        /// 
        /// This interface adds "set component map entry" command to command queue.
        /// </summary>
        public uint XAddSetComponentMapEntry(string i_localName, string i_globalName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This maps a channel-local name to a global name. Cross-channel access to components
            // relies on these entries.
            result = AddSetComponentMapEntry(i_localName, i_globalName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
     @brief Add command to set the constant cutting surface speed limit of the
        control spindle.
   */
        public uint XAddSetConstantCuttingSpeedLimit(string i_spindleName, int i_speedLimit)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The limit is an int, unlike most speeds here, which are double.
            result = AddSetConstantCuttingSpeedLimit(
                i_spindleName,
                i_speedLimit,
                out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
        @brief Set a new Control spindle.

        @param i_spindleName Name of the spindle (or an alias) of the new control 
        spindle
      */
        public uint XAddSetControlSpindle(string i_spindleName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Later tool tip motions use whatever spindle is control spindle when they run, so
            // this changes which spindle they act on.
            result = AddSetControlSpindle(i_spindleName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }        


        /**
      @brief Add command to select the programming mode for (pinion) cutting on the lateral surface of the cylinder. 
      This method sets the mode for the command.
    */
        public uint XAddSetCylinderFrontRapidMotionMode(bool i_isInterpolated)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // true selects interpolated rapid motion on the cylinder front.
            result = AddSetCylinderFrontRapidMotionMode(i_isInterpolated, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Command programms state cylinder mantle radius for cylindrical coordinates.
    */
        public uint XAddSetCylinderMantleRadius(double i_radius)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The radius is stored as state for the following cylindrical-coordinate commands.
            result = AddSetCylinderMantleRadius(i_radius, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Set the absolute/relative value for the feed rate for the next motion command.

      This setting is valid only for the next command of motion type feed. 
      The command queue entry points to the next command of motion type feed
      which is supposed to occure after this command has been set.
      All motion modes and corresponding interfaces can be used with this method, which means:
      - Feed, rapid traverse move.
      - Linear and circular paths.
      - Synchronous and point-to-point motions.
      - Either with activer or inactive 5-axis programming mode.

      @param i_feedRate New feed rate
      @param i_feedRateMode Feed rate mode.
      @param i_valueSettingType Absolute or incremental setting.
      @deprecated Changing the relative behaviour will not be supported any longer in future.

      @see SetFeedRate()
    */
        public uint XAddSetFeedRate(double i_feedRate, 
                      BrateTor.SimNCControllerApi.EFeedRateMode i_feedRateMode, 
                      BrateTor.SimNCControllerApi.EValueSettingType i_valueSettingType)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The rate applies only to the next feed-type motion command. It is not a persistent
            // setting.
            result = AddSetFeedRate(
            i_feedRate,
            i_feedRateMode,
            i_valueSettingType,
            out o_commandIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds set interpolation plane command.

      @param i_plane Interpolation plane.

    */
        public uint XAddSetInterpolationPlane(BrateTor.SimNCControllerApi.EPlane i_plane)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The plane is stored as state for later circular motions.
            result = AddSetInterpolationPlane(i_plane, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Add "set laser state" command.
    */
        public uint XAddSetLaserState(string i_toolComponentName, bool i_laserState)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This switches the laser of the named tool component on or off.
            result = AddSetLaserState(i_toolComponentName, i_laserState, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Set local axis offset for the named axis to an offset value.
              Only axes defined in the active kinematic and in the local coordinate system can be used 
    */
        public uint XAddSetLocalAxisOffset(string i_axis, double i_offset)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Only axes in the active kinematics and in the local coordinate system are accepted.
            result = AddSetLocalAxisOffset(
                i_axis,
                i_offset,
                out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Add command to set the lower constant cutting surface speed limit of the
      control spindle.
    */
        public uint XAddSetLowerConstantCuttingSpeedLimit(string i_spindleName, int i_speedLimit)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This is the lower bound that pairs with XAddSetConstantCuttingSpeedLimit.
            result = AddSetLowerConstantCuttingSpeedLimit(i_spindleName, i_speedLimit, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Add command to set the rapid motion mode.

      @param i_rapidMotionMode Rapid motion mode.
    */
        public uint XAddSetRapidMotionMode(BrateTor.SimNCControllerApi.ERapidMotionMode i_rapidMotionMode)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The mode is forwarded as a single enum value.
            result = AddSetRapidMotionMode(i_rapidMotionMode, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Add command to set the rotation direction of an axis.

      @param i_axisNameArray Name of the axes to set.
      @param i_feedModeArray Rotation mode for feed command.
      @param i_rapidModeArray Rotation mode for rapid command.
    */
        public uint XAddSetRotationDirection(string[] i_axisNameArray, 
                           BrateTor.SimNCControllerApi.ERotationDirection[] i_feedModeArray, 
                           BrateTor.SimNCControllerApi.ERotationDirection[] i_rapidModeArray)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The three arrays are paired by index: axis i gets feedMode i and rapidMode i.
            result = AddSetRotationDirection(
                i_axisNameArray,
                i_feedModeArray,
                i_rapidModeArray,
                out o_commandIndex
              );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Add "set rtcp mode" command.
        /// 
        /// 
        /// If i_activate is true then RTCP mode is enabled, otherwise disabled.
        /// 
        /// See user guide 5AX for further information.
        /// 
        /// @param i_activate true if RTCP shall be activated, otherwise false
        /// @since 2021.11
        /// </summary>
        public uint XAddSetRtcpMode(bool i_activate)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // true enables RTCP and false disables it. Both are queued as commands.
            result = AddSetRtcpMode(i_activate, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Add "set spindle axis positioned off" command. Positions an off axis at the control spindle and disables the spindlen. 
        /// 
        /// Spindle speed is disabled, controlled by local spindle controller and switches to position control. The static axis is now controlled 
        /// by the NC-channel.
        /// 
        /// @param i_spindleName Name of the spindle (or an alias) of the control spindle to set off.
        /// @param i_axisValue Axis position
        /// </summary>
        public uint XAddSetSpindlePositionedOff(string i_spindleName, double i_axisValue)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This hands the spindle to position control at the given axis value. It has to be
            // undone with XAddUnlockSpindleValue.
            result = AddSetSpindlePositionedOff(i_spindleName, i_axisValue, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Changes in the controlling channel the spindle value (speed) of the named spindle.
        /// 
        /// This interface might be used to change the rotational drive speed for a spindle. If for example the spindle
        /// is part of an orientation tool then it will change the angular position. 
        /// 
        /// In general this interface can be used for regular spindles and for spindle axes. 
        /// 
        /// If the named spindle is part of a master-slave spindle synchronziation as a slave, then its
        /// inherited value from master/spindle-coupling will be overwritten.
        /// 
        /// 
        /// @param i_spindleName Name of the spindle (or an alias) of the controlled spindle which value shall be changed.
        /// @param i_spindleRpm New spindle value (speed).
        /// @param i_valueSettingType ABSOLUTE or INCREMENTAL
        ///                           In both cases the value range or increment range 
        ///                           depend on the spindle usage type or geometry.
        ///                           accepted value or increment range in RPM is always 0 <= abs( [speed, increment] ) <= [maximum spindle rotation speed];
        /// </summary>
        public uint XAddSetSpindleValue(string i_spindleName,
                                      double i_spindleRpm,
                                      EValueSettingType i_valueSettingType)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // For a slave spindle this overrides the value it would inherit from its master. In
            // both absolute and incremental modes, the magnitude must lie between 0 and the
            // spindle's maximum speed.
            result = AddSetSpindleValue(
                            i_spindleName,
                            i_spindleRpm,
                            i_valueSettingType,
                            out o_commandIndex
             );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Command to set the lead value for the thread cutting.
        ///        |
        ///        |
        /// 
        /// @param i_leadCoordinate
        /// @param i_leadValue
        /// 
        /// 
        /// Lead value sign convention:    
        /// 
        ///  Value ZCordinate == 0 i.e. infinite in XY
        ///   +: Slave rotates counterclockwise to clockwise if viewed from positive direction of coordinate
        ///   -: Slave rotates clockwise to counterclockwise if viewed from positive direction of coordinate
        ///   
        /// Value ZCoordinate == 1 i.e. infinity in XX
        ///   +: Slave rotates counterclockwise to clockwise
        ///   -: Slave rotates clockwise to counterclockwise
        /// </summary>
        public uint XAddSetThreadCuttingLead(ECoordinate i_leadCoordinate, double i_leadValue)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The sign of the lead value selects the slave's rotation sense, as the sign
            // convention above describes.
            result = AddSetThreadCuttingLead(i_leadCoordinate, i_leadValue, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Sleeps the specified amount of seconds.
    */
        public uint XAddSleep(double i_seconds)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The duration is in seconds and given as a double, so fractions are allowed.
            result = AddSleep(
          i_seconds,
          out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Add command to start constant cutting surface speed mode.
        /// 
        /// @param i_definingCoordinate Defining coordinate for conerstion of constant cutting surface speed to max. spindle speed.
        /// @param i_constantCuttingSpeed Constant cutting surface speed.
        /// </summary>
        public uint XAddStartConstantCuttingSpeed(ECoordinate i_definingCoordinate, double i_constantCuttingSpeed)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The defining coordinate is used to convert the surface speed into a maximum spindle
            // speed.
            result = AddStartConstantCuttingSpeed(i_definingCoordinate, i_constantCuttingSpeed, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Command for invoking the thread cutting mode M95/M96.
        /// 
        /// This affects the special motion for pinion cutting machines.
        /// 
        /// @param i_startAngle Thread start angle
        /// @since 2021.13.0
        /// </summary>
        public uint XAddStartThreadCuttingMode(double i_startAngle)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This starts thread cutting mode and takes a start angle. XAddStopThreadCuttingMode
            // ends it.
            result = AddStartThreadCuttingMode(i_startAngle, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Command to start a axis as a component for turing motion.
        /// 
        /// \param i_axisName The axis (or an alias) to use for u-axis turning motion.
        /// </summary>
        public uint XAddStartUAxisTurning(string i_axisName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This axis is used for u-axis turning until XAddStopUAxisTurning is queued.
            result = AddStartUAxisTurning(i_axisName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }        


        /// <summary>
        /// @brief Add command to stop constant cutting surface speed mode.
        /// </summary>
        public uint XAddStopConstantCuttingSpeed()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This ends the mode started by XAddStartConstantCuttingSpeed.
            result = AddStopConstantCuttingSpeed(out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Command for invoking the thread cutting mode M95/M96.
        /// 
        /// This affects the special motion for pinion cutting machines.
        /// </summary>
        public uint XAddStopThreadCuttingMode()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This ends the mode started by XAddStartThreadCuttingMode and takes no arguments.
            result = AddStopThreadCuttingMode(out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Command to stop using a rotation axis as a slater for u-axis turning.
        /// </summary>
        public uint XAddStopUAxisTurning()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // No axis name is needed to stop u-axis turning.
            result = AddStopUAxisTurning(out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Swaps axes of the active kinematics definition. Usefull for kinematics with Kardan couplings.
    */
        public uint XAddSwapAxesOfActiveKinematics(string i_axisName0, string i_axisName1)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Both axes must belong to the active kinematics definition.
            result = AddSwapAxesOfActiveKinematics(i_axisName0, i_axisName1, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds swap object command.
    */
        public uint XAddSwapObjects(string i_object0,
                      string i_object1)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The two objects are named as strings and resolved by the controller.
            result = AddSwapObjects(i_object0,
                      i_object1,
                      out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds a synchronization barrier.

      The barrier is passed if all participating channels have reached it.
    */
        public uint XAddSyncBarrier(
          string i_barrierName,
          uint[] i_otherChannelsArray)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The barrier is passed only when all the listed channels have reached it. The barrier
            // name ties the matching commands across channels together.
            result = AddSyncBarrier(
                  i_barrierName,
          i_otherChannelsArray,
          out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds a command for a lock-section.

      Starts a lock section in the issuing channel.
      Only one channel can hold the lock resource.
      Calling this interface expects that the according unlock section is placed somewhere in the command queue.

      @param i_lockName Name of the lock resource
    */
        public uint XAddSyncLock(string i_lockName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Only one channel can hold the lock. A matching XAddSyncUnlock with the same name has
            // to follow in the queue.
            result = AddSyncLock(
          i_lockName,
          out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Called by parallel running channels. 
        /// A channel passes the command if all channels, which have a wait command wth the same name and
        /// the actual carrier node.
        /// A channel which did not have this wait command with that name will not be checked.
        /// </summary>
        public uint XAddSyncPass(string i_syncName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This passes once the channels that have a wait with the same name and the same
            // carrier node are there. Channels without such a wait are not checked.
            result = AddSyncPass(
              i_syncName,
              out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
      @brief Adds an unlock command.
      @param i_lockName Name of the lock resource
    */
        public uint XAddSyncUnlock(string i_lockName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The lock name has to match the one given to XAddSyncLock.
            result = AddSyncUnlock(
                      i_lockName,
          out o_commandIndex
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Called by parallel running channels. A channel waits until all synchronizied channels reached a specified state.
        /// 
        /// This waits until all other channels reached the sync-point with the same name and the same carrier node as the actual channel
        /// 
        /// WARNING: This method will stop execution until all other channels have reached the sync point. All hosts which serve the 
        ///          other related channels must be online an connected. Otherwise a global deadlock situation may occur. This can only
        ///          be solved by disconnecting or terminating one host.
        /// 
        /// To setup thread safety between multiple channels use SyncBarriers or Locks instead.
        /// 
        ///   
        /// @param i_syncName Unique identifier. Only sync commands with the same identifier are
        ///                    waiting for each other.
        /// </summary>
        public uint XAddSyncWait(string i_syncName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This can block until every related channel reaches the same sync point. If a host
            // serving one of those channels is offline, all channels can deadlock.
            result = AddSyncWait(i_syncName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Command to switch back to controlled spindle speed.
        /// 
        /// 
        /// @param i_spindleName Name of the spindle (or an alias) to set back to controlled. 
        ///                      Must be positioned off before.
        /// 
        /// Requires the according "AddSetSpindlePositionedOff" command beforewards.
        /// 
        /// Spindle speed is switched to spindle controller, the position control is switched to simulation. 
        /// This program starts with an interpolation stop.
        /// </summary>
        public uint XAddUnlockSpindleValue(string i_spindleName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // A positioned-off command for the same spindle is required earlier in the queue.
            result = AddUnlockSpindleValue(i_spindleName, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Adds a user event to simulator command queue.
        /// 
        /// 
        /// \param i_simulationEvent What type of event shall be communicated
        /// \param i_userData
        /// </summary>
        public uint XAddUserEvent(ESimulationEvent i_simulationEvent, ulong i_userData)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // The user data is passed through with the event.
            result = AddUserEvent(i_simulationEvent, i_userData, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Adds a user event to simulator command queue.
        /// 
        /// 
        /// \param i_simulationEvent What type of event shall be communicated
        /// \param i_userData
        /// \param i_userText
        /// </summary>
        public uint XAddUserEventWithText(ESimulationEvent i_simulationEvent, ulong i_userData, string i_userText)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This works like XAddUserEvent, with free text added.
            result = AddUserEventWithText(i_simulationEvent, i_userData, i_userText, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// Add "begin command group" command.
        /// </summary>
        public uint XBeginCommandGroup(
          BrateTor.SimNCControllerApi.ECommandGroupType i_type
          )
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // Every group begun here needs a matching XEndCommandGroup.
            result = BeginCommandGroup(i_type, out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /// <summary>
        /// @brief Clones kinematics definition.
        /// 
        /// This command clones an existing kinematics definition. The new kinematics definition must
        /// not exist yet.
        /// This method can be used to constuct derived kinematics definitions
        /// which are modification of the parent kinematics definition.
        /// 
        /// @param i_oldKinematicsDefinitionName
        /// @param i_newKinematicsDefinitionName
        /// 
        /// @since 2021.9
        /// </summary>
        public void XCloneKinematicsDefinition(string i_oldKinematicsDefinitionName, string i_newKinematicsDefinitionName)
        {
            // The new name must not exist yet.
            BrateTor.SimNCApiBasics.EResult result = CloneKinematicsDefinition(
              i_oldKinematicsDefinitionName,
              i_newKinematicsDefinitionName
             );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /// <summary>
        /// This copies the active kinematics at the given index into a new named definition. It is
        /// the first step of the extension workflow described at
        /// XAddKinematicsDefinitionAsExtension.
        /// </summary>
        public void XCopyCompleteActiveKinematicsDefinition(
          uint i_kinematicsIndex,
          string i_kinematicsDefinitionName
          )
        {
            // No command index comes back. Only failure is reported.
            BrateTor.SimNCApiBasics.EResult result = CopyCompleteActiveKinematicsDefinition(
          i_kinematicsIndex,
          i_kinematicsDefinitionName
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Ends command group.

        @return SUCCESS
                ERROR_NO_CURRENT_COMMAND_GROUP
     */
        public void XEndCommandGroup()
        {
            // Ending a group with none open yields ERROR_NO_CURRENT_COMMAND_GROUP, which this
            // wrapper throws.
            BrateTor.SimNCApiBasics.EResult result = EndCommandGroup();
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Ends command group.

      @return SUCCESS
              ERROR_NO_CURRENT_COMMAND_GROUP
   */
        public BrateTor.SimNCApiBasics.EResult EndCommandGroup()
        {
            // The result starts as SUCCESS. If the native call throws, the exception propagates
            // and this value is never mapped.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // The native call receives only the channel handle.
                i_result = Module1.bsController_ChannelEndCommandGroup(
                    this.Handle);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always translated by MapResult, so callers only ever see
                // EResult values.
                return MapResult(i_result);
            }

        }


        /**
      Evaluate kinematics definition: Returns tool point position and tool point driection according to given input values.
    */
        public void XEvaluateKinematicsDefinition(
          string i_kinematicsDefinitionName,
          uint i_startIndex,
          uint i_endIndex,
          BrateTor.SimNCControllerApi.MachineComponent[] i_machineComponentArray,
          double[] i_valueArray,
          SimNCApiBasics.SPoint3 i_position,
          SimNCApiBasics.SVector3 i_direction0,
          SimNCApiBasics.SVector3 i_direction1,
          out SimNCApiBasics.SPoint3 o_targetPosition,
          out SimNCApiBasics.SVector3 o_targetDirection0,
          out SimNCApiBasics.SVector3 o_targetDirection1)
        {
            // The elements from i_startIndex to i_endIndex are evaluated with the given component
            // values. The input position and two directions are transformed into the three
            // outputs.
            BrateTor.SimNCApiBasics.EResult result = EvaluateKinematicsDefinition(
                                            i_kinematicsDefinitionName,
          i_startIndex,
          i_endIndex,
          i_machineComponentArray,
          i_valueArray,
          i_position,
          i_direction0,
          i_direction1,
          out o_targetPosition,
          out o_targetDirection0,
          out o_targetDirection1);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      Object keeps queued to wait for command execution.
    */
        public uint XFinishMotionCommand()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_commandIndex;
            // This closes the motion being built and queues it. The returned index identifies the
            // queued command.
            result = FinishMotionCommand(out o_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandIndex;
        }


        /**
   @brief Property returning the structure of command pointers of a command.

   Member vstrInfo contains element descriptions structured depending on the commad type.

   @return Command pointer structure. Zero-command structure on errors.
 */
        public BrateTor.SimNCControllerApi.SCommandPointer ActiveCommand
        {
            // The getter throws on failure instead of returning the zero structure.
            get { return XGetActiveCommand(); }
        }


        /**
   @brief Returns the structure of command pointers of a command.

   Member vstrInfo contains element descriptions structured depending on the commad type.

   @return Command pointer structure. Zero-command structure on errors.
 */
        public BrateTor.SimNCControllerApi.SCommandPointer XGetActiveCommand()
        {
            BrateTor.SimNCApiBasics.EResult result;
            BrateTor.SimNCControllerApi.SCommandPointer o_commandInfo;
            // The pre-initialisation is overwritten, because the callee must assign an out
            // argument.
            o_commandInfo = new BrateTor.SimNCControllerApi.SCommandPointer();
            result = GetActiveCommand(
            out o_commandInfo);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_commandInfo;
        }


        /*
          @brief Get name of active kinematics definition.
        */
        public string XGetActiveKinematicsDefinition(uint i_kinematicsIndex)
        {
            BrateTor.SimNCApiBasics.EResult result;
            string o_name = null;
            // Index 0 refers to the active kinematics.
            result = GetActiveKinematicsDefinition(i_kinematicsIndex, out o_name);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_name;
        }


        /// <summary>
        /// Returns the current programmed coordinates of the toolTip position of active kinematic, i.e.
        /// the values which are requested by tool/downstream kinematics in the programmed coordinate system and the resulting
        /// angular position of the orientation (directed at the saddle like the tool orientation).
        /// 
        /// Since today we assume that there will not be translations in B-orientation interpolations.
        /// The programmed angular positions do not contain translational parts.
        /// 
        /// If i_kinematicsIndex is 0 then the data will be given with regard to the actual active saddle.
        /// This way of obtaining the programmed position has been introduced with version 2021.2.7.
        /// 
        /// Since 2021.3: Because the result now may be given with regard to the device before the active
        /// one, the results are called device position and device orientation.
        /// 
        /// These data can be taken for invoking height compensation, because they are given in 
        /// the active saddles device coordinates.
        /// 
        /// Buffered commands can destroy the stop position read immediately after a move 
        /// until the point where the tool starts moving.
        /// 
        /// A similar method which returns the original NC-Cordinate system can be found at GetProgrammedCoordinate().
        /// This interface returns the current position in NC-Coordinates and not in the programmed coordinates.  
        /// </summary>
        /// <param name="i_kinematicsIndex">Actual device. Index 0 takes the currently active kinematics.</param>
        /// <param name="o_toolTipPosition">Device position: Tool position in the coordinate system at the point 
        ///                                           where the tool (spindle) enters the saddle (tool carrier)</param>
        /// <param name="o_toolOrientation">Device orientation: Orientation in the same coordinates.</param>
        public void XGetActiveProgrammedCoordinate(uint i_kinematicsIndex, out SimNCApiBasics.SPoint3 o_toolTipPosition, 
                                                  out SimNCApiBasics.SPoint3 o_toolOrientation)
        {
            // Index 0 means the active saddle. Buffered commands can change the result read right
            // after a move, until the tool starts moving.
            BrateTor.SimNCApiBasics.EResult result = GetActiveProgrammedCoordinate(i_kinematicsIndex, out o_toolTipPosition, 
                                                  out o_toolOrientation);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
   @brief Returns transformation of tool offset corresponsing to actual kinematics.
 */
        public BrateTor.SimNCApiBasics.STransformation3 XGetActiveToolOffset(uint i_kinematicsIndex)
        {
            BrateTor.SimNCApiBasics.EResult result;
            BrateTor.SimNCApiBasics.STransformation3 o_transformation;
            o_transformation = new BrateTor.SimNCApiBasics.STransformation3();
            // The transformation returned is the one for the given kinematics index.
            result = GetActiveToolOffset(
          i_kinematicsIndex,
          out o_transformation);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_transformation;
        }


        public BrateTor.SimNCApiBasics.STransformation3 XGetActiveWorkpieceOffset(uint i_kinematicsIndex)
        {
            BrateTor.SimNCApiBasics.EResult result;
            BrateTor.SimNCApiBasics.STransformation3 o_transformation;
            o_transformation = new BrateTor.SimNCApiBasics.STransformation3();
            // This returns the workpiece offset for the kinematics at the given index, in the same
            // way XGetActiveToolOffset returns the tool offset.
            result = GetActiveWorkpieceOffset(
          i_kinematicsIndex,
                    
          out o_transformation);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_transformation;
        }


        /// <summary>
        /// @brief Returns global name of i_channelComponentName.
        /// 
        /// @param [in] i_channelComponentName Name of the local component name.
        /// @param [out] o_globalName Name of the globally visible component.
        /// </summary>
        public string XGetComponentMapEntry(string i_channelComponentName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            string o_globalName = null;
            // This looks up the global name for a channel-local component name set by
            // XAddSetComponentMapEntry.
            result = GetComponentMapEntry(
                       i_channelComponentName,
          out o_globalName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_globalName;
        }


        /**
      @brief Property returning the current control spindle.

      @param [out] o_controlSpindle Control spindle node
    */
        public BrateTor.SimNCControllerApi.MachineComponent ControlSpindle
        {
            // Each read calls into the controller, so two reads can differ.
            get { return XGetControlSpindle(); }
        }


        /**
      @brief Returns the current control spindle.

      @param [out] o_controlSpindle Control spindle node
    */
        public BrateTor.SimNCControllerApi.MachineComponent XGetControlSpindle()
        {
            BrateTor.SimNCApiBasics.EResult result;
            BrateTor.SimNCControllerApi.MachineComponent o_controlSpindle = null;
            // The initial null is replaced by the callee. Failure throws instead of returning
            // null.
            result = GetControlSpindle(
          out o_controlSpindle);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_controlSpindle;
        }


        /**
      @brief Returns the current coordinates of the toolTip position of active kinematic, i.e.
             the values which are requested by tool/downstream kinematics in NC-Coordinates
             and the resulting angular positions.
             
      A similar method which returns the programmed device coordinates can be found in GetActiveProgrammedDeviceCoordinate.
      Use GetCurrentCoordinate to get the position in the original coordinates. 
    */
        public void XGetCurrentCoordinate(uint i_kinematicsIndex, out SimNCApiBasics.SPoint3 o_toolTipPosition, 
                                                       out SimNCApiBasics.SPoint3 o_toolOrientation)
        {
            // The result is in NC coordinates, not in the programmed device coordinates.
            BrateTor.SimNCApiBasics.EResult result = GetCurrentCoordinate(i_kinematicsIndex, out o_toolTipPosition, out o_toolOrientation);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
    @brief Property returns the current executed functions of the command queue.

    @return Current executed functions
  */
        public string ExecutedFunctions
        {
            // This is a fresh query on each read and throws on failure.
            get { return XGetExecutedFunctions(); }
        }


        /// <summary>
        /// @brief Returns the current executed functions of the command queue.
        /// 
        /// 
        /// The method string contains an accumulation of "function calls" that have appeared since the command line execution has started 
        /// or has been restarted after a stop. The string is erased when 6 seconds have passed since the last issued function call.
        /// 
        /// Example:
        ///   if the program contains a preselection T678 in channel 1 and T45 in channell 2, in the first or second
        ///   tool magazin then the string may look like 
        ///   
        ///   "EXEC_TOOLSELECT:1,78|" and in the other machine "EXEC_TOOLSELECT:2,45|"
        /// 
        /// In multichannel environments there will be function calls collected for all channels, this means that the strings from the different channels are mixed up.
        ///   
        ///   Buffered commands can destroy this until the point where the tool starts moving.
        /// </summary>
        public string XGetExecutedFunctions()
        {
            BrateTor.SimNCApiBasics.EResult result;
            string o_executedFunctions = null;
            // The string accumulates entries separated by '|' and is cleared 6 seconds after the
            // last call. In multichannel setups it mixes entries from all channels. Example:
            // "EXEC_TOOLSELECT:1,78|".
            result = GetExecutedFunctions(
          out o_executedFunctions);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_executedFunctions;
        }


        /**
      @brief Returns current feed rate.

      @param [out] o_programmedFeedRate Programmed feed rate
      @param [out] o_feedRateMode Feed rate mode
      @param [out] o_currentFeedRate Current feed rate
    */
        public void XGetFeedRate(
          out double o_programmedFeedRate,
          out BrateTor.SimNCControllerApi.EFeedRateMode o_feedRateMode,
          out double o_currentFeedRate)
        {
            BrateTor.SimNCApiBasics.EResult result;
            // This returns both the programmed and the current feed rate, along with the mode.
            result = GetFeedRate(
               out o_programmedFeedRate,
          out o_feedRateMode,
          out o_currentFeedRate);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Property returns the first channel component map name of the kind
               of spindle, fixture and axis.

        @return First component map entry
      */
        public string FirstComponentMapName
        {
            // This starts the iteration that continues through XGetNextComponentMapName.
            get { return XGetFirstComponentMapName(); }
        }


        /**
      @brief Returns the first channel component map name of the kind
             of spindle, fixture and axis.

      @param [out] o_firstComponentMapName First component map entry
    */
        public string XGetFirstComponentMapName()
        {
            BrateTor.SimNCApiBasics.EResult result;
            string o_firstComponentMapName = null;
            // This gives the first entry of the component map iteration.
            result = GetFirstComponentMapName(
                     out o_firstComponentMapName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_firstComponentMapName;
        }


        /**
       @brief Property returning the current inserted functions of the command queue.

       The property returns a list of inserted functions which are seperated by the pipe symbol '|'.
       Each command consists from at least one entry in the form "<Command>:<Value>,<Value>,<Value>".
       I.e. a command for setting the extern state of an output which was inserted into the 
       command queue of channel 0 at index 564 after index 123 of the main program would look like
       "STATE_EXTERN_SET:0,      123, 564|"
       
       As a property it obtains the current inserted functions of the command queue of the actual channel.

       \return Current inserted functions
     */
        public string InsertedFunctions
        {
            // Entries have the form "<Command>:<Value>,..." separated by '|'. Example:
            // "STATE_EXTERN_SET:0,      123, 564|" for channel 0, index 564, inserted after index
            // 123.
            get { return XGetInsertedFunctions(); }
        }


        /**
      @brief Returns the current inserted functions of the command queue.
    */
        public string XGetInsertedFunctions()
        {
            BrateTor.SimNCApiBasics.EResult result;
            string o_insertedFunctions = null;
            // Nothing is collected unless XStartProvidingInsertedFunctions has been called.
            result = GetInsertedFunctions(
                       out o_insertedFunctions);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_insertedFunctions;
        }


        /**
   @brief Retrieve name of i_index-th kinematics definition.
 */
        public string XGetKinematicsDefinitionName(uint i_index)
        {
            BrateTor.SimNCApiBasics.EResult result;
            string o_name = null;
            // The index counts definitions, up to XGetNumberOfKinematicsDefinition.
            result = GetKinematicsDefinitionName(i_index, out o_name);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_name;
        }


        /**
      @brief Property returing the motion type of an axis in the command queue.

      If no motion is ongoing then the value can not be specified.

      @param [out] o_motionType Motion type or undefined/unset
    */
        public BrateTor.SimNCControllerApi.EAxisMotionType MotionType
        {
            // With no motion ongoing, the returned value is unspecified.
            get { return XGetMotionType(); }
        }


        /**
      @brief Returing the motion type of an axis in the command queue.

      If no motion is ongoing then the value can not be specified.

      @param [out] o_motionType Motion type or undefined/unset
    */
        public BrateTor.SimNCControllerApi.EAxisMotionType XGetMotionType()
        {
            BrateTor.SimNCApiBasics.EResult result;
            // FEED is only an initial value. The callee must assign the out argument, and failure
            // throws.
            BrateTor.SimNCControllerApi.EAxisMotionType o_motionType = EAxisMotionType.FEED;
            result = GetMotionType(out o_motionType);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_motionType;
        }


        /**
   @brief Returns next shm component map name.

   @param [in] i_currentComponentName Current component name
   @param [out] o_nextComponentMapName Next component map entry
 */
        public string XGetNextComponentMapName(string i_currentComponentName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            string o_nextComponentMapName = null;
            // Pass the previous name to get the next one. This continues from
            // XGetFirstComponentMapName.
            result = GetNextComponentMapName(
                       i_currentComponentName,
          out o_nextComponentMapName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_nextComponentMapName;
        }


        /**
      @brief Property returning current number of commands, which are in the command
             queue.

      @param [out] o_numberOfCommands number of commands
    */
        public uint NumberOfCommands
        {
            // This is a live count that changes as commands are added and executed.
            get { return XGetNumberOfCommands(); }
        }


        /**
         @brief Returns current number of commands, which are in the command
                queue.

         @param [out] o_numberOfCommands number of commands
       */
        public uint XGetNumberOfCommands()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_numberOfCommands;
            // This is the number of commands currently in the queue.
            result = GetNumberOfCommands(
          out o_numberOfCommands);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_numberOfCommands;
        }


        /**
         @brief Property returning the number of actual channel component map entries with the according
                device.
                This data is needed to identify component names in the simulation.

         @return Number of channel component map entries
       */
        public uint NumberOfComponentMapEntries
        {
            // This is the number of channel-local to global name entries.
            get { return XGetNumberOfComponentMapEntries(); }
        }


        /**
      @brief Returns the number of actual channel component map entries with the according
             device.
             This data is needed to identify component names in the simulation.

      @return Number of channel component map entries
    */
        public uint XGetNumberOfComponentMapEntries()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_numberOfEntries;
            // This counts the entries visited by the first/next iteration.
            result = GetNumberOfComponentMapEntries(
          out o_numberOfEntries);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_numberOfEntries;
        }


        /**
         @brief Property returns the number of kinematicas
       */
        public uint NumberOfKinematicsDefinition
        {
            // This is the upper bound for the index of XGetKinematicsDefinitionName.
            get { return XGetNumberOfKinematicsDefinition(); }
        }


        /**
      @brief Returns the number of kinematicas
    */
        public uint XGetNumberOfKinematicsDefinition()
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_number;
            // This counts the definitions of this channel.
            result = GetNumberOfKinematicsDefinition(
                       out o_number);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_number;
        }


        /**
      @brief Returns the usage mode of a machine component which is contained in a kinematics definition.

      This method returns the information which axis is used and which not.

      @param i_kinematicsDefinitionName
      @param i_machineComponent
      @param [out] o_usageMode Usage mode of the axis.
      
    */
        public BrateTor.SimNCControllerApi.EAxisUsageMode XGetUsageModeOfKinematicsAxis(
          string i_kinematicsDefinitionName,
          BrateTor.SimNCControllerApi.MachineComponent i_machineComponent)
        {
            BrateTor.SimNCApiBasics.EResult result;
            // STANDARD is overwritten by the callee. Failure throws instead.
            BrateTor.SimNCControllerApi.EAxisUsageMode o_usageMode = EAxisUsageMode.STANDARD;
            result = GetUsageModeOfKinematicsAxis(
                       i_kinematicsDefinitionName,
          i_machineComponent,
          out o_usageMode
         );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_usageMode;
        }


        /**
      @brief Returns the contents of an element at position i_elementIndex of kinematics definition i_kinematicsDefinitionName.
    */
        public void XKinematicsDefinitionGetAxisElement(
          string i_kinematicsDefinitionName,
          uint i_elementIndex,
          out BrateTor.SimNCControllerApi.MachineComponent o_machineComponent,
          out BrateTor.SimNCApiBasics.SVector3 o_direction)
        {
            // The element index runs below XKinematicsDefinitionGetNumberOfElements.
            BrateTor.SimNCApiBasics.EResult result = KinematicsDefinitionGetAxisElement(
                                      i_kinematicsDefinitionName,
          i_elementIndex,
          out o_machineComponent,
          out o_direction);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /*
          @brief Retrieve machine node name of a coordinate
        */
        public BrateTor.SimNCControllerApi.MachineComponent XKinematicsDefinitionGetCoordinateMapping(
          string i_kinematicsDefinitionName,
          ECoordinate i_coordinateName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            BrateTor.SimNCControllerApi.MachineComponent o_machineComponent = null;
            // This returns the machine component mapped to the coordinate in the named definition.
            result = KinematicsDefinitionGetCoordinateMapping(
            i_kinematicsDefinitionName,
            i_coordinateName,
            out o_machineComponent);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_machineComponent;
        }        
        

        /**
      @brief Returns type of element number i_elementIndex of kinematics definition i_kinematicsDefinitionName.
    */
        public BrateTor.SimNCControllerApi.EKinematicsDefinitionElementType XKinematicsDefinitionGetElementType(
          string i_kinematicsDefinitionName,
          uint i_elementIndex)
        {
            BrateTor.SimNCApiBasics.EResult result;
            // TRANSLATION is only an initial value. The callee assigns the real type.
            BrateTor.SimNCControllerApi.EKinematicsDefinitionElementType o_elementType = EKinematicsDefinitionElementType.TRANSLATION;
            // The type tells which typed getter (translation, rotation or axis) fits the element.
            result = KinematicsDefinitionGetElementType(
          i_kinematicsDefinitionName,
          i_elementIndex,
          out o_elementType);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_elementType;
        }


        /**
      @brief Retrieve machine-node and transformation of end-node of kinematics definition.
    */
        public void XKinematicsDefinitionGetEndReference(
          string i_kinematicsDefinitionName,
          out string o_machineNodeName,
          out BrateTor.SimNCApiBasics.STransformation3 o_transformation)
        {
            // The end node comes back by name along with its transformation.
            BrateTor.SimNCApiBasics.EResult result = KinematicsDefinitionGetEndReference(
                                        i_kinematicsDefinitionName,
          out o_machineNodeName,
          out o_transformation);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Returns size of kinematics definition i_kinematicsDefinitionName.
    */
        public uint XKinematicsDefinitionGetNumberOfElements(
          string i_kinematicsDefinitionName)
        {
            BrateTor.SimNCApiBasics.EResult result;
            uint o_numberOfElements;
            // This is the element count that bounds the per-element getters and
            // XKinematicsDefinitionRemoveElement.
            result = KinematicsDefinitionGetNumberOfElements(
          i_kinematicsDefinitionName,
          out o_numberOfElements);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_numberOfElements;
        }


        /**
      @brief Returns rotation parameters of element number i_elementIndex of kinematics definition i_kinematicsDefinitionName.
    */
        public void XKinematicsDefinitionGetRotation(
          string i_kinematicsDefinitionName,
          uint i_elementIndex,
          out BrateTor.SimNCApiBasics.SPoint3 o_rotCenter,
          out BrateTor.SimNCApiBasics.SVector3 o_rotAxis,
          out double o_rotationAngle)
        {
            // This is valid for rotation elements. Other types are left to the controller to
            // reject.
            BrateTor.SimNCApiBasics.EResult result = KinematicsDefinitionGetRotation(
                                        i_kinematicsDefinitionName,
          i_elementIndex,
          out o_rotCenter,
          out o_rotAxis,
          out o_rotationAngle);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Retrieve machine-nodes and transformations of start-node and end-node of kinematics definition.
    */
        public void XKinematicsDefinitionGetStartAndEndPosition(
          string i_kinematicsDefinitionName,
          out BrateTor.SimNCMachineApi.MachineNodeBase o_start,
          out BrateTor.SimNCApiBasics.STransformation3 o_startTransformation,
          out BrateTor.SimNCMachineApi.MachineNodeBase o_end,
          out BrateTor.SimNCApiBasics.STransformation3 o_endTransformation)
        {
            // Unlike the single-end getters, this returns node objects rather than node names.
            BrateTor.SimNCApiBasics.EResult result = KinematicsDefinitionGetStartAndEndPosition(
                          i_kinematicsDefinitionName,
          out o_start,
          out o_startTransformation,
          out o_end,
          out o_endTransformation);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Retrieve machine-node and translation of start-node of kinematics definition.
    */
        public void XKinematicsDefinitionGetStartReference(
          string i_kinematicsDefinitionName,
          out string o_machineNodeName,
          out BrateTor.SimNCApiBasics.STransformation3 o_transformation)
        {
            // This is the start-side counterpart of XKinematicsDefinitionGetEndReference.
            BrateTor.SimNCApiBasics.EResult result = KinematicsDefinitionGetStartReference(
                                            i_kinematicsDefinitionName,
          out o_machineNodeName,
          out o_transformation);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Returns translation parameter of element number i_elementIndex of kinematics definition i_kinematicsDefinitionName.
    */
        public BrateTor.SimNCApiBasics.SVector3 XKinematicsDefinitionGetTranslation(
          string i_kinematicsDefinitionName,
          uint i_elementIndex)
        {
            BrateTor.SimNCApiBasics.EResult result;
            BrateTor.SimNCApiBasics.SVector3 o_trans;
            o_trans = new BrateTor.SimNCApiBasics.SVector3();
            // This is valid for translation elements.
            result = KinematicsDefinitionGetTranslation(
          i_kinematicsDefinitionName,
          i_elementIndex,
          out o_trans);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
            return o_trans;
        }


        /**
      @brief Removes element number i_elementIndex from kinematics definition i_kinematicsDefinitionName.
    */
        public void XKinematicsDefinitionRemoveElement(
                              string i_kinematicsDefinitionName,
          uint i_elementIndex)
        {
            // Removing an element can shift the indices of the elements after it.
            BrateTor.SimNCApiBasics.EResult result = KinematicsDefinitionRemoveElement(
                                     i_kinematicsDefinitionName,
          i_elementIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
     Prepares a command with given axis motion type (initialization).

     This interface is kept for programm compatibility and does only run if the languge support for a prepare command can be changed.
   */
        public void XPrepareMotionCommand(EAxisMotionType i_motionType)
        {
            // This throws on failure of the raw call below.
            BrateTor.SimNCApiBasics.EResult result = PrepareMotionCommand(i_motionType);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Prepares a command with given axis motion type (initialization).

      This interface is kept for programm compatibility and does only run if the languge support for a prepare command can be changed.
    */
        public BrateTor.SimNCApiBasics.EResult PrepareMotionCommand(
          BrateTor.SimNCControllerApi.EAxisMotionType i_motionType)
        {
            // The result starts as SUCCESS, and exceptions from the native call propagate
            // unchanged.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // The managed enum is cast to the native enum, so both must keep the same numeric
                // values.
                i_result = Module1.bsController_ChannelPrepareMotionCommand(
                    this.Handle,
                    (BSCONTROLLER_AxisMotionType)i_motionType);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always passed through MapResult.
                return MapResult(i_result);
            }

        }

        
        /**
        @brief Loads a list of commands from a file.

        \param i_fileName Name of the file to load.

        See function ReadCommandsFromFile for futher information.

        WARNING: Use this method with caution.
      */
        public void XReadCommandsFromFile(string i_fileName)
        {
            // This reads commands from a file into the queue. The file name is forwarded without a
            // check.
            BrateTor.SimNCApiBasics.EResult result = ReadCommandsFromFile(i_fileName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }        
        

        /**
     @brief Remove command on an entry position of a command.
   */
        public void XRemoveCommandEntryBreakPoint(uint i_commandIndex)
        {
            // The index is a command index as returned by the XAdd methods.
            BrateTor.SimNCApiBasics.EResult result = RemoveCommandEntryBreakPoint(i_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }

        
        /**
        @brief Remove command on an entry position of a command.
      */
        public BrateTor.SimNCApiBasics.EResult RemoveCommandEntryBreakPoint(
          uint i_commandIndex)
        {
            // The result starts as SUCCESS. The bare throw rethrows native exceptions with their
            // stack trace intact.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // This removes a break point at command entry, identified by the command's queue
                // index.
                i_result = Module1.bsController_ChannelRemoveCommandEntryBreakPoint(
                    this.Handle,
                    i_commandIndex);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always translated to EResult.
                return MapResult(i_result);
            }

        }


        /**
     @brief Remove command on an exit position of a command.
   */
        public void XRemoveCommandExitBreakPoint(uint i_commandIndex)
        {
            // This is the exit counterpart of XRemoveCommandEntryBreakPoint.
            BrateTor.SimNCApiBasics.EResult result = RemoveCommandExitBreakPoint(i_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
   @brief Remove command on an exit position of a command.
 */
        public BrateTor.SimNCApiBasics.EResult RemoveCommandExitBreakPoint(
          uint i_commandIndex)
        {
            // The result starts as SUCCESS. Exceptions are rethrown unchanged.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // This removes the break point at command exit for the given queue index.
                i_result = Module1.bsController_ChannelRemoveCommandExitBreakPoint(
                    this.Handle,
                    i_commandIndex);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /**
      @brief Removes the named "kinematics definition" from the list of definitions of the actual channel.

      A previous active kinematics definition will still be active.

      Unsaved changes of active commands may be lost.
    */
        public void XRemoveKinematicsDefinition(string i_kinematicsDefinitionName)
        {
            // Removing a definition does not deactivate it. The active one stays active.
            BrateTor.SimNCApiBasics.EResult result = RemoveKinematicsDefinition(i_kinematicsDefinitionName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }

        
        /**
       @brief Property setting a break point on the entry position of a command.
     */
        public uint CommandEntryBreakPoint
        {
            // The property is write-only and throws on failure through the X wrapper.
            set { XSetCommandEntryBreakPoint(value); }
        }


        /**
   @brief Set a break point on the entry position of a command.
 */
        public void XSetCommandEntryBreakPoint(uint i_commandIndex)
        {
            // The index is a queue index from an XAdd method.
            BrateTor.SimNCApiBasics.EResult result = SetCommandEntryBreakPoint(i_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Set a break point on the entry position of a command.
      */
        public BrateTor.SimNCApiBasics.EResult SetCommandEntryBreakPoint(
          uint i_commandIndex)
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // This sets a break point at command entry, identified by the command's queue
                // index.
                i_result = Module1.bsController_ChannelSetCommandEntryBreakPoint(
                    this.Handle,
                    i_commandIndex);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /**
       @brief Property setting a break point on the exit position of a command.
     */
        public uint CommandExitBreakPoint
        {
            // The property is write-only. Setting it is the same as calling
            // XSetCommandExitBreakPoint.
            set { XSetCommandExitBreakPoint(value); }
        }


        /**
   @brief Set a break point on the exit position of a command.
 */
        public void XSetCommandExitBreakPoint(uint i_commandIndex)
        {
            // The index is a queue index from an XAdd method.
            BrateTor.SimNCApiBasics.EResult result = SetCommandExitBreakPoint(i_commandIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Set a break point on the exit position of a command.
      */
        public BrateTor.SimNCApiBasics.EResult SetCommandExitBreakPoint(
          uint i_commandIndex)
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // This sets a break point at command exit, identified by the command's queue
                // index.
                i_result = Module1.bsController_ChannelSetCommandExitBreakPoint(
                    this.Handle,
                    i_commandIndex);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /**
        @brief Sets value of axis.
        @param i_value Axis value.
        @param i_axisName Axis name or alias
      */
        public void XSetMotionAxis(double i_value, string i_axisName)
        {
            // This sets one axis value of the motion being built. The axis may be given by name or
            // alias.
            BrateTor.SimNCApiBasics.EResult result = SetMotionAxis(i_value, i_axisName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Sets relative value of axis.

      A call of this method modifies the programmed axis position.


      @param i_value Axis value.
      @param i_axisName Axis name or alias
    */
        public void XSetMotionAxisRelative(double i_value, string i_axisName)
        {
            // The value is added to the programmed axis position rather than replacing it.
            BrateTor.SimNCApiBasics.EResult result = SetMotionAxisRelative(i_value, i_axisName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Sets the axis motion type.

        The motion type GeomodelFeed must not be used. All axis are moved at the cutting point speed.
        The motion type FeedWithCenteredDistribution changes axes such that the nearest axes reach the end value first.
        The optimum is that all axes reach the desitination values at the same time. this was the behavoiur of older 
        versions and changes here with the switch to the RapidSpline algorithm.
        
         @param i_speedType New axis motion type.
       */
        public EAxisMotionType MotionStopOnContactSpeedType
        {
            // The property is write-only, and the motion type becomes the speed type.
            set { XSetMotionStopOnContactSpeedType(value); }
        }


        /**
      @brief Sets the axis motion type.

      The motion type GeomodelFeed must not be used. All axis are moved at the cutting point speed.
      The motion type FeedWithCenteredDistribution changes axes such that the nearest axes reach the end value first.
      The optimum is that all axes reach the desitination values at the same time. this was the behavoiur of older 
      versions and changes here with the switch to the RapidSpline algorithm.

      @param i_speedType New axis motion type.
    */
        public void XSetMotionStopOnContactSpeedType(
          BrateTor.SimNCControllerApi.EAxisMotionType i_speedType)
        {
            // GeomodelFeed must not be passed here.
            BrateTor.SimNCApiBasics.EResult result = SetMotionStopOnContactSpeedType(
          i_speedType);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Sets the axis motion type.

        The motion type GeomodelFeed must not be used. All axis are moved at the cutting point speed.
        The motion type FeedWithCenteredDistribution changes axes such that the nearest axes reach the 
        end value first.
        The optimum is that all axes reach the desitination values at the same time. this was the 
        behavoiur of older  versions and changes here with the switch to the RapidSpline algorithm.

        @param i_speedType New axis motion type.
      */
        public BrateTor.SimNCApiBasics.EResult SetMotionStopOnContactSpeedType(
          BrateTor.SimNCControllerApi.EAxisMotionType i_speedType)
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // The managed enum is cast to the native enum, so the numeric values must match.
                i_result = Module1.bsController_ChannelSetMotionStopOnContactSpeedType(
                    this.Handle,
                    (BSCONTROLLER_AxisMotionType)i_speedType);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /**
      @brief Set a new spatial tool orientation vector for the next motion.

      The orientation ABC informations could be defined redundandly in
      SetMotionToolTipPosition() and SetMotionToolTipOrientation()
      i.e. taking the last one.

      @deprecated Low level interface using SPoint3 because of missing support in SWIG.
                  Use interface SetMotionToolTipLinearMotion() for better performance and simpler usage.
                  This interface will be removed in simulation release 2021.9
    */
        public void XSetMotionToolOrientation(SimNCApiBasics.SPoint3 i_toolOrientation, 
                            uint i_toolOrientationBitmask, 
                            uint i_kinematicsIndex
           )
        {
            // If the orientation is also set through the tool tip position, the last one set wins.
            BrateTor.SimNCApiBasics.EResult result = SetMotionToolOrientation(
            i_toolOrientation,
          i_toolOrientationBitmask,
          i_kinematicsIndex);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
       @brief Sets the type for tool radius compensation.
     */
        public void XSetMotionToolRadiusCompensationSmoothFeedMotionType(
                        EToolRadiusCompensationSmoothFeedMotionType i_type,
           double i_disr)
        {
            // Both the type and the distance are forwarded to the raw method.
            BrateTor.SimNCApiBasics.EResult result = SetMotionToolRadiusCompensationSmoothFeedMotionType(
          i_type,
          i_disr);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
      @brief Sets the type for tool radius compensation.
    */
        public BrateTor.SimNCApiBasics.EResult SetMotionToolRadiusCompensationSmoothFeedMotionType(
          BrateTor.SimNCControllerApi.EToolRadiusCompensationSmoothFeedMotionType i_type,
           double i_disr)
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // The enum is cast to its native counterpart, so the numeric values must match.
                // The distance is passed as given.
                i_result = Module1.bsController_ChannelSetMotionToolRadiusCompensationSmoothFeedMotionType(
                    this.Handle,
                    (BSCONTROLLER_ToolRadiusCompensationSmoothFeedMotionType)i_type,
                    i_disr);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }        
        
        /**
      @brief Sets the type for tool radius compensation.
    */
        public EToolRadiusCompensationType MotionToolRadiusCompensationType
        {
            // The property is write-only and throws through the X wrapper.
            set { XSetMotionToolRadiusCompensationType(value); }
        }


        /**
      @brief Sets the type for tool radius compensation.
    */
        public void XSetMotionToolRadiusCompensationType(
          BrateTor.SimNCControllerApi.EToolRadiusCompensationType i_type)
        {
            // This forwards the type to the raw method below.
            BrateTor.SimNCApiBasics.EResult result = SetMotionToolRadiusCompensationType(
          i_type);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Sets the type for tool radius compensation.
      */
        public BrateTor.SimNCApiBasics.EResult SetMotionToolRadiusCompensationType(
          BrateTor.SimNCControllerApi.EToolRadiusCompensationType i_type)
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // The managed and native enums must share numeric values.
                i_result = Module1.bsController_ChannelSetMotionToolRadiusCompensationType(
                    this.Handle,
                    (BSCONTROLLER_ToolRadiusCompensationType)i_type);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /// <summary>
        /// 
        /// Add a tool tip linear motion to point. toolTipPosition defines the endpose of the motion. 
        /// 
        /// The request uses the current control spindle as defined in SetControlSpindle. The state of the control spindle will not be 
        /// changed by this interface, for example if it might had fixed spindle speed.
        /// 
        /// @param i_toolTipPosition New endpose of the motion, i.e. coordinates of the toolTipPosition along with the tool orientation vector.         
        /// @param i_toolTipPositionBitmask Bitmask of the toolTipPosition
        /// @param i_kinematicsIndex Index of the kinematics definition. Index 0 is the currently active kinematics.
        /// 
        /// 
        /// @since  2021.5
        /// </summary>
        public void XSetMotionToolTipLinearMotion(SimNCApiBasics.SPoint3 i_toolTipPosition, 
                                uint i_toolTipPositionBitmask, 
                                uint i_kinematicsIndex)
        {
            // This uses the current control spindle and leaves its state as it is. Index 0 means
            // the active kinematics.
            BrateTor.SimNCApiBasics.EResult result = SetMotionToolTipLinearMotion(i_toolTipPosition,
            i_toolTipPositionBitmask,
            i_kinematicsIndex
            );
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Starts providing data for utility DlgDumpCommandQueueOnTheFly.

        This indicates that the environment is prepared for the receiption of
        command queue dump data.

        \param i_fileName Name of the file which shall store the commands
      */
        public void XStartDumpCommandQueueOnTheFly(string i_fileName)
        {
            // The file receives command queue dump data until XStopDumpCommandQueueOnTheFly is
            // called.
            BrateTor.SimNCApiBasics.EResult result = StartDumpCommandQueueOnTheFly(i_fileName);
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Starts providing current executed functions. See GetExecutedFunctions for reading them.
      */
        public void XStartProvidingExecutedFunctions()
        {
            // This must come before reading ExecutedFunctions.
            BrateTor.SimNCApiBasics.EResult result = StartProvidingExecutedFunctions();
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Starts providing current executed functions. See GetExecutedFunctions for reading them.
      */
        public BrateTor.SimNCApiBasics.EResult StartProvidingExecutedFunctions()
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // Only the channel handle is passed.
                i_result = Module1.bsController_ChannelStartProvidingExecutedFunctions(
                    this.Handle);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /**
        @brief Starts providing current inserted functions.
      */
        public void XStartProvidingInsertedFunctions()
        {
            // This must come before reading InsertedFunctions.
            BrateTor.SimNCApiBasics.EResult result = StartProvidingInsertedFunctions();
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Starts providing current inserted functions.
      */
        public BrateTor.SimNCApiBasics.EResult StartProvidingInsertedFunctions()
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // Only the channel handle is passed.
                i_result = Module1.bsController_ChannelStartProvidingInsertedFunctions(
                    this.Handle);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /// <summary>
        /// @brief Stops providing data for utility DlgDumpCommandQueueOnTheFly.
        /// </summary>
        public void XStopDumpCommandQueueOnTheFly()
        {
            // This ends the dump started by XStartDumpCommandQueueOnTheFly.
            BrateTor.SimNCApiBasics.EResult result = StopDumpCommandQueueOnTheFly();
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /// <summary>
        /// @brief Stops providing data for utility DlgDumpCommandQueueOnTheFly.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult StopDumpCommandQueueOnTheFly()
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // Only the channel handle is passed.
                i_result = Module1.bsController_ChannelStopDumpCommandQueueOnTheFly(
                    this.Handle);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /**
        @brief Stops providing current executed functions. See GetExecutedFunctions for reading them.
      */
        public void XStopProvidingExecutedFunctions()
        {
            // This pairs with XStartProvidingExecutedFunctions.
            BrateTor.SimNCApiBasics.EResult result = StopProvidingExecutedFunctions();
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Stops providing current executed functions. See GetExecutedFunctions for reading them.
      */
        public BrateTor.SimNCApiBasics.EResult StopProvidingExecutedFunctions()
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // Only the channel handle is passed.
                i_result = Module1.bsController_ChannelStopProvidingExecutedFunctions(
                    this.Handle);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }


        /**
        @brief Stops providing current inserted functions.
      */
        public void XStopProvidingInsertedFunctions()
        {
            // This pairs with XStartProvidingInsertedFunctions.
            BrateTor.SimNCApiBasics.EResult result = StopProvidingInsertedFunctions();
            if (result != SimNCApiBasics.EResult.SUCCESS)
            { throw new SimNCException(new BSInfo(result)); }
        }


        /**
        @brief Stops providing current inserted functions.
      */
        public BrateTor.SimNCApiBasics.EResult StopProvidingInsertedFunctions()
        {
            // The result starts as SUCCESS. Native exceptions propagate.
            BSCONTROLLER_Result i_result = BSCONTROLLER_Result.BSCONTROLLER_SUCCESS;
            BrateTor.SimNCApiBasics.EResult mapResult;
            try
            {
                // Only the channel handle is passed.
                i_result = Module1.bsController_ChannelStopProvidingInsertedFunctions(
                    this.Handle);

                // When the flag bit is set in the native code, that code is mapped and returned at
                // once.
                if ((i_result & BSCONTROLLER_Result.BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE) != BSCONTROLLER_Result.BSCONTROLLER_SUCCESS)
                {
                    mapResult = MapResult(i_result);
                    return mapResult;
                }

            }
            catch (Exception)
            { throw; }
            finally
            {
            }

            {
                // The native code is always mapped.
                return MapResult(i_result);
            }

        }        
    }
}
