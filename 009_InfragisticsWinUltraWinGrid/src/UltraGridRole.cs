using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The UIRole that encapsulate the UltraGrid styles.
    /// </summary>
    public class UltraGridRole : UltraControlRole
    {
        /// <summary>
        /// UltraGrid Role Name
        /// </summary>
        internal const string GRID_ROLE_NAME = "UltraGrid";

        /// <summary>
        /// Combo Role Name
        /// </summary>
        internal const string COMBO_ROLE_NAME = "UltraCombo";

        /// <summary>
        /// UltraDropDown Role Name
        /// </summary>
        internal const string DROPDOWN_ROLE_NAME = "UltraDropDown";

        /// <summary>
        /// UltraGridColumnChooser Role Name
        /// </summary>
        internal const string COLUMN_CHOOSER_ROLE_NAME = "UltraGridColumnChooser";

        private UltraGridBase grid;

        /// <summary>
        /// Role names are computed once per role instance.
        /// </summary>
        private string[] cachedRoleNames;
        /// <summary>
        /// Create a new UltraGridRole object
        /// </summary>
        /// <param name="grid"></param>
        public UltraGridRole(UltraGridBase grid)
            : base(grid, StyleUtils.GetComponentRoleName(StyleUtils.GetComponentType(grid)))
        {
            this.grid = grid;
        }

        /// <summary>
        /// Specifies the grid for this role.
        /// </summary>
        public UltraGridBase Grid
        {
            get { return this.grid; }
        }

        ///<inheritDoc/>
        protected override void OnStyleChanged()
        {
            base.OnStyleChanged();

            // A combo is notified before the layout so both pick up the new style.
            UltraCombo combo = this.Component as UltraCombo;
            if (combo != null)
                combo.OnAppStyleChanged();

            // DisplayLayout is checked because a style change can arrive while no layout exists.
            if (this.grid.DisplayLayout != null)
                this.grid.DisplayLayout.OnAppStyleChanged();
        }

        ///<inheritDoc/>
        protected override string[] GetRoleNames()
        {
            if (null == this.cachedRoleNames)
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

            return this.cachedRoleNames;
        }
    }
}
