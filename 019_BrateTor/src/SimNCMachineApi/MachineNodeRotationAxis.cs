/*
 * Wraps a rotation axis node whose spindle settings are stored natively: maximum rpm, an rpm
 * ratio, a rotation center point, whether a spindle is used, and acceleration settings. Plain Set
 * methods call bsMachine_ native functions with Handle and return EResult. X methods throw
 * SimNCException built from BSInfo for any code other than SUCCESS, and the properties route
 * through them. Boolean inputs are turned into Int32 before the native call, with true sent as -1
 * and false as 0. The acceleration flag has no property getter and is read back together with both
 * rates through XGetSpindleAccelerations.
 */
using System;

namespace BrateTor.SimNCMachineApi
{
    public partial class MachineNodeRotationAxis: MachineNodeAxisBase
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
        /// Static factory that returns a new axis node from Create. It throws SimNCException when
        /// Create does not report SUCCESS.
        /// </summary>
        public static MachineNodeRotationAxis XCreate()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            MachineNodeRotationAxis newHandle = null;
            resultValue = Create( out newHandle );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return newHandle;
        }
        /// <summary>
        /// Signed 32-bit limit. SetMaxRpm forwards a negative value to native code as is.
        /// </summary>
        public Int32 MaxRpm { get { return XGetMaxRpm(); } set { XSetMaxRpm(value); } }
        public Int32 XGetMaxRpm()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            Int32 o_maxRpm = 0;
            resultValue = GetMaxRpm( out o_maxRpm);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_maxRpm;
        }
        /// <summary>
        /// Double ratio. Both accessors throw when the native call fails.
        /// </summary>
        public Double RatioRpm { get { return XGetRatioRpm(); } set { XSetRatioRpm(value); } }
        public Double XGetRatioRpm()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            Double o_ratioRpm = (double)(-1e+300);
            resultValue = GetRatioRpm( out o_ratioRpm);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_ratioRpm;
        }
        /// <summary>
        /// SPoint3 center, read and written through XGetRotationCenter and XSetRotationCenter.
        /// </summary>
        public BrateTor.SimNCApiBasics.SPoint3 RotationCenter { get { return XGetRotationCenter(); } set { XSetRotationCenter(value); } }
        public BrateTor.SimNCApiBasics.SPoint3 XGetRotationCenter()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            BrateTor.SimNCApiBasics.SPoint3 o_rotationCenter = new BrateTor.SimNCApiBasics.SPoint3();
            resultValue = GetRotationCenter( out o_rotationCenter);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_rotationCenter;
        }
        /// <summary>
        /// Reads the use flag and both rates in one call. This is how the flag set by
        /// UseSpindleAccelerations is read back, since that property has no getter.
        /// </summary>
        public void XGetSpindleAccelerations( out bool o_useAccelerations, out double o_acceleration, out double o_deceleration  )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = GetSpindleAccelerations( out o_useAccelerations, out o_acceleration, out o_deceleration );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Spindle switch, backed by XGetUseSpindle and XSetUseSpindle.
        /// </summary>
        public Boolean UseSpindle { get { return XGetUseSpindle(); } set { XSetUseSpindle(value); } }
        public Boolean XGetUseSpindle()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            Boolean o_useSpindle = true;
            resultValue = GetUseSpindle( out o_useSpindle);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_useSpindle;
        }
        /// <summary>
        /// Sets the maximum rpm and throws on any code other than SUCCESS.
        /// </summary>
        public void XSetMaxRpm( Int32 i_maxRpm )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetMaxRpm( i_maxRpm );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Returns the native code for the new maximum rpm without throwing. It uses the same try,
        /// bit test and return steps as the other plain setters.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetMaxRpm( Int32 i_maxRpm )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
// The Int32 is forwarded unchanged, so 0 or a negative value reaches the native side.
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeRotationAxisSetMaxRpm( (IntPtr) Handle, (Int32) i_maxRpm );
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
        /// Sets the rpm ratio and throws on failure.
        /// </summary>
        public void XSetRatioRpm( Double i_ratioRpm )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetRatioRpm( i_ratioRpm );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Forwards the ratio as a double and returns the native code. No sign or range check is
        /// made here.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetRatioRpm( Double i_ratioRpm )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeRotationAxisSetRatioRpm( (IntPtr) Handle, (Double) i_ratioRpm );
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
        /// Sets the rotation center through SetRotationCenter and throws on failure.
        /// </summary>
        public void XSetRotationCenter( BrateTor.SimNCApiBasics.SPoint3 i_rotationCenter )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetRotationCenter( i_rotationCenter );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Sets both rates in one call. The use flag is set separately through
        /// XSetUseSpindleAccelerations.
        /// </summary>
        public void XSetSpindleAccelerations( double i_acceleration, double i_deceleration )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetSpindleAccelerations( i_acceleration, i_deceleration );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Passes acceleration and deceleration unchanged to native code and returns its code.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetSpindleAccelerations( double i_acceleration, double i_deceleration )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeRotationAxisSetSpindleAccelerations( (IntPtr) Handle, (double) i_acceleration, (double) i_deceleration );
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
        public void XSetUseSpindle( Boolean i_useSpindle )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetUseSpindle( i_useSpindle );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Sends the spindle flag to native code as an integer and returns the result code.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetUseSpindle( Boolean i_useSpindle )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
// Encodes the flag as an Int32 that starts at -1, with all bits set, for true. Worked example: for
// false it becomes ~(-1), which is 0, so the native side only ever receives -1 or 0.
Int32 __i_useSpindle = -1;
if ( i_useSpindle == false )
{
__i_useSpindle = ~__i_useSpindle;
}
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeRotationAxisSetUseSpindle( (IntPtr) Handle, (Int32) __i_useSpindle );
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
        /// Write-only. Read the flag back through XGetSpindleAccelerations.
        /// </summary>
        public Boolean UseSpindleAccelerations { set { XSetUseSpindleAccelerations(value); } }
        public void XSetUseSpindleAccelerations( Boolean i_useAccelerations )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetUseSpindleAccelerations( i_useAccelerations );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Sends the acceleration flag to native code and returns its code without throwing.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetUseSpindleAccelerations( Boolean i_useAccelerations )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
// Same encoding as SetUseSpindle: true sends -1, and false sends ~(-1), which is 0.
Int32 __i_useAccelerations = -1;
if ( i_useAccelerations == false )
{
__i_useAccelerations = ~__i_useAccelerations;
}
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeRotationAxisSetUseSpindleAccelerations( (IntPtr) Handle, (Int32) __i_useAccelerations );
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
