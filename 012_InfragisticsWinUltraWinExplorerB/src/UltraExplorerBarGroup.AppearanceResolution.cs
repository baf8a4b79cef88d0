/*
 * Resolves the appearance of a group's scroll buttons and navigation overflow buttons, and
 * supplies the per-view-style defaults used in the last phase. It runs a fixed series of phases,
 * and each phase merges one source into a shared AppearanceData. The AppearancePropFlags mask,
 * passed by reference, lists the properties still unresolved. Steps are skipped once it reaches
 * zero, and the explicit default blocks clear each flag they fill, so a source applied earlier
 * outranks one applied later. The ResolutionOrderInfo decides whether application style is merged
 * before or after the control's own appearances. Large-image appearances fall back to the
 * small-image set through a recursive call with largeImages false.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Represents a group in an UltraExplorerBar control.
	/// </summary>
	public partial class UltraExplorerBarGroup
		: KeyedSubObjectBase
		, ISerializable
		, ISelectableItem
		, INotificationBadgeProvider
	{
		#region public ResolveXXXXAppearance

		/// <summary>
		/// Runs one phase of scroll button resolution for this group. Example: for phase
		/// ScrollButton with largeImages true, it first merges
		/// AppearancesLarge.ScrollButtonAppearance. The tail of the method then calls itself with
		/// largeImages false, so AppearancesSmall.ScrollButtonAppearance of the same settings fills
		/// what is left. In that inner call largeImages is false, so the recursion goes only one
		/// level deep.
		/// </summary>
		internal void ResolveScrollButtonAppearancePhase(ScrollButtonAppearanceResolutionPhase phase,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			UltraExplorerBarGroupSettings settings, bool isHotTracking,
			bool largeImages, ResolutionOrderInfo roi)
		{
			// Picked once from settings; later branches switch between the large and small sets
			// only by recursing with different settings or largeImages.
			UltraExplorerBarGroupAppearances groupAppearance = null;
			if (null != settings)
				groupAppearance = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

			#region Compute pertinent variables

			// Only the ScrollButton and HotTrack phases merge the ItemScrollButton application
			// style around their own work; Header, Control and Final skip both of those merges.
			bool useStyle =
				phase == ScrollButtonAppearanceResolutionPhase.ScrollButton ||
				phase == ScrollButtonAppearanceResolutionPhase.HotTrack;

			// HotTrack maps to RoleState.HotTrack and ScrollButton to Normal; the Normal fallback
			// for other phases is never used because useStyle is false for them.
			RoleState role =
				phase == ScrollButtonAppearanceResolutionPhase.ScrollButton ?
				RoleState.Normal :
				phase == ScrollButtonAppearanceResolutionPhase.HotTrack ?
				RoleState.HotTrack : RoleState.Normal;

			#endregion //Compute pertinent variables

			// Apply Style
			if (roi.UseStyleBefore && useStyle)
				StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar,
					ref appearance, ref requestedProps, StyleUtils.Role.ItemScrollButton, role);

			#region SwitchOnPhase

			switch (phase)
			{
				#region HotTrack

				// If in this phase, we know that this button is hot tracking
				case ScrollButtonAppearanceResolutionPhase.HotTrack:
					{
						// Only the group hot-track merge depends on roi.UseControlInfo; the
						// Office2003 colors below are applied whatever that flag says.
						if (roi.UseControlInfo)
						{
							// apply the group scroll button hot track appearance
							if (isHotTracking &&
								groupAppearance.HasScrollButtonHotTrackAppearance && requestedProps != 0)
							{
								groupAppearance.ScrollButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
							}
						}

						//Apply the OLOXP properties here if this is the appropriate phase.
						if (ExplorerBar.IsViewStyleOffice2003)
						{
							// apply applicaton style here only in this phase that way
							// it stays in the proper order.
							//
							if (roi.UseStyleAfter)
								StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar,
									ref appearance, ref requestedProps, StyleUtils.Role.ItemScrollButton, RoleState.HotTrack);

							// When IsLeftMouseButtonDown is true the gradient is flipped, with the
							// dark mouse-down shade on top and the light one at the bottom; the
							// not-pressed look runs light on top to dark at the bottom.
							bool isLifted = ExplorerBar.IsLeftMouseButtonDown;

							//Get the proper colors
							Color colorTop = isLifted ? Office2003Colors.HighlightMouseDownGradientDark : Office2003Colors.HighlightNotPressedGradientLight;
							Color colorBottom = isLifted ? Office2003Colors.HighlightMouseDownGradientLight : Office2003Colors.HighlightNotPressedGradientDark;

							//Apply them as the HotTrack colors
							UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, colorTop);
							UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, colorBottom);
							// Border color is set with the gradient, so a hot-tracked Office2003
							// scroll button takes the popup menu border color unless an earlier
							// source already supplied one.
							UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder);
						}
					}
					break;
				#endregion //HotTrack

				#region ScrollButton

				// Merges the plain scroll button appearance from the chosen large or small set;
				// the small-set fallback for large images comes from the recursive call after the
				// switch.
				case ScrollButtonAppearanceResolutionPhase.ScrollButton:
					if (roi.UseControlInfo)
					{
						// apply the group scroll button appearance
						if (requestedProps != 0)
						{
							if (groupAppearance.HasScrollButtonAppearance && requestedProps != 0)
							{
								groupAppearance.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
							}
						}
					}
					break;
				#endregion //ScrollButton

				#region Header

				case ScrollButtonAppearanceResolutionPhase.Header:
					if (roi.UseControlInfo)
					{
						// With no owning ExplorerBar the method returns here and also skips the
						// style merge at its end.
						if (this.ExplorerBar == null)
							return;

						#region Apply the header appearance resolution

						// The header appearance is folded into scroll button resolution only in
						// toolbox style. It uses the group's own edit, hot-track, active, selected
						// and large-header-image state, not this method's isHotTracking or
						// largeImages.
						if (requestedProps != 0 &&
							ExplorerBar.IsToolboxStyle)
						{
							ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, this.IsInEditMode, this.IsHeaderHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages);
						}

						#endregion //Apply the header appearance resolution	
					}
					break;
				#endregion //Header

				#region Control

				// Works through the hot-track, plain and header appearances of settings. After
				// each one, when largeImages is true, it recurses with largeImages false over
				// ExplorerBar.GroupSettings to run the whole small chain. Example, hot-tracking
				// with large images: large hot-track, then small hot-track, small scroll button
				// and small header, then large scroll button. A small hot-track value therefore
				// outranks a large plain one.
				case ScrollButtonAppearanceResolutionPhase.Control:

					if (roi.UseControlInfo)
					{
						if (this.ExplorerBar == null)
							return;

						// apply the group scroll button hot track appearance
						if (isHotTracking)
						{
							if (groupAppearance.HasScrollButtonHotTrackAppearance && requestedProps != 0)
							{
								groupAppearance.ScrollButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
							}

							// The inner call passes largeImages false, so it runs the small chain
							// once and does not recurse again; phase Control is also excluded from
							// the tail recursion below.
							if (largeImages && requestedProps != 0)
								this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, ExplorerBar.GroupSettings, isHotTracking, false, roi);
						}

						if (groupAppearance.HasScrollButtonAppearance && requestedProps != 0)
							groupAppearance.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);

						if (largeImages && requestedProps != 0)
							this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, ExplorerBar.GroupSettings, isHotTracking, false, roi);

						// The header appearance is the last group-level source here, so it only
						// fills what neither scroll button appearance supplied.
						if (groupAppearance.HasHeaderAppearance && requestedProps != 0)
							groupAppearance.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

						if (largeImages && requestedProps != 0)
							this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, ExplorerBar.GroupSettings, isHotTracking, false, roi);
					}
					break;
				#endregion // Control

				#region Final

				// Application style in Normal state is merged before the view-style defaults, so
				// the defaults only fill what no style or appearance supplied.
				case ScrollButtonAppearanceResolutionPhase.Final:

					if (roi.UseStyleAfter)
						StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar,
							ref appearance, ref requestedProps,
							StyleUtils.Role.ItemScrollButton, RoleState.Normal);

					if (requestedProps != 0)
					{

						// A null ExplorerBar is treated like the ExplorerBar view style, whose
						// scroll button defaults are empty; a view style not matched by this chain
						// gets no defaults at all.
						if (this.ExplorerBar == null || this.ExplorerBar.IsViewStyleExplorerBar)
							this.ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar(ref appearance, ref requestedProps);

						else if (this.ExplorerBar.IsViewStyleXP)
							this.ResolveRemainingScrollButtonAppearanceDefaults_XP(ref appearance, ref requestedProps);

						else if (this.ExplorerBar.IsViewStyleOffice2000)
							this.ResolveRemainingScrollButtonAppearanceDefaults_Office2000(ref appearance, ref requestedProps);

						else if (this.ExplorerBar.IsViewStyleOffice2003)
							this.ResolveRemainingScrollButtonAppearanceDefaults_Office2003(ref appearance, ref requestedProps);

					}
					break;
				#endregion // Final
			}

			#endregion //SwitchOnPhase

			//
			// Apply the rest of the Header Settings resolves
			//
			//Resolve Settings.AppearancesSmall.ScrollButtonAppearance
			//Resolve Settings.AppearancesSmall.ScrollButtonHotTrackAppearance
			//
			if (roi.UseControlInfo && phase != ScrollButtonAppearanceResolutionPhase.Control && phase != ScrollButtonAppearanceResolutionPhase.Final)
			{
				// Large-image fallback for the ScrollButton, HotTrack and Header phases reruns the
				// same phase with the same settings and largeImages false. Control is excluded
				// because it recurses itself, and Final never reads groupAppearance.
				if (largeImages && requestedProps != 0)
					this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, settings, isHotTracking, false, roi);
			}

			// Apply Style
			if (roi.UseStyleAfter && useStyle)
				StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar,
					ref appearance, ref requestedProps, StyleUtils.Role.ItemScrollButton, role);
		}

		/// <summary>
		/// Runs the phases in order HotTrack, Active, Selected, Button, Control and Final. A state
		/// phase is entered only when its flag is true, and each phase only while requestedProps is
		/// nonzero. Example: a selected, inactive button that is not hot-tracked runs Selected,
		/// Button, Control and Final, so its selected appearance outranks the plain one. Control
		/// gets explorerBar.GroupSettings only when settings is non-null, and Final gets null
		/// because it uses only style and defaults.
		/// </summary>
		internal static void ResolveNavigationOverflowButtonAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			UltraExplorerBarGroupSettings settings, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, UltraExplorerBar explorerBar, UltraExplorerBarGroup group,
			bool resolveAsQuickCustomizeButton)
		{
            // Fetched once and handed to every phase, so style order and the use of control
            // appearances stay the same across the whole resolution.
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrderInfo = StyleUtils.GetResolutionOrder(explorerBar);

			#region Apply Appearances

			if (isHotTracking && requestedProps != 0)
				ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps,
					settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrderInfo, resolveAsQuickCustomizeButton);

			if (isActive && requestedProps != 0)
				ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Active, ref appearance, ref requestedProps,
					settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrderInfo, resolveAsQuickCustomizeButton);

			if (isSelected && requestedProps != 0)
				ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Selected, ref appearance, ref requestedProps,
					settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrderInfo, resolveAsQuickCustomizeButton);

			if (requestedProps != 0)
				ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Button, ref appearance, ref requestedProps,
					settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrderInfo, resolveAsQuickCustomizeButton);

			// The Control phase needs an explorerBar because it reads its GroupSettings and
			// Appearance.
			if (requestedProps != 0 && explorerBar != null)
				ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Control, ref appearance, ref requestedProps,
					settings != null ? explorerBar.GroupSettings : null, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrderInfo, resolveAsQuickCustomizeButton);
			
			if (requestedProps != 0)
				ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Final, ref appearance, ref requestedProps,
					null, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrderInfo, resolveAsQuickCustomizeButton);


			#endregion //Apply Appearances
		}

		/// <summary>
		/// Static, so a button can be resolved by passing the explorer bar explicitly. group is
		/// used only for the shared defaults in Final and is passed on through recursion.
		/// resolveAsQuickCustomizeButton picks which application style role is merged.
		/// </summary>
		internal static void ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase phase,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,			
			UltraExplorerBarGroupSettings settings, bool isHotTracking, bool isActive, bool isSelected,	bool largeImages, UltraExplorerBar explorerBar, UltraExplorerBarGroup group, ResolutionOrderInfo roi,
			bool resolveAsQuickCustomizeButton)
		{
			UltraExplorerBarGroupAppearances groupAppearance = null;
			if (null != settings)
				groupAppearance = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

			#region Compute pertinent variables

			// Active, Button, Selected and HotTrack merge application style before and after their
			// own work; Control and Final do not.
			bool useStyle =
				(phase == NavigationOverflowButtonAppearanceResolutionPhase.Active || phase == NavigationOverflowButtonAppearanceResolutionPhase.Button ||
				phase == NavigationOverflowButtonAppearanceResolutionPhase.Selected || phase == NavigationOverflowButtonAppearanceResolutionPhase.HotTrack);

			// For Control and Final the chain falls through to HotTrack, but role is not used
			// there because useStyle is false.
			RoleState role =
				phase == NavigationOverflowButtonAppearanceResolutionPhase.Active ?
				RoleState.Active :
				phase == NavigationOverflowButtonAppearanceResolutionPhase.Button ?
				RoleState.Normal :
				phase == NavigationOverflowButtonAppearanceResolutionPhase.Selected ?
				RoleState.Selected : RoleState.HotTrack;

			StyleUtils.Role itemRole = resolveAsQuickCustomizeButton ? StyleUtils.Role.NavigationOverflowQuickCustomizeButton : StyleUtils.Role.NavigationOverflowButton;

			#endregion //Compute pertinent variables

			// Apply Style
			if (roi.UseStyleBefore && useStyle)
				StyleUtils.MergeAppearanceFromApplication(explorerBar,
					ref appearance, ref requestedProps, itemRole, role);

			#region SwitchOnPhase

			switch (phase)
			{
				#region HotTrack
				case NavigationOverflowButtonAppearanceResolutionPhase.HotTrack:
					if (roi.UseControlInfo)
					{
						if (isHotTracking && null != groupAppearance &&
							groupAppearance.HasNavigationOverflowButtonHotTrackAppearance && requestedProps != 0)
						{
							groupAppearance.NavigationOverflowButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
						}
					}
					break;
				#endregion // HotTrack

				#region Active
				// Active contributes only the application style in RoleState.Active merged around
				// this case; no group appearance is merged for it.
				case NavigationOverflowButtonAppearanceResolutionPhase.Active:
					break;
				#endregion // Active

				#region Selected
				case NavigationOverflowButtonAppearanceResolutionPhase.Selected:
					if (roi.UseControlInfo)
					{

						if (isSelected && null != groupAppearance &&
							groupAppearance.HasNavigationOverflowButtonSelectedAppearance && requestedProps != 0)
						{
							groupAppearance.NavigationOverflowButtonSelectedAppearance.MergeData(ref appearance, ref requestedProps);
						}
					}
					break;

				#endregion // Selected

				#region Button

				case NavigationOverflowButtonAppearanceResolutionPhase.Button:

					if (roi.UseControlInfo)
					{
						if (requestedProps != 0 && null != groupAppearance)
							groupAppearance.NavigationOverflowButtonAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;
				#endregion // Button

				#region Control
				case NavigationOverflowButtonAppearanceResolutionPhase.Control:

					// Mirrors the scroll button Control phase: hot-track, selected and plain group
					// appearances, each followed for large images by a small-image pass over
					// explorerBar.GroupSettings. After those comes the control-wide
					// explorerBar.Appearance.
					if (roi.UseControlInfo)
					{
						// start phase
						UltraExplorerBarGroupSettings explorerBarGroupSettings = (null != settings) ? explorerBar.GroupSettings : null;

						// reset groupappearance to the settings
						if ( null != settings )
							groupAppearance = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

						if (isHotTracking)
						{
							// apply the group navigation overflow button hot track appearance
							if (null != groupAppearance && groupAppearance.HasNavigationOverflowButtonHotTrackAppearance && requestedProps != 0)
							{
								groupAppearance.NavigationOverflowButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
							}

							if (largeImages && requestedProps != 0)
								ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, explorerBarGroupSettings, isHotTracking,
									isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);
						}

						if (isSelected)
						{
							// apply the group navigation overflow button selected appearance
							if (null != groupAppearance && groupAppearance.HasNavigationOverflowButtonSelectedAppearance && requestedProps != 0)
							{
								groupAppearance.NavigationOverflowButtonSelectedAppearance.MergeData(ref appearance, ref requestedProps);
							}

							if (largeImages && requestedProps != 0)
								ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, explorerBarGroupSettings, isHotTracking,
									isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);
						}

						// apply the group navigation overflow button appearance
						if (null != groupAppearance && groupAppearance.HasNavigationOverflowButtonAppearance && requestedProps != 0)
							groupAppearance.NavigationOverflowButtonAppearance.MergeData(ref appearance, ref requestedProps);

						// apply the group navigation overflow button appearance
						if (largeImages && requestedProps != 0)
							ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, explorerBarGroupSettings, isHotTracking,
								isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);

						// The control's Appearance is merged last among non-default sources, with
						// the flag set given by the constant, so it only fills what the group
						// appearances left.
						if (null != explorerBar)
							UltraExplorerBarUtility.MergeAppearance(explorerBar.Appearance, ref appearance, ref requestedProps,
								(AppearancePropFlags)34359742720L);
					}
					break;
				#endregion // Control

				#region Final
				// Application style in Normal state goes first, then the _All defaults, then the
				// view-style ones, so each later step only fills what earlier ones left.
				case NavigationOverflowButtonAppearanceResolutionPhase.Final:

					// Apply applicaton style
					if (roi.UseStyleAfter)
						StyleUtils.MergeAppearanceFromApplication(explorerBar,
							ref appearance, ref requestedProps, itemRole, RoleState.Normal);

					if (requestedProps != 0)
					{
						// set some default
						ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All(ref appearance, ref requestedProps, group);

						// A null explorerBar falls back to the ExplorerBar view-style defaults,
						// which pick Office2003 palette colors from isHotTracking and isSelected.
						if (explorerBar == null || explorerBar.IsViewStyleExplorerBar)
							ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar(ref appearance, ref requestedProps, isHotTracking, isSelected);

						else if (explorerBar.IsViewStyleXP)
							ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP(ref appearance, ref requestedProps);

						else if (explorerBar.IsViewStyleOffice2000)
							ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000(ref appearance, ref requestedProps);

						else if (explorerBar.IsViewStyleOffice2003)
							ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003(ref appearance, ref requestedProps, isHotTracking, isSelected);

						else if (explorerBar.IsViewStyleVisualStudio2005)
							ResolveRemainingNavigationOverflowButtonAppearanceDefaults_VisualStudio2005(ref appearance, ref requestedProps, isHotTracking, isSelected);

						else if (explorerBar.IsViewStyleOffice2007)
							ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2007(ref appearance, ref requestedProps, isHotTracking, isSelected);
					}
					break;
				#endregion // Final
			}

			#endregion //SwitchOnPhase

			//
			//Resolve Settings.AppearancesSmall.NavigationOverflowButtonAppearance
			//Resolve Settings.AppearancesSmall.NavigationOverflowButtonHotTrackAppearance
			//Resolve Settings.AppearancesSmall.NavigationOverflowButtonSelectedAppearance
			//
			if (roi.UseControlInfo && phase != NavigationOverflowButtonAppearanceResolutionPhase.Control && phase != NavigationOverflowButtonAppearanceResolutionPhase.Final)
			{
				// Same large-to-small fallback as for scroll buttons, applied to the HotTrack,
				// Active, Selected and Button phases with the caller's settings.
				if (largeImages && requestedProps != 0)
					ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, settings, isHotTracking,
						isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);
			}

			// Apply Style
			if (roi.UseStyleAfter && useStyle)
				StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, itemRole, role);
		}

		#endregion

		#region public ResolveRemainingXXXXAppearanceDefaults_XX

		/// <summary>
		/// Only the outer item area, where innerArea is false, gets a default BackColor, the themed
		/// group border color; the inner area is left for later steps.
		/// </summary>
		internal void ResolveRemainingItemAreaAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
		{
			if (requestedProps == 0)
				return;

			if (!innerArea)
				UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					UltraExplorerBarUtility.GetThemedGroupBorderColor(this.ExplorerBar));
		}

		/// <summary>
		/// Fills the header defaults for the ExplorerBar view style in this order: hot-track fore
		/// color, theme-dependent back color and alpha, fore color, back color, a Tahoma 8pt bold
		/// font, and the cursor.
		/// </summary>
		internal void ResolveRemainingHeaderAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (requestedProps == 0)
				return;

			if (this.ExplorerBar == null)
				return;

			#region HotTracking

			// Comes before the general ForeColor default below. A hot-tracked header therefore
			// gets the hot-track color: the themed active header color when themes are active,
			// otherwise SystemColors.HotTrack.
			if (this.IsHeaderHotTracking)
			{
				Color hotTrackColor = this.ExplorerBar.ThemesActive ? UltraExplorerBarUtility.GetThemedActiveGroupHeaderColor(this.ExplorerBar) : SystemColors.HotTrack;

				UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, hotTrackColor);
			}

			#endregion //HotTracking

			if (null != this.ExplorerBar && this.ExplorerBar.ThemesActive)
			{
				// In edit mode a themed header gets SystemColors.Window as its back color, and no
				// alpha is set here.
				if (this.IsInEditMode)
				{
					UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Window);
				}
				else
				{
					// Example: a header whose BackColor came from a group appearance gets
					// BackColorAlpha Transparent. One with no BackColor gets UseAlphaLevel here
					// and SystemColors.Control just below.
					Alpha Alpha = Alpha.UseAlphaLevel;
					// If no BackColor is specified do not make the header transparent
					if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						Alpha = Alpha.Transparent;
					UltraExplorerBarUtility.SetAppearanceAlpha(ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha);
				}
			}

			// Each block below fills a property only when it is still requested and not already
			// set, then clears its flag so later steps skip it.
			if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = UltraExplorerBarUtility.GetThemedGroupHeaderColor(this.ExplorerBar);
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.FontName) == AppearancePropFlags.FontName &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
			{
				appearance.FontData.Name = "Tahoma";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ((requestedProps & AppearancePropFlags.FontSize) == AppearancePropFlags.FontSize &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
			{
				appearance.FontData.SizeInPoints = 8f;
				requestedProps &= ~AppearancePropFlags.FontSize;
			}

			if ((requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ((requestedProps & AppearancePropFlags.Cursor) == AppearancePropFlags.Cursor &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
			{
				// The cursor is Hand in design mode or when EnabledResolved is true, and Default
				// otherwise.
				if (this.ExplorerBar.IsDesignMode || this.EnabledResolved)
					appearance.Cursor = Cursors.Hand;
				else
					appearance.Cursor = Cursors.Default;

				requestedProps &= ~AppearancePropFlags.Cursor;
			}
		}

		/// <summary>
		/// Empty, so for the ExplorerBar view style any scroll button property still requested
		/// stays unset.
		/// </summary>
		internal void ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Don't need to do anything here
		}

		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected)
		{
			if (requestedProps == 0)
				return;

			#region HotTracking

			// While hot-tracked, the button takes the pressed gradient if it is selected or the
			// left mouse button is down now, read from Control.MouseButtons; otherwise it takes
			// the lighter hot gradient.
			if (isHotTracking)
			{
				// this is default office2003 look when hottracking a tool.
				if (isSelected || (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
				{
					UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientDark);
					UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientLight);
				}
				else
				{
					UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientLight);
					UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientDark);
				}
			}
			#endregion //HotTracking	
	
			#region Selected

			// Placed after hot tracking, so the hot-track colors are tried first for BackColor and
			// BackColor2 on a button that is both selected and hot-tracked.
			if (isSelected)
			{
				UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientLight);
				UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientDark);
			}
			#endregion //Selected

			// Set defaults for NavigationOvferflowButtonappearances.
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor,	Office2003Colors.OutlookNavPaneOverflowButtonBackcolor);
			// The disabled back color and the vertical gradient below are filled whatever the
			// hot-track and selected state.
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control);

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		/// <summary>
		/// Sets a horizontal gradient from ControlLightLight to Control, with the same pair for the
		/// disabled colors; innerArea does not change anything in this view style.
		/// </summary>
		internal void ResolveRemainingItemAreaAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
		{
			if (requestedProps == 0)
				return;

			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control);

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
			{
				appearance.BackGradientStyle = GradientStyle.Horizontal;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		/// <summary>
		/// Uses the same light-to-control colors as the item area, but with a vertical gradient and
		/// system control text colors.
		/// </summary>
		internal void ResolveRemainingHeaderAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (requestedProps == 0)
				return;

			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control);

			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText);

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
			{
				// In edit mode the header gets no gradient; otherwise it runs vertically.
				appearance.BackGradientStyle = this.IsInEditMode ? GradientStyle.None : GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		internal void ResolveRemainingScrollButtonAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (requestedProps == 0)
				return;

			#region Null ExplorerBar
			
			// Returns with nothing filled when the group has no ExplorerBar.
			if (this.ExplorerBar == null)
				return;

			#endregion //Null ExplorerBar

			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control);

			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText);

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
			{
				// Scroll buttons default to a transparent back color alpha unless an earlier
				// source already set one.
				appearance.BackColorAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColorAlpha;
			}
		}

		/// <summary>
		/// Only BackColor is defaulted, to Color.Transparent; every other requested property is
		/// left for other steps.
		/// </summary>
		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (requestedProps == 0)
				return;

			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent);
		}

		/// <summary>
		/// The Office2000 item area gets SystemColors.Control as its back color; nothing is filled
		/// when the group has no ExplorerBar.
		/// </summary>
		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
		{
			if (requestedProps == 0)
				return;

			if (this.ExplorerBar == null)
				return;

			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control);
		}

		#endregion
	}
}
