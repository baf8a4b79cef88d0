namespace BrateTor
{
  namespace SimNCControllerApi
  {
    public partial class MachineComponent : SimNCApiBasics.BaseClass
    {
      /// <summary>
      /// A GCHandle keeps its target reachable until Free is called, so whoever allocates into this
      /// field must also free it or the target is never collected.
      /// </summary>
      public System.Runtime.InteropServices.GCHandle gchCollectKinematicsData;

      /// <summary>
      /// Protected so that instances come from the controller through the out parameters of the
      /// query methods, not from outside code.
      /// </summary>
      protected MachineComponent()
      {
      }

      /// <summary>
      /// Identifies the handle kind for the base class; it must stay MACHINE_COMPONENT for this
      /// type.
      /// </summary>
      public override BrateTor.SimNCApiBasics.EHandleType HandleType
      {
        get
        {
          return SimNCApiBasics.EHandleType.MACHINE_COMPONENT;
        }
      }

      /// <summary>
      /// Any result other than SUCCESS is turned into a SimNCException, so callers get no partial
      /// success code back.
      /// </summary>
      public void XCollectKinematicsData
      (
        StatisticsCB i_statisticsCallback
        ,
        object i_user
      )
      {
        // The callback and the user object are passed through together; the user object is handed
        // back unchanged by the callee.
        SimNCApiBasics.EResult result =
          CollectKinematicsData(i_statisticsCallback, i_user);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// <summary>
      /// Throwing form of Decouple; use Decouple directly when the caller wants to inspect the
      /// result code instead.
      /// </summary>
      public void XDecouple ()
      {
        SimNCApiBasics.EResult result = Decouple();
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// <summary>
      /// Returns the raw native result code and never throws for a failed code.
      /// </summary>
      public SimNCApiBasics.EResult Decouple()
      {
        SimNCApiBasics.EResult result = SimNCApiBasics.EResult.SUCCESS;
        try
        {
          // The native int is cast straight to EResult, so codes that are not named in the enum
          // still pass through as numbers.
          result =
            (SimNCApiBasics.EResult)
              Module1.bsController_MachineComponentDecouple(Handle);
          // Either branch returns the same value, so a code carrying the ERROR_TBB_NOT_UP_TO_DATE
          // bit also reaches the caller as it is.
          if ((result &
              SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
          {
            return result;
          }
        }
        finally
        {
        }
        return result;
      }

      // Retrieve access right.  The access rights define if the channel
      // 'i_channelIndex' can control the machine component.
      // @param i_channelIndex Index of the channel.  Starting from 0.
      // @return access rights.
      public EAccessRight XGetAccessRight(uint i_channelIndex)
      {
        SimNCApiBasics.EResult result;
        // NONE is only a starting value; when the call fails the method throws, so NONE is never
        // returned for a failed query.
        EAccessRight accessRight = EAccessRight.NONE;
        result = GetAccessRight(i_channelIndex, out accessRight);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return accessRight;
      }

      // Get the limits of the axis movement
      public void XGetAxisLimits
      (
        out double o_lowerLimit
        ,
        out double o_upperLimit
        ,
        out bool o_hasLimits
      )
      {
        // The out values are whatever the callee wrote; when the result is not SUCCESS the
        // exception is thrown after they are assigned.
        SimNCApiBasics.EResult result =
          GetAxisLimits(out o_lowerLimit, out o_upperLimit, out o_hasLimits);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Get the current axis value of the component.
      /// If the machine component is e.g. a linear axis, it returns the
      /// current position.
      public double AxisValue
      {
        // Each read goes to the native side and can throw, so cache the value when it is read in a
        // loop.
        get
        {
          return XGetAxisValue();
        }
      }

      /// @brief  Get the current axis value of the component.
      /// If the machine component is e.g. a linear axis, it returns the
      /// current position.
      public double XGetAxisValue()
      {
        SimNCApiBasics.EResult result;
        // Returned only after SUCCESS; on failure the exception replaces it.
        double o_axisValue;
        result = GetAxisValue(out o_axisValue);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_axisValue;
      }

      /// @brief  Gets the current movement without the local offset of
      /// the machine component.
      /// @param i_channelIndex Index of channel to retrieve the axis value
      public double XGetAxisValueWithoutLocalOffset
      (
        uint i_channelIndex
      )
      {
        SimNCApiBasics.EResult result;
        double o_axisValue;
        // The channel index is passed through unchecked; an index out of range is reported by the
        // callee's result code.
        result = GetAxisValueWithoutLocalOffset(i_channelIndex, out o_axisValue);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_axisValue;
      }

      /// @brief  Get name of the machine component
      /// @return  Handle to the string which contains the name. The
      /// returned reference will be valid till the next method call of
      /// this SimNC instance.
      public string ComponentName
      {
        // Calls the native side on every read and throws on failure, unlike a plain field access.
        get
        {
          return XGetComponentName();
        }
      }

      // @brief  Get name of the machine component
      // @return  Handle to the string which contains the name. The
      // returned reference will be valid till the next method call of
      // this SimNC instance.
      public string XGetComponentName()
      {
        SimNCApiBasics.EResult result;
        // Stays null only if the callee reports SUCCESS without setting a name.
        string ppcName_ = null;
        result = GetComponentName(out ppcName_);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return ppcName_;
      }

      /// @brief  Get component type of the machine component
      public EMachineComponentType ComponentType
      {
        get
        {
          return XGetComponentType();
        }
      }

      /// @brief  Get component type of the machine component
      public EMachineComponentType XGetComponentType()
      {
        SimNCApiBasics.EResult result;
        // ADAPTER is only a starting value and is not a fallback; a failed query throws instead of
        // returning it.
        EMachineComponentType componentType = EMachineComponentType.ADAPTER;
        result = GetComponentType(out componentType);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return componentType;
      }

      /// @brief  Gets the first free index which can be used to
      /// store machine components.
      public int FirstFreeLocationEntryIndex
      {
        // Each read is a native query that can throw.
        get
        {
          return XGetFirstFreeLocationEntryIndex();
        }
      }

      /// @brief  Gets the first free index which can be used to
      /// store machine components.
      public int XGetFirstFreeLocationEntryIndex()
      {
        SimNCApiBasics.EResult result;
        // Can be used as the slot for the next stored component.
        int OutFirstFreeIndex;
        result = GetFirstFreeLocationEntryIndex(out OutFirstFreeIndex);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return OutFirstFreeIndex;
      }

      /// @brief  Gets the first index of handling mounted components.
      public int FirstLocationEntryIndex
      {
        // Each read is a native query that can throw.
        get
        {
          return XGetFirstLocationEntryIndex();
        }
      }

      /// @brief  Gets the first index of handling mounted components.
      public int XGetFirstLocationEntryIndex()
      {
        SimNCApiBasics.EResult result;
        // The start of the walk over mounted components; continue it with
        // XGetNextLocationEntryIndex.
        int OutFirstIndex;
        result = GetFirstLocationEntryIndex(out OutFirstIndex);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return OutFirstIndex;
      }

      /// @brief  Gets the machine component stored at the idex
      /// 'i_index'.
      public MachineComponent XGetLocatedComponent(int i_index)
      {
        SimNCApiBasics.EResult result;
        // May stay null if the slot holds no component and the callee still reports SUCCESS.
        MachineComponent component = null;
        result = GetLocatedComponent(i_index, out component);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return component;
      }

      /// @brief  Gets the machine component which stores this
      /// machine component.
      public void XGetLocation
      (
        out MachineComponent o_storingComponent
        ,
        out int o_index
      )
      {
        // Both out values are set by the callee; on failure the method throws after the call
        // returns.
        SimNCApiBasics.EResult result =
          GetLocation(out o_storingComponent, out o_index);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Gets the machine node where sits the machine
      /// component. Returns #S_FAIL if the machine component
      /// ist not mounted i.e. the tool holder is empty.
      public SimNCMachineApi.MachineNodeBase MachineNode
      {
        // The property throws when the component is not mounted, so test before reading it in code
        // that may see an empty holder.
        get
        {
          return XGetMachineNode();
        }
      }

      /// @brief  Gets the machine node where sits the machine
      /// component. Returns #S_FAIL if the machine component
      /// ist not mounted i.e. the tool holder is empty.
      public SimNCMachineApi.MachineNodeBase XGetMachineNode()
      {
        SimNCApiBasics.EResult result;
        // Returned only after SUCCESS; an unmounted component makes the call fail and throw.
        SimNCMachineApi.MachineNodeBase ppMachineNode_ = null;
        result = GetMachineNode(out ppMachineNode_);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return ppMachineNode_;
      }

      /// @brief  Gets information about the kinematic coupling where
      /// this machine component is the slave part.
      /// @param o_master Is set to the master component.  It is NULL
      /// if there is no master component.  The pointer belongs by
      /// contract to the called library.
      /// @param o_couplingValue Is set to the coupling value of the
      /// coupling.
      public void XGetMasterComponent
      (
        out MachineComponent o_master
        ,
        out double o_couplingValue
        ,
        out bool o_isAdditive
      )
      {
        // o_master can be null when there is no coupling, which is still a successful call.
        SimNCApiBasics.EResult result =
          GetMasterComponent(out o_master, out o_couplingValue, out o_isAdditive);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Gets the next index which can be used to store another
      /// machine component.
      public int XGetNextLocationEntryIndex(int i_currentIndex)
      {
        // Takes the index returned by the previous step of the walk, starting from
        // XGetFirstLocationEntryIndex.
        SimNCApiBasics.EResult result;
        int OutNextIndex;
        result =
          GetNextLocationEntryIndex(i_currentIndex, out OutNextIndex);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return OutNextIndex;
      }

      /// @brief  Gets the maximum number of other mounted machine
      /// components which can be grabbed like a tool holder.
      public uint NumberOfLocationEntries
      {
        // This is the capacity, not the count of components mounted right now.
        get
        {
          return XGetNumberOfLocationEntries();
        }
      }

      /// @brief  Gets the maximum number of other mounted machine
      /// components which can be grabbed like a tool holder.
      public uint XGetNumberOfLocationEntries()
      {
        SimNCApiBasics.EResult result;
        // Maximum number of entries, which also bounds the indexes used in the location walk.
        uint o_maxEntries;
        result = GetNumberOfLocationEntries(out o_maxEntries);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_maxEntries;
      }

      /// @brief  Gets number of reference point for tool carrier
      /// on specified station
      public uint XGetNumberOfToolCarrierReferencePositions
      (
        int i_stationIndex
      )
      {
        SimNCApiBasics.EResult result;
        // Use the result as the exclusive upper bound for i_referencePositionIndex in
        // XGetToolCarrierReferencePosition.
        uint o_numReferencePositions;
        result =
          GetNumberOfToolCarrierReferencePositions(i_stationIndex, out o_numReferencePositions);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_numReferencePositions;
      }

      /// @brief  Gets the slave components connected to this component.
      public MachineComponent[] SlaveComponents
      {
        get
        {
          // Each read builds a new array from a native query and can throw.
          return XGetSlaveComponents();
        }
      }

      /// @brief  Gets the slave components connected to this component.
      public MachineComponent[] XGetSlaveComponents()
      {
        SimNCApiBasics.EResult result;
        // May be an empty array or null if the callee reports success with no slaves.
        MachineComponent[] o_componentHandles = null;
        result = GetSlaveComponents(out o_componentHandles);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_componentHandles;
      }

      /// @brief  Get the spindle angle of the machine component.
      public double SpindleAngle
      {
        // Each read is a native query that can throw.
        get
        {
          return XGetSpindleAngle();
        }
      }

      /// @brief  Get the spindle angle of the machine component.
      public double XGetSpindleAngle()
      {
        SimNCApiBasics.EResult result;
        double spindleAngle;
        result = GetSpindleAngle(out spindleAngle);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return spindleAngle;
      }

      /// @brief  Get spindle speed limits.
      /// @param[out]  o_speedLimit  Maximum spindle rotations by using the minimum step size of the control.
                              // Typically 1000 rot / min or 1 / sec.
      /// @param[out]  o_speedLimitConstantCuttingSpeed   Maximum spindle rotations by using the minimum step size of the control
                              // on the GPS which controls the machine.
                              // The higher speed is used for the constant cutting speed feed mode.
      public void XGetSpindleSpeedLimits
      (
        out int o_speedLimit
        ,
        out int o_speedLimitConstantCuttingSpeed
      )
      {
        // Both limits are integer step counts, not rpm values in floating point.
        SimNCApiBasics.EResult result =
          GetSpindleSpeedLimits(out o_speedLimit, out o_speedLimitConstantCuttingSpeed);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Get spindle speed.
      public void XGetSpindleState
      (
        out double o_currentSpindleRpm
        ,
        out double o_programmedSpindleRpm
      )
      {
        // Reports the current rpm and the programmed rpm; the two can differ while the spindle is
        // speeding up or slowing down.
        SimNCApiBasics.EResult result =
          GetSpindleState(out o_currentSpindleRpm, out o_programmedSpindleRpm);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Gets name of reference point for tool carrier
      /// on specified station
      /// @return String with name. The
      /// returned reference will be valid till the next method call of
      /// this SimNC instance.
      public string XGetToolCarrierReferencePosition
      (
        int i_stationIndex
        ,
        uint i_referencePositionIndex
      )
      {
        SimNCApiBasics.EResult result;
        // The name is only valid until the next call on this instance, so copy it if it must be
        // kept.
        string OutReferencePositionName = null;
        result =
          GetToolCarrierReferencePosition
          (
            i_stationIndex
            , i_referencePositionIndex
            , out OutReferencePositionName
          );
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return OutReferencePositionName;
      }

      /// @brief  Gets the tool carrier station.  This method
      ///        only works in conjuction with the SimPP version.
      /// @return Machine node of the specified tool carrier station.
      public SimNCMachineApi.MachineNodeBase XGetToolCarrierStation
      (
        int i_stationIndex
      )
      {
        SimNCApiBasics.EResult result;
        // Returned only after SUCCESS; a station index out of range surfaces as an exception.
        SimNCMachineApi.MachineNodeBase o_toolCarrierMachineNodeBaseHandle = null;
        result =
          GetToolCarrierStation(i_stationIndex, out o_toolCarrierMachineNodeBaseHandle);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_toolCarrierMachineNodeBaseHandle;
      }

      /// <summary>
      /// The new name is passed through as given; an empty name or null is judged by the callee.
      /// </summary>
      public void XRenameComponent(string i_newComponentName)
      {
        SimNCApiBasics.EResult result = RenameComponent(i_newComponentName);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Resets all resettable offset which are accumulated over the time and which
      ///        do not have a corresponding axis within Gcode.
      ///        If a channel as control authority, this methods calls immediately the
      ///        method CBtbRegisterInstance::ResetLocalOffsets() with
      ///        bForceResetLocalOffsets = true in order to suppress the stop marker.
      public void XResetHiddenAxisOffset ()
      {
        // The result decides whether to throw; the raw code is never returned from this method.
        SimNCApiBasics.EResult result = ResetHiddenAxisOffset();
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Resets all resettable offset which are accumulated over the time and which
      ///        do not have a corresponding axis within Gcode.
      ///        If a channel as control authority, this methods calls immediately the
      ///        method CBtbRegisterInstance::ResetLocalOffsets() with
      ///        bForceResetLocalOffsets = true in order to suppress the stop marker.
      public SimNCApiBasics.EResult ResetHiddenAxisOffset ()
      {
        // Returns the raw native result code and never throws for a failed code.
        SimNCApiBasics.EResult result = SimNCApiBasics.EResult.SUCCESS;
        try
        {
          // Acts on the handle directly; whether the reset takes place now depends on whether a
          // channel has control authority.
          result =
            (SimNCApiBasics.EResult)
              Module1.bsController_MachineComponentResetHiddenAxisOffset(Handle);
          // Either branch returns the same value, so a code carrying the ERROR_TBB_NOT_UP_TO_DATE
          // bit is returned unchanged.
          if ((result &
              SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
          {
            return result;
          }
        }
        finally
        {
        }
        return result;
      }
    }

    public partial class NodeTrace : SimNCApiBasics.BaseClass
    {
      /// <summary>
      /// Protected so that instances are made only through Create or XCreate.
      /// </summary>
      protected NodeTrace()
      {
      }

      public override BrateTor.SimNCApiBasics.EHandleType HandleType
      {
        get
        {
          return SimNCApiBasics.EHandleType.NODE_TRACE;
        }
      }

      /// @brief  Clear the whole trace
      public void XClearTrace ()
      {
        // Throws on any result other than SUCCESS.
        SimNCApiBasics.EResult result = ClearTrace();
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Clear the whole trace
      public SimNCApiBasics.EResult ClearTrace ()
      {
        // Returns the raw native result code and never throws for a failed code.
        SimNCApiBasics.EResult result = SimNCApiBasics.EResult.SUCCESS;
        try
        {
          result =
            (SimNCApiBasics.EResult)
              Module1.bsController_NodeTraceClearTrace(Handle);
          // Either branch returns the same value, including codes with the
          // ERROR_TBB_NOT_UP_TO_DATE bit set.
          if ((result &
              SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
          {
            return result;
          }
        }
        finally
        {
        }
        return result;
      }

      /// <summary>
      /// The trace runs from i_start to i_end on the given controller; when creation fails it
      /// throws instead of returning null.
      /// </summary>
      public static NodeTrace XCreate
      (
        Controller i_controller
        ,
        SimNCMachineApi.MachineNodeBase i_start
        ,
        SimNCMachineApi.MachineNodeBase i_end
      )
      {
        SimNCApiBasics.EResult result;
        // Returned only after Create reports SUCCESS.
        NodeTrace o_instance = null;
        result = Create(i_controller, i_start, i_end, out o_instance);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_instance;
      }

      /// @brief  Get DataCollectionActive.
      public bool DataCollectionActive
      {
        // U1 marshals the bool as a single byte across the interop boundary.
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
          return XGetDataCollectionActive();
        }
        // The setter calls the native side and throws on failure, so an assignment can raise an
        // exception.
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
          XSetDataCollectionActive(value);
        }
      }

      /// @brief  Get DataCollectionActive.
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      public bool XGetDataCollectionActive ()
      {
        SimNCApiBasics.EResult result;
        // Returned only after SUCCESS.
        bool o_active;
        result = GetDataCollectionActive(out o_active);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_active;
      }

      /// @brief  Get EnableLinearMovementOptimization.
      public bool EnableLinearMovementOptimization
      {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
          return XGetEnableLinearMovementOptimization();
        }
        // An assignment can throw, because the setter goes through
        // XSetEnableLinearMovementOptimization.
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
          XSetEnableLinearMovementOptimization(value);
        }
      }

      /// @brief  Get EnableLinearMovementOptimization.
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      public bool XGetEnableLinearMovementOptimization()
      {
        SimNCApiBasics.EResult result;
        bool o_optimizationEnabled;
        result = GetEnableLinearMovementOptimization(out o_optimizationEnabled);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_optimizationEnabled;
      }

      /// @brief  Get maximum time step.
      public double MaxTimeStep
      {
        get
        {
          return XGetMaxTimeStep();
        }
        // An assignment passes the value to the native side unchecked and throws if the native
        // side rejects it.
        set
        {
          XSetMaxTimeStep(value);
        }
      }

      /// @brief  Get maximum time step.
      public double XGetMaxTimeStep()
      {
        SimNCApiBasics.EResult result;
        double o_maxTimeStep;
        result = GetMaxTimeStep(out o_maxTimeStep);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_maxTimeStep;
      }

      /// @brief  Get SpatialResolution.
      public double SpatialResolution
      {
        get
        {
          return XGetSpatialResolution();
        }
        // An assignment passes the value to the native side unchecked and throws if the native
        // side rejects it.
        set
        {
          XSetSpatialResolution(value);
        }
      }

      /// @brief  Get SpatialResolution.
      public double XGetSpatialResolution()
      {
        SimNCApiBasics.EResult result;
        double o_spatialResolution;
        result = GetSpatialResolution(out o_spatialResolution);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_spatialResolution;
      }

      /// @brief  Retrieve the new trace.
      /// Any subsequent call will return S_FAIL until new
      /// trace is available.  You can retrieve new data
      /// regaldless if the clock is running or not.
      public SNodeTraceSegment[] XRetrieveNewTrace()
      {
        SimNCApiBasics.EResult result;
        SNodeTraceSegment[] o_traces = null;
        // When no new trace is ready the call fails, so this method throws instead of returning an
        // empty array; callers polling for data must catch it.
        result = RetrieveNewTrace(out o_traces);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_traces;
      }

      /// @brief  Set DataCollectionActive.
      public void XSetDataCollectionActive
      (
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_active
      )
      {
        // Throws on any result other than SUCCESS.
        SimNCApiBasics.EResult result = SetDataCollectionActive(i_active);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Set DataCollectionActive.
      public SimNCApiBasics.EResult SetDataCollectionActive
      (
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_active
      )
      {
        SimNCApiBasics.EResult result = SimNCApiBasics.EResult.SUCCESS;
        int _active;
        try
        {
          // The bool is encoded as an int for the native call: true is sent as -1 (all bits set)
          // and false as ~(-1) = 0.
          int _ = -1;
          if (!i_active)
          {
            _ = ~_;
          }
          _active = _;
          // The native side gets the int form, not the U1 bool that the managed signature
          // receives.
          result =
            (SimNCApiBasics.EResult)
              Module1.bsController_NodeTraceSetDataCollectionActive
              (
                Handle, _active
              );
          // Either branch returns the same value.
          if ((result &
              SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
          {
            return result;
          }
        }
        finally
        {
        }
        return result;
      }

      /// @brief  Enable/disable linear movement optimization.
      /// Linear movement optimization merges consecutive linear
      /// movements to a single one.  By default it is enabled.
      public void XSetEnableLinearMovementOptimization
      (
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_enable
      )
      {
        // Throws on any result other than SUCCESS.
        SimNCApiBasics.EResult result = SetEnableLinearMovementOptimization(i_enable);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Enable/disable linear movement optimization.
      /// Linear movement optimization merges consecutive linear
      /// movements to a single one.  By default it is enabled.
      public SimNCApiBasics.EResult SetEnableLinearMovementOptimization
      (
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i_enable
      )
      {
        SimNCApiBasics.EResult result = SimNCApiBasics.EResult.SUCCESS;
        int _enable;
        try
        {
          // Same encoding as SetDataCollectionActive: true is sent as -1 and false as ~(-1) = 0.
          int _ = -1;
          if (!i_enable)
          {
            _ = ~_;
          }
          _enable = _;
          result =
            (SimNCApiBasics.EResult)
              Module1.bsController_NodeTraceSetEnableLinearMovementOptimization
              (
                Handle, _enable
              );
          // Either branch returns the same value.
          if ((result &
              SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
          {
            return result;
          }
        }
        finally
        {
        }
        return result;
      }

      /// @brief  Set the offset which must be added to the end node.
      public SimNCApiBasics.SVector3 EndNodeOffset
      {
        // Write-only; there is no getter that reads the offset back.
        set
        {
          XSetEndNodeOffset(value);
        }
      }

      /// @brief  Set the offset which must be added to the end node.
      public void XSetEndNodeOffset(SimNCApiBasics.SVector3 i_offset)
      {
        // Throws on any result other than SUCCESS.
        SimNCApiBasics.EResult result = SetEndNodeOffset(i_offset);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Set maximum time step.
      public void XSetMaxTimeStep(double i_maxTimeStep)
      {
        SimNCApiBasics.EResult result = SetMaxTimeStep(i_maxTimeStep);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Set maximum time step.
      public SimNCApiBasics.EResult SetMaxTimeStep(double i_maxTimeStep)
      {
        SimNCApiBasics.EResult result = SimNCApiBasics.EResult.SUCCESS;
        try
        {
          // The value is not range-checked here; zero or a negative value goes to the native side
          // as given.
          result =
            (SimNCApiBasics.EResult)
              Module1.bsController_NodeTraceSetMaxTimeStep
              (
                Handle, i_maxTimeStep
              );
          // Either branch returns the same value.
          if ((result &
              SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
          {
            return result;
          }
        }
        finally
        {
        }
        return result;
      }

      /// @brief  Set SpatialResolution.
      public void XSetSpatialResolution(double i_spatialResolution)
      {
        SimNCApiBasics.EResult result = SetSpatialResolution(i_spatialResolution);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }

      /// @brief  Set SpatialResolution.
      public SimNCApiBasics.EResult SetSpatialResolution(double i_spatialResolution)
      {
        SimNCApiBasics.EResult result = SimNCApiBasics.EResult.SUCCESS;
        try
        {
          // The value is not range-checked here; zero or a negative value goes to the native side
          // as given.
          result =
            (SimNCApiBasics.EResult)
              Module1.bsController_NodeTraceSetSpatialResolution
              (
                Handle, i_spatialResolution
              );
          // Either branch returns the same value.
          if ((result &
              SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
          {
            return result;
          }
        }
        finally
        {
        }
        return result;
      }

      /// @brief  Set the transformations which are applied to the evaluated points before they are returned.
      public void XSetTransformations
      (
        SimNCApiBasics.STransformation3 i_beforeStart
        ,
        SimNCApiBasics.STransformation3 i_afterEnd
      )
      {
        // Both transforms are passed in one call: the first applies before the start node, the
        // second after the end node.
        SimNCApiBasics.EResult result = SetTransformations
          (
            i_beforeStart
            , i_afterEnd
          );
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
      }
    }

    public partial class SimulationResult : SimNCApiBasics.BaseClass
    {
      /// <summary>
      /// Protected so that instances are made only through XCreate or Create.
      /// </summary>
      protected SimulationResult()
      {
      }

      public override BrateTor.SimNCApiBasics.EHandleType HandleType
      {
        get
        {
          return SimNCApiBasics.EHandleType.SIMULATION_RESULT;
        }
      }

      /// <summary>
      /// Throws on failure, so a returned instance is never the product of a failed Create.
      /// </summary>
      public static SimulationResult XCreate(Controller i_controller)
      {
        SimNCApiBasics.EResult result;
        SimulationResult o_instance = null;
        result = Create(i_controller, out o_instance);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_instance;
      }

      /// @brief The method determine the command event, which is currently performed
      /// by the specified channel.  The event must represent a command and the
      /// information is filled into the parameter o_result.
      /// @param i_eventIndex Event index to query.  Must be in range 0 to
      /// CSimulationResult::GetNumberOfEvents()-1
      /// @param i_channelIndex Channel index to query.  Must be in range
      /// 0 to CSimulation::GetNumberOfChannels()-1
      public SCommandPointer XGetActiveCommandOfChannel
      (
        uint i_eventIndex
        ,
        uint i_channelIndex
      )
      {
        SimNCApiBasics.EResult result;
        SCommandPointer o_result;
        // The value set here is overwritten by the out parameter; it does not survive to the
        // return.
        o_result = new SCommandPointer();
        result = GetActiveCommandOfChannel(i_eventIndex, i_channelIndex, out o_result);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_result;
      }

      /// @brief The method determine the command events, which are currently performed
      /// at the event 'i_eventIndex'.
      public SCommandPointer[] XGetActiveCommands
      (
        uint i_eventIndex
      )
      {
        SimNCApiBasics.EResult result;
        // Returned only after SUCCESS; the event index must lie below NumberOfEvents.
        SCommandPointer[] o_result = null;
        result = GetActiveCommands(i_eventIndex, out o_result);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_result;
      }

      /// @brief  Gets the events of the simulation result.  The
      /// array is only valid until the next call to a method of
      /// CSimulationResult.
      public SSimulationResultElement[] Events
      {
        get
        {
          // A fresh native query on each read; keep the returned array only until the next call on
          // this result.
          return XGetEvents();
        }
      }

      /// @brief  Gets the events of the simulation result.  The
      /// array is only valid until the next call to a method of
      /// CSimulationResult.
      public SSimulationResultElement[] XGetEvents ()
      {
        SimNCApiBasics.EResult result;
        // Returned only after SUCCESS.
        SSimulationResultElement[] events = null;
        result = GetEvents(out events);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return events;
      }

      /// @brief  Gets the number of events of the simulation result.
      public uint NumberOfEvents
      {
        // Gives the exclusive upper bound for the event indexes used by the other methods.
        get
        {
          return XGetNumberOfEvents();
        }
      }

      /// @brief  Gets the number of events of the simulation result.
      public uint XGetNumberOfEvents ()
      {
        SimNCApiBasics.EResult result;
        uint o_numberOfEvents;
        result = GetNumberOfEvents(out o_numberOfEvents);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return o_numberOfEvents;
      }

      /// @brief  Gets the reason to stop of the simulation result.
      public SSimulationResultElement ReasonToStop
      {
        get
        {
          return XGetReasonToStop();
        }
      }

      /// @brief  Gets the reason to stop of the simulation result.
      public SSimulationResultElement XGetReasonToStop()
      {
        SimNCApiBasics.EResult result;
        SSimulationResultElement element;
        // The value set here is overwritten by the out parameter of GetReasonToStop.
        element = new SSimulationResultElement();
        result = GetReasonToStop(out element);
        if (result != SimNCApiBasics.EResult.SUCCESS)
        {
          throw new SimNCException(new BSInfo(result));
        }
        return element;
      }
    }
    /// <summary>
    /// Holds a statistics callback together with its user object, so that both travel as one unit.
    /// </summary>
    internal class StatisticsCallbackInfo
    {
      public StatisticsCB statisticsCB;
      public object user;

      public StatisticsCallbackInfo()
      {
      }
    }
  }
}
