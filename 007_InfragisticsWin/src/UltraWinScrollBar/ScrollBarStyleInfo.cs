/*
 * Resolves the style-dependent settings and appearances of one scroll bar element. It combines the
 * element's own look and info objects with the application-styling component role it reads once at
 * construction. Scalar settings such as the view style, button style, thumb minimums and bar and
 * arrow sizes are computed on first read and kept in a ten-slot property cache, and role objects
 * are looked up per item and kept in a sixteen-slot role cache. Every cached read first calls
 * VerifyCache, which empties both caches once the role's style manager is replaced or its version
 * changes. ResolveAppearance layers pressed, hot-tracked, view-style, look and Windows8 defaults
 * into an AppearanceData in a fixed order. The per-view-style helpers fill in only properties that
 * are still requested and unset, then clear each flag they satisfy so later phases leave that
 * property alone.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// Per-element helper that owns the style caches for one ScrollBarUIElement. Every value it
    /// returns is derived from that element, its look and info objects, and the component role
    /// captured in the constructor.
    /// </summary>
    internal class ScrollBarStyleInfo
    {
        /// <summary>
        /// Element this helper serves; it supplies Orientation, ScrollInfo, ScrollLook, Enabled and
        /// IsMouseOverElement to every resolver below.
        /// </summary>
        private ScrollBarUIElement scrollBarElement;
        /// <summary>
        /// Styling role for the whole component, taken once in the constructor and never replaced;
        /// it can be null, and then all role lookups are skipped and resolution falls back to
        /// control-only settings.
        /// </summary>
        private ComponentRole componentRole;
        /// <summary>
        /// Style manager seen at the last cache check; VerifyCache compares it by reference with
        /// the role's current manager to detect a swap.
        /// </summary>
        private StyleManager styleManager;
        /// <summary>
        /// Version of styleManager at the last cache check, or int.MinValue when there was no
        /// manager; a different current version marks every cached value stale.
        /// </summary>
        private int styleManagerVersion;
        /// <summary>
        /// Lazily created array of resolved roles indexed by the numeric value of ScrollBarItem;
        /// set to null by VerifyCache so roles are looked up again after a style change.
        /// </summary>
        private UIRole[] roleCache;
        /// <summary>
        /// Boxed resolved values, one slot per property index constant below; each slot is empty
        /// until its getter first computes it.
        /// </summary>
        private StylePropertyCache propertyCache;

        /// <summary>
        /// Slot indexes into propertyCache. Each resolved property owns exactly one index, and
        /// these must stay distinct and below PropertyCount or two getters would overwrite each
        /// other's cached value.
        /// </summary>
        private const int ButtonStyleProperty = 0;
        private const int ArrowStyleProperty = 1;
        private const int MinMaxVisibleProperty = 2;
        private const int MinThumbWidthProperty = 3;
        private const int MinThumbHeightProperty = 4;
        private const int ViewStyleProperty = 5;
        private const int HorizontalScrollBarHeightProperty = 6;
        private const int VerticalScrollBarWidthProperty = 7;
        private const int HorizontalScrollBarArrowWidthProperty = 8;
        private const int VerticalScrollBarArrowHeightProperty = 9;
        /// <summary>
        /// Number of cache slots; must be one more than the highest index above, so a new property
        /// needs both a new constant and a larger count.
        /// </summary>
        private const int PropertyCount = 10;

        /// <summary>
        /// Captures the element and its component role, and sizes the property cache; nothing is
        /// resolved until a getter is read.
        /// </summary>
        internal ScrollBarStyleInfo(ScrollBarUIElement scrollBarElement)
        {
            this.scrollBarElement = scrollBarElement;
            // Read only here, so a role the element acquires later is not seen by this instance.
            this.componentRole = scrollBarElement.GetComponentRole();
            this.propertyCache = new StylePropertyCache(ScrollBarStyleInfo.PropertyCount);
        }

        #region IsCacheDirty

        /// <summary>
        /// True when the role's style manager differs from the snapshot in styleManager, or the
        /// same manager now reports a different Version. Example: snapshot version 5, manager bumps
        /// to 6, so the next getter finds the cache dirty and rebuilds it.
        /// </summary>
        private bool IsCacheDirty
        {
            get
            {
                // With no component role there is nothing external that can change, so cached
                // values are kept until ClearCachedValues is called.
                if (this.componentRole == null)
                    return false;

                // On the first read styleManager is still null, so a role that already has a
                // manager reports dirty once and the snapshot is taken then.
                return
                    this.componentRole.StyleManager != this.styleManager ||
                    (this.styleManager != null && this.styleManagerVersion != this.styleManager.Version);
            }
        }

        #endregion IsCacheDirty

        #region Orientation

        /// <summary>
        /// Pass-through of the element's orientation, read fresh each time rather than cached.
        /// </summary>
        internal Orientation Orientation
        {
            get
            {
                return this.scrollBarElement.Orientation;
            }
        }

        #endregion Orientation

        #region IsVertical

        /// <summary>
        /// Used by GetRoleName to choose between the vertical and horizontal role names.
        /// </summary>
        private bool IsVertical
        {
            get { return this.scrollBarElement.Orientation == Orientation.Vertical; }
        }

        #endregion IsVertical

        #region ButtonStyleResolved

        /// <summary>
        /// Button style for the scroll bar, resolved from the info object, the component role, the
        /// button role and the resolved view style, then cached in its slot.
        /// </summary>
        public UIElementButtonStyle ButtonStyleResolved
        {
            get
            {
                // Must run before the cache lookup so a stale value from an older style manager is
                // never returned.
                this.VerifyCache();

                object val;

                // GetCachedProperty returns false when the slot is still empty, and only then is
                // the value computed.
                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.ButtonStyleProperty, out val))
                {
                    // The guard skips GetRole, and with it the role cache allocation, when there
                    // is no component role.
                    UIRole buttonRole = this.componentRole == null
                                        ? null
                                        : this.GetRole(ScrollBarItem.ScrollBarButton);
                    // Reading ViewStyleResolved here may fill the view-style slot as well; both
                    // slots are cleared together by VerifyCache, so they never disagree after a
                    // style change.
                    val = ScrollBarInfo.GetButtonStyleResolved(this.scrollBarElement.ScrollInfo,
                                                               this.componentRole,
                                                               buttonRole,
                                                               this.ViewStyleResolved);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.ButtonStyleProperty, val);
                }

                // The slot holds a boxed enum, so the unboxing cast must match the type cached for
                // this index.
                return (UIElementButtonStyle)val;
            }
        }

        #endregion ButtonStyleResolved

        #region ScrollBarArrowStyleResolved

        /// <summary>
        /// Arrow style taken from ScrollBarLook's static resolver for the element's look and the
        /// component role, cached in ArrowStyleProperty.
        /// </summary>
        public ScrollBarArrowStyle ScrollBarArrowStyleResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.ArrowStyleProperty, out val))
                {
                    val = ScrollBarLook.GetScrollBarArrowStyleResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.ArrowStyleProperty, val);
                }

                return (ScrollBarArrowStyle)val;
            }
        }

        #endregion ScrollBarArrowStyleResolved

        #region ShowMinMaxButtonsResolved

        /// <summary>
        /// Whether the min and max buttons are shown, resolved by ScrollBarLook from the look and
        /// role and cached as a boxed bool.
        /// </summary>
        public bool ShowMinMaxButtonsResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.MinMaxVisibleProperty, out val))
                {
                    val = ScrollBarLook.GetShowMinMaxButtonsResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.MinMaxVisibleProperty, val);
                }

                return (bool)val;
            }
        }

        #endregion ShowMinMaxButtonsResolved

        #region MinThumbWidthResolved

        /// <summary>
        /// Minimum thumb width from ScrollBarLook's resolver; MinThumbExtentResolved uses it for
        /// non-vertical bars.
        /// </summary>
        public int MinThumbWidthResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.MinThumbWidthProperty, out val))
                {
                    val = ScrollBarLook.GetMinThumbWidthResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.MinThumbWidthProperty, val);
                }

                return (int)val;
            }
        }
        #endregion MinThumbWidthResolved

        #region MinThumbHeightResolved

        /// <summary>
        /// Minimum thumb height from ScrollBarLook's resolver; MinThumbExtentResolved uses it for
        /// vertical bars.
        /// </summary>
        public int MinThumbHeightResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.MinThumbHeightProperty, out val))
                {
                    val = ScrollBarLook.GetMinThumbHeightResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.MinThumbHeightProperty, val);
                }

                return (int)val;
            }
        }

        #endregion MinThumbHeightResolved

        #region MinThumbExtentResolved

        /// <summary>
        /// Gets the minimum thumb extent in the orientation of the scroll bar.
        /// </summary>
        public int MinThumbExtentResolved
        {
            // No cache of its own; each branch goes through the cached width or height getter, so
            // a style change is still honoured.
            get
            {
                if ( this.Orientation == System.Windows.Forms.Orientation.Vertical )
                    return this.MinThumbHeightResolved;

                return this.MinThumbWidthResolved;
            }
        }

        #endregion // MinThumbExtentResolved

        #region ViewStyleResolved

        /// <summary>
        /// Scroll bar view style merged from three sources: a role-level default, the look's
        /// ViewStyle and the info's ViewStyle. The merged value feeds ButtonStyleResolved and every
        /// view-style branch in ResolveAppearance and the helpers below.
        /// </summary>
        public ScrollBarViewStyle ViewStyleResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.ViewStyleProperty, out val))
                {

                    // Either object may be null; each use below is guarded.
                    ScrollBarLook look = this.scrollBarElement.ScrollLook;
                    ScrollBarInfo info = this.scrollBarElement.ScrollInfo;

                    // An explicit ViewStyle property set on the role's ScrollBar entry wins over
                    // the mapping from the role's general view style.
                    object domainDefault = this.componentRole == null ? null : this.componentRole.GetProperty( "ScrollBar", "ViewStyle" );

					// Maps the role's general view style to a scroll bar view style when nothing
					// explicit was set. High contrast forces Standard for each mapped style, and
					// any unmapped style gives Default.
					if ( domainDefault == null && this.componentRole != null )
					{
						// get the domain defaults
						switch ( this.componentRole.ViewStyle )
						{
							// Office2007 maps to Outlook2007, not to
							// ScrollBarViewStyle.Office2007.
							case ViewStyle.Office2007:
								if (Utilities.IsHighContrast)
									domainDefault = ScrollBarViewStyle.Standard;
								else
									domainDefault = ScrollBarViewStyle.Outlook2007;
								break;
							// Example: role view style ScenicRibbon without high contrast gives
							// ScenicRibbon, and with high contrast gives Standard.
							case ViewStyle.ScenicRibbon:
                                if (Utilities.IsHighContrast)
                                    domainDefault = ScrollBarViewStyle.Standard;
                                else
								    domainDefault = ScrollBarViewStyle.ScenicRibbon;
								break;
							case ViewStyle.Office2010:
								if (Utilities.IsHighContrast)
									domainDefault = ScrollBarViewStyle.Standard;
								else
									domainDefault = ScrollBarViewStyle.Office2010;
								break;
							case ViewStyle.Office2013:
								if (Utilities.IsHighContrast)
									domainDefault = ScrollBarViewStyle.Standard;
								else
									domainDefault = ScrollBarViewStyle.Office2013;
								break;
							// Default is also the value passed below alongside the three sources.
							default:
								domainDefault = ScrollBarViewStyle.Default;
								break;
						}
					}

                    // Null when the element has no look, so only the domain default and the info
                    // style can contribute.
                    object controlLocal = look == null ? null : look.ViewStyle;

                    // Without a role the order is ControlOnly, matching GetResolutionOrder.
                    ResolutionOrder order = this.componentRole != null
                                            ? this.componentRole.ResolutionOrder
                                            : ResolutionOrder.ControlOnly;

                    // A Default info style, or a missing info object, becomes Standard, so
                    // infoStyle itself is never Default. Example: info ViewStyle Default with no
                    // look and role style Office2010 gives domainDefault Office2010, controlLocal
                    // null, infoStyle Standard.
                    ScrollBarViewStyle infoStyle = info != null && info.ViewStyle != ScrollBarViewStyle.Default
                                                   ? info.ViewStyle
                                                   : ScrollBarViewStyle.Standard;
                    // The merged value is computed by the shared style utility from the order and
                    // these four values.
                    val = StyleUtilities.CalculateResolvedValue(order,
                                                                domainDefault,
                                                                controlLocal,
                                                                ScrollBarViewStyle.Default,
                                                                infoStyle);

                    // Cached so the many view-style branches below do not redo the merge on every
                    // appearance call.
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.ViewStyleProperty, val);
                }

                return (ScrollBarViewStyle)val;
            }
        }

        #endregion ViewStyleResolved
      
        #region HorizontalScrollBarHeightResolved
        /// <summary>
        /// Height of a horizontal bar resolved by ScrollBarLook from the info's look and the role,
        /// then cached.
        /// </summary>
        public int HorizontalScrollBarHeightResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.HorizontalScrollBarHeightProperty, out val))
                {
                    ScrollBarInfo info = this.scrollBarElement.ScrollInfo;
                    // Uses the info's look only if already allocated, rather than the element's
                    // ScrollLook, and passes null when there is no info or no look yet.
                    ScrollBarLook lookCurrent = info != null ? info.GetScrollBarLookIfAllocated() : null;

                    val = ScrollBarLook.GetHorizontalScrollBarHeightResolved(lookCurrent, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.HorizontalScrollBarHeightProperty, val);
                }

                return (int)val;
            }
        }
        #endregion HorizontalScrollBarHeightResolved

        #region VerticalScrollBarWidthResolved
        /// <summary>
        /// Width of a vertical bar, resolved the same way as the horizontal height from the info's
        /// already-allocated look and the role.
        /// </summary>
        public int VerticalScrollBarWidthResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.VerticalScrollBarWidthProperty, out val))
                {
                    ScrollBarInfo info = this.scrollBarElement.ScrollInfo;
                    ScrollBarLook lookCurrent = info != null ? info.GetScrollBarLookIfAllocated() : null;

                    val = ScrollBarLook.GetVerticalScrollBarWidthResolved(lookCurrent, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.VerticalScrollBarWidthProperty, val);
                }

                return (int)val;
            }
        }
        #endregion VerticalScrollBarWidthResolved

        #region HorizontalScrollBarArrowWidthResolved
        /// <summary>
        /// Arrow button width on a horizontal bar, from the info's allocated look and the role,
        /// cached in its own slot.
        /// </summary>
        public int HorizontalScrollBarArrowWidthResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.HorizontalScrollBarArrowWidthProperty, out val))
                {
                    ScrollBarInfo info = this.scrollBarElement.ScrollInfo;
                    ScrollBarLook lookCurrent = info != null ? info.GetScrollBarLookIfAllocated() : null;

                    val = ScrollBarLook.GetHorizontalScrollBarArrowWidthResolved(lookCurrent, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.HorizontalScrollBarArrowWidthProperty, val);
                }

                return (int)val;
            }
        }
        #endregion HorizontalScrollBarArrowWidthResolved

        #region VerticalScrollBarArrowHeightResolved
        /// <summary>
        /// Arrow button height on a vertical bar, from the info's allocated look and the role,
        /// cached in its own slot.
        /// </summary>
        public int VerticalScrollBarArrowHeightResolved
        {
            get
            {
                this.VerifyCache();

                object val;

                if (!this.propertyCache.GetCachedProperty(ScrollBarStyleInfo.VerticalScrollBarArrowHeightProperty, out val))
                {
                    ScrollBarInfo info = this.scrollBarElement.ScrollInfo;
                    ScrollBarLook lookCurrent = info != null ? info.GetScrollBarLookIfAllocated() : null;

                    val = ScrollBarLook.GetVerticalScrollBarArrowHeightResolved(lookCurrent, this.componentRole);
                    this.propertyCache.CachePropertyValue(ScrollBarStyleInfo.VerticalScrollBarArrowHeightProperty, val);
                }

                return (int)val;
            }
        }
        #endregion VerticalScrollBarArrowHeightResolved

        #region ClearCachedValues

        /// <summary>
        /// Empties every property slot so each getter recomputes on its next read; the role cache
        /// and the style manager snapshot are left as they are.
        /// </summary>
        public void ClearCachedValues()
        {
            this.propertyCache.ClearCachedPropertyValues();
        }

        #endregion ClearCachedValues

        #region GetResolutionOrder

        /// <summary>
        /// Resolution order for appearance resolution; without a role it is ControlOnly, so
        /// ResolveAppearance then uses no role.
        /// </summary>
        private ResolutionOrderInfo GetResolutionOrder()
        {
            if (this.componentRole == null)
                return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            return this.componentRole.GetResolutionOrderInfo();
        }

        #endregion GetResolutionOrder

        #region VerifyCache

        /// <summary>
        /// Rebuilds the caches when IsCacheDirty reports a change. It is called at the start of
        /// every cached getter and of GetRole.
        /// </summary>
        private void VerifyCache()
        {
            if (this.IsCacheDirty)
            {
                // Roles depend on the style manager too, so they are discarded together with the
                // property values.
                this.roleCache = null;
                this.ClearCachedValues();

                // IsCacheDirty is only true when a role exists, so this reads the role's current
                // manager as the new snapshot.
                this.styleManager = this.componentRole == null
                                    ? null
                                    : this.componentRole.StyleManager;

                // int.MinValue is stored when there is no manager; IsCacheDirty only compares
                // versions when a manager is present.
                this.styleManagerVersion = this.styleManager == null
                                           ? int.MinValue
                                           : this.styleManager.Version;
            }
        }

        #endregion VerifyCache

        #region GetRole

        /// <summary>
        /// Returns the role for one scroll bar part, looking it up by name on first use and keeping
        /// it in roleCache. Returns null when there is no component role.
        /// </summary>
        internal UIRole GetRole(ScrollBarItem item)
        {
            // Runs first so a role cached under an older style manager is not handed out.
            this.VerifyCache();

            if (this.roleCache == null)
            {
                // Sixteen slots, one for each name in GetRoleNames; an item whose numeric value is
                // 16 or more would throw here.
                this.roleCache = new UIRole[16];
            }

            int index = (int)item;

            // An entry stays null when the role returns no match, so such items are looked up
            // again on every call.
            if (this.roleCache[index] == null &&
                this.componentRole != null)
            {
                string roleName = this.GetRoleName(item);
                this.roleCache[index] = this.componentRole.GetRole(roleName);
            }

            return this.roleCache[index];
        }

        #endregion GetRole

        #region GetRoleName

        /// <summary>
        /// Role name for an item, adjusted for the bar's orientation.
        /// </summary>
        private string GetRoleName(ScrollBarItem item)
        {
            // A fresh array is built on each call; the result is stored per item in roleCache, so
            // this only runs on a cache miss.
            string[] names = ScrollBarStyleInfo.GetRoleNames();

            // The item's numeric value indexes the name table directly, so the table order must
            // track the ScrollBarItem values.
            string name = names[(int)item];

            // On a horizontal bar every "Vertical" becomes "Horizontal". Example:
            // "ScrollBarThumbVertical" becomes "ScrollBarThumbHorizontal", while
            // "ScrollBarArrowUp" has no "Vertical" and is unchanged.
            if (this.IsVertical == false)
                name = name.Replace("Vertical", "Horizontal");

            return name;
        }

        #endregion GetRoleName

        #region GetRoleNames

        /// <summary>
        /// Name table for GetRoleName, written with vertical names where a pair exists so one
        /// replacement covers horizontal bars.
        /// </summary>
        private static string[] GetRoleNames()
        {
            // Position in this array equals the numeric ScrollBarItem value it serves; inserting
            // or reordering entries shifts every lookup after that point.
            string[] names = new string[]{            
                "ScrollBarVertical",
                "ScrollBarThumbVertical",
                "ScrollBarTrackVertical",
                "ScrollBarTrackSectionTop",
                "ScrollBarTrackSectionBottom",
                "ScrollBarTrackSectionLeft",
                "ScrollBarTrackSectionRight",
                "ScrollBarArrowUp",
                "ScrollBarArrowDown",
                "ScrollBarArrowLeft",
                "ScrollBarArrowRight",
                "ScrollBarMinButtonVertical",
                "ScrollBarMaxButtonVertical",
                "ScrollBarMinButtonHorizontal",
                "ScrollBarMaxButtonHorizontal",
                "ScrollBarButton"
            };

            return names;
        }

        #endregion GetRoleNames

        #region ResolveAppearance

        /// <summary>
        /// Fills appearance for one scroll bar part in its current mouse state. Phases run in a
        /// fixed order: pressed, hot-tracked, view-style extras, the look's own resolution,
        /// Windows8 defaults, and an Office2013 border tweak. The helpers here skip properties
        /// already set or no longer requested, so an earlier phase wins over a later one.
        /// </summary>
        public void ResolveAppearance(ScrollBarItem		item, 
									  UIElementButtonState state,
									  ref AppearanceData appearance,
									  ref AppearancePropFlags requestedProps )
        {
			Orientation orientation = this.Orientation;

			// Fetched per call rather than cached; it decides whether roles take part at all.
			ResolutionOrderInfo resOrder = this.GetResolutionOrder();

			// When the order uses the style neither before nor after, role is null and every role
			// step below is skipped.
			UIRole role = resOrder.UseStyleAfter || resOrder.UseStyleBefore 
							  ? this.GetRole( item ) 
							  : null;

			ScrollBarLook scrollBarLook = this.scrollBarElement.ScrollLook;

			// first do the element specific work
			bool isPressed = (state & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			// isPressed and hotTrack test single bits, while the role and view-style steps below
			// compare against the combined MouseDownAndOver mask.
			bool hotTrack = (state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			// Pressed role settings only when both down and over bits are set. A button held down
			// with the mouse dragged off gets no pressed role appearance.
			if (role != null && ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver))
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

			// The look's pressed defaults only need the down bit, so they still apply when the
			// mouse has been dragged off the part.
			if ( scrollBarLook != null && isPressed )
			{
				string roleName = Utilities.ToRoleName(item, orientation);
				scrollBarLook.ResolveAppearanceUltimateDefaults( ref appearance, 
																 ref requestedProps,
																 orientation,  
																 roleName, 
																 RoleState.Pressed );
			}

			// Same down-and-over test as the role step, so pressed view-style colours follow the
			// pressed role.
			if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )
				this.ResolveViewStyleAppearance( item,
												 ref appearance,
												 ref requestedProps,
												 RoleState.Pressed, 
												 this.Orientation );

			// Masking with MouseDownAndOver and comparing to MouseOver means over but not down.
			// Example: MouseDown|MouseOver masks to MouseDownAndOver, which fails this test, so a
			// pressed part gets no hot-tracked role appearance.
			if (role != null && ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseOver))
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

			// Tests only the over bit, so a pressed part that is also hovered still gets the
			// look's hot-tracked defaults after its pressed ones.
			if ( scrollBarLook != null && hotTrack )
			{
				string roleName = Utilities.ToRoleName(item, orientation);
				scrollBarLook.ResolveAppearanceUltimateDefaults( ref appearance, 
																 ref requestedProps,
																 orientation,
																 roleName,  
																 RoleState.HotTracked );
			}

			// Hot-tracked view-style values apply only when over and not down, mirroring the
			// hot-tracked role step.
			if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseOver )
				this.ResolveViewStyleAppearance( item, 
												 ref appearance, 
												 ref requestedProps, 
												 RoleState.HotTracked, 
												 this.Orientation );
             
			// Read once here for the branches below; the look and Windows8 steps read the property
			// again, which comes from the same cache slot.
			ScrollBarViewStyle viewStyleResolved = this.ViewStyleResolved;

			// Office2013 is not in this group, so it gets no thumb image and no over-the-bar
			// button treatment here.
			if ( viewStyleResolved == ScrollBarViewStyle.Office2007   ||
				 viewStyleResolved == ScrollBarViewStyle.Outlook2007  ||
				 viewStyleResolved == ScrollBarViewStyle.ScenicRibbon ||
				 viewStyleResolved == ScrollBarViewStyle.Office2010 )
			{
				// Office2007-family thumbs take an image chosen by view style and orientation,
				// unless an image is already set.
				if ( item == ScrollBarItem.Thumb )
					this.ResolveOffice2007ScrollThumbImage( ref appearance, 
															ref requestedProps,
															this.Orientation );

				// added this code so the elements outside of the track are resolving as if they are over the track
				if ( this.scrollBarElement.IsMouseOverElement &&
					 (item == ScrollBarItem.ArrowDown  ||
					  item == ScrollBarItem.ArrowLeft  ||
					  item == ScrollBarItem.ArrowRight ||
					  item == ScrollBarItem.ArrowUp    ||
					  item == ScrollBarItem.MinMaxDown ||
					  item == ScrollBarItem.MinMaxLeft ||
					  item == ScrollBarItem.MinMaxRight ||
					  item == ScrollBarItem.MinMaxUp) )
				{
					// Arrow and min-max buttons are drawn hot-tracked whenever the pointer is
					// anywhere over the bar. The state test skips the role call when the button
					// itself is over but not down, because the hot-tracked role step above already
					// ran for that case.
					if ( role != null && (state & UIElementButtonState.MouseDownAndOver) != UIElementButtonState.MouseOver )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

					// Normal state with shouldResolveAsMouseOverScrollbar true selects the branch
					// that gives buttons the look of a bar under the pointer rather than their own
					// state colours.
					this.ResolveScrollButtonViewStyleAppearance( ref appearance, 
																 ref requestedProps, 
																 RoleState.Normal, 
																 this.Orientation,
                                                                 true);
				}
			}
			else if ( viewStyleResolved == ScrollBarViewStyle.WindowsVista )
			{
				// Vista thumbs get one of three images picked from the button state itself.
				if ( item == ScrollBarItem.Thumb )
					this.ResolveWindowsVistaScrollThumbImage( ref appearance, 
															  ref requestedProps,
															  this.Orientation,
															  state );
				// added this code so the elements outside of the track are resolving as if they are over the 
				// track (relax since this is a Vista thing and all appears to be ok)
				if ( (item == ScrollBarItem.ArrowDown  ||
					  item == ScrollBarItem.ArrowLeft  ||
					  item == ScrollBarItem.ArrowRight ||
					  item == ScrollBarItem.ArrowUp    ||
					  item == ScrollBarItem.MinMaxDown ||
					  item == ScrollBarItem.MinMaxLeft ||
					  item == ScrollBarItem.MinMaxRight ||
					  item == ScrollBarItem.MinMaxUp) )
				{
					// Arrow and min-max buttons on a bar that is not under the pointer get
					// transparent back and border alpha, unless something earlier set them.
					if ( !this.scrollBarElement.IsMouseOverElement )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) &&
							 (requestedProps & AppearancePropFlags.BackColorAlpha) > 0 )
						{
							// The flag is cleared after setting so the look resolution below does
							// not compute an alpha of its own.
							appearance.BackColorAlpha = Alpha.Transparent;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) &&
							 (requestedProps & AppearancePropFlags.BorderAlpha) > 0 )
						{
							appearance.BorderAlpha = Alpha.Transparent;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
						}
					}
				}
			}
             
			// Without a look no part-specific resolution happens here, and only the role,
			// view-style and Windows8 steps contribute.
			if ( scrollBarLook != null )
			{
				switch ( item )
				{
					// The whole bar resolves with its own role. The two boolean arguments are
					// fixed for this item and differ from the button call below.
					case ScrollBarItem.ScrollBar:
						scrollBarLook.ResolveAppearance( 
							ref appearance, 
							ref requestedProps, 
							this.Orientation,
							role, 
							resOrder, 
							false, 
							this.ViewStyleResolved,
                            true );
						break;
					// Thumb, track, section and button calls pass the ScrollBar role as well as
					// the part's own role, which itself may be null.
					case ScrollBarItem.Thumb:
						scrollBarLook.ResolveScrollThumbAppearance(
							ref appearance, 
							ref requestedProps, 
							this.Orientation,
							role,
							this.GetRole( ScrollBarItem.ScrollBar ),
							resOrder,
							this.ViewStyleResolved );
						break;
					case ScrollBarItem.Track:
						scrollBarLook.ResolveScrollTrackAppearance(
							ref appearance, 
							ref requestedProps, 
							this.Orientation,
							role,
							this.GetRole( ScrollBarItem.ScrollBar ),
							resOrder,
							this.ViewStyleResolved );
						break;
					// Track sections receive the raw button state and the item, so the look can
					// tell which section is involved and whether it is pressed.
					case ScrollBarItem.SubTrackUp:
					case ScrollBarItem.SubTrackDown:
					case ScrollBarItem.SubTrackLeft:
					case ScrollBarItem.SubTrackRight:
						scrollBarLook.ResolveScrollTrackSectionAppearance(
							ref appearance, 
							ref requestedProps, 
							this.Orientation,
							role,
							this.GetRole( ScrollBarItem.ScrollBar ),
							resOrder,
							state,
							item );
						break;
					// Arrow and min-max buttons share one resolver that receives the item.
					// ScrollBarButton has no case here, so the look adds nothing for it.
					case ScrollBarItem.ArrowUp:
					case ScrollBarItem.ArrowDown:
					case ScrollBarItem.ArrowLeft:
					case ScrollBarItem.ArrowRight:
					case ScrollBarItem.MinMaxUp:
					case ScrollBarItem.MinMaxDown:
					case ScrollBarItem.MinMaxLeft:
					case ScrollBarItem.MinMaxRight:
						scrollBarLook.ResolveButtonAppearance(
							ref appearance, 
							ref requestedProps, 
							this.Orientation,
							role,
							this.GetRole( ScrollBarItem.ScrollBar ),
							resOrder,
							false,
							this.ViewStyleResolved,
							item );

						break;
				}
			}

			// Windows8 defaults come after the look's resolution, so values the look already
			// supplied are kept.
			if ( viewStyleResolved == ScrollBarViewStyle.Windows8 )
			{
				// Unlike the comparisons above, pressed and hot-tracked bits are combined here,
				// and the Windows8 helper branches test bits, so a pressed and hovered part is
				// handled as pressed.
				RoleState windows8RoleState = RoleState.Normal;

				if ( isPressed )
					windows8RoleState |= RoleState.Pressed;

				if ( hotTrack )
					windows8RoleState |= RoleState.HotTracked;

				// Every part, including ScrollBarButton and the main Track, gets a Windows8
				// default here.
				switch ( item )
				{
					case ScrollBarItem.ArrowUp:
					case ScrollBarItem.ArrowDown:
					case ScrollBarItem.ArrowLeft:
					case ScrollBarItem.ArrowRight:
					case ScrollBarItem.MinMaxUp:
					case ScrollBarItem.MinMaxDown:
					case ScrollBarItem.MinMaxLeft:
					case ScrollBarItem.MinMaxRight:
					// ScrollBarButton gets Windows8 colours here even though the look switch above
					// has no case for it.
					case ScrollBarItem.ScrollBarButton:
						ResolveScrollButtonViewStyleAppearance( ref appearance, ref requestedProps, windows8RoleState, this.Orientation, false );
						break;

					// Track shares the section helper, which tells it apart by item and gives the
					// main track transparent colours.
					case ScrollBarItem.Track:
					case ScrollBarItem.SubTrackUp:
					case ScrollBarItem.SubTrackDown:
					case ScrollBarItem.SubTrackLeft:
					case ScrollBarItem.SubTrackRight:
						ResolveScrollTrackSectionViewStyleAppearance( ref appearance, ref requestedProps, windows8RoleState, this.Orientation, item );
						break;

					case ScrollBarItem.Thumb:
						ResolveScrollThumbViewStyleAppearance( item, ref appearance, ref requestedProps, windows8RoleState, this.Orientation );
						break;

					// The bar body falls back to the system control colour with a transparent
					// border.
					case ScrollBarItem.ScrollBar:
						if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BackColor, ref appearance, ref requestedProps, true ) )
							appearance.BackColor = SystemColors.Control;

						if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BorderColor, ref appearance, ref requestedProps, true ) )
							appearance.BorderColor = Color.Transparent;

						break;
				}
			}

			// Office2013 gets a transparent second border colour for any part, unless it was
			// already set.
			if ( viewStyleResolved == ScrollBarViewStyle.Office2013 && AppearanceBase.ShouldResolve( AppearancePropFlags.BorderColor2, ref appearance, ref requestedProps, true ) )
				appearance.BorderColor2 = Color.Transparent;                       
        }

        #endregion ResolveAppearance

        #region ResolveViewStyleAppearance

        /// <summary>
        /// Routes one part to its view-style helper for a given role state; ResolveAppearance calls
        /// it for the pressed and hot-tracked phases. Track, ScrollBar and ScrollBarButton fall
        /// through untouched.
        /// </summary>
        internal void ResolveViewStyleAppearance( 
				ScrollBarItem				item,
				ref AppearanceData			appearance, 
				ref AppearancePropFlags	requestedProps, 
				Infragistics.Win.AppStyling.RoleState	state,
				Orientation					orientation )
        {
                switch ( item )
                {
                    case ScrollBarItem.Thumb:
                        // Thumb appearance for the state; the item argument is passed through
                        // unchanged.
                        this.ResolveScrollThumbViewStyleAppearance( item, ref appearance, ref requestedProps, state, orientation );
                        break;
                    case ScrollBarItem.SubTrackUp:
                    case ScrollBarItem.SubTrackDown:
                    case ScrollBarItem.SubTrackLeft:
                    case ScrollBarItem.SubTrackRight:
                       // Sections reach the section helper, which for most view styles does
                       // nothing unless state equals Pressed.
                       this.ResolveScrollTrackSectionViewStyleAppearance( ref appearance, ref requestedProps, state, orientation, item );
                       break;
                    case ScrollBarItem.ArrowUp:
                    case ScrollBarItem.ArrowDown:
                    case ScrollBarItem.ArrowLeft:
                    case ScrollBarItem.ArrowRight:
                    case ScrollBarItem.MinMaxUp:
                    case ScrollBarItem.MinMaxDown:
                    case ScrollBarItem.MinMaxLeft:
                    case ScrollBarItem.MinMaxRight:
                       // Buttons resolve against their own state here, not as if the pointer were
                       // over the bar.
                       this.ResolveScrollButtonViewStyleAppearance( ref appearance, ref requestedProps, state, orientation, false );
                       break;
                }
        }
        #endregion ResolveViewStyleAppearance

        #region ResolveScrollThumbViewStyleAppearance

        /// <summary>
        /// Thumb colours, borders, gradients and alpha for the resolved view style and a single
        /// role state. Each branch except Windows8 compares state for equality with HotTracked or
        /// Pressed, so a combined flag value matches neither; Windows8 tests bits instead.
        /// </summary>
        internal void ResolveScrollThumbViewStyleAppearance( 
				ScrollBarItem				item, 
				ref AppearanceData			appearance, 
				ref AppearancePropFlags	requestedProps,
				Infragistics.Win.AppStyling.RoleState	state,
				Orientation					orientation )
        {
			// Comes from the cached view style; styles without a case, such as Standard and
			// WindowsVista, leave the appearance untouched.
			ScrollBarViewStyle viewStyleResolved = this.ViewStyleResolved;

			switch ( viewStyleResolved )
			{
				// Office2007 thumb: hot-tracked and pressed states use distinct horizontal and
				// vertical colours from the Office2007 colour table.
				case ScrollBarViewStyle.Office2007:
				{
					// Same pattern throughout: assign only if not already set and still requested,
					// then clear the flag so the next phase skips it.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							if (orientation == Orientation.Horizontal)
								appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor;
							else
								appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						else if ( state == RoleState.Pressed )
						{
							if ( orientation == Orientation.Horizontal )
								appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor;
							else
								appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							if (orientation == Orientation.Horizontal)
								appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor2;
							else
								appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor2;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;

						}
						else if ( state == RoleState.Pressed )
						{
							if ( orientation == Orientation.Horizontal )
								appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor2;
							else
								appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor2;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}

					// Hot-tracked and pressed share one border colour, and a normal-state thumb
					// leaves the border to later phases.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
						 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
					{
						if ( state == RoleState.HotTracked ||	state == RoleState.Pressed )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.ScrollbarThumbHotTrackBorderColor;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}

					// Glass gradient runs along the bar: top-based for horizontal bars, left-based
					// for vertical ones.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if ( state == RoleState.HotTracked ||	state == RoleState.Pressed )
						{
							if (orientation == Orientation.Horizontal)
							{
								appearance.BackGradientStyle = GradientStyle.GlassTop50;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
							else if (orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.GlassLeft50;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}

					// Themed alpha is made transparent in every state, normal included, whenever
					// it is still requested.
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Outlook2007 thumb: same structure as Office2007 but with the Outlook colour
				// entries, the dark entry as BackColor and the light one as BackColor2.
				case ScrollBarViewStyle.Outlook2007:
				{
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							if (orientation == Orientation.Horizontal)
								appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalHotTrackGradientDark;
							else
								appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalHotTrackGradientDark;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						else if ( state == RoleState.Pressed )
						{
							if ( orientation == Orientation.Horizontal )
								appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalPressedGradientDark;
							else
								appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalPressedGradientDark;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							if (orientation == Orientation.Horizontal)
								appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalHotTrackGradientLight;
							else
								appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalHotTrackGradientLight;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;

						}
						else if ( state == RoleState.Pressed )
						{
							if ( orientation == Orientation.Horizontal )
								appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalPressedGradientLight;
							else
								appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalPressedGradientLight;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
						 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
					{
						if ( state == RoleState.HotTracked ||	state == RoleState.Pressed )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHotTrackBorderColor;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}

					// Bright variants of the glass gradients, again top for horizontal bars and
					// left for vertical ones.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if ( state == RoleState.HotTracked ||	state == RoleState.Pressed )
						{
							if (orientation == Orientation.Horizontal)
							{
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
							else if (orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// ScenicRibbon thumb: fixed RGB colours for hot-tracked and pressed, with separate
				// borders for each.
				case ScrollBarViewStyle.ScenicRibbon:
				{
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BackColor = Color.FromArgb(169,219,246);
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BackColor = Color.FromArgb(111,202,240);

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BackColor2 = Color.FromArgb(156,202,227);

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BackColor2 = Color.FromArgb(102,186,221);

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
						 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BorderColor = Color.FromArgb(60,127,177);
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BorderColor = Color.FromArgb(24,89,138);
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						// The gradient flag is cleared inside the state check, after picking the
						// orientation's glass style.
						if ( state == RoleState.HotTracked ||	state == RoleState.Pressed )
						{
							if (orientation == Orientation.Horizontal)
							{
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							}
							else if (orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
							}

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}

					// Transparent themed alpha in any state, as for the other named styles.
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && 
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}


					break;
				}
				// Office2010 thumb: fixed colours; hot-tracked and pressed use the same border
				// colour.
				case ScrollBarViewStyle.Office2010:
				{
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BackColor = Color.FromArgb(244,244,245);
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BackColor = Color.FromArgb(225,226,227);

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BackColor2 = Color.White;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BackColor2 = Color.FromArgb(225,226,227);

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
						 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BorderColor = Color.FromArgb(174,179,184);
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BorderColor = Color.FromArgb(174,179,184);
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}

					// Hot-tracked thumbs get a gradient across the bar: Vertical for a horizontal
					// bar, Horizontal for a vertical one.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							if (orientation == Orientation.Horizontal)
							{
								appearance.BackGradientStyle = GradientStyle.Vertical;
							}
							else if (orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.Horizontal;
							}

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
						else if ( state == RoleState.Pressed )
						{
							// Pressed thumbs get no gradient for either orientation.
							if (orientation == Orientation.Horizontal || orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.None;
							}

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && 
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Office2013 thumb: colours only for hot-tracked and pressed, with no BackColor2,
				// because the gradient below is always None.
				case ScrollBarViewStyle.Office2013:
				{
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BackColor = Office2013ColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BackColor = Office2013ColorTable.Colors.ScrollbarButtonPressedGradientLight;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
						 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
					{
						if ( state == RoleState.HotTracked )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
						else if ( state == RoleState.Pressed )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.ScrollbarButtonPressedBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}

					// No gradient in any state, normal included.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
                // Windows8 thumb: state is tested by bits, so a combined Pressed|HotTracked value
                // counts as pressed.
                case ScrollBarViewStyle.Windows8:
				{
					ScrollBarLook currentScrollBarLookInstance = this.scrollBarElement != null ? this.scrollBarElement.ScrollLook : null;
					// The look's high-contrast flag wins; without a look the system setting is
					// used.
					bool isHighContrast = currentScrollBarLookInstance != null ? currentScrollBarLookInstance.HighContrast : SystemInformation.HighContrast;
					bool isMouseOver    = 0 != (state & RoleState.HotTracked);
					bool isPressed      = 0 != (state & RoleState.Pressed);

					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BackColor, ref appearance, ref requestedProps, true ) )
					{
						if ( isHighContrast )
						{
							// Precedence is pressed, then hot-tracked, then normal, in both colour
							// sets.
							appearance.BackColor = isPressed   ? Color.Black
												 : isMouseOver ? ScrollBarLook.HighContrastHotTrackingColor
															   : Color.White;
						}
						else
						{
							appearance.BackColor = isPressed   ? ScrollBarUIElement.White96
												 : isMouseOver ? ScrollBarUIElement.White166
															   : ScrollBarUIElement.White205;
						}
					}

					// Border and themed alpha are transparent in every Windows8 state.
					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BorderColor, ref appearance, ref requestedProps, true ) )
						appearance.BorderColor = Color.Transparent;

					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.ThemedElementAlpha, ref appearance, ref requestedProps, true ) )
						appearance.ThemedElementAlpha = Alpha.Transparent;

					break;
				}
            }                   
        }

        #endregion ResolveScrollThumbViewStyleAppearance

        #region ResolveOffice2007ScrollThumbImage

        /// <summary>
        /// Picks the thumb image for the glass-style view styles. ScenicRibbon, Office2010 and
        /// Office2013 have their own images, and any other style falls to the Office2007 pair.
        /// Requires the element's ScrollInfo to be non-null, since it is dereferenced without a
        /// check.
        /// </summary>
        internal void ResolveOffice2007ScrollThumbImage(
				ref AppearanceData			appearance, 
				ref AppearancePropFlags	requestedProps, 
				Orientation					orientation )
        {
			// Nothing is chosen when an image was already set or was not requested.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) &&
				 (requestedProps & AppearancePropFlags.Image) > 0 )
			{
				ScrollBarViewStyle viewStyleResolved = this.ViewStyleResolved;

				if (viewStyleResolved == ScrollBarViewStyle.ScenicRibbon)
				{
					appearance.Image = (orientation == Orientation.Horizontal)
					   ? this.scrollBarElement.ScrollInfo.ScenicRibbonHorizontalScrollThumbImage
					   : this.scrollBarElement.ScrollInfo.ScenicRibbonVerticalScrollThumbImage;
				}
				else if (viewStyleResolved == ScrollBarViewStyle.Office2010)
				{
					appearance.Image = (orientation == Orientation.Horizontal)
					   ? this.scrollBarElement.ScrollInfo.Office2010HorizontalScrollThumbImage
					   : this.scrollBarElement.ScrollInfo.Office2010VerticalScrollThumbImage;
				}
				else if (viewStyleResolved == ScrollBarViewStyle.Office2013)
				{
					appearance.Image = (orientation == Orientation.Horizontal)
					   ? this.scrollBarElement.ScrollInfo.Office2013HorizontalScrollThumbImage
					   : this.scrollBarElement.ScrollInfo.Office2013VerticalScrollThumbImage;
				}
				else
				{
					// Office2007 and Outlook2007, the other members of the group ResolveAppearance
					// calls this for, reach this branch.
					appearance.Image = (orientation == Orientation.Horizontal)
									   ? this.scrollBarElement.ScrollInfo.Office2007HorizontalScrollThumbImage
									   : this.scrollBarElement.ScrollInfo.Office2007VerticalScrollThumbImage;
				}

				// don't calculate the resolved value in the next phase
				requestedProps = requestedProps & ~AppearancePropFlags.Image;
			}
        }

        #endregion ResolveOffice2007ScrollThumbImage

		#region ResolveWindowsVistaScrollThumbImage

		/// <summary>
		/// Vista thumb image chosen by button state and orientation; unlike the helpers above it
		/// takes the raw UIElementButtonState rather than a role state.
		/// </summary>
		private void ResolveWindowsVistaScrollThumbImage( 
				ref AppearanceData			appearance, 
				ref AppearancePropFlags	requestedProps,
				Orientation					orientation,
				UIElementButtonState		state )
		{
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) &&
				 (requestedProps & AppearancePropFlags.Image) > 0 )
			{
				// The pressed image needs both down and over bits; a thumb held with the pointer
				// dragged off shows the normal image.
				if ( (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )
				{
					appearance.Image = (orientation == Orientation.Horizontal)
										   ? this.scrollBarElement.ScrollInfo.WindowsVistaHorizontalScrollThumbPressedImage
										   : this.scrollBarElement.ScrollInfo.WindowsVistaVerticalScrollThumbPressedImage;
				}
				else if ( (state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver )
				{
					// Over without down picks the hot-tracked image.
					appearance.Image = (orientation == Orientation.Horizontal)
										   ? this.scrollBarElement.ScrollInfo.WindowsVistaHorizontalScrollThumbHotTrackedImage
										   : this.scrollBarElement.ScrollInfo.WindowsVistaVerticalScrollThumbHotTrackedImage;
				}
				else 
				{
					appearance.Image = (orientation == Orientation.Horizontal)
										   ? this.scrollBarElement.ScrollInfo.WindowsVistaHorizontalScrollThumbNormalImage
										   : this.scrollBarElement.ScrollInfo.WindowsVistaVerticalScrollThumbNormalImage;
				}

				// don't calculate the resolved value in the next phase
				requestedProps = requestedProps & ~AppearancePropFlags.Image;
			}
		}

		#endregion ResolveWindowsVistaScrollThumbImage

        #region ResolveScrollTrackSectionViewStyleAppearance

        /// <summary>
        /// Track section appearance for a view style and role state. For every named style except
        /// Windows8 it does nothing unless state is exactly Pressed, so sections only change
        /// appearance while being clicked.
        /// </summary>
        internal void ResolveScrollTrackSectionViewStyleAppearance( 
				ref AppearanceData			appearance, 
				ref AppearancePropFlags	requestedProps, 
				Infragistics.Win.AppStyling.RoleState	state,
				Orientation					orientation,
				ScrollBarItem				item )
        {
			ScrollBarViewStyle viewStyleResolved = this.ViewStyleResolved;

			switch ( viewStyleResolved )
			{
				case ScrollBarViewStyle.Office2007:
				{
                    Infragistics.Win.AppStyling.RoleState state_Pressed = RoleState.Pressed;

                    // Early return leaves requestedProps untouched, so later phases still resolve
                    // every property for unpressed sections.
                    if (state != state_Pressed)
						return;

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackSectionGradientLight;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackSectionGradientDark;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					// Glass gradient along the bar, top-based horizontally and left-based
					// vertically, as for the Office2007 thumb.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop50;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.GlassLeft50;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}
					break;
				}
				// Outlook2007 sections switch to plain gradients across the bar: Vertical for
				// horizontal bars, Horizontal for vertical.
				case ScrollBarViewStyle.Outlook2007:
				{
                    Infragistics.Win.AppStyling.RoleState state_Pressed = RoleState.Pressed;

                    if ( state != state_Pressed )
						return;

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarTrackPressedGradientDark;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarTrackPressedGradientLight;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.Horizontal;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Vista pressed sections only get a back colour, and the method returns here
				// without touching alpha or gradients.
				case ScrollBarViewStyle.WindowsVista:
				{
                    Infragistics.Win.AppStyling.RoleState state_Pressed = RoleState.Pressed;

                    if ( state != state_Pressed )
						return;

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						appearance.BackColor = WindowsVistaColorTable.Colors.ScrollbarTrackPressedBackColor;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

                    return;
				}
				// ScenicRibbon, Office2010 and Office2013 pressed sections share one shape: dark
				// and light colours from their own tables, a cross-bar gradient, and transparent
				// themed alpha.
				case ScrollBarViewStyle.ScenicRibbon:
				{
                    Infragistics.Win.AppStyling.RoleState state_Pressed = RoleState.Pressed;

                    if ( state != state_Pressed )
						return;

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackPressedGradientDark;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollBarTrackPressedGradientLight;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.Horizontal;
						}

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && 
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				case ScrollBarViewStyle.Office2010:
				{
                    Infragistics.Win.AppStyling.RoleState state_Pressed = RoleState.Pressed;

                    if ( state != state_Pressed )
						return;

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						appearance.BackColor = Office2010ColorTable.Colors.ScrollBarTrackPressedGradientDark;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.ScrollBarTrackPressedGradientLight;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.Horizontal;
						}

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && 
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				case ScrollBarViewStyle.Office2013:
				{
                    Infragistics.Win.AppStyling.RoleState state_Pressed = RoleState.Pressed;

                    if ( state != state_Pressed )
						return;

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						 (requestedProps & AppearancePropFlags.BackColor) > 0 )
					{
						appearance.BackColor = Office2013ColorTable.Colors.ScrollBarTrackPressedGradientDark;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
						 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
					{
						appearance.BackColor2 = Office2013ColorTable.Colors.ScrollBarTrackPressedGradientLight;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.Horizontal;
						}

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Windows8 ignores the role state; sections and the main track get fixed colours
				// whether pressed or not.
				case ScrollBarViewStyle.Windows8:
				{
					ScrollBarLook currentScrollBarLookInstance = this.scrollBarElement != null ? this.scrollBarElement.ScrollLook : null;
					bool isHighContrast = currentScrollBarLookInstance != null ? currentScrollBarLookInstance.HighContrast : SystemInformation.HighContrast;

					// Themed alpha is transparent for the track and every section.
					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.ThemedElementAlpha, ref appearance, ref requestedProps, true ) )
						appearance.ThemedElementAlpha = Alpha.Transparent;

					// Sections get a solid fill, with a white border in high contrast; the main
					// track, the else branch, is fully transparent.
					if ( item != ScrollBarItem.Track )
					{
						if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BackColor, ref appearance, ref requestedProps, true ) )
							appearance.BackColor = isHighContrast ? Color.Black : ScrollBarUIElement.White240;

						if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BorderColor, ref appearance, ref requestedProps, true ) )
							appearance.BorderColor = isHighContrast ? Color.White : Color.Transparent;
					}
					else
					{
						if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BackColor, ref appearance, ref requestedProps, true ) )
							appearance.BackColor = Color.Transparent;

						if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BorderColor, ref appearance, ref requestedProps, true ) )
							appearance.BorderColor = Color.Transparent;
					}

					break;
				}
            }                   
        }

        #endregion ResolveScrollTrackSectionViewStyleAppearance

        #region ResolveScrollButtonViewStyleAppearance

        /// <summary>
        /// Arrow and min-max button appearance for a view style and role state. When
        /// shouldResolveAsMouseOverScrollbar is true and the element is enabled, several styles use
        /// colours meant for a button on a bar under the pointer instead of the button's own state.
        /// </summary>
        internal void ResolveScrollButtonViewStyleAppearance( 
				ref AppearanceData			appearance, 
				ref AppearancePropFlags	requestedProps,
				Infragistics.Win.AppStyling.RoleState	state,
				Orientation					orientation,
				bool						shouldResolveAsMouseOverScrollbar)
        {
			// Disabled elements never take the over-the-bar branch, and for some styles get no
			// gradient.
			bool controlEnabled = this.scrollBarElement.Enabled;

			ScrollBarViewStyle viewStyleResolved = this.ViewStyleResolved;

			switch ( viewStyleResolved )
			{
				// Office2007 buttons reuse thumb colours: the thumb's normal entries when
				// resolving as over the bar, its pressed or highlight entries otherwise.
				case ScrollBarViewStyle.Office2007:
				{
					// added this code so the elements return the same resolved values as if the mouse was over the track rect
                    if ( shouldResolveAsMouseOverScrollbar && controlEnabled )
					{
						// The over-the-bar branch ignores state, so it is meant for the
						// Normal-state call ResolveAppearance makes for buttons on a hovered bar.
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							if (orientation == Orientation.Vertical)
							{
								appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor;
								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}
							else
							{
								appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor;
								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
						{
							if (orientation == Orientation.Vertical)
							{
								appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor2;
								
								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
							}
							else
							{
								appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor2;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
							}
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
							 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
						{
							if (orientation == Orientation.Horizontal)
							{
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
							else if (orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}

						// Over the bar, buttons also take the thumb's normal border colour.
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.ScrollbarThumbBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}
					else
					{
						// Own-state branch: colours only for pressed and hot-tracked; a normal
						// button leaves back colours to later phases.
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							if (orientation == Orientation.Vertical)
							{
								if ( state == RoleState.Pressed )
								{
									appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor;
									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
								}
								else if ( state == RoleState.HotTracked )
								{
									appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor;
									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
								}
							}
							else
							{
								if ( state == RoleState.Pressed )
								{
									appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
								}
								else if ( state == RoleState.HotTracked )
								{
									appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
								}
							}
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
						{
							if (orientation == Orientation.Vertical)
							{
								if ( state == RoleState.Pressed )
								{
									appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor2;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
								else if ( state == RoleState.HotTracked )
								{
									appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor2;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
							}
							else
							{
								if ( state == RoleState.Pressed )
								{
									appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor2;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
								else if ( state == RoleState.HotTracked )
								{
									appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor2;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
							}
						}

						// In this branch the glass gradient is set for every state, normal
						// included, as long as it is still requested.
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
							 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
						{
							if (orientation == Orientation.Horizontal)
							{
								appearance.BackGradientStyle = GradientStyle.GlassTop50;
								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
							else if (orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.GlassLeft50;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}

					// Button glyph colour is set in every state and for both branches.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
						 (requestedProps & AppearancePropFlags.ForeColor) > 0 )
					{
						appearance.ForeColor = Office2007ColorTable.Colors.ScrollBarButtonForeColor;

						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Outlook2007 buttons: semi-highlight colours when resolving as over the bar,
				// otherwise pressed or highlight colours with a shared hot-track border.
				case ScrollBarViewStyle.Outlook2007:
				{
					// added this code so the elements return the same resolved values as if the mouse was over the track rect
					if ( shouldResolveAsMouseOverScrollbar && controlEnabled )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							appearance.BackColor =  Office2007ColorTable.Colors.OutlookScrollbarButtonSemiHighlightGradientDark;
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarButtonSemiHighlightGradientLight;
								
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarThumbBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}
					else
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							if ( state == RoleState.Pressed )
							{
								appearance.BackColor =  Office2007ColorTable.Colors.OutlookScrollbarButtonPressedGradientDark;
								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}
							else if ( state == RoleState.HotTracked )
							{
								appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarButtonHighlightGradientDark;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
						{
							if ( state == RoleState.Pressed )
							{
								appearance.BackColor2 =  Office2007ColorTable.Colors.OutlookScrollbarButtonPressedGradientLight;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
							}
							else if ( state == RoleState.HotTracked )
							{
								appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarButtonHighlightGradientLight;

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
							}
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							if ( state == RoleState.Pressed ||	state == RoleState.HotTracked )
							{
								appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarButtonHotTrackBorderColor;
								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}
						}
					}

					// Gradient only for enabled buttons that are hot-tracked, pressed, or being
					// resolved as over the bar; other cases leave it to later phases.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if ( controlEnabled )
						{
							if ( state == RoleState.HotTracked || 
								 state == RoleState.Pressed ||
								 shouldResolveAsMouseOverScrollbar )
							{
								if (orientation == Orientation.Horizontal)
								{
									// With the Blue colour scheme the glass direction is swapped:
									// left-based on horizontal bars and top-based on vertical
									// bars; other schemes keep top for horizontal and left for
									// vertical.
									if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue )
										appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
									else
										appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}
								else if (orientation == Orientation.Vertical)
								{
									if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue )
										appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
									else
										appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;

									// don't calculate the resolved value in the next phase
									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}
							}
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
						 (requestedProps & AppearancePropFlags.ForeColor) > 0 )
					{
						appearance.ForeColor = Office2007ColorTable.Colors.OutlookScrollbarButtonForeColor;
						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// ScenicRibbon buttons: precedence is pressed, then hot-tracked, then over-the-bar
				// on an enabled control, each with its own dark, light and border colours.
				case ScrollBarViewStyle.ScenicRibbon:
				{
					if ( state == RoleState.Pressed )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientDark;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
						{
							appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientLight;
							
							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}
					else if ( state == RoleState.HotTracked )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							appearance.BackColor =  ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
						{
							appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientLight;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}
					else if (controlEnabled && shouldResolveAsMouseOverScrollbar)
					{
                        // Only reached for a Normal-state button on an enabled control resolved as
                        // over the bar.
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) > 0))
                        {
                            appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollbarButtonScrollbarHotTrackedGradientDark;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) > 0))
                        {
                            appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonScrollbarHotTrackedGradientLight;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                        }
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ((requestedProps & AppearancePropFlags.BorderColor) > 0))
                        {
                            appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonScrollbarHotTrackedBorderColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }
                    }

					// Glass direction runs across the bar: left-based for horizontal bars,
					// top-based for vertical ones, only when enabled and in an active state.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if ( controlEnabled )
						{
							if ( state == RoleState.HotTracked || 
								 state == RoleState.Pressed ||
								 shouldResolveAsMouseOverScrollbar)
							{
								if (orientation == Orientation.Horizontal)
								{
									appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
								}
								else if (orientation == Orientation.Vertical)
								{
									appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
								}

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
						 (requestedProps & AppearancePropFlags.ForeColor) > 0 )
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColor;
						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && 
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Office2010 buttons: pressed sets back and border only; hot-tracked and enabled
				// over-the-bar share the highlight colours including BackColor2.
				case ScrollBarViewStyle.Office2010:
				{
					if ( state == RoleState.Pressed )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							appearance.BackColor = Office2010ColorTable.Colors.ScrollbarButtonPressedGradientDark;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.ScrollbarButtonPressedBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}
					else if ( state == RoleState.HotTracked || 
							  (controlEnabled && shouldResolveAsMouseOverScrollbar) )
					{
						// Reached for hot-tracked buttons even when disabled, while the
						// over-the-bar case needs the control enabled.
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							appearance.BackColor = Office2010ColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							 (requestedProps & AppearancePropFlags.BackColor2) > 0 )
						{
							appearance.BackColor2 = Office2010ColorTable.Colors.ScrollbarButtonHotTrackedGradientLight;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}

					// When enabled, hot-tracked or over-the-bar buttons get a cross-bar gradient;
					// a pressed enabled button that is neither leaves the gradient to later
					// phases.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						if ( controlEnabled )
						{
							if ( state == RoleState.HotTracked || shouldResolveAsMouseOverScrollbar )
							{
								if (orientation == Orientation.Horizontal)
								{
									appearance.BackGradientStyle = GradientStyle.Vertical;
								}
								else if (orientation == Orientation.Vertical)
								{
									appearance.BackGradientStyle = GradientStyle.Horizontal;
								}

								// don't calculate the resolved value in the next phase
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
						else if ( state == RoleState.Pressed )
						{
							// Belongs to the disabled case: a pressed button on a disabled control
							// gets no gradient.
							if (orientation == Orientation.Horizontal || orientation == Orientation.Vertical)
							{
								appearance.BackGradientStyle = GradientStyle.None;
							}

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
						 (requestedProps & AppearancePropFlags.ForeColor) > 0 )
					{
						appearance.ForeColor = Office2010ColorTable.Colors.ScrollbarButtonForeColor;
						// don't calculate the resolved value in the next phase
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && 
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Office2013 buttons: pressed and hot-tracked colours only;
				// shouldResolveAsMouseOverScrollbar is not consulted by this branch.
				case ScrollBarViewStyle.Office2013:
				{
					if ( state == RoleState.Pressed )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && ((requestedProps & AppearancePropFlags.BackColor) > 0) )
						{
							appearance.BackColor = Office2013ColorTable.Colors.ScrollbarButtonPressedGradientDark;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && ((requestedProps & AppearancePropFlags.BorderColor) > 0) )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.ScrollbarButtonPressedBorderColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}
					else if ( state == RoleState.HotTracked )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							 (requestedProps & AppearancePropFlags.BackColor) > 0 )
						{
							appearance.BackColor = Office2013ColorTable.Colors.ScrollbarButtonHotTrackedGradientLight;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
							 (requestedProps & AppearancePropFlags.BorderColor) > 0 )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.ScrollbarButtonPressedBorderColor;

							// don't calculate the resolved value in the next phase
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}
					}

					// No gradient in any state, matching the Office2013 thumb.
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 )
					{
						appearance.BackGradientStyle = GradientStyle.None;

						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
						 (requestedProps & AppearancePropFlags.ForeColor) > 0 )
					{
						appearance.ForeColor = Office2013ColorTable.Colors.ScrollbarButtonForeColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) && ((requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0) )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				}
				// Windows8 buttons test state bits, so the combined flags built in
				// ResolveAppearance work; the over-the-bar flag is not consulted.
				case ScrollBarViewStyle.Windows8:
				{
					ScrollBarLook currentScrollBarLookInstance = this.scrollBarElement != null ? this.scrollBarElement.ScrollLook : null;
					bool isHighContrast = currentScrollBarLookInstance != null ? currentScrollBarLookInstance.HighContrast : SystemInformation.HighContrast;
					bool isMouseOver    = 0 != (state & RoleState.HotTracked);
					bool isPressed      = 0 != (state & RoleState.Pressed);

					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BackColor, ref appearance, ref requestedProps, true ) )
					{
						if ( isHighContrast )
						{
							// High contrast inverts the normal pair: pressed buttons are white and
							// idle ones black, with the look's hot-tracking colour in between.
							appearance.BackColor = isPressed   ? Color.White
												 : isMouseOver ? ScrollBarLook.HighContrastHotTrackingColor
															   : Color.Black;
						}
						else
						{
							appearance.BackColor = isPressed   ? ScrollBarUIElement.White96
												 : isMouseOver ? ScrollBarUIElement.White218
															   : ScrollBarUIElement.White240;
						}
					}

					// Glyph colour contrasts with the fill. In high contrast it is black on the
					// pressed or hovered fills and white on the black idle fill; otherwise it is
					// white when pressed, black when hovered and the darkest grey shade when idle.
					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.ForeColor, ref appearance, ref requestedProps, true ) )
					{
						if ( isHighContrast )
							appearance.ForeColor = isPressed || isMouseOver ? Color.Black : Color.White;
						else
							appearance.ForeColor = isPressed ? Color.White : isMouseOver ? Color.Black : ScrollBarUIElement.White96;
					}

					// Border and themed alpha are transparent for every Windows8 button state.
					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BorderColor, ref appearance, ref requestedProps, true ) )
						appearance.BorderColor = Color.Transparent;

					if ( AppearanceBase.ShouldResolve( AppearancePropFlags.ThemedElementAlpha, ref appearance, ref requestedProps, true ) )
						appearance.ThemedElementAlpha = Alpha.Transparent;

					break;
				}
            }                   
        }

        #endregion ResolveScrollButtonViewStyleAppearance
    }
}
