using System;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar.Serialization
{
    /// <summary>
    /// An implementation of SerializationBinder which overrides BindToType.
    /// </summary>
    public class Binder : Infragistics.Win.Serialization.Binder
    {
        /// <summary>
        /// Controls the binding of a serialized object to a type.
        /// </summary>
        /// <param name="assemblyName">The assembly name of the type that is being deserialized.</param>
        /// <param name="typeName">The type that is being deserialized.</param>
        /// <returns>The type of the object the formatter creates a new instance of.</returns>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Only names from the explorer bar assembly are redirected; all others go to the base
            // binder unchanged.
            if (null == assemblyName || false == assemblyName.StartsWith("Infragistics.Win.UltraWinExplorerBar"))
                return base.BindToType(assemblyName, typeName);

            Type type = null;

            try
            {
                // Rebinds saved types to the currently loaded assembly, so data saved with another
                // build of the assembly still loads.
                assemblyName = typeof(Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar).Assembly.FullName;
            }
            catch (System.Security.SecurityException)
            {
                assemblyName = "Infragistics4.Win.UltraWinExplorerBar.v18.1";
			}

            type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

            // Types the current assembly cannot resolve fall back to the base binder.
            if (null == type)
                return base.BindToType(assemblyName, typeName);

            return type;
        }
    }
}
