using System;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Serialization
{


	/// <summary>
	/// Ultra binder.
	/// </summary>
	public class Binder : Infragistics.Shared.Serialization.Binder
	{

		/// <summary>
		/// BindToType methods.
		/// </summary>
		/// <param name="assemblyName">Assembly name.</param>
		/// <param name="typeName">Type name.</param>
		/// <returns>Returns a Type object.</returns>
		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Check assembly name.
			if ( ( assemblyName == null ) || 
				 ( !assemblyName.StartsWith( "Infragistics.Win" ) &&
				   !System.Text.RegularExpressions.Regex.IsMatch( assemblyName, @"^Infragistics\d+\.Win" ) ) ) 
            {
                // Names that do not start with "Infragistics.Win" or "Infragistics" plus a version
                // digit and ".Win" (and a null name) are left
                // entirely to the base binder, so only this suite's own types are remapped.
                return base.BindToType(assemblyName, typeName);
            }

            // Find type.
			Type type = null;

			// The saved assembly name is replaced so that data written by another build of the
			// assembly binds to the types loaded now.
			try
			{
				assemblyName = typeof( Appearance ).Assembly.FullName;
			}
			catch
			{
				// This fixed name is used only if reading the loaded assembly's full name throws.
				assemblyName = "Infragistics2.Win.v18.1";
			}

			// Type.GetType returns null rather than throwing when the qualified name cannot be
			// resolved, which the check below relies on.
			type = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );

			// When no match is found here, the base binder gets the rewritten assembly name, not
			// the one stored in the data.
			if ( type == null )
				return base.BindToType( assemblyName, typeName );

			return type;
        }

		// The types a layout holds besides those of this suite: simple values, enums, the drawing
		// values and images an appearance keeps, and cursors.
		private static readonly Type[] LayoutTypes = new Type[]
		{
			typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid),
			typeof(System.Drawing.Color), typeof(System.Drawing.Point), typeof(System.Drawing.Size),
			typeof(System.Drawing.Rectangle), typeof(System.Drawing.Icon), typeof(System.Windows.Forms.Cursor)
		};

		/// <summary>
		/// Returns the type if a layout may hold it. Any other type named by the stream is refused,
		/// so loading a layout cannot create objects of arbitrary types.
		/// </summary>
		protected static Type LayoutType(Type type, string typeName)
		{
			Type elementType = type;
			while (elementType != null && elementType.IsArray)
				elementType = elementType.GetElementType();

			if (elementType != null &&
				(elementType.IsPrimitive || elementType.IsEnum ||
				 elementType.Assembly.GetName().Name.StartsWith("Infragistics") ||
				 elementType.IsSubclassOf(typeof(System.Drawing.Image)) ||
				 Array.IndexOf(LayoutTypes, elementType) >= 0))
				return type;

			throw new System.Runtime.Serialization.SerializationException(string.Format("{0} is not a type of a layout.", typeName));
		}
    }
}
