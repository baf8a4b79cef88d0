using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Notifications
{
    /// <summary>
    /// Responsible for resolving the <see cref="NotificationBadgeSettings"/> of a <see cref="INotificationBadgeSettingsOwner"/>.
    /// </summary>
    public class NotificationBadgeSettingsResolved : IDisposable
    {
        #region Memeber Variables
        /// <summary>
        /// Resolution reads the owner chain and the component role from the provider on every
        /// access. Nothing is cached except the UI role.
        /// </summary>
        private INotificationBadgeProvider provider;
        private UIRoleCache roleCache;
        #endregion //Member Variables
    
        #region Constructor
            
            /// <summary>
            /// Initializes a new <see cref="NotificationBadgeSettingsResolved"/>
            /// </summary>
            /// <param name="provider"></param>
        public NotificationBadgeSettingsResolved(INotificationBadgeProvider provider)
        {
            this.provider = provider;

            // These are the built-in fallbacks, used when neither the owner chain nor the style
            // gives a value.
            this.DefaultBorderStyle = UIElementBorderStyle.Rounded3;

            this.DefaultPreferredDisplayArea = DisplayArea.IconArea;
            this.DefaultPreferredDisplayPosition = DisplayPosition.TopRight;
            this.DefaultDisplayShadow = DefaultableBoolean.False;
            this.DefaultVisibility = NotificationBadgeVisibility.NonNullOrEmpty;

            this.DefaultUIRoleName = "NotificationBadge";
        }
        #endregion //Constructor	

        #region Properties

            #region Public Properties
            /// <summary>
            /// Indicates the  preferrred display position for the notification badge.
            /// </summary>
        public virtual DisplayPosition PreferredDisplayPosition
        {
            get
            {
                return this.ResolvePreferredDisplayPosition(this.provider.NotificationBadgeOwner);
            }
        }

        /// <summary>
        /// Indicates the preferrred display area for the notification badge.
        /// </summary>
        public virtual DisplayArea PreferredDisplayArea
        {
            get
            {
                return this.ResolvePreferredDisplayArea(this.provider.NotificationBadgeOwner);
            }
        }

        /// <summary>
        /// Indicates the preferrred visibility for the notification badge.
        /// </summary>
        public virtual NotificationBadgeVisibility Visibility
        {
            get
            {
                return this.ResolveVisibility(this.provider.NotificationBadgeOwner);
            }
        }
        /// <summary>
        /// Indicates the whether to use display the notification badge with a shadow.
        /// </summary>
        public virtual DefaultableBoolean DisplayShadow
        {
            get
            {
                DefaultableBoolean result = this.ResolveDisplayShadow(this.provider.NotificationBadgeOwner);
                return result;
            }
        }

        /// <summary>
        /// Indicates the border style to use for the notification badge.
        /// </summary>
        public virtual Infragistics.Win.UIElementBorderStyle BorderStyle
        {
            get
            {
                var role = this.UIRole;
                // Without a component role, only the control settings apply. In that case role is
                // null but never dereferenced, because the style flags are false.
                ResolutionOrderInfo roleOrder = this.provider.ComponentRole == null ? ResolutionOrderInfo.ControlOnly : this.provider.ComponentRole.GetResolutionOrderInfo();

                UIElementBorderStyle result = UIElementBorderStyle.Default;

                if (roleOrder.UseStyleBefore)
                    result = role.BorderStyle;

                // The style takes precedence when it comes before; the owner chain is read only
                // while the result is still Default. The DefaultBorderStyle is the last resort.
                if (roleOrder.UseControlInfo && result == UIElementBorderStyle.Default)
                    result = this.ResolveBorderStyle(this.provider.NotificationBadgeOwner);

                if (roleOrder.UseStyleAfter && result == UIElementBorderStyle.Default)
                    result = role.BorderStyle;

                if (result == UIElementBorderStyle.Default)
                    result = this.DefaultBorderStyle;

                return result;
            }
        }

            #endregion //Public Properties

            #region Internal Properties
            /// <summary>
            /// Provides access to the <see cref="INotificationBadgeProvider"/>.
            /// </summary>
        protected internal INotificationBadgeProvider Provider
        {
            get { return this.provider; }
        }
            #endregion //Internal Public Properties

            #region Protected Properties

            /// <summary>
            /// Gets/sets the border style used when no other border style is resolved.
            /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual UIElementBorderStyle DefaultBorderStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the display area used when no other display area is resolved.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual DisplayArea DefaultPreferredDisplayArea
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the display position used when no other display position is resolved.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual DisplayPosition DefaultPreferredDisplayPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the shadow setting used when no other shadow setting is resolved.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual DefaultableBoolean DefaultDisplayShadow
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the visibility used when no other visibility is resolved.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual NotificationBadgeVisibility DefaultVisibility
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets The name of the <see cref="UIRole" /> to use when using the <see cref="ComponentRoleResolutionOrder"/>. If null the control/component will not be parrticipating in using styling,
        /// you can override this property to return the Role you wish to use.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string DefaultUIRoleName
        {
            get;
            set;
        }
            #endregion //Protected Properties

            #region Internal Properties

        internal protected virtual UIRole UIRole
        {
            get
            {
                // The role cache is built only once a component role exists. Until then, every
                // call returns null and tries again.
                if (this.roleCache.IsEmpty)
                {
                    // There is no reason to even create and use the string name of the UI Role if ComponentRole is null.
                    ComponentRole componentRole = this.provider.ComponentRole;
                    if (componentRole == null)
                        return null;
                    this.roleCache = new UIRoleCache(this.provider.ComponentRole, this.DefaultUIRoleName);
                }

                return roleCache.Role;
            }
        }

            #endregion //Internal Properties

        #endregion //Properties

        #region Methods

            #region Public Methods


            /// <summary>
            /// Resolves the notification badges appearance.
            /// </summary>
            /// <param name="target"><see cref="AppearanceData"/> to resolve into.</param>
            /// <param name="flags"><see cref="AppearancePropFlags"/> specifying which properties should be resolved.</param>
        public virtual void ResolveAppearance(ref AppearanceData target, ref AppearancePropFlags flags)
        {
            var role = this.UIRole;
            ResolutionOrderInfo roleOrder = this.provider.ComponentRole == null ? ResolutionOrderInfo.ControlOnly : this.provider.ComponentRole.GetResolutionOrderInfo();

            // The style, the owner chain, the style again and then the built-in defaults merge in
            // that order. Each merge clears the flags it fills, so the first source to set a
            // property wins.
            if (roleOrder.UseStyleBefore)
                role.ResolveAppearance(ref target, ref flags, RoleState.Normal);

            if (roleOrder.UseControlInfo)
            {
                if (flags != 0)
                {
                    // The walk goes from the nearest owner up through its parents and stops early
                    // once every requested flag is resolved.
                    for (INotificationBadgeSettingsOwner owner = this.provider.NotificationBadgeOwner; owner != null; owner = owner.Parent)
                    {
                        this.ResolveAppearanceForOwner(owner, ref target, ref flags);

                        if (flags == 0)
                            break;
                    }
                }
            }

            if (roleOrder.UseStyleAfter && flags != 0)
                role.ResolveAppearance(ref target, ref flags, RoleState.Normal);

            if (flags != 0)
                this.MergeDefaultAppearance(ref target, ref flags);
        }

        /// <summary>
        /// Resolves the appearance for an owner by checking for <see cref="NotificationBadgeSettings"/> and if they specify an <see cref="AppearanceBase"/>, resolving that into a target <see cref="AppearanceData"/>.
        /// </summary>
        /// <param name="owner">Owner whose settings are to be checked for an <see cref="AppearanceBase"/> object.</param>
        /// <param name="target"><see cref="AppearanceData"/> to resolve into.</param>
        /// <param name="flags"><see cref="AppearancePropFlags"/> specifying which properties should be resolved.</param>
        protected virtual void ResolveAppearanceForOwner(INotificationBadgeSettingsOwner owner, ref AppearanceData target, ref AppearancePropFlags flags)
        {
            if (null == owner)
                return;

            if (owner.HasNotificationBadgeSettings &&
                owner.NotificationBadgeSettings.HasAppearance)
            {
                owner.NotificationBadgeSettings.Appearance.MergeData(ref target, ref flags);
            }
        }
            #endregion //Public Methods

            #region Private/Internal/Protected Methods

        /// <summary>
        /// Resolves the <see cref="DisplayPosition"/> specified by the owner hierarchy.
        /// </summary>
        /// <param name="owner"><see cref="INotificationBadgeSettingsOwner"/> whose settings are to be checked.</param>
        protected DisplayPosition ResolvePreferredDisplayPosition(INotificationBadgeSettingsOwner owner)
        {
            // Each Resolve method walks up the Parent chain and returns the first owner value that
            // is not Default. It falls back to the matching Default property when the chain ends.
            // A cycle in Parent would recurse without end.
            if (owner == null)
                return this.DefaultPreferredDisplayPosition;

            if (owner.HasNotificationBadgeSettings && 
                owner.NotificationBadgeSettings.PreferredDisplayPosition != DisplayPosition.Default)
                return owner.NotificationBadgeSettings.PreferredDisplayPosition;

            return this.ResolvePreferredDisplayPosition(owner.Parent);
        }

        /// <summary>
        /// Resolves the <see cref="DisplayArea"/> specified by the owner hierarchy.
        /// </summary>
        /// <param name="owner"><see cref="INotificationBadgeSettingsOwner"/> whose settings are to be checked.</param>
        protected DisplayArea ResolvePreferredDisplayArea(INotificationBadgeSettingsOwner owner)
        {
            if (owner == null)
                return this.DefaultPreferredDisplayArea;

            if (owner.HasNotificationBadgeSettings && 
                owner.NotificationBadgeSettings.PreferredDisplayArea != DisplayArea.Default)
                return owner.NotificationBadgeSettings.PreferredDisplayArea;

            return this.ResolvePreferredDisplayArea(owner.Parent);
        }

        /// <summary>
        /// Resolves the <see cref="NotificationBadgeVisibility"/> specified by the owner hierarchy.
        /// </summary>
        /// <param name="owner"><see cref="INotificationBadgeSettingsOwner"/> whose settings are to be checked.</param>
        protected NotificationBadgeVisibility ResolveVisibility(INotificationBadgeSettingsOwner owner)
        {
            if (owner == null)
                return this.DefaultVisibility;

            if (owner.HasNotificationBadgeSettings && 
                owner.NotificationBadgeSettings.Visibility != NotificationBadgeVisibility.Default)
                return owner.NotificationBadgeSettings.Visibility;

            return this.ResolveVisibility(owner.Parent);
        }

        /// <summary>
        /// Resolves the shadow setting specified by the owner hierarchy.
        /// </summary>
        /// <param name="owner"><see cref="INotificationBadgeSettingsOwner"/> whose settings are to be checked.</param>
        protected DefaultableBoolean ResolveDisplayShadow(INotificationBadgeSettingsOwner owner)
        {
            if (owner == null)
                return this.DefaultDisplayShadow;

            if (owner.HasNotificationBadgeSettings && 
                owner.NotificationBadgeSettings.DisplayShadow != DefaultableBoolean.Default)
                return owner.NotificationBadgeSettings.DisplayShadow;

            return this.ResolveDisplayShadow(owner.Parent);
        }
        /// <summary>
        /// Resolves the <see cref="UIElementBorderStyle"/> specified by the owner hierarchy.
        /// </summary>
        /// <param name="owner"><see cref="INotificationBadgeSettingsOwner"/> whose settings are to be checked.</param>
        protected Infragistics.Win.UIElementBorderStyle ResolveBorderStyle(INotificationBadgeSettingsOwner owner)
        {
            if (owner == null)
                return Infragistics.Win.UIElementBorderStyle.Default;

            if (owner.HasNotificationBadgeSettings && 
                owner.NotificationBadgeSettings.BorderStyle != Infragistics.Win.UIElementBorderStyle.Default)
                return owner.NotificationBadgeSettings.BorderStyle;

            return this.ResolveBorderStyle(owner.Parent);
        }

        /// <summary>
        /// Fills in appearance properties via an <see cref="AppearanceData"/>
        /// </summary>
        /// <param name="target">target of the resoultion process</param>
        /// <param name="flags">the current flags that have been resolved</param>
        protected virtual void MergeDefaultAppearance(ref AppearanceData target, ref AppearancePropFlags flags)
        {
            // Only the requested flags are filled, and each one is cleared afterwards so that
            // later steps skip it.
            if ((flags & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                target.BackColor = Color.Red;

                // merge off the BackColor bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.BackColor;
            }

            if ((flags & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
            {
                target.ForeColor = Color.White;

                // merge off the ForeColor bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.ForeColor;
            }

            if ((flags & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold)
            {
                target.FontData.Bold = DefaultableBoolean.True;

                // merge off the FontBold bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.FontBold;
            }

            if ((flags & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                // The border takes the back color, which is either the resolved one or the red set
                // just above when BackColor was still requested.
                target.BorderColor = target.BackColor; ;

                // merge off the BorderColor bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.BorderColor;
            }

            if ((flags & AppearancePropFlags.FontSize) == AppearancePropFlags.FontSize)
            {
                target.FontData.SizeInPoints = 7;

                // merge off the FontSize bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.FontSize;
            }

            if ((flags & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
            {
                target.BorderColor3DBase = Color.Gray;

                // merge off the BorderColor3DBase bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.BorderColor3DBase;
            }

            if (0 != (flags & AppearancePropFlags.TextHAlign))
            {
                target.TextHAlign = HAlign.Center;

                // merge off the TextHAlign bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.TextHAlign;
            }

            if (0 != (flags & AppearancePropFlags.TextVAlign))
            {
                target.TextVAlign = VAlign.Middle;

                // merge off the TextVAlign bit so we don't run this code again
                flags = flags & ~AppearancePropFlags.TextVAlign;
            }
        }
        #endregion //Private/Internal/Protected Methods

        #region IDisposable Implementation

        /// <summary>
        /// Cleans up unmanaged resources held by the instance.
        /// </summary>
        public void Dispose()
        {
            // Only the provider is released. Later use of the resolved properties would then
            // throw.
            this.provider = null;
        }

        #endregion //IDisposable Implementation

        #endregion //Methods	
    }
}
