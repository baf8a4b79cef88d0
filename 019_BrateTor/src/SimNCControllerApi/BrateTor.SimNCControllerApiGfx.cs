using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;
using BrateTor.SimNCApiBasics;

using System.Runtime.InteropServices;
using System.Windows;


namespace BrateTor.SimNCControllerApi
{
  public partial class Controller : BaseClassWithAnnotations
  {
    #region implement BrateTor.SimNCMachineApi.BaseClass

    /// <summary>
    /// Every wrapper reports this value so shared base code can tell a controller handle from
    /// handles of other kinds.
    /// </summary>
    override public EHandleType HandleType
    {
      get
      {
        return EHandleType.CONTROLLER;
      }
    }

    #endregion


    #region throw exceptions
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="ApplySetup"/>
    public void XApplySetup(ControllerSetup i_controllerSetup)
    {
      // A null setup makes ApplySetup throw NullReferenceException while reading its handle,
      // before this check runs.
      EResult eResult = ApplySetup (i_controllerSetup);
      // Only an exact SUCCESS passes. Any other code throws, including codes that combine
      // SUCCESS-like bits with flags such as ERROR_TBB_NOT_UP_TO_DATE.
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="ClearCollisionData"/>
    public void XClearCollisionData()
    {
      // The status-code variant is called first, so an exception here always carries the native
      // result code inside BSInfo.
      EResult eResult = ClearCollisionData ();
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="Clone"/>
    public Controller XClone(Machine i_machine)
    {
      // The clone is tied to the given machine, so the machine must be valid for as long as the
      // returned controller is used.
      EResult eResult = Clone( i_machine, out Controller xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      // The clone is only returned on SUCCESS. On failure the caller gets no controller reference,
      // only the exception.
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="Create"/>
    public static Controller XCreate(ControllerDescription i_controllerDescription, Machine i_machine)
    {
      // Static factory. It needs no existing controller and gets its handle from the description
      // and machine passed in.
      EResult eResult = Create( i_controllerDescription, i_machine, out Controller xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      // A controller is returned only when creation succeeded, so callers never see a half-built
      // instance.
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="CreateFromDump"/>
    public static Controller XCreateFromDump(Dump i_dump)
    {
      // Static, like XCreate. The dump supplies all state, so no machine argument is needed.
      EResult eResult = CreateFromDump( i_dump, out Controller xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="CreateFromDumpFile"/>
    public static Controller XCreateFromDumpFile(string i_fileName, 
                                                 [MarshalAs (UnmanagedType.U1)] bool i_force)
    {
      // i_force is marshalled as a one-byte bool, matching the MarshalAs attribute on the
      // parameter.
      EResult eResult = CreateFromDumpFile( i_fileName,  i_force, out Controller xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      // The controller is returned only on SUCCESS. A missing or unreadable file surfaces as
      // SimNCException, not as a null result.
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="DestroyController"/>
    public void XDestroyController()
    {
      // After a successful destroy, the native handle held by this object should not be used for
      // further calls.
      EResult eResult = DestroyController ();
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="DumpControllerAndMachine"/>
    public void XDumpControllerAndMachine(string i_fileName)
    {
      // On failure the file may still be written in part. The exception only reports the native
      // code.
      EResult eResult = DumpControllerAndMachine (i_fileName);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="ExportAsGdml"/>
    public void XExportAsGdml(string i_fileName)
    {
      // The file name goes through unchanged. Path checks happen on the native side, and their
      // result comes back as the code.
      EResult eResult = ExportAsGdml (i_fileName);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetAccelerationAccuracy"/>
    public void XGetAccelerationAccuracy(out double o_linearVelocityFeed, 
                                         out double o_rotationVelocityFeed, 
                                         out double o_linearVelocityRapid, 
                                         out double o_rotationVelocityRapid)
    {
      // All four out values are written before the check, so on failure they still hold whatever
      // the native call left.
      EResult eResult = GetAccelerationAccuracy( out o_linearVelocityFeed, 
                                                 out o_rotationVelocityFeed, 
                                                 out o_linearVelocityRapid, 
                                                 out o_rotationVelocityRapid );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetActiveCommands"/>
    public SCommandPointer[] ActiveCommands => XGetActiveCommands();

    /// <summary>
    /// The ActiveCommands property routes here, so reading that property can throw SimNCException.
    /// </summary>
    public SCommandPointer[] XGetActiveCommands()
    {
      EResult eResult = GetActiveCommands( out SCommandPointer[] xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetChannelObject"/>
    public Channel XGetChannelObject(uint i_channelIndex)
    {
      // The channel index is unsigned. A negative index cannot be passed, and an index past
      // NumberOfChannels shows up as a non-SUCCESS code.
      EResult eResult = GetChannelObject( i_channelIndex, out Channel xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <summary>Get current simulation time.</summary>
    /// <value>current simulation time</value>
    /// <seealso cref="GetCurrentSimulationTime"/>
    public double CurrentSimulationTime => XGetCurrentSimulationTime();

    /// <summary>
    /// The CurrentSimulationTime property calls this on every read, with no caching, so each read
    /// is one native call.
    /// </summary>
    public double XGetCurrentSimulationTime()
    {
      EResult eResult = GetCurrentSimulationTime( out double xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <summary>Get first component or null if no more components exist.</summary>
    /// <value>The first component or null if no more components exist.</value>
    /// <seealso cref="GetFirstComponent"/>
    public MachineComponent FirstComponent => XGetFirstComponent();

    /// <summary>
    /// Start of the component iteration. Pass the result to XGetNextComponent to walk on. The
    /// property doc says a null result means there are no components.
    /// </summary>
    public MachineComponent XGetFirstComponent()
    {
      EResult eResult = GetFirstComponent( out MachineComponent xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetFirstReferenceAxisPositionEntry"/>
    public void XGetFirstReferenceAxisPositionEntry(string i_referenceAxisPositionName, 
                                                    out string o_axisComponentName, 
                                                    out double o_axisValue)
    {
      // First step of iterating one named reference axis position. Feed o_axisComponentName back
      // into XGetNextReferenceAxisPositionEntry to continue.
      EResult eResult = GetFirstReferenceAxisPositionEntry( i_referenceAxisPositionName, 
                                                            out o_axisComponentName, 
                                                            out o_axisValue );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <summary>Get the first reference axis position name.</summary>
    /// <value>The first reference axis position name or null.</value>
    /// <seealso cref="GetFirstReferenceAxisPositionName"/>
    public string FirstReferenceAxisPositionName => XGetFirstReferenceAxisPositionName();

    /// <summary>
    /// Start of iteration over reference axis position names. Continue with
    /// XGetNextReferenceAxisPositionName. The property doc allows a null result.
    /// </summary>
    public string XGetFirstReferenceAxisPositionName()
    {
      EResult eResult = GetFirstReferenceAxisPositionName( out string xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetFirstReferenceCoordinateSystemPositionName"/>
    public void XGetFirstReferenceCoordinateSystemPositionName(out string o_coordinateSystemName, out string o_referencePositionName)
    {
      // The pair of names returned here is the key for
      // XGetNextReferenceCoordinateSystemPositionName. Both parts must be passed back to advance.
      EResult eResult = GetFirstReferenceCoordinateSystemPositionName( out o_coordinateSystemName, out o_referencePositionName );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetFirstToolData"/>
    public void XGetFirstToolData(out int o_index, out string o_toolName)
    {
      // Index and name together identify a tool entry. XGetNextToolData and XGetToolData both
      // expect this same pair.
      EResult eResult = GetFirstToolData( out o_index, out o_toolName );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetIgnoreAcceleration"/>
    public bool IgnoreAcceleration
    { [return:MarshalAs (UnmanagedType.U1)] get => XGetIgnoreAcceleration();
      // The setter routes through the throwing variant, so assigning this property can raise
      // SimNCException.
      [param:MarshalAs (UnmanagedType.U1)] set => XSetIgnoreAcceleration(value); }

    /// <summary>
    /// The return is marshalled as a one-byte bool, to match the property getter attribute.
    /// </summary>
    [return:MarshalAs (UnmanagedType.U1)]
    public bool XGetIgnoreAcceleration()
    {
      EResult eResult = GetIgnoreAcceleration( out bool xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetInterpolateAcceleration"/>
    public bool InterpolateAcceleration
    { [return:MarshalAs (UnmanagedType.U1)]  get => XGetInterpolateAcceleration();
      // As with IgnoreAcceleration, both accessors throw on a non-SUCCESS code instead of
      // returning it.
      [param:MarshalAs (UnmanagedType.U1)] set => XSetInterpolateAcceleration(value); }

    [return:MarshalAs (UnmanagedType.U1)]
    public bool XGetInterpolateAcceleration()
    {
      EResult eResult = GetInterpolateAcceleration( out bool xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetMachine"/>
    public Machine XGetMachine()
    {
      // The machine returned is the one this controller was created or cloned with.
      EResult eResult = GetMachine( out Machine xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }

    /// <summary>Set the maximum number of machine motions.</summary>
    /// <value>the maximum number of machine motions</value>
    /// <seealso cref="SetMaximumNumberOfMachineMotions"/>
    public uint MaximumNumberOfMachineMotions
    { get => XGetMaximumNumberOfMachineMotions();
      // Each get and set of the property is a separate native call, so a read after a write
      // reflects what the native side kept.
      set => XSetMaximumNumberOfMachineMotions(value); }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetMaximumNumberOfMachineMotions"/>
    public uint XGetMaximumNumberOfMachineMotions()
    {
      // The count is unsigned, so zero is the smallest value that can be reported.
      EResult eResult = GetMaximumNumberOfMachineMotions( out uint xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNextComponent"/>
    public MachineComponent XGetNextComponent(MachineComponent i_currentComponent)
    {
      // The current component is the cursor from the previous step. Iteration order is defined by
      // the native side, not by this wrapper.
      EResult eResult = GetNextComponent( i_currentComponent, out MachineComponent xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNextReferenceAxisPositionEntry"/>
    public void XGetNextReferenceAxisPositionEntry(string i_referenceAxisPositionName, 
                                                   string i_currentAxisComponentName, 
                                                   out string o_nextAxisComponentName, 
                                                   out double o_axisValue)
    {
      // The current axis component name acts as the cursor within the named reference axis
      // position.
      EResult eResult = GetNextReferenceAxisPositionEntry( i_referenceAxisPositionName, 
                                                           i_currentAxisComponentName, 
                                                           out o_nextAxisComponentName, 
                                                           out o_axisValue );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNextReferenceAxisPositionName"/>
    public string XGetNextReferenceAxisPositionName(string i_currentReferenceAxisPositionName)
    {
      // The previous name is the cursor. The name sequence starts at
      // XGetFirstReferenceAxisPositionName.
      EResult eResult = GetNextReferenceAxisPositionName (i_currentReferenceAxisPositionName, out string xResult);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNextReferenceCoordinateSystemPositionName"/>
    public void XGetNextReferenceCoordinateSystemPositionName(string i_coordinateSystemName, 
                                                              string i_referencePositionName, 
                                                              out string o_nextCoordinateSystemName, 
                                                              out string o_nextReferencePositionName)
    {
      // Both the system name and the position name of the previous step are needed to advance,
      // because positions are keyed by the pair.
      EResult eResult = GetNextReferenceCoordinateSystemPositionName(i_coordinateSystemName, 
                                                                     i_referencePositionName, 
                                                                     out o_nextCoordinateSystemName, 
                                                                     out o_nextReferencePositionName );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNextToolData"/>
    public void XGetNextToolData(int   i_currentIndex, 
                                 string i_currentToolName, 
                                 out int o_nextIndex, 
                                 out string o_nextToolName)
    {
      // The current index and name come from the previous call, starting with XGetFirstToolData.
      EResult eResult = GetNextToolData (i_currentIndex, i_currentToolName, out o_nextIndex, out o_nextToolName );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNumberOfChannels"/>
    public uint NumberOfChannels => XGetNumberOfChannels();

    public uint XGetNumberOfChannels()
    {
      // Valid channel indices for XGetChannelObject are 0 up to this count minus one, if the index
      // is zero-based.
      EResult eResult = GetNumberOfChannels( out uint xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNumberOfComponentMapEntries"/>
    public uint NumberOfComponentMapEntries => XGetNumberOfComponentMapEntries();

    public uint XGetNumberOfComponentMapEntries()
    {
      // Unsigned count read straight from the native side. An empty map reports zero rather than
      // failing.
      EResult eResult = GetNumberOfComponentMapEntries (out uint xResult);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNumberOfReferenceAxisPositions"/>
    public uint NumberOfReferenceAxisPositions => XGetNumberOfReferenceAxisPositions();

    public uint XGetNumberOfReferenceAxisPositions()
    {
      // Matches the number of names reachable by the First/Next reference axis position name
      // iteration.
      EResult eResult = GetNumberOfReferenceAxisPositions (out uint xResult);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNumberOfReferenceCoordinateSystemPositions"/>
    public uint NumberOfReferenceCoordinateSystemPositions => XGetNumberOfReferenceCoordinateSystemPositions();

    public uint XGetNumberOfReferenceCoordinateSystemPositions()
    {
      // Counts name pairs, not distinct coordinate systems.
      EResult eResult = GetNumberOfReferenceCoordinateSystemPositions( out uint xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetNumberOfToolDataEntries"/>
    public uint NumberOfToolDataEntries => XGetNumberOfToolDataEntries();

    public uint XGetNumberOfToolDataEntries()
    {
      // Matches the number of index/name pairs reachable by the First/Next tool data iteration.
      EResult eResult = GetNumberOfToolDataEntries( out uint xResult);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Get path accuracy.</summary>
    /// <value>path accuracy</value>
    /// <seealso cref="GetPathAccuracy"/>
    public double PathAccuracy
    { get => XGetPathAccuracy();
      // The setter goes through XSetPathAccuracy, so a value the native side rejects throws when
      // assigned.
      set => XSetPathAccuracy(value); }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetPathAccuracy"/>
    public double XGetPathAccuracy()
    {
      // The value read is whatever the native side currently holds, which can differ from the last
      // value assigned if the native side adjusted it.
      EResult eResult = GetPathAccuracy( out double xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }

    /// <summary>Set NC program input accuracy.</summary>
    /// <value>input accuracy</value>
    /// <seealso cref="SetProgramInputAccuracy"/>
    public double ProgramInputAccuracy
    { get => XGetProgramInputAccuracy();
      // Assignment throws on rejection, like PathAccuracy.
      set => XSetProgramInputAccuracy(value); }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetProgramInputAccuracy"/>
    public double XGetProgramInputAccuracy()
    {
      // One native call per read. There is no managed-side copy of the value.
      EResult eResult = GetProgramInputAccuracy( out double xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }

    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetReferenceCoordinateSystemPosition"/>
    public SPoint3 XGetReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName)
    {
      // The out argument on the next line replaces this value, so the result is whatever the
      // native call wrote.
      SPoint3 xResult = new SPoint3();
      // Positions are looked up by the pair of coordinate system name and reference position name.
      EResult eResult = GetReferenceCoordinateSystemPosition( i_coordinateSystemName, i_referencePositionName, out xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetStopAtEvent"/>
    [return:MarshalAs (UnmanagedType.U1)]
    public bool XGetStopAtEvent(ESimulationEvent i_simulationEvent)
    {
      // Reports the stop setting of one event. Settings for several events are written together
      // through XSetStopAtEvents.
      EResult eResult = GetStopAtEvent( i_simulationEvent, out bool xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetToolData"/>
    public SCorrectionData XGetToolData(int i_index, string i_toolName)
    {
      // Overwritten by the out argument. The returned struct is the native result.
      SCorrectionData xResult = new SCorrectionData();
      // The tool is addressed by the same index and name pair that the First/Next tool iteration
      // yields.
      EResult eResult = GetToolData( i_index, i_toolName, out xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="IgnoreCollisionPair"/>
    public void XIgnoreCollisionPair(MachineNodeBase         i_first,
                                     EToolPart               i_tool0Part,
                                     MachineNodeBase         i_second,
                                     EToolPart               i_tool1Part,
                                     ECollisionIgnoreLevel   i_collisionIgnoreLevel)
    {
      // Each node carries its own tool part, so the ignore rule applies to the given part of each
      // side, at the given ignore level.
      EResult eResult = IgnoreCollisionPair( i_first, i_tool0Part, i_second, i_tool1Part, i_collisionIgnoreLevel );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="PassComponent"/>
    public void XPassComponent( MachineComponent i_object,
                                MachineComponent i_target, 
                                int              i_targetIndex,
                                [MarshalAs (UnmanagedType.U1)] bool i_adaptTransformation)
    {
      // i_adaptTransformation is turned into -1 or 0 inside PassComponent before it reaches native
      // code.
      EResult eResult = PassComponent( i_object, i_target, i_targetIndex, i_adaptTransformation );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="PerformSimulation"/>
    public void XPerformSimulation(double               i_stopTime,
                                   double               i_stopWindowSize,
                                   double               i_realTimeLimit,
                                   EStopCondition       i_stopCondition,
                                   SimulationResult     i_simulationResult)
    {
      // Results go into the SimulationResult passed in, which the caller owns. The method itself
      // returns nothing.
      EResult eResult = PerformSimulation (i_stopTime, i_stopWindowSize, i_realTimeLimit, i_stopCondition, i_simulationResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RecheckAutomaticFixtures"/>
    public void XRecheckAutomaticFixtures(MachineNodeBase i_machineNodeBase)
    {
      // The node must be a live MachineNodeBase. A null reference throws while its handle is read.
      EResult eResult = RecheckAutomaticFixtures (i_machineNodeBase);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RecheckCollisionData"/>
    public void XRecheckCollisionData()
    {
      // Recheck is separate from XClearCollisionData. Clearing drops data, while this keeps the
      // existing data and evaluates it again.
      EResult eResult = RecheckCollisionData();
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="ReferenceAxisPositionGetNumberOfEntries"/>
    public uint XReferenceAxisPositionGetNumberOfEntries(string i_referenceAxisPositionName)
    {
      // Counts the entries of one named position, meaning the steps the First/Next axis entry
      // iteration takes for that name.
      EResult eResult = ReferenceAxisPositionGetNumberOfEntries( i_referenceAxisPositionName, out uint xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RemoveAllReferenceAxisPositions"/>
    public void XRemoveAllReferenceAxisPositions()
    {
      // Afterwards NumberOfReferenceAxisPositions should read zero.
      EResult eResult = RemoveAllReferenceAxisPositions ();
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RemoveAllReferenceCoordinateSystemPositions"/>
    public void XRemoveAllReferenceCoordinateSystemPositions()
    {
      // Removes every name pair at once. Use XRemoveAllReferencePositionsOfCoordinateSystem to
      // limit removal to one system.
      EResult eResult = RemoveAllReferenceCoordinateSystemPositions ();
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RemoveAllReferencePositionsOfCoordinateSystem"/>
    public void XRemoveAllReferencePositionsOfCoordinateSystem(string i_coordinateSystemName)
    {
      // Limited to one coordinate system. Positions of other systems stay.
      EResult eResult = RemoveAllReferencePositionsOfCoordinateSystem (i_coordinateSystemName);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RemoveComponent"/>
    public void XRemoveComponent(MachineComponent i_machineComponent)
    {
      // Where removed trees go can be set beforehand with TargetOfRemovedNodes.
      EResult eResult = RemoveComponent (i_machineComponent);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RemoveReferenceAxisPosition"/>
    public void XRemoveReferenceAxisPosition(string i_referenceAxisPositionName)
    {
      // Removes the whole named position together with all its axis entries.
      EResult eResult = RemoveReferenceAxisPosition (i_referenceAxisPositionName);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="RemoveReferenceCoordinateSystemPosition"/>
    public void XRemoveReferenceCoordinateSystemPosition(string i_coordinateSystemName, string i_referencePositionName)
    {
      // Both names are needed, because a reference position name on its own does not identify an
      // entry.
      EResult eResult = RemoveReferenceCoordinateSystemPosition (i_coordinateSystemName, i_referencePositionName);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="ResetController"/>
    public void XResetController(SControllerResetScope i_scope)
    {
      // The scope struct selects which parts are reset. It is passed by value.
      EResult eResult = ResetController (i_scope);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="ResetNCProgram"/>
    public void XResetNCProgram()
    {
      // Resets only the NC program state, unlike XResetController, which takes a scope.
      EResult eResult = ResetNCProgram ();
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SearchComponentByName"/>
    public MachineComponent XSearchComponentByName(string i_componentName)
    {
      // Lookup is by name. A missing name shows up either as a non-SUCCESS code or as the result
      // the native side returns.
      EResult eResult = SearchComponentByName( i_componentName, out MachineComponent xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SearchComponentByType"/>
    public MachineComponent[] XSearchComponentByType(EMachineComponentType i_componentType, 
                                                     BaseClass             i_scopeNode, 
                                                     ESearchScope      i_scopeType)
    {
      // The scope node and scope type together bound the search. A null scope node is passed on as
      // is to SearchComponentByType.
      EResult eResult = SearchComponentByType( i_componentType, i_scopeNode, i_scopeType, out MachineComponent[] xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SearchComponentByMachineNode"/>
    public MachineComponent[] XSearchComponentByMachineNode(MachineNodeBase i_machineNodeBase)
    {
      // Can return several components, because more than one component can reference the same
      // machine node.
      EResult eResult = SearchComponentByMachineNode( i_machineNodeBase, out MachineComponent[] xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SearchHoldingComponentByAdapterNode"/>
    public void XSearchHoldingComponentByAdapterNode(MachineNodeBase                    i_machineNodeBase,
                                                     out MachineComponent o_machineComponent,
                                                     out int              o_index)
    {
      // o_index is the slot in the holding component where the adapter node sits.
      EResult eResult = SearchHoldingComponentByAdapterNode( i_machineNodeBase, out o_machineComponent, out o_index );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SearchMachineNodesSuitedAsAdapterComponents"/>
    public MachineNodeBase[] XSearchMachineNodesSuitedAsAdapterComponents(BaseClass i_baseClass, 
                                                                          ESearchScope     i_scopeType)
    {
      // The result lists nodes, not components. Each can be passed to XAddExistingComponent.
      EResult eResult = SearchMachineNodesSuitedAsAdapterComponents( i_baseClass, i_scopeType, out MachineNodeBase[] xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SearchParallelAxes"/>
    public void XSearchParallelAxes(MachineComponent                  i_referenceAxis,
                                    BaseClass                         i_scopeNode,
                                    ESearchScope                      i_scopeType,
                                    out MachineComponent[] o_machineComponentArray,
                                    out bool[]             o_sameDirectionArray)
    {
      // The two out arrays line up by position: o_sameDirectionArray[i] tells whether
      // o_machineComponentArray[i] points the same way as the reference axis.
      EResult eResult = SearchParallelAxes( i_referenceAxis, i_scopeNode, i_scopeType, out o_machineComponentArray, out o_sameDirectionArray );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="GetParallelAxesOfKinematicsChains"/>
    public MachineComponent[][] XGetParallelAxesOfKinematicsChains()
    {
      // Jagged result, one inner array per group of parallel axes.
      EResult eResult = GetParallelAxesOfKinematicsChains( out MachineComponent[][] axes);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return axes;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="AddComponent"/>
    public MachineComponent XAddComponent( MachineNodeBase        i_machineNodeBase,
                                           string                 i_componentName,
                                           MachineComponent       i_target,
                                           int                    i_targetIndex)
    {
      // The new component is inserted under i_target at i_targetIndex. The returned wrapper stands
      // for the created component.
      EResult eResult = AddComponent( i_machineNodeBase, i_componentName, i_target, i_targetIndex, out MachineComponent xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="AddExistingComponent"/>
    public MachineComponent XAddExistingComponent( MachineNodeBase i_machineNodeBase, 
                                                   string          i_componentName, 
                                                   EMachineComponentType i_componentType )
    {
      // Unlike XAddComponent, no target or index is given. The type says how the existing node is
      // treated.
      EResult eResult = AddExistingComponent( i_machineNodeBase, i_componentName, i_componentType, out MachineComponent xResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
      return xResult;
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetAccelerationAccuracy"/>
    public void XSetAccelerationAccuracy(double i_linearVelocityFeed, 
                                         double i_rotationVelocityFeed, 
                                         double i_linearVelocityRapid, 
                                         double i_rotationVelocityRapid)
    {
      // Four separate tolerances, for linear and rotary motion each at feed and at rapid rate.
      EResult eResult = SetAccelerationAccuracy( i_linearVelocityFeed, i_rotationVelocityFeed, i_linearVelocityRapid, i_rotationVelocityRapid );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetAxesWithoutMotion"/>
    public void XSetAxesWithoutMotion(MachineComponent[] i_machineComponentArray,
                                      double[]           i_positionArray,
                                      SimulationResult   i_simulationResult)
    {
      // The two arrays pair up by position: i_positionArray[i] is the position for
      // i_machineComponentArray[i].
      EResult eResult = SetAxesWithoutMotion( i_machineComponentArray, i_positionArray, i_simulationResult );
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }

    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetIgnoreAcceleration"/>
    public void XSetIgnoreAcceleration([MarshalAs (UnmanagedType.U1)] bool i_ignore)
    {
      // The bool becomes -1 or 0 inside SetIgnoreAcceleration.
      EResult eResult = SetIgnoreAcceleration  (i_ignore);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetInterpolateAcceleration"/>
    public void XSetInterpolateAcceleration([MarshalAs (UnmanagedType.U1)] bool i_active)
    {
      // Converted to -1 or 0 before the native call, like the ignore flag.
      EResult eResult = SetInterpolateAcceleration (i_active);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetMaximumNumberOfMachineMotions"/>
    public void XSetMaximumNumberOfMachineMotions(uint i_numberOfMotions)
    {
      // The count is unsigned, so negative limits cannot be expressed.
      EResult eResult = SetMaximumNumberOfMachineMotions (i_numberOfMotions);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetPathAccuracy"/>
    public void XSetPathAccuracy(double i_pathAccuracy)
    {
      // Used by the PathAccuracy property setter, so a failed assignment throws from here.
      EResult eResult = SetPathAccuracy (i_pathAccuracy);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetProgramInputAccuracy"/>
    public void XSetProgramInputAccuracy(double i_inputAccuracy)
    {
      // Used by the ProgramInputAccuracy property setter.
      EResult eResult = SetProgramInputAccuracy (i_inputAccuracy);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }

    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetStopAtEvents"/>
    public void XSetStopAtEvents (ESimulationEvent[] i_simulationEventsArray,
                                  bool[]             i_stopAfterEventsArray)
    {
      // The two arrays pair up by position: i_stopAfterEventsArray[i] applies to
      // i_simulationEventsArray[i].
      EResult eResult = SetStopAtEvents (i_simulationEventsArray, i_stopAfterEventsArray);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SetTargetOfRemovedNodes"/>
    public MachineNodeBase TargetOfRemovedNodes { set => XSetTargetOfRemovedNodes(value); }
      
    /// <summary>
    /// Write-only through the TargetOfRemovedNodes property. There is no matching getter.
    /// </summary>
    public void XSetTargetOfRemovedNodes(MachineNodeBase i_target)
    {
      // The target receives trees removed later, for example by XRemoveComponent.
      EResult eResult = SetTargetOfRemovedNodes (i_target);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SignalSimulationStop"/>
    public void XSignalSimulationStop()
    {
      // Meant to be called while a simulation is running, from progress handling, to end the
      // current run.
      EResult eResult = SignalSimulationStop();
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }
      
    /// <summary>Throw exceptions in case of bad return codes.</summary>
    /// <seealso cref="SwapComponents"/>
    public void XSwapComponents(MachineComponent i_object0, MachineComponent i_object1)
    {
      // Both components must be valid. A null argument throws while its handle is read.
      EResult eResult = SwapComponents (i_object0, i_object1);
      if (eResult != EResult.SUCCESS ) throw new SimNCException (new BSInfo (eResult));
    }

    #endregion

  }
}
