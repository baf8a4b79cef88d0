using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Role class for the <see cref="UltraGridCellProxy"/> class
    /// </summary>
    public class UltraGridCellProxyRole : UltraControlRole
    {
        #region Private Vars

        private string[] cachedRoleNames;
        private UltraGridCellProxy proxy;

        #endregion // Private Vars

        #region Constants

        /// <summary>
        /// Border Style Property index
        /// </summary>
        internal const int PropertyBorderStyle = 0;

        /// <summary>
        /// Button Style Property index
        /// </summary>
        internal const int PropertyButtonStyle = 1;

        /// <summary>
        /// UseGridAppearences Property index
        /// </summary>
        internal const int UseGridAppearences = 2;

        /// <summary>
        /// For caching performance, you need to be able to access the role name statically.
        /// </summary>
        internal const string GRIDCELLPROXY_ROLE_NAME = "UltraGridCellProxy";

        #endregion // Constants

        #region Constructor

        /// <summary>
        /// Clas constructor
        /// </summary>
        /// <param name="proxy">The <see cref="UltraGridCellProxy"/> for this role</param>
        public UltraGridCellProxyRole(UltraGridCellProxy proxy)
            :base( proxy, UltraGridCellProxyRole.GRIDCELLPROXY_ROLE_NAME )
        {
            this.proxy = proxy;

            // Three cached properties, matching the indexes 0 to 2 declared above.
            this.PropertiesCacheCount = 3;
        }
        #endregion // Constructor

        #region Overrides

        ///<inheritDoc/>
        protected override string[] GetRoleNames()
        {
            if (null == this.cachedRoleNames)
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching(StyleUtils.ComponentType.CellProxy);

            return this.cachedRoleNames;
        }

        /// <summary>
        /// Called when the style has changed
        /// </summary>
        protected override void OnStyleChanged()
        {
            // Style changes arriving after the proxy is disposed are ignored.
            if (!this.proxy.IsDisposed)
                this.proxy.OnAppStyleChanged();
        }

        #endregion // Overrides
    }
}
