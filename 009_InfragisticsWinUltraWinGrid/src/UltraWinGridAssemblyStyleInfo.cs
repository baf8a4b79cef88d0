/*
 * Describes to the app styling framework which roles and styleable components this assembly
 * provides. GetRoles returns role definitions for every component kind at once. GetComponents
 * builds one ComponentRoleDefinition per styleable type: grid, drop-down, combo, column chooser,
 * row edit template and cell proxy. Each one pairs a role name constant with its control type,
 * lists that component's related roles and custom properties from StyleUtils, and sets flags
 * saying which style properties it accepts.
 */
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Specifies the styling information for <see cref="UltraWinGridAssemblyStyleInfo"/>
    /// </summary>
    public class UltraWinGridAssemblyStyleInfo : AssemblyStyleInfo
    {
        /// <summary>
        /// Get UIRoles contained in this assembly
        /// </summary>
        /// <returns></returns>
        public override UIRoleDefinition[] GetRoles()
        {
            // ComponentType.All yields definitions across every component kind, while each
            // component definition below names only its own subset through GetRoleNames.
            return StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
        }
        /// <summary>
        /// Get the UIComponentDefinitions contained in this assembly
        /// </summary>
        /// <returns></returns>
        public override ComponentRoleDefinition[] GetComponents()
        {
            // Each name here comes from a role name constant, so renaming a constant changes the
            // key that the styling framework stores for that component.
            ComponentRoleDefinition gridDefinition = new ComponentRoleDefinition(UltraGridRole.GRID_ROLE_NAME, typeof(UltraGrid));

            ComponentRoleDefinition dropDownDefinition = new ComponentRoleDefinition(UltraGridRole.DROPDOWN_ROLE_NAME, typeof(UltraDropDown));

            ComponentRoleDefinition comboDefinition = new ComponentRoleDefinition(UltraGridRole.COMBO_ROLE_NAME, typeof(UltraCombo));
            // The column chooser name is keyed to the ColumnChooserGrid type.
            ComponentRoleDefinition columnChooserDefinition = new ComponentRoleDefinition(UltraGridRole.COLUMN_CHOOSER_ROLE_NAME, typeof(ColumnChooserGrid));

            #region Set the props for the grid definition
            // AllEditors lets every editor kind be styled within the grid; the column chooser
            // below narrows this to a single editor type.
            gridDefinition.EditorType = ComponentRoleDefinition.AllEditors;
            gridDefinition.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.Grid);
            gridDefinition.UsesScrollbars = true;
            gridDefinition.UsesToolTips = true;
            // Only the grid definition lists this shared object; the drop-down and combo
            // definitions set no SharedObjects.
            gridDefinition.SharedObjects = new string[] { "DragDropIndicatorManager" };
            gridDefinition.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.Grid);
            // The flags are combined with bitwise OR; the grid and drop-down get the same seven
            // flags. SizingSettins is the enum member's own name.
            gridDefinition.SupportedProperties = SupportedComponentProperties.Appearance | SupportedComponentProperties.SizingSettins |
                SupportedComponentProperties.Layout | SupportedComponentProperties.Adornments | SupportedComponentProperties.BorderStyle |
                SupportedComponentProperties.Effects | SupportedComponentProperties.Behaviors;

            #endregion // Set the props for the grid definition

            #region Set the props for the UltraDropDown definition
            dropDownDefinition.EditorType = ComponentRoleDefinition.AllEditors;
            dropDownDefinition.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.DropDown);
            dropDownDefinition.UsesScrollbars = true;
            dropDownDefinition.UsesToolTips = true;
            dropDownDefinition.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.DropDown);
            dropDownDefinition.SupportedProperties = SupportedComponentProperties.Appearance | SupportedComponentProperties.SizingSettins |
                SupportedComponentProperties.Layout | SupportedComponentProperties.Adornments | SupportedComponentProperties.BorderStyle |
                SupportedComponentProperties.Effects | SupportedComponentProperties.Behaviors;

            #endregion // Set the props for the UltraDropDown definition

            #region Set the props for the Combo definition
            comboDefinition.EditorType = ComponentRoleDefinition.AllEditors;
            comboDefinition.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.Combo);
            comboDefinition.UsesScrollbars = true;
            comboDefinition.UsesToolTips = true;
            comboDefinition.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.Combo);
            // The combo adds ComboBoxMenuStyle to the seven flags used by the grid and drop-down.
            comboDefinition.SupportedProperties = SupportedComponentProperties.Appearance | SupportedComponentProperties.SizingSettins |
                SupportedComponentProperties.Layout | SupportedComponentProperties.Adornments | SupportedComponentProperties.BorderStyle |
                SupportedComponentProperties.Effects | SupportedComponentProperties.Behaviors | SupportedComponentProperties.ComboBoxMenuStyle;

            #endregion // Set the props for the Combo definition

            #region Set the props for the ColumnChooser definition
            // Unlike the grid, drop-down and combo, only CheckEditor is offered here rather than
            // AllEditors.
            columnChooserDefinition.EditorType = typeof(CheckEditor);
            columnChooserDefinition.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.ColumnChooser);
            columnChooserDefinition.UsesScrollbars = true;
            columnChooserDefinition.UsesToolTips = true;
            columnChooserDefinition.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.ColumnChooser);
            // The column chooser supports four flags; BorderStyle, Effects and Behaviors are left
            // out.
            columnChooserDefinition.SupportedProperties = SupportedComponentProperties.Appearance | SupportedComponentProperties.SizingSettins |
                SupportedComponentProperties.Layout | SupportedComponentProperties.Adornments;
            #endregion  // Set the props for the ColumnChooser definition

            #region Set the props for the RowEditTemplate definion

            // This definition sets no EditorType, UsesScrollbars or UsesToolTips, so those keep
            // whatever defaults ComponentRoleDefinition gives them.
            ComponentRoleDefinition rowEditTemplateDefinition = new ComponentRoleDefinition(UltraGridRowEditTemplateRole.ROWEDITTEMPLATE_ROLE_NAME, typeof(UltraGridRowEditTemplate));
            rowEditTemplateDefinition.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.RowEditTemplate);
            rowEditTemplateDefinition.SupportedProperties = SupportedComponentProperties.BorderStyle | SupportedComponentProperties.Appearance;
            rowEditTemplateDefinition.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.RowEditTemplate);
            #endregion  // Set the props for the RowEditTemplate definion

            #region Set the props for the CellProxy definion

            // UltraGridCellProxyRole passes this same constant to its base constructor, so the
            // component definition and the role stay matched by name.
            ComponentRoleDefinition cellProxyDefinition = new ComponentRoleDefinition(UltraGridCellProxyRole.GRIDCELLPROXY_ROLE_NAME, typeof(UltraGridCellProxy));
            cellProxyDefinition.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.CellProxy);
            cellProxyDefinition.EditorType = ComponentRoleDefinition.AllEditors;
            // The cell proxy accepts BorderStyle and Adornments only, with no Appearance flag,
            // although it still allows every editor type.
            cellProxyDefinition.SupportedProperties = SupportedComponentProperties.BorderStyle | SupportedComponentProperties.Adornments;
            cellProxyDefinition.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.CellProxy);
            #endregion  // Set the props for the CellProxy definion

            // All six definitions built above are returned together.
            return new ComponentRoleDefinition[] {
                gridDefinition, dropDownDefinition, comboDefinition, columnChooserDefinition,
                rowEditTemplateDefinition, cellProxyDefinition };
        }
    }
}
