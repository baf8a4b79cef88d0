/*
 * Builds trace text for UI Automation proxy and stub calls. Each method starts with the caller's
 * runtime type name and the method name, then reads the trailing arguments as alternating name and
 * value entries. Both carry Conditional attributes, so the compiler drops calls to them unless
 * DEBUG_OUTPUT_UIA_ON is defined where the call is compiled.
 */
using System.Diagnostics;

namespace Infragistics.Win.UIAutomation
{
    // Conditional debug output messages when running UIA tests.
    // This class is disabled in the release build.
    // 
    internal class DebugOutput
    {
        #region ProxyMethod
        
        [Conditional("DEBUG_OUTPUT_UIA_ON")]
        internal static void ProxyMethod(object caller, string methodName, bool invokeRequired, params object[] args)
        {
            // The runtime type is used, so a caller of type X passing "GetPropertyValue" yields
            // "X.GetPropertyValue".
            string message = string.Format("{0}.{1}", caller.GetType().Name, methodName);

            if (invokeRequired)
                message += "(INVOKEREQUIRED)";
            else
                message += "(NO INVOKE REQUIRED)";

            // name/value pairs
            if (args != null && args.Length > 0)
            {
                // Arguments come in pairs: args[i] is the name and args[i+1] is its value, so
                // ("propertyId", 5) is one pair.
                for (int i = 0; i < args.Length; i += 2)
                {
                    string name  = args[i].ToString();
                    object propertyValue = args[i+1];
                    
                    string valueString;

                    // format a name/value pair to say exactly what the name is.
                    if (name == "propertyId"
                        && propertyValue is int)
                    {
                        int propId = (int)args[i+1];
                        // An int value named "propertyId" is shown as the name from
                        // Utilities.GetPropertyName followed by the raw number, e.g. "Name (5)".
                        valueString = string.Format("{0} ({1})", Utilities.GetPropertyName(propId), propId);
                    }
                    else
                        valueString = propertyValue.ToString();
                }
            }

        }
        #endregion //ProxyMethod

        #region StubMethod
        
        /// <summary>
        /// Same pair handling as ProxyMethod, but with no invoke-required marker on the message.
        /// </summary>
        [Conditional("DEBUG_OUTPUT_UIA_ON")]
        internal static void StubMethod(object caller, string methodName, params object[] args)
        {
            string message = string.Format("{0}.{1}", caller.GetType().Name, methodName) ;

            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length; i += 2)
                {
                    string name  = args[i].ToString();
                    object propertyValue = args[i+1];

                    string valueString;
                    
                    // format a name/value pair to say exactly what the name is.
                    if (name == "propertyId"
                        && propertyValue is int)
                    {
                        int propId = (int)args[i+1];
                        valueString = string.Format("{0} ({1})", Utilities.GetPropertyName(propId), propId);
                    }
                    else
                        valueString = propertyValue.ToString();
                }
            }

        }
        #endregion //StubMethod
    }
}
