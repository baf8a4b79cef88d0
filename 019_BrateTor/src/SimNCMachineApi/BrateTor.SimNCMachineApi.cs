/*
 * Wraps the native machine-simulation calls for one Machine object in two layers. The
 * EResult-returning methods pass this.Handle, plus the Handle of any node argument, to the
 * matching Module1.bsMachine_ function and cast the integer it returns to EResult. The X-prefixed
 * methods call those methods and turn any nonzero code into a SimNCException built from BSInfo, so
 * their return or out values reach the caller only on success. Properties sit on top of the X
 * methods, so every read or assignment is a native round trip that can throw. Boolean inputs are
 * converted to Int32 before they cross into native code: true becomes -1 and false becomes 0.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiMsg;
using BrateTor.SimNCApiGfx;
namespace BrateTor.SimNCMachineApi
{
public partial class Machine : BaseClassWithAnnotations
{
/// <summary>
/// Tags this wrapper's handle as a machine handle; the getter returns the same constant on every
/// call.
/// </summary>
public override BrateTor.SimNCApiBasics.EHandleType HandleType
{
 get 
 {
  return EHandleType.MACHINE;
 }
}
/// <summary>
/// Throwing form of GetFixturePartConnectionMap. The three out arrays are assigned by that call,
/// but on a nonzero result the exception unwinds first, so the caller never receives them.
/// </summary>
public void XGetFixturePartConnectionMap(MachineNodeBase i_part
, MachineNodeFixture i_machineNodeFixture
, out MachineNodeBase[] o_partArray
, out MachineNodeFixture[] o_fixtureArray
, out EClampType[] o_clampTypeArray
) {
 EResult er = GetFixturePartConnectionMap(i_part
, i_machineNodeFixture
, out o_partArray
, out o_fixtureArray
, out o_clampTypeArray
);
 // Any nonzero EResult throws, including codes that set only a flag bit such as
 // ERROR_TBB_NOT_UP_TO_DATE; the raw code travels inside BSInfo.
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public void XApplySetup(MachineSetup i_machineSetup
, BaseClass[] i_baseClassArray
) {
 EResult er = ApplySetup(i_machineSetup
, i_baseClassArray
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
/// <summary>
/// Runs the permanent-collision calculation over i_numAxes axes.
/// XGetEstimateForNumOfStaticCollisionTestInPermanentCollisionsCalculation takes the same three
/// arguments and gives a test count in advance, and PermanentCollisionsCalculationProgress reads
/// the calculation's progress.
/// </summary>
public void XCalcPermanentCollisionsOverMultipleAxes(UInt32 i_numAxes
, double i_stepWidth
, UInt32 i_maxNumOfTests
) {
 EResult er = CalcPermanentCollisionsOverMultipleAxes(i_numAxes
, i_stepWidth
, i_maxNumOfTests
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult CalcPermanentCollisionsOverMultipleAxes(UInt32 i_numAxes
, double i_stepWidth
, UInt32 i_maxNumOfTests
) {
 // Starts as SUCCESS but is always replaced by the native result on the next line.
 EResult ret= EResult.SUCCESS;
 try {
 // The handle and arguments are passed unchanged. The native int is reinterpreted as EResult, so a
 // code with no named member still arrives as its raw number.
 ret= (EResult)(Module1.bsMachine_MachineCalcPermanentCollisionsOverMultipleAxes(this.Handle, i_numAxes, i_stepWidth, i_maxNumOfTests));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
/// <summary>
/// Retags the collision data layer at i_position. Positions are shared with the Get, Insert, Remove
/// and Find layer methods, and FindCollisionDataLayerByTag looks the new tag up.
/// </summary>
public void XChangeTagAtCollisionDataLayer(UInt32 i_position
, Int32 i_tag
) {
 EResult er = ChangeTagAtCollisionDataLayer(i_position
, i_tag
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult ChangeTagAtCollisionDataLayer(UInt32 i_position
, Int32 i_tag
) {
 EResult ret= EResult.SUCCESS;
 try {
 ret= (EResult)(Module1.bsMachine_MachineChangeTagAtCollisionDataLayer(this.Handle, i_position, i_tag));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
/// <summary>
/// Throwing form of Clamp. Unlike XClampTest, it also passes an adapter node; both forms report
/// into the caller-supplied MotionResult.
/// </summary>
public void XClamp(MachineNodeBase[] i_partArray
, MachineNodeFixture i_machineNodeFixture
, MachineNodeAdapterBase i_machineNodeAdapterBase
, MotionResult i_motionResult
) {
 EResult er = Clamp(i_partArray
, i_machineNodeFixture
, i_machineNodeAdapterBase
, i_motionResult
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
/// <summary>
/// Same arguments as XClamp minus the adapter, forwarded to ClampTest; any nonzero result throws.
/// </summary>
public void XClampTest(MachineNodeBase[] i_partArray
, MachineNodeFixture i_machineNodeFixture
, MotionResult i_motionResult
) {
 EResult er = ClampTest(i_partArray
, i_machineNodeFixture
, i_motionResult
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public Machine XClone([MarshalAs(UnmanagedType.U1)] bool i_cloneSpindleAndFixtureState
, [MarshalAs(UnmanagedType.U1)] bool i_cloneGeometries
) {
 // Stays null unless Clone assigns it. On failure the exception is thrown before this variable is
 // returned.
 Machine o_clonedMachine = null;
 EResult er = Clone(i_cloneSpindleAndFixtureState
, i_cloneGeometries
, out o_clonedMachine
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_clonedMachine;
}
/// <summary>
/// Static factory: builds a Machine from a MachineDescription and throws instead of returning null
/// when creation reports an error.
/// </summary>
public static Machine XCreate(MachineDescription i_machineDescription
) {
 Machine o_machine = null;
 EResult er = Create(i_machineDescription
, out o_machine
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_machine;
}
public void XDisablePermanentCollisionLayer() {
 // Turns the permanent collision layer off through the native call in
 // DisablePermanentCollisionLayer. SetPermanentCollisionLayer selects a layer by position.
 EResult er = DisablePermanentCollisionLayer();
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult DisablePermanentCollisionLayer() {
 EResult ret= EResult.SUCCESS;
 try {
 ret= (EResult)(Module1.bsMachine_MachineDisablePermanentCollisionLayer(this.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
/// <summary>
/// Enters modification mode. XIsAtModificationMode queries the current state and
/// XLeaveModificationMode exits it; these wrappers do not track the state themselves.
/// </summary>
public void XEnterModificationMode() {
 EResult er = EnterModificationMode();
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult EnterModificationMode() {
 EResult ret= EResult.SUCCESS;
 try {
 ret= (EResult)(Module1.bsMachine_MachineEnterModificationMode(this.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
/// <summary>
/// Exports the machine for the given camera to i_fileName. Both export wrappers throw on any
/// nonzero result.
/// </summary>
public void XExportAsGdml(Camera i_camera
, string i_fileName
) {
 EResult er = ExportAsGdml(i_camera
, i_fileName
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public void XExportAsJson(Camera i_camera
, string i_fileName
) {
 EResult er = ExportAsJson(i_camera
, i_fileName
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public UInt32 XFindCollisionDataLayerByTag(Int32 i_tag
, UInt32 i_startPosition
) {
 // Filled by FindCollisionDataLayerByTag. Because any nonzero result throws, this method never
 // returns a sentinel position for a failed lookup.
 UInt32 o_position;
 EResult er = FindCollisionDataLayerByTag(i_tag
, i_startPosition
, out o_position
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_position;
}
/// <summary>
/// Returns the node that FindSetupComponentNode reports for i_index within i_machineSetup. It is
/// null-initialized only so the out call has a target.
/// </summary>
public MachineNodeBase XFindSetupComponentNode(MachineSetup i_machineSetup
, UInt32 i_index
) {
 MachineNodeBase o_machineNodeBase = null;
 EResult er = FindSetupComponentNode(i_machineSetup
, i_index
, out o_machineNodeBase
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_machineNodeBase;
}
public void XGenerateSetup(string i_fileName
) {
 EResult er = GenerateSetup(i_fileName
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
/// <summary>
/// Marked Obsolete, so callers get a compiler warning; it still forwards to GetAliasName and
/// returns the real name it reports.
/// </summary>
[Obsolete()]
public string XGetAliasName(string i_aliasName
) {
 string o_realName = null;
 EResult er = GetAliasName(i_aliasName
, out o_realName
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_realName;
}
/// <summary>
/// Reads back the same five values that XInsertCollisionDataLayer accepts: the tag, the
/// removeCollisions flag and two node arrays for the layer at i_position.
/// </summary>
public void XGetCollisionDataLayer(UInt32 i_position
, out Int32 o_tag
, out bool o_removeCollisions
, out MachineNodeBase[] o_machineNodeBaseArray0
, out MachineNodeBase[] o_machineNodeBaseArray1
) {
 EResult er = GetCollisionDataLayer(i_position
, out o_tag
, out o_removeCollisions
, out o_machineNodeBaseArray0
, out o_machineNodeBaseArray1
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
/// <summary>
/// The estimate is UInt64, while i_maxNumOfTests is UInt32. These are the same arguments
/// XCalcPermanentCollisionsOverMultipleAxes takes.
/// </summary>
public UInt64 XGetEstimateForNumOfStaticCollisionTestInPermanentCollisionsCalculation(UInt32 i_numAxes
, double i_stepWidth
, UInt32 i_maxNumOfTests
) {
 UInt64 o_estimateForNumOfCollisionTests;
 EResult er = GetEstimateForNumOfStaticCollisionTestInPermanentCollisionsCalculation(i_numAxes
, i_stepWidth
, i_maxNumOfTests
, out o_estimateForNumOfCollisionTests
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_estimateForNumOfCollisionTests;
}
[return:MarshalAs(UnmanagedType.U1)]
public bool XGetLaserState(MachineNodeTool i_machineNodeTool
) {
 // Assigned by GetLaserState; it is returned only when that call reports zero.
 bool o_enable;
 EResult er = GetLaserState(i_machineNodeTool
, out o_enable
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_enable;
}
/// <summary>
/// Each get and each set goes to native code via XGetMotionAccuracy or XSetMotionAccuracy, so a
/// failure shows up as a SimNCException from a plain property access.
/// </summary>
public double MotionAccuracy {
 get {
  return XGetMotionAccuracy();
 }
 set {
  XSetMotionAccuracy(value);
 }
}
public double XGetMotionAccuracy() {
 double o_accuracy;
 EResult er = GetMotionAccuracy(out o_accuracy
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_accuracy;
}
/// <summary>
/// Read-only. Every access runs XGetMovableAxes again rather than returning a stored array.
/// </summary>
public MachineNodeAxisBase[] MovableAxes {
 get {
  return XGetMovableAxes();
 }
}
public MachineNodeAxisBase[] XGetMovableAxes() {
 MachineNodeAxisBase[] o_machineAxisNodeArray = null;
 EResult er = GetMovableAxes(out o_machineAxisNodeArray
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_machineAxisNodeArray;
}
/// <summary>
/// Read-only count of collision data layers. XRemoveAllCollisionDataLayers and
/// XInsertCollisionDataLayer change it, and positions are checked against it by native code, not
/// here.
/// </summary>
public UInt32 NumberOfCollisionDataLayers {
 get {
  return XGetNumberOfCollisionDataLayers();
 }
}
public UInt32 XGetNumberOfCollisionDataLayers() {
 UInt32 o_numberOfLayers;
 EResult er = GetNumberOfCollisionDataLayers(out o_numberOfLayers
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_numberOfLayers;
}
/// <summary>
/// Reads or selects the permanent collision layer by position through the native getter and setter.
/// </summary>
public UInt32 PermanentCollisionLayer {
 get {
  return XGetPermanentCollisionLayer();
 }
 set {
  XSetPermanentCollisionLayer(value);
 }
}
public UInt32 XGetPermanentCollisionLayer() {
 UInt32 o_permanentCollisionLayer;
 EResult er = GetPermanentCollisionLayer(out o_permanentCollisionLayer
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_permanentCollisionLayer;
}
/// <summary>
/// Read-only. Each read queries native code again, so repeated reads can follow a running
/// calculation.
/// </summary>
public double PermanentCollisionsCalculationProgress {
 get {
  return XGetPermanentCollisionsCalculationProgress();
 }
}
public double XGetPermanentCollisionsCalculationProgress() {
 double o_progress;
 EResult er = GetPermanentCollisionsCalculationProgress(out o_progress
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_progress;
}
/// <summary>
/// Absolute volume setting. RemovalVolumeConnectedComponentsRelative is the set-only counterpart
/// that takes a fraction instead.
/// </summary>
public double RemovalVolumeConnectedComponents {
 get {
  return XGetRemovalVolumeConnectedComponents();
 }
 set {
  XSetRemovalVolumeConnectedComponents(value);
 }
}
public double XGetRemovalVolumeConnectedComponents() {
 double o_volume;
 EResult er = GetRemovalVolumeConnectedComponents(out o_volume
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_volume;
}
/// <summary>
/// Read-only root of the machine's node tree; each read calls XGetRootNode.
/// </summary>
public MachineNodeBase RootNode {
 get {
  return XGetRootNode();
 }
}
public MachineNodeBase XGetRootNode() {
 MachineNodeBase o_machineNodeBase = null;
 EResult er = GetRootNode(out o_machineNodeBase
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_machineNodeBase;
}
/// <summary>
/// Reads through XGetSimulationCollisionDetectionEnabled. The setter's value crosses as -1 or 0
/// inside SetSimulationCollisionDetectionEnabled.
/// </summary>
public bool SimulationCollisionDetectionEnabled {
 [return:MarshalAs(UnmanagedType.U1)]
 get {
  return XGetSimulationCollisionDetectionEnabled();
 }
 [param: MarshalAs(UnmanagedType.U1)]
 set {
  XSetSimulationCollisionDetectionEnabled(value);
 }
}
[return:MarshalAs(UnmanagedType.U1)]
public bool XGetSimulationCollisionDetectionEnabled() {
 bool o_enable;
 EResult er = GetSimulationCollisionDetectionEnabled(out o_enable
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_enable;
}
public SSimulationConfiguration SimulationConfiguration {
 get {
  return XGetSimulationConfiguration();
 }
 set {
  XSetSimulationConfiguration(value);
 }
}
public SSimulationConfiguration XGetSimulationConfiguration() {
 // C# requires the out call to assign this, so the fresh instance created here is never the value
 // returned.
 var o_simulationConfiguration = new SSimulationConfiguration();
 EResult er = GetSimulationConfiguration(out o_simulationConfiguration
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_simulationConfiguration;
}
public ESimulationMode SimulationMode {
 get {
  return XGetSimulationMode();
 }
 set {
  XSetSimulationMode(value);
 }
}
public ESimulationMode XGetSimulationMode() {
 // SKIP_CUT is only a placeholder: GetSimulationMode must assign the out value, so the mode
 // returned is always the one it reports.
 ESimulationMode o_simulationMode = ESimulationMode.SKIP_CUT;
 EResult er = GetSimulationMode(out o_simulationMode
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_simulationMode;
}
/// <summary>
/// Returns the spindle speed that native code reports for one rotation axis. XSetMultipleSpindles
/// sets spindle speeds.
/// </summary>
public Int32 XGetSpindleRpmValue(MachineNodeRotationAxis i_machineNodeRotationAxis
) {
 Int32 o_value;
 EResult er = GetSpindleRpmValue(i_machineNodeRotationAxis
, out o_value
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_value;
}
/// <summary>
/// Inverted sense: true means the workpiece-tool collision barrier is disabled.
/// </summary>
public bool WorkpieceToolCollisionBarrierDisabled {
 [return:MarshalAs(UnmanagedType.U1)]
 get {
  return XGetWorkpieceToolCollisionBarrierDisabled();
 }
 [param: MarshalAs(UnmanagedType.U1)]
 set {
  XSetWorkpieceToolCollisionBarrierDisabled(value);
 }
}
[return:MarshalAs(UnmanagedType.U1)]
public bool XGetWorkpieceToolCollisionBarrierDisabled() {
 bool o_disable;
 EResult er = GetWorkpieceToolCollisionBarrierDisabled(out o_disable
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_disable;
}
/// <summary>
/// Throwing form of Hold. Like XClamp it takes an adapter node, while XHoldTest omits the adapter.
/// </summary>
public void XHold(MachineNodeBase[] i_partArray
, MachineNodeFixture i_machineNodeFixture
, MachineNodeAdapterBase i_machineNodeAdapterBase
, MotionResult i_motionResult
) {
 EResult er = Hold(i_partArray
, i_machineNodeFixture
, i_machineNodeAdapterBase
, i_motionResult
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
/// <summary>
/// Forwards to HoldTest with the part array, fixture and motion result; any nonzero code throws.
/// </summary>
public void XHoldTest(MachineNodeBase[] i_partArray
, MachineNodeFixture i_machineNodeFixture
, MotionResult i_motionResult
) {
 EResult er = HoldTest(i_partArray
, i_machineNodeFixture
, i_motionResult
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
/// <summary>
/// Inserts a collision data layer before i_insertBeforePosition, carrying a tag, a removeCollisions
/// flag and two node arrays; XGetCollisionDataLayer reads the same fields back.
/// </summary>
public void XInsertCollisionDataLayer(UInt32 i_insertBeforePosition
, Int32 i_tag
, [MarshalAs(UnmanagedType.U1)] bool i_removeCollisions
, MachineNodeBase[] i_machineNodeBaseArray0
, MachineNodeBase[] i_machineNodeBaseArray1
) {
 EResult er = InsertCollisionDataLayer(i_insertBeforePosition
, i_tag
, i_removeCollisions
, i_machineNodeBaseArray0
, i_machineNodeBaseArray1
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
[return:MarshalAs(UnmanagedType.U1)]
public bool XIsAtModificationMode() {
 bool o_enable;
 EResult er = IsAtModificationMode(out o_enable
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
 return o_enable;
}
public void XLeaveModificationMode() {
 EResult er = LeaveModificationMode();
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
/// <summary>
/// Native counterpart of EnterModificationMode. It only forwards the call and checks no state on
/// the managed side.
/// </summary>
public EResult LeaveModificationMode() {
 EResult ret= EResult.SUCCESS;
 try {
 ret= (EResult)(Module1.bsMachine_MachineLeaveModificationMode(this.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XMarkAsClamped(MachineNodeBase i_part
, MachineNodeFixture i_machineNodeFixture
) {
 EResult er = MarkAsClamped(i_part
, i_machineNodeFixture
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult MarkAsClamped(MachineNodeBase i_part
, MachineNodeFixture i_machineNodeFixture
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Reading .Handle on both arguments means a null part or fixture throws NullReferenceException
 // here, before any EResult is produced.
 ret= (EResult)(Module1.bsMachine_MachineMarkAsClamped(this.Handle, i_part.Handle, i_machineNodeFixture.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XMarkAsHeld(MachineNodeBase i_part
, MachineNodeFixture i_machineNodeFixture
) {
 EResult er = MarkAsHeld(i_part
, i_machineNodeFixture
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult MarkAsHeld(MachineNodeBase i_part
, MachineNodeFixture i_machineNodeFixture
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Same pattern as MarkAsClamped: one native call with the machine, part and fixture handles.
 ret= (EResult)(Module1.bsMachine_MachineMarkAsHeld(this.Handle, i_part.Handle, i_machineNodeFixture.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XMarkAsReleased(MachineNodeBase i_part
, MachineNodeFixture i_machineNodeFixture
) {
 EResult er = MarkAsReleased(i_part
, i_machineNodeFixture
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult MarkAsReleased(MachineNodeBase i_part
, MachineNodeFixture i_machineNodeFixture
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Third of the Mark methods. A null argument fails on .Handle before the native call.
 ret= (EResult)(Module1.bsMachine_MachineMarkAsReleased(this.Handle, i_part.Handle, i_machineNodeFixture.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XPassNode(MachineNodeBase i_machineNodeBase
, MachineNodeAdapterBase i_machineNodeAdapterBase
) {
 EResult er = PassNode(i_machineNodeBase
, i_machineNodeAdapterBase
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult PassNode(MachineNodeBase i_machineNodeBase
, MachineNodeAdapterBase i_machineNodeAdapterBase
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Passes both node handles. Both arguments must be non-null for the same reason as in
 // MarkAsClamped.
 ret= (EResult)(Module1.bsMachine_MachinePassNode(this.Handle, i_machineNodeBase.Handle, i_machineNodeAdapterBase.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XRelease(MachineNodeFixture i_machineNodeFixture
) {
 EResult er = Release(i_machineNodeFixture
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult Release(MachineNodeFixture i_machineNodeFixture
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Release takes only the fixture; no part is named in the native call.
 ret= (EResult)(Module1.bsMachine_MachineRelease(this.Handle, i_machineNodeFixture.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XRemoveAllCollisionDataLayers() {
 EResult er = RemoveAllCollisionDataLayers();
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult RemoveAllCollisionDataLayers() {
 EResult ret= EResult.SUCCESS;
 try {
 // Clears every collision data layer in one native call, so NumberOfCollisionDataLayers reads
 // afterwards reflect native state.
 ret= (EResult)(Module1.bsMachine_MachineRemoveAllCollisionDataLayers(this.Handle));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XRemoveCollisionDataLayer(UInt32 i_position
) {
 EResult er = RemoveCollisionDataLayer(i_position
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult RemoveCollisionDataLayer(UInt32 i_position
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Removes the layer at i_position; how other positions shift is decided by native code, not here.
 ret= (EResult)(Module1.bsMachine_MachineRemoveCollisionDataLayer(this.Handle, i_position));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XSetLaserState(MachineNodeTool i_machineNodeTool
, [MarshalAs(UnmanagedType.U1)] bool i_enable
) {
 EResult er = SetLaserState(i_machineNodeTool
, i_enable
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetLaserState(MachineNodeTool i_machineNodeTool
, [MarshalAs(UnmanagedType.U1)] bool i_enable
) {
 EResult ret= EResult.SUCCESS;
 try {
 Int32 tmp_i_enable;
 {
  // Encodes the bool as Int32. t0 starts as -1 (all bits set); for false, ~(-1) yields 0, so true
  // crosses as -1 and false as 0.
  var t0 = -1;
  if (!i_enable) {
   t0 = ~t0;
  }
  tmp_i_enable = t0;
 }
 // Sends the tool handle and the encoded flag. A null i_machineNodeTool throws on .Handle first.
 ret= (EResult)(Module1.bsMachine_MachineSetLaserState(this.Handle, i_machineNodeTool.Handle, tmp_i_enable));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XSetMotionAccuracy(double i_accuracy
) {
 EResult er = SetMotionAccuracy(i_accuracy
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetMotionAccuracy(double i_accuracy
) {
 EResult ret= EResult.SUCCESS;
 try {
 // The double is passed through as is, with no range check on the managed side.
 ret= (EResult)(Module1.bsMachine_MachineSetMotionAccuracy(this.Handle, i_accuracy));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
/// <summary>
/// Throwing form of SetMultipleSpindles. It passes the spindle root nodes, speeds, the update flag
/// and the MotionResult unchanged.
/// </summary>
public void XSetMultipleSpindles(MachineNodeBase[] i_spindleRootArray
, Int32[] i_rpmArray
, [MarshalAs(UnmanagedType.U1)] bool i_performUpdates
, MotionResult i_motionResult
) {
 EResult er = SetMultipleSpindles(i_spindleRootArray
, i_rpmArray
, i_performUpdates
, i_motionResult
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public void XSetPermanentCollisionLayer(UInt32 i_position
) {
 EResult er = SetPermanentCollisionLayer(i_position
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetPermanentCollisionLayer(UInt32 i_position
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Selects the permanent collision layer by position. This is the same value the
 // PermanentCollisionLayer property reads.
 ret= (EResult)(Module1.bsMachine_MachineSetPermanentCollisionLayer(this.Handle, i_position));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XSetRemovalVolumeConnectedComponents(double i_volume
) {
 EResult er = SetRemovalVolumeConnectedComponents(i_volume
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetRemovalVolumeConnectedComponents(double i_volume
) {
 EResult ret= EResult.SUCCESS;
 try {
 // Sets the absolute volume used for connected components; the value is not validated before the
 // call.
 ret= (EResult)(Module1.bsMachine_MachineSetRemovalVolumeConnectedComponents(this.Handle, i_volume));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
/// <summary>
/// Set-only: there is no managed getter for the relative form, so reading back goes through
/// RemovalVolumeConnectedComponents.
/// </summary>
public double RemovalVolumeConnectedComponentsRelative {
 set {
  XSetRemovalVolumeConnectedComponentsRelative(value);
 }
}
public void XSetRemovalVolumeConnectedComponentsRelative(double i_removalFraction
) {
 EResult er = SetRemovalVolumeConnectedComponentsRelative(i_removalFraction
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetRemovalVolumeConnectedComponentsRelative(double i_removalFraction
) {
 EResult ret= EResult.SUCCESS;
 try {
 // i_removalFraction goes straight to native code; any range rule is enforced there and reported
 // through the result code.
 ret= (EResult)(Module1.bsMachine_MachineSetRemovalVolumeConnectedComponentsRelative(this.Handle, i_removalFraction));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XSetSimulationCollisionDetectionEnabled([MarshalAs(UnmanagedType.U1)] bool i_enable
) {
 EResult er = SetSimulationCollisionDetectionEnabled(i_enable
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetSimulationCollisionDetectionEnabled([MarshalAs(UnmanagedType.U1)] bool i_enable
) {
 EResult ret= EResult.SUCCESS;
 try {
 Int32 tmp_i_enable;
 {
  // Same -1/0 encoding as SetLaserState: true stays -1 and false becomes ~(-1) = 0.
  var t0 = -1;
  if (!i_enable) {
   t0 = ~t0;
  }
  tmp_i_enable = t0;
 }
 ret= (EResult)(Module1.bsMachine_MachineSetSimulationCollisionDetectionEnabled(this.Handle, tmp_i_enable));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
/// <summary>
/// Throwing form of SetSimulationConfiguration; the value is forwarded as given.
/// </summary>
public void XSetSimulationConfiguration(SSimulationConfiguration i_simulationConfiguration
) {
 EResult er = SetSimulationConfiguration(i_simulationConfiguration
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public void XSetSimulationMode(ESimulationMode i_simulationMode
) {
 EResult er = SetSimulationMode(i_simulationMode
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetSimulationMode(ESimulationMode i_simulationMode
) {
 EResult ret= EResult.SUCCESS;
 try {
 // The cast keeps the numeric value, so ESimulationMode and BSMACHINE_SimulationMode members are
 // matched by underlying number, not by name.
 ret= (EResult)(Module1.bsMachine_MachineSetSimulationMode(this.Handle, (BSMACHINE_SimulationMode)i_simulationMode));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
public void XSetWorkpieceToolCollisionBarrierDisabled([MarshalAs(UnmanagedType.U1)] bool i_disable
) {
 EResult er = SetWorkpieceToolCollisionBarrierDisabled(i_disable
);
 if (er != 0) throw new SimNCException(new BSInfo(er));
}
public EResult SetWorkpieceToolCollisionBarrierDisabled([MarshalAs(UnmanagedType.U1)] bool i_disable
) {
 EResult ret= EResult.SUCCESS;
 try {
 Int32 tmp_i_disable;
 {
  // Same -1/0 encoding. Here true means disabling the barrier, so passing -1 turns the barrier
  // off.
  var t0 = -1;
  if (!i_disable) {
   t0 = ~t0;
  }
  tmp_i_disable = t0;
 }
 ret= (EResult)(Module1.bsMachine_MachineSetWorkpieceToolCollisionBarrierDisabled(this.Handle, tmp_i_disable));
 if ((ret & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return ret;
 return ret; }
 finally {
 }
}
}
}
