/*
 * Supplies the built-in default appearance values for one tool during one phase of a multi-phase
 * appearance resolution. The caller passes the phase and its context, an AppearanceData to fill,
 * and a bit mask of properties still requested. Every default assigned here clears its bit in that
 * mask, so the caller sees the property as resolved. Many assignments also check
 * HasPropertyBeenSet, so values that are already present win. Ribbon-style buttons in the
 * ToolOwner, Pressed and HotTrack phases first go to per-style resolvers in ButtonUIElementBase.
 * Those with a ribbon button context return early; all other tools reach a switch on the phase
 * that applies color-table, system-color and alignment defaults.
 */
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract partial class ToolBase
	{
		#region ResolveAppearance

		/// <summary>
		/// Works entirely through the three ref parameters. appearance is filled in place, and
		/// requestedProps loses a bit for each property resolved. Every assignment made directly in
		/// this method is guarded by a test that the property's bit is still set, so clearing a bit
		/// also protects that property from any later code that checks the mask.
		/// </summary>
		internal virtual void ResolveAppearancePhaseDefaults( 
			ref ResolveAppearancePhaseInfo	phaseInfo,
			ref Infragistics.Win.AppearanceData appearance,
			ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// True for a tool resolved with menu settings or owned by an application menu area. It
			// selects the menu-item defaults throughout, as opposed to the toolbar or ribbon group
			// defaults.
			bool isToolOnGridOrMenu = phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuAreaBase;

			// Same object as phaseInfo.Manager, which later code also reads directly.
			UltraToolbarsManager manager = phaseInfo.Manager;

			// Read once and passed to every style resolver; the ToolOwner phase also uses it to
			// pick disabled fore colors.
			bool enabled = this.EnabledResolved;

			// True for the Office2007 ribbon, Scenic ribbon, Office2010 and Office2013 button
			// styles. Only tools with these styles can be routed to the per-style
			// ButtonUIElementBase resolvers.
			bool isScenicOrOffice2010 = this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
										this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton ||
										this.ButtonStyle == UIElementButtonStyle.Office2010Button ||
										this.ButtonStyle == UIElementButtonStyle.Office2013Button;

			// Stays false for the Initial, Tool and Final phases, which the switch below does not
			// list. Those phases always go straight to the generic phase switch.
			bool useDefaultResolution = false;
			// Assigned inside the ribbon-style branch and assigned again from phaseInfo before the
			// generic switch, so both switches see the same phase.
			AppearanceResolutionPhase phase;
			if ( isScenicOrOffice2010 )
			{
				phase = phaseInfo.Phase;

				switch( phase )
				{
					case AppearanceResolutionPhase.ToolOwner:
						useDefaultResolution = true;
						break;

					// In this phase a ListTool is kept away from the style resolvers, except when
					// it sits on the 2010 application menu's navigation menu.
					case AppearanceResolutionPhase.Pressed:
						//	must be !(this is ListTool) until Scenic List supports "pressed" state
						useDefaultResolution = !( this is ListTool ) || this.OwnerIsApplicationMenu2010NavigationMenu;
						break;

					case AppearanceResolutionPhase.HotTrack:
						PopupToolBase popupTool = this.PopupTool;
						// Hot tracking uses the style resolvers only while the tool is drawn
						// active or its dropdown is open. Otherwise the generic HotTrack defaults
						// below apply.
						bool active = this.DrawAsActive || ( popupTool != null && popupTool.IsOpen );

						useDefaultResolution = active;
						break;
				}

				if ( useDefaultResolution )
				{
					// Two paths follow. A tool with a ribbon button context gets state-aware
					// resolution and returns. A menu or application-menu tool without that context
					// gets menu-item colors and then continues into the generic phase switch. Any
					// other tool resolves nothing in this block.
					object resolveAppearanceContext = phaseInfo.Context;

					if (resolveAppearanceContext is ResolveAppearanceRibbonButtonInfo)
					{
						// The context carries the mouse and state-button flags that decide both
						// the gradient and the arguments to the style resolver.
						ResolveAppearanceRibbonButtonInfo context = (ResolveAppearanceRibbonButtonInfo)resolveAppearanceContext;

						// we're going to try and determine the state of the item to determine whether to
						// resolve a normal or light version of gradient (text special cases for the hot track
						// and mouse down states due to the color profile)
						bool normalGradientStyle = true;
						// Only Scenic buttons can switch to the lighter hot-track gradient. For
						// Office2007 and Office2013 normalGradientStyle stays true, and Office2010
						// replaces the choice below anyway.
						if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
						{
							// since the hot track image is lighter, use it when we are in both the hot track
							// and mouse down states but otherwise don't use the mouse down or stateButt down 
							// behaviors since they are not hovering over the button
							if ((context.IsMouseDown && context.IsMouseOver) ||
								(context.IsStateButton && context.IsStateButtonDown))
							{
								normalGradientStyle = false;
							}
						}

						GradientStyle resolvedGradientStyle;
						// Example: a large Scenic tool pressed while the mouse is over it has
						// normalGradientStyle false and gets Office2007RibbonButtonLargeHotTrack.
						// The same tool at normal size and at rest gets
						// Office2007RibbonButtonMouseDown.
						if (normalGradientStyle)
							resolvedGradientStyle = this.IsLargeRibbonTool ? GradientStyle.Office2007RibbonButtonLargeMouseDown : GradientStyle.Office2007RibbonButtonMouseDown;
						else
							resolvedGradientStyle = this.IsLargeRibbonTool ? GradientStyle.Office2007RibbonButtonLargeHotTrack : GradientStyle.Office2007RibbonButtonHotTrack;

						// Office2010 ignores the state-based choice and always takes its own
						// gradient, large or small.
						if (this.ButtonStyle == UIElementButtonStyle.Office2010Button)
							resolvedGradientStyle = this.IsLargeRibbonTool ? GradientStyle.Office2010RibbonButtonLarge : GradientStyle.Office2010RibbonButton;
						
						// Defaults that apply only while the button is idle: not pressed, not a
						// state button, not checked, not hovered.
						if ( !context.IsMouseDown && !context.IsStateButton && !context.IsStateButtonDown && !context.IsMouseOver )
						{
							// In high contrast the requested ForeColor becomes ControlText without
							// consulting HasPropertyBeenSet. XOR clears the bit here because the
							// condition has just shown it is set.
							if ( Utilities.IsHighContrast &&
								0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) )
							{
								appearance.ForeColor = SystemColors.ControlText;
								requestedProps = (AppearancePropFlags)( (long)requestedProps ^ (long)AppearancePropFlags.ForeColor );
							}

							// On the application menu footer toolbar, the Scenic, Office2013 and
							// Office2010 styles get a transparent background with no gradient. The
							// one remaining style, the Office2007 ribbon, gets the footer gradient
							// from the Office2007 color table.
							if ( this.OwnerIsToolbarInternal && this.OwningToolbarInternal is ApplicationMenuFooterToolbar )
							{
								if ( ( this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
									|| ( this.ButtonStyle == UIElementButtonStyle.Office2013Button )
									|| ( this.ButtonStyle == UIElementButtonStyle.Office2010Button ) )
								{
									// These footer assignments test only the mask bit, not
									// HasPropertyBeenSet.
									if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
									{
										appearance.BackColor = Color.Transparent;
										requestedProps &= ~AppearancePropFlags.BackColor;
									}

									if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
									{
										appearance.BackColor2 = Color.Transparent;
										requestedProps &= ~AppearancePropFlags.BackColor2;
									}

									if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
									{
										appearance.BackGradientStyle = GradientStyle.None;
										requestedProps &= ~AppearancePropFlags.BackGradientStyle;
									}
								}
								else
								{
									if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
									{
										// The dark footer color goes in BackColor and the light
										// one in BackColor2, drawn with the ribbon mouse-down
										// gradient style.
										appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuFooterToolGradientDark;
										requestedProps &= ~AppearancePropFlags.BackColor;
									}

									if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
									{
										appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuFooterToolGradientLight;
										requestedProps &= ~AppearancePropFlags.BackColor2;
									}

									if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
									{
										appearance.BackGradientStyle = GradientStyle.Office2007RibbonButtonMouseDown;
										requestedProps &= ~AppearancePropFlags.BackGradientStyle;
									}
								}
							}
						}

						// Passes the properties still requested, the enabled flag, the button
						// state and the gradient chosen above to this style's resolver. Because
						// both mask and appearance go by ref, the resolver continues from what was
						// already resolved here.
						if ( this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
						{
							ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								context.IsMouseDown,
								context.IsStateButton,
								context.IsStateButtonDown,
								context.IsMouseOver, 
								resolvedGradientStyle );
						}
						else if ( this.ButtonStyle == UIElementButtonStyle.Office2010Button )
						{
							ButtonUIElementBase.ResolveOffice2010ButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								context.IsMouseDown,
								context.IsStateButton,
								context.IsStateButtonDown,
								context.IsMouseOver,
								resolvedGradientStyle );
						}
						else if ( this.ButtonStyle == UIElementButtonStyle.Office2013Button )
						{
							// Office2013 receives phaseInfo.DrawAsActive in the position where the
							// other styles receive context.IsMouseOver.
							ButtonUIElementBase.ResolveOffice2013ButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								context.IsMouseDown,
								context.IsStateButton,
								context.IsStateButtonDown,
								phaseInfo.DrawAsActive,
								resolvedGradientStyle );
						}
						else
						{
							// Reached only by the Office2007 ribbon style, the one member of the
							// four-style group not tested above.
							ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								context.IsMouseDown,
								context.IsStateButton,
								context.IsStateButtonDown,
								context.IsMouseOver,
								resolvedGradientStyle );
						}

						// Returning skips the generic phase switch entirely. No MSColors or
						// system-color defaults are applied to ribbon-context tools in the
						// ToolOwner, Pressed or HotTrack phases that reached this point.
						return;
					}
					else if (isToolOnGridOrMenu)
					{
						// Navigation menu items of the 2010 application menu and backstage items
						// go through their own helpers first. The fore color checks below fill
						// ForeColor and ForeColorDisabled only if those properties are still
						// requested and unset afterward.
						if (this.OwnerIsApplicationMenu2010NavigationMenu)
						{
							ResolveBackStageNavigationMenuItemsAppearance(phaseInfo, ref appearance, ref requestedProps);
						}
						else if (this.IsOnBackStage)
						{
							ResolveBackStageItemsAppearance(phaseInfo.Phase, ref appearance, ref requestedProps, enabled);
						}

						// Example: a Scenic menu item in normal contrast gets the Scenic table's
						// MenuItemForeColor. In high contrast during HotTrack, every style gets
						// HighlightText instead.
						if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
						{
							if (Utilities.IsHighContrast && AppearanceResolutionPhase.HotTrack == phaseInfo.Phase)
							{
								appearance.ForeColor = SystemColors.HighlightText;
							}
							else if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
							{
								appearance.ForeColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
							}
							else if (this.ButtonStyle == UIElementButtonStyle.Office2010Button)
							{
								appearance.ForeColor = Office2010ColorTable.Colors.MenuItemForeColor;
							}
							else if (this.ButtonStyle == UIElementButtonStyle.Office2013Button)
							{
								appearance.ForeColor = Office2013ColorTable.Colors.MenuItemForeColor;
							}
							else
							{
								appearance.ForeColor = Office2007ColorTable.Colors.MenuItemForeColor;
							}

							requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ForeColor);
						}

						// If ForeColorDisabled is not set, use the appropriate color from the color table
						if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
						{
							// The Office2007 ribbon style has no case here, so its
							// ForeColorDisabled bit stays set for the resolver and the phases
							// below.
							switch (this.ButtonStyle)
							{
								case UIElementButtonStyle.ScenicRibbonButton:
									appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.MenuItemForeColorDisabled;
									requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ForeColorDisabled);
									break;

								case UIElementButtonStyle.Office2010Button:
									appearance.ForeColorDisabled = Office2010ColorTable.Colors.MenuItemForeColorDisabled;
									requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ForeColorDisabled);
									break;

								case UIElementButtonStyle.Office2013Button:
									appearance.ForeColorDisabled = Office2013ColorTable.Colors.MenuItemForeColorDisabled;
									requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ForeColorDisabled);
									break;
							}
						}


						// These resolver calls pass no gradient style. The three state flags are
						// passed as false, and the last argument tells whether this is the
						// HotTrack phase.
						bool hotTrackPhase = (phaseInfo.Phase == AppearanceResolutionPhase.HotTrack);

						if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
						{
							ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								false, false, false, hotTrackPhase );
						}
						else if (this.ButtonStyle == UIElementButtonStyle.Office2010Button)
						{
							ButtonUIElementBase.ResolveOffice2010ButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								false, false, false, hotTrackPhase );
						}
						else if (this.ButtonStyle == UIElementButtonStyle.Office2013Button)
						{
							ButtonUIElementBase.ResolveOffice2013ButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								false, false, false, hotTrackPhase );
						}
						else
						{
							ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(
								ref appearance,
								ref requestedProps,
								enabled,
								false, false, false, hotTrackPhase );
						}

					}
				}

			}

			// Reached by every tool except the ribbon-context buttons that returned above. Menu
			// tools that went through the style resolvers still get generic defaults here for
			// whatever bits remain. Each use of mscolors below is guarded against null, falling
			// back to system, XP or Vista table colors.
			MicrosoftColorTable mscolors = manager.MSColors;

			phase = phaseInfo.Phase;
			switch ( phase )
			{
				case AppearanceResolutionPhase.Initial:
					// For an edit area, ForeColor falls back to WindowText and text aligns left
					// when still requested and unset.
					if ( phaseInfo.EditArea )
					{
						if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = SystemColors.WindowText;
							
							requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ForeColor );
						}

						if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextHAlign ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
						{
							appearance.TextHAlign = HAlign.Left;

							requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.TextHAlign );
						}
					}
					else if ( isToolOnGridOrMenu &&
							  !phaseInfo.DrawAsActive &&
							  !manager.AlwaysShowMenusExpandedResolved &&
							  null != this.InstanceProps && !this.RecentlyUsedResolved )
					{
						// A menu item that is drawn because menus are not always expanded, is not
						// recently used and is not drawn active gets the expanded-area shade. That
						// shade is ControlLight under Office2000 or the Vista light gradient color
						// for the Vista button style. For other styles the BackColor bit stays
						// set.
						if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) )
						{
							if ( manager.StyleResolved == ToolbarStyle.Office2000 )
							{
								appearance.BackColor = SystemColors.ControlLight;
								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
							}
							else if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton )
							{
								appearance.BackColor = WindowsVistaColorTable.Colors.MenuIconAreaExpandedGradientLight;
								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
							}
						}
					}

					break;


					#region HotTrack

				case AppearanceResolutionPhase.HotTrack:
					// For menu items, the Vista button style delegates to the shared Vista menu
					// item helper with the Active state. Other styles take the popup menu
					// highlight color when a color table exists.
					if ( isToolOnGridOrMenu )
					{
						if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton )
						{
							ToolbarsManagerUtilities.ResolveVistaMenuItemAppearanceDefaults(
								ref appearance,
								ref requestedProps,
								PopupItemInfo.Active );
						}
						else if ( mscolors != null &&
							0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = mscolors.HighlightPopupMenuItem;

							requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
						}
					}
					else if ( phaseInfo.ToolbarSettingsBase != null ||
							  phaseInfo.OwnerSettings is RibbonGroupSettings )
					{
						// Tools on a toolbar or ribbon group. BackColor and BackColor2 are the two
						// ends of one gradient, so each type test is repeated in the BackColor2
						// block with the matching light or dark color. Tests run in order and the
						// first match wins.
						if ( mscolors != null )
						{
							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) &&
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								if ( this is PopupToolBase )
								{
									PopupToolBase ptb = this as PopupToolBase;
									bool isOpen = ptb.IsOpen;

									// A pressed segmented state-button dropdown takes the pressed
									// gradient, with the dark color in BackColor and the light one
									// in BackColor2. An open dropdown takes the open-popup
									// gradient instead.
									if ( phaseInfo.DrawAsPressed && ptb.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton )
									{
										appearance.BackColor = mscolors.HighlightPressedGradientDark;
									}
									else if ( isOpen )
									{
										appearance.BackColor = mscolors.PopupMenuToolOpenGradientLight;
									}
									//	For CatAssMenus, we need to draw the same as when the tool is open.
									//	This flows on to the next if block, setting both gradient colors.
									else if ( phaseInfo.DrawAsActive && this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton && this.IsOnMainMenuBar )
									{
										appearance.BackColor = mscolors.PopupMenuToolOpenGradientLight;
									}
									else
									{
										appearance.BackColor = mscolors.HighlightNotPressedGradientLight;
									}
								}
								else if ( this is StateButtonTool )
								{
									StateButtonTool stb = this as StateButtonTool;

									// A checked state button keeps the pressed look while hot
									// tracked; an unchecked one gets the ordinary highlight.
									if ( stb.Checked )
									{
										appearance.BackColor = mscolors.HighlightPressedGradientLight;
									}
									else
									{
										appearance.BackColor = mscolors.HighlightNotPressedGradientLight;
									}
								}
								else if ( this is TextEditorToolBase )
								{
									// Text editor tools have no BackColor2 case and fall to the
									// default dark color there, but their gradient style is set to
									// None further down.
									appearance.BackColor = Color.Transparent;
								}
								else if ( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal && this.OwningToolbarInternal.OwningTaskPaneToolbar != null && 
									this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea(this) )
								{
									// A task pane navigation tool shown in the navigation area
									// uses one color in both BackColor and BackColor2, chosen by
									// whether it is drawn pressed.
									if (phaseInfo.DrawAsPressed)
										appearance.BackColor = mscolors.HighlightPressedTaskPaneNavigationAreaButton;
									else
										appearance.BackColor = mscolors.HighlightNotPressedTaskPaneNavigationAreaButton;
								}
								else
								{
									appearance.BackColor = mscolors.HighlightNotPressedGradientLight;
								}

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
							}

							// Must mirror the BackColor block above. A tool type added there
							// without a matching branch here gets HighlightNotPressedGradientDark
							// as its second color.
							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
								 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								if ( this is PopupToolBase )
								{
									PopupToolBase ptb = this as PopupToolBase;
									bool isOpen = ptb.IsOpen;

									if ( phaseInfo.DrawAsPressed && ptb.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton )
									{
										appearance.BackColor2 = mscolors.HighlightPressedGradientLight;
									}
									else if ( isOpen )
									{
										appearance.BackColor2 = mscolors.PopupMenuToolOpenGradientDark;
									}
									//	For CatAssMenus, we need to draw the same as when the tool is open.
									//	This flows on from the above if block, setting both gradient colors.
									else if ( phaseInfo.DrawAsActive && this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton && this.IsOnMainMenuBar )
									{
										appearance.BackColor2 = mscolors.PopupMenuToolOpenGradientDark;
									}
									else
									{
										appearance.BackColor2 = mscolors.HighlightNotPressedGradientDark;
									}
								}
								else if ( this is StateButtonTool )
								{
									StateButtonTool stb = this as StateButtonTool;

									if ( stb.Checked )
									{
										appearance.BackColor2 = mscolors.HighlightPressedGradientDark;
									}
									else
									{
										appearance.BackColor2 = mscolors.HighlightNotPressedGradientDark;
									}
								}
								else if ( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal && this.OwningToolbarInternal.OwningTaskPaneToolbar != null && 
									this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea(this) )
								{
									if (phaseInfo.DrawAsPressed)
										appearance.BackColor2 = mscolors.HighlightPressedTaskPaneNavigationAreaButton;
									else
										appearance.BackColor2 = mscolors.HighlightNotPressedTaskPaneNavigationAreaButton;
								}
								else
								{
									appearance.BackColor2 = mscolors.HighlightNotPressedGradientDark;
								}

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor2 );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) &&
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								// Gradient direction follows arrangement. Horizontally arranged
								// tools get Vertical. Vertically arranged tools get Horizontal,
								// except an open popup, which stays Vertical. Example: a closed
								// dropdown on a vertical toolbar gets Horizontal.
								if ( this is TextEditorToolBase )
								{
									appearance.BackGradientStyle = GradientStyle.None;
								}
								else if ( this is PopupToolBase )
								{
									PopupToolBase ptb = this as PopupToolBase;

									if ( this.IsArrangedVertically )
									{
										if ( ptb.IsOpen )
										{
											appearance.BackGradientStyle = GradientStyle.Vertical;
										}
										else
										{
											appearance.BackGradientStyle = GradientStyle.Horizontal;
										}
									}
									else
									{
										appearance.BackGradientStyle = GradientStyle.Vertical;
									}
								}
								else
								{
									if ( this.IsArrangedVertically )
									{
										appearance.BackGradientStyle = GradientStyle.Horizontal;
									}
									else
									{
										appearance.BackGradientStyle = GradientStyle.Vertical;
									}
								}

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
							}

							// Only an open popup under the WindowsVista style on a toolbar that is
							// not the main menu bar gets a fully transparent back color. In every
							// other case the BackColorAlpha bit is left set.
							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColorAlpha ) &&
								 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) &&
								 this is PopupToolBase )
							{
								PopupToolBase ptb = this as PopupToolBase;

								bool isOpen = ptb.IsOpen;

								if ( isOpen &&
									phaseInfo.Manager.StyleResolved == ToolbarStyle.WindowsVista )
								{
									UltraToolbar toolbar = this.OwningToolbar;
									if ( toolbar != null &&
										 !toolbar.IsMainMenuBar )
									{
										appearance.BackColorAlpha = Alpha.Transparent;

										requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColorAlpha );
									}
								}
							}
						}
					}

					break;

					#endregion	//HotTrack
					#region Pressed

				case AppearanceResolutionPhase.Pressed:
					
					// Pressed defaults apply only to tools outside menus; menu items get nothing
					// in this phase.
					if ( !isToolOnGridOrMenu )
					{
						if ( phaseInfo.ToolbarSettingsBase != null ||
							 phaseInfo.OwnerSettings is RibbonGroupSettings )
						{
							if ( mscolors != null )
							{
								if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) &&
									!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
								{
									// State buttons always use the pressed gradient, dropdown
									// tools only when DrawAsPressed. In those branches and in the
									// generic fallback, DrawAsActive selects the highlighted
									// pressed variant.
									if ( this is StateButtonTool )
									{
										StateButtonTool stb = this as StateButtonTool;

										if ( phaseInfo.DrawAsActive )
										{
											appearance.BackColor = mscolors.HighlightPressedGradientLight;
										}
										else
										{
											appearance.BackColor = mscolors.PressedGradientLight;
										}
									}
									else if ( this is PopupToolBase && phaseInfo.DrawAsPressed )
									{
										if ( phaseInfo.DrawAsActive )
										{
											appearance.BackColor = mscolors.HighlightPressedGradientLight;
										}
										else
										{
											appearance.BackColor = mscolors.PressedGradientLight;
										}
									}
									else if ( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal && this.OwningToolbarInternal.OwningTaskPaneToolbar != null && 
										this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea(this) )
									{
										// Navigation-area task pane tools use their pressed color
										// whether or not they are active.
										appearance.BackColor = mscolors.HighlightPressedTaskPaneNavigationAreaButton;
									}
									else if ( phaseInfo.DrawAsActive )
									{
										appearance.BackColor = mscolors.HighlightPressedGradientLight;
									}
									else
									{
										appearance.BackColor = mscolors.PressedGradientLight;
									}

									requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
								}

								if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
									 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
								{
									// Must mirror the BackColor tests above so the two gradient
									// ends come from the same pair.
									if ( this is StateButtonTool )
									{
										StateButtonTool stb = this as StateButtonTool;

										if ( phaseInfo.DrawAsActive )
										{
											appearance.BackColor2 = mscolors.HighlightPressedGradientDark;
										}
										else
										{
											appearance.BackColor2 = mscolors.PressedGradientDark;
										}
									}
									else if ( this is PopupToolBase && phaseInfo.DrawAsPressed )
									{
										if ( phaseInfo.DrawAsActive )
										{
											appearance.BackColor2 = mscolors.HighlightPressedGradientDark;
										}
										else
										{
											appearance.BackColor2 = mscolors.PressedGradientDark;
										}
									}
									else if ( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal && this.OwningToolbarInternal.OwningTaskPaneToolbar != null && 
										this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea(this) )
									{
										appearance.BackColor2 = mscolors.HighlightPressedTaskPaneNavigationAreaButton;
									}
									else if ( phaseInfo.DrawAsActive )
									{
										appearance.BackColor2 = mscolors.HighlightPressedGradientDark;
									}
									else
									{
										appearance.BackColor2 = mscolors.PressedGradientDark;
									}

									requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor2 );
								}

								if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) &&
									 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
								{
									// The gradient runs across the tool: Horizontal for vertically
									// arranged tools, Vertical otherwise.
									if ( this.IsArrangedVertically )
									{
										appearance.BackGradientStyle = GradientStyle.Horizontal;
									}
									else
									{
										appearance.BackGradientStyle = GradientStyle.Vertical;
									}

									requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
								}

								// The WindowsVista button style also gets the mouse-down border
								// pair from the Vista color table.
								if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton )
								{
									if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) &&
										 !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
									{
										appearance.BorderColor = WindowsVistaColorTable.Colors.ToolBorderMouseDown;

										requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BorderColor );
									}

									if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor2 ) &&
										 !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
									{
										appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;

										requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BorderColor2 );
									}
								}
							}
						}

						// Runs only while BackColor is still requested and unset. Under OfficeXP
						// that means the color-table block above did not supply it, for example
						// because mscolors is null or the tool is on neither a toolbar nor a
						// ribbon group.
						if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP &&
							0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) &&
							 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( phaseInfo.DrawAsActive )
							{
								appearance.BackColor = Shared.XPItemColor.HighlightMouseOver;
							}
							else
							{
								appearance.BackColor = Shared.XPItemColor.HighlightStateToolPressed;
							}

							requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
						}
					}

					break;

					#endregion	//Pressed
					#region Tool

				case AppearanceResolutionPhase.Tool:
					// The Tool phase supplies defaults only while the tool is drawn active, so an
					// inactive tool gets nothing here. These assignments test only the mask bit,
					// not HasPropertyBeenSet.
					if ( phaseInfo.DrawAsActive )
					{
						// For every style but Office2000: a flat XP highlight with no gradient,
						// plus a border chosen from the color table.
						if ( phaseInfo.Manager.IsNonOffice2000Style )
						{
							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = Shared.XPItemColor.HighlightMouseOver;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.None;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) )
							{
								// Order matters. The Vista menu item border is tested first, then
								// any color table by pressed or active state, then the XP
								// highlight border when no table exists.
								if ( isToolOnGridOrMenu &&
									 this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton &&
									phaseInfo.DrawAsActive &&
									mscolors is WindowsVistaColorTable )
								{
									appearance.BorderColor = WindowsVistaColorTable.Colors.MenuItemBorderHighlight;
								}
								else if ( null != mscolors )
								{
									if ( phaseInfo.DrawAsActive &&
										 phaseInfo.DrawAsPressed )
									{
										appearance.BorderColor = mscolors.ToolBorderMouseDown;
									}
									else if ( phaseInfo.DrawAsActive )
									{
										appearance.BorderColor = mscolors.ToolBorderHighlight;
									}
									else
									{
										appearance.BorderColor = mscolors.ToolBorder;
									}
								}
								else
								{
									appearance.BorderColor = Shared.XPItemColor.HighlightBorder;
								}

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BorderColor );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor2 ) )
							{
								// Only a Vista color table supplies BorderColor2. The bit is
								// cleared whether or not a value was assigned, so with other
								// tables BorderColor2 keeps its current value and is reported as
								// resolved.
								if ( mscolors is WindowsVistaColorTable )
								{
									if ( isToolOnGridOrMenu &&
										 this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton &&
										phaseInfo.DrawAsActive )
									{
										appearance.BorderColor2 = WindowsVistaColorTable.Colors.MenuItemBorderHighlight2;
									}
									else if ( phaseInfo.DrawAsActive &&
										 phaseInfo.DrawAsPressed )
									{
										appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
									}
									else if ( phaseInfo.DrawAsActive )
									{
										appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;
									}
								}

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BorderColor2 );
							}
						}
						else if ( isToolOnGridOrMenu )
						{
							// Office2000 menu items drawn active get the system highlight colors
							// with no gradient. Office2000 toolbar tools get nothing in this
							// phase.
							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = SystemColors.Highlight;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) )
							{
								appearance.ForeColor = SystemColors.HighlightText;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ForeColor );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.None;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
							}
						}
					}

					break;

					#endregion	//Tool
					#region ToolOwner

				case AppearanceResolutionPhase.ToolOwner:


					// ForeColor is chosen in priority order: disabled, active and pressed, active,
					// main menu bar, quick customize tool, then plain. Example: an enabled,
					// active, unpressed tool on the main menu bar gets
					// MainMenuToolHighlightForecolor under a non-Vista style. Under WindowsVista
					// both active branches are skipped, so it gets MainMenuToolForecolor.
					if ( mscolors != null &&
						0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// Tools owned by the main menu bar use the MainMenu variants of each fore
						// color.
						bool mainMenuToolColors = this.OwnerIsToolbarInternal && this.OwningToolbarInternal.IsMainMenuBarInternal;

						if ( !enabled )
						{
							appearance.ForeColor = mainMenuToolColors ? mscolors.MainMenuToolDisabledForecolor : mscolors.ToolDisabledForecolor;
						}
						else if ( phaseInfo.DrawAsActive &&
								  phaseInfo.DrawAsPressed &&
								  phaseInfo.Manager.StyleResolved != ToolbarStyle.WindowsVista )
						{
							appearance.ForeColor = mainMenuToolColors ? mscolors.MainMenuToolHighlightPressedForecolor : mscolors.ToolHighlightPressedForecolor;
						}
						else if ( phaseInfo.DrawAsActive &&
								  phaseInfo.Manager.StyleResolved != ToolbarStyle.WindowsVista )
						{
							appearance.ForeColor = mainMenuToolColors ? mscolors.MainMenuToolHighlightForecolor : mscolors.ToolHighlightForecolor;
						}
						else if ( mainMenuToolColors )
						{
							appearance.ForeColor = mscolors.MainMenuToolForecolor;
						}
						else if ( this.UnderlyingTool is QuickCustomizeTool )
						{
							appearance.ForeColor = mscolors.QuickCustomizeForecolor;
						}
						else
						{
							// Under WindowsVista, menu items and tools on the bumped-tools toolbar
							// use the main menu fore color. Every other tool uses ToolForecolor.
							if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.WindowsVista &&
								( isToolOnGridOrMenu ||
								  ( this.OwningToolbar != null && 
								 this.OwningToolbar.IsBumpedToolsToolbar ) ) )
							{
								appearance.ForeColor = mscolors.MainMenuToolForecolor;
							}
							else
							{
								appearance.ForeColor = mscolors.ToolForecolor;
							}
						}

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ForeColor );
					}

					if ( !isToolOnGridOrMenu )
					{
						// Tools on a toolbar or ribbon group get an empty owner background:
						// transparent color, no gradient, no hatch and no background images. These
						// tests check only the mask bit.
						if ( phaseInfo.ToolbarSettingsBase != null ||
							 phaseInfo.OwnerSettings is RibbonGroupSettings )
						{
							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = Color.Transparent;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.None;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackGradientStyle );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackHatchStyle ) )
							{
								appearance.BackHatchStyle = BackHatchStyle.None;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackHatchStyle );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageBackground ) )
							{
								appearance.ImageBackground = null;

								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ImageBackground );
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageBackgroundDisabled ) )
							{
								appearance.ImageBackgroundDisabled = null;
								requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ImageBackgroundDisabled );
							}
						}
					}

					break;

					#endregion	//ToolOwner
					#region Final

				case AppearanceResolutionPhase.Final:

					// BackColor fallback for menu items, in order: navigation menu items are
					// transparent, then the XP menu color, the color table's dropped-menu color,
					// and finally a system color chosen by the active state. Tools outside menus
					// use DefaultBackColor.
					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( isToolOnGridOrMenu )
						{
							// Menu items for menus in the nav menu have UltimateOwner
							// set as the NavigationMenu instance.
							if (this.Owner is NavigationMenu ||
								this.UltimateOwner is NavigationMenu)
							{
								appearance.BackColor = Color.Transparent;
							}
							else if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP )
							{
								appearance.BackColor = Shared.XPItemColor.MenuDroppedBackColor;
							}
							else if ( mscolors != null )
							{
								appearance.BackColor = mscolors.MenuDroppedBackColor;
							}
							else if ( phaseInfo.DrawAsActive )
							{
								appearance.BackColor = SystemColors.Highlight;
							}
							else
							{
								appearance.BackColor = SystemColors.Control;
							}
						}
						else
						{
							appearance.BackColor = this.DefaultBackColor;
						}

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BackColor );
					}

					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// Office2000 menu items drawn active use HighlightText. Items on the 2010
						// application menu's navigation menu use their display style's color, and
						// every other tool uses DefaultForeColor.
						if ( isToolOnGridOrMenu &&
							phaseInfo.Manager.StyleResolved == ToolbarStyle.Office2000 &&
							phaseInfo.DrawAsActive )
						{
							appearance.ForeColor = SystemColors.HighlightText;
						}
						else if (this.OwnerIsApplicationMenu2010NavigationMenu)
						{
							ApplicationMenu2010DisplayStyle style = (this.Owner as NavigationMenu).ApplicationMenu2010.DisplayStyleResolved;
							
							// A display style other than Office2010 or Office2013 assigns nothing
							// here, yet the ForeColor bit is still cleared below.
							switch ( style )
							{
								case ApplicationMenu2010DisplayStyle.Office2010:
									appearance.ForeColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaItemForeColor;
									break;
								case ApplicationMenu2010DisplayStyle.Office2013:
									appearance.ForeColor = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaItemForeColor;
									break;
							}
						}
						else
						{
							appearance.ForeColor = this.DefaultForeColor;
						}

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ForeColor );
					}

					if ( (requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 &&
						 !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
					{
						// Only the Office2013 display style supplies a disabled color. In every
						// other case the ForeColorDisabled bit remains set.
						if (this.OwnerIsApplicationMenu2010NavigationMenu)
						{
							ApplicationMenu2010DisplayStyle style = (this.Owner as NavigationMenu).ApplicationMenu2010.DisplayStyleResolved;

							switch (style)
							{
								case ApplicationMenu2010DisplayStyle.Office2010:
									// No special color for disabled in Office2010
									break;

								case ApplicationMenu2010DisplayStyle.Office2013:
									appearance.ForeColorDisabled = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaItemForeColorDisabled;
									requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ForeColorDisabled);
									break;
							}
						}
					}


					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						// Without a color table, the border takes the manager's default fore
						// color.
						if ( mscolors != null )
						{
							appearance.BorderColor = mscolors.ToolBorder;
						}
						else
						{
							appearance.BorderColor = phaseInfo.Manager.DefaultForeColor;
						}

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.BorderColor );
					}

					// Images default to centered horizontally and vertically. Text is vertically
					// centered, and aligned left on menus or to DefaultTextHAlign elsewhere.
					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageHAlign ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = HAlign.Center;

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ImageHAlign );
					}

					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageVAlign ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = VAlign.Middle;

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.ImageVAlign );
					}

					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextHAlign ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
					{
						if ( isToolOnGridOrMenu )
						{
							appearance.TextHAlign = HAlign.Left;
						}
						else
						{
							appearance.TextHAlign = this.DefaultTextHAlign;
						}

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.TextHAlign );
					}

					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextVAlign ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign = VAlign.Middle;

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.TextVAlign );
					}

					// The themed part of a combo box tool's edit area is made fully transparent
					// when this is requested and not already set.
					if (phaseInfo.EditArea && this.UnderlyingTool is ComboBoxTool &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)AppearancePropFlags.ThemedElementAlpha);
					}

					// Menu items that show a formatted description get bold text. This sets
					// FontData.Bold directly and checks only the FontBold bit.
					if ( isToolOnGridOrMenu &&
							this.FormattedDescriptionOnMenuResolved != null &&
						0 != ( (long)requestedProps & (long)AppearancePropFlags.FontBold ) )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;

						requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)AppearancePropFlags.FontBold );
					}


					// Image and FontData are removed from the mask without any value being
					// assigned, so the caller sees them as no longer requested. The appearance
					// keeps whatever it already held for them.
					requestedProps = (AppearancePropFlags)( (long)requestedProps &
							~( (long)AppearancePropFlags.Image |
							   (long)AppearancePropFlags.FontData ) );

					break;

					#endregion	//Final
			}
		}

		#endregion //ResolveAppearance
	}
}
