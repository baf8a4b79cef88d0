/*
 * Groups registered style metadata into three collections created together in the constructor:
 * root role nodes, component role information and shared object information. The properties only
 * expose these instances, and nothing here replaces them.
 */
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
	#region RegisteredStyleInfo Class
	internal class RegisteredStyleInfo
	{
		/// <summary>
		/// Every collection starts empty, so none of the properties returns null.
		/// </summary>
		internal RegisteredStyleInfo( )
		{
			this.rootRoles   = new RoleNodeCollection();
			this.components  = new ComponentRoleInfoCollection();
			this.sharedObjects = new SharedObjectInfoCollection();
		}

		#region Public Properties

		public RoleNodeCollection RootRoles
		{
			get { return this.rootRoles; }
		}

		public ComponentRoleInfoCollection ComponentRoles
		{
			get { return this.components; }
		}

		public SharedObjectInfoCollection SharedObjects
		{
			get { return this.sharedObjects; }
		}

		#endregion // Public Properties

        #region Fields

        RoleNodeCollection rootRoles;
        ComponentRoleInfoCollection components;
        SharedObjectInfoCollection sharedObjects;

        #endregion //Fields
	}
	#endregion // RegisteredStyleInfo Class
}
