#pragma warning disable CS1591	// disable warning for missing XML comment

using System.Runtime.InteropServices;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using BrateTor.SimNCCoreApi;

namespace BrateTor.SimNCControllerApi
{
  public partial class Controller : BaseClassWithAnnotations
  {
    #region additional methods

    /// <summary>Apply setup to controller. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-2.00
    /// </summary>
    public EResult ApplySetup(ControllerSetup i_controllerSetup)
    {
      // Only the setup's handle crosses to native code, never the managed object.
      uint xControllerSetupHandle;
      EResult eResult = EResult.SUCCESS;

      // Dereferencing a null setup throws NullReferenceException here, before any native call.
      xControllerSetupHandle = i_controllerSetup.Handle;

      eResult = (EResult)NativeMethods.bsController_ControllerApplySetup (Handle, xControllerSetupHandle);
      // This branch and the final return both hand back the same native code, so the result is
      // always passed through unchanged.
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Clear controller collision data. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult ClearCollisionData()
    {
      EResult eResult;

      // The native code is cast straight to EResult, so flag bits set by native code are kept.
      eResult = (EResult)NativeMethods.bsController_ControllerClearCollisionData( Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Destroy controller. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult DestroyController()
    {
      EResult eResult;

      // The managed object is not released here, only the native controller behind Handle.
      eResult = (EResult)NativeMethods.bsController_ControllerDestroyController( Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Ignore collision of two nodes. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult IgnoreCollisionPair(MachineNodeBase        i_first,
                                       EToolPart              i_tool0Part,
                                       MachineNodeBase        i_second,
                                       EToolPart              i_tool1Part,
                                       ECollisionIgnoreLevel     i_collisionIgnoreLevel)
    {
      EResult eResult;

      // Handles are read before the call, so a null node throws in managed code, not in native
      // code.
      uint xFirstHandle = i_first.Handle;

      uint xSecondHandle = i_second.Handle;

      // Each tool part goes right after the handle of its own node, matching the native argument
      // order.
      eResult = (EResult)NativeMethods.bsController_ControllerIgnoreCollisionPair( Handle, xFirstHandle, i_tool0Part, xSecondHandle, i_tool1Part, i_collisionIgnoreLevel );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Pass a component to a new parent component. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult PassComponent( MachineComponent i_object,
                                 MachineComponent i_target,
                                 int              i_targetIndex,
                                 [MarshalAs (UnmanagedType.U1)] bool i_adaptTransformation)
    {
      uint xObjectHandle = i_object.Handle;

      uint xTargetHandle = i_target.Handle;

      // Native code takes an int flag. True is passed as -1 (all bits set) and false as 0.
      int xAdaptTransformation = i_adaptTransformation ? -1 : 0;

      // The native code is returned directly, with no ERROR_TBB_NOT_UP_TO_DATE test as in the
      // other methods here.
      return (EResult)NativeMethods.bsController_ControllerPassComponent( Handle, xObjectHandle, xTargetHandle, i_targetIndex, xAdaptTransformation );
    }
      
    /// <summary>Perform simulation. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-2.00
    /// </summary>
    public EResult PerformSimulation(double                   i_stopTime,
                                     double                   i_stopWindowSize,
                                     double                   i_realTimeLimit,
                                     EStopCondition           i_stopCondition,
                                     SimulationResult         i_simulationResult)
    {
      EResult eResult;

      // The result object has to exist before the call, because native code fills it through its
      // handle.
      uint xResultHandle = i_simulationResult.Handle;

      // Stop time, window size and real-time limit go through unchanged as doubles. Checking them
      // is left to native code.
      eResult = (EResult)NativeMethods.bsController_ControllerPerformSimulation( Handle, i_stopTime, i_stopWindowSize, i_realTimeLimit, i_stopCondition, xResultHandle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Recheck auto fixtures. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult RecheckAutomaticFixtures(MachineNodeBase i_machineNodeBase)
    {
      EResult eResult;

      // A null node throws here before the native call.
      uint xMachineNodeBaseHandle = i_machineNodeBase.Handle;

      eResult = (EResult)NativeMethods.bsController_ControllerRecheckAutomaticFixtures( Handle, xMachineNodeBaseHandle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Recheck controller collision data. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult RecheckCollisionData()
    {
      EResult eResult;

      eResult = (EResult)NativeMethods.bsController_ControllerRecheckCollisionData( Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Remove all reference axis positions. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult RemoveAllReferenceAxisPositions()
    {
      EResult eResult;

      // No argument other than the controller handle. All reference axis positions of this
      // controller are affected.
      eResult = (EResult)NativeMethods.bsController_ControllerRemoveAllReferenceAxisPositions( Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Remove all reference coordinate system positions. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult RemoveAllReferenceCoordinateSystemPositions()
    {
      EResult eResult;

      // Affects every coordinate system, unlike RemoveAllReferencePositionsOfCoordinateSystem.
      eResult = (EResult)NativeMethods.bsController_ControllerRemoveAllReferenceCoordinateSystemPositions( Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Remove component. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult RemoveComponent(MachineComponent i_machineComponent)
    {
      EResult eResult;

      // The component's handle is read first, so a null component fails in managed code.
      uint xMachineComponentHandle = i_machineComponent.Handle;

      eResult = (EResult)NativeMethods.bsController_ControllerRemoveComponent( Handle, xMachineComponentHandle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Reset NC program. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult ResetNCProgram()
    {
      EResult eResult;

      // Takes no argument other than the controller handle.
      eResult = (EResult)NativeMethods.bsController_ControllerResetNCProgram( Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Set acceleration accuracy. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SetAccelerationAccuracy(double i_linearVelocityFeed,
                                           double i_rotationVelocityFeed,
                                           double i_linearVelocityRapid,
                                           double i_rotationVelocityRapid)
    {
      EResult eResult;

      // The argument order must match the native signature: linear feed, rotation feed, linear
      // rapid, rotation rapid.
      eResult = (EResult)NativeMethods.bsController_ControllerSetAccelerationAccuracy( Handle, i_linearVelocityFeed, i_rotationVelocityFeed, i_linearVelocityRapid, i_rotationVelocityRapid );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }

      return eResult;
    }

    /// <summary>Ignore acceleration. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SetIgnoreAcceleration([MarshalAs (UnmanagedType.U1)] bool i_ignore)
    {
      EResult eResult;

      // Native code takes an int flag: -1 for true, 0 for false.
      int xIgnore = i_ignore ? -1 : 0;

      eResult = (EResult)NativeMethods.bsController_ControllerSetIgnoreAcceleration( Handle, xIgnore );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }

      return eResult;
    }
      
    /// <summary>Interpolate acceleration. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SetInterpolateAcceleration([MarshalAs (UnmanagedType.U1)] bool i_active)
    {
      EResult eResult;

      // Same int encoding as SetIgnoreAcceleration: -1 for true, 0 for false.
      int xActive = i_active ? -1 : 0;

      eResult = (EResult)NativeMethods.bsController_ControllerSetInterpolateAcceleration( Handle, xActive );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }

      return eResult;
    }
      
    /// <summary>Set maximum number of machine motions. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SetMaximumNumberOfMachineMotions(uint i_numberOfMotions)
    {
      EResult eResult;

      // The unsigned count goes to native code as is, so zero is passed on unchanged.
      eResult = (EResult)NativeMethods.bsController_ControllerSetMaximumNumberOfMachineMotions( Handle, i_numberOfMotions );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }

      return eResult;
    }     
      
    /// <summary>Set path accuracy. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SetPathAccuracy(double i_pathAccuracy)
    {
      EResult eResult;

      // The double goes to native code unchanged. Any range check happens on the native side.
      eResult = (EResult)NativeMethods.bsController_ControllerSetPathAccuracy( Handle, i_pathAccuracy );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
        
      return eResult;
    }
      
    /// <summary>Set NC program input accuracy. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SetProgramInputAccuracy(double i_inputAccuracy)
    {
      EResult eResult;

      // Passed through unchanged, like the path accuracy.
      eResult = (EResult)NativeMethods.bsController_ControllerSetProgramInputAccuracy( Handle, i_inputAccuracy );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
        
      return eResult;
    }
	  
    /// <summary>Set target machine node of removed machine component trees.<br/>
    /// Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SetTargetOfRemovedNodes(MachineNodeBase i_target)
    {
      EResult eResult;

      // A null target throws here, so this cannot be used to clear the target by passing null.
      uint xTargetHandle = i_target.Handle;
    	
      eResult = (EResult)NativeMethods.bsController_ControllerSetTargetOfRemovedNodes( Handle, xTargetHandle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
        
      return eResult;
    }
      
    /// <summary>Signaling simulation stop (done during progress listening to stop the simulation current run). Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SignalSimulationStop()
    {
      EResult eResult;

      // Only signals the stop. The running PerformSimulation call ends the run and returns on its
      // own.
      eResult = (EResult)NativeMethods.bsController_ControllerSignalSimulationStop( Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }
      return eResult;
    }
      
    /// <summary>Swap components. Only valid if <see cref="SimNCException"/> is disabled.<br/>
    /// @b API-1.00
    /// </summary>
    public EResult SwapComponents(MachineComponent i_object0, MachineComponent i_object1)
    {
      EResult eResult;

      // Both handles are read before the native call, so a null argument fails before any swap
      // starts.
      uint object0Handle = i_object0.Handle;

      uint object1Handle = i_object1.Handle;

      eResult = (EResult)NativeMethods.bsController_ControllerSwapComponents( Handle, object0Handle, object1Handle );
      if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
      {
        return eResult;
      }

      return eResult;
    }

    #endregion
  }
}
