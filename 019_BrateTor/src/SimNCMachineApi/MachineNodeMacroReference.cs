/*
 * Wraps a machine node that refers to a macro by name and version and carries an indexed list of
 * name/value parameters, all held on the native side behind Handle. Methods come in pairs. The
 * plain method passes Handle to a bsMachine_ native function and returns its EResult code. The
 * X-prefixed twin calls the plain one and throws SimNCException built from BSInfo for any code
 * other than SUCCESS. Properties read and write through the X methods, so they throw instead of
 * returning codes, and new nodes come from the static XCreate factory.
 */
using System;

namespace BrateTor.SimNCMachineApi
{
    public partial class MachineNodeMacroReference: MachineNodeParentBase
    {
        /// <summary>
        /// Reports the handle kind as MACHINE_NODE, the same value the sibling node classes return.
        /// </summary>
        public override BrateTor.SimNCApiBasics.EHandleType HandleType
        {
            get
            {
                return BrateTor.SimNCApiBasics.EHandleType.MACHINE_NODE;
            }
        }
        /// <summary>
        /// Adds one name/value parameter through AddMacroParameter. The check is an equality test,
        /// so any code other than exactly SUCCESS raises SimNCException.
        /// </summary>
        public void XAddMacroParameter( String i_parameterName, String i_parameterValue )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = AddMacroParameter( i_parameterName, i_parameterValue );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Static factory that obtains a new node through Create and returns it. When Create does
        /// not report SUCCESS, it throws instead of returning the handle.
        /// </summary>
        public static MachineNodeMacroReference XCreate()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            MachineNodeMacroReference newHandle = null;
            resultValue = Create( out newHandle );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return newHandle;
        }
        /// <summary>
        /// Both accessors go through the X methods, so reading or assigning MacroName throws
        /// SimNCException when the native call fails.
        /// </summary>
        public String MacroName { get { return XGetMacroName(); } set { XSetMacroName(value); } }
        public String XGetMacroName()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            String macroName = null;
            resultValue = GetMacroName( out macroName);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return macroName;
        }
        /// <summary>
        /// Reads the parameter at i_index into two out strings. There is no return value, so
        /// failure is reported only by SimNCException.
        /// </summary>
        public void XGetMacroParameter( UInt32 i_index, out String o_parameterName, out String o_parameterValue  )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = GetMacroParameter( i_index, out o_parameterName, out o_parameterValue );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Double-valued version. Like MacroName, getting or setting it can throw.
        /// </summary>
        public Double MacroVersion { get { return XGetMacroVersion(); } set { XSetMacroVersion(value); } }
        public Double XGetMacroVersion()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            Double o_macroVersion = (double)(-1e+300);
            resultValue = GetMacroVersion( out o_macroVersion);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_macroVersion;
        }
        /// <summary>
        /// Has no setter. It reports the size of the list that the add and remove methods change.
        /// </summary>
        public UInt32 NumberOfMacroParameters { get { return XGetNumberOfMacroParameters(); } }
        public UInt32 XGetNumberOfMacroParameters()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            UInt32 o_numberOfParameters = (uint)0;
            resultValue = GetNumberOfMacroParameters( out o_numberOfParameters);
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return o_numberOfParameters;
        }
        /// <summary>
        /// Clears the whole parameter list and throws on any code other than SUCCESS.
        /// </summary>
        public void XRemoveAllMacroParameters(  )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = RemoveAllMacroParameters();
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Calls the native clear for this Handle and hands back its EResult without throwing, for
        /// callers that inspect the code themselves.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult RemoveAllMacroParameters(  )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
// The try has no catch, so an exception from the native call passes through to the caller.
try
{
// The cast keeps the integer the native function returns, so EResult members carry the native
// status codes by value.
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeMacroReferenceRemoveAllMacroParameters( (IntPtr) Handle );
// Tests a single bit: a code with ERROR_TBB_NOT_UP_TO_DATE set, alone or together with other bits,
// is returned at once.
if( (resultValue & BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
{
return resultValue;
}
}
finally
{
}
// Returns the native code, SUCCESS or otherwise, unchanged.
;  return resultValue;
        }
        /// <summary>
        /// Removes the parameter at i_index and throws when the code is not SUCCESS.
        /// </summary>
        public void XRemoveMacroParameter( UInt32 i_index )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = RemoveMacroParameter( i_index );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Returns the native code for removing the entry at i_index. The index is forwarded
        /// unchanged, with no range check on this side.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult RemoveMacroParameter( UInt32 i_index )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeMacroReferenceRemoveMacroParameter( (IntPtr) Handle, (UInt32) i_index );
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
        /// Renames the macro. The MacroName setter routes here.
        /// </summary>
        public void XSetMacroName( String i_macroName )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetMacroName( i_macroName );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Stores a new version number. The MacroVersion setter routes here.
        /// </summary>
        public void XSetMacroVersion( Double i_macroVersion )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = SetMacroVersion( i_macroVersion );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
        }
        /// <summary>
        /// Forwards the version to the native setter and returns its code without throwing. It uses
        /// the same bit test and return steps as RemoveAllMacroParameters.
        /// </summary>
        public BrateTor.SimNCApiBasics.EResult SetMacroVersion( Double i_macroVersion )
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult.SUCCESS;
try
{
resultValue = (BrateTor.SimNCApiBasics.EResult)bsMachine_MachineNodeMacroReferenceSetMacroVersion( (IntPtr) Handle, (Double) i_macroVersion );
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
