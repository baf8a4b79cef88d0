/*
 * The right-hand area of the application menu. It supplies this area's defaults (minimum width
 * 299, no icon area, large images following the manager's menu setting) and maps its menu items
 * and first index to the agent's right-side collections. It owns a single UI element that is
 * created on first request, reparented when needed and disposed with the area. Appearance is
 * resolved in the order the manager's style settings give, and any back color still requested
 * afterwards comes from a fixed color table. A nested accessible object gives the area a fallback
 * name and links its navigation to the left tool area and the footer toolbar.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    [System.Serializable()]
    internal class ApplicationMenuRightArea : ApplicationMenuArea
    {
        /// <summary>
        /// Created by GetUIElement on first request, then reused; OnDispose disposes it.
        /// </summary>
        private ApplicationMenuRightAreaUIElement uiElement;
        /// <summary>
        /// The value DefaultMinWidth returns.
        /// </summary>
        internal const int MINRIGHTMENUITEMWIDTH = 299;
        internal ApplicationMenuRightArea(ApplicationMenu fileMenu)
            : base(fileMenu)
        {
        }

        protected ApplicationMenuRightArea(SerializationInfo info, StreamingContext context) : base(info, context) { }

        internal override int DefaultMaxWidth
        {
            get
            {
                UltraToolbarsManager tbsMgr = this.ToolbarsManager;

                // When EnforceOffice2007Resolution is set, the maximum equals the resolved
                // minimum, which pins the width; otherwise the base default applies.
                if (tbsMgr != null && tbsMgr.EnforceOffice2007Resolution)
                    return this.MinWidthResolved;
                else
                    return base.DefaultMaxWidth;
            }
        }

        internal override int DefaultMinWidth
        {
            get { return MINRIGHTMENUITEMWIDTH; }
        }

        internal override bool DefaultShowIconArea
        {
            get { return false; }
        }

        internal override bool DefaultUseLargeImages
        {
            // False when the ribbon has no toolbars manager.
            get { return this.ApplicationMenu.Ribbon.ToolbarsManager != null && this.ApplicationMenu.Ribbon.ToolbarsManager.UseLargeImagesOnMenuResolved; }
        }

        internal override int FirstItemIndex
        {
            // Reads the agent's index for the right side; MenuItems below uses the matching
            // right-side collection.
            get { return this.ApplicationMenu.ApplicationMenuAgent.FirstItemIndexRight; }
        }
        protected internal override UIElement GetUIElement(UIElement parent)
        {
            // Builds the element once. A later call with a different parent moves it with
            // SetParentInternal instead of creating a new one; the cast to object makes that a
            // reference comparison.
            if (this.uiElement == null)
            {
                this.uiElement = new ApplicationMenuRightAreaUIElement(parent, this);
            }
            if ((object)this.uiElement.Parent != parent)
            {
                this.uiElement.SetParentInternal(parent);
            }
            return this.uiElement;
        }

        internal override MenuItemsCollection MenuItems
        {
            get { return this.ApplicationMenu.ApplicationMenuAgent.MenuItemsRight; }
        }

        protected override void OnDispose()
        {
            // Disposes the element before the base cleanup and clears the field.
            if (this.uiElement != null)
            {
                this.uiElement.Dispose();
                this.uiElement = null;
            }
            base.OnDispose();
        }
        internal override void ResolveAppearance(Infragistics.Win.AppStyling.UIRole role, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            // Each step runs only if the resolution order enables it, and the role steps also need
            // a non-null role; the style role can apply before, after, or on both sides of the
            // area's own appearance.
            if (order.UseStyleBefore)
            {
                if (null != role)
                {
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                }
            }

            if (order.UseControlInfo)
            {
                if (this.Settings.HasAppearance)
                    this.Settings.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if (order.UseStyleAfter)
            {
                if (null != role)
                {
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                }
            }

            // If BackColor is still requested after those steps, it is set from the color table
            // and removed from the requested flags.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.ApplicationMenuMainAreaRightBackColor;

                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
        }

        protected override UIElement UIElement
        {
            get { return uiElement; }
        }

        [Browsable(false)]

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager tbsMgr = this.ToolbarsManager;
                // Without a manager there is no role, so this returns null.
                if (tbsMgr == null)
                    return null;

                return StyleUtils.GetRole(tbsMgr, StyleUtils.Role.ApplicationMenuRight);
            }
        }

        /// <summary>
        /// AccessibleObject implementation for the ApplicationMenuRightArea class.
        /// </summary>
        public class ApplicationMenuRightAreaAccessibleObject : ApplicationMenuAreaBase.ApplicationMenuAreaAccessibleObject
        {
            /// <summary>
            /// Constructs a new instance of a ApplicationMenuRightAreaAccessibleObject.
            /// </summary>
            /// <param name="applicationMenuRightArea">The ApplicationMenuRightArea instance whose function this object represents.</param>
            public ApplicationMenuRightAreaAccessibleObject(ApplicationMenuRightArea applicationMenuRightArea)
                : base(applicationMenuRightArea)
            {
            }

            /// <summary>
            /// Gets the name of the object.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;
                    // Uses the base name when it is non-empty; otherwise it falls back to a
                    // localized default name.
                    if (name != null && name.Length > 0)
                        return name;
                    return SR.GetString("AccessibleName_ApplicationMenuRightArea");
                }
                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Navigates to another object.
            /// </summary>
            /// <param name="navdir">One of the AccessibleNavigation values.</param>
            /// <returns>An AccessibleObject relative to the current AccessibleObject.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Left and Previous go to the left tool area, and Next goes to the footer toolbar;
                // every other direction uses the base navigation.
                switch (navdir)
                {
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Previous:
                        return this.ApplicationMenuArea.ApplicationMenu.ToolAreaLeft.AccessibilityObject;
                    case AccessibleNavigation.Next:
                        return this.ApplicationMenuArea.ApplicationMenu.FooterToolbar.AccessibilityObject;
                    default:
                        return base.Navigate(navdir);
                }
            }
        }
    }
}
