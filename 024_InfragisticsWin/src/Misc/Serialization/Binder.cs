using System;
using System.Security.Permissions;

namespace Infragistics.Win.Misc.Serialization
{
	/// <summary>
	/// Binder object that can be specified during a serialization or deserialization action.
	/// </summary>
	internal class Binder : Infragistics.Win.Serialization.Binder
	{

        /// <summary>
        /// Only names beginning with the misc prefix are redirected to the assembly that holds
        /// UltraTilePanel; any other name goes to the base binder unchanged.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            //one Binder instance serves all Infragistics assemblies.  Since all Infragistics misc assemblies start the same we can 
            // go with just startssWith.
            if (assemblyName == null || !assemblyName.StartsWith("Infragistics.Win.Misc"))
                return base.BindToType(assemblyName, typeName);

            Type type = null;

            //This code is tied to a specifc nugget and if this code does not live in the same assembly as the actual code the control
            //is serialized with it's broke.  For now we are hardcoding the version we would want to load.
            try
            {
                // The serialized assembly name is discarded, so data written by another build of
                // this assembly still binds to the loaded types.
                assemblyName = typeof(UltraTilePanel).Assembly.FullName;
            }
            catch
            {
                assemblyName = "Infragistics4.Win.UltraWinToolbars.v18.1";  
            }
            // Type.GetType takes an assembly-qualified name, "TypeName, AssemblyName".
            type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

            // If it couldn't find it, pass it on to the base method.
            if (type == null)
                return base.BindToType(assemblyName, typeName);

            return type;
        }
    }
}
