/*
 * Adapts a context object of type T into an INotificationBadgeSettingsOwner. The explicit
 * interface members only forward to the abstract protected members, which subclasses implement
 * against Context.
 */
using Infragistics.Shared;

namespace Infragistics.Win.Notifications
{
    public abstract class NotificationSettingsOwnerProxyBase<T> : DisposableObject, INotificationBadgeSettingsOwner
    {
        private T context;

        public NotificationSettingsOwnerProxyBase(T context)
        {
            this.context = context;
        }

        protected T Context
        {
            get { return this.context; }
        }

        protected override void OnDispose()
        {
            // Drops the reference to the context so that a disposed proxy no longer keeps it
            // reachable.
            this.context = default(T);
        }

        #region INotificationBadgeSettingsOwner

        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return this.HasNotificationBadgeSettings; }
        }

        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            get { return this.NotificationBadgeSettings; }
        }

        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {
            get { return this.Parent; }
        }

        abstract protected bool HasNotificationBadgeSettings { get; }
        abstract protected NotificationBadgeSettings NotificationBadgeSettings { get; }
        /// <summary>
        /// Returning null here ends the owner chain that badge settings resolution walks through
        /// Parent.
        /// </summary>
        abstract protected INotificationBadgeSettingsOwner Parent { get; }

        #endregion //INotificationBadgeSettingsOwner
    }
}
