using System;
using System.Runtime.InteropServices;

namespace BrateTor.SimNCControllerApi
{
    /// <summary>
    /// Description of how to internally setup/construct a controller model.
    /// </summary>
    public partial class ControllerDescriptionSetupBase : SimNCMachineApi.BaseClassWithAnnotations
    {
        /// <inheritdoc />
        public override SimNCApiBasics.EHandleType HandleType => SimNCApiBasics.EHandleType.CONTROLLER_DESCRIPTION_SETUP_BASE;

        /// <summary>
        /// Adds/specifies an axis limit condition and corresponding expression via an arithmetic comparison between axis positions.
        /// E.g. "A1 >= Y1 + B1 * C1" &lt;=&gt; "if the position of axis A1 is greater than or equal to the position of axis Y1 plus the position of axis B1 times the position of axis C1".
        /// </summary>
        public void XAddAxisLimitCondition(string i_conditionName, string i_expression)
        {
            // The expression text goes to the inner call unparsed. Any syntax or axis-name check
            // happens there, and a rejection surfaces as the exception below.
            SimNCApiBasics.EResult result = AddAxisLimitCondition(i_conditionName, i_expression);

            // Every wrapper in this class follows the same rule. Any result other than SUCCESS
            // becomes a SimNCException that carries the result code, so callers never see a
            // failure as a return value.
            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a channel-component mapping entry stating that the specified component is to be mapped to the specified channel component.
        /// </summary>
        public void XAddChannelComponentMapEntry(uint i_channelIndex, string i_channelComponentName, string i_componentName)
        {
            // The channel index is passed through unchecked. Whether it must be below
            // NumberOfChannels is decided by the inner call.
            SimNCApiBasics.EResult result = AddChannelComponentMapEntry(i_channelIndex, i_channelComponentName, i_componentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a controller component location map entry that specifies the configuration of complex child components.
        /// </summary>
        public void XAddControllerComponentMapChildComponentLocationEntry(string i_componentName, int i_index, string i_machineNodeName)
        {
            // The index is signed, matching the indices returned by the child location iteration
            // methods, so negative values reach the inner call unchanged.
            SimNCApiBasics.EResult result = AddControllerComponentMapChildComponentLocationEntry(i_componentName, i_index, i_machineNodeName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds/specifies the machine node and type of the machine component associated with the specified controller component. 
        /// </summary>
        public void XAddControllerComponentMapEntry(string i_componentName, string i_machineNodeName, EMachineComponentType i_componentType)
        {
            SimNCApiBasics.EResult result = AddControllerComponentMapEntry(i_componentName, i_machineNodeName, i_componentType);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds or overwrites a coordinate system that will be available in the controller.
        /// </summary>
        public void XAddCoordinateSystem(string i_coordinateSystemName, string i_machineNodeName, [MarshalAs(UnmanagedType.U1)] bool i_includeNode, SimNCApiBasics.STransformation3 i_transformation)
        {
            // The transformation is a struct, so the value the inner call receives is the one held
            // at call time.
            SimNCApiBasics.EResult result = AddCoordinateSystem(i_coordinateSystemName, i_machineNodeName, i_includeNode, i_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds or modifies an interpreter parameter entry with the specified key and value.
        /// The combination of key and value has to be supported by the interpreter, otherwise it will be rejected when used later.
        /// </summary>
        public void XAddInterpreterParameter(string i_parameterKey, string i_parameterValue)
        {
            // A key and value pair accepted here can still be rejected later when the interpreter
            // uses it. A SUCCESS result only means the entry was stored.
            SimNCApiBasics.EResult result = AddInterpreterParameter(i_parameterKey, i_parameterValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds or overwrites a kinematics definition that will be available in the specified channel.
        /// </summary>
        public void XAddKinematicsDefinition(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            SimNCApiBasics.EResult result = AddKinematicsDefinition(i_channelIndex, i_kinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds new reference axis position.
        /// </summary>
        public void XAddReferenceAxisPosition(string i_referenceAxisPositionName)
        {
            SimNCApiBasics.EResult result = AddReferenceAxisPosition(i_referenceAxisPositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a new reference position to the specified coordinate system.
        /// </summary>
        public void XAddReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName, SimNCApiBasics.SPoint3 i_position)
        {
            SimNCApiBasics.EResult result = AddReferenceCoordinateSystemPosition(i_coordinateSystemName, i_referencePositionName, i_position);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds or overrides tool data for the corresponding tool in the given tool data slot.
        /// </summary>
        public void XAddToolData(int i_index, string i_toolName, SimNCMachineApi.SCorrectionData i_toolData)
        {
            // The index and the tool name together identify the entry. The same pair is needed
            // later to read or remove it.
            SimNCApiBasics.EResult result = AddToolData(i_index, i_toolName, i_toolData);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Appends a reference position entry to the dynamic tool carrier specified.
        /// </summary>
        public void XAppendControllerComponentMapToolCarrierReferencePosition(string i_componentName, int i_stationIndex, string i_referencePositionName)
        {
            // This appends, so the order of calls sets the order of reference positions for the
            // station. That order matches the position index used by the get and remove methods.
            SimNCApiBasics.EResult result = AppendControllerComponentMapToolCarrierReferencePosition(i_componentName, i_stationIndex, i_referencePositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all kinematics definition element data of a kinematics definition that's already existing.
        /// </summary>
        public void XClearKinematicsDefinition(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            // Only the elements are cleared. The definition stays registered in the channel.
            SimNCApiBasics.EResult result = ClearKinematicsDefinition(i_channelIndex, i_kinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all component entries from a given reference axis position.
        /// </summary>
        public void XClearReferenceAxisPosition(string i_referenceAxisPositionName)
        {
            SimNCApiBasics.EResult result = ClearReferenceAxisPosition(i_referenceAxisPositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Copies one kinematics definition to another.
        /// </summary>
        public void XCloneKinematicsDefinition(uint i_oldChannelIndex, string i_oldKinematicsDefinitionName, uint i_newChannelIndex, string i_newKinematicsDefinitionName)
        {
            // The source and target may be in different channels, since each side takes its own
            // channel index.
            SimNCApiBasics.EResult result = CloneKinematicsDefinition(i_oldChannelIndex, i_oldKinematicsDefinitionName, i_newChannelIndex, i_newKinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Determines if a controller component has child component location entries in a list or if they are generated.
        /// </summary>
        /// <param name="i_componentName">Name of the controller component map entry for complex or tool carrier component.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XControllerComponentMapChildComponentLocationsGivenAsList(string i_componentName)
        {
            // The inner call assigns useList even when it fails. It is returned only after the
            // result check, so a failed query never yields a value.
            SimNCApiBasics.EResult result =  ControllerComponentMapChildComponentLocationsGivenAsList(i_componentName, out bool useList);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            // True means locations come from the explicit entry list. False means they are
            // generated from the generic first index, increment and prefix.
            return useList;
        }

        /// <summary>
        /// Checks if an interpreter parameter key exists in a configuration entry tree.
        /// </summary>
        /// <returns>True if the key exists, false if it doesn't.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XExistInterpreterParameterKey(string i_parameterKey)
        {
            // A missing key is reported as false, not as an exception. An exception means the
            // query itself failed.
            SimNCApiBasics.EResult result =  ExistInterpreterParameterKey(i_parameterKey, out bool found);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return found;
        }

        /// <summary>
        /// Gets an axis limit condition expression.
        /// </summary>
        public string XGetAxisLimitCondition(string i_conditionName)
        {
            SimNCApiBasics.EResult result =  GetAxisLimitCondition(i_conditionName, out string expression);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return expression;
        }

        /// <summary>
        /// Gets a channel component mapping entry.
        /// </summary>
        public string XGetChannelComponentMapEntry(uint i_channelIndex, string i_channelComponentName)
        {
            SimNCApiBasics.EResult result =  GetChannelComponentMapEntry(i_channelIndex, i_channelComponentName, out string componentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return componentName;
        }

        /// <summary>
        /// Gets the value of the specified channel configuration key.
        /// </summary>
        public string XGetChannelConfigurationValue(uint i_channelIndex, string i_configurationKey)
        {
            SimNCApiBasics.EResult result =  GetChannelConfigurationValue(i_channelIndex, i_configurationKey, out string configurationValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return configurationValue;
        }

        /// <summary>
        /// Gets the specified user right given to the given component for the given channel index.
        /// </summary>
        public  EAccessRight XGetComponentAccessRightEntry(string i_componentName, uint i_channelIndex)
        {
            SimNCApiBasics.EResult result =  GetComponentAccessRightEntry(i_componentName, i_channelIndex, out EAccessRight accessRight);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return accessRight;        }

        /// <summary>
        /// Gets the value of the specified configuration key.
        /// </summary>
        public string XGetConfigurationValue(string i_configurationKey)
        {
            SimNCApiBasics.EResult result =  GetConfigurationValue(i_configurationKey, out string configurationValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return configurationValue;
        }

        /// <summary>
        /// Gets the full stop time of the specified axis component.
        /// </summary>
        public double XGetControllerComponentMapAxisFullStopTime(string i_componentName)
        {
            SimNCApiBasics.EResult result =  GetControllerComponentMapAxisFullStopTime(i_componentName, out double fullStopTime);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return fullStopTime;
        }

        /// <summary>
        /// Gets the soft-limits of the specified axis component.
        /// </summary>
        public void XGetControllerComponentMapAxisSoftLimits(string i_componentName, out double o_lowerLimit, out double o_upperLimit)
        {
            // Both limits are assigned by the inner call. On failure the exception leaves the
            // caller's variables unusable, because out arguments are not observable after a throw.
            SimNCApiBasics.EResult result =  GetControllerComponentMapAxisSoftLimits(i_componentName, out o_lowerLimit, out o_upperLimit);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the machine node of a child component location entry that specifies the location of the child component specified by its index.
        /// </summary>

        public string XGetControllerComponentMapChildComponentLocationEntryNodeName(string i_componentName, int i_index)
        {
            SimNCApiBasics.EResult result =  GetControllerComponentMapChildComponentLocationEntryNodeName(i_componentName, i_index, out string machineNodeName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return machineNodeName;
        }

        /// <summary>
        /// Gets the machine node and type of the machine component associated with the specified controller component.
        /// </summary>
        public void XGetControllerComponentMapEntry(string i_componentName, out string o_machineNodeName, out EMachineComponentType o_componentType)
        {
            // The name and type are produced together by one inner call, so they always describe
            // the same entry.
            SimNCApiBasics.EResult result = GetControllerComponentMapEntry(i_componentName, out o_machineNodeName, out o_componentType);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the fixture times of the fixture component specified.
        /// </summary>
        public void XGetControllerComponentMapFixtureTimes(string i_componentName, out double o_closeTime, out double o_openTime)
        {
            SimNCApiBasics.EResult result =  GetControllerComponentMapFixtureTimes(i_componentName, out o_closeTime, out o_openTime);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets if additional time should be used for the fixture component specified in addition to its fixed times.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetControllerComponentMapFixtureUseAdditionalTimeFromJaws(string i_componentName)
        {
            SimNCApiBasics.EResult result =  GetControllerComponentMapFixtureUseAdditionalTimeFromJaws(i_componentName,out bool useAdditionalTime);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return useAdditionalTime;
        }

        /// <summary>
        /// Gets the generic child component locations map entry that specifies the location of infinitely many child components specified by their index.
        /// </summary>
        public void XGetControllerComponentMapGenericChildComponentLocations(string i_componentName, out int o_firstIndex, out int o_increment, out string o_prefix)
        {
            // These three values are the ones stored by
            // XSetControllerComponentMapGenericChildComponentLocations.
            SimNCApiBasics.EResult result =  GetControllerComponentMapGenericChildComponentLocations(i_componentName, out o_firstIndex, out o_increment, out o_prefix);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the spindle speed limits in revolutions per minute and in revolutions per minute that are used for constant cutting speed.
        /// </summary>
        public void XGetControllerComponentMapSpindleSpeedLimits(string i_componentName, out int o_speedLimit, out int o_speedLimitConstantCuttingSpeed)
        {
            // The first value is the general limit and the second the limit for constant cutting
            // speed. Both are ints, so fractional speeds cannot be expressed.
            SimNCApiBasics.EResult result =  GetControllerComponentMapSpindleSpeedLimits(i_componentName, out o_speedLimit, out o_speedLimitConstantCuttingSpeed);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets a specific/individual reference position of the specified dynamic tool carrier.
        /// </summary>
        public string XGetControllerComponentMapToolCarrierReferencePosition(string i_componentName, int i_stationIndex, uint i_referencePositionIndex)
        {
            // The station index is signed and the reference position index is unsigned, which
            // mirrors the append and remove methods for the same list.
            SimNCApiBasics.EResult result =  GetControllerComponentMapToolCarrierReferencePosition(i_componentName, i_stationIndex, i_referencePositionIndex, out string referencePositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return referencePositionName;
        }

        /// <summary>
        /// Gets the definition of a coordinate system.
        /// </summary>
        public void XGetCoordinateSystem(string i_coordinateSystemName, out string o_machineNodeName, out bool o_includeNode, out SimNCApiBasics.STransformation3 o_transformation)
        {
            SimNCApiBasics.EResult result = GetCoordinateSystem(i_coordinateSystemName, out o_machineNodeName, out o_includeNode, out o_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        ///	Name of the first axis limit condition.
        /// </summary>
        public string FirstAxisLimitCondition => XGetFirstAxisLimitCondition();

        /// <summary>
        /// Gets the name of the first axis limit condition.
        /// </summary>
        public string XGetFirstAxisLimitCondition()
        {
            // This and the matching "next" method form a cursor pair. Start with the first name,
            // then pass each returned name back in to get the following one.
            SimNCApiBasics.EResult result =  GetFirstAxisLimitCondition(out string conditionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return conditionName;
        }

        /// <summary>
        /// Gets the name of the first channel-component mapping.
        /// </summary>
        public string XGetFirstChannelComponentMapName(uint i_channelIndex)
        {
            SimNCApiBasics.EResult result =  GetFirstChannelComponentMapName(i_channelIndex, out string channelComponentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return channelComponentName;
        }

        /// <summary>
        /// Gets the index of the first available channel associated with the component.
        /// </summary>
        /// <returns>Channel index.</returns>
        public uint XGetFirstComponentAccessRightEntry(string i_componentName)
        {
            // Channel indices for one component are walked as numbers. Pass the last returned
            // index back to XGetNextComponentAccessRightEntry.
            SimNCApiBasics.EResult result =  GetFirstComponentAccessRightEntry(i_componentName, out uint channelIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return channelIndex;
        }

        /// <summary>
        ///	Gets the component index of the first child component location entry.
        /// </summary>
        /// <returns>Component index.</returns>
        public int XGetFirstControllerComponentMapChildComponentLocationEntryIndex(string i_componentName)
        {
            SimNCApiBasics.EResult result =  GetFirstControllerComponentMapChildComponentLocationEntryIndex(i_componentName, out int componentIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return componentIndex;
        }

        /// <summary>
        /// Name of the first controller component map.
        /// </summary>
        public string FirstControllerComponentMapName => XGetFirstControllerComponentMapName();

        /// <summary>
        /// Gets the name of the first controller component map.
        /// </summary>
        public string XGetFirstControllerComponentMapName()
        {
            SimNCApiBasics.EResult result =  GetFirstControllerComponentMapName(out string componentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return componentName;
        }

        /// <summary>
        ///	Name of the first coordinate system available.
        /// </summary>
        public string FirstCoordinateSystem => XGetFirstCoordinateSystem();

        /// <summary>
        /// Gets the name of the first coordinate system available.
        /// </summary>
        public string XGetFirstCoordinateSystem()
        {
            SimNCApiBasics.EResult result =  GetFirstCoordinateSystem(out string coordinateSystemName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return coordinateSystemName;
        }

        /// <summary>
        /// First available interpreter parameter key.
        /// </summary>
        public string FirstInterpreterParameterKey => XGetFirstInterpreterParameterKey();

        /// <summary>
        /// Gets the first interpreter parameter entry key.
        /// </summary>
        public string XGetFirstInterpreterParameterKey()
        {
            SimNCApiBasics.EResult result =  GetFirstInterpreterParameterKey(out string parameterKey);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return parameterKey;
        }

        /// <summary>
        /// Gets the first axis value available within the reference axis position.
        /// Whatever is given as return value is the "machine component neutral position" of that component, so the axis values are ready to be applied on components.
        /// </summary>
        public void XGetFirstReferenceAxisPositionEntry(string i_referenceAxisPositionName, out string o_axisComponentName, out double o_axisValue)
        {
            // The returned value is already in the component's neutral position. Do not convert it
            // again before applying it.
            SimNCApiBasics.EResult result =  GetFirstReferenceAxisPositionEntry(i_referenceAxisPositionName, out o_axisComponentName, out o_axisValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Name of the first reference axis position available.
        /// </summary>
        public string FirstReferenceAxisPositionName => XGetFirstReferenceAxisPositionName();

        /// <summary>
        /// Gets the name of the first reference axis position available.
        /// </summary>
        public string XGetFirstReferenceAxisPositionName()
        {
            SimNCApiBasics.EResult result =  GetFirstReferenceAxisPositionName(out string referenceAxisPositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return referenceAxisPositionName;
        }

        /// <summary>
        /// Gets the first reference position of the first coordinate system available.
        /// </summary>
        public void XGetFirstReferenceCoordinateSystemPositionName(out string o_coordinateSystemName, out string o_referencePositionName)
        {
            // The cursor here is a pair of names, because positions of all coordinate systems are
            // walked in one sequence.
            SimNCApiBasics.EResult result =  GetFirstReferenceCoordinateSystemPositionName(out o_coordinateSystemName, out o_referencePositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the first position/tool of the first position/tool data available.
        /// </summary>
        public void XGetFirstToolData(out int o_index, out string o_toolName)
        {
            // Tool data is walked by index and tool name together, since the same index can hold
            // more than one tool.
            SimNCApiBasics.EResult result =  GetFirstToolData(out o_index, out o_toolName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the initial standard kinematics definition name of the given channel.
        /// </summary>
        public string XGetInitialStandardKinematics(uint i_channelIndex)
        {
            SimNCApiBasics.EResult result =  GetInitialStandardKinematics(i_channelIndex, out string kinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return kinematicsDefinitionName;
        }

        /// <summary>
        /// Gets the initial wire-EDM kinematics definition names of the given channel plus associated plane origin given as a point, x-axis given as a vector and y-axis given as a vector of each machine node of the controller description.
        /// </summary>
        public void XGetInitialWireEdmKinematics(uint i_channelIndex, out string o_kinematicsDefinition0, out string o_kinematicsDefinition1, out SimNCApiBasics.SPoint3 o_planeOrigin0, out SimNCApiBasics.SVector3 o_planeXAxis0, out SimNCApiBasics.SVector3 o_planeYAxis0, out SimNCApiBasics.SPoint3 o_planeOrigin1, out SimNCApiBasics.SVector3 o_planeXAxis1, out SimNCApiBasics.SVector3 o_planeYAxis1)
        {
            // Both definitions and both planes come from a single inner call. Suffix 0 and suffix
            // 1 values belong together.
            SimNCApiBasics.EResult result = GetInitialWireEdmKinematics(i_channelIndex, out o_kinematicsDefinition0, out o_kinematicsDefinition1, out o_planeOrigin0, out o_planeXAxis0, out o_planeYAxis0, out o_planeOrigin1, out o_planeXAxis1, out o_planeYAxis1);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the value that is associated with the specified interpreter parameter key.
        /// </summary>
        public string XGetInterpreterParameterValue(string i_parameterKey)
        {
            SimNCApiBasics.EResult result =  GetInterpreterParameterValue(i_parameterKey, out string parameterValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return parameterValue;
        }

        /// <summary>
        /// Gets the name of the kinematics definition at the specified index in the specified channel.
        /// The aim of this function is to iterate over all available kinematics definitions in a channel by the following pseudo code:
        /// ```
        /// numberOfKinDefs = GetNumberOfKinematicsDefinition (channelIndex);
        /// for (i = 0; i &lt; numberOfKinDefs; i++)
        /// {
        ///	    kinDefName = GetKinematicsDefinitionName (channelIndex, i);
        /// }
        /// ```
        /// </summary>
        public string XGetKinematicsDefinitionName(uint i_channelIndex, uint i_index)
        {
            // The index is in the range from 0 up to XGetNumberOfKinematicsDefinition for the same
            // channel, as in the loop shown above.
            SimNCApiBasics.EResult result =  GetKinematicsDefinitionName(i_channelIndex, i_index, out string kinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return kinematicsDefinitionName;
        }

        /// <summary>
        /// Gets the machine node and transformation of the root coordinate system of the controller description.
        /// </summary>
        [Obsolete]
        public void XGetMachineCoordinateSystem(out string o_machineNodeName, out SimNCApiBasics.STransformation3 o_transformation)
        {
            // This is kept for compatibility and is marked Obsolete, so callers get a compiler
            // warning.
            SimNCApiBasics.EResult result = GetMachineCoordinateSystem(out o_machineNodeName, out o_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the name of the axis limit condition positioned right after the specified axis limit condition.
        /// </summary>
        public string XGetNextAxisLimitCondition(string i_currentConditionName)
        {
            SimNCApiBasics.EResult result =  GetNextAxisLimitCondition(i_currentConditionName, out string conditionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return conditionName;
        }

        /// <summary>
        /// Gets the name of the channel-component mapping positioned right after the specified mapping.
        /// </summary>

        public string XGetNextChannelComponentMapName(uint i_channelIndex, string i_currentChannelComponentName)
        {
            SimNCApiBasics.EResult result =  GetNextChannelComponentMapName(i_channelIndex, i_currentChannelComponentName, out string channelComponentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return channelComponentName;
        }

        /// <summary>
        /// Gets the single number listed after the specified channel index.
        /// </summary>
        /// <returns>Channel index.</returns>
        public uint XGetNextComponentAccessRightEntry(string i_componentName, uint i_currentChannelIndex)
        {
            // The current channel index must be one returned earlier by the first or next call for
            // the same component.
            SimNCApiBasics.EResult result =  GetNextComponentAccessRightEntry(i_componentName, i_currentChannelIndex, out uint channelIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return channelIndex;
        }

        /// <summary>
        /// Gets the component index of the child component location entry positioned right after the specified index.
        /// </summary>
        /// <returns>Child component index.</returns>
        public int XGetNextControllerComponentMapChildComponentLocationEntryIndex(string i_componentName, int i_currentIndex)
        {
            SimNCApiBasics.EResult result =  GetNextControllerComponentMapChildComponentLocationEntryIndex(i_componentName, i_currentIndex, out int componentIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return componentIndex;
        }

        /// <summary>
        ///	Gets the name of the controller component map positioned right after the specified controller component map.
        /// </summary>
        public string XGetNextControllerComponentMapName(string i_currentComponentName)
        {
            SimNCApiBasics.EResult result =  GetNextControllerComponentMapName(i_currentComponentName, out string componentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return componentName;
        }

        /// <summary>
        /// Gets the name of the coordinate system positioned right after the specified coordinate system.
        /// </summary>
        public string XGetNextCoordinateSystem(string i_coordinateSystemName)
        {
            SimNCApiBasics.EResult result =  GetNextCoordinateSystem(i_coordinateSystemName, out string nextCoordinateSystemName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return nextCoordinateSystemName;
        }

        /// <summary>
        /// Gets the name of the interpreter parameter key entry positioned right after the specified interpreter parameter key entry.
        /// </summary>
        public string XGetNextInterpreterParameterKey(string i_currentParameterKey)
        {
            SimNCApiBasics.EResult result =  GetNextInterpreterParameterKey(i_currentParameterKey, out string parameterKey);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return parameterKey;
        }

        /// <summary>
        /// Gets the next axis value available within the reference axis position.
        /// Whatever is given as return value is the "machine component neutral position" of that component, so the axis values are ready to be applied on components.
        /// </summary>
        public void XGetNextReferenceAxisPositionEntry(string i_referenceAxisPositionName, string i_currentAxisComponentName, out string o_nextAxisComponentName, out double o_axisValue)
        {
            // Pass the component name returned by the previous first or next call as the current
            // one.
            SimNCApiBasics.EResult result =  GetNextReferenceAxisPositionEntry(i_referenceAxisPositionName, i_currentAxisComponentName, out o_nextAxisComponentName, out o_axisValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the name of the reference axis position positioned right after the specified reference axis position.
        /// </summary>
        public string XGetNextReferenceAxisPositionName(string i_currentReferenceAxisPositionName)
        {
            SimNCApiBasics.EResult result =  GetNextReferenceAxisPositionName(i_currentReferenceAxisPositionName, out string referenceAxisPositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return referenceAxisPositionName;
        }

        /// <summary>
        /// Gets the next reference position available of any coordinate system right after the specified coordinate system / reference position name pair.
        /// </summary>
        public void XGetNextReferenceCoordinateSystemPositionName(string i_coordinateSystemName, string i_referencePositionName, out string o_nextCoordinateSystemName, out string o_nextReferencePositionName)
        {
            // Both the current coordinate system and the current position name are needed to
            // locate the cursor. The result may belong to a different coordinate system.
            SimNCApiBasics.EResult result =   GetNextReferenceCoordinateSystemPositionName(i_coordinateSystemName, i_referencePositionName, out o_nextCoordinateSystemName, out o_nextReferencePositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the next position/tool of any position/tool positioned right after the specified current position/tool index and tool.
        /// </summary>
        public void XGetNextToolData(int i_currentIndex, string i_currentToolName, out int o_nextIndex, out string o_nextToolName)
        {
            SimNCApiBasics.EResult result =  GetNextToolData(i_currentIndex, i_currentToolName, out o_nextIndex, out o_nextToolName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the number of axis limit conditions.
        /// </summary>
        public uint NumberOfAxisLimitConditions
        {
            // This property and XGetNumberOfAxisLimitConditions make the same inner call. Every
            // read queries again and can throw, so cache the value in a local when looping.
            get
            {
                SimNCApiBasics.EResult result =  GetNumberOfAxisLimitConditions(out uint numberOfConditions);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfConditions;
            }
        }

        /// <summary>
        /// Gets the number of axis limit conditions.
        /// </summary>
        public uint XGetNumberOfAxisLimitConditions()
        {
            SimNCApiBasics.EResult result =  GetNumberOfAxisLimitConditions(out uint numberOfConditions);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfConditions;
        }

        /// <summary>
        /// Gets the total number of channel-component mappings for the given channel.
        /// </summary>
        /// <returns>Number of channel-component mappings.</returns>
        public uint XGetNumberOfChannelComponentMapEntries(uint i_channelIndex)
        {
            SimNCApiBasics.EResult result =  GetNumberOfChannelComponentMapEntries(i_channelIndex, out uint numberOfMappings);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfMappings;
        }

        /// <summary>
        /// Number of channels.
        /// </summary>
        public uint NumberOfChannels
        {
            // Each read of this property repeats the inner query. Keep this getter identical to
            // XGetNumberOfChannels.
            get
            {
                SimNCApiBasics.EResult result =   GetNumberOfChannels(out uint numberOfChannels);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfChannels;
            }
        }

        /// <summary>
        /// Gets the number of channels.
        /// </summary>
        public uint XGetNumberOfChannels()
        {
            SimNCApiBasics.EResult result =   GetNumberOfChannels(out uint numberOfChannels);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfChannels;
        }

        /// <summary>
        /// Gets the number of user right entries configured for the given component.
        /// </summary>
        /// <returns>Number of user right entries for the given component.</returns>
        public uint XGetNumberOfComponentAccessRightEntries(string i_componentName)
        {
            SimNCApiBasics.EResult result =  GetNumberOfComponentAccessRightEntries(i_componentName, out uint numberOfAccessRight);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfAccessRight;        }

        /// <summary>
        /// Gets the total number of child component location entries for a controller component.
        /// </summary>
        /// <returns>Number of child component location entries of the controller component.</returns>
        public uint XGetNumberOfControllerComponentMapChildComponentLocationEntries(string i_componentName)
        {
            SimNCApiBasics.EResult result =  GetNumberOfControllerComponentMapChildComponentLocationEntries(i_componentName, out uint numberOfLocations);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfLocations;
        }

        /// <summary>
        /// Number of controller component map entries.
        /// </summary>
        public uint NumberOfControllerComponentMapEntries
        {
            get
            {
                // This getter duplicates XGetNumberOfControllerComponentMapEntries. Change both
                // together.
                SimNCApiBasics.EResult result =   GetNumberOfControllerComponentMapEntries(out uint numberOfEntries);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfEntries;
            }
        }

        /// <summary>
        /// Gets the number of controller component map entries.
        /// </summary>
        public uint XGetNumberOfControllerComponentMapEntries()
        {
            SimNCApiBasics.EResult result =   GetNumberOfControllerComponentMapEntries(out uint numberOfEntries);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfEntries;
        }

        /// <summary>
        /// Gets the total number of reference positions for the station at the specified station index of the dynamic tool carrier at the specified controller component map entry.
        /// </summary>
        public uint XGetNumberOfControllerComponentMapToolCarrierReferencePositions(string i_componentName, int i_stationIndex)
        {
            SimNCApiBasics.EResult result =  GetNumberOfControllerComponentMapToolCarrierReferencePositions(i_componentName, i_stationIndex, out uint numberOfPositions);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfPositions;
        }

        /// <summary>
        /// Number of coordinate systems.
        /// </summary>
        public uint NumberOfCoordinateSystems
        {
            get
            {
                // This getter duplicates XGetNumberOfCoordinateSystems and queries again on each
                // access.
                SimNCApiBasics.EResult result =   GetNumberOfCoordinateSystems(out uint numberOfCoordinateSystems);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfCoordinateSystems;
            }
        }

        /// <summary>
        /// Gets the number of coordinate systems.
        /// </summary>
        public uint XGetNumberOfCoordinateSystems()
        {
            SimNCApiBasics.EResult result =   GetNumberOfCoordinateSystems(out uint numberOfCoordinateSystems);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfCoordinateSystems;
        }

        /// <summary>
        /// Number of interpreter parameters.
        /// </summary>
        public uint NumberOfInterpreterParameters
        {
            get
            {
                // This getter duplicates XGetNumberOfInterpreterParameters and queries again on
                // each access.
                SimNCApiBasics.EResult result =   GetNumberOfInterpreterParameters(out uint numberOfParameters);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfParameters;
            }
        }

        /// <summary>
        /// Gets the number of interpreter parameters.
        /// </summary>
        public uint XGetNumberOfInterpreterParameters()
        {
            SimNCApiBasics.EResult result =   GetNumberOfInterpreterParameters(out uint numberOfParameters);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfParameters;
        }

        /// <summary>
        /// Gets the number of kinematics definition available in a certain channel.
        /// </summary>
        /// <returns>Number of kinematics definitions.</returns>
        public uint XGetNumberOfKinematicsDefinition(uint i_channelIndex)
        {
            SimNCApiBasics.EResult result =  GetNumberOfKinematicsDefinition(i_channelIndex, out uint numberOfKinematicsDefintion);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfKinematicsDefintion;
        }

        /// <summary>
        /// Number of reference axis positions.
        /// </summary>
        public uint NumberOfReferenceAxisPositions
        {
            get
            {
                // This getter duplicates XGetNumberOfReferenceAxisPositions and queries again on
                // each access.
                SimNCApiBasics.EResult result =   GetNumberOfReferenceAxisPositions(out uint numberOfReferenceAxisPositions);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfReferenceAxisPositions;
            }
        }

        /// <summary>
        /// Gets the number of reference axis positions.
        /// </summary>
        public uint XGetNumberOfReferenceAxisPositions()
        {
            SimNCApiBasics.EResult result =   GetNumberOfReferenceAxisPositions(out uint numberOfReferenceAxisPositions);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfReferenceAxisPositions;
        }

        /// <summary>
        /// Number of reference En coordinate system positions.
        /// </summary>
        public uint NumberOfReferenceCoordinateSystemPositions
        {
            get
            {
                // This getter duplicates XGetNumberOfReferenceCoordinateSystemPositions and
                // queries again on each access.
                SimNCApiBasics.EResult result =   GetNumberOfReferenceCoordinateSystemPositions(out uint numberOfReferenceCoordinateSystemPositions);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfReferenceCoordinateSystemPositions;
            }
        }

        /// <summary>
        /// Gets the number of reference En coordinate system positions.
        /// </summary>
        public uint XGetNumberOfReferenceCoordinateSystemPositions()
        {
            SimNCApiBasics.EResult result =   GetNumberOfReferenceCoordinateSystemPositions(out uint numberOfReferenceCoordinateSystemPositions);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfReferenceCoordinateSystemPositions;
        }

        /// <summary>
        /// Number of position/tools data entries.
        /// </summary>
        public uint NumberOfToolDataEntries
        {
            get
            {
                // This getter duplicates XGetNumberOfToolDataEntries and queries again on each
                // access.
                SimNCApiBasics.EResult result =   GetNumberOfToolDataEntries(out uint numberOfToolDataEntries);

                if(result != SimNCApiBasics.EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));

                return numberOfToolDataEntries;
            }
        }

        /// <summary>
        /// Gets the number of position/tools data entries.
        /// </summary>
        public uint XGetNumberOfToolDataEntries()
        {
            SimNCApiBasics.EResult result =   GetNumberOfToolDataEntries(out uint numberOfToolDataEntries);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfToolDataEntries;
        }

        /// <summary>
        /// Gets a position in a coordinate system using the specified coordinate system name and the corresponding reference position name.
        /// </summary>
        public SimNCApiBasics.SPoint3 XGetReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName)
        {
            SimNCApiBasics.EResult result =  GetReferenceCoordinateSystemPosition(i_coordinateSystemName, i_referencePositionName, out SimNCApiBasics.SPoint3 o_position);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return o_position;
        }

        /// <summary>
        /// Gets the tool data for the corresponding tool from the tool data slot specified by the tool data index.
        /// </summary>
        public SimNCMachineApi.SCorrectionData XGetToolData(int i_index, string i_toolName)
        {
            SimNCApiBasics.EResult result =  GetToolData(i_index, i_toolName, out SimNCMachineApi.SCorrectionData o_toolData);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return o_toolData;
        }

        /// <summary>
        /// Gets the kind of 5-axis solution selection rules and the axis component name that's being referred to.
        /// </summary>
        /// <param name="i_index">Index in range [0, EKinematicsDefinitionGetNumberOf5axisSolutionSelectionRules(...)[.</param>
        public void XKinematicsDefinitionGet5axisSolutionSelectionRule(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_index, out ESolutionSelectionType o_solutionSelectionType, out string o_axisComponentName)
        {
            // Rules are read by position, so the index reflects the order given to
            // XKinematicsDefinitionSet5axisSolutionSelectionRules.
            SimNCApiBasics.EResult result =  KinematicsDefinitionGet5axisSolutionSelectionRule(i_channelIndex, i_kinematicsDefinitionName, i_index, out o_solutionSelectionType, out o_axisComponentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the axis kinematics definition element, i.e. its axis name and its related axis vector.
        /// </summary>
        public void XKinematicsDefinitionGetAxisElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out string o_componentName, out SimNCApiBasics.SVector3 o_direction)
        {
            // The element index refers to the push order. Check the element type first, because
            // this reads only axis elements.
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetAxisElement(i_channelIndex, i_kinematicsDefinitionName, i_elementIndex, out o_componentName, out o_direction);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the usage mode of the specified axis that has been registered into the given kinematics definition, i.e. via EKinematicsDefinitionSetAxisUsageMode ().
        /// </summary>
        public void XKinematicsDefinitionGetAxisUsageMode(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_index, out EAxisUsageMode o_axisUsageMode, out string o_axisComponentName)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetAxisUsageMode(i_channelIndex, i_kinematicsDefinitionName, i_index, out o_axisUsageMode, out o_axisComponentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the coordinate mapping entry, i.e. which coordinate is mapped to which component with the specified index.
        /// </summary>
        public void XKinematicsDefinitionGetCoordinateMapping(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_index, out ECoordinate o_coordinateName, out string o_axisComponentName)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetCoordinateMapping(i_channelIndex, i_kinematicsDefinitionName, i_index, out o_coordinateName, out o_axisComponentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the type of the given kinematics definition element.
        /// </summary>
        public EKinematicsDefinitionElementType XKinematicsDefinitionGetElementType(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex)
        {
            // Use this type to pick the matching getter, such as axis, rotation, translation,
            // from-machine or static reference.
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetElementType(i_channelIndex, i_kinematicsDefinitionName, i_elementIndex, out EKinematicsDefinitionElementType type);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return type;
        }

        /// <summary>
        /// Gets the identifier for the machine node and the transformation of the kinematics definition end reference system.
        /// </summary>
        public void XKinematicsDefinitionGetEndReference(uint i_channelIndex, string i_kinematicsDefinitionName, out string o_machineNodeName, out SimNCApiBasics.STransformation3 o_transformation)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetEndReference(i_channelIndex, i_kinematicsDefinitionName, out o_machineNodeName, out o_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets from machine and to machine identifiers of the given kinematics definition element.
        /// </summary>
        public void XKinematicsDefinitionGetFromMachineElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out string o_startMachineNodeName, out bool o_includeStartNode, out string o_endMachineNodeName, out bool o_includeEndNode)
        {
            SimNCApiBasics.EResult result = KinematicsDefinitionGetFromMachineElement(i_channelIndex, i_kinematicsDefinitionName, i_elementIndex, out o_startMachineNodeName, out o_includeStartNode, out o_endMachineNodeName, out o_includeEndNode);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the size of "5-axis solution selection rules" stack of the given kinematics definition.
        /// </summary>
        public uint XKinematicsDefinitionGetNumberOf5axisSolutionSelectionRules(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetNumberOf5axisSolutionSelectionRules(i_channelIndex, i_kinematicsDefinitionName, out uint numberOf5axisSolutionSelectionRules);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOf5axisSolutionSelectionRules;
        }

        /// <summary>
        /// Gets the number of axis usage mode entries of the given kinematics definition.
        /// </summary>
        public uint XKinematicsDefinitionGetNumberOfAxisUsageModeEntries(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetNumberOfAxisUsageModeEntries(i_channelIndex, i_kinematicsDefinitionName, out uint numberOfAxisUsageModeEntries);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfAxisUsageModeEntries;
        }

        /// <summary>
        /// Gets the number of coordinate mappings in the given kinematics definition.
        /// </summary>
        public uint XKinematicsDefinitionGetNumberOfCoordinateMappings(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetNumberOfCoordinateMappings(i_channelIndex, i_kinematicsDefinitionName, out uint numberOfCoordinateMappings);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfCoordinateMappings;
        }

        /// <summary>
        /// Gets the number of elements within the given kinematics definition.
        /// </summary>
        public uint XKinematicsDefinitionGetNumberOfElements(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetNumberOfElements(i_channelIndex, i_kinematicsDefinitionName, out uint numberOfElements);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfElements;
        }

        /// <summary>
        /// Gets the rotational part for the given kinematics definition rotation element within the kinematics definition element of the specified index, i.e. its rotation center, rotation axis and angle.
        /// </summary>
        public void XKinematicsDefinitionGetRotation(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex, out SimNCApiBasics.SPoint3 o_rotCenter, out SimNCApiBasics.SVector3 o_rotAxis, out double o_rotationAngle)
        {
            // The centre, axis and angle are read as one element. They are written as one by
            // XKinematicsDefinitionPushRotation.
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetRotation(i_channelIndex, i_kinematicsDefinitionName, i_elementIndex, out o_rotCenter, out o_rotAxis, out o_rotationAngle);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the identifier for the machine node and the transformation of the kinematics definition start reference system.
        /// </summary>
        public void XKinematicsDefinitionGetStartReference(uint i_channelIndex, string i_kinematicsDefinitionName, out string o_machineNodeName, out SimNCApiBasics.STransformation3 o_transformation)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetStartReference(i_channelIndex, i_kinematicsDefinitionName, out o_machineNodeName, out o_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the static machine node of a kinematics definition element of type reference.
        /// </summary>
        public string XKinematicsDefinitionGetStaticReferenceElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetStaticReferenceElement(i_channelIndex, i_kinematicsDefinitionName, i_elementIndex, out string startMachineNodeName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return startMachineNodeName;
        }

        /// <summary>
        /// Gets the translational part for the given kinematics definition translation element of the specified index.
        /// </summary>
        public SimNCApiBasics.SVector3 XKinematicsDefinitionGetTranslation(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionGetTranslation(i_channelIndex, i_kinematicsDefinitionName, i_elementIndex, out SimNCApiBasics.SVector3 o_translation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return o_translation;
        }

        /// <summary>
        /// Removes the last element of the given kinematics definition.
        /// </summary>
        public void XKinematicsDefinitionPopLastElement(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            // Elements are kept in push order, and popping removes only the most recently pushed
            // one.
            SimNCApiBasics.EResult result =  KinematicsDefinitionPopLastElement(i_channelIndex, i_kinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a kinematics definition element of type axis with the given axis name and axis vector (the axis-name has to be a component name in the actual machine setup, also called "machine model").
        /// </summary>
        public void XKinematicsDefinitionPushAxis(uint i_channelIndex, string i_kinematicsDefinitionName, string i_componentName, SimNCApiBasics.SVector3 i_direction)
        {
            // Each push appends one element. The element index seen by the getters is its position
            // in push order.
            SimNCApiBasics.EResult result =  KinematicsDefinitionPushAxis(i_channelIndex, i_kinematicsDefinitionName, i_componentName, i_direction);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Push a transformation from one machine element to another (the machine node names have to exist in the actual machine model).
        /// </summary>
        public void XKinematicsDefinitionPushFromMachine(uint i_channelIndex, string i_kinematicsDefinitionName, string i_startMachineNodeName, [MarshalAs(UnmanagedType.U1)] bool i_includeStartNode, string i_endMachineNodeName, [MarshalAs(UnmanagedType.U1)] bool i_includeEndNode)
        {
            // The include flags are passed as single-byte booleans alongside the node names.
            SimNCApiBasics.EResult result =  KinematicsDefinitionPushFromMachine(i_channelIndex, i_kinematicsDefinitionName, i_startMachineNodeName, i_includeStartNode, i_endMachineNodeName, i_includeEndNode);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a rotational transformation entry with the given rotation center, rotation axis and angle to the given kinematics definition.
        /// </summary>
        public void XKinematicsDefinitionPushRotation(uint i_channelIndex, string i_kinematicsDefinitionName, SimNCApiBasics.SPoint3 i_rotCenter, SimNCApiBasics.SVector3 i_rotAxis, double i_rotationAngle)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionPushRotation(i_channelIndex, i_kinematicsDefinitionName, i_rotCenter, i_rotAxis, i_rotationAngle);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a static machine reference element to a kinematics definition that is not affected by any machine motions. It is defined by its machine node.
        /// </summary>
        public void XKinematicsDefinitionPushStaticReference(uint i_channelIndex, string i_kinematicsDefinitionName, string i_coordinateSystemName)
        {
            // Despite the parameter name, the value read back by
            // XKinematicsDefinitionGetStaticReferenceElement is a machine node name.
            SimNCApiBasics.EResult result =  KinematicsDefinitionPushStaticReference(i_channelIndex, i_kinematicsDefinitionName, i_coordinateSystemName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a translation with given translation vector to the given kinematics definition.
        /// </summary>
        public void XKinematicsDefinitionPushTranslation(uint i_channelIndex, string i_kinematicsDefinitionName, SimNCApiBasics.SVector3 i_translation)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionPushTranslation(i_channelIndex, i_kinematicsDefinitionName, i_translation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the kinematics definition element at the given index in the given kinematics definition.
        /// </summary>
        public void XKinematicsDefinitionRemoveElement(uint i_channelIndex, string i_kinematicsDefinitionName, uint i_elementIndex)
        {
            // Removing by index shifts the positions of any elements after it. Indices held from
            // earlier reads may no longer match.
            SimNCApiBasics.EResult result =  KinematicsDefinitionRemoveElement(i_channelIndex, i_kinematicsDefinitionName, i_elementIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets a list of 5-axis solution selection rules of the given kinematics definition, i.e. the kind of rule (elements from ESolutionSelectionType enumeration) and the axis component that an axis selection rule might depend on (string input parameter in array format).
        /// </summary>
        /// <param name="i_solutionSelectionTypeArray">5-axes solution selection types in array, order matters and it is important that i_solutionSelectionTypeArray should have equal length with i_axisComponentArray.</param>
        /// <param name="i_axisComponentArray">Axis components in array.</param>
        public void XKinematicsDefinitionSet5axisSolutionSelectionRules(uint i_channelIndex, string i_kinematicsDefinitionName, ESolutionSelectionType[] i_solutionSelectionTypeArray, string[] i_axisComponentArray)
        {
            // The arrays are passed as-is and their lengths are not compared here. Entry i of one
            // array pairs with entry i of the other.
            SimNCApiBasics.EResult result =  KinematicsDefinitionSet5axisSolutionSelectionRules(i_channelIndex, i_kinematicsDefinitionName, i_solutionSelectionTypeArray, i_axisComponentArray);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a usage mode for the specified axis that is registered into the given kinematics definition.
        /// </summary>
        public void XKinematicsDefinitionSetAxisUsageMode(uint i_channelIndex, string i_kinematicsDefinitionName, string i_axisComponentName, EAxisUsageMode i_axisUsageMode)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionSetAxisUsageMode(i_channelIndex, i_kinematicsDefinitionName, i_axisComponentName, i_axisUsageMode);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Adds a coordinate mapping entry for the given kinematics definition, i.e. "maps" a certain component of the actual machine model to a coordinate, e.g. X to X.
        /// </summary>
        public void XKinematicsDefinitionSetCoordinateMapping(uint i_channelIndex, string i_kinematicsDefinitionName, string i_axisComponentName, ECoordinate i_coordinateName)
        {
            // Entries are appended in call order and read back by index through
            // XKinematicsDefinitionGetCoordinateMapping.
            SimNCApiBasics.EResult result =  KinematicsDefinitionSetCoordinateMapping(i_channelIndex, i_kinematicsDefinitionName, i_axisComponentName, i_coordinateName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the machine end reference component name and the transformation for the kinematics definition "end element".
        /// Is equivalent to a "From/To machine element" of type "reference system element" and is equivalent to the "COMP_2" element in SiemensNX and the "TO" element in CATIAv5.
        /// </summary>
        public void XKinematicsDefinitionSetEndReference(uint i_channelIndex, string i_kinematicsDefinitionName, string i_machineNodeName, SimNCApiBasics.STransformation3 i_transformation)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionSetEndReference(i_channelIndex, i_kinematicsDefinitionName, i_machineNodeName, i_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the machine start reference component name and the transformation for the kinematics definition "start element"
        /// Is equivalent to a "From/To machine element" of type "reference system element" and is equivalent to the "COMP_1" element in SiemensNX and the "FROM" element in CATIAv5.
        /// </summary>
        public void XKinematicsDefinitionSetStartReference(uint i_channelIndex, string i_kinematicsDefinitionName, string i_machineNodeName, SimNCApiBasics.STransformation3 i_transformation)
        {
            SimNCApiBasics.EResult result =  KinematicsDefinitionSetStartReference(i_channelIndex, i_kinematicsDefinitionName, i_machineNodeName, i_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Gets the size of the reference axis position entries, i.e. amount of components declared in the reference axis position entry with the given name.
        /// </summary>
        public uint XReferenceAxisPositionGetNumberOfEntries(string i_referenceAxisPositionName)
        {
            SimNCApiBasics.EResult result =  ReferenceAxisPositionGetNumberOfEntries(i_referenceAxisPositionName, out uint numberOfEntries);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));

            return numberOfEntries;
        }

        /// <summary>
        /// Removes all axis limit conditions.
        /// </summary>
        public void XRemoveAllAxisLimitConditions()
        {
            // This clears every condition in one call. Use XRemoveAxisLimitCondition to remove a
            // single one.
            SimNCApiBasics.EResult result =  RemoveAllAxisLimitConditions();

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all channel-component mappings in the given channel.
        /// </summary>
        public void XRemoveAllChannelComponentMapEntries(uint i_channelIndex)
        {
            SimNCApiBasics.EResult result =  RemoveAllChannelComponentMapEntries(i_channelIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        ///	Removes all channel index numbers for the given component from the list.
        /// </summary>
        public void XRemoveAllComponentAccessRightEntries(string i_componentName)
        {
            SimNCApiBasics.EResult result =  RemoveAllComponentAccessRightEntries(i_componentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all child component location map entries specified by the given entry.
        /// </summary>
        public void XRemoveAllControllerComponentMapChildComponentLocationEntries(string i_componentName)
        {
            SimNCApiBasics.EResult result =  RemoveAllControllerComponentMapChildComponentLocationEntries(i_componentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all controller component map entries.
        /// </summary>
        public void XRemoveAllControllerComponentMapEntries()
        {
            SimNCApiBasics.EResult result =  RemoveAllControllerComponentMapEntries();

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all reference positions of the station at the given dynamic tool carrier index at the specified controller component map entry.
        /// </summary>
        public void XRemoveAllControllerComponentMapToolCarrierReferencePositions(string i_componentName, int i_stationIndex)
        {
            SimNCApiBasics.EResult result =  RemoveAllControllerComponentMapToolCarrierReferencePositions(i_componentName, i_stationIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all coordinate systems.
        /// </summary>
        public void XRemoveAllCoordinateSystems()
        {
            SimNCApiBasics.EResult result =  RemoveAllCoordinateSystems();

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all interpreter parameters.
        /// </summary>
        public void XRemoveAllInterpreterParameters()
        {
            SimNCApiBasics.EResult result =  RemoveAllInterpreterParameters();

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all reference axis positions.
        /// </summary>
        public void XRemoveAllReferenceAxisPositions()
        {
            SimNCApiBasics.EResult result =  RemoveAllReferenceAxisPositions();

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all positions in all coordinate systems.
        /// </summary>
        public void XRemoveAllReferenceCoordinateSystemPositions()
        {
            SimNCApiBasics.EResult result =  RemoveAllReferenceCoordinateSystemPositions();

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all reference positions of the the given coordinate system.
        /// </summary>
        public void XRemoveAllReferencePositionsOfCoordinateSystem(string i_coordinateSystemName)
        {
            // Only the positions are removed. The coordinate system itself remains.
            SimNCApiBasics.EResult result =  RemoveAllReferencePositionsOfCoordinateSystem(i_coordinateSystemName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes all tool data slots.
        /// </summary>
        public void XRemoveAllToolData()
        {
            SimNCApiBasics.EResult result =  RemoveAllToolData();

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes an axis limit condition.
        /// </summary>
        public void XRemoveAxisLimitCondition(string i_conditionName)
        {
            SimNCApiBasics.EResult result =  RemoveAxisLimitCondition(i_conditionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the specified channel-component mapping.
        /// </summary>
        public void XRemoveChannelComponentMapEntry(uint i_channelIndex, string i_channelComponentName)
        {
            SimNCApiBasics.EResult result =  RemoveChannelComponentMapEntry(i_channelIndex, i_channelComponentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the specified channel index for the given component from the list.
        /// </summary>
        public void XRemoveComponentAccessRightEntry(string i_componentName, uint i_channelIndex)
        {
            SimNCApiBasics.EResult result =  RemoveComponentAccessRightEntry(i_componentName, i_channelIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the child component location entry specified.
        /// </summary>
        public void XRemoveControllerComponentMapChildComponentLocationEntry(string i_componentName, int i_index)
        {
            SimNCApiBasics.EResult result =  RemoveControllerComponentMapChildComponentLocationEntry(i_componentName, i_index);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the controller component map entry specified.
        /// </summary>
        public void XRemoveControllerComponentMapEntry(string i_componentName)
        {
            SimNCApiBasics.EResult result =  RemoveControllerComponentMapEntry(i_componentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the specific reference position of the station at the given dynamic tool carrier index at the specified controller component map entry.
        /// </summary>
        public void XRemoveControllerComponentMapToolCarrierReferencePosition(string i_componentName, int i_stationIndex, uint i_referencePositionIndex)
        {
            SimNCApiBasics.EResult result =  RemoveControllerComponentMapToolCarrierReferencePosition(i_componentName, i_stationIndex, i_referencePositionIndex);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the specified coordinate system.
        /// </summary>
        public void XRemoveCoordinateSystem(string i_coordinateSystemName)
        {
            SimNCApiBasics.EResult result =  RemoveCoordinateSystem(i_coordinateSystemName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes an interpreter parameter entry with the specified key.
        /// </summary>
        public void XRemoveInterpreterParameter(string i_parameterKey)
        {
            SimNCApiBasics.EResult result =  RemoveInterpreterParameter(i_parameterKey);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the kinematics definition with given name in the specified channel.
        /// </summary>
        public void XRemoveKinematicsDefinition(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            SimNCApiBasics.EResult result =  RemoveKinematicsDefinition(i_channelIndex, i_kinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the specified reference axis position.
        /// </summary>
        public void XRemoveReferenceAxisPosition(string i_referenceAxisPositionName)
        {
            SimNCApiBasics.EResult result =  RemoveReferenceAxisPosition(i_referenceAxisPositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes reference axis position entry for the component with the given name from reference axis position with given name.
        /// </summary>
        public void XRemoveReferenceAxisPositionEntry(string i_referenceAxisPositionName, string i_axisComponentName)
        {
            SimNCApiBasics.EResult result =  RemoveReferenceAxisPositionEntry(i_referenceAxisPositionName, i_axisComponentName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes the specified reference position in the given coordinate system.
        /// </summary>
        public void XRemoveReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName)
        {
            SimNCApiBasics.EResult result =  RemoveReferenceCoordinateSystemPosition(i_coordinateSystemName, i_referencePositionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Removes tool data for the corresponding tool in the tool data slot with the given index.
        /// </summary>
        public void XRemoveToolData(int i_index, string i_toolName)
        {
            SimNCApiBasics.EResult result =  RemoveToolData(i_index, i_toolName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Deprecated. Will be made private in the future. Instead only use EControllerDescriptionSetupBase_Save.
        /// Saves the content of the internal controller description model to GDML (General Description Markup Language) format.
        /// </summary>
        /// <param name="i_fileName">Path and name of the exported file.</param>
        public void XSaveToGdml(string i_fileName)
        {
            // The file name is passed unchanged. Path resolution and overwrite behaviour belong to
            // the inner call.
            SimNCApiBasics.EResult result = SaveToGdml(i_fileName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets a channel configuration entry with given key and value. If the specified key is part of the currently loaded controller model, then the value will overwrite that one.
        /// </summary>
        public void XSetChannelConfiguration(uint i_channelIndex, string i_configurationKey, string i_configurationValue)
        {
            // If the key already exists in the loaded model, this value replaces it instead of
            // adding a second entry.
            SimNCApiBasics.EResult result =  SetChannelConfiguration(i_channelIndex, i_configurationKey, i_configurationValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the specified user right given to the given component for the given channel index.
        /// </summary>
        public void XSetComponentAccessRightEntry(string i_componentName, uint i_channelIndex, EAccessRight i_accessRight)
        {
            SimNCApiBasics.EResult result =  SetComponentAccessRightEntry(i_componentName, i_channelIndex, i_accessRight);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets a configuration entry with given key and value.
        /// If the specified key is part of the currently loaded controller model, then the value will overwrite that one.
        /// </summary>
        public void XSetConfiguration(string i_configurationKey, string i_configurationValue)
        {
            SimNCApiBasics.EResult result =  SetConfiguration(i_configurationKey, i_configurationValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the full stop time of the given axis component.
        /// </summary>
        public void XSetControllerComponentMapAxisFullStopTime(string i_componentName, double i_fullStopTime)
        {
            SimNCApiBasics.EResult result =  SetControllerComponentMapAxisFullStopTime(i_componentName, i_fullStopTime);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the soft-limits of the given axis component.
        /// </summary>
        public void XSetControllerComponentMapAxisSoftLimits(string i_componentName, double i_lowerLimit, double i_upperLimit)
        {
            // The limits are forwarded unchecked. Any requirement that the lower limit be below
            // the upper limit is enforced by the inner call.
            SimNCApiBasics.EResult result =  SetControllerComponentMapAxisSoftLimits(i_componentName, i_lowerLimit, i_upperLimit);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the fixture times of the given fixture component.
        /// </summary>
        public void XSetControllerComponentMapFixtureTimes(string i_componentName, double i_closeTime, double i_openTime)
        {
            // The close time comes before the open time, in the same order
            // XGetControllerComponentMapFixtureTimes returns them.
            SimNCApiBasics.EResult result =  SetControllerComponentMapFixtureTimes(i_componentName, i_closeTime, i_openTime);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets if additional time (see EControllerDescriptionSetupBase_SetControllerComponentMapFixtureUseAdditionalTimeFromJaws) should be used in addition to the given fixed times.
        /// </summary>
        public void XSetControllerComponentMapFixtureUseAdditionalTimeFromJaws(string i_componentName, [MarshalAs(UnmanagedType.U1)] bool i_useAdditionalTime)
        {
            SimNCApiBasics.EResult result =  SetControllerComponentMapFixtureUseAdditionalTimeFromJaws(i_componentName, i_useAdditionalTime);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the location of infinitely many child components without the necessity to list them in a location entry block,
        /// e.g. by calling EControllerDescriptionSetupBase_AddControllerComponentMapChildComponentLocationEntry.
        /// </summary>
        public void XSetControllerComponentMapGenericChildComponentLocations(string i_componentName, int i_firstIndex, int i_increment, string i_prefix)
        {
            // These settings replace the need for explicit entries.
            // XControllerComponentMapChildComponentLocationsGivenAsList reports which of the two
            // modes applies.
            SimNCApiBasics.EResult result =  SetControllerComponentMapGenericChildComponentLocations(i_componentName, i_firstIndex, i_increment, i_prefix);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the spindle speed limits in revolutions per minute and in revolutions per minute that are used for constant cutting speed.
        /// </summary>
        public void XSetControllerComponentMapSpindleSpeedLimits(string i_componentName, int i_speedLimit, int i_speedLimitConstantCuttingSpeed)
        {
            // The argument order is the general limit first, then the limit for constant cutting
            // speed.
            SimNCApiBasics.EResult result =  SetControllerComponentMapSpindleSpeedLimits(i_componentName, i_speedLimit, i_speedLimitConstantCuttingSpeed);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the initial standard kinematics definition name of the given channel.
        /// </summary>
        public void XSetInitialStandardKinematics(uint i_channelIndex, string i_kinematicsDefinitionName)
        {
            SimNCApiBasics.EResult result =  SetInitialStandardKinematics(i_channelIndex, i_kinematicsDefinitionName);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the initial wire-EDM kinematics definition names of the given channel plus associated plane origin given as a point, x-axis given as a vector and y-axis given as a vector of each machine node of the controller description.
        /// </summary>
        public void XSetInitialWireEdmKinematics(uint i_channelIndex, string i_kinematicsDefinition0, string i_kinematicsDefinition1, SimNCApiBasics.SPoint3 i_planeOrigin0, SimNCApiBasics.SVector3 i_planeXAxis0, SimNCApiBasics.SVector3 i_planeYAxis0, SimNCApiBasics.SPoint3 i_planeOrigin1, SimNCApiBasics.SVector3 i_planeXAxis1, SimNCApiBasics.SVector3 i_planeYAxis1)
        {
            // The suffix 0 and suffix 1 arguments describe two separate sets. Swapping them swaps
            // which definition gets which plane.
            SimNCApiBasics.EResult result =  SetInitialWireEdmKinematics(i_channelIndex, i_kinematicsDefinition0, i_kinematicsDefinition1, i_planeOrigin0, i_planeXAxis0, i_planeYAxis0, i_planeOrigin1, i_planeXAxis1, i_planeYAxis1);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Deprecated. Use EMachineSimulationBase_SetMachineCoordinateSystem instead.
        /// </summary>
        [Obsolete]
        public void XSetMachineCoordinateSystem(string i_machineNodeName, SimNCApiBasics.STransformation3 i_transformation)
        {
            // This is marked Obsolete. New code should set the machine coordinate system
            // elsewhere, as the summary says.
            SimNCApiBasics.EResult result =  SetMachineCoordinateSystem(i_machineNodeName, i_transformation);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Sets the value for the specified component of the reference axis position with the given name.
        /// Whatever is given as axis value, is expected to be the "machine component neutral position" of that component, so the axis value is ready to be applied on the machine component.
        /// E.g.: if only e.g. one axis/component value may contain the value 100mm in total.
        /// </summary>
        public void XSetReferenceAxisPositionEntry(string i_referenceAxisPositionName, string i_axisComponentName, double i_axisValue)
        {
            // The value is stored as the neutral position, ready to be applied directly to the
            // component without conversion.
            SimNCApiBasics.EResult result =  SetReferenceAxisPositionEntry(i_referenceAxisPositionName, i_axisComponentName, i_axisValue);

            if(result != SimNCApiBasics.EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }
    }
}
