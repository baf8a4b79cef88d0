/*
 * Resolves appearance data for three kinds of menu visuals: the check-mark box of a menu item, the
 * surface of a popup, and the items drawn on a popup. Each resolver walks layered sources in
 * priority order: the styling role (before and/or after the control's own settings, as the
 * resolution order dictates), tool-level settings, manager-level settings and Appearance, and then
 * hard-coded defaults chosen by the resolved toolbar style. A source only supplies properties
 * still flagged in requestedProps, and the code clears a flag once it sets that property, so later
 * and lower-priority sources leave it alone. The item resolvers are a chain of overloads that
 * narrow down to one PopupItemInfo-based method. That method ends by calling
 * ResolvePopupAppearance, so items inherit the popup's look for whatever is still unresolved.
 */
namespace Infragistics.Win.UltraWinToolbars
{

    #region UltraToolbarsManager

	public partial class UltraToolbarsManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, System.Windows.Forms.IMessageFilter, Infragistics.Win.IImageListProvider, Infragistics.Win.IPopupItemProvider, IToolbarsManager, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, Infragistics.Win.IValidatorClient, System.Configuration.IPersistComponentSettings, Infragistics.Win.IHandleUserPreferenceChanged, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region Methods

		#region CheckMarkAppearance

		/// <summary>
		/// Resolution order: hot-track sources come first, but only for an active item whose style
		/// is not Office2000. Pressed sources come next, then the role's Normal state, and finally
		/// style-specific colors for anything still requested. Because earlier sources take
		/// precedence, a hot-track color in MenuSettings wins over a pressed color in menuSettings
		/// on an active item.
		/// </summary>
		internal void ResolveMenuItemCheckMarkAppearance( SettingsBase menuSettings, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool drawAsActive )
		{
			// Each of its three flags gates one layer: the role applied before the control
			// settings, the control's own settings, and the role applied after them.
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );

			// One check-mark role serves all three states used below: HotTracked, Pressed and
			// Normal.
			Infragistics.Win.AppStyling.UIRole checkMarkRole = StyleUtils.GetRole( this, StyleUtils.Role.MenuCheckMark );

			// Ignore the hot tracked state if the menu item is not in the active state.
			// The hot track state is not used with the Office2000 style.
			//
			if ( drawAsActive && 
				ToolbarStyle.Office2000 != this.StyleResolved ) // ToolbarStyle.Default won't ever be the style
			{
				// With style-before ordering, the role's hot-tracked values are merged ahead of
				// the property settings, so they take precedence over them.
				if ( resolutionOrder.UseStyleBefore )
					checkMarkRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

				if ( resolutionOrder.UseControlInfo )
				{
					// menuSettings may be null. The passed-in settings are merged before the
					// manager's own MenuSettings, so the more specific hot-track values win.
					if ( null != menuSettings && menuSettings.HasHotTrackAppearance )
						menuSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

					if ( this.MenuSettings.HasHotTrackAppearance )
						this.MenuSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( resolutionOrder.UseStyleAfter )
					checkMarkRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );
			}

			// Pressed sources are consulted whether or not the item is active. On an active item
			// they run after the hot-track layers, so they only fill what those layers left
			// requested.
			if ( resolutionOrder.UseStyleBefore )
				checkMarkRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed );

			// Only the passed-in settings contribute a pressed appearance here. The manager's
			// MenuSettings has no pressed merge in this method.
			if ( resolutionOrder.UseControlInfo && 
				null != menuSettings && menuSettings.HasPressedAppearance )
				menuSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );

			if ( resolutionOrder.UseStyleAfter )
				checkMarkRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed );

			// The Normal role state is the last styled layer. It is applied once when either style
			// position is enabled, not twice.
			if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
				checkMarkRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// Read once and reused by the style switches below.
			ToolbarStyle toolbarStyleResolved = this.StyleResolved;
   
			// Non-Office2000 styles take colors from per-style color tables or MSColors. The else
			// branch gives Office2000 a system-color box with a hatch.
			if ( this.IsNonOffice2000Style )
			{
				// Flags are tested and cleared through long casts. Each block sets a value only if
				// its flag is still requested and then removes that flag.
				if ( 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
				{
					switch ( toolbarStyleResolved )
					{
						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007:
							// The Office2007, ScenicRibbon, Office2010 and Office2013 cases use
							// the same fixed image back color whether or not the item is active.
							appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.ContextMenuImageBackColor;
							break;

						// OfficeXP is the only table-style case that picks a different fill for
						// active and inactive items.
						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP:
							if ( drawAsActive )
								appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;
							else
								appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.ScenicRibbon:
							appearance.BackColor = Infragistics.Win.ScenicRibbonColorTable.Colors.ContextMenuImageBackColor;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2010:
							appearance.BackColor = Infragistics.Win.Office2010ColorTable.Colors.ContextMenuImageBackColor;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2013:  
							appearance.BackColor = Infragistics.Win.Office2013ColorTable.Colors.ContextMenuImageBackColor;
							break;

						// Styles without a case here, such as WindowsVista, fall to MSColors,
						// which again splits on drawAsActive.
						default:
							// Use the colors from the MSColors instance.
							//
							if ( drawAsActive )
								appearance.BackColor = this.MSColors.MenuItemCheckmarkHighlight;
							else
								appearance.BackColor = this.MSColors.MenuItemCheckmark;
							break;
					}

					// Reset the flag.
					//
					requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackColor);
				}

				if ( 0 != ( (long)AppearancePropFlags.BackGradientStyle & (long)requestedProps ) )
				{
					// The gradient is forced off, so the check-mark box is filled with the single
					// BackColor chosen above.
					appearance.BackGradientStyle = GradientStyle.None;

					// Reset the flag.
					//
					requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
				}

				// The border switch has a WindowsVista case even though the back-color switch does
				// not. Vista therefore takes its fill from MSColors but its border from its own
				// table.
				if ( 0 != ( (long)AppearancePropFlags.BorderColor & (long)requestedProps ) )
				{
					switch ( toolbarStyleResolved )
					{
						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsVista:
							appearance.BorderColor = Infragistics.Win.WindowsVistaColorTable.Colors.MenuItemCheckmarkBorder;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007:
							appearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.ContextMenuImageBorderColor;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP:
							appearance.BorderColor = Infragistics.Shared.XPItemColor.HighlightBorder;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.ScenicRibbon:
							appearance.BorderColor = Infragistics.Win.ScenicRibbonColorTable.Colors.ContextMenuImageBorderColor;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2010:
							appearance.BorderColor = Infragistics.Win.Office2010ColorTable.Colors.ContextMenuImageBorderColor;
							break;

						case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2013:
							appearance.BorderColor = Infragistics.Win.Office2013ColorTable.Colors.ContextMenuImageBorderColor;
							break;

						// The remaining styles take the border from MSColors: the mouse-down
						// border when active, the plain tool border otherwise.
						default:
							// Use the colors from the MSColors instance.
							//
							if ( drawAsActive )
								appearance.BorderColor = this.MSColors.ToolBorderMouseDown;
							else
								appearance.BorderColor = this.MSColors.ToolBorder;
							break;
					}

					// Reset the flag.
					//
					requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BorderColor );
				}
			}
			else
			{
				// Office2000 path: the box and its 3D base both use the system Control color.
				if ( 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
				{
					appearance.BackColor = System.Drawing.SystemColors.Control;

					// Reset the flag.
					//
					requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackColor );
				}

				if ( 0 != ( (long)AppearancePropFlags.BorderColor3DBase & (long)requestedProps ) )
				{
					appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;

					// Reset the flag.
					//
					requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BorderColor3DBase );
				}

				if ( 0 != ( (long)AppearancePropFlags.BackGradientStyle & (long)requestedProps ) )
				{
					appearance.BackGradientStyle = GradientStyle.None;

					// Reset the flag.
					//
					requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle);
				}

				// Only inactive items get the White BackColor2 and the Percent50 hatch, which
				// blend with the Control back color. Active items keep a solid Control fill.
				if ( !drawAsActive )
				{
					if ( 0 != ( (long)AppearancePropFlags.BackColor2 & (long)requestedProps ) )
					{
						appearance.BackColor2 = System.Drawing.Color.White;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackColor2 );
					}

					if ( 0 != ( (long)AppearancePropFlags.BackHatchStyle & (long)requestedProps ) )
					{
						appearance.BackHatchStyle = BackHatchStyle.Percent50;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackHatchStyle );
					}
				}
			}
		}
		#endregion //CheckMarkAppearance

		#region ResolveAppearance Methods

		#region ResolvePopupAppearance

		/// <summary>
		/// Public entry point without a role. The role is then taken from popupTool.CurrentUIRole
		/// in the full overload.
		/// </summary>
		public void ResolvePopupAppearance( ToolBase popupTool, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// Overload that doesn't have role passed in.
			//
			this.ResolvePopupAppearance( popupTool, null, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Defaults both isNavigationToolbarMenu and isBumpedToolbar to false.
		/// </summary>
		internal void ResolvePopupAppearance( ToolBase popupTool, Infragistics.Win.AppStyling.UIRole role, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			this.ResolvePopupAppearance( popupTool, role, ref appearance, ref requestedProps, false, false);
		}

		// Overload with isNavigationToolbarMenu paramter.
		// 
		internal void ResolvePopupAppearance( ToolBase popupTool, Infragistics.Win.AppStyling.UIRole role, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps,
			bool isNavigationToolbarMenu )
		{
			// Defaults isBumpedToolbar to false.
			this.ResolvePopupAppearance( popupTool, role, ref appearance, ref requestedProps, isNavigationToolbarMenu, false );
		}

		/// <summary>
		/// Layers in priority order: the role (style-before), the tool's own popup appearance, the
		/// navigation toolbar's menu settings, then MenuSettings or ToolbarSettings, then the
		/// manager's Appearance, then the role (style-after). Last come fixed defaults, applied
		/// only to properties that no earlier layer has set.
		/// </summary>
		internal void ResolvePopupAppearance(ToolBase popupTool, Infragistics.Win.AppStyling.UIRole role, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool isNavigationToolbarMenu, bool isBumpedToolbar)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );

			// An explicit role wins. When both role and popupTool are null, no styling layer is
			// applied at all.
			if ( null == role && null != popupTool )
				role = popupTool.CurrentUIRole;

			if ( resolutionOrder.UseStyleBefore
				&& role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( resolutionOrder.UseControlInfo )
			{
				// If this is a popup control container tool, use its popup appearance.
				//
				if ( null != popupTool )
				{
					// Popup control container tools keep their own PopupAppearance. They are
					// checked on the underlying tool.
					Infragistics.Win.UltraWinToolbars.PopupControlContainerToolBase ppTool = popupTool.UnderlyingTool as Infragistics.Win.UltraWinToolbars.PopupControlContainerToolBase;

					if ( null != ppTool )
					{
						if ( ppTool.HasPopupAppearance )
							ppTool.PopupAppearance.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						// Popup menu tool has "Settings" property in 5.2 instead of PopupAppearance.
						//
						Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool = popupTool as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
						// Tried only when the tool is not a container tool. It merges the popup
						// menu tool's Settings.Appearance if one has been created.
						if ( null != popupMenuTool && popupMenuTool.Settings.HasAppearance )
							popupMenuTool.Settings.Appearance.MergeData( ref appearance, ref requestedProps );
					}
				}

				// If the isNavigationToolbarMenu is true, then merge in the Settings.Appearance of the navigation
				// toolbar menu before the global MenuSettings.Appearance.
				//
				if ( isNavigationToolbarMenu && this.HasNavigationToolbar
					&& this.NavigationToolbar.MenuSettings.HasAppearance )
					this.NavigationToolbar.MenuSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                // Exactly one of these manager-level settings is used: ToolbarSettings for a
                // bumped toolbar, MenuSettings otherwise.
                if (!isBumpedToolbar)
                {
                    if (this.MenuSettings.HasAppearance)
                        this.MenuSettings.Appearance.MergeData(ref appearance, ref requestedProps);
                }
                else if (this.ToolbarSettings.HasAppearance)
                    this.ToolbarSettings.Appearance.MergeData(ref appearance, ref requestedProps);

				// The manager-wide Appearance is the last control-level fallback, after every more
				// specific setting.
				if ( this.HasAppearance )
					this.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			// With style-after ordering, the role fills only what the control settings left
			// requested.
			if ( resolutionOrder.UseStyleAfter 
				&& role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            // if none of the appearance values are requested, we don't need to look any further
            //
            if (AppearancePropFlags.None == requestedProps)
                return;

            // Each default below needs both a requested flag and a property that has not yet been
            // set, so a value set by an earlier layer is never replaced. Back color falls back
            // from the OfficeXP fixed color, to MSColors, to the system Control color.
            if (0 != ((long)AppearancePropFlags.BackColor & (long)requestedProps) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
            {
                // Use the colors from the MSColors instance if there is one.
                //
                if (this.StyleResolved == ToolbarStyle.OfficeXP)
                {
                    appearance.BackColor = Infragistics.Shared.XPItemColor.MenuDroppedBackColor;
                }
                else if (null != this.MSColors)
                {
                    appearance.BackColor = this.MSColors.MenuDroppedBackColor;
                }
                else
                    appearance.BackColor = System.Drawing.SystemColors.Control;

                // Clearing the flag tells the caller that the property is resolved.
                requestedProps &= ~Infragistics.Win.AppearancePropFlags.BackColor;
            }

            // ScenicRibbon, Office2010 and Office2013 use their table's menu text color. Every
            // other style, Office2007 included, uses the system MenuText.
            if (0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ForeColor))
            {
                if (this.StyleResolved == ToolbarStyle.ScenicRibbon)
                {
                    appearance.ForeColor = Infragistics.Win.ScenicRibbonColorTable.Colors.MenuItemForeColor;
                }
                else if (this.StyleResolved == ToolbarStyle.Office2010)
                {
                    appearance.ForeColor = Infragistics.Win.Office2010ColorTable.Colors.MenuItemForeColor;
                }
                else if (this.StyleResolved == ToolbarStyle.Office2013)
                {
                    appearance.ForeColor = Infragistics.Win.Office2013ColorTable.Colors.MenuItemForeColor;
                }
                else
                    appearance.ForeColor = System.Drawing.SystemColors.MenuText;

                requestedProps &= ~Infragistics.Win.AppearancePropFlags.ForeColor;
            }

            // Same fallback order as the back color, except that without MSColors the border uses
            // DefaultForeColor.
            if (0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
            {
                // Use the colors from the MSColors instance if there is one.
                //
                if (this.StyleResolved == ToolbarStyle.OfficeXP)
                {
                    appearance.BorderColor = Infragistics.Shared.XPItemColor.MenuDroppedBorder;
                }
                else if (null != this.MSColors)
                {
                    appearance.BorderColor = this.MSColors.PopupMenuBorder;
                }
                else
                    appearance.BorderColor = DefaultForeColor;

                requestedProps &= ~Infragistics.Win.AppearancePropFlags.BorderColor;
            }

            // Images default to centered. Example: if only ImageHAlign is requested and unset, it
            // becomes Center and requestedProps ends as None.
            if (0 != ((long)AppearancePropFlags.ImageHAlign & (long)requestedProps) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageHAlign))
            {
                appearance.ImageHAlign = Infragistics.Win.HAlign.Center;

                requestedProps &= ~Infragistics.Win.AppearancePropFlags.ImageHAlign;
            }

            if (0 != ((long)AppearancePropFlags.ImageVAlign & (long)requestedProps) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageVAlign))
            {
                appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;

                requestedProps &= ~Infragistics.Win.AppearancePropFlags.ImageVAlign;
            }

            // Text defaults to left-aligned and vertically centered.
            if (0 != ((long)AppearancePropFlags.TextHAlign & (long)requestedProps) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                requestedProps &= ~Infragistics.Win.AppearancePropFlags.TextHAlign;
            }

            if (0 != ((long)AppearancePropFlags.TextVAlign & (long)requestedProps) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = Infragistics.Win.VAlign.Middle;

                requestedProps &= ~Infragistics.Win.AppearancePropFlags.TextVAlign;
            }
		}
		#endregion //ResolvePopupAppearance
		#region ResolvePopupItemAppearance

        /// <summary>
        /// Resolves the popup item appearance
        /// </summary>
        /// <param name="popupTool">The popup tool</param>
        /// <param name="appearance">The appearance</param>
        /// <param name="requestedProps">Requested props</param>
        /// <param name="drawAsActive">Draw as active</param>
		public void ResolvePopupItemAppearance( PopupToolBase popupTool, 
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps, 
			bool drawAsActive )
		{
			// Specify the role on the popup tool when resolving.
			//
			this.ResolvePopupItemAppearance( popupTool, 
				null != popupTool ? popupTool.UIRoleOnMenus : null, 
				ref appearance, ref requestedProps, drawAsActive, null );
		}

		/// <summary>
		/// Picks the role for the popup surface, not for the item: the menu agent's role if there
		/// is one, else the popup tool's current role, else the generic Menu role. The item role
		/// passes through unchanged.
		/// </summary>
		internal void ResolvePopupItemAppearance( PopupToolBase popupTool, 
			Infragistics.Win.AppStyling.UIRole role, 
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps, 
			bool drawAsActive, 
			MenuItemBase menuItem
			)
		{
			// A null menuItem counts as not being a label header.
			bool isLabelHeader = null != menuItem && menuItem.IsLabelHeader;

			Infragistics.Win.AppStyling.UIRole menuAgentRole;

			if ( null != menuItem && null != menuItem.MenuAgent )
				menuAgentRole = menuItem.MenuAgent.UIRole;
			else if ( null != popupTool ) 
				menuAgentRole = popupTool.CurrentUIRole;
			else
				menuAgentRole = StyleUtils.GetRole( this, StyleUtils.Role.Menu );

			// Forwards to the overload that packs the booleans into PopupItemInfo flags.
			this.ResolvePopupItemAppearance( popupTool, role, ref appearance, ref requestedProps, drawAsActive, 
				isLabelHeader, menuAgentRole );
		}

		internal void ResolvePopupItemAppearance( PopupToolBase popupTool, 
			Infragistics.Win.AppStyling.UIRole role, 
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps, 
			bool drawAsActive, 
			bool isLabelHeader,
			Infragistics.Win.AppStyling.UIRole popupRole )
		{
			// Only Active and LabelHeader can be added here. Example: drawAsActive true and
			// isLabelHeader false give Normal | Active, so the Selected and NavigationMenuItem
			// paths below stay off.
			PopupItemInfo popupInfo = PopupItemInfo.Normal;

			if ( drawAsActive )
				popupInfo |= PopupItemInfo.Active;

			if ( isLabelHeader )
				popupInfo |= PopupItemInfo.LabelHeader;

			this.ResolvePopupItemAppearance( popupTool, role, ref appearance, ref requestedProps, popupRole, popupInfo );
		}

		internal void ResolvePopupItemAppearance( PopupToolBase popupTool, 
			Infragistics.Win.AppStyling.UIRole role, 
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole popupRole,
			PopupItemInfo popupInfo )
		{
			// Unpacks the PopupItemInfo bits into the four booleans that drive the branches below.
			bool drawAsActive = 0 != ( popupInfo & PopupItemInfo.Active );
			bool isLabelHeader = 0 != (popupInfo & PopupItemInfo.LabelHeader );
			bool labelItemSelected = 0 != (popupInfo & PopupItemInfo.Selected);
			bool isNavigationMenuItem = 0 != (popupInfo & PopupItemInfo.NavigationMenuItem);

			// The same resolution-order rules as in the other resolvers gate the role and
			// control-setting layers.
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );
			
			
			// Only a PopupMenuTool contributes tool-level Settings. Other PopupToolBase kinds skip
			// the tool-level hot-track and tool merges.
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool = null;

			if ( null != popupTool )
				popupMenuTool = popupTool as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
			

			// Active items resolve their hot-track look first, so those values take precedence
			// over the Normal-state layers further down.
			if ( drawAsActive )
			{
				if ( null != role && resolutionOrder.UseStyleBefore )
					role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

				if ( resolutionOrder.UseControlInfo )
				{
					// Tool-specific hot-track appearance is merged before the manager-wide one, so
					// it wins.
					if ( null != popupMenuTool && popupMenuTool.Settings.HasHotTrackAppearance )
						popupMenuTool.Settings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

					if ( isNavigationMenuItem )
						this.NavigationToolbar.ResolveRecentHistoryMenuItemAppearance( ref appearance, ref requestedProps, popupInfo );

					if ( this.MenuSettings.HasHotTrackAppearance )
						this.MenuSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( null != role && resolutionOrder.UseStyleAfter )
					role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

				if ( isNavigationMenuItem )
					this.NavigationToolbar.ResolveRecentHistoryMenuItemAppearance( ref appearance, ref requestedProps, popupInfo );

				// For active items, the style-specific button resolvers run with drawAsActive set.
				// OfficeXP, Office2000 and other styles have no case and rely on the fixed
				// highlight block that follows.
				switch ( this.StyleResolved )
				{
					case ToolbarStyle.Office2007:
	
						Infragistics.Win.ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance( 
							ref appearance, ref requestedProps, true, false, false, false, drawAsActive );

						break;

					case ToolbarStyle.ScenicRibbon:
	
						Infragistics.Win.ButtonUIElementBase.ResolveScenicRibbonButtonAppearance( 
							ref appearance, ref requestedProps, true, false, false, false, drawAsActive );

						break;

					case ToolbarStyle.WindowsVista:
						ToolbarsManagerUtilities.ResolveVistaMenuItemAppearanceDefaults( ref appearance, ref requestedProps, popupInfo );
						break;

					case ToolbarStyle.Office2010:
	
						Infragistics.Win.ButtonUIElementBase.ResolveOffice2010ButtonAppearance(
							ref appearance, ref requestedProps, true, false, false, false, drawAsActive );

						break;

					case ToolbarStyle.Office2013:
	
						Infragistics.Win.ButtonUIElementBase.ResolveOffice2013ButtonAppearance(
							ref appearance, ref requestedProps, true, false, false, false, drawAsActive);

						break;
				}

				// Supplies fixed highlight values for whatever the layers above left requested.
				if ( this.IsNonOffice2000Style )
				{
					if ( 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
					{
						if ( this.StyleResolved == ToolbarStyle.OfficeXP )
							appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;
						else
							appearance.BackColor = this.MSColors.HighlightPopupMenuItem;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackColor );
					}

					if ( 0 != ( (long)AppearancePropFlags.BackGradientStyle & (long)requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
					}

					// Border uses MSColors when present, else the fixed XP highlight border.
					if ( 0 != ( (long)AppearancePropFlags.BorderColor & (long)requestedProps ) )
					{
						// Use the colors from the MSColors instance if there is one.
						//
						if ( null != this.MSColors )
							appearance.BorderColor = this.MSColors.ToolBorderHighlight;
						else
							appearance.BorderColor = Infragistics.Shared.XPItemColor.HighlightBorder;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BorderColor );
					}
				}
				else
				{
					if ( 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
					{
						appearance.BackColor = System.Drawing.SystemColors.Highlight;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackColor );
					}

					if ( 0 != ( (long)AppearancePropFlags.ForeColor & (long)requestedProps ) )
					{
						appearance.ForeColor = System.Drawing.SystemColors.HighlightText;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ForeColor );
					}

					if ( 0 != ( (long)AppearancePropFlags.BackGradientStyle & (long)requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;

						// Reset the flag.
						//
						requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
					}
				}
			}

			// Runs only for a selected navigation menu item. Its Active-state role call is not
			// gated by the resolution order, unlike the other role calls here.
			if ( labelItemSelected && isNavigationMenuItem )
			{
				if ( null != role )
					role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

				// The navigation toolbar's own item resolution runs before the Vista defaults, so
				// it takes precedence over them.
				if ( resolutionOrder.UseControlInfo )
				{
					if ( this.HasNavigationToolbar )
						this.NavigationToolbar.ResolveRecentHistoryMenuItemAppearance( ref appearance, ref requestedProps, popupInfo );

					if ( StyleResolved == ToolbarStyle.WindowsVista )
						ToolbarsManagerUtilities.ResolveVistaMenuItemAppearanceDefaults( ref appearance, ref requestedProps, popupInfo );
				}
			}

			// The Normal-state layers also run for active items, where they fill only what
			// hot-tracking left unset.
			if ( null != role && resolutionOrder.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( resolutionOrder.UseControlInfo )
			{
				// Tool-level ToolAppearance is merged before MenuSettings.ToolAppearance, so the
				// tool's settings win.
				if ( null != popupMenuTool && popupMenuTool.Settings.HasToolAppearance )
					popupMenuTool.Settings.ToolAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.MenuSettings.HasToolAppearance )
					this.MenuSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps );
			}

			// If everything is already resolved, this returns early and skips the style-after
			// role, the header and style rules, and the popup fallback.
			if ( AppearancePropFlags.None == requestedProps )
				return;

			if ( null != role && resolutionOrder.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// For label headers, the condition confirms that the bit is set, so XOR clears it.
			// Example: with FontBold|BackColor requested, bold is set and BackColor alone remains.
			if ( isLabelHeader )
			{
				if ( AppearancePropFlags.FontBold == ( AppearancePropFlags.FontBold & requestedProps ) )
				{
					requestedProps = requestedProps ^ AppearancePropFlags.FontBold;
					appearance.FontData.Bold = DefaultableBoolean.True;
					
				}

				// Non-Office2000 header colors come from one color table, whatever the resolved
				// style is.
				if ( this.IsNonOffice2000Style )
				{
					if ( AppearancePropFlags.BorderColor == ( AppearancePropFlags.BorderColor & requestedProps ) )
					{
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
						appearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.ColorBoxBorder;
					}

					if ( AppearancePropFlags.BorderColor2 == ( AppearancePropFlags.BorderColor2 & requestedProps ) )
					{
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
						appearance.BorderColor2 = System.Drawing.Color.White;
					}

					if ( AppearancePropFlags.BackColor == ( AppearancePropFlags.BackColor & requestedProps ) )
					{
						requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
						appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.MenuHeaderBackColor;
					}
				}
			}

			// Navigation items get another pass here, so that Normal-state properties still
			// requested can be filled.
			if ( isNavigationMenuItem && this.HasNavigationToolbar )
				this.NavigationToolbar.ResolveRecentHistoryMenuItemAppearance( ref appearance, ref requestedProps, popupInfo );

			// Runs for active and inactive items alike. For an active item this is the second
			// style pass, so it only sees properties still requested.
			switch ( this.StyleResolved )
			{
				case ToolbarStyle.Office2007:
					// High contrast render settings provided by users need to be honored first.
					// Because the Office2007 style has complete control over everything, including the gradient,
					// it will over write the high contrast settings.
					// As such, use pre-checks to make sure the text color does not change in high contrast mode.
					if (Infragistics.Win.Utilities.IsHighContrast &&
						0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps))
					{
						// set back to default, and take it off the requestedProps list
						appearance.ForeColor = Infragistics.Win.Office2007ColorTable.Colors.MenuItemForeColor;
						// The enclosing check confirms the ForeColor bit is set, so XOR removes it
						// before the button resolver can replace the color.
						requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
					}
   
					Infragistics.Win.ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance( 
						ref appearance, ref requestedProps, true, false, false, false, drawAsActive );

					break;

				case ToolbarStyle.ScenicRibbon:
					// High contrast render settings provided by users need to be honored first.
					// Because the ScenicRibbon style has complete control over everything, including the gradient,
					// it will over write the high contrast settings.
					// As such, use pre-checks to make sure the text color does not change in high contrast mode.
					if (Infragistics.Win.Utilities.IsHighContrast &&
						0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps))
					{
						// set back to default, and take it off the requestedProps list
						appearance.ForeColor = Infragistics.Win.ScenicRibbonColorTable.Colors.MenuItemForeColor;
						requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
					}
   
					// Same pattern as Office2007: the fixed fore color is fixed first in high
					// contrast, then the ScenicRibbon resolver runs.
					Infragistics.Win.ButtonUIElementBase.ResolveScenicRibbonButtonAppearance( 
						ref appearance, ref requestedProps, true, false, false, false, drawAsActive );

					break;

				case ToolbarStyle.Office2010:
						// High contrast render settings provided by users need to be honored first.
						// Because the Office2010 style has complete control over everything, including the gradient,
						// it will over write the high contrast settings.
						// As such, use pre-checks to make sure the text color does not change in high contrast mode.
						if (Infragistics.Win.Utilities.IsHighContrast &&
							0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps))
						{
							// set back to default, and take it off the requestedProps list
							appearance.ForeColor = Infragistics.Win.Office2010ColorTable.Colors.MenuItemForeColor;
							requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
						}
   
						// Called with the same argument pattern as the other styles, with
						// drawAsActive passed through.
						Infragistics.Win.ButtonUIElementBase.ResolveOffice2010ButtonAppearance( 
						                                        	ref appearance, ref requestedProps, true, false, false, false, drawAsActive );

						break;

				case ToolbarStyle.Office2013:
					// High contrast render settings provided by users need to be honored first.
					// Because the Office2013 style has complete control over everything, including the gradient,
					// it will over write the high contrast settings.
					// As such, use pre-checks to make sure the text color does not change in high contrast mode.
					if (Infragistics.Win.Utilities.IsHighContrast &&
						0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps))
					{
						// set back to default, and take it off the requestedProps list
						appearance.ForeColor = Infragistics.Win.Office2013ColorTable.Colors.MenuItemForeColor;
						requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
					}

					// Office2013 follows the same high-contrast pre-check and resolver call as the
					// other table styles.
					Infragistics.Win.ButtonUIElementBase.ResolveOffice2013ButtonAppearance( 
						ref appearance, ref requestedProps, true, false, false, false, drawAsActive);

					break;
			}
   
			// The background related props are not taken from the popup (menu) appearance.
			// They are removed from the requestedProps list while the popup appearance is resolved
			// and put back on when we're done.
			//
			Infragistics.Win.AppearancePropFlags exclusions;

			// preserve the exclusions list, and clear it from the requested list
			exclusions = requestedProps & (Infragistics.Win.AppearancePropFlags)64895400961L;
			// Requested bits that fall inside the constant mask are held back. Example: if the
			// request holds bits A and B and only A is in the mask, the popup sees only B, and A
			// is restored afterward.
			requestedProps = requestedProps & ~exclusions;

			// Uses the four-argument overload, so the popup is resolved with popupRole and with
			// both the navigation-menu and bumped-toolbar options off.
			this.ResolvePopupAppearance( popupTool, popupRole, ref appearance, ref requestedProps );

			// The held-back bits were never visible to the popup resolution, so this restores
			// exactly those bits as still requested.
			requestedProps = requestedProps | exclusions;

			if ( AppearancePropFlags.None == requestedProps )
				return;

			// The fixed defaults mirror those in ResolvePopupAppearance and are again skipped for
			// properties already set. They mostly apply to the bits that were held back from the
			// popup.
			if ( 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) 
				&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
			{
				// Use the colors from the MSColors instance if there is one.
				//
				if ( this.StyleResolved == ToolbarStyle.OfficeXP )
				{
					appearance.BackColor = Infragistics.Shared.XPItemColor.MenuDroppedBackColor;
				}
				else if ( null != this.MSColors )
				{
					appearance.BackColor = this.MSColors.MenuDroppedBackColor;
				}
				else
					appearance.BackColor = System.Drawing.SystemColors.Control;

				// Reset the flag.
				//
				requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BackColor );
			}

			if ( 0 != ( (long)AppearancePropFlags.ForeColor & (long)requestedProps ) 
				&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
			{
                // Unlike the popup defaults, the item fore color here is the system MenuText for
                // every style.
                appearance.ForeColor = System.Drawing.SystemColors.MenuText;

				// Reset the flag.
				//
				requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ForeColor );
			}

			// Same border fallback order as the popup: OfficeXP fixed color, then MSColors, then
			// DefaultForeColor.
			if ( 0 != ( (long)AppearancePropFlags.BorderColor & (long)requestedProps ) 
				&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
			{
				// Use the colors from the MSColors instance if there is one.
				//
				if ( this.StyleResolved == ToolbarStyle.OfficeXP )
				{
					// Use the menu dropped border color.
					//
					appearance.BorderColor = Infragistics.Shared.XPItemColor.MenuDroppedBorder;
				}
				else if ( null != this.MSColors )
				{
					appearance.BorderColor = this.MSColors.PopupMenuBorder;
				}
				else
					appearance.BorderColor = DefaultForeColor;

				// Reset the flag.
				//
				requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.BorderColor );
			}

			// The image and text alignment defaults match the popup's: image centered, text left
			// and vertically middle.
			if ( 0 != ( (long)AppearancePropFlags.ImageHAlign & (long)requestedProps ) 
				&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;

				// Reset the flag.
				//
				requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ImageHAlign );
			}

			if ( 0 != ( (long)AppearancePropFlags.ImageVAlign & (long)requestedProps ) 
				&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;

				// Reset the flag.
				//
				requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ImageVAlign );
			}

			if ( 0 != ( (long)AppearancePropFlags.TextHAlign & (long)requestedProps ) 
				&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;

				// Reset the flag.
				//
				requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.TextHAlign );
			}

			if ( 0 != ( (long)AppearancePropFlags.TextVAlign & (long)requestedProps ) 
				&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;

				// Reset the flag.
				//
				requestedProps = (Infragistics.Win.AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.TextVAlign );
			}
		}
		#endregion //ResolvePopupItemAppearance

		#endregion //ResolveAppearance Methods

		#endregion //Methods
    }
	#endregion UltraToolbarsManager
}
