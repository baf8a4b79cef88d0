using System;
using Definitions = Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Represents the style info for the Infragistics UltraWinTabControl assembly.
    /// </summary>
    /// <remarks>
    /// This object provides enough information to the AppStylist to inform it about the UI Roles for the Infragistics UltraWinTabControl assembly, the controls in the Infragistics UltraWinTabControl 
    /// assembly and what styles can be applied to the UI Roles for those controls
    /// </remarks>
    public class WinTabAssemblyStyleInfo : Definitions.AssemblyStyleInfo
    {
        /// <summary>
        /// Gets collection of role that belongs to the assembly.
        /// </summary>
        /// <returns>An array of objects of type <see cref="Definitions.UIRoleDefinition"/>, each element in the array representing a role defined in an assembly.</returns>
        /// <remarks>
        /// <para class="body">
        /// Controls in assemblies support appearances provided through UI Roles.<br></br>
        /// <br></br>
        /// The UI Roles define set of appearances that AppStylist can provide custom values for. 
        /// </para>
        /// </remarks>
        public override Definitions.UIRoleDefinition[] GetRoles()
        {
            return StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
        }

        /// <summary>
        /// Builds the definition the style designer uses for one component group: its roles, custom
        /// and supported properties, shared objects, and scrollbar and tooltip use.
        /// </summary>
        private Definitions.ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            Definitions.ComponentRoleDefinition componentRole = new Definitions.ComponentRoleDefinition(StyleUtils.GetComponentName(componentType), StyleUtils.GetComponentType(componentType));

            Type editorType = StyleUtils.GetComponentEditorType(componentType);
            // The editor type is set only when one is defined, so a null never overwrites the
            // definition's own default.
            if (null != editorType)
                componentRole.EditorType = editorType;
            
            componentRole.RelatedRoles = StyleUtils.GetRoleNames(componentType);
            componentRole.CustomProperties = StyleUtils.GetCustomProperties(componentType);
            componentRole.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
            componentRole.UsesToolTips = StyleUtils.UseToolTips(componentType);
            componentRole.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);
            componentRole.SharedObjects = StyleUtils.GetSharedObjects(componentType);
            return componentRole;
        }

        /// <summary>
        /// Gets collection of complex component that belongs to the assembly
        /// </summary>
        /// <returns>An array of objects of type <see cref="Definitions.ComponentRoleDefinition"/>
        /// each element in the array representing a complex component defined in an assembly.</returns>
        /// <remarks>
        /// <para class="body">
        /// This method is invoked by the AppStylist[AppStyling Extender to determine the custom style properties that can be set for 
        /// UI Roles of components in an assembly.<br></br>
        /// <br></br>
        /// A complex component is a set of related controls. AppStylist inspects the relationship by examining UI Roles. 
        /// To include in a complex component, the constituent control should include properties in its custom style classes, its 
        /// list of UI Roles that can be styled, and property metadata for its style properties.
        /// </para>
        /// </remarks>

        public override Definitions.ComponentRoleDefinition[] GetComponents()
        {
            System.Collections.ArrayList components = new System.Collections.ArrayList();

            // Component types are single-bit flags, so shifting left visits each one from TabControl
            // up to LastValue; All stands for every type at once and is not visited.
            for ( int type = (int)StyleUtils.ComponentType.TabControl; type <= (int)StyleUtils.ComponentType.LastValue; type <<= 1 )
            {
                components.Add( CreateComponentRoleDef((StyleUtils.ComponentType)type) );
            }

            // The typed array is required because ToArray with no argument would return object[],
            // and that cast would fail.
            return (Definitions.ComponentRoleDefinition[])components.ToArray(typeof(Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition));
        }
    }
}
