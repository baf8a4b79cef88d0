using System;

namespace Infragistics.Win.UltraWinToolbars.Serialization
{
	/// <summary>
	/// A class that is used during the deserialization process for associating objects on the 
	/// stream with the correct class types. This class provides a way to intercept the process of 
	/// converting the XML types to class types.
	/// </summary>
	/// <remarks>
	/// <p>The class works by providing a <see cref="Binder.BindToType"/>
	/// method that the formatter uses to bind the serialized type to the correct one.</p>
	/// </remarks>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		#region Base Class Overrides

		/// <summary>This overridden method provides for control in binding objects</summary>
		/// <param name="assemblyName">The name of the assembly for the object being deserialized</param>
		/// <param name="typeName">The name of the type being deserialized</param>
		/// <returns>The correct type object the object being deserialized.</returns>
		/// <remarks>In the catalog deserialization, this will always return the current version of the type so that version mismatches will not occur</remarks>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override System.Type BindToType( string assemblyName, string typeName )
		{
			// Only types from toolbar assemblies are redirected; all others go to the base binder
			// unchanged, and are admitted only if a layout holds such types.
			string tbrAssemblyName = "Infragistics.Win.UltraWinToolbars";
			if (assemblyName == null || !assemblyName.StartsWith(tbrAssemblyName))
			{
				return LayoutType( base.BindToType( assemblyName, typeName ), typeName );
			}
            // we need to use the assembly name from the current assembly because the assembly version
            // changes when we release a build and that causes a mismatch with the serialized version.
            System.Type type = null; 

            try
            {
                // Replaces the stored assembly identity with the loaded one, so data saved under a
                // different version still resolves to the current types.
                assemblyName = typeof(UltraToolbarsManager).Assembly.FullName;
            }
            catch { assemblyName = "Infragistics4.Win.UltraWinToolbars.v18.1"; }

            // Type.GetType returns null rather than throwing when the name cannot be resolved, so
            // that case falls back to the base binder below.
            type = System.Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );
            
			if ( type == null )
				return LayoutType( base.BindToType( assemblyName,typeName ), typeName );

            return type;
		}

		#endregion
	}
}
