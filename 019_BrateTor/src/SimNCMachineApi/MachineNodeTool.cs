/*
 * Wraps a tool machine node with three natively stored settings: whether it is driven, whether it
 * is active, and its tool type. Plain Set methods call bsMachine_ functions with Handle and return
 * EResult. X methods, and the properties built on them, throw SimNCException with BSInfo for
 * anything but SUCCESS. Booleans cross to native code as Int32, with true as -1 and false as 0,
 * and the tool type is cast from EToolType to BS_ToolType by numeric value.
 */
using System;

namespace BrateTor.SimNCMachineApi
{
    public partial class MachineNodeTool: MachineNodeCutterToolBase
    {
        /// <summary>
        /// Reports MACHINE_NODE, like the other node classes.
        /// </summary>
        public override BrateTor.SimNCApiBasics.EHandleType HandleType
        {
            get
            {
                return BrateTor.SimNCApiBasics.EHandleType.MACHINE_NODE;
            }
        }
        /// <summary>
        /// Static factory that returns a new tool node from Create. It throws when Create does not
        /// report SUCCESS.
        /// </summary>
        public static MachineNodeTool XCreate()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            MachineNodeTool newHandle = null;
            resultValue = Create( out newHandle );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return newHandle;
        }
        /// <summary>
        /// Driven flag. Reading or assigning it can throw SimNCException.
        /// </summary>
        public Boolean Driven { get { return XGetDriven(); } set { XSetDriven(value); } }
        public Boolean XGetDriven()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            Boolean o_driven = true;
            resultValue = GetDriven( out o_driven);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_driven;
        }
        /// <summary>
        /// Activation flag, backed by XGetToolActivationState and XSetToolActivationState.
        /// </summary>
        public Boolean ToolActivationState { get { return XGetToolActivationState(); } set { XSetToolActivationState(value); } }
        public Boolean XGetToolActivationState()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            Boolean o_isActive = true;
            resultValue = GetToolActivationState( out o_isActive);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_isActive;
        }
        /// <summary>
        /// Tool type. Assignment goes through SetToolType and its enum cast.
        /// </summary>
        public BrateTor.SimNCApiBasics.EToolType ToolType { get { return XGetToolType(); } set { XSetToolType(value); } }
        public BrateTor.SimNCApiBasics.EToolType XGetToolType()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            BrateTor.SimNCApiBasics.EToolType o_toolType = BrateTor.SimNCApiBasics.EToolType.MILLTOOL;
            resultValue = GetToolType( out o_toolType);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_toolType;
        }
        /// <summary>
        /// Sets the driven flag and throws on any code other than SUCCESS.
        /// </summary>
        public void XSetDriven( Boolean i_driven )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetDriven( i_driven );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Returns the native code for the driven flag without throwing.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetDriven( Boolean i_driven )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
// Starts at -1 for true. For false, ~(-1) gives 0, so the native side receives -1 or 0.
Int32 __i_driven = -1;
if ( i_driven == false )
{
__i_driven = ~__i_driven;
}
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeToolSetDriven( (IntPtr) Handle, (Int32) __i_driven );
// A code carrying the ERROR_TBB_NOT_UP_TO_DATE bit returns at once. Exceptions from the native
// call are not caught.
if( (resultValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
{
return resultValue;
}
}
finally
{
}
;  return resultValue;
        }
        /// <summary>
        /// Sets the activation flag and throws on failure.
        /// </summary>
        public void XSetToolActivationState( Boolean i_isActive )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetToolActivationState( i_isActive );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        public BrateTor.SimNCApiBasics.EResult SetToolActivationState( Boolean i_isActive )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
// Same encoding as SetDriven: true sends -1, and false sends ~(-1), which is 0.
Int32 __i_isActive = -1;
if ( i_isActive == false )
{
__i_isActive = ~__i_isActive;
}
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeToolSetToolActivationState( (IntPtr) Handle, (Int32) __i_isActive );
if( (resultValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
{
return resultValue;
}
}
finally
{
}
;  return resultValue;
        }
        /// <summary>
        /// Sets the tool type and throws on failure.
        /// </summary>
        public void XSetToolType( BrateTor.SimNCApiBasics.EToolType i_toolType )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetToolType( i_toolType );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        public BrateTor.SimNCApiBasics.EResult SetToolType( BrateTor.SimNCApiBasics.EToolType i_toolType )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
// The cast to BS_ToolType keeps the integer value, so each EToolType member has to match the
// native member of the same value.
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeToolSetToolType( (IntPtr) Handle, (BS_ToolType) i_toolType );
if( (resultValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
{
return resultValue;
}
}
finally
{
}
;  return resultValue;
        }
    }
}
