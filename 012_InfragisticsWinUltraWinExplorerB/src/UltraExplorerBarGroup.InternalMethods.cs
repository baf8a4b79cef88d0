/*
 * Resolves the appearance of a group's item area, header and scroll buttons by running a fixed
 * sequence of phases, each merging one layer into a shared AppearanceData and narrowing the
 * requestedProps mask, so that later phases only fill properties that are still requested. Each
 * helper reads the explorer bar's resolution order once and hands it to every phase, which uses it
 * to decide whether application-style roles merge before the control's own settings, after them,
 * or not at all. Large-image passes recurse with largeImages false so that the small-image
 * appearances supply whatever the large ones left open. The rest is internal housekeeping:
 * resetting and serialization checks over the same twelve properties, a direct expanded setter,
 * and marking the visible items stale after a sort.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System.ComponentModel.Design.Serialization;
    
    using System.Windows.Forms;
    using System.Runtime.Serialization;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.Notifications;

    public partial class UltraExplorerBarGroup : Infragistics.Shared.KeyedSubObjectBase, ISerializable, ISelectableItem, INotificationBadgeProvider
    {
        #region Constants

		// Appearance properties that are taken over from the control's appearance.
		private const AppearancePropFlags ExplorerBarInheritedAppearanceProps = (AppearancePropFlags)0x800001100L;

		// Appearance properties that are not resolved past the group level for scroll buttons.
		private const AppearancePropFlags ScrollButtonExcludedAppearanceProps = (AppearancePropFlags)0x1000L;

        #endregion Constants

        #region Methods Internal And Private

		#region InternalNotifyPropChange
		/// <summary>
		/// Used internally to notify of property change
		/// </summary>
		/// <param name="propId"></param>
		internal void InternalNotifyPropChange(PropertyIds propId)
		{
			// Exposes NotifyPropChange to other classes in the assembly so that they can raise a
			// change notification on this group for the given property id.
			this.NotifyPropChange(propId);
		}
		#endregion // InternalNotifyPropChange

		#region InternalSetExpanded
		
		// Allows setting of the expanded flag directly.
		//
		internal void InternalSetExpanded(bool expanded)    
		{
			// Writes the backing field only, so anything else the Expanded property setter does
			// beyond storing the value is skipped.
			this.expanded = expanded;
		}
		#endregion InternalSetExpanded

		#region OnItemsCollectionSorted
		internal void OnItemsCollectionSorted()
		{
			// A sort changes the order of the items, so the cached visible-item state is flagged
			// as dirty and is not trusted until it is rebuilt.
			this.VisibleItemsManager.VisibleItemsDirty = true;
		}
		#endregion //OnItemsCollectionSorted

		#region Reset
		internal void Reset()
		{
			// Calls the Reset method of each of the twelve properties that ShouldSerialize checks,
			// in the same order.
			this.ResetColumnsSpanned();

			this.ResetEnabled();

			this.ResetExpanded();

			this.ResetItems();

			this.ResetItemSettings();

			this.ResetKey();

			this.ResetNotificationBadgeText();

			this.ResetSettings();

			this.ResetTag();

			this.ResetText();

			this.ResetToolTipText();

			this.ResetVisible();
		}
        #endregion //Reset	
    
		#region ShouldSerialize
		/// <summary>
		/// Returns true if the subobject should be serialized.
		/// </summary>
		/// <returns>True if serializable, false otherwise.</returns>
		internal bool ShouldSerialize()
		{
			// The OR short-circuits, so the result is true as soon as any one property needs
			// serializing, and false only when all twelve report that they do not.
			return    
				this.ShouldSerializeColumnsSpanned() ||

				this.ShouldSerializeEnabled() ||

				this.ShouldSerializeExpanded() ||

				this.ShouldSerializeItems() ||	

				this.ShouldSerializeItemSettings() ||	

				this.ShouldSerializeKey() ||

				this.ShouldSerializeNotificationBadgeText() ||	 

				this.ShouldSerializeSettings() ||

				this.ShouldSerializeTag() ||

				this.ShouldSerializeText() ||	

				this.ShouldSerializeToolTipText() ||  
    
				this.ShouldSerializeVisible();
		}

        #endregion //ShouldSerialize
    
		#region ResolveItemAreaAppearanceHelper

		/// <summary>
		/// Runs the item-area phases in order: HotTrack, Active, Selected, ItemArea, Group,
		/// Control, Final. Each phase is skipped once requestedProps is None, because every merge
		/// removes the properties it supplies from the mask. For example, if BackColor and
		/// ForeColor are requested and the group's hot-track appearance sets BackColor, then for a
		/// hot-tracked group every later phase only looks for ForeColor.
		/// </summary>
		internal void ResolveItemAreaAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool innerArea )
		{
			// The resolution order depends only on the explorer bar, so it is fetched once and
			// shared by all phases, including the recursive ones.
			Infragistics.Win.AppStyling.ResolutionOrderInfo order =  StyleUtils.GetResolutionOrder( this.ExplorerBar );

			// The state phases run first so that a hot-track, active or selected appearance takes
			// precedence over the group's plain appearance.
			if ( isHotTracking && requestedProps != AppearancePropFlags.None )
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, order );
			if ( isActive && requestedProps != AppearancePropFlags.None )
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Active, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, order );
			if ( isSelected && requestedProps != AppearancePropFlags.None )
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Selected, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, order );
			// The ItemArea phase applies only to the inner area. The outer area goes straight from
			// the state phases to the Group phase.
			if ( innerArea && requestedProps != AppearancePropFlags.None )
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.ItemArea, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, order );

			// The Group phase always gets a chance when properties remain, and it uses this
			// group's own Settings.
			if ( requestedProps != AppearancePropFlags.None )
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Group, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, order );


			// The Control phase falls back to the explorer bar's GroupSettings, which are shared
			// by all groups. It is skipped when the group is not attached to an explorer bar.
			if ( requestedProps != AppearancePropFlags.None && null != this.ExplorerBar )
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Control, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, largeImages, innerArea, order );

			// The Final phase receives null settings and fills whatever is still requested from
			// application styling and the view-style defaults.
			if ( requestedProps != AppearancePropFlags.None )
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null, isHotTracking, isActive, isSelected, largeImages, innerArea, order );
		}

		/// <summary>
		/// Resolves one phase in these steps: choose the large or small appearance set from
		/// settings, optionally merge the application-style role first, merge the control's
		/// appearance for this phase, run the small-image pass for large images, and optionally
		/// merge the style role last. Because merges only fill unset properties, an earlier step
		/// always wins over a later one.
		/// </summary>
		internal void ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase phase,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			UltraExplorerBarGroupSettings settings,
			bool isHotTracking,
			bool isActive,
			bool isSelected,
			bool largeImages,
			bool innerArea,
			Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
		{
			UltraExplorerBarGroupAppearances appears = null;

			// The Final phase passes null settings and never reads appears, so appears can stay
			// null there.
			if ( null != settings )
				appears = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

			// This selects the phases whose role state gets its own style merge. The Group phase
			// counts only for the outer area. For example, with innerArea true the Group phase
			// gives false, so the inner area's normal-state style comes only from the ItemArea
			// phase.
			bool specificGroup = phase == GroupItemAreaAppearanceResolutionPhase.Active ||
				phase == GroupItemAreaAppearanceResolutionPhase.Selected ||
				phase == GroupItemAreaAppearanceResolutionPhase.ItemArea ||
				(phase == GroupItemAreaAppearanceResolutionPhase.Group && !innerArea);

			Infragistics.Win.AppStyling.RoleState groupRoleState;
			// Maps the phase to a role state. Group, ItemArea, Control and Final all use Normal,
			// so only HotTrack, Active and Selected map to a distinct state.
			switch ( phase )
			{
				case GroupItemAreaAppearanceResolutionPhase.Group:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Normal;
					break;
                case GroupItemAreaAppearanceResolutionPhase.ItemArea:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Normal;
					break;
				case GroupItemAreaAppearanceResolutionPhase.Selected:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Selected;
					break;
				case GroupItemAreaAppearanceResolutionPhase.HotTrack:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.HotTracked;
					break;
				case GroupItemAreaAppearanceResolutionPhase.Active:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Active;
					break;
				default:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Normal;
					break;
			}

			// Inner and outer item areas are styled as separate roles, so each can take its own
			// application-style values.
			StyleUtils.Role role = innerArea ? StyleUtils.Role.GroupItemAreaInner : StyleUtils.Role.GroupItemAreaOuter;
	

			// When the style is ordered before control info, its values are merged first and
			// therefore win over anything set on the control for this phase.
			if ( roi.UseStyleBefore && specificGroup )
				StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, groupRoleState );



			switch ( phase )
			{
				case GroupItemAreaAppearanceResolutionPhase.HotTrack:
					if ( roi.UseControlInfo )
					{
						// The state flag is checked again here as well as in the helper, so
						// calling this phase directly with the flag false merges nothing.
						if ( isHotTracking && appears.HasHotTrackAppearance && AppearancePropFlags.None != requestedProps )
							appears.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Active:
					if ( roi.UseControlInfo )
					{
						if ( isActive && appears.HasActiveAppearance && AppearancePropFlags.None != requestedProps )
							appears.ActiveAppearance.MergeData( ref appearance, ref requestedProps );
					}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Selected:
					if ( roi.UseControlInfo )
					{
						if ( isSelected && appears.HasSelectedAppearance && AppearancePropFlags.None != requestedProps )
							appears.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
					}
					break;
				case GroupItemAreaAppearanceResolutionPhase.ItemArea:
					// The item-area appearance is used only for the inner area, matching the guard
					// in the helper.
					if ( roi.UseControlInfo )
						if ( innerArea && AppearancePropFlags.None != requestedProps && appears.HasItemAreaAppearance )
							appears.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case GroupItemAreaAppearanceResolutionPhase.Group:
					// Merges the group's base Appearance whenever properties remain, with no Has
					// check, unlike the state phases above.
					if ( roi.UseControlInfo && AppearancePropFlags.None != requestedProps )
						appears.Appearance.MergeData( ref appearance, ref requestedProps );
					break;
				case GroupItemAreaAppearanceResolutionPhase.Control:
					if ( roi.UseControlInfo )
					{
						// For large images the merge happens twice: once with the large image
						// appearances and then once more with the small image appearances of
						// the control's group settings.
						//
						if ( isHotTracking )
						{
							// Merges the control-level hot-track appearance from the current large
							// or small set.
							if ( appears.HasHotTrackAppearance && AppearancePropFlags.None != requestedProps )
								appears.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

							// The recursive call runs this whole Control case again with
							// small-image settings, including their base Appearance and the
							// explorer bar's own appearance. Anything it supplies is no longer
							// requested when the large base Appearance is merged below.
							if ( largeImages && AppearancePropFlags.None != requestedProps )
								ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
						}

						// Active, selected and inner-area handling follow the same pattern as hot
						// tracking: merge from the current set, then fall back to small images.
						if ( isActive )
						{
							if ( appears.HasActiveAppearance && AppearancePropFlags.None != requestedProps )
								appears.ActiveAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && AppearancePropFlags.None != requestedProps )
								ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
						}

						if ( isSelected )
						{
							if ( appears.HasSelectedAppearance && AppearancePropFlags.None != requestedProps )
								appears.SelectedAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && AppearancePropFlags.None != requestedProps )
								ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
						}

						if ( innerArea )
						{
							if ( appears.HasItemAreaAppearance && AppearancePropFlags.None != requestedProps )
								appears.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && AppearancePropFlags.None != requestedProps )
								ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
						}

						// The control-level base appearance comes last among the group settings,
						// after every state-specific one has had its chance.
						if ( appears.HasAppearance && AppearancePropFlags.None != requestedProps )
							appears.Appearance.MergeData( ref appearance, ref requestedProps );

						// For large images, this is the last small-image fallback before the
						// explorer bar's own appearance is consulted.
						if ( largeImages && AppearancePropFlags.None != requestedProps )
							this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );

						// get the containing explorer bar appearance
						if ( null != this.ExplorerBar )
							UltraExplorerBarUtility.MergeAppearance(
								this.ExplorerBar.Appearance,
								ref appearance,
								ref requestedProps,
								ExplorerBarInheritedAppearanceProps );
					}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Final:
					// The Final phase merges the style role in its Normal state only when the
					// style is ordered after control info. It then applies the defaults for the
					// view style.
					if (roi.UseStyleAfter)
						StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar, ref appearance, ref requestedProps, role, Infragistics.Win.AppStyling.RoleState.Normal);
			
					// View-style defaults fill whatever is still requested. When the group has no
					// explorer bar, the explorer-bar-style default resolver is used.
					if ( AppearancePropFlags.None != requestedProps )
					{
						if ( null != this.ExplorerBar )
						{
							// For the two view styles checked first, the image background alpha
							// becomes Transparent when a BackColor has already been resolved or
							// when the resolved group style is ControlContainer; otherwise it
							// becomes UseAlphaLevel.
							if ( this.ExplorerBar.IsViewStyleXP || this.ExplorerBar.IsViewStyleOffice2000 )
							{
								Alpha alpha = Alpha.UseAlphaLevel;

								// If a backcolor is set or if it is a control container then make
								// the image background transparent
								if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ||
									this.SettingsResolved.Style == GroupStyle.ControlContainer )
								{
									alpha = Alpha.Transparent;
								}

								UltraExplorerBarUtility.SetAppearanceAlpha(ref appearance, ref requestedProps, AppearancePropFlags.ImageBackgroundAlpha, alpha);
							}
							else if (this.ExplorerBar.IsViewStyleExplorerBar)
							{
								// We can't simply return the themed color since we may not be 
								// using a themed appearance. So check first.
								//
								if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
								{
									// Use the fill color for the inner area of the group
									// and the border color otherwise.
									//
									if (innerArea)
										appearance.BackColor = UltraExplorerBarUtility.GetThemedGroupFillColor(this.ExplorerBar);
									else
										appearance.BackColor = UltraExplorerBarUtility.GetThemedGroupBorderColor(this.ExplorerBar);

									// The BackColor bit is cleared so that the default resolvers
									// called below do not overwrite the themed color.
									requestedProps &= ~AppearancePropFlags.BackColor;
								}
							}
						}
					
						// Resolve the remaining defaults for the current view style
						if ( this.ExplorerBar == null || this.ExplorerBar.IsViewStyleExplorerBar )
							this.ResolveRemainingItemAreaAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps, innerArea );
						else if ( this.ExplorerBar.IsViewStyleXP )
							this.ResolveRemainingItemAreaAppearanceDefaults_XP( ref appearance, ref requestedProps, innerArea );
						else if ( this.ExplorerBar.IsViewStyleOffice2000 )
							this.ResolveRemainingItemAreaAppearanceDefaults_Office2000( ref appearance, ref requestedProps, innerArea );
						else if ( this.ExplorerBar.IsViewStyleOffice2003 )
							this.ResolveRemainingItemAreaAppearanceDefaults_Office2003( ref appearance, ref requestedProps, innerArea );
						else if ( this.ExplorerBar.IsViewStyleVisualStudio2005 )
							this.ResolveRemainingItemAreaAppearanceDefaults_VisualStudio2005( ref appearance, ref requestedProps, innerArea );
						else if ( this.ExplorerBar.IsViewStyleOffice2007 )
							this.ResolveRemainingItemAreaAppearanceDefaults_Office2007(ref appearance, ref requestedProps, innerArea);
					}

					break;
			}

			// After this phase's own merge, phases other than Control and Final rerun with
			// largeImages false and the same settings, so that the small-image appearance fills
			// what the large one left. Control already recurses inside its own case, and Final has
			// no settings. The rerun repeats this phase's style merges, which can now only fill
			// properties that are still requested.
			if (roi.UseControlInfo)
			{
				// We need to go through large images logic after we go through the controls appearances because exlporer bar
				// has setting specific to large images that needs to be resolved. If there is none specified via Excplorer
				// Bar's appearance, we need to go through large images logic in that situation too.
				// 
				if ( phase != GroupItemAreaAppearanceResolutionPhase.Control && phase != GroupItemAreaAppearanceResolutionPhase.Final )
				{
					if (largeImages && AppearancePropFlags.None != requestedProps)
						this.ResolveItemAreaAppearancePhase(phase, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, false, innerArea, roi);
				}
			}

			// When the style is ordered after control info, the state-specific style merges here,
			// so control values set for this phase take precedence over it.
			if (roi.UseStyleAfter && specificGroup)
				StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar, ref appearance, ref requestedProps, role, groupRoleState);

		}

		#endregion ResolveItemAreaAppearanceHelper
    
		#region ResolveHeaderAppearanceHelper
		/// <summary>
		/// Convenience overload for a regular group header: it resolves with isNavigationPaneHeader
		/// set to false.
		/// </summary>
		internal void ResolveHeaderAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isEditing,
			bool isHotTracking,
			bool isActive,
			bool isSelected,
			bool largeImages )
		{
			this.ResolveHeaderAppearanceHelper(
				ref appearance,
				ref requestedProps,
				isEditing,
				isHotTracking,
				isActive,
				isSelected,
				largeImages,
				false);
		}

		internal void ResolveHeaderAppearanceHelper(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			bool isEditing,
			bool isHotTracking,
			bool isActive,
			bool isSelected,
			bool largeImages,
			bool isNavigationPaneHeader )
		{
			// The style role follows the header kind, so navigation pane headers and group headers
			// can take separate application-style values.
			StyleUtils.Role role = isNavigationPaneHeader ? StyleUtils.Role.NavigationPaneHeader : StyleUtils.Role.GroupHeader;
		
			// Always resolves completely, including the Final defaults phase.
			this.ResolveHeaderAppearanceHelper(
				ref appearance, 
				ref requestedProps, 
				isEditing, 
				isHotTracking, 
				isActive, 
				isSelected, 
				largeImages, 
				true, 
				isNavigationPaneHeader, 
				role);
		}

		/// <summary>
		/// Runs the header phases in order: Edit, HotTrack, Active, Selected, Header, Control, and
		/// Final when resolveCompletely is true. With resolveCompletely false, the caller receives
		/// only explicitly supplied values, and the remaining properties stay requested and unset.
		/// </summary>
		internal void ResolveHeaderAppearanceHelper(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			bool isEditing,
			bool isHotTracking,
			bool isActive,
			bool isSelected,
			bool largeImages,
			bool resolveCompletely,
			bool isNavigationPaneHeader,
			StyleUtils.Role role)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo roi =  StyleUtils.GetResolutionOrder( this.ExplorerBar );

			if ( isEditing && AppearancePropFlags.None != requestedProps )
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Edit, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );
			if ( isHotTracking && AppearancePropFlags.None != requestedProps )
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );
			if ( isActive && AppearancePropFlags.None != requestedProps )
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Active, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );
			if ( isSelected && AppearancePropFlags.None != requestedProps )
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Selected, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );



			if ( AppearancePropFlags.None != requestedProps )
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Header, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );

			if ( AppearancePropFlags.None != requestedProps && null != this.ExplorerBar )
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Control, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );

			// Final is the only phase gated by resolveCompletely. All earlier phases run
			// regardless of it.
			if ( AppearancePropFlags.None != requestedProps && resolveCompletely )
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );
		}

		/// <summary>
		/// Resolves one header phase in these steps: style merges before control info, the phase's
		/// control merge, the small-image fallback, and style merges after control info. An
		/// Expanded-state style merge is added whenever the group resolves as expanded.
		/// </summary>
		internal void ResolveHeaderAppearancePhase(
			GroupHeaderAppearanceResolutionPhase phase,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			UltraExplorerBarGroupSettings settings,
			bool isEditing,
			bool isHotTracking,
			bool isActive,
			bool isSelected,
			bool largeImages,
			bool isNavigationPaneHeader,
			Infragistics.Win.AppStyling.ResolutionOrderInfo roi,
			StyleUtils.Role role)
		{
			// Navigation pane headers ignore the edit, hot-track, active and selected state.
			// Clearing the flags makes the state phases merge nothing, and only the base
			// navigation pane appearance and the defaults apply.
			if (isNavigationPaneHeader)
			{
				isEditing = false;
				isHotTracking = false;
				isActive = false;
				isSelected = false;
			}

			UltraExplorerBarGroupAppearances appears = null;

			if ( null != settings )
				appears = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

			// For group headers, every state phase plus the Header phase gets a state-specific
			// style merge. For navigation pane headers, only the Header phase does, and any other
			// role gets none.
			bool specificGroup = false;
			if (role == StyleUtils.Role.GroupHeader)
				specificGroup = phase == GroupHeaderAppearanceResolutionPhase.Active ||
					phase == GroupHeaderAppearanceResolutionPhase.HotTrack ||
					phase == GroupHeaderAppearanceResolutionPhase.Selected ||
					phase == GroupHeaderAppearanceResolutionPhase.Header;
			else if (role == StyleUtils.Role.NavigationPaneHeader)
				specificGroup = phase == GroupHeaderAppearanceResolutionPhase.Header;

			Infragistics.Win.AppStyling.RoleState groupRoleState;
			switch ( phase )
			{
				case GroupHeaderAppearanceResolutionPhase.Header:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Normal;
					break;
				case GroupHeaderAppearanceResolutionPhase.Selected:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Selected;
					break;
				case GroupHeaderAppearanceResolutionPhase.HotTrack:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.HotTracked;
					break;
				case GroupHeaderAppearanceResolutionPhase.Active:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Active;
					break;
				case GroupHeaderAppearanceResolutionPhase.Edit:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Editing;
					break;
				default:
					groupRoleState = Infragistics.Win.AppStyling.RoleState.Normal;
					break;
			}


			

			// The Expanded-state style merges before the state-specific style, so when the style
			// is ordered first, an expanded group's Expanded values beat its hot-track or selected
			// values.
			if ( roi.UseStyleBefore && this.ExpandedResolved)
				StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, Infragistics.Win.AppStyling.RoleState.Expanded );
			
			if ( roi.UseStyleBefore && specificGroup )
				StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, groupRoleState );
		
			// Each state case repeats its flag check, so calling a state phase directly with the
			// flag false merges nothing for that state.
			switch ( phase )
			{
				case GroupHeaderAppearanceResolutionPhase.Edit:
					if ( roi.UseControlInfo )
						if ( isEditing && appears.HasEditAppearance && AppearancePropFlags.None != requestedProps )
							appears.EditAppearance.MergeData( ref appearance, ref requestedProps );
					break;
                case GroupHeaderAppearanceResolutionPhase.HotTrack:
					if ( roi.UseControlInfo )
						if ( isHotTracking && appears.HasHeaderHotTrackAppearance && AppearancePropFlags.None != requestedProps )
							appears.HeaderHotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case GroupHeaderAppearanceResolutionPhase.Active:
					if ( roi.UseControlInfo )
						if ( isActive && appears.HasActiveHeaderAppearance && AppearancePropFlags.None != requestedProps )
							appears.ActiveHeaderAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case GroupHeaderAppearanceResolutionPhase.Selected:
					if ( roi.UseControlInfo )
						if ( isSelected && appears.HasSelectedHeaderAppearance && AppearancePropFlags.None != requestedProps )
							appears.SelectedHeaderAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case GroupHeaderAppearanceResolutionPhase.Header:
					if ( roi.UseControlInfo )
						if ( AppearancePropFlags.None != requestedProps )
						{
							// The Header phase merges the navigation pane header appearance or the
							// group header appearance, depending on the header kind, with no Has
							// check.
							if (isNavigationPaneHeader)
								appears.NavigationPaneHeaderAppearance.MergeData( ref appearance, ref requestedProps );
							else
								appears.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
						}
					break;
				case GroupHeaderAppearanceResolutionPhase.Control:
					if ( roi.UseControlInfo )
					{
						// For large images the merge happens twice: once with the large image
						// appearances and then once more with the small image appearances of
						// the control's group settings.
						//
						UltraExplorerBarGroupSettings groupSettings = this.ExplorerBar.GroupSettings;

						if ( null != settings )
							appears = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

						if ( isEditing )
						{
							if ( appears.HasEditAppearance && AppearancePropFlags.None != requestedProps )
								appears.EditAppearance.MergeData( ref appearance, ref requestedProps );

							// The recursive call reruns the whole Control case with the
							// small-image set of the explorer bar's GroupSettings, including its
							// base header appearance and the explorer bar appearance.
							if ( largeImages && AppearancePropFlags.None != requestedProps )
								this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
						}

						if ( isHotTracking )
						{
							if ( appears.HasHeaderHotTrackAppearance && AppearancePropFlags.None != requestedProps )
								appears.HeaderHotTrackAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && AppearancePropFlags.None != requestedProps )
								this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
						}

						if ( isActive )
						{
							if ( appears.HasActiveHeaderAppearance && AppearancePropFlags.None != requestedProps )
								appears.ActiveHeaderAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && AppearancePropFlags.None != requestedProps )
								this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
						}

						if ( isSelected )
						{
							if ( appears.HasSelectedHeaderAppearance && AppearancePropFlags.None != requestedProps )
								appears.SelectedHeaderAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && AppearancePropFlags.None != requestedProps )
								this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
						}

						// The base header appearance at control level follows the header kind,
						// just as it does in the Header phase.
						if ( isNavigationPaneHeader )
						{
							if (appears.HasNavigationPaneHeaderAppearance && AppearancePropFlags.None != requestedProps)
								appears.NavigationPaneHeaderAppearance.MergeData(ref appearance, ref requestedProps);
						}
						else
						{
							if (appears.HasHeaderAppearance && AppearancePropFlags.None != requestedProps)
								appears.HeaderAppearance.MergeData(ref appearance, ref requestedProps);
						}

						// For large images, this is the final small-image fallback before the
						// explorer bar's own appearance.
						if ( largeImages && AppearancePropFlags.None != requestedProps )
							this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );



						// get the containing explorer bar appearance
						if ( null != this.ExplorerBar )
							UltraExplorerBarUtility.MergeAppearance(
								this.ExplorerBar.Appearance,
								ref appearance,
								ref requestedProps,
								ExplorerBarInheritedAppearanceProps );
					}
					break;
				case GroupHeaderAppearanceResolutionPhase.Final:
					// As in the item-area Final phase, the style role merges here in its Normal
					// state only when the style is ordered after control info.
					if (roi.UseStyleAfter)
						StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar, ref appearance, ref requestedProps, role, Infragistics.Win.AppStyling.RoleState.Normal);

					if ( AppearancePropFlags.None != requestedProps )
					{
						// Defaults shared by all view styles are applied first. The view-style
						// resolver then fills whatever they left. The last three resolvers also
						// receive the hot-track, selected and navigation-pane flags, which are
						// already false for navigation pane headers.
						this.ResolveRemainingHeaderAppearanceDefaults_All( ref appearance, ref requestedProps );

						if ( this.ExplorerBar == null || this.ExplorerBar.IsViewStyleExplorerBar )
							this.ResolveRemainingHeaderAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps );
						else if ( this.ExplorerBar.IsViewStyleXP )
							this.ResolveRemainingHeaderAppearanceDefaults_XP( ref appearance, ref requestedProps );
						else if ( this.ExplorerBar.IsViewStyleOffice2000 )
							this.ResolveRemainingHeaderAppearanceDefaults_Office2000( ref appearance, ref requestedProps );
						else if ( this.ExplorerBar.IsViewStyleOffice2003 )
							this.ResolveRemainingHeaderAppearanceDefaults_Office2003( ref appearance, ref requestedProps, isHotTracking, isSelected, isNavigationPaneHeader );
						else if ( this.ExplorerBar.IsViewStyleVisualStudio2005 )
							this.ResolveRemainingHeaderAppearanceDefaults_VisualStudio2005( ref appearance, ref requestedProps, isHotTracking, isSelected, isNavigationPaneHeader );
                        else if ( this.ExplorerBar.IsViewStyleOffice2007 )
							this.ResolveRemainingHeaderAppearanceDefaults_Office2007( ref appearance, ref requestedProps, isHotTracking, isSelected, isNavigationPaneHeader );
					}
					break;
			}

			// Phases other than Control and Final rerun with largeImages false and the same
			// settings, so that the small-image appearance fills what the large one left, as in
			// the item-area resolution.
			if (roi.UseControlInfo)
			{

				// We need to go through large images logic after we go through the controls appearances because exlporer bar
				// has setting specific to large images that needs to be resolved. If there is none specified via Excplorer
				// Bar's appearance, we need to go through large images logic in that situation too.
				// 
				if ( phase != GroupHeaderAppearanceResolutionPhase.Control && phase != GroupHeaderAppearanceResolutionPhase.Final )
				{
					if (largeImages && AppearancePropFlags.None != requestedProps)
						this.ResolveHeaderAppearancePhase(phase, ref appearance, ref requestedProps, settings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role);
				}
			}

			// When the style is ordered after control info, the Expanded-state style merges before
			// the state-specific style here too, so for an expanded group Expanded still wins
			// between the two.
			if (roi.UseStyleAfter && this.ExpandedResolved)
				StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar, ref appearance, ref requestedProps, role, Infragistics.Win.AppStyling.RoleState.Expanded);

			if (roi.UseStyleAfter && specificGroup)
				StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar, ref appearance, ref requestedProps, role, groupRoleState);
	
		}

		#endregion ResolveHeaderAppearanceHelper
    
		#region ResolveScrollButtonAppearanceHelper

		/// <summary>
		/// Scroll buttons resolve through HotTrack, ScrollButton, Control, Header and Final phases.
		/// The method returns at once when the group has no explorer bar, or when the current style
		/// supports scrollable groups, leaving appearance and requestedProps untouched.
		/// </summary>
		internal void ResolveScrollButtonAppearanceHelper(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			bool isHotTracking,
			bool largeImages )
		{
			// The group may not belong to an explorer bar yet.
			//
			if ( this.ExplorerBar == null )
				return;

			// Don't bother with this method if the current style supports scrollable groups.
			//
			if (null != this.ExplorerBar && this.ExplorerBar.CurrentStyleSupportsScrollableGroups)
				return;

			// The resolution order is read only after the early returns, which guarantee that
			// ExplorerBar is not null here.
			Infragistics.Win.AppStyling.ResolutionOrderInfo order =  StyleUtils.GetResolutionOrder( this.ExplorerBar );


			// Hot tracking is checked before the plain scroll button phase, so a hot-track
			// appearance on this group takes precedence over its normal scroll button appearance.
			if ( AppearancePropFlags.None != requestedProps && isHotTracking )
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages, order );
			if ( AppearancePropFlags.None != requestedProps )
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.ScrollButton, ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages, order );

			// After the two group-level phases, the excluded properties are removed from the
			// request. They are then filled only from this group's own scroll button appearances,
			// and otherwise stay unset because no later phase sees them.
			requestedProps &= ~ScrollButtonExcludedAppearanceProps;
			if ( AppearancePropFlags.None != requestedProps && null != this.ExplorerBar )
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Control, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, largeImages, order );
			// In toolbox style only, the header phase of this group's Settings is consulted after
			// the control-level settings.
			if ( AppearancePropFlags.None != requestedProps && null != this.ExplorerBar && this.ExplorerBar.IsToolboxStyle )
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Header, ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages, order );

			// The Final phase receives null settings and supplies defaults for anything still
			// requested.
			if ( AppearancePropFlags.None != requestedProps )
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null, isHotTracking, largeImages, order );
		}

		#endregion ResolveScrollButtonAppearanceHelper 	
    
        #endregion Methods Internal And Private
    }
}
