/*
 * Points the base badge settings proxy at an UltraListView's group notification badge settings.
 * Each override reads from the control passed in as the context: whether group badge settings
 * exist, the settings themselves, and the control as their owning parent.
 */
#region Using directives

using Infragistics.Win.Notifications;
using Infragistics.Shared;
using System.Drawing.Design;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListView
{
    internal class GroupsNotificationBadgeSettingsProxy 
        : NotificationSettingsOwnerProxyBase<UltraListView>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="GroupsNotificationBadgeSettingsProxy"/>
        /// </summary>
        internal GroupsNotificationBadgeSettingsProxy(UltraListView control) : base(control)
        {            
        }

        #endregion // Constructor

        #region Base Overrides

        #region HasNotificationBadgeSettings

        protected override bool HasNotificationBadgeSettings
        {
            get
            {
                // Reads the control's flag for whether group badge settings exist, separate from
                // the settings property below.
                return this.Context.HasGroupNotificationBadgeSettings;
            }
        }

        #endregion // HasNotificationBadgeSettings

        #region NotificationBadgeSettings

        protected override NotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                return this.Context.GroupNotificationBadgeSettings;
            }
        }

        #endregion // NotificationBadgeSettings

        #region Parent

        protected override INotificationBadgeSettingsOwner Parent
        {
            get
            {
                // The list view itself is the owner the base class sees as parent.
                return this.Context;
            }
        }

        #endregion // Parent

        #endregion // Base Overrides
    }
}
