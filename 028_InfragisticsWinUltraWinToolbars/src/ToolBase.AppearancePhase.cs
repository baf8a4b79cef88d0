/*
 * Resolves a tool's appearance for one step of a multi-phase resolution, filling an AppearanceData
 * from several sources while requestedProps tracks which properties are still open. Each phase
 * follows the ResolutionOrderInfo flags: UseControlInfo turns on settings-based sources, and
 * UseStyleBefore and UseStyleAfter place the UI role's style before or after those settings. The
 * settings are offered in order from the owner, to its parent and grandparent, to the manager. Bit
 * masks hold some properties back from certain sources and OR them back in afterwards, so later
 * sources or later phases can still fill them.
 */
using Infragistics.Win;
using Infragistics.Win.AppStyling;

#region Infragistics Namespace

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase Class

	public abstract partial class ToolBase
	{
		#region Constants

		// Appearance properties that the edit area leaves to the later phases.
		private const AppearancePropFlags EditAreaDeferredProps = (AppearancePropFlags)0x200000001L;

		// Appearance properties that a ribbon group leaves to the manager's tool appearance.
		private const AppearancePropFlags RibbonGroupDeferredProps = (AppearancePropFlags)0x2000000L;

		// Appearance properties that the owner's role and appearance may not supply.
		private const AppearancePropFlags OwnerDeferredProps = (AppearancePropFlags)0xF1C113C01L;

		// Appearance properties that the grandparent and manager may not supply on the backstage.
		private const AppearancePropFlags BackStageDeferredProps = (AppearancePropFlags)0xF1FF13C09L;

		#endregion Constants

		#region ResolveAppearancePhase

		/// <summary>
		/// Resolves the appearance of the tool for a single resolution phase.
		/// </summary>
		/// <param name="phaseInfo">The information about the phase being resolved.</param>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties which still need to be resolved.</param>
		protected virtual void ResolveAppearancePhase( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// A tool counts as on a menu when menu settings were supplied or its owner is the
			// application menu area or the 2010 navigation menu; the flag is passed to the
			// tool-level helper.
			bool isOnMenu = phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea || this.OwnerIsApplicationMenu2010NavigationMenu;
			ResolutionOrderInfo order = phaseInfo.ResolutionOrder;
			UIRole role = phaseInfo.UIRole;
			UltraToolbarsManager manager = phaseInfo.Manager;
			SettingsBase ownerSettings = phaseInfo.OwnerSettings;
			SettingsBase managerSettings = phaseInfo.ManagerSettings;
			SettingsBase ownerParentSettings = phaseInfo.OwnerParentSettings;
			SettingsBase ownerGrandparentSettings = phaseInfo.OwnerGrandparentSettings;
			// A ribbon group owner only counts when the tool is not also on a menu.
			bool isOnRibbonGroup = !isOnMenu && this.OwnerIsRibbonGroup;

			// the settings from the closest to the most general one
			SettingsBase[] settingsChain = new SettingsBase[] { ownerSettings, ownerParentSettings, ownerGrandparentSettings, managerSettings };

			// Each case handles one phase; a phase with no case leaves the appearance and flags
			// unchanged.
			switch ( phaseInfo.Phase )
			{
				// The image is taken from customizations first; because the ribbon block below
				// checks the flags again, a customized image wins over ribbon customized images.
				case AppearanceResolutionPhase.Initial:
				{
					// customized image
					//
					if ( ( requestedProps & AppearancePropFlags.Image ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) &&
						this.ShouldSerializeCustomizedImage( true ) )
					{
						appearance.Image = this.CustomizedImage;
						// Clearing the bit stops later sources in this and later phases from
						// replacing the customized image.
						requestedProps &= ~AppearancePropFlags.Image;
					}

					// customized ribbon images of the tool being displayed
					//
					ToolBase toolBeingDisplayed = this.ToolBeingDisplayed;

					// Both checks are needed: the flag may still be requested even though an
					// earlier caller already set the image.
					if ( ( requestedProps & AppearancePropFlags.Image ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
					{
						// Large mode tries the large image, then the stock large image, and never
						// falls back to the small ones; small mode does the same with the small
						// pair.
						if ( phaseInfo.UseLargeImages )
						{
							if ( toolBeingDisplayed.ShouldSerializeRibbonCustomizedLargeImage() )
							{
								appearance.Image = toolBeingDisplayed.RibbonCustomizedLargeImage;
								requestedProps &= ~AppearancePropFlags.Image;
							}
							else if ( toolBeingDisplayed.ShouldSerializeRibbonCustomizedStockLargeImage() )
							{
								appearance.Image = toolBeingDisplayed.RibbonCustomizedStockLargeImage;
								requestedProps &= ~AppearancePropFlags.Image;
							}
						}
						else if ( toolBeingDisplayed.ShouldSerializeRibbonCustomizedSmallImage() )
						{
							appearance.Image = toolBeingDisplayed.RibbonCustomizedSmallImage;
							requestedProps &= ~AppearancePropFlags.Image;
						}
						else if ( toolBeingDisplayed.ShouldSerializeRibbonCustomizedStockSmallImage() )
						{
							appearance.Image = toolBeingDisplayed.RibbonCustomizedStockSmallImage;
							requestedProps &= ~AppearancePropFlags.Image;
						}
					}

					// Stays zero outside the edit area, so restoring it after the defaults changes
					// nothing for other tools.
					AppearancePropFlags deferredProps = 0;

					// For the edit area the role style brackets the edit appearances, so the order
					// flags decide whether style or settings take precedence.
					if ( phaseInfo.EditArea )
					{
						if ( order.UseStyleBefore )
							phaseInfo.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

						this.InitializeEditAreaAppearance( ref phaseInfo, ref appearance, ref requestedProps );

						if ( order.UseStyleAfter )
							phaseInfo.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

						// leave these to the later phases
						deferredProps = EditAreaDeferredProps & requestedProps;
						// These bits are withheld from the tool-level helper and the defaults
						// below, then restored so later phases can resolve them. For example, if
						// only one masked bit is still requested, only that bit is withheld and
						// later restored.
						requestedProps &= ~deferredProps;

						// Gives the edit area's image a left alignment unless some earlier source
						// already set one.
						if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
						{
							appearance.ImageHAlign = HAlign.Left;
							requestedProps &= ~AppearancePropFlags.ImageHAlign;
						}

						// The edit area applies the Tool-phase settings during Initial, before the
						// defaults run.
						if ( order.UseControlInfo )
							this.ResolveToolLevelAppearanceHelper( AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isOnMenu, isOnRibbonGroup );
					}

					this.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					// Restores the withheld bits for the later phases.
					requestedProps |= deferredProps;
					break;
				}

				// Hot-track resolution begins with the tool-level settings, so they are offered
				// before the role style and the settings chain.
				case AppearanceResolutionPhase.HotTrack:
				{
					if ( order.UseControlInfo )
						this.ResolveToolLevelAppearanceHelper( phaseInfo.Phase, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isOnMenu, isOnRibbonGroup );

					if ( order.UseStyleBefore )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

					if ( order.UseControlInfo )
					{
						// The chain runs from the closest settings to the most general, and null
						// entries are skipped.
						foreach ( SettingsBase settings in settingsChain )
						{
							if ( settings != null && settings.HasHotTrackAppearance )
								settings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
						}
					}

					// Offered after the control settings, the style only fills what they left
					// open.
					if ( order.UseStyleAfter )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

					this.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
					break;
				}

				// Pressed follows the same order as HotTrack, using the pressed appearances and
				// RoleState.Pressed.
				case AppearanceResolutionPhase.Pressed:
				{
					if ( order.UseControlInfo )
						this.ResolveToolLevelAppearanceHelper( phaseInfo.Phase, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isOnMenu, isOnRibbonGroup );

					if ( order.UseStyleBefore )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

					if ( order.UseControlInfo )
					{
						foreach ( SettingsBase settings in settingsChain )
						{
							if ( settings != null && settings.HasPressedAppearance )
								settings.PressedAppearance.MergeData( ref appearance, ref requestedProps );
						}
					}

					if ( order.UseStyleAfter )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

					this.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
					break;
				}

				case AppearanceResolutionPhase.Tool:
				{
					// The active role state is used only when the tool draws as active and styling
					// is on in either position.
					if ( phaseInfo.DrawAsActive && ( order.UseStyleBefore || order.UseStyleAfter ) )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );

					// Here the defaults run before the tool-level settings, unlike the hot-track
					// and pressed phases.
					this.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					if ( order.UseControlInfo )
						this.ResolveToolLevelAppearanceHelper( phaseInfo.Phase, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isOnMenu, isOnRibbonGroup );

					// This phase has no style-after step; only the style-before flag adds the
					// Normal role state at the end.
					if ( order.UseStyleBefore )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					break;
				}

				case AppearanceResolutionPhase.ToolOwner:
				{
					if ( order.UseControlInfo )
					{
						AppearancePropFlags ribbonGroupProps = 0;

						// a ribbon group leaves these to the manager's tool appearance
						if ( this.OwnerIsRibbonGroup )
						{
							// These bits are withheld from the owner, parent and grandparent tool
							// appearances and restored before the manager's tool appearance is
							// merged.
							ribbonGroupProps = requestedProps & RibbonGroupDeferredProps;
							requestedProps &= ~RibbonGroupDeferredProps;
						}

						if ( ownerSettings != null && ownerSettings.HasToolAppearance )
							ownerSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps );

						if ( ownerParentSettings != null && ownerParentSettings.HasToolAppearance )
							ownerParentSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps );

						if ( ownerGrandparentSettings != null && ownerGrandparentSettings.HasToolAppearance )
							ownerGrandparentSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps );

						requestedProps |= ribbonGroupProps;

						if ( managerSettings != null && managerSettings.HasToolAppearance )
							managerSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps );
					}

					if ( order.UseStyleAfter )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					// Toolbar and ribbon-group owners get their defaults at this point, before the
					// owner's own role and appearance.
					if ( phaseInfo.ToolbarSettingsBase != null || phaseInfo.OwnerSettings is RibbonGroupSettings )
						this.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					// the owner's role and appearance don't supply these
					AppearancePropFlags ownerDeferredProps = requestedProps & OwnerDeferredProps;
					// These bits are withheld from the owner's role and appearance and restored
					// afterwards for the later sources.
					requestedProps &= ~ownerDeferredProps;

					// The owner role may be null, and then the style steps are skipped.
					if ( order.UseStyleBefore && phaseInfo.OwnerUIRole != null )
						phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					if ( order.UseControlInfo && ownerSettings != null && ownerSettings.HasAppearance )
						ownerSettings.Appearance.MergeData( ref appearance, ref requestedProps );

					if ( order.UseStyleAfter && phaseInfo.OwnerUIRole != null )
						phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					requestedProps |= ownerDeferredProps;

					// Menu and application-menu-area tools get their defaults only after the
					// withheld bits are back, so the defaults can fill those bits too.
					if ( phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea )
						this.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					break;
				}

				case AppearanceResolutionPhase.Final:
				{
					// The manager is dereferenced without a null check inside this block, so
					// phaseInfo.Manager must be set whenever UseControlInfo holds.
					if ( order.UseControlInfo )
					{
						if ( ownerParentSettings != null && ownerParentSettings.HasAppearance )
							ownerParentSettings.Appearance.MergeData( ref appearance, ref requestedProps );

						AppearancePropFlags backStageProps = 0;

						// on the backstage these do not come from the grandparent or the manager
						if ( this.IsOnBackStage )
						{
							// On the backstage these bits are withheld from the grandparent,
							// manager settings and manager appearances; the parent's appearance
							// above can still supply them.
							backStageProps = requestedProps & BackStageDeferredProps;
							requestedProps &= ~backStageProps;
						}

						if ( ownerGrandparentSettings != null && ownerGrandparentSettings.HasAppearance )
							ownerGrandparentSettings.Appearance.MergeData( ref appearance, ref requestedProps );

						if ( managerSettings != null && managerSettings.HasAppearance )
							managerSettings.Appearance.MergeData( ref appearance, ref requestedProps );

						if ( manager.HasAppearance )
							manager.Appearance.MergeData( ref appearance, ref requestedProps );

						// Restored before the defaults, so the defaults may still fill them.
						requestedProps |= backStageProps;
					}

					this.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
					break;
				}
			}
		}

		#endregion ResolveAppearancePhase

		#region InitializeEditAreaAppearance

		/// <summary>
		/// Merges the edit appearances of the owning settings into the appearance of the edit area.
		/// </summary>
		/// <param name="phaseInfo">The information about the phase being resolved.</param>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties which still need to be resolved.</param>
		internal virtual void InitializeEditAreaAppearance( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Returns with the appearance and flags unchanged when settings-based sources are
			// turned off.
			if ( !phaseInfo.ResolutionOrder.UseControlInfo )
				return;

			SettingsBase[] settingsChain = new SettingsBase[]
			{
				phaseInfo.OwnerSettings,
				phaseInfo.OwnerParentSettings,
				phaseInfo.OwnerGrandparentSettings,
				phaseInfo.ManagerSettings
			};

			// Uses the same closest-to-most-general order as the phase resolution, skipping null
			// settings.
			foreach ( SettingsBase settings in settingsChain )
			{
				if ( settings != null && settings.HasEditAppearance )
					settings.EditAppearance.MergeData( ref appearance, ref requestedProps );
			}
		}

		#endregion InitializeEditAreaAppearance
	}

	#endregion ToolBase Class
}

#endregion Infragistics Namespace
