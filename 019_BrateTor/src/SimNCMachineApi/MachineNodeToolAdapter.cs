/*
 * Exposes the key/value mounting table of a tool adapter node. Each plain method is declared with
 * new and forwards unchanged to the same-named method of MachineNodeAdapterBase. The X methods
 * call these plain methods and throw SimNCException built from BSInfo for any code other than
 * SUCCESS. The first key comes from XGetFirstMountingKey or FirstMountingKey. Each following key
 * comes from XGetNextMountingKey given the current key, and NumberOfMountings gives the count.
 */
using System;

namespace BrateTor.SimNCMachineApi
{
    public partial class MachineNodeToolAdapter: MachineNodeAdapterBase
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
        /// Adds a key/value mounting through AddMounting and throws on any code other than SUCCESS.
        /// </summary>
        public void XAddMounting( String i_mountingKey, String i_mountingValue )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = AddMounting( i_mountingKey, i_mountingValue );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// The new modifier hides the base member instead of overriding it, so a call through a
        /// MachineNodeAdapterBase reference reaches the base directly. Because this method only
        /// forwards, both calls have the same effect.
        /// </summary>
        public  new BrateTor.SimNCApiBasics.EResult AddMounting( String i_mountingKey, String i_mountingValue )
        {
            return base.AddMounting( i_mountingKey, i_mountingValue );
        }
        /// <summary>
        /// Static factory that returns a new adapter node from Create. It throws when Create does
        /// not report SUCCESS.
        /// </summary>
        public static MachineNodeToolAdapter XCreate()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            MachineNodeToolAdapter newHandle = null;
            resultValue = Create( out newHandle );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return newHandle;
        }
        /// <summary>
        /// Returns whether the key is present. A failed lookup throws instead of reading as false,
        /// so true or false is returned only on SUCCESS.
        /// </summary>
        public Boolean XExistMountingKey( String i_mountingKey )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            Boolean o_exists = true;
            resultValue = ExistMountingKey( i_mountingKey, out o_exists);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_exists;
        }
        /// <summary>
        /// Forwards to the base check and returns its code together with the out flag.
        /// </summary>
        public  new BrateTor.SimNCApiBasics.EResult ExistMountingKey( String i_mountingKey, out Boolean o_exists )
        {
            return base.ExistMountingKey( i_mountingKey, out o_exists );
        }
        /// <summary>
        /// Read-only. Each read calls XGetFirstMountingKey again.
        /// </summary>
        public String FirstMountingKey { get { return XGetFirstMountingKey(); } }
        public String XGetFirstMountingKey()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            String o_mountingKey = null;
            resultValue = GetFirstMountingKey( out o_mountingKey);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_mountingKey;
        }
        /// <summary>
        /// Forwards to the base method to fetch the first key.
        /// </summary>
        public  new BrateTor.SimNCApiBasics.EResult GetFirstMountingKey( out String o_mountingKey )
        {
            return base.GetFirstMountingKey( out o_mountingKey );
        }
        /// <summary>
        /// Returns the value stored under i_mountingKey and throws on any code other than SUCCESS.
        /// </summary>
        public String XGetMountingValue( String i_mountingKey )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            String o_mountingValue = null;
            resultValue = GetMountingValue( i_mountingKey, out o_mountingValue);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_mountingValue;
        }
        public  new BrateTor.SimNCApiBasics.EResult GetMountingValue( String i_mountingKey, out String o_mountingValue )
        {
            return base.GetMountingValue( i_mountingKey, out o_mountingValue );
        }
        /// <summary>
        /// Pass the key most recently returned by the first-key or next-key call to get the key
        /// after it.
        /// </summary>
        public String XGetNextMountingKey( String i_currentMountingKey )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            String o_nextMountingKey = null;
            resultValue = GetNextMountingKey( i_currentMountingKey, out o_nextMountingKey);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_nextMountingKey;
        }
        /// <summary>
        /// Forwards the current key to the base method and returns its code and the next key.
        /// </summary>
        public  new BrateTor.SimNCApiBasics.EResult GetNextMountingKey( String i_currentMountingKey, out String o_nextMountingKey )
        {
            return base.GetNextMountingKey( i_currentMountingKey, out o_nextMountingKey );
        }
        /// <summary>
        /// Read-only count of mountings, backed by XGetNumberOfMountings.
        /// </summary>
        public UInt32 NumberOfMountings { get { return XGetNumberOfMountings(); } }
        public UInt32 XGetNumberOfMountings()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            UInt32 o_numberOfMountings = (uint)0;
            resultValue = GetNumberOfMountings( out o_numberOfMountings);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_numberOfMountings;
        }
        public  new BrateTor.SimNCApiBasics.EResult GetNumberOfMountings( out UInt32 o_numberOfMountings )
        {
            return base.GetNumberOfMountings( out o_numberOfMountings );
        }
        /// <summary>
        /// Clears every mounting through the base method and throws on failure.
        /// </summary>
        public void XRemoveAllMountings(  )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = RemoveAllMountings();
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        public new BrateTor.SimNCApiBasics.EResult RemoveAllMountings(  )
        {
            return base.RemoveAllMountings();
        }
        /// <summary>
        /// Removes the mounting under i_mountingKey and throws when the code is not SUCCESS.
        /// </summary>
        public void XRemoveMounting( String i_mountingKey )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = RemoveMounting( i_mountingKey );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Forwards the key to the base removal and returns its code unchanged.
        /// </summary>
        public  new BrateTor.SimNCApiBasics.EResult RemoveMounting( String i_mountingKey )
        {
            return base.RemoveMounting( i_mountingKey );
        }
    }
}
