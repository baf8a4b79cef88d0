/*
 * Resolves styling for the two touch-gesture elements: the press-and-hold indicator and the drag
 * selection rectangle. GetRole maps an element's exact type to a cache slot, looks up a named
 * UIRole from the component role, and caches it. VerifyCache empties that cache whenever the
 * component role's StyleManager instance or its Version differs from the snapshot taken when the
 * cache was last reset. ResolveAppearance applies the role's appearance when the resolution order
 * allows styles, then fills any properties still requested and unset with hard-coded defaults. The
 * two default methods are static, so the elements can fall back to them when no instance is
 * reachable.
 */
using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Provides style information for gesture elements.
    /// </summary>
    internal class GestureElementStyleInfo
    {
        #region Private Vars

        /// <summary>
        /// Source of roles and of the resolution order. When it is null, every role lookup yields
        /// null and the cache is never marked dirty.
        /// </summary>
        private ComponentRole componentRole;
        /// <summary>
        /// Snapshot taken by VerifyCache, which IsCacheDirty compares against the component role's
        /// current StyleManager.
        /// </summary>
        private StyleManager styleManager;
        /// <summary>
        /// Version of the snapshot manager at reset time, or int.MinValue when there was no
        /// manager.
        /// </summary>
        private int styleManagerVersion;
        /// <summary>
        /// Slot indices into roleCache; RoleCount must stay one greater than the highest index.
        /// </summary>
        private const int PressAndHoldIndicatorIndex = 0;
        private const int DragSelectionRectIndex = 1;
        private const int RoleCount = 2;
        /// <summary>
        /// Created lazily by GetRole and set back to null by VerifyCache; each slot is filled on
        /// first request.
        /// </summary>
        private UIRole[] roleCache;
        #endregion //Private Vars

        #region Constructor
        internal GestureElementStyleInfo(ComponentRole componentRole)
        {
            this.componentRole = componentRole;
        }

        #endregion //Constructor

        #region Methods

        #region GetRole
        /// <summary>
        /// Returns the role for the specified UIElement type.
        /// </summary>
        /// <param name="elementType">The <see cref="Type"/> of the element whose role is being requested</param>
        /// <returns>A <see cref="UIRole"/></returns>
        internal UIRole GetRole(Type elementType)
        {
            // Must run before the lookup so that roles cached under an older StyleManager or
            // Version are dropped rather than returned.
            VerifyCache();

            if (this.roleCache == null)
                this.roleCache = new UIRole[RoleCount];

            // Compares types with ==, so only these exact types match; a subclass of either
            // element gets -1 and therefore no role.
            int index = elementType == typeof(PressAndHoldIndicatorUIElement)
                ? PressAndHoldIndicatorIndex
                : elementType == typeof(SelectionRectangleUIElement)
                ? DragSelectionRectIndex
                : -1;

            if (index < 0)
                return null;

            // A slot whose lookup returned null stays null, so the named lookup is repeated on
            // every call until it yields a role.
            if (this.roleCache[index] == null && this.componentRole != null)
            {
                String name = this.GetRoleName(index);
                this.roleCache[index] = this.componentRole.GetRole(name);
            }

            return this.roleCache[index];
        }
        #endregion //GetRole

        #region GetResolutionOrder
        /// <summary>
        /// Falls back to ControlOnly when there is no component role.
        /// </summary>
        private ResolutionOrderInfo GetResolutionOrder()
        {
            if (this.componentRole == null)
                return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            return this.componentRole.GetResolutionOrderInfo();
        }
        #endregion //GetResolutionOrder

        #region GetRoleName
        private string GetRoleName(int index)
        {
            String roleName = null;
            switch (index)
            {
                case PressAndHoldIndicatorIndex:
                    roleName = "PressAndHoldGestureIndicator";
                    break;
                case DragSelectionRectIndex:
                    roleName = "PanGestureDragSelectionRectangle";
                    break;
            }
            return roleName;
        }
        #endregion //GetRoleName

        #region IsCacheDirty
        /// <summary>
        /// Dirty when the role now has a different StyleManager than the snapshot, or the same
        /// manager with a changed Version. If both the current and the snapshot manager are null,
        /// the cache is kept.
        /// </summary>
        private bool IsCacheDirty
        {
            get
            {
                // check if this styleinfo has been invalidated
                if (this.componentRole != null && 
                    (this.componentRole.StyleManager != this.styleManager ||
                    (this.styleManager != null && this.styleManagerVersion != this.styleManager.Version)))
                {
                    return true;
                }
                return false;
            }
        }
        #endregion //IsCacheDirty

        #region ResolveAppearance
        /// <summary>
        /// When GetRole returns null, such as for an unknown element type or no component role, the
        /// method returns before the defaults are applied.
        /// </summary>
        public void ResolveAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (element == null)
                return;

            Type elementType = element.GetType();
            UIRole role = this.GetRole(elementType);

            if (role == null)
                return;

            ResolutionOrderInfo resOrder = this.GetResolutionOrder();

            bool styleFirst = resOrder.UseStyleBefore;
            bool styleLast = resOrder.UseStyleAfter;
            // Style before and style after both lead to the same single call here; any settings
            // applied before this method runs are not ordered against the style.
            if (styleFirst || styleLast)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // resolve the defaults
            if (elementType == typeof(PressAndHoldIndicatorUIElement))
                ResolveDefaultPressAndHoldIndicatorAppearance(ref appearance, ref requestedProps);
            else if (elementType == typeof(SelectionRectangleUIElement))
                ResolveDefaultSelectionRectangleAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Each block writes a default only if the property is requested and not yet set, then
        /// clears its flag so later resolvers skip it. Example: with BackColor and BorderColor
        /// requested and BackColor already set, only BorderColor is written and cleared, and
        /// BackColor stays requested.
        /// </summary>
        public static void ResolveDefaultPressAndHoldIndicatorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = PressAndHoldIndicatorUIElement.FillColorLight;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = PressAndHoldIndicatorUIElement.FillColorDark;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.Circular;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = PressAndHoldIndicatorUIElement.BorderColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
            {
                // Setting BackColorAlpha to UseAlphaLevel makes the AlphaLevel written below take
                // effect on the fill.
                appearance.BackColorAlpha = Alpha.UseAlphaLevel;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }

            if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel))
            {
                appearance.AlphaLevel = (short)PressAndHoldIndicatorUIElement.FillColorOpacity;
                requestedProps = requestedProps & ~AppearancePropFlags.AlphaLevel;
            }
        }

        /// <summary>
        /// Same rule as the press-and-hold defaults, covering fill color, border color and alpha
        /// only; no second color or gradient is supplied.
        /// </summary>
        public static void ResolveDefaultSelectionRectangleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SelectionRectangleUIElement.SelectionRectFillColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = SelectionRectangleUIElement.SelectionRectBorderColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
            {
                appearance.BackColorAlpha = Alpha.UseAlphaLevel;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }

            if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel))
            {
                appearance.AlphaLevel = (short)SelectionRectangleUIElement.SelectionRectFillColorOpacity;
                requestedProps = requestedProps & ~AppearancePropFlags.AlphaLevel;
            }
        }
        #endregion //ResolveAppearance

        #region VerifyCache
        /// <summary>
        /// Called at the start of every GetRole, so a style change is picked up on the next lookup
        /// without any explicit notification.
        /// </summary>
        private void VerifyCache()
        {
            if (this.IsCacheDirty)
            {
                // reset caches
                this.roleCache = null;

                // initialize caches
                this.styleManager = this.componentRole == null ? null : this.componentRole.StyleManager;
                // int.MinValue marks the case with no manager; IsCacheDirty does not read the
                // version when the snapshot manager is null.
                this.styleManagerVersion = this.styleManager == null ? int.MinValue : this.styleManager.Version;
            }
        }
        #endregion //VerifyCache

        #endregion //Methods
    }
}
