using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// Component role used to apply application styling to the status bar.
    /// </summary>
    public class UltraStatusBarRole : ComponentRole
    {
        private UltraStatusBar statusBar;

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="UltraStatusBarRole"/>
        /// </summary>
        /// <param name="statusBar">The parent control.</param>
        public UltraStatusBarRole(UltraStatusBar statusBar)
            : base(statusBar, "UltraStatusBar")
        {
            this.statusBar = statusBar;

            // The cache has to hold one slot for each custom property plus each cached property,
            // and CachedProperty numbers continue after CustomProperty. With 2 custom and 17
            // cached values, LastValue is 18 and the count is 19.
            this.PropertiesCacheCount = (int)StyleUtils.CachedProperty.LastValue + 1;
        }

        #endregion Constructor

        #region Base Overrides

        /// <summary>
        /// Returns the names of the roles used by the component.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            // The names are returned in Role enum order, which appears to be what lets a Role
            // value cast to int index its UIRole in the component role.
            return StyleUtils.GetRoleNames();
        }

        /// <summary>
        /// Enables derived style roles to perform additional actions when the style for a role has been changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            // Passes style changes on to the control so it can clear caches and repaint.
            this.statusBar.OnAppStyleChanged();
        }

        #endregion // Base Overrides

        #region SynchronizingObject

        /// <summary>
        /// Returns the object that is used as a synchronizing object for method calls on different threads.
        /// </summary>
        protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            // Calls from other threads are marshalled through the status bar control itself.
            get { return this.statusBar; }
        }

        #endregion // SynchronizingObject
    }
}
