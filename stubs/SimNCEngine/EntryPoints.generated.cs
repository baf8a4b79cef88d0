// Stand-in for the native engine's entry points that the wrapper calls. Made from the
// call sites by a script: a Set... entry point keeps its values on the object (under the
// keys that select a part or index, where the matching getter takes them), the others
// check the handle they are given and answer plainly.
using System;

namespace SimNCEngine
{
    public abstract partial class Native
    {
        public static BS_Result BS_AcquireLock(uint p0)
        {
            return CheckHandle(p0);
        }

        public static BS_Result BS_CatchFatalErrors(int p0)
        {
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_CleanupAfterCrash()
        {
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_ExitSimNCApis()
        {
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_PopMessages()
        {
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_PushMessages()
        {
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_RayIntersectionDescriptionSetCalcAll(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "CalcAll", 0, p1);
        }

        public static BS_Result BS_RayIntersectionDescriptionSetClippingPlanesDataObject(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "ClippingPlanesDataObject", 0, p1);
        }

        public static BS_Result BS_RayIntersectionDescriptionSetFrontFacesOnly(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "FrontFacesOnly", 0, p1);
        }

        public static BS_Result BS_ReduceMemoryOverhead(int p0, int p1, int p2, int p3)
        {
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_ReleaseLock(uint p0)
        {
            return CheckHandle(p0);
        }

        public static BS_Result BS_ResetProcessAffinity()
        {
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_SetInputTolerance(double p0)
        {
            return SetGlobal("InputTolerance", p0);
        }

        public static BS_Result BS_SetMaximumNumberOfThreads(uint p0)
        {
            return SetGlobal("MaximumNumberOfThreads", p0);
        }

        public static BS_Result BS_SetOptimizedProcessAffinity()
        {
            return SetGlobal("OptimizedProcessAffinity");
        }

        public static BSCONTROLLER_Result bsController_ChannelEndCommandGroup(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelPrepareMotionCommand(uint p0, BSCONTROLLER_AxisMotionType p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelRemoveCommandEntryBreakPoint(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelRemoveCommandExitBreakPoint(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelSetCommandEntryBreakPoint(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "CommandEntryBreakPoint", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ChannelSetCommandExitBreakPoint(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "CommandExitBreakPoint", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ChannelSetMotionStopOnContactSpeedType(uint p0, BSCONTROLLER_AxisMotionType p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "MotionStopOnContactSpeedType", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ChannelSetMotionToolRadiusCompensationSmoothFeedMotionType(uint p0, BSCONTROLLER_ToolRadiusCompensationSmoothFeedMotionType p1, double p2)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "MotionToolRadiusCompensationSmoothFeedMotionType", 0, p1, p2);
        }

        public static BSCONTROLLER_Result bsController_ChannelSetMotionToolRadiusCompensationType(uint p0, BSCONTROLLER_ToolRadiusCompensationType p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "MotionToolRadiusCompensationType", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ChannelStartProvidingExecutedFunctions(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelStartProvidingInsertedFunctions(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelStopDumpCommandQueueOnTheFly(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelStopProvidingExecutedFunctions(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ChannelStopProvidingInsertedFunctions(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerApplySetup(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerClearCollisionData(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerDescriptionSetNumberOfChannels(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "NumberOfChannels", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ControllerDestroyController(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerIgnoreCollisionPair(uint p0, uint p1, Enum p2, uint p3, Enum p4, Enum p5)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerPassComponent(uint p0, uint p1, uint p2, int p3, int p4)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerPerformSimulation(uint p0, double p1, double p2, double p3, Enum p4, uint p5)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerRecheckAutomaticFixtures(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerRecheckCollisionData(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerRemoveAllReferenceAxisPositions(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerRemoveAllReferenceCoordinateSystemPositions(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerRemoveComponent(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerResetNCProgram(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerSetAccelerationAccuracy(uint p0, double p1, double p2, double p3, double p4)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "AccelerationAccuracy", 0, p1, p2, p3, p4);
        }

        public static BSCONTROLLER_Result bsController_ControllerSetIgnoreAcceleration(uint p0, int p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "IgnoreAcceleration", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ControllerSetInterpolateAcceleration(uint p0, int p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "InterpolateAcceleration", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ControllerSetMaximumNumberOfMachineMotions(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "MaximumNumberOfMachineMotions", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ControllerSetPathAccuracy(uint p0, double p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "PathAccuracy", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ControllerSetProgramInputAccuracy(uint p0, double p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "ProgramInputAccuracy", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ControllerSetTargetOfRemovedNodes(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "TargetOfRemovedNodes", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_ControllerSignalSimulationStop(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_ControllerSwapComponents(uint p0, uint p1, uint p2)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsDisableBackOffset(uint p0, int p1, uint p2)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsDisableFrontOffset(uint p0, int p1, uint p2)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsInitKinematicsFromChannel(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsPopAllOffsetsFromBack(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsPopAllOffsetsFromFront(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsPopOffsetFromBack(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsPopOffsetFromFront(uint p0, uint p1)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsPushMirrorAtFront(uint p0, BSCONTROLLER_Plane p1, uint p2)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsSetAxisUsageMode(uint p0, uint p1, BSCONTROLLER_AxisUsageMode p2, uint p3)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "AxisUsageMode", 2, p1, p2, p3);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsSetAxisValue(uint p0, uint p1, double p2)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "AxisValue", 1, p1, p2);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsSetCylinderMantleRadius(uint p0, double p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "CylinderMantleRadius", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_InverseKinematicsSetProgrammingMode5axis(uint p0, BSCONTROLLER_ProgrammingMode5axis p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "ProgrammingMode5axis", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_MachineComponentDecouple(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_MachineComponentResetHiddenAxisOffset(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_NodeTraceClearTrace(uint p0)
        {
            return (BSCONTROLLER_Result)CheckHandle(p0);
        }

        public static BSCONTROLLER_Result bsController_NodeTraceSetDataCollectionActive(uint p0, int p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "DataCollectionActive", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_NodeTraceSetEnableLinearMovementOptimization(uint p0, int p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "EnableLinearMovementOptimization", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_NodeTraceSetMaxTimeStep(uint p0, double p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "MaxTimeStep", 0, p1);
        }

        public static BSCONTROLLER_Result bsController_NodeTraceSetSpatialResolution(uint p0, double p1)
        {
            return (BSCONTROLLER_Result)SetNative(p0, "SpatialResolution", 0, p1);
        }

        public static BS_Result bsCore_CheckGeometryResultReset(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSet3dObject(uint p0, BSCORE_CollisionObject p1, uint p2, uint p3)
        {
            return (BS_Result)SetNative(p0, "3dObject", 1, p1, p2, p3);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSet3dObjectModelState(uint p0, BSCORE_CollisionObject p1, BSCORE_ModelState p2)
        {
            return (BS_Result)SetNative(p0, "3dObjectModelState", 1, p1, p2);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 0, p1);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetBarriers(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Barriers", 0, p1, p2);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetEnd(uint p0, BSCORE_CollisionObject p1, uint p2, double p3)
        {
            return (BS_Result)SetNative(p0, "End", 1, p1, p2, p3);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetEvent(uint p0, BSCORE_CollisionEvent p1, int p2, int p3)
        {
            return (BS_Result)SetNative(p0, "Event", 1, p1, p2, p3);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetNoCollisionAtStart(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "NoCollisionAtStart", 0, p1);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetStart(uint p0, BSCORE_CollisionObject p1, uint p2, double p3)
        {
            return (BS_Result)SetNative(p0, "Start", 1, p1, p2, p3);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetToolPart(uint p0, BSCORE_CollisionObject p1, BSCORE_ToolPart p2)
        {
            return (BS_Result)SetNative(p0, "ToolPart", 1, p1, p2);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetTotallyInsideTest(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "TotallyInsideTest", 0, p1);
        }

        public static BS_Result bsCore_CollisionTestDescriptionSetType(uint p0, BSCORE_CollisionType p1)
        {
            return (BS_Result)SetNative(p0, "Type", 0, p1);
        }

        public static BS_Result bsCore_ComparisonCompare(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_ComparisonSetObject0(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "Object0", 0, p1);
        }

        public static BS_Result bsCore_ComparisonSetObject1(uint p0, uint p1, BSCORE_Model p2)
        {
            return (BS_Result)SetNative(p0, "Object1", 0, p1, p2);
        }

        public static BS_Result bsCore_ComparisonSetSampleAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "SampleAccuracy", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetAdjustAxis1(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "AdjustAxis1", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetApplyPos(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "ApplyPos", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetCollisionAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "CollisionAccuracy", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetCollisionBarriers(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "CollisionBarriers", 0, p1, p2);
        }

        public static BS_Result bsCore_CutDescriptionSetCollisionEvent(uint p0, BSCORE_CollisionEvent p1, int p2, int p3)
        {
            return (BS_Result)SetNative(p0, "CollisionEvent", 1, p1, p2, p3);
        }

        public static BS_Result bsCore_CutDescriptionSetCollisionNoCollisionAtStart(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "CollisionNoCollisionAtStart", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetCollisionToolPart(uint p0, BSCORE_ToolPart p1)
        {
            return (BS_Result)SetNative(p0, "CollisionToolPart", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetCollisionType(uint p0, BSCORE_CollisionType p1)
        {
            return (BS_Result)SetNative(p0, "CollisionType", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetEnableOptimizationAtomic(uint p0, int p1, int p2)
        {
            return (BS_Result)SetNative(p0, "EnableOptimizationAtomic", 0, p1, p2);
        }

        public static BS_Result bsCore_CutDescriptionSetEnableOuterPreview(uint p0, int p1, int p2)
        {
            return (BS_Result)SetNative(p0, "EnableOuterPreview", 0, p1, p2);
        }

        public static BS_Result bsCore_CutDescriptionSetEvent(uint p0, BSCORE_CutEvent p1, int p2, int p3)
        {
            return (BS_Result)SetNative(p0, "Event", 1, p1, p2, p3);
        }

        public static BS_Result bsCore_CutDescriptionSetMergeToolTraces(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "MergeToolTraces", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetOrientationAngleBound(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "OrientationAngleBound", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetRealTimeLimitSeconds(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "RealTimeLimitSeconds", 0, p1, p2);
        }

        public static BS_Result bsCore_CutDescriptionSetRemovalVolumeConnectedComponents(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "RemovalVolumeConnectedComponents", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetRespectAccuracyIntervalOnMillToolAxis(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "RespectAccuracyIntervalOnMillToolAxis", 0, p1, p2);
        }

        public static BS_Result bsCore_CutDescriptionSetSingleAccuracy(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "SingleAccuracy", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetTool(uint p0, uint p1, uint p2, BS_Tech p3)
        {
            return (BS_Result)SetNative(p0, "Tool", 0, p1, p2, p3);
        }

        public static BS_Result bsCore_CutDescriptionSetToolMotionEnd(uint p0, uint p1, double p2)
        {
            return (BS_Result)SetNative(p0, "ToolMotionEnd", 0, p1, p2);
        }

        public static BS_Result bsCore_CutDescriptionSetToolMotionStart(uint p0, uint p1, double p2)
        {
            return (BS_Result)SetNative(p0, "ToolMotionStart", 0, p1, p2);
        }

        public static BS_Result bsCore_CutDescriptionSetTotallyInsideTest(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "TotallyInsideTest", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSetUseGPUAcceleration(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UseGPUAcceleration", 0, p1);
        }

        public static BS_Result bsCore_CutDescriptionSignalCutStop(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_DedToolRemoveAllFaceMeshSubsets(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_DedToolRemoveFaceMeshSubset(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_DedToolRender(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_DedToolResetOffset(uint p0, BSCORE_ToolPart p1, double p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_DedToolSetLaserState(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "LaserState", 0, p1);
        }

        public static BS_Result bsCore_DedToolSetPosByMotion(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PosByMotion", 0, p1);
        }

        public static BS_Result bsCore_FaceMeshCheckGeometry(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_FaceMeshIdentifyVertices(uint p0, double p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_FaceMeshIdentifyVerticesAndWriteToFaceMesh(uint p0, double p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_FaceMeshSimplify(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_FaceMeshTriangulate(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_FaceMeshWriteToFaceMesh(uint p0, int p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_MillToolDescriptionSetAccuracy(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, double p3)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_MillToolDescriptionSetConvexificationAccuracy(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, double p3)
        {
            return (BS_Result)SetNative(p0, "ConvexificationAccuracy", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_MillToolDescriptionSetCutter(uint p0, uint p1, uint p2, uint p3)
        {
            return (BS_Result)SetNative(p0, "Cutter", 0, p1, p2, p3);
        }

        public static BS_Result bsCore_MillToolDescriptionSetFaceAngle(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, double p3)
        {
            return (BS_Result)SetNative(p0, "FaceAngle", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_MillToolDescriptionSetFaceId(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3)
        {
            return (BS_Result)SetNative(p0, "FaceId", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_MillToolDescriptionSetOffset(uint p0, BSCORE_ToolPart p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Offset", 1, p1, p2);
        }

        public static BS_Result bsCore_MillToolDescriptionSetShank(uint p0, uint p1, uint p2)
        {
            return (BS_Result)SetNative(p0, "Shank", 0, p1, p2);
        }

        public static BS_Result bsCore_MillToolRemoveAllFaceMeshSubsets(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_MillToolRemoveFaceMeshSubset(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_MillToolRender(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_MillToolResetOffset(uint p0, BSCORE_ToolPart p1, double p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_MillToolSetPosByMotion(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PosByMotion", 0, p1);
        }

        public static BS_Result bsCore_PerformCollisionTest(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PerformCut(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PerformCutCollision(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PerformCutIntersection(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PerformIntersection(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PolygonCuttingToolDescriptionSetAccuracy(uint p0, uint p1, uint p2, double p3)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_PolygonCuttingToolDescriptionSetConvexificationAccuracy(uint p0, uint p1, uint p2, double p3)
        {
            return (BS_Result)SetNative(p0, "ConvexificationAccuracy", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_PolygonCuttingToolDescriptionSetFaceAngle(uint p0, uint p1, uint p2, double p3)
        {
            return (BS_Result)SetNative(p0, "FaceAngle", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_PolygonCuttingToolDescriptionSetFaceId(uint p0, uint p1, uint p2, uint p3)
        {
            return (BS_Result)SetNative(p0, "FaceId", 2, p1, p2, p3);
        }

        public static BS_Result bsCore_PolygonCuttingToolDescriptionSetOffset(uint p0, uint p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Offset", 1, p1, p2);
        }

        public static BS_Result bsCore_PolygonCuttingToolDescriptionSetShank(uint p0, uint p1, uint p2)
        {
            return (BS_Result)SetNative(p0, "Shank", 0, p1, p2);
        }

        public static BS_Result bsCore_PolygonCuttingToolRemoveAllFaceMeshSubsets(uint p0, uint p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PolygonCuttingToolRemoveFaceMeshSubset(uint p0, uint p1, uint p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PolygonCuttingToolRender(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PolygonCuttingToolResetOffset(uint p0, uint p1, double p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_PolygonCuttingToolSetPosByMotion(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PosByMotion", 0, p1);
        }

        public static BS_Result bsCore_ProfileSimplify(uint p0, double p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_Render(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_SolidDescriptionSetAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 0, p1);
        }

        public static BS_Result bsCore_SolidDescriptionSetCone(uint p0, double p1, double p2, double p3)
        {
            return (BS_Result)SetNative(p0, "Cone", 0, p1, p2, p3);
        }

        public static BS_Result bsCore_SolidDescriptionSetConvexificationAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "ConvexificationAccuracy", 0, p1);
        }

        public static BS_Result bsCore_SolidDescriptionSetCylinder(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Cylinder", 0, p1, p2);
        }

        public static BS_Result bsCore_SolidDescriptionSetFaceAngle(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "FaceAngle", 0, p1);
        }

        public static BS_Result bsCore_SolidDescriptionSetFaceId(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "FaceId", 0, p1);
        }

        public static BS_Result bsCore_SolidDescriptionSetFaceMesh(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "FaceMesh", 0, p1);
        }

        public static BS_Result bsCore_SolidDescriptionSetForceMaterials(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "ForceMaterials", 0, p1);
        }

        public static BS_Result bsCore_SolidDescriptionSetProfileCylindricalSweep(uint p0, uint p1, double p2, double p3, int p4, double p5)
        {
            return (BS_Result)SetNative(p0, "ProfileCylindricalSweep", 0, p1, p2, p3, p4, p5);
        }

        public static BS_Result bsCore_SolidDescriptionSetProfileRevolve(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "ProfileRevolve", 0, p1);
        }

        public static BS_Result bsCore_SolidDescriptionSetProfileTaperSweep(uint p0, uint p1, double p2, double p3)
        {
            return (BS_Result)SetNative(p0, "ProfileTaperSweep", 0, p1, p2, p3);
        }

        public static BS_Result bsCore_SolidDescriptionSetSphere(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Sphere", 0, p1);
        }

        public static BS_Result bsCore_SolidRemoveAllFaceMeshSubsets(uint p0, BSCORE_Model p1, BSCORE_ModelState p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_SolidRemoveFaceMeshSubset(uint p0, BSCORE_Model p1, BSCORE_ModelState p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_SolidRender(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_SolidRenderDescriptionSetClippingMode(uint p0, BS_ClippingMode p1)
        {
            return (BS_Result)SetNative(p0, "ClippingMode", 0, p1);
        }

        public static BS_Result bsCore_SolidRenderDescriptionSetFaceMeshSubset(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "FaceMeshSubset", 0, p1);
        }

        public static BS_Result bsCore_SolidRenderDescriptionSetModel(uint p0, BSCORE_Model p1)
        {
            return (BS_Result)SetNative(p0, "Model", 0, p1);
        }

        public static BS_Result bsCore_SolidRenderDescriptionSetModelState(uint p0, BSCORE_ModelState p1)
        {
            return (BS_Result)SetNative(p0, "ModelState", 0, p1);
        }

        public static BS_Result bsCore_SolidRenderDescriptionSetOutline(uint p0, BS_OutlineMode p1)
        {
            return (BS_Result)SetNative(p0, "Outline", 0, p1);
        }

        public static BS_Result bsCore_SolidRenderDescriptionSetTransparency(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Transparency", 0, p1);
        }

        public static BS_Result bsCore_SolidSetPosByMotion(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PosByMotion", 0, p1);
        }

        public static BS_Result bsCore_SolidUpdateRevolveState(uint p0, BSCORE_Model p1, double p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_ToolRenderDescriptionSetClippingMode(uint p0, BS_ClippingMode p1)
        {
            return (BS_Result)SetNative(p0, "ClippingMode", 0, p1);
        }

        public static BS_Result bsCore_ToolRenderDescriptionSetFaceMeshSubset(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "FaceMeshSubset", 0, p1);
        }

        public static BS_Result bsCore_ToolRenderDescriptionSetModel(uint p0, BSCORE_Model p1)
        {
            return (BS_Result)SetNative(p0, "Model", 0, p1);
        }

        public static BS_Result bsCore_ToolRenderDescriptionSetOutline(uint p0, BS_OutlineMode p1)
        {
            return (BS_Result)SetNative(p0, "Outline", 0, p1);
        }

        public static BS_Result bsCore_ToolRenderDescriptionSetToolPart(uint p0, BSCORE_ToolPart p1)
        {
            return (BS_Result)SetNative(p0, "ToolPart", 0, p1);
        }

        public static BS_Result bsCore_ToolRenderDescriptionSetTransparency(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Transparency", 0, p1);
        }

        public static BS_Result bsCore_TurnToolDescriptionSetAccuracy(uint p0, BSCORE_Model p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 1, p1, p2);
        }

        public static BS_Result bsCore_TurnToolDescriptionSetConvexificationAccuracy(uint p0, BSCORE_Model p1, double p2)
        {
            return (BS_Result)SetNative(p0, "ConvexificationAccuracy", 1, p1, p2);
        }

        public static BS_Result bsCore_TurnToolDescriptionSetCutterTaperSweep(uint p0, uint p1, double p2, double p3, uint p4, uint p5)
        {
            return (BS_Result)SetNative(p0, "CutterTaperSweep", 0, p1, p2, p3, p4, p5);
        }

        public static BS_Result bsCore_TurnToolDescriptionSetFaceAngle(uint p0, BSCORE_Model p1, double p2)
        {
            return (BS_Result)SetNative(p0, "FaceAngle", 1, p1, p2);
        }

        public static BS_Result bsCore_TurnToolDescriptionSetFaceId(uint p0, BSCORE_Model p1, uint p2)
        {
            return (BS_Result)SetNative(p0, "FaceId", 1, p1, p2);
        }

        public static BS_Result bsCore_TurnToolDescriptionSetOffset(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Offset", 0, p1, p2);
        }

        public static BS_Result bsCore_TurnToolDescriptionSetShank(uint p0, uint p1, uint p2)
        {
            return (BS_Result)SetNative(p0, "Shank", 0, p1, p2);
        }

        public static BS_Result bsCore_TurnToolRemoveAllFaceMeshSubsets(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_TurnToolRemoveFaceMeshSubset(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_TurnToolRender(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_TurnToolResetOffset(uint p0, double p1, double p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_TurnToolSetPosByMotion(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PosByMotion", 0, p1);
        }

        public static BS_Result bsCore_WireToolDescriptionSetAccuracy(uint p0, BSCORE_Model p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 1, p1, p2);
        }

        public static BS_Result bsCore_WireToolDescriptionSetCutter(uint p0, double p1, double p2, double p3)
        {
            return (BS_Result)SetNative(p0, "Cutter", 0, p1, p2, p3);
        }

        public static BS_Result bsCore_WireToolDescriptionSetFaceAngle(uint p0, BSCORE_Model p1, double p2)
        {
            return (BS_Result)SetNative(p0, "FaceAngle", 1, p1, p2);
        }

        public static BS_Result bsCore_WireToolDescriptionSetFaceId(uint p0, BSCORE_Model p1, uint p2)
        {
            return (BS_Result)SetNative(p0, "FaceId", 1, p1, p2);
        }

        public static BS_Result bsCore_WireToolDescriptionSetShank(uint p0, uint p1, uint p2, uint p3, uint p4)
        {
            return (BS_Result)SetNative(p0, "Shank", 0, p1, p2, p3, p4);
        }

        public static BS_Result bsCore_WireToolRemoveAllFaceMeshSubsets(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WireToolRemoveFaceMeshSubset(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WireToolRender(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WireToolResetCutter(uint p0, double p1, double p2, double p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WireToolSetPosByMotion(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PosByMotion", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Accuracy", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetCone(uint p0, double p1, double p2, double p3)
        {
            return (BS_Result)SetNative(p0, "Cone", 0, p1, p2, p3);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetConvexificationAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "ConvexificationAccuracy", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetCylinder(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Cylinder", 0, p1, p2);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetFaceAngle(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "FaceAngle", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetFaceId(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "FaceId", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetFaceMesh(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "FaceMesh", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetForceMaterials(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "ForceMaterials", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetProfileCylindricalSweep(uint p0, uint p1, double p2, double p3, int p4, double p5)
        {
            return (BS_Result)SetNative(p0, "ProfileCylindricalSweep", 0, p1, p2, p3, p4, p5);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetProfileRevolve(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "ProfileRevolve", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetProfileTaperSweep(uint p0, uint p1, double p2, double p3)
        {
            return (BS_Result)SetNative(p0, "ProfileTaperSweep", 0, p1, p2, p3);
        }

        public static BS_Result bsCore_WorkpieceDescriptionSetSphere(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Sphere", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceDifference(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceIntersect(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceMerge(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceOptimize(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceRemoveAllFaceMeshSubsets(uint p0, BSCORE_ModelState p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceRemoveConnectedComponent(uint p0, uint p1, int p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceRemoveFaceMeshSubset(uint p0, BSCORE_ModelState p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceRender(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceRenderDescriptionSetClippingMode(uint p0, BS_ClippingMode p1)
        {
            return (BS_Result)SetNative(p0, "ClippingMode", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceRenderDescriptionSetFaceMeshSubset(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "FaceMeshSubset", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceRenderDescriptionSetModelState(uint p0, BSCORE_ModelState p1)
        {
            return (BS_Result)SetNative(p0, "ModelState", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceRenderDescriptionSetOutline(uint p0, BS_OutlineMode p1)
        {
            return (BS_Result)SetNative(p0, "Outline", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceRenderDescriptionSetTransparency(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "Transparency", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceSetPosByMotion(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PosByMotion", 0, p1);
        }

        public static BS_Result bsCore_WorkpieceSimplify(uint p0, double p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceTriangulate(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceUpdateDefaultState(uint p0, double p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsCore_WorkpieceUpdateRevolveState(uint p0, double p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_CameraHome(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_CameraPinCameraToObject(uint p0, uint p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_CameraReset(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_CameraSetFieldOfViewAngle(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "FieldOfViewAngle", 0, p1);
        }

        public static BS_Result bsGfx_CameraSetFieldOfViewAngleWhileAdjustingViewDistance(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "FieldOfViewAngleWhileAdjustingViewDistance", 0, p1);
        }

        public static BS_Result bsGfx_CameraSetFocalLength(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "FocalLength", 0, p1);
        }

        public static BS_Result bsGfx_CameraSetStereographicSettings(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "StereographicSettings", 0, p1, p2);
        }

        public static BS_Result bsGfx_CameraSetView(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "View", 0, p1);
        }

        public static BS_Result bsGfx_CameraSetViewDistanceWhileAdjustingFieldOfViewAngle(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "ViewDistanceWhileAdjustingFieldOfViewAngle", 0, p1);
        }

        public static BS_Result bsGfx_CameraSetZoomMode(uint p0, BSGFX_ZoomMode p1)
        {
            return (BS_Result)SetNative(p0, "ZoomMode", 0, p1);
        }

        public static BS_Result bsGfx_CameraShift(uint p0, double p1, double p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_CameraZoom(uint p0, double p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_GfxForceRedraw(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static unsafe BS_Result bsGfx_GfxForwardMouseEvents(uint p0, HWND__* p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_GfxRedraw(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_GfxRemoveAllObjectContainers(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_GfxRemoveObjectContainer(uint p0, uint p1, int p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_GfxSetAdvancedFeaturesSettings(uint p0, int p1, int p2, int p3)
        {
            return (BS_Result)SetNative(p0, "AdvancedFeaturesSettings", 0, p1, p2, p3);
        }

        public static BS_Result bsGfx_GfxSetCamera(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "Camera", 0, p1);
        }

        public static BS_Result bsGfx_GfxSetLightEnabled(uint p0, uint p1, int p2)
        {
            return (BS_Result)SetNative(p0, "LightEnabled", 1, p1, p2);
        }

        public static BS_Result bsGfx_GfxSetMaximumNumberFramesPerSecond(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "MaximumNumberFramesPerSecond", 0, p1);
        }

        public static BS_Result bsGfx_GfxSetMessageOnViewChanged(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "MessageOnViewChanged", 0, p1);
        }

        public static BS_Result bsGfx_GfxSetRenderAsynchronous(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "RenderAsynchronous", 0, p1);
        }

        public static BS_Result bsGfx_GfxSetStereographicEnabled(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "StereographicEnabled", 0, p1);
        }

        public static BS_Result bsGfx_GfxSetUserLighting(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UserLighting", 0, p1);
        }

        public static BS_Result bsGfx_GfxSetWaitForVerticalRefresh(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "WaitForVerticalRefresh", 0, p1);
        }

        public static BS_Result bsGfx_GfxUpdateDpGraphics(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_ObjectContainerClear(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsGfx_ObjectContainerRemove(uint p0, uint p1, int p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_AxesMotionContainerIgnoreAxisLimits(uint p0, uint p1, int p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_AxesMotionContainerIgnoreCollisionPair(uint p0, uint p1, BSCORE_ToolPart p2, uint p3, BSCORE_ToolPart p4, BSMACHINE_CollisionIgnoreLevel p5)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_AxesMotionContainerRemoveFrontMotions(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_AxesMotionContainerResetIgnoreData(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_AxesMotionContainerSetIgnoreAllCollisionPairs(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "IgnoreAllCollisionPairs", 0, p1);
        }

        public static BS_Result bsMachine_BaseClassWithAnnotationsRemoveAllAnnotations(uint p0)
        {
            return (BS_Result)RemoveValues(p0, "Map:Annotation");
        }

        public static BS_Result bsMachine_GdmlInfoIteratorGotoNextProperty(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_GdmlInfoIteratorGotoNextSection(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineCalcPermanentCollisionsOverMultipleAxes(uint p0, uint p1, double p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineChangeTagAtCollisionDataLayer(uint p0, uint p1, int p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineDescriptionRemoveAllAliasNames(uint p0)
        {
            return (BS_Result)RemoveValues(p0, "Map:AliasName");
        }

        public static BS_Result bsMachine_MachineDescriptionSetCalcPermanentCollisions(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "CalcPermanentCollisions", 0, p1);
        }

        public static BS_Result bsMachine_MachineDescriptionSetMotionAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "MotionAccuracy", 0, p1);
        }

        public static BS_Result bsMachine_MachineDescriptionSetPermanentCollisionsCalculationResolution(uint p0, double p1, uint p2)
        {
            return (BS_Result)SetNative(p0, "PermanentCollisionsCalculationResolution", 0, p1, p2);
        }

        public static BS_Result bsMachine_MachineDescriptionValidate(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineDisablePermanentCollisionLayer(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineEnterModificationMode(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineLeaveModificationMode(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineMarkAsClamped(uint p0, uint p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineMarkAsHeld(uint p0, uint p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineMarkAsReleased(uint p0, uint p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetAccelerations(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Accelerations", 0, p1, p2);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetAxisValue(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "AxisValue", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetDesignValue(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "DesignValue", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetFeedRates(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "FeedRates", 0, p1, p2);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetLimits(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "Limits", 0, p1, p2);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetLockTimes(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "LockTimes", 0, p1, p2);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetManualAxis(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "ManualAxis", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetPositionsAsSequence(uint p0, double p1, double p2, uint p3)
        {
            return (BS_Result)SetNative(p0, "PositionsAsSequence", 0, p1, p2, p3);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetUseAccelerations(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UseAccelerations", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetUseAxis(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UseAxis", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetUseAxisLimits(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UseAxisLimits", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetUseLockTimes(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UseLockTimes", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeAxisBaseSetUsePositions(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UsePositions", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeBaseRemoveAllMountings(uint p0)
        {
            return (BS_Result)RemoveValues(p0, "Map:Mounting");
        }

        public static BS_Result bsMachine_MachineNodeBaseSetCollisionBarriers(uint p0, double p1, double p2, int p3)
        {
            return (BS_Result)SetNative(p0, "CollisionBarriers", 1, p1, p2, p3);
        }

        public static BS_Result bsMachine_MachineNodeBaseSetDetailLevel(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "DetailLevel", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeBaseValidateComponent(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineNodeCutterSetCutterType(uint p0, BS_ToolType p1)
        {
            return (BS_Result)SetNative(p0, "CutterType", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeCutterToolBaseRemoveAllCorrectionData(uint p0)
        {
            return (BS_Result)RemoveValues(p0, "Map:CorrectionData");
        }

        public static BS_Result bsMachine_MachineNodeCutterToolBaseRemoveAllTechnologyData(uint p0)
        {
            return (BS_Result)RemoveValues(p0, "Map:TechnologyData");
        }

        public static BS_Result bsMachine_MachineNodeCutterToolBaseRemoveCorrectionData(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineNodeCutterToolBaseSetTechnologyTypes(uint p0, BS_Tech p1)
        {
            return (BS_Result)SetNative(p0, "TechnologyTypes", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeFixtureSetAutomaticMode(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "AutomaticMode", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeFixtureSetClampCheckType(uint p0, BSMACHINE_ClampCheckType p1)
        {
            return (BS_Result)SetNative(p0, "ClampCheckType", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeFixtureSetClampDistance(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "ClampDistance", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeFixtureSetClampType(uint p0, BSMACHINE_ClampType p1)
        {
            return (BS_Result)SetNative(p0, "ClampType", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeJawSetClampDistance(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "ClampDistance", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeJawSetClampRange(uint p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "ClampRange", 0, p1, p2);
        }

        public static BS_Result bsMachine_MachineNodeMacroReferenceRemoveAllMacroParameters(System.IntPtr p0)
        {
            return (BS_Result)RemoveValues(p0, "Map:MacroParameter");
        }

        public static BS_Result bsMachine_MachineNodeMacroReferenceRemoveMacroParameter(System.IntPtr p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineNodeMacroReferenceSetMacroVersion(System.IntPtr p0, double p1)
        {
            return (BS_Result)SetNative(p0, "MacroVersion", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeMagazineSetCapacity(System.IntPtr p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "Capacity", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeMagazineSetMagazineType(System.IntPtr p0, BSMACHINE_MagazineType p1)
        {
            return (BS_Result)SetNative(p0, "MagazineType", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeRotationAxisSetMaxRpm(System.IntPtr p0, int p1)
        {
            return (BS_Result)SetNative(p0, "MaxRpm", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeRotationAxisSetRatioRpm(System.IntPtr p0, double p1)
        {
            return (BS_Result)SetNative(p0, "RatioRpm", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeRotationAxisSetSpindleAccelerations(System.IntPtr p0, double p1, double p2)
        {
            return (BS_Result)SetNative(p0, "SpindleAccelerations", 0, p1, p2);
        }

        public static BS_Result bsMachine_MachineNodeRotationAxisSetUseSpindle(System.IntPtr p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UseSpindle", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeRotationAxisSetUseSpindleAccelerations(System.IntPtr p0, int p1)
        {
            return (BS_Result)SetNative(p0, "UseSpindleAccelerations", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeShapeBaseSetSolid(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "Solid", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeToolCarrierRemoveAllMagazineReferences(uint p0)
        {
            return (BS_Result)RemoveValues(p0, "Map:MagazineReference");
        }

        public static BS_Result bsMachine_MachineNodeToolCarrierRemoveMagazineReference(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineNodeToolCarrierSetDirectDrive(uint p0, BSMACHINE_DirectDriveType p1)
        {
            return (BS_Result)SetNative(p0, "DirectDrive", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeToolSetDriven(System.IntPtr p0, int p1)
        {
            return (BS_Result)SetNative(p0, "Driven", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeToolSetToolActivationState(System.IntPtr p0, int p1)
        {
            return (BS_Result)SetNative(p0, "ToolActivationState", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeToolSetToolType(System.IntPtr p0, BS_ToolType p1)
        {
            return (BS_Result)SetNative(p0, "ToolType", 0, p1);
        }

        public static BS_Result bsMachine_MachineNodeWorkpieceSplitKeepBiggestPart(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachinePassNode(uint p0, uint p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineRelease(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineRemoveAllCollisionDataLayers(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineRemoveCollisionDataLayer(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetLaserState(uint p0, uint p1, int p2)
        {
            return (BS_Result)SetNative(p0, "LaserState", 1, p1, p2);
        }

        public static BS_Result bsMachine_MachineSetMotionAccuracy(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "MotionAccuracy", 0, p1);
        }

        public static BS_Result bsMachine_MachineSetPermanentCollisionLayer(uint p0, uint p1)
        {
            return (BS_Result)SetNative(p0, "PermanentCollisionLayer", 0, p1);
        }

        public static BS_Result bsMachine_MachineSetRemovalVolumeConnectedComponents(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "RemovalVolumeConnectedComponents", 0, p1);
        }

        public static BS_Result bsMachine_MachineSetRemovalVolumeConnectedComponentsRelative(uint p0, double p1)
        {
            return (BS_Result)SetNative(p0, "RemovalVolumeConnectedComponentsRelative", 0, p1);
        }

        public static BS_Result bsMachine_MachineSetSimulationCollisionDetectionEnabled(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "SimulationCollisionDetectionEnabled", 0, p1);
        }

        public static BS_Result bsMachine_MachineSetSimulationMode(uint p0, BSMACHINE_SimulationMode p1)
        {
            return (BS_Result)SetNative(p0, "SimulationMode", 0, p1);
        }

        public static BS_Result bsMachine_MachineSetWorkpieceToolCollisionBarrierDisabled(uint p0, int p1)
        {
            return (BS_Result)SetNative(p0, "WorkpieceToolCollisionBarrierDisabled", 0, p1);
        }

        public static BS_Result bsMachine_MachineSetupRemoveAllAxisModifications(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveAllCollisionData(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveAllComponents(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveAllFixtureData(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveAllJawData(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveAxisModification(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveCollisionData(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveComponent(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveFixtureData(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_MachineSetupRemoveJawData(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_OneAxisCollisionTest(uint p0, uint p1, double p2, double p3, uint p4, uint p5)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_PerformMotion(uint p0, uint p1, double p2, uint p3, double p4, uint p5)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_PerformMotionWithRealTimeLimit(uint p0, uint p1, double p2, uint p3, double p4, double p5, uint p6)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_PerformWholeMotion(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_RayIntersection(uint p0, uint p1, uint p2)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_RenderTreeClearSettings(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_RenderTreePopMachineNodePositionFromRenderStack(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_RenderTreePushMachineNodePositionOnRenderStack(uint p0, uint p1)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_RenderTreeRender(uint p0)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_SetAxesWithoutMotion(uint p0, uint p1, double p2, uint p3)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_StaticCollisionTest(uint p0, uint p1, uint p2, uint p3, int p4)
        {
            return (BS_Result)CheckHandle(p0);
        }

        public static BS_Result bsMachine_StaticCollisionTestAtPosition(uint p0, uint p1, uint p2, uint p3, int p4, uint p5, uint p6, double p7)
        {
            return (BS_Result)CheckHandle(p0);
        }
    }
}
