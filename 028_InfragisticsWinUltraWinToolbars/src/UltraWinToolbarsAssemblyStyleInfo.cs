using System;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides general style information
	/// about the assembly.
	/// </summary>
	public class UltraWinToolbarsAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region GetRoles

		/// <summary>
		/// Returns the role definitions
		/// </summary>
		/// <returns>Array of <see cref="UIRoleDefinition"/> instances</returns>
		public override UIRoleDefinition[] GetRoles()
		{
			return StyleUtils.GetRoleDefinitions();
		}
		#endregion //GetRoles

		#region GetComponents

		/// <summary>
		/// Returns an array of <see cref="ComponentRoleDefinition"/> instances.
		/// </summary>
		/// <returns></returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// The name must match the one UltraToolbarsManagerRole passes to its base, or the
			// style system cannot pair this definition with the role instance.
			ComponentRoleDefinition definition = new ComponentRoleDefinition(UltraToolbarsManagerRole.TOOLBARSMANAGER_ROLE_NAME, typeof(UltraToolbarsManager));
			definition.EditorType = ComponentRoleDefinition.AllEditors;
			definition.RelatedRoles = StyleUtils.GetRoleNames();
			definition.UsesScrollbars = true;
			definition.UsesToolTips = true;
			definition.CustomProperties = StyleUtils.GetCustomProperties();
			// Only appearance, borders, border visibility and OS-specific drawing can be styled at
			// the component level; the rest goes through the related roles.
			definition.SupportedProperties = SupportedComponentProperties.Appearance | SupportedComponentProperties.Borders | SupportedComponentProperties.ShowBorders | SupportedComponentProperties.UseOsSpecificDrawing;
			return new ComponentRoleDefinition[] { definition };
		}
		#endregion //GetComponents
	}
}
