/*
 * Connects a tab control to application styling as a role, using the component type's name from
 * StyleUtils as the role name and keeping the type for later lookup. The sorted role names are
 * fetched once per instance and cached. Each style change is passed on to the owning control only
 * when that control is an UltraTabControlBase.
 */
namespace Infragistics.Win.UltraWinTabControl
{
    public class WinTabRole : Infragistics.Win.AppStyling.UltraControlRole
    {
        StyleUtils.ComponentType componentType;

        internal WinTabRole(UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
            : base(ultraCtrl, StyleUtils.GetComponentName(componentType))
        { 
            this.componentType = componentType;

            this.PropertiesCacheCount = 9;
        }

        internal StyleUtils.ComponentType ComponentType
        {
            get
            {
                return this.componentType;
            }
        }

        string[] cachedRoleNames;
        protected override string[] GetRoleNames()
        {
            // The array is fetched on the first call only; later calls return that same array.
            if (this.cachedRoleNames == null)
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
            return this.cachedRoleNames;
        }

        protected override void OnStyleChanged()
        {
            base.OnStyleChanged();

            UltraTabControlBase tabControlBase = this.Component as UltraTabControlBase;

            if (tabControlBase != null)
                tabControlBase.OnAppStyleChanged();
        }
    }
}
