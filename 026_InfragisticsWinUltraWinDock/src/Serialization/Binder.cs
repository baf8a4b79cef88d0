using System;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinDock.Serialization
{
    /// <summary>
    /// Object used to override serialized type during de/serialization
    /// </summary>
    public class Binder : Infragistics.Win.Serialization.Binder
    {
        #region BindToType

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type result = null;

            // check to see if the type is on first one of our control specific classes
            // If the assemblyName is not for one of our assemblies just let the
            // base handle it, and admit the type only if a layout holds such types.
            //
            if (assemblyName == null ||
                !assemblyName.StartsWith("Infragistics.Win.UltraWinDock"))
                return LayoutType(base.BindToType(assemblyName, typeName), typeName);

            result = null;

            // figure out the version number of our assembly
            //
            try
            {
                // Rebinds to the assembly that is currently loaded, so data saved under another
                // build of this assembly still resolves.
                assemblyName = typeof(UltraDockManager).Assembly.FullName;
            }
            catch
            {
                // used the release assembly name if we cannot figure it out
                //
                assemblyName = "Infragistics4.Win.UltraWinDock.v18.1";
            }

            // This is an assembly-qualified name of the form "TypeName, AssemblyFullName".
            result = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

            // if we didn't find the type just let the base handle it
            //
            if (result == null)
                return LayoutType(base.BindToType(assemblyName, typeName), typeName);

            return result;
        }

        #endregion //BindToType
    }
}
