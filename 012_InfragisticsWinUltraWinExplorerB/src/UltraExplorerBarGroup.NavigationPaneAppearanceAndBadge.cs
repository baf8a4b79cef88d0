/*
 * Extends the explorer bar group with four concerns: accessible objects for its overflow button
 * and editor, appearance resolution for the navigation pane expansion button and collapsed group
 * area, a notification badge, and cached UI Automation provider stubs. Each public appearance
 * resolver builds a RoleState, and for the parameterless overloads that state comes from the bar's
 * NavigationPaneExpansionManager. The static helper collects group-level and control-level
 * settings plus the style resolution order, then runs the HotTrack, Normal and Final phases in
 * that order on the same requestedProps flags. The Final phase fills any flag still requested and
 * not yet set with defaults chosen by the resolved view style. The badge text, the bounds computed
 * from the group's header, image or text elements, and the resolved badge settings are exposed
 * through INotificationBadgeProvider.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System.Drawing;
    using System.Drawing.Text;
    using System.Resources;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using Infragistics.Shared;

	using Infragistics.Win.AppStyling;


	using System.Windows.Forms.Automation;


	using Infragistics.Win;
	using Infragistics.Win.Design;
	using Infragistics.Win.Notifications;

	public partial class UltraExplorerBarGroup 
		: KeyedSubObjectBase
		, ISerializable
		, ISelectableItem
		, INotificationBadgeProvider
	{
		/// <summary>
		/// Virtual factory for the overflow button's accessible object; it wraps this group in a
		/// NavigationOverFlowButtonAccessibleObject and hands back that wrapper's AccessibleObject,
		/// so derived groups can substitute their own.
		/// </summary>
		internal protected virtual System.Windows.Forms.AccessibleObject CreateOverflowButtonAccessibilityInstance()
		{
			return new NavigationOverFlowButtonAccessibleObject( this ).AccessibleObject;
		}


		/// <summary>
		/// Lazily built editor accessible object, cached in editorAccessibilityObject; the factory
		/// runs only while the field is null, so repeated reads share one instance.
		/// </summary>
		internal AccessibleObject		EditorAccessibilityObject
		{
			get
			{
				if ( editorAccessibilityObject == null )
					editorAccessibilityObject = this.CreateEditorAccessibilityInstance();			

				return editorAccessibilityObject;
			}
		}

		internal protected virtual AccessibleObject CreateEditorAccessibilityInstance()
		{
			
			// The resolved editor creates the object with this group's AccessibilityObject as
			// parent, the bar's EditorOwner as owner and this group as context; ExplorerBar is
			// dereferenced, so a group with no bar throws here.
			return this.SettingsResolved.Editor.CreateAccessibilityInstance( this.AccessibilityObject, this.ExplorerBar.EditorOwner, this );
		}

		#region NavigationPaneButtonExpansionAppearanceAccessors

		/// <summary>
		/// Resolves the NavigationPaneExpansionButtonAppearance
		/// </summary>
		/// <param name="appearance">An unresolved appearance</param>
		/// <param name="requestedProps">Indicates properties to resolve</param>
		/// <remarks>This will resolve the NavigationPaneExpansionButtonAppearance using the current mouse cursor state to determine whether it should check for HotTrack or Normal appearance elements</remarks>
		public void ResolveNavigationPaneExpansionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The state starts as Normal and the manager's button state is OR-ed in, so the Normal
			// bit is always present; with Normal|HotTracked the helper runs the hot-track phase
			// and then the normal phase for any flags still requested.
			RoleState state = RoleState.Normal;
			UltraExplorerBar bar = this.ExplorerBar;

			// Without an owning bar there is no expansion manager to ask, so the appearance
			// resolves for the plain Normal state.
			if ( null !=  bar)
				state |= bar.NavigationPaneExpansionManager.ExpansionButtonState;

			ResolveNavigationPaneExpansionButtonAppearanceHelper( ref appearance
				, ref requestedProps
				, state
				, this
				, ExplorerBar
				);
		}

		/// <summary>
		/// Resolves the NavigationPaneExpansionButtonAppearance
		/// </summary>
		/// <param name="appearance">An unresolved appearance</param>
		/// <param name="requestedProps">Indicates properties to resolve</param>
		/// <param name="hotTracking">Not used; the appearance is resolved for the normal state.</param>
		/// <remarks>This will resolve the NavigationPaneExpansionButtonAppearance for the normal state.</remarks>
		public void ResolveNavigationPaneExpansionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking )
		{
			// The hotTracking argument is ignored; the state is fixed at Normal, so the hot-track
			// phase never runs through this overload.
			RoleState state = RoleState.Normal;

			ResolveNavigationPaneExpansionButtonAppearanceHelper( ref appearance
				, ref requestedProps
				, state
				, this
				, ExplorerBar
				);
		}

		/// <summary>
		/// Takes the state as given. If the caller leaves out the Normal bit, the helper skips the
		/// normal phase and only the hot-track phase (when HotTracked is set) and the Final
		/// defaults apply.
		/// </summary>
		internal void ResolveNavigationPaneExpansionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			ResolveNavigationPaneExpansionButtonAppearanceHelper( ref appearance
				, ref requestedProps
				, state
				, this
				, ExplorerBar
				);
		}

		/// <summary>
		/// Shared driver for the expansion button; group and explorerBar may each be null, and the
		/// matching settings then become null and are skipped in the per-phase loops.
		/// </summary>
		internal static void ResolveNavigationPaneExpansionButtonAppearanceHelper( 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			RoleState state,
			UltraExplorerBarGroup group,
			UltraExplorerBar explorerBar)
		{
			// roi tells each phase whether the application style is merged before the control's
			// own appearances, after them, or both.
			ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(explorerBar);
			UltraExplorerBarGroupSettings groupLevelGroupSettings = group != null ? group.Settings : null;
			UltraExplorerBarGroupSettings controlLevelGroupSettings = explorerBar != null ? explorerBar.GroupSettings : null;
			StyleUtils.Role role;

			// With a bar, the style role follows the pane's expanded state, so expanded and
			// collapsed buttons can be styled apart; without one, the generic expansion-button
			// role is used.
			if (explorerBar != null)
				role = explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Expanded ? StyleUtils.Role.NavigationPaneExpansionButtonExpanded : StyleUtils.Role.NavigationPaneExpansionButtonCollapsed;
			else
				role = StyleUtils.Role.NavigationPaneExpansionButton;

			//  Reverse resolution order ( Prop, Control, Application )
			//
			if ( requestedProps != 0 && ((RoleState.HotTracked & state) == RoleState.HotTracked) )
			{
				// The hot-track phase is entered only when the state carries HotTracked, and
				// requestedProps is tested before every phase so that once all flags are gone the
				// later phases are skipped.
				ResolveNavigationPaneExpansionButtonAppearancePhase( NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack,
					ref appearance,
					ref requestedProps,
					state,
					groupLevelGroupSettings,
					controlLevelGroupSettings,
					explorerBar,
					roi,
					role );
			}

			// Runs after the hot-track phase, so it can only supply flags that phase left in
			// requestedProps.
			if ( requestedProps != 0 && ((RoleState.Normal & state) == RoleState.Normal) )
			{
				ResolveNavigationPaneExpansionButtonAppearancePhase( NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal,
					ref appearance,
					ref requestedProps,
					state,
					groupLevelGroupSettings,
					controlLevelGroupSettings,
					explorerBar,
					roi, 
					role );
			}

			if ( requestedProps != 0 )
			{
				// The Final phase reads neither settings object, so null is passed for both; it
				// supplies built-in defaults for whatever is still requested.
				ResolveNavigationPaneExpansionButtonAppearancePhase( NavigationPaneExpansionButtonAppearanceResolutionPhase.Final,
					ref appearance,
					ref requestedProps,
					state,
					null,
					null,
					explorerBar,
					roi, 
					role );
			}
		}

		/// <summary>
		/// Overload without a role argument; it resolves with the generic
		/// NavigationPaneExpansionButton role instead of the expanded or collapsed variant.
		/// </summary>
		internal static void ResolveNavigationPaneExpansionButtonAppearancePhase( 
			NavigationPaneExpansionButtonAppearanceResolutionPhase phase,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			RoleState state,
			UltraExplorerBarGroupSettings groupLevelGroupSettings,
			UltraExplorerBarGroupSettings controlLevelGroupSettings,
			UltraExplorerBar explorerBar,
			ResolutionOrderInfo roi )
		{
			ResolveNavigationPaneExpansionButtonAppearancePhase(phase, ref appearance, ref requestedProps, state, groupLevelGroupSettings, controlLevelGroupSettings, explorerBar, roi, StyleUtils.Role.NavigationPaneExpansionButton);
		}

		internal static void ResolveNavigationPaneExpansionButtonAppearancePhase( 
			NavigationPaneExpansionButtonAppearanceResolutionPhase phase,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			RoleState state,
			UltraExplorerBarGroupSettings groupLevelGroupSettings,
			UltraExplorerBarGroupSettings controlLevelGroupSettings,
			UltraExplorerBar explorerBar,
			ResolutionOrderInfo roi, 
			StyleUtils.Role role)
		{
			int index;
			UltraExplorerBarGroupAppearances appearances = null;
			RoleState localRoleState = RoleState.Normal;
			// hot and pressed are read from the full incoming state, not from the phase, so the
			// Final defaults still reflect hot or pressed even after earlier phases ran.
			bool hot = (RoleState.HotTracked & state) == RoleState.HotTracked;
			bool pressed = (RoleState.Pressed & state) == RoleState.Pressed;

			switch ( phase )
			{
				// If the state is not hot, this case breaks without touching appearance or
				// requestedProps, so a hot-track call on a non-hot state does nothing.
				case NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack:
				{
					// Hottrack Phase
					//
					// According to specifications, the hot track color schemes are not supposed
					// to inherit from their non-hot track color scheme. If the hot track color scheme 
					// has not been set fall through down to the regular.
					if ( hot )
					{
						localRoleState = RoleState.HotTracked;

						// Merging uses the HotTracked role state here, so only the application
						// style's hot-track settings are consulted in this phase.
						if (roi.UseStyleBefore)
							StyleUtils.MergeAppearanceFromApplication( explorerBar, ref appearance, ref requestedProps, role, localRoleState );

						if ( roi.UseControlInfo )
						{
							// Sources are visited in a fixed order: group large, group small,
							// control large, control small. Group-level settings are therefore
							// consulted before control-level ones, and Large before Small at each
							// level.
							for ( index = 1; index <= 4; index++ )
							{
								if ( index ==  1 )
									appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
								else if ( index == 2 )
									appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
								else if ( index == 3 )
									appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
								else if ( index == 4 )
									appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;

								// Only appearances that report a hot-track appearance as set are
								// merged; collections with none set are passed over.
								if ( appearances != null && appearances.HasNavigationPaneExpansionButtonHotTrackAppearance )
									appearances.NavigationPaneExpansionButtonHotTrackAppearance.MergeData( ref appearance, ref requestedProps );
							}
						}

						if (roi.UseStyleAfter)
							StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, localRoleState);

						return;
					}
					break;
				}

				// This case does not test the state itself; the helper only calls it when the
				// Normal bit is present.
				case NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal:
				{
					// Normal Phase
					// 
					localRoleState = RoleState.Normal;

					if (roi.UseStyleBefore)
						StyleUtils.MergeAppearanceFromApplication( explorerBar, ref appearance, ref requestedProps, role, localRoleState );

					if ( roi.UseControlInfo )
					{
						for ( index = 1; index <= 4; index++ )
						{
							if ( index ==  1 )
								appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
							else if ( index == 2 )
								appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
							else if ( index == 3 )
								appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
							else if ( index == 4 )
								appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;
							
							// Uses the non-hot appearance for every source, in the same
							// group-then-control, large-then-small order as the hot-track loop.
							if (appearances != null && appearances.HasNavigationPaneExpansionButtonAppearance)
								appearances.NavigationPaneExpansionButtonAppearance.MergeData( ref appearance, ref requestedProps );
						}
					}

					if (roi.UseStyleAfter)
						StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, localRoleState);

					break;
				}

				// Final defaults: each block acts only if its flag is still requested and the
				// appearance has not already set it, then clears that flag from requestedProps.
				case NavigationPaneExpansionButtonAppearanceResolutionPhase.Final:
				{
					// Final resolution phase
					//
					AppearancePropFlags flag = 0;
					// A null bar yields the enum value 0 instead of dereferencing the bar.
					UltraExplorerBarViewStyle viewStyle = (UltraExplorerBarViewStyle)(explorerBar == null ? 0 : (int)(explorerBar.ViewStyleResolved));
					MicrosoftColorTable colorTable = null;

					// Only Office2007, VisualStudio2005 and Office2003 get a color table; every
					// other view style leaves colorTable null and falls to the branches below.
					switch( viewStyle )
					{
						case UltraExplorerBarViewStyle.Office2007:
							colorTable = Office2007ColorTable.Colors;
							break;

						case UltraExplorerBarViewStyle.VisualStudio2005:
							colorTable = VisualStudio2005ColorTable.Colors;
							break;
						
						case UltraExplorerBarViewStyle.Office2003:
							colorTable = Office2003ColorTable.Colors;
							break;
					}

					//  BackColor
					//
					flag = AppearancePropFlags.BackColor;

					// With a color table, pressed outranks hot: for Office2007 and state
					// Normal|HotTracked|Pressed, BackColor becomes the pressed gradient dark
					// color. An idle button is Transparent. Office2000 uses SystemColors.Control,
					// and the remaining styles use XPItemColor by the same pressed-over-hot order.
					if ( ( requestedProps & flag ) == flag && ! (appearance.HasPropertyBeenSet( flag ) ) )
					{
						Color color = Color.Empty;

						if ( null != colorTable )
						{
							if ( pressed )
							{
								color = colorTable.OutlookNavPaneExpansionButtonPressedGradientDark;
							}
							else if ( hot )
							{
								color = colorTable.OutlookNavPaneExpansionButtonHotGradientLight;
							}
							else
							{
								color = Color.Transparent;
							}
						}
						else if ( viewStyle == UltraExplorerBarViewStyle.Office2000 )
						{
							color = SystemColors.Control;
						}
						else
						{
							color = pressed ? XPItemColor.HighlightMouseDown :
								hot  ? XPItemColor.HighlightMouseOver :
								XPItemColor.ToolBar;
						}

						appearance.BackColor = color;
						requestedProps &= ~flag;
					}

					//  BackColor2
					//
					flag = AppearancePropFlags.BackColor2;

					// BackColor2 uses the opposite gradient end from BackColor: pressed takes the
					// light color here where BackColor took the dark one, and hot the reverse.
					// Without a color table it is Color.Empty.
					if ( ( requestedProps & flag ) == flag && ! (appearance.HasPropertyBeenSet( flag ) ) )
					{
						Color color = Color.Empty;

						if ( null != colorTable )
						{
							if ( pressed )
							{
								color = colorTable.OutlookNavPaneExpansionButtonPressedGradientLight;
							}
							else if ( hot )
							{
								color = colorTable.OutlookNavPaneExpansionButtonHotGradientDark;
							}
							else
							{
								color = Color.Transparent;
							}
						}
						else
						{
							color = Color.Empty;
						}

						appearance.BackColor2 = color;
						requestedProps &= ~flag;
					}

					//  BackGradientStyle
					//
					flag = AppearancePropFlags.BackGradientStyle;

					// A vertical gradient is used only with a color table and a hot or pressed
					// state; otherwise there is no gradient, so BackColor2 has no visible effect.
					if ( ( requestedProps & flag ) == flag && ! (appearance.HasPropertyBeenSet( flag ) ) )
					{
						if ( null != colorTable )
						{
							appearance.BackGradientStyle = ( hot || pressed ) ? 
								GradientStyle.Vertical : GradientStyle.None;
						}
						else
						{
							appearance.BackGradientStyle = GradientStyle.None; 
						}

						requestedProps &= ~flag;
					}

					//  Forecolor
					//
					flag = AppearancePropFlags.ForeColor;

					// ForeColor comes from the color table when there is one and is
					// SystemColors.WindowText otherwise.
					if ( ( requestedProps & flag ) == flag && ! (appearance.HasPropertyBeenSet( flag ) ) )
					{
						if ( null != colorTable )
						{
							appearance.ForeColor = colorTable.OutlookNavPaneExpansionButtonForeColor;
						}
						else
						{
							appearance.ForeColor = SystemColors.WindowText;
						}

						requestedProps &= ~flag;
					}

					//  ForeColorDisabled
					//
					flag = AppearancePropFlags.ForeColorDisabled;

					// The disabled and cursor defaults below do not depend on view style or state.
					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
						requestedProps &= ~flag;
					}

					//  BackColorDisabled
					//
					flag = AppearancePropFlags.BackColorDisabled;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.BackColorDisabled = Color.Transparent;
						requestedProps &= ~flag;
					}

					//  BackColorDisabled2
					//
					flag = AppearancePropFlags.BackColorDisabled2;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.BackColorDisabled2 = Color.Transparent;
						requestedProps &= ~flag;
					}

					//  Cursor
					//
					flag = AppearancePropFlags.Cursor;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.Cursor = System.Windows.Forms.Cursors.Hand; 
						requestedProps &= ~flag;
					}
					
					//  ThemedElementAlpha
					//
					flag = AppearancePropFlags.ThemedElementAlpha;

					// Requested but unset ThemedElementAlpha becomes Alpha.Transparent.
					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~flag;
					}
					
					break;
				}

				default:
					// An unknown phase asserts in debug builds and returns without changing
					// appearance or requestedProps.
					Debug.Assert( false, "Unrecognized Navigation Button Expansion Appearance Resolution Phase" );
					return;
			}
		}

		/// <summary>
		/// Resolves the NavigationPaneCollapsedGroupAreaAppearance
		/// </summary>
		/// <param name="appearance">An unresolved appearance</param>
		/// <param name="requestedProps">Indicates properties to resolve</param>
		/// <remarks>This will resolve the NavigationPaneCollapsedGroupAreaAppearance using the current mouse cursor state to determine whether it should check for HotTrack or Normal appearance elements</remarks>
		public void ResolveNavigationPaneCollapsedGroupAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Same pattern as the expansion button, but the hot, pressed or selected bits come
			// from the manager's CollapsedGroupAreaState.
			RoleState state = RoleState.Normal;
			UltraExplorerBar bar = this.ExplorerBar;

			if ( null !=  bar)
				state |= bar.NavigationPaneExpansionManager.CollapsedGroupAreaState;

			ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper( ref appearance
				, ref requestedProps
				, state
				, this
				, ExplorerBar
				);
		}

		/// <summary>
		/// Resolves the NavigationPaneCollapsedGroupAreaAppearance
		/// </summary>
		/// <param name="appearance">An unresolved appearance</param>
		/// <param name="requestedProps">Indicates properties to resolve</param>
		/// <param name="hotTracking">Not used; the appearance is resolved for the hot tracked state.</param>
		/// <remarks>This will resolve the NavigationPaneCollapsedGroupAreaAppearance for the hot tracked state.</remarks>
		public void ResolveNavigationPaneCollapsedGroupAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking )
		{
			// The hotTracking argument is ignored and the state is HotTracked alone; with no
			// Normal bit, the helper skips the normal phase and goes from hot-track straight to
			// the Final defaults.
			RoleState state = RoleState.HotTracked;

			ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper( ref appearance
				, ref requestedProps
				, state
				, this
				, ExplorerBar
				);
		}

		/// <summary>
		/// Explicit state overload; the Normal bit must be included for the non-hot appearances to
		/// be consulted.
		/// </summary>
		internal void ResolveNavigationPaneCollapsedGroupAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper( ref appearance
				, ref requestedProps
				, state
				, this
				, ExplorerBar
				);
		}

		/// <summary>
		/// Unlike the expansion-button helper, this one chooses no role; the phase method always
		/// uses the collapsed group area role.
		/// </summary>
		internal static void ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper( 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			RoleState state,
			UltraExplorerBarGroup group,
			UltraExplorerBar explorerBar)
		{
			ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(explorerBar);
			UltraExplorerBarGroupSettings groupLevelGroupSettings = group != null ? group.Settings : null;
			UltraExplorerBarGroupSettings controlLevelGroupSettings = explorerBar != null ? explorerBar.GroupSettings : null;

			//  Reverse resolution order ( Prop, Control, Application )
			//
			if ( requestedProps != 0 && ((RoleState.HotTracked & state) == RoleState.HotTracked) )
			{
				ResolveNavigationPaneCollapsedGroupAreaAppearancePhase( NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack,
					ref appearance,
					ref requestedProps,
					state,
					groupLevelGroupSettings,
					controlLevelGroupSettings,
					explorerBar,
					roi);
			}

			if ( requestedProps != 0 && ((RoleState.Normal & state) == RoleState.Normal) )
			{
				ResolveNavigationPaneCollapsedGroupAreaAppearancePhase( NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal,
					ref appearance,
					ref requestedProps,
					state,
					groupLevelGroupSettings,
					controlLevelGroupSettings,
					explorerBar,
					roi);
			}

			if ( requestedProps != 0 )
			{
				ResolveNavigationPaneCollapsedGroupAreaAppearancePhase( NavigationPaneExpansionButtonAppearanceResolutionPhase.Final,
					ref appearance,
					ref requestedProps,
					state,
					null,
					null,
					explorerBar,
					roi);
			}
		}

		internal static void ResolveNavigationPaneCollapsedGroupAreaAppearancePhase( 
			NavigationPaneExpansionButtonAppearanceResolutionPhase phase,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			RoleState state,
			UltraExplorerBarGroupSettings groupLevelGroupSettings,
			UltraExplorerBarGroupSettings controlLevelGroupSettings,
			UltraExplorerBar explorerBar,
			ResolutionOrderInfo roi )
		{
			int index;
			UltraExplorerBarGroupAppearances appearances = null;
			StyleUtils.Role role = StyleUtils.Role.NavigationPaneCollapsedGroupArea;
			RoleState localRoleState = RoleState.Normal;
			bool pressed = (RoleState.Pressed & state) == RoleState.Pressed;
			// Selected is read here and used only in the Final phase's BackColor choice when a
			// color table exists.
			bool selected = (RoleState.Selected & state) == RoleState.Selected;
			bool hot = (RoleState.HotTracked & state) == RoleState.HotTracked;

			switch ( phase )
			{
				case NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack:
				{
					// Hottrack Phase
					//
					// According to specifications, the hot track color schemes are not supposed
					// to inherit from their non-hot track color scheme. If the hot track color scheme 
					// has not been set fall through down to the regular.
					if ( hot )
					{
						localRoleState = RoleState.HotTracked;

						if (roi.UseStyleBefore)
							StyleUtils.MergeAppearanceFromApplication( explorerBar, ref appearance, ref requestedProps, role, localRoleState );
						
						if ( roi.UseControlInfo )
						{
							for ( index = 1; index <= 4; index++ )
							{
								if ( index ==  1 )
									appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
								else if ( index == 2 )
									appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
								else if ( index == 3 )
									appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
								else if ( index == 4 )
									appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;

								// Merges the collapsed-area hot-track appearance from group-level
								// and then control-level sources, large before small.
								if ( appearances != null && appearances.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance )
									appearances.NavigationPaneCollapsedGroupAreaHotTrackAppearance.MergeData( ref appearance, ref requestedProps );
							}
						}

						if (roi.UseStyleAfter)
							StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, localRoleState);

						return;
					}
					break;
				}

				case NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal:
				{
					// Normal Phase
					// 
					localRoleState = RoleState.Normal;

					if (roi.UseStyleBefore)
						StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, localRoleState);

					if ( roi.UseControlInfo )
					{
						for ( index = 1; index <= 4; index++ )
						{
							if ( index ==  1 )
								appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
							else if ( index == 2 )
								appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
							else if ( index == 3 )
								appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
							else if ( index == 4 )
								appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;
							
							// Non-hot collapsed-area appearance, merged in the same source order
							// as the hot-track loop.
							if (appearances != null && appearances.HasNavigationPaneCollapsedGroupAreaAppearance)
								appearances.NavigationPaneCollapsedGroupAreaAppearance.MergeData( ref appearance, ref requestedProps );
						}
					}

					if (roi.UseStyleAfter)
						StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, localRoleState);

					break;
				}

				case NavigationPaneExpansionButtonAppearanceResolutionPhase.Final:
				{
					// Final resolution phase
					//
					AppearancePropFlags flag = 0;
					UltraExplorerBarViewStyle viewStyle = (UltraExplorerBarViewStyle)(explorerBar == null ? 0 : (int)(explorerBar.ViewStyleResolved));
					MicrosoftColorTable colorTable = null;

					switch( viewStyle )
					{
						case UltraExplorerBarViewStyle.Office2007:
							colorTable = Office2007ColorTable.Colors;
							break;

						case UltraExplorerBarViewStyle.VisualStudio2005:
							colorTable = VisualStudio2005ColorTable.Colors;
							break;
						
						case UltraExplorerBarViewStyle.Office2003:
							colorTable = Office2003ColorTable.Colors;
							break;
					}

					//  BackColor
					//
					flag = AppearancePropFlags.BackColor;

					// With a color table the order is selected, pressed, hot, idle; a selected and
					// hot area gets the selected color. Without a table the selected bit is
					// ignored, and Office2000 uses SystemColors.Control while other styles pick
					// XPItemColor by pressed, then hot.
					if ( ( requestedProps & flag ) == flag && ! (appearance.HasPropertyBeenSet( flag ) ) )
					{
						Color color = Color.Empty;
						if ( null != colorTable )
						{
							if ( selected )
							{
								color = colorTable.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
							}
							else if ( pressed )
							{
								color = colorTable.OutlookNavPaneCollapsedGroupAreaPressedBackColor;
							}
							else if ( hot )
							{
								color = colorTable.OutlookNavPaneHotGroupHeaderGradientLight;
							}
							else
							{
								color = colorTable.OutlookNavPaneCollapsedGroupAreaBackColor;
							}
						}
						else if ( viewStyle == UltraExplorerBarViewStyle.Office2000 )
						{
							color = SystemColors.Control;
						}
						else
						{
							color = pressed ? XPItemColor.HighlightMouseDown :
								hot  ? XPItemColor.HighlightMouseOver :
								XPItemColor.ToolBar;
						}

						appearance.BackColor = color;
						requestedProps &= ~flag;
					}

					//  BackGradientStyle
					//
					flag = AppearancePropFlags.BackGradientStyle;

					// The collapsed area never gets a default gradient and has no BackColor2
					// default, so any gradient must come from earlier phases.
					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~flag;
					}

					//  Forecolor
					//
					flag = AppearancePropFlags.ForeColor;

					if ( ( requestedProps & flag ) == flag && ! (appearance.HasPropertyBeenSet( flag ) ) )
					{
						if ( null != colorTable )
						{
							// Office2003 uses a header gradient color as ForeColor only when hot,
							// and VisualStudio2005 always uses SystemColors.ControlText. Every
							// other style with a table, including hot Office2007, uses the current
							// group header fore color.
							if ( viewStyle == UltraExplorerBarViewStyle.Office2003 && hot )
								appearance.ForeColor = colorTable.OutlookNavPaneCurrentGroupHeaderGradientDark;
							else if (viewStyle == UltraExplorerBarViewStyle.VisualStudio2005)
								appearance.ForeColor = SystemColors.ControlText;
							else
								appearance.ForeColor = colorTable.OutlookNavPaneCurrentGroupHeaderForecolor;
						}
						else
						{
							appearance.ForeColor = SystemColors.WindowText;
						}

						requestedProps &= ~flag;
					}

					//  ForeColorDisabled
					//
					flag = AppearancePropFlags.ForeColorDisabled;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
						requestedProps &= ~flag;
					}

					//  BackColorDisabled
					//
					flag = AppearancePropFlags.BackColorDisabled;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.BackColorDisabled = Color.Transparent;
						requestedProps &= ~flag;
					}

					//  BackColorDisabled2
					//
					flag = AppearancePropFlags.BackColorDisabled2;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.BackColorDisabled2 = Color.Transparent;
						requestedProps &= ~flag;
					}

					//  Cursor
					//
					flag = AppearancePropFlags.Cursor;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.Cursor = System.Windows.Forms.Cursors.Hand; 
						requestedProps &= ~flag;
					}
					
					//  ThemedElementAlpha
					//
					flag = AppearancePropFlags.ThemedElementAlpha;

					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~flag;
					}
					
					//  FontSize
					//
					flag = AppearancePropFlags.FontData;

					// When FontData is requested and unset, only the point size is set (12); the
					// other font parts are left to FontBold or earlier phases.
					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.FontData.SizeInPoints = 12;
						requestedProps &= ~flag;
					}

					//  Bold
					//
					flag = AppearancePropFlags.FontBold;

					// Bold defaults to True, so collapsed group area text is bold unless a setting
					// or style has already set FontBold.
					if ( ( requestedProps & flag ) == flag && ! ( appearance.HasPropertyBeenSet( flag ) ) )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~flag;
					}
					
					break;
				}

				default:
					Debug.Assert( false, "Unrecognized Navigation Button Expansion Appearance Resolution Phase" );
					return;
			}
		}
		#endregion //NavigationPaneButtonExpansionAppearanceAccessors

		#region NotifcationBadge

		#region NotificationBadgeText
		//
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarGroup_P_NotificationBadgeText")] 
		[Localizable(true)] 
		public string NotificationBadgeText
		{
			// Returns the stored text as is, which may be null.
			get { return this.notificationBadgeText; }
			set
			{
				// Assigning the current value is a no-op with no notification. On a real change,
				// VerifyCanBeModified runs before the field is written, and listeners are notified
				// only after the new value is stored.
				if (this.NotificationBadgeText != value)
				{
					this.VerifyCanBeModified();
					this.notificationBadgeText = value;
					this.NotifyPropChange(PropertyIds.NotificationBadgeText);
				}
			}
		}

		/// <summary>
		/// The text is serialized only when it is neither null nor empty, so an empty string is
		/// treated the same as no text.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeNotificationBadgeText()
		{
			return !string.IsNullOrEmpty(this.notificationBadgeText);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNotificationBadgeText()
		{
			// Goes through the property setter, so resetting a non-null value still runs the
			// modification check and raises the change notification.
			this.NotificationBadgeText = null;
		}

		/// <summary>
		/// Returns the preferred area within the element where the NotificationBadge should be positioned. Derived classes may override
		/// to provide a different area. If the element doesn't have any particular areas, this method should return an empty rectangle.
		/// </summary>
		/// <returns>Rectangle describing the area of the element.</returns>
		protected virtual Rectangle GetNotificationBadgeBounds()
		{
			// Starts from the group's main UI element; with none yet created there is nothing to
			// anchor the badge, and an empty rectangle is returned.
			UIElement mainElement = this.UIElement;

			if (mainElement == null)
				return Rectangle.Empty;

			// try to get the header element
			UIElement groupElement = mainElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement));
			
			if (null == groupElement)
				return Rectangle.Empty;

			// The header rectangle is the fallback result whenever the preferred area cannot be
			// found.
			Rectangle area = groupElement.Rect;

			// Verifies the header's child elements before the image and text lookups below, so
			// those searches run against current children rather than a stale layout.
			groupElement.VerifyChildElements();

			DisplayArea showOnThisArea = this.SettingsResolved.NotificationBadgeSettingsResolved.PreferredDisplayArea;

			// Image areas try the image element, then the text element, then the header rectangle.
			// TextArea tries only the text element before falling back. Any other DisplayArea
			// keeps the whole header rectangle.
			switch (showOnThisArea)
			{
				case DisplayArea.ImageArea:
				case DisplayArea.ImageAreaAndCloseToContent:
					Rectangle imageArea = this.GetImageArea();
					if (imageArea != Rectangle.Empty)
						area = imageArea;
					else
					{
						Rectangle textArea = this.GetTextArea();
						if (textArea != Rectangle.Empty)
							area = textArea;
					}
					break;
				case DisplayArea.TextArea:
					Rectangle textArea1 = this.GetTextArea();
					if (textArea1 != Rectangle.Empty)
						area = textArea1;
					break;
			}

			return area;
		}

		/// <summary>
		/// Returns the first ImageUIElement found among the group element's descendants, or an
		/// empty rectangle when there is no group element or no image.
		/// </summary>
		private Rectangle GetImageArea()
		{
			GroupUIElement mainElement = this.UIElement;

			if (mainElement == null)
				return Rectangle.Empty;
			
			UIElement image = mainElement.GetDescendant(typeof(ImageUIElement));

			if (null != image)
				return image.Rect;

			return Rectangle.Empty;
		}

		/// <summary>
		/// Same search as GetImageArea but for the first TextUIElement descendant.
		/// </summary>
		private Rectangle GetTextArea()
		{
			GroupUIElement mainElement = this.UIElement;

			if (mainElement == null)
				return Rectangle.Empty;
			
			UIElement text = mainElement.GetDescendant(typeof(TextUIElement));

			if (null != text)
				return text.Rect;

			return Rectangle.Empty;
		}
		#endregion //NotificationBadgeText
		#endregion // NotifcationBadge

		#region INotificationBadgeProvider Members

		/// <summary>
		/// A group with no owning bar reports a null ComponentRole.
		/// </summary>
		ComponentRole INotificationBadgeProvider.ComponentRole
		{
			get
			{
				UltraExplorerBar bar = this.ExplorerBar;
				return bar != null ? bar.ComponentRole : null;
			}
		}

		/// <summary>
		/// Forwards to the protected virtual method so that derived groups' overrides also decide
		/// where the badge is placed.
		/// </summary>
		Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
		{
			return this.GetNotificationBadgeBounds();
		}

		/// <summary>
		/// The owner is the group's own Settings object, while the resolved settings come from
		/// SettingsResolved, which includes inherited values.
		/// </summary>
		INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner
		{
			get { return this.Settings; }
		}

		string INotificationBadgeProvider.NotificationBadgeText
		{
			get { return this.NotificationBadgeText; }
		}

		NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
		{
			get { return this.SettingsResolved.NotificationBadgeSettingsResolved; }
		}

		#endregion

		#region IUiaProvider methods

		/// <summary>
		/// Convenience overload that always creates the stub when it is missing.
		/// </summary>
		internal GroupUiaProviderStub GetUiaProviderStub()
		{
			return this.GetUiaProviderStub(true);
		}

		internal GroupUiaProviderStub GetUiaProviderStub(bool createIfNeeded)
		{
			// VerifyGroupUiaProviderStub is called before the cached field is read, so the null
			// check below sees the field after that call.
			this.VerifyGroupUiaProviderStub();

			// Created at most once per cached instance; with createIfNeeded false and no stub yet,
			// null is returned.
			if (this.groupUiaProviderStub == null && createIfNeeded)
				this.groupUiaProviderStub = new GroupUiaProviderStub(this);

			return this.groupUiaProviderStub;
		}

		internal SelectedGroupHeaderUiaProviderStub GetSelectedGroupHeaderUiaProviderStub()
		{
			return this.GetSelectedGroupHeaderUiaProviderStub(true);
		}

		internal SelectedGroupHeaderUiaProviderStub GetSelectedGroupHeaderUiaProviderStub(bool createIfNeeded)
		{
			// Lazily created and cached like the group stub, but without a verify step; passing
			// false never creates it and can return null.
			if (this.selectedGroupHeaderUiaProviderStub == null && createIfNeeded)
				this.selectedGroupHeaderUiaProviderStub = new SelectedGroupHeaderUiaProviderStub(this);

			return this.selectedGroupHeaderUiaProviderStub;
		}

		internal GroupExpansionIndicatorUiaProviderStub GetGroupExpansionIndicatorUiaProviderStub()
		{
			// Forwards with createIfNeeded set to true, matching the other parameterless stub
			// accessors.
			return this.GetGroupExpansionIndicatorUiaProviderStub(true);
		}

		#endregion //IUiaProvider methods
	}
}
