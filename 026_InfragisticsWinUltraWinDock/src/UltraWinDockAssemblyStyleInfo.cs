using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// AssemblyStyleInfo implementation for this assembly.
	/// </summary>
	/// <remarks>
	/// This class is an assembly loading hook that helps consumers register styles to use at runtime
	/// </remarks>
	public class UltraWinDockAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>
		/// Returns role definitions supported by components in this assembly.
		/// </summary>
		/// <returns>Defined roles in this assembly.</returns>
		public override UIRoleDefinition[] GetRoles()
		{
            return StyleUtils.GetRoleDefinitions();
		}

		/// <summary>
		/// Returns component definitions supported by components in this assembly.
		/// </summary>
		/// <returns>Defined components in this assembly.</returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// Registers one component definition for the dock manager; the returned array always
			// holds exactly this one entry.
			ComponentRoleDefinition stdComponent = new ComponentRoleDefinition("UltraDockManager", typeof(UltraDockManager));
			// Related roles start from the assembly's own role names, then add the spin button
			// role and its previous-item roles, so styles for those elements apply to this
			// component as well.
			ArrayList relatedRoles = new ArrayList(StyleUtils.GetRoleNames());
			relatedRoles.Add("SpinButton");
			relatedRoles.AddRange(UIRoleNames.GetSpinButtonRoles(SpinButtonTypes.NextOrPreviousItem));
			// ArrayList.ToArray with a type gives an Array that must be cast; every entry added
			// here is a string.
			stdComponent.RelatedRoles = (string[])relatedRoles.ToArray(typeof(string));
			stdComponent.CustomProperties = StyleUtils.GetCustomProperties();
			stdComponent.UsesToolTips = true;
			stdComponent.SupportedProperties = SupportedComponentProperties.ButtonStyle |
				SupportedComponentProperties.UseOsThemes |
				SupportedComponentProperties.UseFlatMode |
				SupportedComponentProperties.ViewStyle;
			return new ComponentRoleDefinition[] { stdComponent };
		}
	}
}
