/*
 * Resolves the appearance of list view items and subitems by stacking sources in a fixed order of
 * precedence. The most specific come first: state appearances (edit mode, hot tracking, active,
 * selected), then the item's own appearance and the main column. After those come the general item
 * settings, the control's appearance and finally fixed defaults that depend on the view style.
 * Every resolver takes an AppearanceData and an AppearancePropFlags request by reference, and the
 * code treats a cleared flag as resolved, so an earlier layer always wins over a later one.
 * Application styling is consulted before or after the control's own settings, as the component
 * role's resolution order says. When the control has no role, resolution falls back to
 * control-only. Static helpers supply flag groups that mask a request to one area of an item.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewItemAppearanceManager Class

	/// <summary>
	/// Holds only the owning list view. The view style, settings and role are read from it on every
	/// call, so results follow later changes to the control without any cached state.
	/// </summary>
	internal class UltraListViewItemAppearanceManager
	{
		#region Private Vars

		private UltraListView listView;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// The list view must not be null, because every resolver dereferences it on first use.
		/// </summary>
		internal UltraListViewItemAppearanceManager( UltraListView listView )
		{
			this.listView = listView;
		}

		#endregion // Constructor

		#region Methods

		#region Public Methods
        // The ItemAppearanceResolutionContext indicates what object we are resolving the appearance
        // for, since the appearance properties otherwise returned may not be applicable to 
        // the areas they are being used to resolve.
        internal void ResolveItemAppearanceHelper(UltraListViewItem item, ref AppearanceData appData, ref AppearancePropFlags requestedProps,
            ItemStates itemState, ItemAppearanceResolutionContext context)
        {
            // Each state is a separate bit, so several can be set together. For example, a
            // selected item under the mouse runs both the HotTracking and Selected phases, and hot
            // tracking runs first, so its values take precedence.
            bool isInEditMode = (itemState & ItemStates.InEditMode) == ItemStates.InEditMode;
            bool isHotTracking = (itemState & ItemStates.HotTracking) == ItemStates.HotTracking;
            bool isActive = (itemState & ItemStates.Active) == ItemStates.Active;
            bool isSelected = (itemState & ItemStates.Selected) == ItemStates.Selected;

            // LogicalByVal is a behaviour flag rather than a drawable property. It is withheld
            // from the state, item and main column phases and put back just before the general
            // item and control layers run.
            bool logicallyByVal = FlagUtilities.IsFlagSet(requestedProps, AppearancePropFlags.LogicalByVal);
            requestedProps &= ~AppearancePropFlags.LogicalByVal;

            // Phases run from most to least specific. A phase only fills properties that are still
            // requested, so edit mode beats hot tracking, which beats active, which beats
            // selected.
            if ( isInEditMode == true )
                this.ResolveItemAppearanceByPhase( item, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.EditMode, itemState, context );

            if ( isHotTracking == true )
                this.ResolveItemAppearanceByPhase( item, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.HotTracking, itemState, context );

            if ( isActive == true )
                this.ResolveItemAppearanceByPhase( item, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.Active, itemState, context );

            if ( isSelected == true )
                this.ResolveItemAppearanceByPhase( item, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.Selected, itemState, context );

            // These two phases run for every item regardless of its state, and they fill only what
            // the state phases left unresolved.
            this.ResolveItemAppearanceByPhase( item, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.ItemIndividual, itemState, context );

            this.ResolveItemAppearanceByPhase( item, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.MainColumn, itemState, context );

            if ( logicallyByVal == true )
                requestedProps |= AppearancePropFlags.LogicalByVal;

            // Passing true makes the general pass end with the ultimate defaults, so on return
            // every property those defaults cover has a value.
            this.ResolveGeneralItemAppearance( item, ref appData, ref requestedProps, true, context );
        }

        // Uses the item's current state.
        //
        internal void ResolveItemAppearance(UltraListViewItem item, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Reads the item's live state and forwards it. The resulting context is always
            // ItemArea.
            bool isInEditMode = item.IsInEditMode;
            bool isHotTracking = item.IsHotTracking;
            bool isActive = item.IsActive;
            bool isSelected = item.IsSelected;

            this.ResolveItemAppearance(item, ref appData, ref requestedProps, isInEditMode, isHotTracking, isActive, isSelected);
        }

        // The order of the parameters should match the ItemStates() order.
        internal void ResolveItemAppearance(UltraListViewItem item, ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
            bool isInEditMode, bool isHotTracking, bool isActive, bool isSelected)
        {
            // Builds the flag set from the booleans. For example, isActive and isSelected both
            // true give Active | Selected, so both of those phases run.
            ItemStates itemState = ItemStates.None |
                (isInEditMode ? ItemStates.InEditMode : 0) |
                (isHotTracking ? ItemStates.HotTracking : 0) |
                (isActive ? ItemStates.Active : 0) |
                (isSelected ? ItemStates.Selected : 0);
            
            // With the ItemArea context the EditMode phase contributes nothing, because that phase
            // acts only for the text area or the embeddable editor.
            this.ResolveItemAppearanceHelper(item, ref appData, ref requestedProps, itemState, ItemAppearanceResolutionContext.ItemArea);
        }

        #endregion Public Methods

        /// <summary>
        /// Resolves a subitem's appearance for one column. The order is: the subitem's own
        /// appearance; then, when the item's state calls for it, state fore colours from the item;
        /// then the item's own appearance; then the column's subitem settings; then the view-level
        /// subitem appearance with the general fallbacks. Flags are stripped and restored around
        /// each layer so that each layer supplies only the properties it should.
        /// </summary>
        internal void ResolveSubItemAppearance(UltraListViewItem item, UltraListViewSubItemColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps,
            ItemStates itemState, ItemAppearanceResolutionContext context)
        {
            // Without an UltraListViewRole the order is control-only, which skips every
            // application styling call below.
            UltraListViewRole roleDef = this.listView.ComponentRole as UltraListViewRole;
            ResolutionOrderInfo resOrder = roleDef != null
                ? roleDef.GetResolutionOrderInfo()
                : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
            bool useControlInfo = resOrder.UseControlInfo;

            // The behaviour flag and the Image request are remembered here so that they can be
            // withheld from the item-level layers and restored later for the column and general
            // layers.
            bool requestingItemBehaviors = FlagUtilities.IsFlagSet(requestedProps, AppearancePropFlags.LogicalByVal);

            bool requestingImage = FlagUtilities.IsFlagSet(requestedProps, AppearancePropFlags.Image);

            UltraListViewSubItem subItem = null;

            // A null item or column, or a column with no subitem, leaves subItem null and skips
            // the subitem layer.
            if (item != null && column != null && item.SubItems.HasSubItem(column))
                subItem = item.SubItems[column];

            if (useControlInfo)
            {
                // remove the behavioral flag before modifying the property flags
                requestedProps = requestedProps & ~AppearancePropFlags.LogicalByVal;

                // also make sure the subitem had an appearance set
                if (subItem != null && subItem.HasAppearance && subItem.Appearance.HavePropertiesBeenSet(requestedProps))
                    subItem.Appearance.MergeData(ref appData, ref requestedProps);
            }

            // Image is withheld from the state and item layers, so those layers cannot give the
            // subitem an image. It is restored before the column layer.
            if (requestingImage)
                requestedProps = requestedProps & ~AppearancePropFlags.Image;

            // State colours apply only when the caller passes some state and the view allows it.
            // ShouldSubItemsObserveStateSpecificAppearances allows it in Details with full row
            // select and in Tiles, and returns false in Icons, List and Thumbnails.
            bool resolveSubItemAppearance = item != null && itemState != ItemStates.None && this.ShouldSubItemsObserveStateSpecificAppearances(item);

            // if we should resolve the appearance based on state, resolve the forecolor from the
            // state appearances first
            if (resolveSubItemAppearance)
            {
                if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
                {
                    // A private copy of the flags tracks ForeColor alone. A phase clears it when
                    // it supplies a value, so comparing it with ForeColor afterwards shows whether
                    // any state set the colour.
                    AppearancePropFlags ourForegroundProps = AppearancePropFlags.ForeColor;

                    if ((itemState & ItemStates.HotTracking) == ItemStates.HotTracking)
                        this.ResolveItemAppearanceByPhase( item, roleDef, resOrder, ref appData, ref ourForegroundProps, ItemAppearanceResolutionPhase.HotTracking, itemState, context );

                    // Once ForeColor is set, the lower-priority states are skipped: hot tracking
                    // beats active, and active beats selected.
                    if (ourForegroundProps == AppearancePropFlags.ForeColor &&
                        (itemState & ItemStates.Active) == ItemStates.Active)
                        this.ResolveItemAppearanceByPhase( item, roleDef, resOrder, ref appData, ref ourForegroundProps, ItemAppearanceResolutionPhase.Active, itemState, context );

                    if (ourForegroundProps == AppearancePropFlags.ForeColor &&
                        (itemState & ItemStates.Selected) == ItemStates.Selected)
                        this.ResolveItemAppearanceByPhase( item, roleDef, resOrder, ref appData, ref ourForegroundProps, ItemAppearanceResolutionPhase.Selected, itemState, context );

                    // ForeColor is cleared from the main request only when a state resolved it.
                    // Otherwise the later layers still fill it.
                    if (ourForegroundProps != AppearancePropFlags.ForeColor)
                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                }

                if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
                {
                    // Subitems draw no state background of their own. BackColor is forced to
                    // transparent and marked resolved, so no later layer can paint a subitem
                    // background over the state.
                    appData.BackColor = Color.Transparent;
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }
            }

            // Keeps only the requested background bits, so that exactly these can be removed and
            // later put back.
            AppearancePropFlags backgroundProperties = BackgroundProperties;

            // remove any non-background props from what we need to resolve
            backgroundProperties &= requestedProps;

            // When the context is the embeddable editor in full row select mode,
            // all requests for background appearances should be ignored.
            //
            bool contextIsEmbeddableEditorAndIsInFullRowSelectMode = context == ItemAppearanceResolutionContext.EmbeddableEditor && this.listView.ItemSettingsResolved.FullRowSelect;

            // In the embeddable editor context with full row select and no state colours,
            // background bits are hidden from the item-appearance layer. They are restored right
            // afterwards, so the column and general layers may still set them.
            if (contextIsEmbeddableEditorAndIsInFullRowSelectMode && !resolveSubItemAppearance)
            {
                requestedProps = requestedProps & ~backgroundProperties;
            }


            // The item's own appearance is consulted only when control info is in use and it has
            // at least one requested property set.
            if (useControlInfo && item != null && item.HasAppearance && item.Appearance.HavePropertiesBeenSet(requestedProps))
            {
                ResolveItemAppearanceByPhase(item, roleDef, resOrder, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.ItemIndividual, itemState, context);
            }

            if (contextIsEmbeddableEditorAndIsInFullRowSelectMode && !resolveSubItemAppearance)
            {
                requestedProps = requestedProps | backgroundProperties;
            }

            if (requestingImage)
                requestedProps = requestedProps | AppearancePropFlags.Image;

            // and now the appearance from the individual subitem/column...
            if (useControlInfo && column != null)
                column.SettingsResolved.ResolveSubItemAppearance(ref appData, ref requestedProps);

            // put back the item behavior flags
            if (requestingItemBehaviors)
                requestedProps = requestedProps | AppearancePropFlags.LogicalByVal;

            // Always passes true, so the subitem result ends with the ultimate defaults.
            this.ResolveGeneralSubItemAppearance(roleDef, resOrder, ref appData, ref requestedProps, true);        
        }

        // This overload uses the control's info.
        //
        internal void ResolveGeneralSubItemAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveWithUltimateDefaults)
        {
            // Derives the role and resolution order the same way as the other entry points,
            // defaulting to control-only when the control has no UltraListViewRole.
            UltraListViewRole roleDef = this.listView.ComponentRole as UltraListViewRole;
            ResolutionOrderInfo resolutionOrderInfo = roleDef != null
                ? roleDef.GetResolutionOrderInfo()
                : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            this.ResolveGeneralSubItemAppearance(roleDef, resolutionOrderInfo, ref appData, ref requestedProps, resolveWithUltimateDefaults);
        }

        /// <summary>
        /// Resolves the view-level subitem appearance. Styling for the subitem role and the Details
        /// or Tiles subitem appearance are applied in the configured order. Subitem-specific
        /// defaults follow, then the general item layers, then the optional ultimate defaults.
        /// </summary>
        internal void ResolveGeneralSubItemAppearance(UltraListViewRole componentRole, ResolutionOrderInfo resolutionOrder, 
            ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveWithUltimateDefaults)
		{
            // control/subitem resolution info
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;
            // Subitems always resolve against the Normal role state here; state colours are
            // handled in ResolveSubItemAppearance.
            RoleState state = RoleState.Normal;
            UIRole uiRole = componentRole != null
                ? componentRole.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewSubItem))
                : null;

            // the style before has a lower precedence than the control/subitem
            if (useStyleBefore)
                ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

            if (useControlInfo)
            {
				// Only the Details and Tiles views have a subitem appearance, so the control layer
				// does nothing in other views.
				UltraListViewStyle style = this.listView.View;
                if ( style == UltraListViewStyle.Details )
                {
                    if (this.listView.ViewSettingsDetails.HasSubItemAppearance && this.listView.ViewSettingsDetails.SubItemAppearance.HavePropertiesBeenSet(requestedProps))
                        this.listView.ViewSettingsDetails.SubItemAppearance.MergeData(ref appData, ref requestedProps);
                }
                else if (style == UltraListViewStyle.Tiles)
                {
                    if (this.listView.ViewSettingsTiles.HasSubItemAppearance && this.listView.ViewSettingsTiles.SubItemAppearance.HavePropertiesBeenSet(requestedProps))
                        this.listView.ViewSettingsTiles.SubItemAppearance.MergeData(ref appData, ref requestedProps);
                }
            }
            
            // This should follow the control.
            //
            if (useStyleAfter)
                ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

			// Image is dropped unconditionally, so a subitem never takes an image from the general
			// item, control or default layers that follow.
			requestedProps &= ~AppearancePropFlags.Image;

            // Subitem should be gray for Tiles view.
            if (AppearancePropFlags.ForeColor == (AppearancePropFlags.ForeColor & requestedProps) &&
                UltraListViewStyle.Tiles == this.listView.View)
            {
                // Tiles subitems get a mid gray before the general item and control layers run. As
                // a result, an item-settings or control ForeColor never reaches them in that view.
                appData.ForeColor = Color.FromArgb(0x80,0x80,0x80);
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

			if (AppearancePropFlags.ForegroundAlpha == (AppearancePropFlags.ForegroundAlpha & requestedProps))
			{
				// An unresolved ForegroundAlpha defaults to Opaque for subitems, before the
				// item defaults could set it.
				appData.ForegroundAlpha = Alpha.Opaque;
				// ForegroundAlpha is cleared here, so the general item layers below cannot supply
				// it for a subitem.
				requestedProps = requestedProps & ~AppearancePropFlags.ForegroundAlpha;
			}

            // this will in theory wrap us up...
            this.ResolveGeneralItemAppearance(null, ref appData, ref requestedProps, resolveWithUltimateDefaults, ItemAppearanceResolutionContext.ItemArea);

            // This runs after the general layers, so BackColorDisabled becomes transparent only if
            // nothing above set it and ultimate defaults were requested. The item ultimate
            // defaults have no case for this property.
            if ( resolveWithUltimateDefaults && AppearancePropFlags.BackColorDisabled == ( AppearancePropFlags.BackColorDisabled & requestedProps ) )
            {
                appData.BackColorDisabled = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }
        }

        /// <summary>
        /// Runs the item-independent layers: the general ItemSettings appearance with styling, then
        /// the control appearance limited to the applicable properties, then optionally the
        /// ultimate defaults. The item is passed only to the Control and Final phases; subitem
        /// callers pass null.
        /// </summary>
        internal void ResolveGeneralItemAppearance( UltraListViewItem item, ref AppearanceData appData, ref AppearancePropFlags requestedProps,
            bool resolveWithUltimateDefaults, ItemAppearanceResolutionContext context)
        {
            UltraListViewRole roleDef = this.listView.ComponentRole as UltraListViewRole;
            ResolutionOrderInfo resOrder = roleDef != null
                ? roleDef.GetResolutionOrderInfo()
                : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            // ItemGeneral gets a null item and no state because it depends only on control-wide
            // settings.
            this.ResolveItemAppearanceByPhase(null, roleDef, resOrder, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.ItemGeneral, ItemStates.None, context);

            this.ResolveItemAppearanceByPhase(item, roleDef, resOrder, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.Control, ItemStates.None, context);

            // finally, if we are to return the ultimate defaults for all unresolved properties, then fulfill that
            //
            if (resolveWithUltimateDefaults)
                this.ResolveItemAppearanceByPhase(item, ref appData, ref requestedProps, ItemAppearanceResolutionPhase.Final, ItemStates.None, context);        
        }

        // This method determines the appropriate UI role and resolution order info for the control.
        //
        internal void ResolveItemAppearanceByPhase(UltraListViewItem item, ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
            ItemAppearanceResolutionPhase phase, ItemStates itemState, ItemAppearanceResolutionContext context)
        {
            // Uses the same fallback as the other entry points: with no role the order is
            // control-only and styling calls are skipped.
            UltraListViewRole roleDef = this.listView.ComponentRole as UltraListViewRole;
            ResolutionOrderInfo resOrder = roleDef != null
                ? roleDef.GetResolutionOrderInfo()
                : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            this.ResolveItemAppearanceByPhase(item, roleDef, resOrder, ref appData, ref requestedProps, phase, itemState, context);
        }

        /// <summary>
        /// Applies one layer. Each case merges from its source only when that source has one of the
        /// still-requested properties set, and some cases then supply a built-in default. A return
        /// inside a case has the same effect as reaching its break, because nothing follows the
        /// switch.
        /// </summary>
        internal void ResolveItemAppearanceByPhase(UltraListViewItem item, UltraListViewRole componentRole, ResolutionOrderInfo resolutionOrder,
            ref AppearanceData appData, ref AppearancePropFlags requestedProps, ItemAppearanceResolutionPhase phase, ItemStates itemState,
            ItemAppearanceResolutionContext context)
        {
            // If nothing is left to resolve, all lookups are skipped, which keeps the remaining
            // phase calls cheap once every property is filled.
            if (requestedProps == 0)
                return;

            UltraListViewItemSettings itemSettings = this.listView.ItemSettings;
            UltraListViewSettingsBase viewSettings = this.listView.ViewSettings;
            UltraListViewStyle style = this.listView.View; 

            AppearancePropFlags checkProp = 0;

            bool isInEditMode = (itemState & ItemStates.InEditMode) == ItemStates.InEditMode;
            bool isSelected = (itemState & ItemStates.Selected) == ItemStates.Selected;


            // The item role is the default here; the Control case swaps in the control-area role.
            UIRole uiRole = componentRole != null
                ? componentRole.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewItem))
                : null;
            RoleState state = RoleState.Normal;

            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;

            switch (phase)
            {
                case ItemAppearanceResolutionPhase.EditMode:
                    // Edit mode affects only the text area and the embeddable editor. For any
                    // other context this phase leaves appData untouched.
                    if (isInEditMode && 
                        (context == ItemAppearanceResolutionContext.TextArea || context == ItemAppearanceResolutionContext.EmbeddableEditor))
                    {
                        state = RoleState.EditMode;

                        // Styling is applied once, whichever side of the control settings it is
                        // ordered on, because edit mode has no control setting to order it
                        // against.
                        if (useStyleBefore || useStyleAfter)
                            ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                        checkProp = AppearancePropFlags.BorderColor;
                        // A BorderColor that is still unset gets WindowText, which outlines the
                        // item while it is being edited.
                        if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
                        {
                            appData.BorderColor = SystemColors.WindowText;
                            requestedProps &= ~checkProp;
                            return;
                        }
                    }
                    break;
                case ItemAppearanceResolutionPhase.HotTracking:
                    // Hot tracking layers styling, the ItemSettings hot-tracking appearance and
                    // styling again in the configured order, then adds its own defaults.
                    state = RoleState.HotTracked;

                    // style first...
                    if (useStyleBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                    // then we can either resolve these properties ourselves
                    if (useControlInfo && itemSettings.HasHotTrackingAppearance && itemSettings.HotTrackingAppearance.HavePropertiesBeenSet(requestedProps))
                        itemSettings.HotTrackingAppearance.MergeData(ref appData, ref requestedProps);

                    // then let the style resolve its appearances...
                    if (useStyleAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                    // and finally, provide the default forecolor for this phase.
                    // Do not apply a hottrack foreground to a selected item.
                    //
                    if (item != null && !isInEditMode && !isSelected)
                    {
                        // Defaults need an item and apply only when it is neither editing nor
                        // selected. For example, a selected item under the mouse gets no HotTrack
                        // colour, so the Selected phase, which runs later, can supply its
                        // highlight text colour.
                        checkProp = AppearancePropFlags.ForeColor;
                        if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
                        {
                            appData.ForeColor = SystemColors.HotTrack;
                            requestedProps = requestedProps & ~checkProp;
                        }

                        // Hot tracking also underlines the text by default when no layer has set
                        // FontUnderline.
                        checkProp = AppearancePropFlags.FontUnderline;
                        if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
                        {
                            appData.FontData.Underline = DefaultableBoolean.True;
                            requestedProps = requestedProps & ~checkProp;
                            return;
                        }
                    }
                    break;
                case ItemAppearanceResolutionPhase.Active:
                    // Active has no built-in defaults; only styling or the ItemSettings active
                    // appearance can supply its values.
                    state = RoleState.Active;

					// style first...
					if (useStyleBefore)
					    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

					// then we can either resolve these properties ourselves
					if (useControlInfo && itemSettings.HasActiveAppearance && itemSettings.ActiveAppearance.HavePropertiesBeenSet(requestedProps))
					    itemSettings.ActiveAppearance.MergeData(ref appData, ref requestedProps);

					// then let the style resolve its appearances...
					if (useStyleAfter)
					    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
                    break;
                case ItemAppearanceResolutionPhase.Selected:
                    state = RoleState.Selected;

                    // The item's own SelectedAppearance is merged before styling and the control
                    // settings, so for a selected item it outranks both.
                    if (item != null && item.HasSelectedAppearance && item.SelectedAppearance.HavePropertiesBeenSet(requestedProps))
                        item.SelectedAppearance.MergeData(ref appData, ref requestedProps);

                    // style first...
                    if (useStyleBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                    // then we can either resolve these properties ourselves
                    if (useControlInfo && itemSettings.HasSelectedAppearance && itemSettings.SelectedAppearance.HavePropertiesBeenSet(requestedProps))
                        itemSettings.SelectedAppearance.MergeData(ref appData, ref requestedProps);

                    // then let the style resolve its appearances...
                    if (useStyleAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);                                    

                    // While the item is editing, no selection defaults are supplied, leaving
                    // background and fore colour to later layers and the ultimate defaults.
                    if (!isInEditMode)
                    {
                        // and finally, provide the default background and forecolor for this phase:
                        checkProp = AppearancePropFlags.BackColor;
                        if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
                        {
                            // The default selection colours are the system highlight pair:
                            // Highlight for the background and HighlightText for the text.
                            appData.BackColor = SystemColors.Highlight;
                            requestedProps = requestedProps & ~checkProp;
                        }

                        checkProp = AppearancePropFlags.ForeColor;
                        if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
                        {
                            appData.ForeColor = SystemColors.HighlightText;
                            requestedProps = requestedProps & ~checkProp;
                            return;
                        }                         
                    }
                    break;
                case ItemAppearanceResolutionPhase.ItemIndividual:
                    // The item's own appearance is used only when control info is enabled and it
                    // sets at least one requested property.
                    if (useControlInfo && item != null && item.HasAppearance && item.Appearance.HavePropertiesBeenSet(requestedProps))
                    {
                        item.Appearance.MergeData(ref appData, ref requestedProps);
                        return;
                    }

                    break;
                case ItemAppearanceResolutionPhase.MainColumn:
                    if (useControlInfo)
                    {
						// The inner check also requires Details, so in Tiles view the main
						// column's item appearance is never merged.
						if ( style == UltraListViewStyle.Details || style == UltraListViewStyle.Tiles)
                        {
							if( item != null &&
								style == UltraListViewStyle.Details && this.listView.MainColumn.HasItemAppearance && this.listView.MainColumn.ItemAppearance.HavePropertiesBeenSet(requestedProps))
                            {
                                this.listView.MainColumn.ItemAppearance.MergeData(ref appData, ref requestedProps);
                                return;
                            }
                        } 
                    }
                    break;
                case ItemAppearanceResolutionPhase.ItemGeneral:
                    // ItemSettings.Appearance is the control-wide default for all items, layered
                    // with styling in the configured order.
                    state = RoleState.Normal;

                    // style first...
                    if (useStyleBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                    // then we can either resolve these properties ourselves
                    if (useControlInfo && this.listView.ItemSettings.HasAppearance && this.listView.ItemSettings.Appearance.HavePropertiesBeenSet(requestedProps))
                        this.listView.ItemSettings.Appearance.MergeData(ref appData, ref requestedProps);

                    // then let the style resolve its appearances...
                    if (useStyleAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);					
                    break;
                // The appearance of the parent control becomes 
                // the default appearance of the items.
                //
                case ItemAppearanceResolutionPhase.Control:
                    // The control appearance is resolved against the control-area role rather than
                    // the item role.
                    uiRole = componentRole != null
                        ? componentRole.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewControlArea))
                        : null;

                    state = RoleState.Normal;

                    // Remove all the properties that the Control resolution will 
                    // resolve and only let those applicable prop flags to be resolved
                    // and accumulated in the appData.
                    // 
                    {
                        // Only the applicable subset is resolved here. For example, with ForeColor
                        // and BackColor requested, tmpControlProps becomes ForeColor and BackColor
                        // stays in requestedProps untouched. ForeColor is OR'd back only if the
                        // control layers leave it unresolved.
                        AppearancePropFlags tmpControlProps = ApplicableControlProperties;
                        tmpControlProps &= requestedProps;
                        requestedProps &= ~tmpControlProps;

                        // style precedes the control
                        if ( useStyleBefore )
                            ApplicationStylingUtilities.ResolveAppearance( uiRole, state, ref appData, ref tmpControlProps );

                        if ( useControlInfo && this.listView.HasAppearance && this.listView.Appearance.HavePropertiesBeenSet( tmpControlProps ) )
                            this.listView.Appearance.MergeData( ref appData, ref tmpControlProps );

                        // style follows control
                        if ( useStyleAfter )
                            ApplicationStylingUtilities.ResolveAppearance( uiRole, state, ref appData, ref tmpControlProps );

                        // Add only applicable properties back to the requestedProps.
                        // 
                        requestedProps |= tmpControlProps;
                    }
                    break;
                case ItemAppearanceResolutionPhase.Final:
                    // if we are to return the ultimate defaults for all unresolved properties, then fulfill that
                    this.ResolveItemAppearanceUltimateDefaults (item, ref appData, ref requestedProps);

                    break;
            }
        }

        // The item is needed to know whether it is a subitem for
        // some of the defaults.
        //
        private void ResolveItemAppearanceUltimateDefaults (UltraListViewItemBase item, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            AppearancePropFlags checkProp = 0;
            UltraListViewStyle style = this.listView.View;
            // isSubItem selects the gray Tiles fore colour and excludes subitems from the
            // edit-mode border.
            bool isSubItem = item is UltraListViewSubItem;

            ItemSettingsResolved settings = this.listView.ItemSettingsResolved;

            // BackColor gets ultimate defaults of transparent.
            //
            checkProp = AppearancePropFlags.BackColor;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                // Transparent lets whatever is behind the item show through when no layer sets a
                // background.
                appData.BackColor = Color.Transparent;
                requestedProps = requestedProps & ~checkProp;
            }

            // The forecolor of windowtext will be given back in the
            // case that the forecolor hasn't been resolved yet. Also, if there is no border
            // we should give back a default border color of transparent.
            //
            checkProp = AppearancePropFlags.ForeColor;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                // If the tiles mode is used for a subitem then the ForeColor defaults to gray.
                //
                if (isSubItem && style == UltraListViewStyle.Tiles)
                    appData.ForeColor = Color.FromArgb(128, 128, 128);
                else
                    appData.ForeColor = SystemColors.WindowText;

                requestedProps = requestedProps & ~checkProp;
            }

            checkProp = AppearancePropFlags.BorderColor;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                // In Thumbnails view the border defaults to the Control colour. The edit-mode
                // check below still runs and may replace that colour with WindowText. Transparent
                // is used only if neither of these applied.
                if (this.listView.View == UltraListViewStyle.Thumbnails)
                {
                    appData.BorderColor = SystemColors.Control;
                    requestedProps &= ~checkProp;
                }

                UltraListViewItem testItem = item as UltraListViewItem;
                // Only a real item that is currently editing gets the WindowText border.
                if (item != null && !isSubItem && testItem != null && testItem.IsInEditMode)
                {
                    appData.BorderColor = SystemColors.WindowText;
                    requestedProps &= ~checkProp;
                }

                if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
                {
                    appData.BorderColor = Color.Transparent;
                    requestedProps = requestedProps & ~checkProp;
                }
            }

            HAlign halign = HAlign.Default;

            // give back ultimate defaults for TextHalign and TextVAlign
            checkProp = AppearancePropFlags.TextHAlign;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                // Icons and Thumbnails centre their text horizontally; all other views left-align
                // it.
                if (this.listView.View == UltraListViewStyle.Icons ||
                    this.listView.View == UltraListViewStyle.Thumbnails)
                    halign = HAlign.Center;
                else
                    halign = HAlign.Left;

                appData.TextHAlign = halign;
                requestedProps = requestedProps & ~checkProp;
            }

            checkProp = AppearancePropFlags.TextVAlign;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                VAlign valign = VAlign.Default;

                // A view not listed here keeps VAlign.Default.
                switch (this.listView.View)
                {
                    case UltraListViewStyle.Details:
                    case UltraListViewStyle.List:
					case UltraListViewStyle.Tiles:
                        valign = VAlign.Middle;
                        break;
                    case UltraListViewStyle.Icons:
                    case UltraListViewStyle.Thumbnails:
                        valign = VAlign.Top;
                        break;
                }

                appData.TextVAlign = valign;
                requestedProps = requestedProps & ~checkProp;
            }

            // these do not have UltimateDefaults that depend on the View...
            checkProp = AppearancePropFlags.Image;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                // The default image comes from the resolved item settings.
                // 
                appData.Image = settings.DefaultImage;
                requestedProps = requestedProps & ~checkProp;
            }

            checkProp = AppearancePropFlags.ImageHAlign;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                // Thumbnails centre the image horizontally; the other views place it on the left.
                appData.ImageHAlign = this.listView.View == UltraListViewStyle.Thumbnails ? HAlign.Center : HAlign.Left;
                requestedProps = requestedProps & ~checkProp;
            }

            checkProp = AppearancePropFlags.ImageVAlign;
            if ((requestedProps & checkProp) == checkProp && !appData.HasPropertyBeenSet(checkProp))
            {
                appData.ImageVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~checkProp;
            }

            checkProp = AppearancePropFlags.TextTrimming;
            if ( ( requestedProps & checkProp ) == checkProp && !appData.HasPropertyBeenSet( checkProp ) )
            {
                // Text that does not fit ends with an ellipsis by default.
                appData.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~checkProp;
            }
        }

        #endregion // Methods

        #region Internal Methods

        /// <summary>
        /// Gives the border colour of a thumbnail's image area. A selected item resolves BackColor
        /// through the full item chain with the TextArea context. If no appearance or style
        /// supplies a BackColor, the Selected phase default makes it SystemColors.Highlight. An
        /// unselected item always gets SystemColors.Control.
        /// </summary>
        internal System.Drawing.Color GetImageAreaBorderColorThumbnail(UltraListViewItem item, bool isSelected)
        {
			if (isSelected)
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;
				// Only the Selected state is passed, so hot tracking and edit state do not affect
				// this colour.
				ItemStates itemState = isSelected ? ItemStates.Selected : ItemStates.None;

				this.ResolveItemAppearanceHelper(item, ref appData, ref requestedProps, itemState, ItemAppearanceResolutionContext.TextArea);
				return appData.BackColor;
			}
			else
				return SystemColors.Control;
        }

        /// <summary>
        /// Decides whether subitems take state colours. In Details they do only with full row
        /// select, in Tiles always, and in any other view never. In both allowed views the item
        /// must also have some state. The state is read from the item itself, not from the caller's
        /// flags.
        /// </summary>
        internal bool ShouldSubItemsObserveStateSpecificAppearances( UltraListViewItem item )
        {
            UltraListViewStyle style = this.listView.View;
            ItemStates state = item.GetItemState( true );

            switch( style )
            {
                case UltraListViewStyle.Icons:
                case UltraListViewStyle.List:
                    return false;               
                case UltraListViewStyle.Details:
                    bool fullRowSelect = this.listView.ViewSettingsDetails.FullRowSelect;

                    return fullRowSelect && state != ItemStates.None;

                case UltraListViewStyle.Tiles:
                    return state != ItemStates.None;
                case UltraListViewStyle.Thumbnails: 
                    return false;
            }

            // Reached only for a view value that is not listed above.
            return false;
        }

        internal static void MapImageTransparentColor(ImageUIElement imageElement, System.Drawing.Color transparentColor)
        {
            // Builds a single-entry colour map, so the image element draws pixels of
            // transparentColor as transparent. Assigning the array replaces any maps the element
            // had before.
            System.Drawing.Imaging.ColorMap[] colorMaps = new System.Drawing.Imaging.ColorMap[1];
            colorMaps[0] = new System.Drawing.Imaging.ColorMap();
            colorMaps[0].NewColor = Color.Transparent;
            colorMaps[0].OldColor = transparentColor;

            imageElement.ColorMaps = colorMaps;
        }

        // Removes the backcolor and the gradient either way.
        internal static void MakeBackColorTransparent(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Each flag is handled only if it is requested, and each is marked resolved once it is
            // set.
            if (FlagUtilities.IsFlagSet(requestedProps, AppearancePropFlags.BackColor))
            {
                appearance.BackColor = System.Drawing.Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (FlagUtilities.IsFlagSet(requestedProps, AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.None;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }
        }

        /// <summary>
        /// The flag groups below split properties by area. AlphaLevel is in all five groups, so
        /// masking a request with any one group keeps it.
        /// </summary>
        internal static AppearancePropFlags BackgroundProperties
        {
            get
            {
                return AppearancePropFlags.BackColor |
                    AppearancePropFlags.BackColor2 |
                    AppearancePropFlags.BackGradientStyle |
					AppearancePropFlags.BackGradientAlignment |
					AppearancePropFlags.BackHatchStyle |
					AppearancePropFlags.BackColorAlpha |
					AppearancePropFlags.BackColorDisabled |
					AppearancePropFlags.BackColorDisabled2 |
					AppearancePropFlags.AlphaLevel;
            }
        }

        internal static AppearancePropFlags ForegroundProperties
        {
            get
            {
                return AppearancePropFlags.ForeColor |
                    AppearancePropFlags.FontData |
					AppearancePropFlags.ForeColorDisabled |
					AppearancePropFlags.ForegroundAlpha |
					AppearancePropFlags.TextHAlign |
					AppearancePropFlags.TextVAlign |
					AppearancePropFlags.TextTrimming |
					AppearancePropFlags.TextOrientation |
					AppearancePropFlags.AlphaLevel;
            }
        }

        internal static AppearancePropFlags BorderProperties
        {
            get
            {
                return AppearancePropFlags.BorderColor |
                    AppearancePropFlags.BorderColor2 |
                    AppearancePropFlags.BorderAlpha |
                    AppearancePropFlags.AlphaLevel;
            }
        }

        internal static AppearancePropFlags ImageBackgroundProperties
        {
            get
            {
                return AppearancePropFlags.ImageBackground |
				    AppearancePropFlags.ImageBackgroundStyle |
					AppearancePropFlags.ImageBackgroundOrigin |
					AppearancePropFlags.ImageBackgroundAlpha |
					AppearancePropFlags.ImageBackgroundStretchMargins |
					AppearancePropFlags.ImageBackgroundDisabled |
					AppearancePropFlags.AlphaLevel;
            }
        }

        internal static AppearancePropFlags ImageProperties
        {
            get
            {
                return AppearancePropFlags.Image |
                    AppearancePropFlags.ImageHAlign |
                    AppearancePropFlags.ImageVAlign |
                    AppearancePropFlags.ImageAlpha |
                    AppearancePropFlags.AlphaLevel;
            }
        }

        // This is used to determine what properties we're going to support on the
        // listviews overall appearance.
        //
        internal static AppearancePropFlags ApplicableControlProperties
        {
            // Exactly six flags can take values from the control appearance in the Control phase.
            // Background, border and image bits never come from it.
            get
            {
                AppearancePropFlags applicableControlProps = 0;

                // the foreground is used at the moment as the subitem default forecolor
                applicableControlProps |= AppearancePropFlags.ForeColor;                

                applicableControlProps |= AppearancePropFlags.ForeColorDisabled;

                applicableControlProps |= AppearancePropFlags.ForegroundAlpha;

                applicableControlProps |= AppearancePropFlags.FontData;

                // for the listviewitem element settings
                applicableControlProps |= AppearancePropFlags.TextTrimming;

                applicableControlProps |= AppearancePropFlags.CustomItemSelection;

                return applicableControlProps;
            }
        }

        /// <summary>
        /// Narrows a request to one area. TextArea keeps only background bits and EmbeddableEditor
        /// keeps only foreground bits. Any other context leaves the request unchanged, because the
        /// mask starts as the request itself. For example, BackColor | ForeColor in the TextArea
        /// context becomes BackColor.
        /// </summary>
        internal static void RemoveNonApplicablePropertyBits(ItemAppearanceResolutionContext context, ref AppearancePropFlags requestedProps)
        {
            AppearancePropFlags mask = requestedProps;

            switch (context)
            {
                case ItemAppearanceResolutionContext.TextArea:
                    mask = BackgroundProperties;
                    break;
                case ItemAppearanceResolutionContext.EmbeddableEditor:
                    mask = ForegroundProperties;
                    break;
            }

            requestedProps &= mask;
        }
        #endregion // Internal Methods
    }
	#endregion // UltraListViewItemAppearanceManager Class
}
