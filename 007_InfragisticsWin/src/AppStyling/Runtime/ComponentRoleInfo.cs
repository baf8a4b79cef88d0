using System;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Returns information about component roles that are available.
	/// </summary>
	/// <remarks>
	/// <p class="body">Do not create an instance of this class directly in code as it is created by the StyleManager and will be returned from <see cref="StyleLibrary.ComponentRoleInfo"/> 
	/// and <see cref="StyleLibrary.GetComponentRoleInfo(string)"/>. Note that each element type maps to a specific component and that this class returns information about 
	/// specific components which build on the various ui element types.</p>
	/// </remarks>
	public class ComponentRoleInfo
	{
		#region Member Vars

		private ComponentRoleDefinition componentDef;
		private RoleNodeCollection      relatedNodes;
		private SharedObjectInfoCollection sharedObjects;

		#endregion Member Vars

		#region Constructor

		/// <summary>
		/// Only the style manager builds this. A null definition is rejected here, so Name, Type
		/// and IsPropertySupported can read componentDef without null checks.
		/// </summary>
		internal ComponentRoleInfo( ComponentRoleDefinition componentDefinition )
		{
			if ( null == componentDefinition )
				throw new ArgumentNullException();

			this.componentDef = componentDefinition;

			// Both collections start empty and are handed out as-is through RelatedRoles and
			// SharedObjects, so callers see and share the same instances.
			this.relatedNodes = new RoleNodeCollection();
			this.sharedObjects = new SharedObjectInfoCollection();
		}

		#endregion Constructor

		#region Public PubicRegion

		/// <summary>
		/// Returns the name of the component.
		/// </summary>
		public string Name { get { return this.componentDef.Name; } }

		/// <summary>
		/// Returns the type of the component.
		/// </summary>
		public Type Type { get { return this.componentDef.ComponentType; } }

		/// <summary>
		/// Returns the collection of target ui element roles that will influence this ui element role..
		/// </summary>
		public RoleNodeCollection RelatedRoles { get { return this.relatedNodes; } }

		/// <summary>
		/// Returns the collection of shared objects supported by the component.
		/// </summary>
		public SharedObjectInfoCollection SharedObjects { get { return this.sharedObjects; } }

		/// <summary>
		/// Returns true if the specified property is supported by the component.
		/// </summary>
		/// <param name="property">A one of the supported property values  to check for.</param>
		/// <returns>True if the specified property is supported by the component</returns>
		public bool IsPropertySupported( SupportedComponentProperties property )
		{
			// True only when every bit in property is supported. For example, asking for A|B when
			// only A is supported gives A, which is not equal to A|B, so the result is false. A
			// zero argument always returns true.
			return property == ( property & this.componentDef.SupportedProperties );
		}

		#endregion Public PubicRegion
	}
}
