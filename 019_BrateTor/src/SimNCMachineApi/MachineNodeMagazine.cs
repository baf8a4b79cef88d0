/*
 * Wraps a magazine machine node whose capacity and magazine type are stored on the native side
 * behind Handle. Each plain Set method calls a bsMachine_ native function with Handle and returns
 * its EResult. Each X method calls its plain twin and throws SimNCException with BSInfo for any
 * code other than SUCCESS. The Capacity and MagazineType properties route through the X methods
 * and therefore throw on failure.
 */
using System;

namespace BrateTor.SimNCMachineApi
{
    public partial class MachineNodeMagazine: MachineNodeParentBase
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
        /// Static factory that obtains a new magazine node through Create. It throws instead of
        /// returning when Create does not report SUCCESS.
        /// </summary>
        public static MachineNodeMagazine XCreate()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            MachineNodeMagazine newHandle = null;
            resultValue = Create( out newHandle );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return newHandle;
        }
        /// <summary>
        /// Unsigned capacity. Assigning it calls XSetCapacity, so a native refusal surfaces as
        /// SimNCException.
        /// </summary>
        public UInt32 Capacity { get { return XGetCapacity(); } set { XSetCapacity(value); } }
        public UInt32 XGetCapacity()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            UInt32 o_capacity = (uint)0;
            resultValue = GetCapacity( out o_capacity);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_capacity;
        }
        public EMagazineType MagazineType { get { return XGetMagazineType(); } set { XSetMagazineType(value); } }
        /// <summary>
        /// Returns the type read by GetMagazineType and throws on any code other than SUCCESS.
        /// </summary>
        public EMagazineType XGetMagazineType()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            EMagazineType o_magazineType = EMagazineType.REAL;
            resultValue = GetMagazineType( out o_magazineType);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_magazineType;
        }
        public void XSetCapacity( UInt32 i_capacity )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetCapacity( i_capacity );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Passes the capacity to native code and returns its status code. Zero is forwarded like
        /// any other value, with no check here.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetCapacity( UInt32 i_capacity )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeMagazineSetCapacity( (IntPtr) Handle, (UInt32) i_capacity );
// A code with the ERROR_TBB_NOT_UP_TO_DATE bit set returns at once. The empty finally and missing
// catch let exceptions from the native call propagate.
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
        public void XSetMagazineType( EMagazineType i_magazineType )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetMagazineType( i_magazineType );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        public BrateTor.SimNCApiBasics.EResult SetMagazineType( EMagazineType i_magazineType )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
// The cast to BSMACHINE_MagazineType keeps the underlying integer. Each EMagazineType member
// therefore has to share its numeric value with the native member it stands for.
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeMagazineSetMagazineType( (IntPtr) Handle, (BSMACHINE_MagazineType) i_magazineType );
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
