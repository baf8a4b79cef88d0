/*
 * Connects the MISC controls to application styling. MiscControlRole is the role object for one
 * control. It takes its component name from StyleUtils and loads the shared role-name list only
 * when first asked for it. When the style changes, it passes the notice on to the first control
 * type in a fixed list that matches. MiscAssemblyStyleInfo describes this assembly's roles and
 * components to the styling system. It combines the StyleUtils definitions with those supplied by
 * the desktop alert and navigation bar role classes.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.Misc
{
    #region MiscControlRole

    /// <summary>
    /// A <see cref="UltraControlRole"/> derived class that serves as the disposable wrapper for per-control roles for all MISC
    /// controls.
    /// </summary>
    public class MiscControlRole : UltraControlRole
    {
        #region Private Members

        /// <summary>
        /// Holds the component type the role was created for; the name passed to the base
        /// constructor comes from the same value.
        /// </summary>
        private StyleUtils.ComponentType componentType;
        /// <summary>
        /// Stays null until the first GetRoleNames call, then holds the same array for the life of
        /// this role.
        /// </summary>
        private string[] cachedRoleNames;
        #endregion //Private Members

        #region Constructor
        /// <summary>
        /// The constructor invoked by the control-specific <see cref="UltraControlRole"/> derived classes.
        /// </summary>
        /// <param name="ultraCtrl">A MISC control.</param>
        /// <param name="componentType">The <see cref="StyleUtils.ComponentType"/> value corresponding to the control for which the
        /// UltraControlRole was created.</param>
        internal MiscControlRole(UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
            : base(ultraCtrl, StyleUtils.GetComponentName(componentType))
        {
            this.componentType = componentType;
            // Every MISC control gets the same properties cache count of 26, whatever its
            // component type.
            base.PropertiesCacheCount = 26;
        }
        #endregion //Constructor

        #region Internal Properties
        internal StyleUtils.ComponentType ComponentType
        {
            get
            {
                return this.componentType;
            }
        }
        #endregion //Internal Properties

        #region Overrides
        /// <summary>
        /// Fetches the list once and returns the cached array after that. The StyleUtils call takes
        /// no component type, so every MiscControlRole holds an equal list.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            if (this.cachedRoleNames == null)
            {
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
            }

            return this.cachedRoleNames;
        }
        #endregion //Overrides

        #region Protected Methods
        /// <summary>
        /// Called when the style of the control has changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            // The base handling runs first, then the notice is passed on to the control.
            base.OnStyleChanged();

            UltraControlBase ultraCtrl = this.Component as UltraControlBase;

            // If the component is null or is not an UltraControlBase, only the base handling has
            // run.
            if (ultraCtrl == null)
                return;

            // The casts are tried in a fixed order and each match returns at once, so a control
            // that fits several of these types is notified once, through the first match. A
            // control that fits none gets no further call.
            UltraGroupBox ultraGroupBox = ultraCtrl as UltraGroupBox;
            if (ultraGroupBox != null)
            {
                ultraGroupBox.OnAppStyleChanged();
                return;
            }

            ControlBase ctrlBase = ultraCtrl as ControlBase;
            if (ctrlBase != null)
            {
                ctrlBase.OnAppStyleChanged();
                return;
            }

            Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel ultraFLL = ultraCtrl as Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel;
            if (ultraFLL != null)
            {
                ultraFLL.OnAppStyleChanged();
                return;
            }

            Infragistics.Win.Printing.UltraPrintPreviewControlBase ultraPrintControlBase = ultraCtrl as Infragistics.Win.Printing.UltraPrintPreviewControlBase;
            if (ultraPrintControlBase != null)
            {
                ultraPrintControlBase.OnAppStyleChanged();
                return;
            }
        }
        #endregion //Protected Methods
    }
    #endregion //MiscControlRole

    #region MiscAssemblyStyleInfo

    /// <summary>
    /// The specialized <see cref="Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo"/> derived class for MISC controls. This
    /// assembly is not meant to be used directly by developers.
    /// </summary>
    public class MiscAssemblyStyleInfo : Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo
    {
        public override Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoles()
        {
            // Collects role definitions in order: the StyleUtils definitions for
            // ComponentType.All, then the desktop alert definitions, then the navigation bar
            // definitions.
            ArrayList uiRoles = new ArrayList();

            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] uiRoleArray = StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] uiToastRole = Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.Roles.UIRoleDefinitions;

            uiRoles.AddRange(uiRoleArray);
            uiRoles.AddRange(uiToastRole);

            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] uiNavBarRole = Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole.Roles.UIRoleDefinitions;

            uiRoles.AddRange(uiNavBarRole);

            // ToArray with the element type builds a UIRoleDefinition array, so the 'as' cast
            // gives the typed array and not null.
            return uiRoles.ToArray(typeof(Infragistics.Win.AppStyling.Definitions.UIRoleDefinition)) as Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[];
        }

        /// <summary>
        /// Internal, do not call
        /// </summary>
        private Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            // Fills one component definition entirely from StyleUtils lookups keyed by the single
            // component type passed in.
            Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition compDef = new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition(StyleUtils.GetComponentName(componentType), StyleUtils.GetComponentType(componentType));
            Type editorType = StyleUtils.GetComponentEditorType(componentType);
            
            // When StyleUtils returns no editor type, EditorType keeps the default that the
            // ComponentRoleDefinition constructor gave it.
            if (editorType != null)
                compDef.EditorType = editorType;

            compDef.RelatedRoles = StyleUtils.GetRoleNames(componentType);
            compDef.CustomProperties = StyleUtils.GetCustomProperties(componentType);
            compDef.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
            compDef.UsesToolTips = StyleUtils.UseToolTips(componentType);
            compDef.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);

            return compDef;
        }

        public override Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] GetComponents()
        {
            ArrayList compList = new ArrayList();

            // The component types are bit-wise values which are powers of 2, so we can enumerate them by shifting left
            for (int i = 1; i <= 16384; i = i << 1)
            {
                // The loop variable doubles each pass: 1, 2, 4, and so on up to 16384, which is 15
                // single-flag values. Each one is cast to ComponentType and gets its own
                // definition. A component type whose value is above 16384 would not be listed.
                compList.Add(CreateComponentRoleDef((StyleUtils.ComponentType)i));
            }

            // The desktop alert and navigation bar definitions come from their own role classes
            // and are added after the 15 looped entries, giving 17 definitions in all.
            compList.Add(Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.GetComponentRoleDefinition());
            compList.Add(Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole.GetComponentRoleDefinition());

            return (Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[])compList.ToArray(typeof(Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition));
        }
    }
    #endregion //MiscAssemblyStyleInfo
}
