// The raw halves of the wrapper methods: each returns the engine's result code, and the
// throwing X... methods are built on them. Made from the call sites by a script: getters
// read what the matching setters stored on the engine object, Create/Clone make engine
// objects, Add... calls append and answer the index, other calls check the handle, and
// those whose outputs the stand-in engine does not compute answer ERROR_NOT_IMPLEMENTED.
using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCControllerApi
{
    partial class ControllerDescription
    {
        /// <summary>
        /// Passes this object as the source to EngineValues.Clone and hands the new description
        /// back through the out parameter. Check the returned code before using
        /// o_newControllerDescription, because the handle is only as good as the result says.
        /// </summary>
        public EResult Clone(out ControllerDescription o_newControllerDescription)
        {
            return EngineValues.Clone(this, out o_newControllerDescription);
        }

        /// <summary>
        /// Static factory that takes no settings: the only thing EngineValues.Create receives is
        /// the out slot to fill. ControllerSetup.Create, by contrast, also passes a channel count.
        /// </summary>
        public static EResult Create(out ControllerDescription o_controllerDescription)
        {
            return EngineValues.Create(out o_controllerDescription);
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED. The out description is set to null, the default
        /// for a class, so callers must branch on the result before dereferencing it.
        /// </summary>
        public static EResult CreateFromController(Controller i_controller, out ControllerDescription o_controllerDescription)
        {
            o_controllerDescription = default(ControllerDescription);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Static, so it is called with a null target and the key alone selects the value.
        /// ControllerSetup has a static getter of the same name that makes the identical
        /// null-target call with the same key, so both classes read through one and the same call.
        /// </summary>
        public static EResult GetFirstChannelConfigurationKey(out string o_firstChannelControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "FirstChannelConfigurationKey", null, out lo_values);
            // The out string is taken from slot 0 of lo_values whatever lo_result holds, so a
            // failed lookup still assigns it. Test the returned code before using the key.
            o_firstChannelControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Starts the walk over controller-wide keys. GetNextConfigurationKey continues it and
        /// GetNumberOfConfigurations gives the count. These keys are kept apart from the
        /// per-channel keys served by the Channel variants, which use different key strings.
        /// </summary>
        public static EResult GetFirstConfigurationKey(out string o_firstControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "FirstConfigurationKey", null, out lo_values);
            o_firstControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// To walk every channel key, start with GetFirstChannelConfigurationKey and pass each
        /// answer back in as i_currentConfigurationKey. For example, if the first call yields k1,
        /// Next(k1) yields k2, and so on. The current key is wrapped in a one-element array, so it
        /// travels as the single lookup argument.
        /// </summary>
        public static EResult GetNextChannelConfigurationKey(string i_currentConfigurationKey, out string o_nextChannelControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NextChannelConfigurationKey", new object[] { i_currentConfigurationKey }, out lo_values);
            o_nextChannelControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Feed only keys from GetFirstConfigurationKey, or from earlier calls of this method, into
        /// i_currentConfigurationKey. Channel keys belong to the separate chain above, which has
        /// its own key string.
        /// </summary>
        public static EResult GetNextConfigurationKey(string i_currentConfigurationKey, out string o_nextControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NextConfigurationKey", new object[] { i_currentConfigurationKey }, out lo_values);
            o_nextControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count read from slot 0 as a uint. It can be compared with the number of steps the
        /// First/Next channel-key walk takes, to confirm the walk saw every key.
        /// </summary>
        public static EResult GetNumberOfChannelConfigurations(out uint o_numberOfChannelControllerConfigurations)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NumberOfChannelConfigurations", null, out lo_values);
            o_numberOfChannelControllerConfigurations = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Controller-wide counterpart of the channel count above, read under its own key with a
        /// null target. It is also unpacked as a uint from slot 0.
        /// </summary>
        public static EResult GetNumberOfConfigurations(out uint o_numberOfControllerConfigurations)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NumberOfConfigurations", null, out lo_values);
            o_numberOfControllerConfigurations = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with a null description. Loading a description from
        /// i_gdml is not possible through this method.
        /// </summary>
        public static EResult LoadFromGdml(BrateTor.SimNCMachineApi.Gdml i_gdml, string i_controllerId, out ControllerDescription o_controllerDescription)
        {
            o_controllerDescription = default(ControllerDescription);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class Dump
    {
        /// <summary>
        /// Apart from the out slot, the controller is the only value handed to EngineValues.Create.
        /// Each dump is therefore made from exactly one controller, passed in at creation time.
        /// </summary>
        public static EResult Create(Controller i_controller, out Dump o_dump)
        {
            return EngineValues.Create(out o_dump, i_controller);
        }

        /// <summary>
        /// Unlike Create, this variant always answers ERROR_NOT_IMPLEMENTED and sets o_dump to
        /// null. Code that needs a dump has to use Create.
        /// </summary>
        public static EResult CreateWithBasicMachineState(Controller i_controller, out Dump o_dump)
        {
            o_dump = default(Dump);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class Global
    {
        /// <summary>
        /// Static helper with a null target. The whole component array is wrapped as the single
        /// element of the lookup list. The answer comes back as one double[] in slot 0, not as one
        /// slot per axis.
        /// </summary>
        public static EResult GetAxisValuesWithoutLocalOffset(MachineComponent[] i_machineComponentArray, out double[] o_axisValuesArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "AxisValuesWithoutLocalOffset", new object[] { i_machineComponentArray }, out lo_values);
            o_axisValuesArray = EngineValues.As<double[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Differs from the method above only by its key. Both wrap the component array the same
        /// way and both take a double[] from slot 0, so the out array has whatever length the
        /// stored array has.
        /// </summary>
        public static EResult GetAxisValuesWithoutLocalOffsetOrSpindleAngles(MachineComponent[] i_machineComponentArray, out double[] o_axisValuesArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "AxisValuesWithoutLocalOffsetOrSpindleAngles", new object[] { i_machineComponentArray }, out lo_values);
            o_axisValuesArray = EngineValues.As<double[]>(lo_values, 0);
            return lo_result;
        }
    }

    partial class Channel
    {
        /// <summary>
        /// The motion is recorded through EngineValues.Set under the key
        /// MotionToolTipCircularMotion, not appended with ListAdd, so no command index comes back.
        /// FinishMotionCommand is this class's method with an index out, but it answers
        /// ERROR_NOT_IMPLEMENTED. The rotation direction here is the SimNCCoreApi enum, not this
        /// namespace's ERotationDirection that AddSetRotationDirection takes.
        /// </summary>
        public EResult SetMotionToolTipCircularMotion(SPoint3 i_toolTipPosition, uint i_toolTipPositionBitmask, SPoint3 i_center, uint i_centerBitmask, BrateTor.SimNCCoreApi.ERotationDirection i_rotationDirection, uint i_numberOfFullCircles, bool i_sameTargetPointIsFullCircle, uint i_kinematicsIndex)
        {
            return EngineValues.Set(this, "MotionToolTipCircularMotion", 0, i_toolTipPosition, i_toolTipPositionBitmask, i_center, i_centerBitmask, i_rotationDirection, i_numberOfFullCircles, i_sameTargetPointIsFullCircle, i_kinematicsIndex);
        }

        /// <summary>
        /// Radius form of the circular motion: i_radius takes the place of the centre point and its
        /// bitmask. There is no flag for a repeated target point meaning a full circle. It is
        /// stored under a key of its own, distinct from the centre-point form.
        /// </summary>
        public EResult SetMotionToolTipCircularMotionWithRadius(SPoint3 i_toolTipPosition, uint i_toolTipPositionBitmask, double i_radius, BrateTor.SimNCCoreApi.ERotationDirection i_rotationDirection, uint i_numberOfFullCircles, uint i_kinematicsIndex)
        {
            return EngineValues.Set(this, "MotionToolTipCircularMotionWithRadius", 0, i_toolTipPosition, i_toolTipPositionBitmask, i_radius, i_rotationDirection, i_numberOfFullCircles, i_kinematicsIndex);
        }

        /// <summary>
        /// Every Add... method that calls ListAdd builds its key by dropping the Add prefix from
        /// its own name (here ActivateDefaultKinematicsSettings). It passes its inputs after
        /// o_commandIndex in signature order. Changing a key string or reordering arguments changes
        /// what is recorded, with no compiler warning.
        /// </summary>
        public EResult AddActivateDefaultKinematicsSettings(bool i_setRotationAxesUnused, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "ActivateDefaultKinematicsSettings", out o_commandIndex, i_setRotationAxesUnused);
        }

        /// <summary>
        /// Takes one string only. This method does no lookup of the name itself, so an unknown
        /// definition name still goes straight to ListAdd.
        /// </summary>
        public EResult AddAppendKinematicsDefinition(string i_kinematicsDefinitionName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "AppendKinematicsDefinition", out o_commandIndex, i_kinematicsDefinitionName);
        }

        /// <summary>
        /// No arguments beyond the index slot, so the recorded entry carries only its key.
        /// AddEndOfProgram, AddIdle, AddLookAheadStopper, AddResetAllLocalAxisOffsets and the
        /// Stop... methods have the same shape.
        /// </summary>
        public EResult AddBreak(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "Break", out o_commandIndex);
        }

        /// <summary>
        /// The component is named by string, the other channel by uint index, and the new right by
        /// EAccessRight, in that order. Description-level rights are read through
        /// ControllerDescriptionSetupBase.GetComponentAccessRightEntry, which uses a different key
        /// on a different object.
        /// </summary>
        public EResult AddChangeAccessRight(string i_componentName, uint i_otherChannel, EAccessRight i_newAccessRight, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "ChangeAccessRight", out o_commandIndex, i_componentName, i_otherChannel, i_newAccessRight);
        }

        /// <summary>
        /// The kinematics index comes first here. AddChangeAxisUsageModeAtMultipleChannels has no
        /// kinematics index and takes arrays of modes and channel indices instead.
        /// </summary>
        public EResult AddChangeAxisUsageMode(uint i_kinematicsIndex, string i_axisName, EAxisUsageMode i_usageMode, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "ChangeAxisUsageMode", out o_commandIndex, i_kinematicsIndex, i_axisName, i_usageMode);
        }

        /// <summary>
        /// The mode array and the channel-index array are passed as two separate values after the
        /// axis name. Their lengths are not compared in this method.
        /// </summary>
        public EResult AddChangeAxisUsageModeAtMultipleChannels(string i_axisName, EAxisUsageMode[] i_axisUsageModesArray, uint[] i_channelIndicesArray, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "ChangeAxisUsageModeAtMultipleChannels", out o_commandIndex, i_axisName, i_axisUsageModesArray, i_channelIndicesArray);
        }

        /// <summary>
        /// Same argument shape as AddChangeAxisUsageMode (kinematics index, axis name, then a
        /// value), with an ECoordinate in place of the usage mode, under its own key.
        /// </summary>
        public EResult AddChangeCoordinateMapping(uint i_kinematicsIndex, string i_axisName, ECoordinate i_coordinateName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "ChangeCoordinateMapping", out o_commandIndex, i_kinematicsIndex, i_axisName, i_coordinateName);
        }

        /// <summary>
        /// Three arrays travel as three separate arguments: names, expected values and user data.
        /// Nothing in this method checks that they have equal length. AddCheckAxisValue is the
        /// single-axis form and keeps the same name, value, user-data order.
        /// </summary>
        public EResult AddCheckAxesValues(string[] i_axesNamesArray, double[] i_valuesArray, ulong[] i_userDataArray, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "CheckAxesValues", out o_commandIndex, i_axesNamesArray, i_valuesArray, i_userDataArray);
        }

        /// <summary>
        /// i_userData is a ulong passed through as is. It is the last input here, as in the other
        /// Check... list methods of this class.
        /// </summary>
        public EResult AddCheckAxisValue(string i_axisName, double i_value, ulong i_userData, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "CheckAxisValue", out o_commandIndex, i_axisName, i_value, i_userData);
        }

        /// <summary>
        /// Position and orientation are both SPoint3, and each is followed by its own bitmask; the
        /// bitmasks are passed on untouched. The kinematics index comes first here but last in the
        /// Set motion methods, so argument order is not uniform across the class.
        /// </summary>
        public EResult AddCheckToolTipPosition(uint i_kinematicsIndex, SPoint3 i_toolTipPosition, uint i_toolTipPositionBitmask, SPoint3 i_toolOrientation, uint i_toolOrientationBitmask, ulong i_userData, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "CheckToolTipPosition", out o_commandIndex, i_kinematicsIndex, i_toolTipPosition, i_toolTipPositionBitmask, i_toolOrientation, i_toolOrientationBitmask, i_userData);
        }

        /// <summary>
        /// The master comes before the slave, and both are strings, so swapping them compiles
        /// without complaint but records the opposite coupling. i_factor is passed as given, with
        /// no range check here.
        /// </summary>
        public EResult AddCoupleAxis(string i_masterAxis, string i_slaveAxis, double i_factor, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "CoupleAxis", out o_commandIndex, i_masterAxis, i_slaveAxis, i_factor);
        }

        /// <summary>
        /// Same master-then-slave order as AddCoupleAxis. i_isAdditive takes the place of the
        /// numeric factor.
        /// </summary>
        public EResult AddCoupleSpindleSpeed(string i_masterSpindleName, string i_slaveSpindleName, bool i_isAdditive, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "CoupleSpindleSpeed", out o_commandIndex, i_masterSpindleName, i_slaveSpindleName, i_isAdditive);
        }

        /// <summary>
        /// Takes only the slave side's name. Axes and spindle speeds have their own decouple
        /// methods below, each with its own key.
        /// </summary>
        public EResult AddDecouple(string i_slaveComponent, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "Decouple", out o_commandIndex, i_slaveComponent);
        }

        public EResult AddDecoupleAxis(string i_slaveAxis, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "DecoupleAxis", out o_commandIndex, i_slaveAxis);
        }

        public EResult AddDecoupleSpindleSpeed(string i_spindleName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "DecoupleSpindleSpeed", out o_commandIndex, i_spindleName);
        }

        /// <summary>
        /// The flag comes before the kinematics index, and AddDisableFrontOffset uses the same
        /// shape. The Pop... methods take the index alone.
        /// </summary>
        public EResult AddDisableBackOffset(bool i_disable, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "DisableBackOffset", out o_commandIndex, i_disable, i_kinematicsIndex);
        }

        public EResult AddDisableFrontOffset(bool i_disable, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "DisableFrontOffset", out o_commandIndex, i_disable, i_kinematicsIndex);
        }

        /// <summary>
        /// Like AddBreak, it records a bare key with no arguments.
        /// </summary>
        public EResult AddEndOfProgram(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "EndOfProgram", out o_commandIndex);
        }

        /// <summary>
        /// The node array is one argument among three, between the fixture name and the hold-check
        /// flag. An empty or null array is handed on like any other value, since nothing here
        /// inspects it.
        /// </summary>
        public EResult AddFixtureClose(string i_fixtureName, BrateTor.SimNCMachineApi.MachineNodeBase[] i_machineNodeBaseArray, bool i_additionalHoldCheck, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "FixtureClose", out o_commandIndex, i_fixtureName, i_machineNodeBaseArray, i_additionalHoldCheck);
        }

        /// <summary>
        /// Opening needs only the fixture name, while AddFixtureClose also takes nodes and a flag.
        /// </summary>
        public EResult AddFixtureOpen(string i_fixtureName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "FixtureOpen", out o_commandIndex, i_fixtureName);
        }

        /// <summary>
        /// Acts on the active kinematics, so there is no kinematics index argument.
        /// AddSwapAxesOfActiveKinematics works the same way.
        /// </summary>
        public EResult AddFlipAxisOfActiveKinematics(string i_axisName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "FlipAxisOfActiveKinematics", out o_commandIndex, i_axisName);
        }

        public EResult AddIdle(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "Idle", out o_commandIndex);
        }

        /// <summary>
        /// Unlike its Add neighbours, this method has no command index out and does not call
        /// ListAdd. Its answer is the result of EngineValues.Check on this channel.
        /// </summary>
        public EResult AddKinematicsDefinition(string i_kinematicsDefinitionName, string i_startMachineNodeName, bool i_includeStartNode, string i_endMachineNodeName, bool i_includeEndNode)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Same pattern as AddKinematicsDefinition: no index and no list entry, only the Check
        /// result for this channel.
        /// </summary>
        public EResult AddKinematicsDefinitionAsExtension(string i_newKinematicsDefinitionName, string i_baseKinematicsDefinitionName, string i_startMachineNodeName, string i_endMachineNodeName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Spindle name, then rpm as a double. AddUnlockSpindleValue takes only the name and
        /// records under its own key.
        /// </summary>
        public EResult AddLockSpindleValue(string i_spindleName, double i_spindleRpm, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "LockSpindleValue", out o_commandIndex, i_spindleName, i_spindleRpm);
        }

        public EResult AddLookAheadStopper(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "LookAheadStopper", out o_commandIndex);
        }

        /// <summary>
        /// Source comes before target, and both are strings, so the two are easy to swap by mistake
        /// without any compiler error.
        /// </summary>
        public EResult AddPassObject(string i_source, string i_target, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PassObject", out o_commandIndex, i_source, i_target);
        }

        /// <summary>
        /// The Pop... methods come in four forms (one offset or all, front or back). Each has its
        /// own key and takes only the kinematics index.
        /// </summary>
        public EResult AddPopAllOffsetsFromBack(uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PopAllOffsetsFromBack", out o_commandIndex, i_kinematicsIndex);
        }

        public EResult AddPopAllOffsetsFromFront(uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PopAllOffsetsFromFront", out o_commandIndex, i_kinematicsIndex);
        }

        public EResult AddPopOffsetFromBack(uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PopOffsetFromBack", out o_commandIndex, i_kinematicsIndex);
        }

        public EResult AddPopOffsetFromFront(uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PopOffsetFromFront", out o_commandIndex, i_kinematicsIndex);
        }

        /// <summary>
        /// Carrier before component. AddPreselectIndex uses the same carrier argument but an int
        /// index, which is signed, unlike the uint kinematics indices elsewhere in this class.
        /// </summary>
        public EResult AddPreselectComponent(string i_carrier, string i_component, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PreselectComponent", out o_commandIndex, i_carrier, i_component);
        }

        /// <summary>
        /// A negative i_index is passed on as is, since the parameter is signed and nothing here
        /// checks it.
        /// </summary>
        public EResult AddPreselectIndex(string i_carrier, int i_index, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PreselectIndex", out o_commandIndex, i_carrier, i_index);
        }

        /// <summary>
        /// Mirror plane, then kinematics index. Among these methods there is no mirror counterpart
        /// at the back.
        /// </summary>
        public EResult AddPushMirrorAtFront(EPlane i_mirrorPlane, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PushMirrorAtFront", out o_commandIndex, i_mirrorPlane, i_kinematicsIndex);
        }

        /// <summary>
        /// Centre point, direction vector and angle in that order, then the kinematics index.
        /// InverseKinematics.PushRotationAtBack takes the same four inputs in the same order, but
        /// it goes through Check and yields no index.
        /// </summary>
        public EResult AddPushRotationAtBack(SPoint3 i_rotationCenter, SVector3 i_rotationDirection, double i_rotationAngle, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PushRotationAtBack", out o_commandIndex, i_rotationCenter, i_rotationDirection, i_rotationAngle, i_kinematicsIndex);
        }

        public EResult AddPushRotationAtFront(SPoint3 i_rotationCenter, SVector3 i_rotationDirection, double i_rotationAngle, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PushRotationAtFront", out o_commandIndex, i_rotationCenter, i_rotationDirection, i_rotationAngle, i_kinematicsIndex);
        }

        /// <summary>
        /// Only the translation vector and the index. AddPushTranslationAtFront has the same shape
        /// under its own key.
        /// </summary>
        public EResult AddPushTranslationAtBack(SVector3 i_translation, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PushTranslationAtBack", out o_commandIndex, i_translation, i_kinematicsIndex);
        }

        public EResult AddPushTranslationAtFront(SVector3 i_translation, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "PushTranslationAtFront", out o_commandIndex, i_translation, i_kinematicsIndex);
        }

        /// <summary>
        /// A single object name; AddSwapObjects and AddPassObject are the two-name forms.
        /// </summary>
        public EResult AddRemoveObject(string i_object, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "RemoveObject", out o_commandIndex, i_object);
        }

        public EResult AddResetAllLocalAxisOffsets(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "ResetAllLocalAxisOffsets", out o_commandIndex);
        }

        /// <summary>
        /// Selects by name. Channel.GetKinematicsDefinitionName lists the names by position, and
        /// GetNumberOfKinematicsDefinition gives their count.
        /// </summary>
        public EResult AddSelectKinematicsDefinition(string i_kinematicsDefinitionName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SelectKinematicsDefinition", out o_commandIndex, i_kinematicsDefinitionName);
        }

        /// <summary>
        /// i_toolIndex is a signed int, like the tool indices in the tool-data getters. The order
        /// is tool index, tool name at the map, EToolDataProperty value, working tool name, then
        /// kinematics index.
        /// </summary>
        public EResult AddSelectToolData(int i_toolIndex, string i_toolNameAtMap, EToolDataProperty i_properties, string i_workingToolName, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SelectToolData", out o_commandIndex, i_toolIndex, i_toolNameAtMap, i_properties, i_workingToolName, i_kinematicsIndex);
        }

        /// <summary>
        /// Eight inputs after the index slot: two definition names, then origin, X axis and Y axis
        /// for plane 0, then the same three for plane 1.
        /// ControllerDescriptionSetupBase.GetInitialWireEdmKinematics reads eight slots in the same
        /// order.
        /// </summary>
        public EResult AddSelectWireEdmKinematics(string i_kinematicsDefinition0, string i_kinematicsDefinition1, SPoint3 i_planeOrigin0, SVector3 i_planeXAxis0, SVector3 i_planeYAxis0, SPoint3 i_planeOrigin1, SVector3 i_planeXAxis1, SVector3 i_planeYAxis1, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SelectWireEdmKinematics", out o_commandIndex, i_kinematicsDefinition0, i_kinematicsDefinition1, i_planeOrigin0, i_planeXAxis0, i_planeYAxis0, i_planeOrigin1, i_planeXAxis1, i_planeYAxis1);
        }

        /// <summary>
        /// One EProgrammingMode5axis value. InverseKinematics.GetProgrammingMode5axis reads a value
        /// of the same enum under its own key.
        /// </summary>
        public EResult AddSet5axisProgrammingMode(EProgrammingMode5axis i_programmingMode5axis, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "Set5axisProgrammingMode", out o_commandIndex, i_programmingMode5axis);
        }

        /// <summary>
        /// The coordinate array and the flag array go in as two values, and their lengths are not
        /// compared here. AddSetAbsoluteCoordinates has the same shape under a different key.
        /// </summary>
        public EResult AddSetAbsoluteCenterCoordinates(ECoordinate[] i_coordinatesArray, bool[] i_isAbsoluteArray, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetAbsoluteCenterCoordinates", out o_commandIndex, i_coordinatesArray, i_isAbsoluteArray);
        }

        public EResult AddSetAbsoluteCoordinates(ECoordinate[] i_coordinatesArray, bool[] i_isAbsoluteArray, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetAbsoluteCoordinates", out o_commandIndex, i_coordinatesArray, i_isAbsoluteArray);
        }

        /// <summary>
        /// Slave spindle name, then the angle as a double.
        /// </summary>
        public EResult AddSetAngleSynchronization(string i_slaveSpindleName, double i_angle, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetAngleSynchronization", out o_commandIndex, i_slaveSpindleName, i_angle);
        }

        /// <summary>
        /// AddSetAxisOffset and AddSetLocalAxisOffset share the name-then-double shape but use
        /// different keys. AddResetAllLocalAxisOffsets has a key of its own with no arguments.
        /// </summary>
        public EResult AddSetAxisOffset(string i_axis, double i_offset, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetAxisOffset", out o_commandIndex, i_axis, i_offset);
        }

        /// <summary>
        /// Two forms exist: this one carries an explicit double value, while the ToCurrentValue
        /// form below omits it and takes only the index and the name.
        /// </summary>
        public EResult AddSetAxisValueForUnusedAxis(uint i_kinematicsIndex, string i_axisName, double i_axisValue, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetAxisValueForUnusedAxis", out o_commandIndex, i_kinematicsIndex, i_axisName, i_axisValue);
        }

        public EResult AddSetAxisValueForUnusedAxisToCurrentValue(uint i_kinematicsIndex, string i_axisName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetAxisValueForUnusedAxisToCurrentValue", out o_commandIndex, i_kinematicsIndex, i_axisName);
        }

        /// <summary>
        /// The direction is an SPoint2, the only two-component point in this class, followed by the
        /// kinematics index.
        /// </summary>
        public EResult AddSetCompensationDirection(SPoint2 i_direction, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetCompensationDirection", out o_commandIndex, i_direction, i_kinematicsIndex);
        }

        /// <summary>
        /// Radius as a double, then the kinematics index, as in the compensation-direction method.
        /// </summary>
        public EResult AddSetCompensationRadius(double i_radius, uint i_kinematicsIndex, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetCompensationRadius", out o_commandIndex, i_radius, i_kinematicsIndex);
        }

        /// <summary>
        /// The local name comes first and the global name second. Channel.GetComponentMapEntry
        /// answers a global name for a local one under a different key.
        /// </summary>
        public EResult AddSetComponentMapEntry(string i_localName, string i_globalName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetComponentMapEntry", out o_commandIndex, i_localName, i_globalName);
        }

        /// <summary>
        /// The speed limit is an int, unlike the double rpm of AddSetSpindleValue. The lower limit
        /// is recorded by a separate method under its own key.
        /// </summary>
        public EResult AddSetConstantCuttingSpeedLimit(string i_spindleName, int i_speedLimit, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetConstantCuttingSpeedLimit", out o_commandIndex, i_spindleName, i_speedLimit);
        }

        public EResult AddSetControlSpindle(string i_spindleName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetControlSpindle", out o_commandIndex, i_spindleName);
        }

        public EResult AddSetCylinderFrontRapidMotionMode(bool i_isInterpolated, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetCylinderFrontRapidMotionMode", out o_commandIndex, i_isInterpolated);
        }

        /// <summary>
        /// A single double radius. InverseKinematics.GetCylinderMantleRadius reads a double under
        /// the key CylinderMantleRadius on its own object.
        /// </summary>
        public EResult AddSetCylinderMantleRadius(double i_radius, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetCylinderMantleRadius", out o_commandIndex, i_radius);
        }

        /// <summary>
        /// Feed rate value, its mode and the setting type, in that order. Channel.GetFeedRate reads
        /// a programmed value, mode and current value under the key FeedRate, which is not the key
        /// this method records.
        /// </summary>
        public EResult AddSetFeedRate(double i_feedRate, EFeedRateMode i_feedRateMode, EValueSettingType i_valueSettingType, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetFeedRate", out o_commandIndex, i_feedRate, i_feedRateMode, i_valueSettingType);
        }

        public EResult AddSetInterpolationPlane(EPlane i_plane, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetInterpolationPlane", out o_commandIndex, i_plane);
        }

        /// <summary>
        /// Tool component name, then the bool state.
        /// </summary>
        public EResult AddSetLaserState(string i_toolComponentName, bool i_laserState, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetLaserState", out o_commandIndex, i_toolComponentName, i_laserState);
        }

        public EResult AddSetLocalAxisOffset(string i_axis, double i_offset, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetLocalAxisOffset", out o_commandIndex, i_axis, i_offset);
        }

        public EResult AddSetLowerConstantCuttingSpeedLimit(string i_spindleName, int i_speedLimit, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetLowerConstantCuttingSpeedLimit", out o_commandIndex, i_spindleName, i_speedLimit);
        }

        /// <summary>
        /// One ERapidMotionMode value. AddSetCylinderFrontRapidMotionMode is the separate bool form
        /// for cylinder front motion.
        /// </summary>
        public EResult AddSetRapidMotionMode(ERapidMotionMode i_rapidMotionMode, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetRapidMotionMode", out o_commandIndex, i_rapidMotionMode);
        }

        /// <summary>
        /// Both direction arrays use this namespace's ERotationDirection, not the core enum the
        /// circular motion setters take, so values of one cannot be passed as the other without a
        /// cast. The names array and the two direction arrays go in as three separate values.
        /// </summary>
        public EResult AddSetRotationDirection(string[] i_axisNameArray, BrateTor.SimNCControllerApi.ERotationDirection[] i_feedModeArray, BrateTor.SimNCControllerApi.ERotationDirection[] i_rapidModeArray, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetRotationDirection", out o_commandIndex, i_axisNameArray, i_feedModeArray, i_rapidModeArray);
        }

        /// <summary>
        /// One bool, passed under the key SetRtcpMode.
        /// </summary>
        public EResult AddSetRtcpMode(bool i_activate, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetRtcpMode", out o_commandIndex, i_activate);
        }

        /// <summary>
        /// Spindle name, then the axis value as a double.
        /// </summary>
        public EResult AddSetSpindlePositionedOff(string i_spindleName, double i_axisValue, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetSpindlePositionedOff", out o_commandIndex, i_spindleName, i_axisValue);
        }

        /// <summary>
        /// The rpm is a double and is followed by an EValueSettingType, the same trailing setting
        /// type that AddSetFeedRate takes.
        /// </summary>
        public EResult AddSetSpindleValue(string i_spindleName, double i_spindleRpm, EValueSettingType i_valueSettingType, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetSpindleValue", out o_commandIndex, i_spindleName, i_spindleRpm, i_valueSettingType);
        }

        /// <summary>
        /// The lead coordinate comes before the lead value.
        /// </summary>
        public EResult AddSetThreadCuttingLead(ECoordinate i_leadCoordinate, double i_leadValue, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SetThreadCuttingLead", out o_commandIndex, i_leadCoordinate, i_leadValue);
        }

        /// <summary>
        /// Seconds as a double, passed without a sign or range check.
        /// </summary>
        public EResult AddSleep(double i_seconds, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "Sleep", out o_commandIndex, i_seconds);
        }

        /// <summary>
        /// The defining coordinate comes before the speed. AddStopConstantCuttingSpeed takes no
        /// arguments.
        /// </summary>
        public EResult AddStartConstantCuttingSpeed(ECoordinate i_definingCoordinate, double i_constantCuttingSpeed, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "StartConstantCuttingSpeed", out o_commandIndex, i_definingCoordinate, i_constantCuttingSpeed);
        }

        /// <summary>
        /// The start angle is the only argument. AddStopThreadCuttingMode takes none.
        /// </summary>
        public EResult AddStartThreadCuttingMode(double i_startAngle, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "StartThreadCuttingMode", out o_commandIndex, i_startAngle);
        }

        /// <summary>
        /// Axis name only. AddStopUAxisTurning takes no axis name.
        /// </summary>
        public EResult AddStartUAxisTurning(string i_axisName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "StartUAxisTurning", out o_commandIndex, i_axisName);
        }

        public EResult AddStopConstantCuttingSpeed(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "StopConstantCuttingSpeed", out o_commandIndex);
        }

        public EResult AddStopThreadCuttingMode(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "StopThreadCuttingMode", out o_commandIndex);
        }

        public EResult AddStopUAxisTurning(out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "StopUAxisTurning", out o_commandIndex);
        }

        /// <summary>
        /// Two axis names and no kinematics index, since the swap applies to the active kinematics.
        /// </summary>
        public EResult AddSwapAxesOfActiveKinematics(string i_axisName0, string i_axisName1, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SwapAxesOfActiveKinematics", out o_commandIndex, i_axisName0, i_axisName1);
        }

        /// <summary>
        /// Two object names; like the axis swap, it takes no index.
        /// </summary>
        public EResult AddSwapObjects(string i_object0, string i_object1, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SwapObjects", out o_commandIndex, i_object0, i_object1);
        }

        /// <summary>
        /// Barrier name plus the other channels as a uint array. The array is one argument and is
        /// not spread across the list.
        /// </summary>
        public EResult AddSyncBarrier(string i_barrierName, uint[] i_otherChannelsArray, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SyncBarrier", out o_commandIndex, i_barrierName, i_otherChannelsArray);
        }

        /// <summary>
        /// AddSyncLock and AddSyncUnlock each take only a lock name under their own keys.
        /// </summary>
        public EResult AddSyncLock(string i_lockName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SyncLock", out o_commandIndex, i_lockName);
        }

        /// <summary>
        /// AddSyncPass and AddSyncWait each take a single sync name, under separate keys.
        /// </summary>
        public EResult AddSyncPass(string i_syncName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SyncPass", out o_commandIndex, i_syncName);
        }

        public EResult AddSyncUnlock(string i_lockName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SyncUnlock", out o_commandIndex, i_lockName);
        }

        public EResult AddSyncWait(string i_syncName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "SyncWait", out o_commandIndex, i_syncName);
        }

        public EResult AddUnlockSpindleValue(string i_spindleName, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "UnlockSpindleValue", out o_commandIndex, i_spindleName);
        }

        /// <summary>
        /// The event value comes first, then the ulong user data. AddUserEventWithText adds a
        /// string after those two and keeps the same leading order.
        /// </summary>
        public EResult AddUserEvent(ESimulationEvent i_simulationEvent, ulong i_userData, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "UserEvent", out o_commandIndex, i_simulationEvent, i_userData);
        }

        public EResult AddUserEventWithText(ESimulationEvent i_simulationEvent, ulong i_userData, string i_userText, out uint o_commandIndex)
        {
            return EngineValues.ListAdd(this, "UserEventWithText", out o_commandIndex, i_simulationEvent, i_userData, i_userText);
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED. o_commandIndex is set to 0, a value that looks
        /// like any other index, so the result code is the only way to tell the call did nothing.
        /// </summary>
        public EResult BeginCommandGroup(ECommandGroupType i_type, out uint o_commandIndex)
        {
            o_commandIndex = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both names are strings. Like the other Check-based members, the call gives no out value,
        /// only the code from EngineValues.Check for this channel.
        /// </summary>
        public EResult CloneKinematicsDefinition(string i_oldKinematicsDefinitionName, string i_newKinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The kinematics index comes before the definition name. The answer is only the Check
        /// result.
        /// </summary>
        public EResult CopyCompleteActiveKinematicsDefinition(uint i_kinematicsIndex, string i_kinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The answer is the Check result for this channel. The i_result value from the engine type
        /// is not turned into a different code here.
        /// </summary>
        public EResult MapResult(SimNCEngine.BSCONTROLLER_Result i_result)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED. The three outs are default structs with all fields
        /// zero, so a target at the origin after this call says nothing about the kinematics.
        /// </summary>
        public EResult EvaluateKinematicsDefinition(string i_kinematicsDefinitionName, uint i_startIndex, uint i_endIndex, MachineComponent[] i_machineComponentArray, double[] i_valueArray, SPoint3 i_position, SVector3 i_direction0, SVector3 i_direction1, out SPoint3 o_targetPosition, out SVector3 o_targetDirection0, out SVector3 o_targetDirection1)
        {
            o_targetPosition = default(SPoint3);
            o_targetDirection0 = default(SVector3);
            o_targetDirection1 = default(SVector3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with index 0. Because the Set motion methods return
        /// no index either, nothing in this class yields a command index for a motion.
        /// </summary>
        public EResult FinishMotionCommand(out uint o_commandIndex)
        {
            o_commandIndex = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Reads slot 0 of the ActiveCommand entry on this channel. Controller.GetActiveCommands
        /// and SimulationResult.GetActiveCommands use the key ActiveCommands on their own objects
        /// and return arrays instead.
        /// </summary>
        public EResult GetActiveCommand(out SCommandPointer o_commandInfo)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveCommand", null, out lo_values);
            o_commandInfo = EngineValues.As<SCommandPointer>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The kinematics index is the only lookup argument. The answer is a name of the kind
        /// AddSelectKinematicsDefinition takes.
        /// </summary>
        public EResult GetActiveKinematicsDefinition(uint i_kinematicsIndex, out string o_name)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveKinematicsDefinition", new object[] { i_kinematicsIndex }, out lo_values);
            o_name = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Two slots: slot 0 is the tool tip position and slot 1 the orientation, both unpacked as
        /// SPoint3. Swapping the two As calls would swap position and orientation without a type
        /// error.
        /// </summary>
        public EResult GetActiveProgrammedCoordinate(uint i_kinematicsIndex, out SPoint3 o_toolTipPosition, out SPoint3 o_toolOrientation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveProgrammedCoordinate", new object[] { i_kinematicsIndex }, out lo_values);
            o_toolTipPosition = EngineValues.As<SPoint3>(lo_values, 0);
            o_toolOrientation = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool offset and workpiece offset use separate keys but the same lookup by kinematics
        /// index and the same single STransformation3 slot.
        /// </summary>
        public EResult GetActiveToolOffset(uint i_kinematicsIndex, out STransformation3 o_transformation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveToolOffset", new object[] { i_kinematicsIndex }, out lo_values);
            o_transformation = EngineValues.As<STransformation3>(lo_values, 0);
            return lo_result;
        }

        public EResult GetActiveWorkpieceOffset(uint i_kinematicsIndex, out STransformation3 o_transformation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveWorkpieceOffset", new object[] { i_kinematicsIndex }, out lo_values);
            o_transformation = EngineValues.As<STransformation3>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Looks up the global name for a channel-local component name. AddSetComponentMapEntry
        /// records entries through the command list under a different key.
        /// </summary>
        public EResult GetComponentMapEntry(string i_channelComponentName, out string o_globalName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentMapEntry", new object[] { i_channelComponentName }, out lo_values);
            o_globalName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The result is a component handle, not a name. It can be passed to MachineComponent
        /// getters such as GetSpindleState.
        /// </summary>
        public EResult GetControlSpindle(out MachineComponent o_controlSpindle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControlSpindle", null, out lo_values);
            o_controlSpindle = EngineValues.As<MachineComponent>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same two-slot SPoint3 layout as GetActiveProgrammedCoordinate, but under the key
        /// CurrentCoordinate.
        /// </summary>
        public EResult GetCurrentCoordinate(uint i_kinematicsIndex, out SPoint3 o_toolTipPosition, out SPoint3 o_toolOrientation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CurrentCoordinate", new object[] { i_kinematicsIndex }, out lo_values);
            o_toolTipPosition = EngineValues.As<SPoint3>(lo_values, 0);
            o_toolOrientation = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Executed and inserted functions each come back as one string in slot 0, under separate
        /// keys, with no lookup argument.
        /// </summary>
        public EResult GetExecutedFunctions(out string o_executedFunctions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ExecutedFunctions", null, out lo_values);
            o_executedFunctions = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the programmed rate, slot 1 the mode, and slot 2 the current rate.
        /// MachineComponent.GetSpindleState puts the current value first, so the two getters do not
        /// share an order.
        /// </summary>
        public EResult GetFeedRate(out double o_programmedFeedRate, out EFeedRateMode o_feedRateMode, out double o_currentFeedRate)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FeedRate", null, out lo_values);
            o_programmedFeedRate = EngineValues.As<double>(lo_values, 0);
            o_feedRateMode = EngineValues.As<EFeedRateMode>(lo_values, 1);
            o_currentFeedRate = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Starts a name chain: feed each name back into GetNextComponentMapName.
        /// GetNumberOfComponentMapEntries on this channel gives the count to expect.
        /// </summary>
        public EResult GetFirstComponentMapName(out string o_firstComponentMapName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstComponentMapName", null, out lo_values);
            o_firstComponentMapName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        public EResult GetInsertedFunctions(out string o_insertedFunctions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "InsertedFunctions", null, out lo_values);
            o_insertedFunctions = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Walks definitions by position rather than by a name chain.
        /// GetNumberOfKinematicsDefinition gives the count for the loop.
        /// </summary>
        public EResult GetKinematicsDefinitionName(uint i_index, out string o_name)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "KinematicsDefinitionName", new object[] { i_index }, out lo_values);
            o_name = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Uses this namespace's EAxisMotionType, named in full, taken from slot 0.
        /// </summary>
        public EResult GetMotionType(out BrateTor.SimNCControllerApi.EAxisMotionType o_motionType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MotionType", null, out lo_values);
            o_motionType = EngineValues.As<BrateTor.SimNCControllerApi.EAxisMotionType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Pass the name from GetFirstComponentMapName, or from the previous call, as
        /// i_currentComponentName.
        /// </summary>
        public EResult GetNextComponentMapName(string i_currentComponentName, out string o_nextComponentMapName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextComponentMapName", new object[] { i_currentComponentName }, out lo_values);
            o_nextComponentMapName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count of commands on this channel only. The Controller has no getter under this key.
        /// </summary>
        public EResult GetNumberOfCommands(out uint o_numberOfCommands)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfCommands", null, out lo_values);
            o_numberOfCommands = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same key as Controller.GetNumberOfComponentMapEntries, but read from this channel, so
        /// the two counts come from different objects.
        /// </summary>
        public EResult GetNumberOfComponentMapEntries(out uint o_numberOfEntries)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfComponentMapEntries", null, out lo_values);
            o_numberOfEntries = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfKinematicsDefinition(out uint o_number)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfKinematicsDefinition", null, out lo_values);
            o_number = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Two lookup arguments, the definition name and then the axis component handle.
        /// </summary>
        public EResult GetUsageModeOfKinematicsAxis(string i_kinematicsDefinitionName, MachineComponent i_machineComponent, out EAxisUsageMode o_usageMode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "UsageModeOfKinematicsAxis", new object[] { i_kinematicsDefinitionName, i_machineComponent }, out lo_values);
            o_usageMode = EngineValues.As<EAxisUsageMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Every KinematicsDefinition... getter in this class answers ERROR_NOT_IMPLEMENTED. Their
        /// outs are set to null for strings and handles and to zero for numbers and struct fields.
        /// </summary>
        public EResult KinematicsDefinitionGetAxisElement(string i_kinematicsDefinitionName, uint i_elementIndex, out MachineComponent o_machineComponent, out SVector3 o_direction)
        {
            o_machineComponent = default(MachineComponent);
            o_direction = default(SVector3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetCoordinateMapping(string i_kinematicsDefinitionName, ECoordinate i_coordinateName, out MachineComponent o_machineComponent)
        {
            o_machineComponent = default(MachineComponent);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetElementType(string i_kinematicsDefinitionName, uint i_elementIndex, out EKinematicsDefinitionElementType o_elementType)
        {
            o_elementType = default(EKinematicsDefinitionElementType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetEndReference(string i_kinematicsDefinitionName, out string o_machineNodeName, out STransformation3 o_transformation)
        {
            o_machineNodeName = default(string);
            o_transformation = default(STransformation3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_numberOfElements is 0 here, which could be mistaken for an empty definition. Only the
        /// result code shows the call did not run.
        /// </summary>
        public EResult KinematicsDefinitionGetNumberOfElements(string i_kinematicsDefinitionName, out uint o_numberOfElements)
        {
            o_numberOfElements = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The centre, axis and angle come back zeroed, so a rotation read from here would be a
        /// zero angle about a zero axis.
        /// </summary>
        public EResult KinematicsDefinitionGetRotation(string i_kinematicsDefinitionName, uint i_elementIndex, out SPoint3 o_rotCenter, out SVector3 o_rotAxis, out double o_rotationAngle)
        {
            o_rotCenter = default(SPoint3);
            o_rotAxis = default(SVector3);
            o_rotationAngle = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both node handles are null and both transformations are all-zero structs.
        /// </summary>
        public EResult KinematicsDefinitionGetStartAndEndPosition(string i_kinematicsDefinitionName, out BrateTor.SimNCMachineApi.MachineNodeBase o_start, out STransformation3 o_startTransformation, out BrateTor.SimNCMachineApi.MachineNodeBase o_end, out STransformation3 o_endTransformation)
        {
            o_start = default(BrateTor.SimNCMachineApi.MachineNodeBase);
            o_startTransformation = default(STransformation3);
            o_end = default(BrateTor.SimNCMachineApi.MachineNodeBase);
            o_endTransformation = default(STransformation3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetStartReference(string i_kinematicsDefinitionName, out string o_machineNodeName, out STransformation3 o_transformation)
        {
            o_machineNodeName = default(string);
            o_transformation = default(STransformation3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetTranslation(string i_kinematicsDefinitionName, uint i_elementIndex, out SVector3 o_trans)
        {
            o_trans = default(SVector3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Only the Check result comes back. No element count can be read afterwards, because
        /// KinematicsDefinitionGetNumberOfElements is not implemented.
        /// </summary>
        public EResult KinematicsDefinitionRemoveElement(string i_kinematicsDefinitionName, uint i_elementIndex)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The file name is a plain string. The only answer is the Check result for this channel,
        /// with no command index or count.
        /// </summary>
        public EResult ReadCommandsFromFile(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveKinematicsDefinition(string i_kinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The value comes before the axis name here, the reverse of the name-then-value order of
        /// AddSetAxisOffset and similar list methods. The motion is recorded through Set and gives
        /// no index.
        /// </summary>
        public EResult SetMotionAxis(double i_value, string i_axisName)
        {
            return EngineValues.Set(this, "MotionAxis", 0, i_value, i_axisName);
        }

        /// <summary>
        /// Relative form under its own key, with the same value-then-name order.
        /// </summary>
        public EResult SetMotionAxisRelative(double i_value, string i_axisName)
        {
            return EngineValues.Set(this, "MotionAxisRelative", 0, i_value, i_axisName);
        }

        /// <summary>
        /// Orientation and its bitmask come first, then the kinematics index.
        /// SetMotionToolTipLinearMotion below has the same shape for the tip position.
        /// </summary>
        public EResult SetMotionToolOrientation(SPoint3 i_toolOrientation, uint i_toolOrientationBitmask, uint i_kinematicsIndex)
        {
            return EngineValues.Set(this, "MotionToolOrientation", 0, i_toolOrientation, i_toolOrientationBitmask, i_kinematicsIndex);
        }

        public EResult SetMotionToolTipLinearMotion(SPoint3 i_toolTipPosition, uint i_toolTipPositionBitmask, uint i_kinematicsIndex)
        {
            return EngineValues.Set(this, "MotionToolTipLinearMotion", 0, i_toolTipPosition, i_toolTipPositionBitmask, i_kinematicsIndex);
        }

        /// <summary>
        /// The file name goes nowhere but into this call. The answer is the Check result for this
        /// channel.
        /// </summary>
        public EResult StartDumpCommandQueueOnTheFly(string i_fileName)
        {
            return EngineValues.Check(this);
        }
    }

    partial class Controller
    {
        /// <summary>
        /// Passes this controller as the source to EngineValues.Clone. The new handle comes back in
        /// xResult, so check the result before using it.
        /// </summary>
        public EResult Clone(BrateTor.SimNCMachineApi.Machine i_machine, out Controller xResult)
        {
            return EngineValues.Clone(this, out xResult);
        }

        /// <summary>
        /// The description comes before the machine in the Create call, matching the parameter
        /// order. Neither is checked for null here.
        /// </summary>
        public static EResult Create(ControllerDescription i_controllerDescription, BrateTor.SimNCMachineApi.Machine i_machine, out Controller xResult)
        {
            return EngineValues.Create(out xResult, i_controllerDescription, i_machine);
        }

        /// <summary>
        /// Both dump-based factories answer ERROR_NOT_IMPLEMENTED with a null controller, so a Dump
        /// made by Dump.Create cannot be turned back into a controller through them.
        /// </summary>
        public static EResult CreateFromDump(Dump i_dump, out Controller xResult)
        {
            xResult = default(Controller);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public static EResult CreateFromDumpFile(string i_fileName, bool i_force, out Controller xResult)
        {
            xResult = default(Controller);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The file name is not opened here. The answer is the Check result for this controller.
        /// </summary>
        public EResult DumpControllerAndMachine(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        public EResult ExportAsGdml(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Four slots in the order linear feed, rotation feed, linear rapid, rotation rapid. All
        /// four are double, so reordering the As calls would assign the wrong velocities without
        /// any type error.
        /// </summary>
        public EResult GetAccelerationAccuracy(out double o_linearVelocityFeed, out double o_rotationVelocityFeed, out double o_linearVelocityRapid, out double o_rotationVelocityRapid)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AccelerationAccuracy", null, out lo_values);
            o_linearVelocityFeed = EngineValues.As<double>(lo_values, 0);
            o_rotationVelocityFeed = EngineValues.As<double>(lo_values, 1);
            o_linearVelocityRapid = EngineValues.As<double>(lo_values, 2);
            o_rotationVelocityRapid = EngineValues.As<double>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// An array of command pointers in slot 0, with no lookup argument.
        /// SimulationResult.GetActiveCommands is the form that takes an event index.
        /// </summary>
        public EResult GetActiveCommands(out SCommandPointer[] o_value0)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveCommands", null, out lo_values);
            o_value0 = EngineValues.As<SCommandPointer[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Returns a Channel handle for the given index, and GetNumberOfChannels gives their count.
        /// The Add... methods on that Channel then record commands on it.
        /// </summary>
        public EResult GetChannelObject(uint i_channelIndex, out Channel xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ChannelObject", new object[] { i_channelIndex }, out lo_values);
            xResult = EngineValues.As<Channel>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Simulation time as a double in slot 0, with no lookup argument.
        /// </summary>
        public EResult GetCurrentSimulationTime(out double xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CurrentSimulationTime", null, out lo_values);
            xResult = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The component walk is chained by handle: pass the result of this method, or of the last
        /// GetNextComponent, as i_currentComponent.
        /// </summary>
        public EResult GetFirstComponent(out MachineComponent xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstComponent", null, out lo_values);
            xResult = EngineValues.As<MachineComponent>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Part of a two-level walk: position names come from the First/Next
        /// ReferenceAxisPositionName pair, and for each name the entries come from this method and
        /// GetNextReferenceAxisPositionEntry. Each entry is a component name in slot 0 and its axis
        /// value in slot 1.
        /// </summary>
        public EResult GetFirstReferenceAxisPositionEntry(string i_referenceAxisPositionName, out string o_axisComponentName, out double o_axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstReferenceAxisPositionEntry", new object[] { i_referenceAxisPositionName }, out lo_values);
            o_axisComponentName = EngineValues.As<string>(lo_values, 0);
            o_axisValue = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        public EResult GetFirstReferenceAxisPositionName(out string xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstReferenceAxisPositionName", null, out lo_values);
            xResult = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Positions are keyed by a pair of names. The walk passes both names of the last answer
        /// into GetNextReferenceCoordinateSystemPositionName.
        /// </summary>
        public EResult GetFirstReferenceCoordinateSystemPositionName(out string o_coordinateSystemName, out string o_referencePositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstReferenceCoordinateSystemPositionName", null, out lo_values);
            o_coordinateSystemName = EngineValues.As<string>(lo_values, 0);
            o_referencePositionName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool data is keyed by an int index and a name together. GetNextToolData takes both
        /// values of the previous answer, and GetToolData needs the same pair.
        /// </summary>
        public EResult GetFirstToolData(out int o_index, out string o_toolName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstToolData", null, out lo_values);
            o_index = EngineValues.As<int>(lo_values, 0);
            o_toolName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The ignore and interpolate acceleration flags use separate keys, each with a bool in
        /// slot 0.
        /// </summary>
        public EResult GetIgnoreAcceleration(out bool xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "IgnoreAcceleration", null, out lo_values);
            xResult = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetInterpolateAcceleration(out bool xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "InterpolateAcceleration", null, out lo_values);
            xResult = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The machine handle is taken from slot 0, typed as the Machine of the machine API.
        /// </summary>
        public EResult GetMachine(out BrateTor.SimNCMachineApi.Machine xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Machine", null, out lo_values);
            xResult = EngineValues.As<BrateTor.SimNCMachineApi.Machine>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// A uint from slot 0, with no lookup argument.
        /// </summary>
        public EResult GetMaximumNumberOfMachineMotions(out uint xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MaximumNumberOfMachineMotions", null, out lo_values);
            xResult = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// i_currentComponent is a handle, not a name. Pass the handle returned by the previous
        /// step of the walk.
        /// </summary>
        public EResult GetNextComponent(MachineComponent i_currentComponent, out MachineComponent xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextComponent", new object[] { i_currentComponent }, out lo_values);
            xResult = EngineValues.As<MachineComponent>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both the position name and the current component name are needed to step. The value for
        /// the next component comes back in slot 1.
        /// </summary>
        public EResult GetNextReferenceAxisPositionEntry(string i_referenceAxisPositionName, string i_currentAxisComponentName, out string o_nextAxisComponentName, out double o_axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextReferenceAxisPositionEntry", new object[] { i_referenceAxisPositionName, i_currentAxisComponentName }, out lo_values);
            o_nextAxisComponentName = EngineValues.As<string>(lo_values, 0);
            o_axisValue = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Takes the previous position name and answers the next one. Each name then serves as the
        /// lookup for the entry walk above.
        /// </summary>
        public EResult GetNextReferenceAxisPositionName(string i_currentReferenceAxisPositionName, out string xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextReferenceAxisPositionName", new object[] { i_currentReferenceAxisPositionName }, out lo_values);
            xResult = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both names of the previous pair go in, and both names of the next pair come out, in
        /// slots 0 and 1.
        /// </summary>
        public EResult GetNextReferenceCoordinateSystemPositionName(string i_coordinateSystemName, string i_referencePositionName, out string o_nextCoordinateSystemName, out string o_nextReferencePositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextReferenceCoordinateSystemPositionName", new object[] { i_coordinateSystemName, i_referencePositionName }, out lo_values);
            o_nextCoordinateSystemName = EngineValues.As<string>(lo_values, 0);
            o_nextReferencePositionName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Both the int index and the name of the previous entry go in, in that order, and the next
        /// pair comes out the same way.
        /// </summary>
        public EResult GetNextToolData(int i_currentIndex, string i_currentToolName, out int o_nextIndex, out string o_nextToolName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextToolData", new object[] { i_currentIndex, i_currentToolName }, out lo_values);
            o_nextIndex = EngineValues.As<int>(lo_values, 0);
            o_nextToolName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Count for GetChannelObject. It is read from slot 0 under the key NumberOfChannels.
        /// </summary>
        public EResult GetNumberOfChannels(out uint xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfChannels", null, out lo_values);
            xResult = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Controller-wide count. Channel has its own method under the same key, read from the
        /// channel object instead.
        /// </summary>
        public EResult GetNumberOfComponentMapEntries(out uint xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfComponentMapEntries", null, out lo_values);
            xResult = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count of reference axis position names, the outer level of the two-level walk.
        /// </summary>
        public EResult GetNumberOfReferenceAxisPositions(out uint xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfReferenceAxisPositions", null, out lo_values);
            xResult = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count of (coordinate system, position) pairs the pair walk visits.
        /// </summary>
        public EResult GetNumberOfReferenceCoordinateSystemPositions(out uint xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfReferenceCoordinateSystemPositions", null, out lo_values);
            xResult = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count of (index, name) tool entries the tool walk visits.
        /// </summary>
        public EResult GetNumberOfToolDataEntries(out uint xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfToolDataEntries", null, out lo_values);
            xResult = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Path accuracy and program-input accuracy are single doubles under separate keys.
        /// </summary>
        public EResult GetPathAccuracy(out double xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PathAccuracy", null, out lo_values);
            xResult = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        public EResult GetProgramInputAccuracy(out double xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProgramInputAccuracy", null, out lo_values);
            xResult = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Looked up by the same pair of names the walk yields. The answer is an SPoint3 in slot 0.
        /// </summary>
        public EResult GetReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName, out SPoint3 xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ReferenceCoordinateSystemPosition", new object[] { i_coordinateSystemName, i_referencePositionName }, out lo_values);
            xResult = EngineValues.As<SPoint3>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The event is the only lookup argument, and the flag comes back in slot 0.
        /// </summary>
        public EResult GetStopAtEvent(ESimulationEvent i_simulationEvent, out bool xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StopAtEvent", new object[] { i_simulationEvent }, out lo_values);
            xResult = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Uses the same (index, name) pair as the tool-data walk. The answer is an SCorrectionData
        /// from slot 0.
        /// </summary>
        public EResult GetToolData(int i_index, string i_toolName, out BrateTor.SimNCMachineApi.SCorrectionData xResult)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolData", new object[] { i_index, i_toolName }, out lo_values);
            xResult = EngineValues.As<BrateTor.SimNCMachineApi.SCorrectionData>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with 0. To count the entries of a position, walk
        /// GetFirstReferenceAxisPositionEntry and GetNextReferenceAxisPositionEntry instead.
        /// </summary>
        public EResult ReferenceAxisPositionGetNumberOfEntries(string i_referenceAxisPositionName, out uint xResult)
        {
            xResult = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The Remove... members of this class give only the Check result for this controller.
        /// </summary>
        public EResult RemoveAllReferencePositionsOfCoordinateSystem(string i_coordinateSystemName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveReferenceAxisPosition(string i_referenceAxisPositionName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The scope struct is the only argument. The answer is the Check result for this
        /// controller.
        /// </summary>
        public EResult ResetController(SControllerResetScope i_scope)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with a null handle. To find a component by name,
        /// walk GetFirstComponent and GetNextComponent and compare
        /// MachineComponent.GetComponentName answers.
        /// </summary>
        public EResult SearchComponentByName(string i_componentName, out MachineComponent xResult)
        {
            xResult = default(MachineComponent);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The search methods that follow all answer ERROR_NOT_IMPLEMENTED and set their array outs
        /// to null, so callers must not index into them.
        /// </summary>
        public EResult SearchComponentByType(EMachineComponentType i_componentType, BaseClass i_scopeNode, BrateTor.SimNCMachineApi.ESearchScope i_scopeType, out MachineComponent[] o_value3)
        {
            o_value3 = default(MachineComponent[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult SearchComponentByMachineNode(BrateTor.SimNCMachineApi.MachineNodeBase i_machineNodeBase, out MachineComponent[] o_value1)
        {
            o_value1 = default(MachineComponent[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both outs are defaults, a null handle and index 0, and 0 cannot be told apart from a
        /// real index without the result code.
        /// </summary>
        public EResult SearchHoldingComponentByAdapterNode(BrateTor.SimNCMachineApi.MachineNodeBase i_machineNodeBase, out MachineComponent o_machineComponent, out int o_index)
        {
            o_machineComponent = default(MachineComponent);
            o_index = default(int);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult SearchMachineNodesSuitedAsAdapterComponents(BaseClass i_baseClass, BrateTor.SimNCMachineApi.ESearchScope i_scopeType, out BrateTor.SimNCMachineApi.MachineNodeBase[] o_value2)
        {
            o_value2 = default(BrateTor.SimNCMachineApi.MachineNodeBase[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both arrays are null. GetParallelAxesOfKinematicsChains below is the parallel-axes query
        /// that goes through Get.
        /// </summary>
        public EResult SearchParallelAxes(MachineComponent i_referenceAxis, BaseClass i_scopeNode, BrateTor.SimNCMachineApi.ESearchScope i_scopeType, out MachineComponent[] o_machineComponentArray, out bool[] o_sameDirectionArray)
        {
            o_machineComponentArray = default(MachineComponent[]);
            o_sameDirectionArray = default(bool[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// A jagged array taken whole from slot 0, so its inner arrays may differ in length.
        /// </summary>
        public EResult GetParallelAxesOfKinematicsChains(out MachineComponent[][] o_value0)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ParallelAxesOfKinematicsChains", null, out lo_values);
            o_value0 = EngineValues.As<MachineComponent[][]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// AddComponent and AddExistingComponent always answer ERROR_NOT_IMPLEMENTED with a null
        /// component, so no component can be added through them.
        /// </summary>
        public EResult AddComponent(BrateTor.SimNCMachineApi.MachineNodeBase i_machineNodeBase, string i_componentName, MachineComponent i_target, int i_targetIndex, out MachineComponent xResult)
        {
            xResult = default(MachineComponent);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult AddExistingComponent(BrateTor.SimNCMachineApi.MachineNodeBase i_machineNodeBase, string i_componentName, EMachineComponentType i_componentType, out MachineComponent xResult)
        {
            xResult = default(MachineComponent);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The component array, the position array and the result object go to Set in that order
        /// under the key AxesWithoutMotion. Array lengths are not compared here.
        /// </summary>
        public EResult SetAxesWithoutMotion(MachineComponent[] i_machineComponentArray, double[] i_positionArray, SimulationResult i_simulationResult)
        {
            return EngineValues.Set(this, "AxesWithoutMotion", 0, i_machineComponentArray, i_positionArray, i_simulationResult);
        }

        /// <summary>
        /// The event array and the flag array are passed as two values under the key StopAtEvents,
        /// and their lengths are not compared here.
        /// </summary>
        public EResult SetStopAtEvents(ESimulationEvent[] i_simulationEventsArray, bool[] i_stopAfterEventsArray)
        {
            return EngineValues.Set(this, "StopAtEvents", 0, i_simulationEventsArray, i_stopAfterEventsArray);
        }
    }

    partial class InverseKinematics
    {
        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with a count of 0. GetSolution does not depend on
        /// this call, because it reads the Solution key directly.
        /// </summary>
        public EResult CalculateSolutions(out uint _OutNumberSolutions)
        {
            _OutNumberSolutions = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Clones through EngineValues.Clone with this object as the source, like the other Clone
        /// methods.
        /// </summary>
        public EResult Clone(out InverseKinematics _o_inverseKinematicsClone)
        {
            return EngineValues.Clone(this, out _o_inverseKinematicsClone);
        }

        /// <summary>
        /// Created from a controller alone. InitWithKinematicsName is the method that takes a
        /// channel and a definition name.
        /// </summary>
        public static EResult Create(Controller i_controller, out InverseKinematics _o_inverseKinematics)
        {
            return EngineValues.Create(out _o_inverseKinematics, i_controller);
        }

        /// <summary>
        /// The axis list is read by index, with GetNumberOfAxes giving the count. Controlled axes
        /// and other axes have their own index getters and counts.
        /// </summary>
        public EResult GetAxis(uint i_axisIndex, out MachineComponent _o_axis)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Axis", new object[] { i_axisIndex }, out lo_values);
            _o_axis = EngineValues.As<MachineComponent>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The axis handle and the kinematics index are the lookup arguments, in that order.
        /// </summary>
        public EResult GetAxisUsageMode(MachineComponent i_axis, uint i_kinematicsIndex, out EAxisUsageMode _o_axisUsageMode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisUsageMode", new object[] { i_axis, i_kinematicsIndex }, out lo_values);
            _o_axisUsageMode = EngineValues.As<EAxisUsageMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The axis handle is the only lookup argument. MachineComponent.GetAxisValue reads the
        /// same key on the component itself.
        /// </summary>
        public EResult GetAxisValue(MachineComponent i_axis, out double _o_axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisValue", new object[] { i_axis }, out lo_values);
            _o_axisValue = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Index into the controlled-axis list, which GetNumberOfControlledAxes counts.
        /// </summary>
        public EResult GetControlledAxis(uint i_axisIndex, out MachineComponent _o_axis)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControlledAxis", new object[] { i_axisIndex }, out lo_values);
            _o_axis = EngineValues.As<MachineComponent>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Position in slot 0 as SPoint3 and orientation in slot 1 as SVector3.
        /// GetCurrentCoordinates has the same layout under its own key.
        /// </summary>
        public EResult GetCoordinates(uint i_kinematicsIndex, out SPoint3 o_toolTipPosition, out SVector3 o_toolOrientation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Coordinates", new object[] { i_kinematicsIndex }, out lo_values);
            o_toolTipPosition = EngineValues.As<SPoint3>(lo_values, 0);
            o_toolOrientation = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        public EResult GetCurrentCoordinates(uint i_kinematicsIndex, out SPoint3 o_toolTipPosition, out SVector3 o_toolOrientation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CurrentCoordinates", new object[] { i_kinematicsIndex }, out lo_values);
            o_toolTipPosition = EngineValues.As<SPoint3>(lo_values, 0);
            o_toolOrientation = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// A double from slot 0, with no lookup argument.
        /// </summary>
        public EResult GetCylinderMantleRadius(out double _o_radius)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CylinderMantleRadius", null, out lo_values);
            _o_radius = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfAxes(out uint _o_numberOfAxes)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfAxes", null, out lo_values);
            _o_numberOfAxes = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfControlledAxes(out uint _o_numberOfAxes)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfControlledAxes", null, out lo_values);
            _o_numberOfAxes = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfOtherAxes(out uint _o_numberOfAxes)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfOtherAxes", null, out lo_values);
            _o_numberOfAxes = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Index into the other-axis list, which GetNumberOfOtherAxes counts.
        /// </summary>
        public EResult GetOtherAxis(uint i_axisIndex, out MachineComponent _o_axis)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OtherAxis", new object[] { i_axisIndex }, out lo_values);
            _o_axis = EngineValues.As<MachineComponent>(lo_values, 0);
            return lo_result;
        }

        public EResult GetProgrammingMode5axis(out EProgrammingMode5axis _o_programmingMode5axis)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProgrammingMode5axis", null, out lo_values);
            _o_programmingMode5axis = EngineValues.As<EProgrammingMode5axis>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three slots: per-axis values, per-axis solution types, and one rotary side for the whole
        /// solution. The two arrays are read independently, so their lengths are whatever was
        /// stored.
        /// </summary>
        public EResult GetSolution(uint i_solutionIndex, out double[] o_axisValuesArray, out EAxisSolutionType[] o_axisSolutionTypeArray, out ERotarySolutionSide o_rotarySolutionSide)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Solution", new object[] { i_solutionIndex }, out lo_values);
            o_axisValuesArray = EngineValues.As<double[]>(lo_values, 0);
            o_axisSolutionTypeArray = EngineValues.As<EAxisSolutionType[]>(lo_values, 1);
            o_rotarySolutionSide = EngineValues.As<ERotarySolutionSide>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Only the Check result comes back. No out value reports which kinematics was taken.
        /// </summary>
        public EResult InitWithKinematicsName(Channel i_channel, string i_kinematicsName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The Push... methods of this class mirror Channel's AddPush... methods in argument order
        /// but return no command index, only the Check result.
        /// </summary>
        public EResult PushRotationAtBack(SPoint3 i_rotationAxisPoint, SVector3 i_rotationDirection, double i_rotationAngle, uint i_kinematicsIndex)
        {
            return EngineValues.Check(this);
        }

        public EResult PushRotationAtFront(SPoint3 i_rotationAxisPoint, SVector3 i_rotationDirection, double i_rotationAngle, uint i_kinematicsIndex)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The tool index is a signed int placed before the map name and kinematics index, the same
        /// order as the first two inputs of Channel.AddSelectToolData.
        /// </summary>
        public EResult PushToolDataAtBack(int i_toolIndex, string i_toolNameAtMap, uint i_kinematicsIndex)
        {
            return EngineValues.Check(this);
        }

        public EResult PushTranslationAtBack(SVector3 i_translation, uint i_kinematicsIndex)
        {
            return EngineValues.Check(this);
        }

        public EResult PushTranslationAtFront(SVector3 i_translation, uint i_kinematicsIndex)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The only setter in this class. It stores five values under the key Coordinates with the
        /// kinematics index last, and GetCoordinates reads the same key.
        /// </summary>
        public EResult SetCoordinates(SPoint3 i_toolTipPosition, uint i_toolTipPositionBitmask, SPoint3 i_toolOrientation, uint i_toolOrientationBitmask, uint i_kinematicsIndex)
        {
            return EngineValues.Set(this, "Coordinates", 1, i_toolTipPosition, i_toolTipPositionBitmask, i_toolOrientation, i_toolOrientationBitmask, i_kinematicsIndex);
        }
    }

    partial class ControllerDescriptionSetupBase
    {
        /// <summary>
        /// The Add... members of this class go through Check and return only the code. The Set...
        /// methods at the end of the class pass values on, under keys that several getters here
        /// share.
        /// </summary>
        public EResult AddAxisLimitCondition(string i_conditionName, string i_expression)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Channel index, channel-local name, then global name, in that order.
        /// </summary>
        public EResult AddChannelComponentMapEntry(uint i_channelIndex, string i_channelComponentName, string i_componentName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The index is a signed int, as in the child-location getters.
        /// </summary>
        public EResult AddControllerComponentMapChildComponentLocationEntry(string i_componentName, int i_index, string i_machineNodeName)
        {
            return EngineValues.Check(this);
        }

        public EResult AddControllerComponentMapEntry(string i_componentName, string i_machineNodeName, EMachineComponentType i_componentType)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The include flag sits between the node name and the transformation, the same order
        /// GetCoordinateSystem reads back in slots 0 to 2.
        /// </summary>
        public EResult AddCoordinateSystem(string i_coordinateSystemName, string i_machineNodeName, bool i_includeNode, STransformation3 i_transformation)
        {
            return EngineValues.Check(this);
        }

        public EResult AddInterpreterParameter(string i_parameterKey, string i_parameterValue)
        {
            return EngineValues.Check(this);
        }

        public EResult AddKinematicsDefinition(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        public EResult AddReferenceAxisPosition(string i_referenceAxisPositionName)
        {
            return EngineValues.Check(this);
        }

        public EResult AddReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName, SPoint3 i_position)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// An int index and a tool name form the key of a tool entry here, as in the tool-data
        /// walk.
        /// </summary>
        public EResult AddToolData(int i_index, string i_toolName, BrateTor.SimNCMachineApi.SCorrectionData i_toolData)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The station index is a signed int, and the position name comes last.
        /// </summary>
        public EResult AppendControllerComponentMapToolCarrierReferencePosition(string i_componentName, int i_stationIndex, string i_referencePositionName)
        {
            return EngineValues.Check(this);
        }

        public EResult ClearKinematicsDefinition(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        public EResult ClearReferenceAxisPosition(string i_referenceAxisPositionName)
        {
            return EngineValues.Check(this);
        }

        public EResult CloneKinematicsDefinition(uint i_oldChannelIndex, string i_oldKinematicsDefinitionName, uint i_newChannelIndex, string i_newKinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with useList set to false. False is also a
        /// meaningful answer, so only the result code shows nothing was read.
        /// </summary>
        public EResult ControllerComponentMapChildComponentLocationsGivenAsList(string i_componentName, out bool useList)
        {
            useList = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// found is false here whatever the key, and the code is ERROR_NOT_IMPLEMENTED.
        /// GetInterpreterParameterValue is the getter that goes through Get for a key.
        /// </summary>
        public EResult ExistInterpreterParameterKey(string i_parameterKey, out bool found)
        {
            found = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The condition name is the only lookup, and the expression comes back as a string in slot
        /// 0.
        /// </summary>
        public EResult GetAxisLimitCondition(string i_conditionName, out string expression)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisLimitCondition", new object[] { i_conditionName }, out lo_values);
            expression = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The channel index and the channel-local name are the lookups, in that order.
        /// </summary>
        public EResult GetChannelComponentMapEntry(uint i_channelIndex, string i_channelComponentName, out string componentName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ChannelComponentMapEntry", new object[] { i_channelIndex, i_channelComponentName }, out lo_values);
            componentName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The channel index and the key are the lookups, and the value comes back as a string.
        /// </summary>
        public EResult GetChannelConfigurationValue(uint i_channelIndex, string i_configurationKey, out string configurationValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ChannelConfigurationValue", new object[] { i_channelIndex, i_configurationKey }, out lo_values);
            configurationValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads under the key ComponentAccessRightEntry with the component name and channel index
        /// as lookups. SetComponentAccessRightEntry writes under the same key with those two values
        /// first and the right last.
        /// </summary>
        public EResult GetComponentAccessRightEntry(string i_componentName, uint i_channelIndex, out EAccessRight accessRight)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentAccessRightEntry", new object[] { i_componentName, i_channelIndex }, out lo_values);
            accessRight = EngineValues.As<EAccessRight>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The key is the only lookup, and the value is a string.
        /// </summary>
        public EResult GetConfigurationValue(string i_configurationKey, out string configurationValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ConfigurationValue", new object[] { i_configurationKey }, out lo_values);
            configurationValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Shares its key with SetControllerComponentMapAxisFullStopTime. The component name is the
        /// lookup and the time is a double in slot 0.
        /// </summary>
        public EResult GetControllerComponentMapAxisFullStopTime(string i_componentName, out double fullStopTime)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapAxisFullStopTime", new object[] { i_componentName }, out lo_values);
            fullStopTime = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the lower limit and slot 1 the upper, the order in which
        /// SetControllerComponentMapAxisSoftLimits takes them under the same key. A setter call
        /// with -500 and 500 lines up -500 with o_lowerLimit.
        /// </summary>
        public EResult GetControllerComponentMapAxisSoftLimits(string i_componentName, out double o_lowerLimit, out double o_upperLimit)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapAxisSoftLimits", new object[] { i_componentName }, out lo_values);
            o_lowerLimit = EngineValues.As<double>(lo_values, 0);
            o_upperLimit = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The component name and the int index select one child location. The node name comes back
        /// as a string.
        /// </summary>
        public EResult GetControllerComponentMapChildComponentLocationEntryNodeName(string i_componentName, int i_index, out string machineNodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapChildComponentLocationEntryNodeName", new object[] { i_componentName, i_index }, out lo_values);
            machineNodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Node name in slot 0, component type in slot 1, the same order
        /// AddControllerComponentMapEntry takes them in.
        /// </summary>
        public EResult GetControllerComponentMapEntry(string i_componentName, out string o_machineNodeName, out EMachineComponentType o_componentType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapEntry", new object[] { i_componentName }, out lo_values);
            o_machineNodeName = EngineValues.As<string>(lo_values, 0);
            o_componentType = EngineValues.As<EMachineComponentType>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Close time in slot 0 and open time in slot 1, matching the order of
        /// SetControllerComponentMapFixtureTimes under the same key.
        /// </summary>
        public EResult GetControllerComponentMapFixtureTimes(string i_componentName, out double o_closeTime, out double o_openTime)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapFixtureTimes", new object[] { i_componentName }, out lo_values);
            o_closeTime = EngineValues.As<double>(lo_values, 0);
            o_openTime = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Shares its key with the setter of the same name, with a bool in slot 0.
        /// </summary>
        public EResult GetControllerComponentMapFixtureUseAdditionalTimeFromJaws(string i_componentName, out bool useAdditionalTime)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapFixtureUseAdditionalTimeFromJaws", new object[] { i_componentName }, out lo_values);
            useAdditionalTime = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three slots: first index, increment and prefix, in the order
        /// SetControllerComponentMapGenericChildComponentLocations passes them. The first index and
        /// the increment are ints and may be negative.
        /// </summary>
        public EResult GetControllerComponentMapGenericChildComponentLocations(string i_componentName, out int o_firstIndex, out int o_increment, out string o_prefix)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapGenericChildComponentLocations", new object[] { i_componentName }, out lo_values);
            o_firstIndex = EngineValues.As<int>(lo_values, 0);
            o_increment = EngineValues.As<int>(lo_values, 1);
            o_prefix = EngineValues.As<string>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Two ints, the general limit first and then the constant-cutting-speed limit, the same
        /// order as the setter and as MachineComponent.GetSpindleSpeedLimits.
        /// </summary>
        public EResult GetControllerComponentMapSpindleSpeedLimits(string i_componentName, out int o_speedLimit, out int o_speedLimitConstantCuttingSpeed)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapSpindleSpeedLimits", new object[] { i_componentName }, out lo_values);
            o_speedLimit = EngineValues.As<int>(lo_values, 0);
            o_speedLimitConstantCuttingSpeed = EngineValues.As<int>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Three lookups: component, station, and reference position index.
        /// GetNumberOfControllerComponentMapToolCarrierReferencePositions, called with the first
        /// two, gives the count for the last one.
        /// </summary>
        public EResult GetControllerComponentMapToolCarrierReferencePosition(string i_componentName, int i_stationIndex, uint i_referencePositionIndex, out string referencePositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ControllerComponentMapToolCarrierReferencePosition", new object[] { i_componentName, i_stationIndex, i_referencePositionIndex }, out lo_values);
            referencePositionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Node name, include flag and transformation in slots 0, 1 and 2.
        /// </summary>
        public EResult GetCoordinateSystem(string i_coordinateSystemName, out string o_machineNodeName, out bool o_includeNode, out STransformation3 o_transformation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CoordinateSystem", new object[] { i_coordinateSystemName }, out lo_values);
            o_machineNodeName = EngineValues.As<string>(lo_values, 0);
            o_includeNode = EngineValues.As<bool>(lo_values, 1);
            o_transformation = EngineValues.As<STransformation3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Starts the chain of condition names that GetNextAxisLimitCondition continues.
        /// GetNumberOfAxisLimitConditions gives the count.
        /// </summary>
        public EResult GetFirstAxisLimitCondition(out string conditionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstAxisLimitCondition", null, out lo_values);
            conditionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The walk is per channel: the same i_channelIndex must be passed to
        /// GetNextChannelComponentMapName.
        /// </summary>
        public EResult GetFirstChannelComponentMapName(uint i_channelIndex, out string channelComponentName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstChannelComponentMapName", new object[] { i_channelIndex }, out lo_values);
            channelComponentName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The chain over channels that hold a right for the component yields uint channel indices,
        /// not names.
        /// </summary>
        public EResult GetFirstComponentAccessRightEntry(string i_componentName, out uint channelIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstComponentAccessRightEntry", new object[] { i_componentName }, out lo_values);
            channelIndex = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The child-location chain yields int indices. Continue it with
        /// GetNextControllerComponentMapChildComponentLocationEntryIndex.
        /// </summary>
        public EResult GetFirstControllerComponentMapChildComponentLocationEntryIndex(string i_componentName, out int componentIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstControllerComponentMapChildComponentLocationEntryIndex", new object[] { i_componentName }, out lo_values);
            componentIndex = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Starts the chain of component-map names, continued by GetNextControllerComponentMapName.
        /// </summary>
        public EResult GetFirstControllerComponentMapName(out string componentName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstControllerComponentMapName", null, out lo_values);
            componentName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Starts the coordinate-system name chain, continued by GetNextCoordinateSystem.
        /// </summary>
        public EResult GetFirstCoordinateSystem(out string coordinateSystemName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstCoordinateSystem", null, out lo_values);
            coordinateSystemName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Starts the interpreter-parameter key chain, continued by GetNextInterpreterParameterKey.
        /// </summary>
        public EResult GetFirstInterpreterParameterKey(out string parameterKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstInterpreterParameterKey", null, out lo_values);
            parameterKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same key and slot layout as Controller.GetFirstReferenceAxisPositionEntry, but read from
        /// this setup object.
        /// </summary>
        public EResult GetFirstReferenceAxisPositionEntry(string i_referenceAxisPositionName, out string o_axisComponentName, out double o_axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstReferenceAxisPositionEntry", new object[] { i_referenceAxisPositionName }, out lo_values);
            o_axisComponentName = EngineValues.As<string>(lo_values, 0);
            o_axisValue = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        public EResult GetFirstReferenceAxisPositionName(out string referenceAxisPositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstReferenceAxisPositionName", null, out lo_values);
            referenceAxisPositionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same pair-of-names layout as the Controller method of this name, read from this object.
        /// </summary>
        public EResult GetFirstReferenceCoordinateSystemPositionName(out string o_coordinateSystemName, out string o_referencePositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstReferenceCoordinateSystemPositionName", null, out lo_values);
            o_coordinateSystemName = EngineValues.As<string>(lo_values, 0);
            o_referencePositionName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Same (index, name) layout as the Controller tool walk, read from this object.
        /// </summary>
        public EResult GetFirstToolData(out int o_index, out string o_toolName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstToolData", null, out lo_values);
            o_index = EngineValues.As<int>(lo_values, 0);
            o_toolName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Shares its key with SetInitialStandardKinematics, with the channel index as the lookup.
        /// </summary>
        public EResult GetInitialStandardKinematics(uint i_channelIndex, out string kinematicsDefinitionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "InitialStandardKinematics", new object[] { i_channelIndex }, out lo_values);
            kinematicsDefinitionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Eight slots in the order SetInitialWireEdmKinematics passes them after the channel
        /// index: slot 2 is plane origin 0 and slot 5 is plane origin 1. Misnumbering an As call
        /// would swap planes without a type error.
        /// </summary>
        public EResult GetInitialWireEdmKinematics(uint i_channelIndex, out string o_kinematicsDefinition0, out string o_kinematicsDefinition1, out SPoint3 o_planeOrigin0, out SVector3 o_planeXAxis0, out SVector3 o_planeYAxis0, out SPoint3 o_planeOrigin1, out SVector3 o_planeXAxis1, out SVector3 o_planeYAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "InitialWireEdmKinematics", new object[] { i_channelIndex }, out lo_values);
            o_kinematicsDefinition0 = EngineValues.As<string>(lo_values, 0);
            o_kinematicsDefinition1 = EngineValues.As<string>(lo_values, 1);
            o_planeOrigin0 = EngineValues.As<SPoint3>(lo_values, 2);
            o_planeXAxis0 = EngineValues.As<SVector3>(lo_values, 3);
            o_planeYAxis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_planeOrigin1 = EngineValues.As<SPoint3>(lo_values, 5);
            o_planeXAxis1 = EngineValues.As<SVector3>(lo_values, 6);
            o_planeYAxis1 = EngineValues.As<SVector3>(lo_values, 7);
            return lo_result;
        }

        /// <summary>
        /// The key is the only lookup, and the value is a string.
        /// </summary>
        public EResult GetInterpreterParameterValue(string i_parameterKey, out string parameterValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "InterpreterParameterValue", new object[] { i_parameterKey }, out lo_values);
            parameterValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Channel index, then position, select the name. GetNumberOfKinematicsDefinition with the
        /// same channel gives the count.
        /// </summary>
        public EResult GetKinematicsDefinitionName(uint i_channelIndex, uint i_index, out string kinematicsDefinitionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "KinematicsDefinitionName", new object[] { i_channelIndex, i_index }, out lo_values);
            kinematicsDefinitionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Node name in slot 0 and transformation in slot 1, the order SetMachineCoordinateSystem
        /// writes under the same key. There is no lookup argument.
        /// </summary>
        public EResult GetMachineCoordinateSystem(out string o_machineNodeName, out STransformation3 o_transformation)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MachineCoordinateSystem", null, out lo_values);
            o_machineNodeName = EngineValues.As<string>(lo_values, 0);
            o_transformation = EngineValues.As<STransformation3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Pass the previous condition name to get the next one.
        /// </summary>
        public EResult GetNextAxisLimitCondition(string i_currentConditionName, out string conditionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextAxisLimitCondition", new object[] { i_currentConditionName }, out lo_values);
            conditionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The channel index must match the one used for GetFirstChannelComponentMapName.
        /// </summary>
        public EResult GetNextChannelComponentMapName(uint i_channelIndex, string i_currentChannelComponentName, out string channelComponentName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextChannelComponentMapName", new object[] { i_channelIndex, i_currentChannelComponentName }, out lo_values);
            channelComponentName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The current channel index and the component name go in. The next channel index comes out
        /// as a uint.
        /// </summary>
        public EResult GetNextComponentAccessRightEntry(string i_componentName, uint i_currentChannelIndex, out uint channelIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextComponentAccessRightEntry", new object[] { i_componentName, i_currentChannelIndex }, out lo_values);
            channelIndex = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The current index is a signed int, as the first call returned it.
        /// </summary>
        public EResult GetNextControllerComponentMapChildComponentLocationEntryIndex(string i_componentName, int i_currentIndex, out int componentIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextControllerComponentMapChildComponentLocationEntryIndex", new object[] { i_componentName, i_currentIndex }, out lo_values);
            componentIndex = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNextControllerComponentMapName(string i_currentComponentName, out string componentName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextControllerComponentMapName", new object[] { i_currentComponentName }, out lo_values);
            componentName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Pass the previous coordinate-system name to get the next one.
        /// </summary>
        public EResult GetNextCoordinateSystem(string i_coordinateSystemName, out string nextCoordinateSystemName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextCoordinateSystem", new object[] { i_coordinateSystemName }, out lo_values);
            nextCoordinateSystemName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Pass the previous interpreter-parameter key to get the next one.
        /// </summary>
        public EResult GetNextInterpreterParameterKey(string i_currentParameterKey, out string parameterKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextInterpreterParameterKey", new object[] { i_currentParameterKey }, out lo_values);
            parameterKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same stepping rule as the Controller method of this name: position name and current
        /// component name in, next component name and value out.
        /// </summary>
        public EResult GetNextReferenceAxisPositionEntry(string i_referenceAxisPositionName, string i_currentAxisComponentName, out string o_nextAxisComponentName, out double o_axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextReferenceAxisPositionEntry", new object[] { i_referenceAxisPositionName, i_currentAxisComponentName }, out lo_values);
            o_nextAxisComponentName = EngineValues.As<string>(lo_values, 0);
            o_axisValue = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        public EResult GetNextReferenceAxisPositionName(string i_currentReferenceAxisPositionName, out string referenceAxisPositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextReferenceAxisPositionName", new object[] { i_currentReferenceAxisPositionName }, out lo_values);
            referenceAxisPositionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNextReferenceCoordinateSystemPositionName(string i_coordinateSystemName, string i_referencePositionName, out string o_nextCoordinateSystemName, out string o_nextReferencePositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextReferenceCoordinateSystemPositionName", new object[] { i_coordinateSystemName, i_referencePositionName }, out lo_values);
            o_nextCoordinateSystemName = EngineValues.As<string>(lo_values, 0);
            o_nextReferencePositionName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Both the int index and the name of the previous entry go in.
        /// </summary>
        public EResult GetNextToolData(int i_currentIndex, string i_currentToolName, out int o_nextIndex, out string o_nextToolName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextToolData", new object[] { i_currentIndex, i_currentToolName }, out lo_values);
            o_nextIndex = EngineValues.As<int>(lo_values, 0);
            o_nextToolName = EngineValues.As<string>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The counts below each answer a uint from slot 0 and match the length of the chain of the
        /// same name.
        /// </summary>
        public EResult GetNumberOfAxisLimitConditions(out uint numberOfConditions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfAxisLimitConditions", null, out lo_values);
            numberOfConditions = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Per-channel count, for the chain started by GetFirstChannelComponentMapName.
        /// </summary>
        public EResult GetNumberOfChannelComponentMapEntries(uint i_channelIndex, out uint numberOfMappings)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfChannelComponentMapEntries", new object[] { i_channelIndex }, out lo_values);
            numberOfMappings = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfChannels(out uint numberOfChannels)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfChannels", null, out lo_values);
            numberOfChannels = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfComponentAccessRightEntries(string i_componentName, out uint numberOfAccessRight)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfComponentAccessRightEntries", new object[] { i_componentName }, out lo_values);
            numberOfAccessRight = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count for the child-location chain of one component.
        /// </summary>
        public EResult GetNumberOfControllerComponentMapChildComponentLocationEntries(string i_componentName, out uint numberOfLocations)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfControllerComponentMapChildComponentLocationEntries", new object[] { i_componentName }, out lo_values);
            numberOfLocations = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfControllerComponentMapEntries(out uint numberOfEntries)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfControllerComponentMapEntries", null, out lo_values);
            numberOfEntries = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count for the reference positions of one carrier station, the range of
        /// i_referencePositionIndex in the getter above.
        /// </summary>
        public EResult GetNumberOfControllerComponentMapToolCarrierReferencePositions(string i_componentName, int i_stationIndex, out uint numberOfPositions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfControllerComponentMapToolCarrierReferencePositions", new object[] { i_componentName, i_stationIndex }, out lo_values);
            numberOfPositions = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfCoordinateSystems(out uint numberOfCoordinateSystems)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfCoordinateSystems", null, out lo_values);
            numberOfCoordinateSystems = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfInterpreterParameters(out uint numberOfParameters)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfInterpreterParameters", null, out lo_values);
            numberOfParameters = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Per-channel count for GetKinematicsDefinitionName.
        /// </summary>
        public EResult GetNumberOfKinematicsDefinition(uint i_channelIndex, out uint numberOfKinematicsDefintion)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfKinematicsDefinition", new object[] { i_channelIndex }, out lo_values);
            numberOfKinematicsDefintion = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfReferenceAxisPositions(out uint numberOfReferenceAxisPositions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfReferenceAxisPositions", null, out lo_values);
            numberOfReferenceAxisPositions = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfReferenceCoordinateSystemPositions(out uint numberOfReferenceCoordinateSystemPositions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfReferenceCoordinateSystemPositions", null, out lo_values);
            numberOfReferenceCoordinateSystemPositions = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetNumberOfToolDataEntries(out uint numberOfToolDataEntries)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfToolDataEntries", null, out lo_values);
            numberOfToolDataEntries = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Looked up by coordinate-system name and position name, answering an SPoint3.
        /// </summary>
        public EResult GetReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName, out SPoint3 o_position)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ReferenceCoordinateSystemPosition", new object[] { i_coordinateSystemName, i_referencePositionName }, out lo_values);
            o_position = EngineValues.As<SPoint3>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same (index, name) lookup as the Controller's GetToolData, read from this object.
        /// </summary>
        public EResult GetToolData(int i_index, string i_toolName, out BrateTor.SimNCMachineApi.SCorrectionData o_toolData)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolData", new object[] { i_index, i_toolName }, out lo_values);
            o_toolData = EngineValues.As<BrateTor.SimNCMachineApi.SCorrectionData>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The KinematicsDefinitionGet... members below all answer ERROR_NOT_IMPLEMENTED, with null
        /// strings, false flags, and zero numbers and struct fields in their outs.
        /// </summary>
        public EResult KinematicsDefinitionGet5axisSolutionSelectionRule(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_index, out ESolutionSelectionType o_solutionSelectionType, out string o_axisComponentName)
        {
            o_solutionSelectionType = default(ESolutionSelectionType);
            o_axisComponentName = default(string);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetAxisElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out string o_componentName, out SVector3 o_direction)
        {
            o_componentName = default(string);
            o_direction = default(SVector3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetAxisUsageMode(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_index, out EAxisUsageMode o_axisUsageMode, out string o_axisComponentName)
        {
            o_axisUsageMode = default(EAxisUsageMode);
            o_axisComponentName = default(string);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetCoordinateMapping(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_index, out ECoordinate o_coordinateName, out string o_axisComponentName)
        {
            o_coordinateName = default(ECoordinate);
            o_axisComponentName = default(string);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetElementType(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out EKinematicsDefinitionElementType type)
        {
            type = default(EKinematicsDefinitionElementType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetEndReference(uint i_channelIndex, string i_kinematicsDefinitionName, out string o_machineNodeName, out STransformation3 o_transformation)
        {
            o_machineNodeName = default(string);
            o_transformation = default(STransformation3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetFromMachineElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out string o_startMachineNodeName, out bool o_includeStartNode, out string o_endMachineNodeName, out bool o_includeEndNode)
        {
            o_startMachineNodeName = default(string);
            o_includeStartNode = default(bool);
            o_endMachineNodeName = default(string);
            o_includeEndNode = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The zero counts from these three methods cannot be told apart from empty lists without
        /// the result code.
        /// </summary>
        public EResult KinematicsDefinitionGetNumberOf5axisSolutionSelectionRules(uint i_channelIndex, string i_kinematicsDefinitionName, out uint numberOf5axisSolutionSelectionRules)
        {
            numberOf5axisSolutionSelectionRules = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetNumberOfAxisUsageModeEntries(uint i_channelIndex, string i_kinematicsDefinitionName, out uint numberOfAxisUsageModeEntries)
        {
            numberOfAxisUsageModeEntries = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetNumberOfCoordinateMappings(uint i_channelIndex, string i_kinematicsDefinitionName, out uint numberOfCoordinateMappings)
        {
            numberOfCoordinateMappings = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetNumberOfElements(uint i_channelIndex, string i_kinematicsDefinitionName, out uint numberOfElements)
        {
            numberOfElements = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetRotation(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out SPoint3 o_rotCenter, out SVector3 o_rotAxis, out double o_rotationAngle)
        {
            o_rotCenter = default(SPoint3);
            o_rotAxis = default(SVector3);
            o_rotationAngle = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetStartReference(uint i_channelIndex, string i_kinematicsDefinitionName, out string o_machineNodeName, out STransformation3 o_transformation)
        {
            o_machineNodeName = default(string);
            o_transformation = default(STransformation3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetStaticReferenceElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out string startMachineNodeName)
        {
            startMachineNodeName = default(string);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult KinematicsDefinitionGetTranslation(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out SVector3 o_translation)
        {
            o_translation = default(SVector3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The KinematicsDefinition Push, Pop, Remove and Set members here answer only the Check
        /// result for this object.
        /// </summary>
        public EResult KinematicsDefinitionPopLastElement(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionPushAxis(uint i_channelIndex, string i_kinematicsDefinitionName, string i_componentName, SVector3 i_direction)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionPushFromMachine(uint i_channelIndex, string i_kinematicsDefinitionName, string i_startMachineNodeName, bool i_includeStartNode, string i_endMachineNodeName, bool i_includeEndNode)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionPushRotation(uint i_channelIndex, string i_kinematicsDefinitionName, SPoint3 i_rotCenter, SVector3 i_rotAxis, double i_rotationAngle)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionPushStaticReference(uint i_channelIndex, string i_kinematicsDefinitionName, string i_coordinateSystemName)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionPushTranslation(uint i_channelIndex, string i_kinematicsDefinitionName, SVector3 i_translation)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionRemoveElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The selection-type array and the axis-name array are passed as two inputs, and their
        /// lengths are not compared here.
        /// </summary>
        public EResult KinematicsDefinitionSet5axisSolutionSelectionRules(uint i_channelIndex, string i_kinematicsDefinitionName, ESolutionSelectionType[] i_solutionSelectionTypeArray, string[] i_axisComponentArray)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionSetAxisUsageMode(uint i_channelIndex, string i_kinematicsDefinitionName, string i_axisComponentName, EAxisUsageMode i_axisUsageMode)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionSetCoordinateMapping(uint i_channelIndex, string i_kinematicsDefinitionName, string i_axisComponentName, ECoordinate i_coordinateName)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionSetEndReference(uint i_channelIndex, string i_kinematicsDefinitionName, string i_machineNodeName, STransformation3 i_transformation)
        {
            return EngineValues.Check(this);
        }

        public EResult KinematicsDefinitionSetStartReference(uint i_channelIndex, string i_kinematicsDefinitionName, string i_machineNodeName, STransformation3 i_transformation)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with 0. Count the entries by walking the First/Next
        /// ReferenceAxisPositionEntry getters instead.
        /// </summary>
        public EResult ReferenceAxisPositionGetNumberOfEntries(string i_referenceAxisPositionName, out uint numberOfEntries)
        {
            numberOfEntries = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The Remove... members that follow answer only the Check result for this object.
        /// </summary>
        public EResult RemoveAllAxisLimitConditions()
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllChannelComponentMapEntries(uint i_channelIndex)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllComponentAccessRightEntries(string i_componentName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllControllerComponentMapChildComponentLocationEntries(string i_componentName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllControllerComponentMapEntries()
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllControllerComponentMapToolCarrierReferencePositions(string i_componentName, int i_stationIndex)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllCoordinateSystems()
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllInterpreterParameters()
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllReferenceAxisPositions()
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllReferenceCoordinateSystemPositions()
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllReferencePositionsOfCoordinateSystem(string i_coordinateSystemName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAllToolData()
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveAxisLimitCondition(string i_conditionName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveChannelComponentMapEntry(uint i_channelIndex, string i_channelComponentName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveComponentAccessRightEntry(string i_componentName, uint i_channelIndex)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveControllerComponentMapChildComponentLocationEntry(string i_componentName, int i_index)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveControllerComponentMapEntry(string i_componentName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveControllerComponentMapToolCarrierReferencePosition(string i_componentName, int i_stationIndex, uint i_referencePositionIndex)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveCoordinateSystem(string i_coordinateSystemName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveInterpreterParameter(string i_parameterKey)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveKinematicsDefinition(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveReferenceAxisPosition(string i_referenceAxisPositionName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveReferenceAxisPositionEntry(string i_referenceAxisPositionName, string i_axisComponentName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName)
        {
            return EngineValues.Check(this);
        }

        public EResult RemoveToolData(int i_index, string i_toolName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The file name is not opened here. The answer is the Check result.
        /// </summary>
        public EResult SaveToGdml(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The channel index, key and value go to Set in that order under the key
        /// ChannelConfiguration.
        /// </summary>
        public EResult SetChannelConfiguration(uint i_channelIndex, string i_configurationKey, string i_configurationValue)
        {
            return EngineValues.Set(this, "ChannelConfiguration", 0, i_channelIndex, i_configurationKey, i_configurationValue);
        }

        /// <summary>
        /// Writes under the key that GetComponentAccessRightEntry reads. The number after the key
        /// differs between setters in this class (0, 1 or 2) and is passed through unchanged, so
        /// keep it as it is when copying this pattern.
        /// </summary>
        public EResult SetComponentAccessRightEntry(string i_componentName, uint i_channelIndex, EAccessRight i_accessRight)
        {
            return EngineValues.Set(this, "ComponentAccessRightEntry", 2, i_componentName, i_channelIndex, i_accessRight);
        }

        public EResult SetConfiguration(string i_configurationKey, string i_configurationValue)
        {
            return EngineValues.Set(this, "Configuration", 0, i_configurationKey, i_configurationValue);
        }

        /// <summary>
        /// The component name comes first, then the time, under the key its getter reads.
        /// </summary>
        public EResult SetControllerComponentMapAxisFullStopTime(string i_componentName, double i_fullStopTime)
        {
            return EngineValues.Set(this, "ControllerComponentMapAxisFullStopTime", 1, i_componentName, i_fullStopTime);
        }

        /// <summary>
        /// Lower, then upper limit, after the component name. The getter reads them back in the
        /// same order from slots 0 and 1.
        /// </summary>
        public EResult SetControllerComponentMapAxisSoftLimits(string i_componentName, double i_lowerLimit, double i_upperLimit)
        {
            return EngineValues.Set(this, "ControllerComponentMapAxisSoftLimits", 1, i_componentName, i_lowerLimit, i_upperLimit);
        }

        /// <summary>
        /// Close time before open time, the order the getter reads from slots 0 and 1.
        /// </summary>
        public EResult SetControllerComponentMapFixtureTimes(string i_componentName, double i_closeTime, double i_openTime)
        {
            return EngineValues.Set(this, "ControllerComponentMapFixtureTimes", 1, i_componentName, i_closeTime, i_openTime);
        }

        public EResult SetControllerComponentMapFixtureUseAdditionalTimeFromJaws(string i_componentName, bool i_useAdditionalTime)
        {
            return EngineValues.Set(this, "ControllerComponentMapFixtureUseAdditionalTimeFromJaws", 1, i_componentName, i_useAdditionalTime);
        }

        /// <summary>
        /// First index, increment and prefix follow the component name, and the getter reads them
        /// back as slots 0 to 2.
        /// </summary>
        public EResult SetControllerComponentMapGenericChildComponentLocations(string i_componentName, int i_firstIndex, int i_increment, string i_prefix)
        {
            return EngineValues.Set(this, "ControllerComponentMapGenericChildComponentLocations", 1, i_componentName, i_firstIndex, i_increment, i_prefix);
        }

        /// <summary>
        /// The general speed limit comes before the constant-cutting-speed limit, both as ints.
        /// </summary>
        public EResult SetControllerComponentMapSpindleSpeedLimits(string i_componentName, int i_speedLimit, int i_speedLimitConstantCuttingSpeed)
        {
            return EngineValues.Set(this, "ControllerComponentMapSpindleSpeedLimits", 1, i_componentName, i_speedLimit, i_speedLimitConstantCuttingSpeed);
        }

        /// <summary>
        /// The channel index comes first, then the definition name. GetInitialStandardKinematics
        /// reads it back by channel index.
        /// </summary>
        public EResult SetInitialStandardKinematics(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            return EngineValues.Set(this, "InitialStandardKinematics", 1, i_channelIndex, i_kinematicsDefinitionName);
        }

        /// <summary>
        /// Nine inputs: the channel index, then the eight values that GetInitialWireEdmKinematics
        /// reads back from slots 0 to 7.
        /// </summary>
        public EResult SetInitialWireEdmKinematics(uint i_channelIndex, string i_kinematicsDefinition0, string i_kinematicsDefinition1, SPoint3 i_planeOrigin0, SVector3 i_planeXAxis0, SVector3 i_planeYAxis0, SPoint3 i_planeOrigin1, SVector3 i_planeXAxis1, SVector3 i_planeYAxis1)
        {
            return EngineValues.Set(this, "InitialWireEdmKinematics", 1, i_channelIndex, i_kinematicsDefinition0, i_kinematicsDefinition1, i_planeOrigin0, i_planeXAxis0, i_planeYAxis0, i_planeOrigin1, i_planeXAxis1, i_planeYAxis1);
        }

        /// <summary>
        /// Node name, then transformation, with no channel or component lookup.
        /// </summary>
        public EResult SetMachineCoordinateSystem(string i_machineNodeName, STransformation3 i_transformation)
        {
            return EngineValues.Set(this, "MachineCoordinateSystem", 0, i_machineNodeName, i_transformation);
        }

        /// <summary>
        /// The entry is addressed by position name and component name, with the axis value last.
        /// The entry walk reads name and value back as two slots.
        /// </summary>
        public EResult SetReferenceAxisPositionEntry(string i_referenceAxisPositionName, string i_axisComponentName, double i_axisValue)
        {
            return EngineValues.Set(this, "ReferenceAxisPositionEntry", 0, i_referenceAxisPositionName, i_axisComponentName, i_axisValue);
        }
    }

    partial class ControllerSetup
    {
        /// <summary>
        /// Clones through EngineValues.Clone with this setup as the source.
        /// </summary>
        public EResult Clone(out ControllerSetup o_newControllerSetup)
        {
            return EngineValues.Clone(this, out o_newControllerSetup);
        }

        /// <summary>
        /// The channel count is the only creation input. The per-channel getters of
        /// ControllerDescriptionSetupBase take channel indices.
        /// </summary>
        public static EResult Create(uint i_numberOfChannels, out ControllerSetup o_controllerSetup)
        {
            return EngineValues.Create(out o_controllerSetup, i_numberOfChannels);
        }

        /// <summary>
        /// Makes the same null-target call with the same key as
        /// ControllerDescription.GetFirstChannelConfigurationKey.
        /// </summary>
        public static EResult GetFirstChannelConfigurationKey(out string o_firstChannelControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "FirstChannelConfigurationKey", null, out lo_values);
            o_firstChannelControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        public static EResult GetFirstConfigurationKey(out string o_firstControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "FirstConfigurationKey", null, out lo_values);
            o_firstControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Continue the chain by passing the previous key; the call is identical to the
        /// ControllerDescription method of this name.
        /// </summary>
        public static EResult GetNextChannelConfigurationKey(string i_currentConfigurationKey, out string o_nextChannelControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NextChannelConfigurationKey", new object[] { i_currentConfigurationKey }, out lo_values);
            o_nextChannelControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        public static EResult GetNextConfigurationKey(string i_currentConfigurationKey, out string o_nextControllerConfigurationKey)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NextConfigurationKey", new object[] { i_currentConfigurationKey }, out lo_values);
            o_nextControllerConfigurationKey = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        public static EResult GetNumberOfChannelConfigurations(out uint o_numberOfChannelControllerConfigurations)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NumberOfChannelConfigurations", null, out lo_values);
            o_numberOfChannelControllerConfigurations = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public static EResult GetNumberOfConfigurations(out uint o_numberOfControllerConfigurations)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "NumberOfConfigurations", null, out lo_values);
            o_numberOfControllerConfigurations = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with a null setup.
        /// </summary>
        public static EResult LoadFromGdml(BrateTor.SimNCMachineApi.Gdml i_gdml, out ControllerSetup o_controllerSetup)
        {
            o_controllerSetup = default(ControllerSetup);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class MachineComponent
    {
        /// <summary>
        /// The callback and the user object are the inputs. The answer is the Check result for this
        /// component.
        /// </summary>
        public EResult CollectKinematicsData(BrateTor.SimNCControllerApi.StatisticsCB i_statisticsCallback, object i_user)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The channel index is the lookup, and the right comes back in slot 0.
        /// </summary>
        public EResult GetAccessRight(uint i_channelIndex, out EAccessRight accessRight)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AccessRight", new object[] { i_channelIndex }, out lo_values);
            accessRight = EngineValues.As<EAccessRight>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Lower limit in slot 0, upper in slot 1, and the has-limits flag in slot 2.
        /// </summary>
        public EResult GetAxisLimits(out double o_lowerLimit, out double o_upperLimit, out bool o_hasLimits)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisLimits", null, out lo_values);
            o_lowerLimit = EngineValues.As<double>(lo_values, 0);
            o_upperLimit = EngineValues.As<double>(lo_values, 1);
            o_hasLimits = EngineValues.As<bool>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// No lookup argument. GetAxisValueWithoutLocalOffset is the per-channel form, and
        /// Global.GetAxisValuesWithoutLocalOffset is the array form.
        /// </summary>
        public EResult GetAxisValue(out double o_axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisValue", null, out lo_values);
            o_axisValue = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The channel index is the only lookup, and the value is a double.
        /// </summary>
        public EResult GetAxisValueWithoutLocalOffset(uint i_channelIndex, out double o_axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisValueWithoutLocalOffset", new object[] { i_channelIndex }, out lo_values);
            o_axisValue = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The component name is a string in slot 0. Controller lookup by name is not implemented,
        /// so this getter is the way to match names during a component walk.
        /// </summary>
        public EResult GetComponentName(out string ppcName_)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentName", null, out lo_values);
            ppcName_ = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The type is an EMachineComponentType from slot 0.
        /// </summary>
        public EResult GetComponentType(out EMachineComponentType componentType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentType", null, out lo_values);
            componentType = EngineValues.As<EMachineComponentType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Two chain starts: the first free entry index, and the first used entry index that
        /// GetNextLocationEntryIndex continues.
        /// </summary>
        public EResult GetFirstFreeLocationEntryIndex(out int OutFirstFreeIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstFreeLocationEntryIndex", null, out lo_values);
            OutFirstFreeIndex = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        public EResult GetFirstLocationEntryIndex(out int OutFirstIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FirstLocationEntryIndex", null, out lo_values);
            OutFirstIndex = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Goes from an index to the stored component. GetLocation goes the other way, from this
        /// component to its holder and index.
        /// </summary>
        public EResult GetLocatedComponent(int i_index, out MachineComponent component)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LocatedComponent", new object[] { i_index }, out lo_values);
            component = EngineValues.As<MachineComponent>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Holder component in slot 0 and int index in slot 1.
        /// </summary>
        public EResult GetLocation(out MachineComponent o_storingComponent, out int o_index)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Location", null, out lo_values);
            o_storingComponent = EngineValues.As<MachineComponent>(lo_values, 0);
            o_index = EngineValues.As<int>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The node handle is taken from slot 0, typed as the machine API's MachineNodeBase.
        /// </summary>
        public EResult GetMachineNode(out BrateTor.SimNCMachineApi.MachineNodeBase ppMachineNode_)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MachineNode", null, out lo_values);
            ppMachineNode_ = EngineValues.As<BrateTor.SimNCMachineApi.MachineNodeBase>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Master handle, coupling value and additive flag in slots 0 to 2. GetSlaveComponents
        /// answers the other direction.
        /// </summary>
        public EResult GetMasterComponent(out MachineComponent o_master, out double o_couplingValue, out bool o_isAdditive)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MasterComponent", null, out lo_values);
            o_master = EngineValues.As<MachineComponent>(lo_values, 0);
            o_couplingValue = EngineValues.As<double>(lo_values, 1);
            o_isAdditive = EngineValues.As<bool>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Pass the previous index to get the next one.
        /// </summary>
        public EResult GetNextLocationEntryIndex(int i_currentIndex, out int OutNextIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NextLocationEntryIndex", new object[] { i_currentIndex }, out lo_values);
            OutNextIndex = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// A uint count of location entries from slot 0.
        /// </summary>
        public EResult GetNumberOfLocationEntries(out uint o_maxEntries)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfLocationEntries", null, out lo_values);
            o_maxEntries = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The station index is a signed int, the same as in GetToolCarrierReferencePosition.
        /// </summary>
        public EResult GetNumberOfToolCarrierReferencePositions(int i_stationIndex, out uint o_numReferencePositions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfToolCarrierReferencePositions", new object[] { i_stationIndex }, out lo_values);
            o_numReferencePositions = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// An array of handles taken whole from slot 0.
        /// </summary>
        public EResult GetSlaveComponents(out MachineComponent[] o_componentHandles)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SlaveComponents", null, out lo_values);
            o_componentHandles = EngineValues.As<MachineComponent[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The angle is a double from slot 0, with no lookup argument.
        /// </summary>
        public EResult GetSpindleAngle(out double spindleAngle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleAngle", null, out lo_values);
            spindleAngle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The general limit first, then the constant-cutting-speed limit, both ints.
        /// </summary>
        public EResult GetSpindleSpeedLimits(out int o_speedLimit, out int o_speedLimitConstantCuttingSpeed)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleSpeedLimits", null, out lo_values);
            o_speedLimit = EngineValues.As<int>(lo_values, 0);
            o_speedLimitConstantCuttingSpeed = EngineValues.As<int>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Current rpm in slot 0 and programmed rpm in slot 1, the reverse of Channel.GetFeedRate,
        /// which puts the programmed value first.
        /// </summary>
        public EResult GetSpindleState(out double o_currentSpindleRpm, out double o_programmedSpindleRpm)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleState", null, out lo_values);
            o_currentSpindleRpm = EngineValues.As<double>(lo_values, 0);
            o_programmedSpindleRpm = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Station and position index are the lookups, and a name comes back.
        /// </summary>
        public EResult GetToolCarrierReferencePosition(int i_stationIndex, uint i_referencePositionIndex, out string OutReferencePositionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolCarrierReferencePosition", new object[] { i_stationIndex, i_referencePositionIndex }, out lo_values);
            OutReferencePositionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The station index is the lookup, and a node handle comes back.
        /// </summary>
        public EResult GetToolCarrierStation(int i_stationIndex, out BrateTor.SimNCMachineApi.MachineNodeBase o_toolCarrierMachineNodeBaseHandle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolCarrierStation", new object[] { i_stationIndex }, out lo_values);
            o_toolCarrierMachineNodeBaseHandle = EngineValues.As<BrateTor.SimNCMachineApi.MachineNodeBase>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Only the Check result comes back. GetComponentName can be used to see the name
        /// afterwards.
        /// </summary>
        public EResult RenameComponent(string i_newComponentName)
        {
            return EngineValues.Check(this);
        }
    }

    partial class NodeTrace
    {
        /// <summary>
        /// Controller, start node and end node go to Create in that order. Both nodes are
        /// MachineNodeBase, so swapping them compiles.
        /// </summary>
        public static EResult Create(Controller i_controller, BrateTor.SimNCMachineApi.MachineNodeBase i_start, BrateTor.SimNCMachineApi.MachineNodeBase i_end, out NodeTrace o_instance)
        {
            return EngineValues.Create(out o_instance, i_controller, i_start, i_end);
        }

        /// <summary>
        /// A bool from slot 0, with no lookup argument.
        /// </summary>
        public EResult GetDataCollectionActive(out bool o_active)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "DataCollectionActive", null, out lo_values);
            o_active = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// A bool from slot 0 under its own key.
        /// </summary>
        public EResult GetEnableLinearMovementOptimization(out bool o_optimizationEnabled)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "EnableLinearMovementOptimization", null, out lo_values);
            o_optimizationEnabled = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The time step is a double from slot 0.
        /// </summary>
        public EResult GetMaxTimeStep(out double o_maxTimeStep)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MaxTimeStep", null, out lo_values);
            o_maxTimeStep = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The resolution is a double from slot 0.
        /// </summary>
        public EResult GetSpatialResolution(out double o_spatialResolution)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpatialResolution", null, out lo_values);
            o_spatialResolution = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Always answers ERROR_NOT_IMPLEMENTED with a null array, and no other method here returns
        /// trace segments.
        /// </summary>
        public EResult RetrieveNewTrace(out SNodeTraceSegment[] o_traces)
        {
            o_traces = default(SNodeTraceSegment[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The offset vector is the only input, under the key EndNodeOffset.
        /// </summary>
        public EResult SetEndNodeOffset(SVector3 i_offset)
        {
            return EngineValues.Set(this, "EndNodeOffset", 0, i_offset);
        }

        /// <summary>
        /// The before-start transformation comes first and the after-end one second. Both are
        /// STransformation3, so swapping them compiles without a warning.
        /// </summary>
        public EResult SetTransformations(STransformation3 i_beforeStart, STransformation3 i_afterEnd)
        {
            return EngineValues.Set(this, "Transformations", 0, i_beforeStart, i_afterEnd);
        }
    }

    partial class SimulationResult
    {
        /// <summary>
        /// The controller is the only creation input besides the out slot.
        /// </summary>
        public static EResult Create(Controller i_controller, out SimulationResult o_instance)
        {
            return EngineValues.Create(out o_instance, i_controller);
        }

        /// <summary>
        /// The event index comes first and the channel index second. Both are uint, so swapping
        /// them compiles without a warning.
        /// </summary>
        public EResult GetActiveCommandOfChannel(uint i_eventIndex, uint i_channelIndex, out SCommandPointer o_result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveCommandOfChannel", new object[] { i_eventIndex, i_channelIndex }, out lo_values);
            o_result = EngineValues.As<SCommandPointer>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The event index is the lookup, and the answer is an array of command pointers.
        /// </summary>
        public EResult GetActiveCommands(uint i_eventIndex, out SCommandPointer[] o_result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ActiveCommands", new object[] { i_eventIndex }, out lo_values);
            o_result = EngineValues.As<SCommandPointer[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The whole event array is taken from slot 0, with no lookup argument.
        /// </summary>
        public EResult GetEvents(out SSimulationResultElement[] events)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Events", null, out lo_values);
            events = EngineValues.As<SSimulationResultElement[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// A uint count from slot 0, for choosing i_eventIndex in the two getters above.
        /// </summary>
        public EResult GetNumberOfEvents(out uint o_numberOfEvents)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfEvents", null, out lo_values);
            o_numberOfEvents = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// A single SSimulationResultElement from slot 0, the same element type that GetEvents
        /// returns in its array.
        /// </summary>
        public EResult GetReasonToStop(out SSimulationResultElement element)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ReasonToStop", null, out lo_values);
            element = EngineValues.As<SSimulationResultElement>(lo_values, 0);
            return lo_result;
        }
    }
}
