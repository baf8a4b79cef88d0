/*
 * Works out the colors and fills for two areas of a ribbon: the client area under a ribbon tab and
 * the top area of the quick access toolbar. Both methods fill a caller-supplied AppearanceData in
 * layers, guided by the ResolutionOrderInfo from StyleUtils: an application-style role either
 * before or after the control's own settings, or both. Then come hard-coded defaults for the
 * active ToolbarStyle. Each default block writes a property only if it is still in requestedProps
 * and not yet set on the appearance, then clears its flag, so values from earlier layers are kept.
 * On return, any flags still set in requestedProps are properties that no layer supplied.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.Notifications;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;



namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents an individual ribbon
	/// </summary>
	/// <remarks>
	/// <para class="body">An instance of the <see cref="Ribbon"/> object is contained by the <see cref="UltraToolbarsManager"/>.</para>
	/// <para class="body">Use a Ribbon to manage a <see cref="ToolTab"/>, <see cref="ToolBase">ToolBase-derived tools</see> and a <see cref="QuickAccessToolbarSettings"/> object. Tools can be contextual based on a Ribbon's use of <see cref="ToolTab.ContextualTabGroup"/>.</para>
	/// <seealso cref="UltraToolbarsManager.Ribbon"/>
	/// <seealso cref="Ribbon.QuickAccessToolbar"/>
	/// <seealso cref="Ribbon.TabSettings"/>
	/// <seealso cref="Ribbon.HasTabSettings"/>
	/// <seealso cref="ToolsCollection"/>
	/// <seealso cref="UltraToolbarsManager.Tools"/>
	/// <seealso cref=" Infragistics.Win.UltraWinToolbars.StyleUtils.Role.RibbonTabPage " />
	/// <seealso cref=" Infragistics.Win.UltraWinToolbars.StyleUtils.Role.RibbonTabPageDropDown " />
	/// </remarks>
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
    {
		#region Methods

		#region Private
		/// <summary>
		/// Fills the appearance of a tab's client area. tab may be null, in which case only
		/// ribbon-level settings and the defaults apply. A selected tab first gets the
		/// Selected-state role and the SelectedAppearance of each settings level, then the
		/// Normal-state layers. The ClientAreaAppearance and Appearance layers follow, and last the
		/// style defaults.
		/// </summary>
		internal void ResolveTabClientAreaAppearance(RibbonTab tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The three settings levels are resolved once, each to null when absent, and are tried
			// from most to least specific: the tab, its contextual tab group, then the whole
			// ribbon.
			RibbonTabSettings tabSettings = tab != null && tab.HasSettings ? tab.Settings : null;
			RibbonTabSettings contextSettings = tab != null && tab.ContextualTabGroup != null && tab.ContextualTabGroup.HasTabSettings ? tab.ContextualTabGroup.TabSettings : null;
			RibbonTabSettings ribbonSettings = this.HasTabSettings ? this.TabSettings : null;
			// Reads the tab's selected bit from the tab provider. It decides whether the
			// Selected-state pass below runs and feeds isContextualTab further down.
			bool isSelected = (this.TabProvider.GetTabItemState(tab) & TabState.Selected) == TabState.Selected;

			// This order is replaced by the out parameter of whichever GetRole call runs next. The
			// order used below is therefore the one tied to the chosen role.
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			Infragistics.Win.AppStyling.UIRole role = null;
			// A minimized ribbon shows its tab page as a drop-down, so it resolves through the
			// drop-down role instead of the normal tab-page role.
			if (this.IsMinimized_Legacy)
				role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabPageDropDown, out order);
			else
				role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabPage, out order);

			// The selected pass runs ahead of the Normal-state pass, so any property it fills is
			// already set when the normal layers and defaults check it.
			if (isSelected)
			{
				if (order.UseStyleBefore && null != role)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Selected);

				if (order.UseControlInfo)
				{
					// Same tab, contextual group, ribbon order as the client-area pass below. A
					// setting on the tab itself is offered first.
					if (null != tabSettings && tabSettings.HasSelectedAppearance)
						tabSettings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

					if (null != contextSettings && contextSettings.HasSelectedAppearance)
						contextSettings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

					if (null != ribbonSettings && ribbonSettings.HasSelectedAppearance)
						ribbonSettings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);
				}

				if (order.UseStyleAfter && null != role)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Selected);
			}

			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo)
			{
				if (null != tabSettings && tabSettings.HasClientAreaAppearance)
					tabSettings.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

				if (null != contextSettings && contextSettings.HasClientAreaAppearance)
					contextSettings.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

				if (null != ribbonSettings && ribbonSettings.HasClientAreaAppearance)
					ribbonSettings.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

				// continue using Appearance as a fall-back
				if (null != tabSettings && tabSettings.HasAppearance)
					tabSettings.Appearance.MergeData(ref appearance, ref requestedProps);

				// The contextual group's general Appearance sits between the tab's and the
				// ribbon's, keeping the same order as the ClientAreaAppearance pass.
				if (null != contextSettings && contextSettings.HasAppearance)
					contextSettings.Appearance.MergeData(ref appearance, ref requestedProps);

				if (null != ribbonSettings && ribbonSettings.HasAppearance)
					ribbonSettings.Appearance.MergeData(ref appearance, ref requestedProps);
			}

			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// If ThemedElementAlpha is still requested, it is forced to Transparent without
			// checking HasPropertyBeenSet. Because the flag is known to be set inside this branch,
			// the XOR clears it.
			if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
			{
				appearance.ThemedElementAlpha = Alpha.Transparent;
				requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
			}

			// A tab counts as contextual here only when it belongs to a contextual group and is
			// also selected. An unselected contextual tab gets the ordinary colors below.
			bool isContextualTab = tab != null && tab.ContextualTabGroup != null && isSelected;

			// Styles without a case here, such as WindowsVista, Office2000 and OfficeXP, get no
			// defaults from this method, and their flags stay in requestedProps.
			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.ScenicRibbon:
					// The Scenic default is a vertical gradient with the light tab-area color in
					// BackColor and the dark one in BackColor2, plus the color table's tab border.
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonTabAreaBackColorGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonTabAreaBackColorGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.TabBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				// Office2010 uses the same gradient layout as Scenic. Only the border default
				// varies by high-contrast mode and by contextual tab.
				case ToolbarStyle.Office2010:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2010ColorTable.Colors.RibbonTabAreaBackColorGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.RibbonTabAreaBackColorGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						// High-contrast mode is checked first, so a contextual tab in high
						// contrast still gets SystemColors.ControlDark rather than its group's
						// color.
						if (Utilities.IsHighContrast)
							appearance.BorderColor = SystemColors.ControlDark;
						else if (isContextualTab)
							appearance.BorderColor = tab.ContextualTabGroup.GetScenicTabPageBorderColor();
						else
							appearance.BorderColor = Office2010ColorTable.Colors.TabBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				// Office2013 matches Office2010, except that contextual tabs get no border color
				// of their own here.
				case ToolbarStyle.Office2013:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2013ColorTable.Colors.RibbonTabAreaBackColorGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2013ColorTable.Colors.RibbonTabAreaBackColorGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						if (Utilities.IsHighContrast)
							appearance.BorderColor = SystemColors.ControlDark;
						else
						    appearance.BorderColor = Office2013ColorTable.Colors.TabBorderColor;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					break;
				// Office2007 reverses the gradient, with the dark color in BackColor and the light
				// one in BackColor2, and uses GlassTop37. A selected contextual tab swaps in the
				// contextual client-area colors for both ends.
				case ToolbarStyle.Office2007:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						if (isContextualTab)
							appearance.BackColor = Office2007ColorTable.Colors.ContextualTabClientAreaGradientDark;
						else
							appearance.BackColor = Office2007ColorTable.Colors.RibbonTabAreaBackColorGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						if (isContextualTab)
							appearance.BackColor2 = Office2007ColorTable.Colors.ContextualTabClientAreaGradientLight;
						else
							appearance.BackColor2 = Office2007ColorTable.Colors.RibbonTabAreaBackColorGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop37;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						// Order of precedence for the border: high contrast, then selected
						// contextual tab, then the plain tab border color.
						if (Utilities.IsHighContrast)
							appearance.BorderColor = SystemColors.ControlDark;
						else if (isContextualTab)
							appearance.BorderColor = Office2007ColorTable.Colors.ContextualTabSelectedBorderColor;
						else
							appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
					{
						// Both toolbar gradient colors are read from MSColors and passed to the
						// RibbonTab helper. It applies them through the same ref appearance and
						// flags, according to the resolved tab orientation.
						Color lightBackgroundColor = this.MSColors.ToolbarGradientLight;
						Color darkBackgroundColor = this.MSColors.ToolbarGradientDark;

						// Only the border color is handled after this call. The back-color
						// properties are left to the orientation helper.
						RibbonTab.AdjustAppearancePropertiesForTabOrientation(this.TabManager.TabOrientationResolved, lightBackgroundColor, darkBackgroundColor, ref appearance, ref requestedProps);

						// fill in transparent border colors
						if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							// VisualStudio2005 borders use the popup-menu border color.
							// Office2003, the other style routed here, uses the tool border color.
							if (this.ToolbarsManager.StyleResolved == ToolbarStyle.VisualStudio2005)
								appearance.BorderColor = MSColors.PopupMenuBorder;
							else
								appearance.BorderColor = MSColors.ToolBorder;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}
					break;
			}

		}

		/// <summary>
		/// Fills the top-area appearance of the quick access toolbar. It uses the same role,
		/// settings and defaults layering as the tab method but has no selected state. Glass-area
		/// values are applied before the style defaults, so they take priority over them. A final
		/// step may blend the result with the caption-area colors.
		/// </summary>
		internal void ResolveQatTopAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			// This GetRole overload has no out parameter, so the order from GetResolutionOrder
			// above is the one used.
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarTop);

			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo)
				this.QuickAccessToolbar.Settings.MergeAppearance(QuickAccessToolbarSettings.AppearanceIds.TopArea, ref appearance, ref requestedProps);

			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// On the glass area the top area is drawn over the caption, so alpha and border values
			// are chosen by window state before any style default can claim them.
			if (this.IsOnGlassArea)
			{
				// The maximized case applies only when the manager is docked directly in a Form.
				// Any other container, or no manager, leaves isMaximized false.
				Form form = this.ToolbarsManager != null ? this.ToolbarsManager.DockWithinContainer as Form : null;
				bool isMaximized = form != null && form.WindowState == FormWindowState.Maximized;

				if (isMaximized)
				{
					// In Windows 7, we don't want to take special handling for the caption area.
					bool isOS7OrLater = ToolbarsManagerUtilities.IsWindows7OrLater;
					// On Windows 7 or later a maximized form is treated as not maximized, so it
					// takes the else branch with the transparent background and light border.
					if (isOS7OrLater)
						isMaximized = false;
				}

				// BackColorAlpha is UseAlphaLevel when maximized (partly transparent) and
				// Transparent otherwise. Either way the flag is cleared so later layers leave it
				// alone.
				if ((requestedProps & AppearancePropFlags.BackColorAlpha) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
				{
					// Partially transparent when maximized.
					if (isMaximized)
						appearance.BackColorAlpha = Alpha.UseAlphaLevel;
					else
						appearance.BackColorAlpha = Alpha.Transparent;

					requestedProps &= ~AppearancePropFlags.BackColorAlpha;
				}

				if (isMaximized)
				{
					// For a maximized form on an earlier system with nothing set, the result is a
					// solid fill with BackColor (104, 119, 133), GradientStyle.None and AlphaLevel
					// 200, plus the two border colors below.
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Color.FromArgb(104, 119, 133);
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					// AlphaLevel is filled only when BackColorAlpha resolved to UseAlphaLevel,
					// whether from the step above or from an earlier layer. With any other alpha
					// mode the level would have no use and stays requested.
					if ((requestedProps & AppearancePropFlags.AlphaLevel) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) && appearance.BackColorAlpha == Alpha.UseAlphaLevel)
					{
						appearance.AlphaLevel = 200;
						requestedProps &= ~AppearancePropFlags.AlphaLevel;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Color.FromArgb(78, 83, 93);
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						appearance.BorderColor2 = Color.FromArgb(105, 113, 130);
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
				}
				else
				{
					if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Color.FromArgb(157, 165, 177);
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						// BorderColor2 copies BorderColor as it stands at this point. That is the
						// value from the step above or an earlier layer, or whatever the
						// appearance holds if BorderColor was neither requested nor set.
						appearance.BorderColor2 = appearance.BorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
				}
			}

			// Style defaults for the top area. Glass-area values set above already count as set
			// and are skipped in every branch.
			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.ScenicRibbon:
					// Scenic uses the same color for BackColor and BackColor2 with
					// GradientStyle.None, giving a solid fill. Office2010 and Office2013 follow
					// the same pattern below.
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonQATTopBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonQATTopBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					break;

				case ToolbarStyle.Office2010:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2010ColorTable.Colors.RibbonQATTopBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.RibbonQATTopBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					break;

				case ToolbarStyle.Office2013:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2013ColorTable.Colors.RibbonQATTopBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2013ColorTable.Colors.RibbonQATTopBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					// Office2013 fills a still-requested border with Color.Transparent, so no
					// visible border is drawn unless a layer above set one.
					if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Color.Transparent;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					
					break;

				case ToolbarStyle.Office2007:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2007ColorTable.Colors.RibbonQATTopBackColorGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.RibbonQATTopBackColorGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						// In high-contrast mode the Office2007 top area drops its GlassTop37
						// gradient and uses GradientStyle.None.
						if (Utilities.IsHighContrast)
							appearance.BackGradientStyle = GradientStyle.None;
						else
							appearance.BackGradientStyle = GradientStyle.GlassTop37;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Office2007ColorTable.Colors.RibbonQATBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonQATLowerBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
					break;

				// WindowsVista shares these defaults here, although the tab client-area method
				// gives it none. The border is the dark toolbar gradient color for Office2003 and
				// the popup-menu border for the other two styles.
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.WindowsVista:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = this.MSColors.ToolbarGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = this.MSColors.ToolbarGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						Color borderColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003 
							? this.MSColors.ToolbarGradientDark : this.MSColors.PopupMenuBorder;
						appearance.BorderColor = borderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
					{
						// OfficeXP lightens the manager's DefaultBackColor, while Office2000 uses
						// it unchanged. The same color also becomes the border, so the border
						// matches the fill.
						Color backColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP 
							? UltraToolbarsManager.LightenColor(this.ToolbarsManager.DefaultBackColor) : this.ToolbarsManager.DefaultBackColor;
						if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = backColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = backColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}
					break;
			}

			// Runs last, for the InOffice2K3 ribbon style when the caption is not drawn as active
			// and the toolbar is not on glass. It then overwrites the four color properties
			// without checking requestedProps or HasPropertyBeenSet.
			if (!DrawCaptionAsActive && this.Style == RibbonStyle.InOffice2K3 && !this.IsOnGlassArea)
			{
				// A separate appearance asks the caption area for only its four color properties,
				// so the top area's own result is not disturbed by that resolution.
				AppearanceData appCaption = new AppearanceData();
				AppearancePropFlags propsCaption = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor2;
				this.ResolveCaptionAreaAppearance(ref appCaption, ref propsCaption);

				// Each color is blended only if the caption supplied it, weighting the resolved
				// top-area color by 0.6 and the caption color by 0.4.
				if (appCaption.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					appearance.BackColor = DrawUtility.CombineRgbColors(appearance.BackColor, .6m, appCaption.BackColor, .4m);
				if (appCaption.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					appearance.BackColor2 = DrawUtility.CombineRgbColors(appearance.BackColor2, .6m, appCaption.BackColor2, .4m);
				if (appCaption.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					appearance.BorderColor = DrawUtility.CombineRgbColors(appearance.BorderColor, .6m, appCaption.BorderColor, .4m);
				if (appCaption.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					appearance.BorderColor2 = DrawUtility.CombineRgbColors(appearance.BorderColor2, .6m, appCaption.BorderColor2, .4m);
			}
		}

		#endregion //Private
		#endregion //Methods

    }
}
