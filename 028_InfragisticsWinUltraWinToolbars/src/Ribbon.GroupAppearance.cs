/*
 * Resolves the look of a ribbon group's collapsed popup button and of a group caption by layering
 * sources in a fixed order. First come customized images, then the per-state appearances of the
 * group, tab, contextual tab group and ribbon settings, together with the application-style role.
 * Next comes the control-wide Appearance, with the group's own colour flags held back, and last
 * the hard-coded colours of the resolved toolbar style. Each source works on the flags still left
 * in requestedProps, and a flag is cleared once a value is supplied. The two private helpers walk
 * parallel arrays of appearance ids and role states, most specific state first.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Security;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing.Printing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Printing;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the ribbon.
	/// </summary>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
        #region ResolveGroupButtonAppearance/ResolveGroupCaptionAppearance

		// The colors the group button and caption take from the style defaults below rather than
		// from the control-wide Appearance.
		private const AppearancePropFlags groupCaptionFlags = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 |
			AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BorderColor;

		/// <summary>
		/// Resolves the appearance of the group popup button
		/// </summary>
		/// <param name="group">The group for which appearance should be resolved</param>
		/// <param name="state">The UI element state</param>
		/// <param name="appearance">The appearance container to update</param>
		/// <param name="requestedProps">The requested properties</param>
		internal void ResolveGroupButtonAppearance(
			RibbonGroup group,
			UIElementButtonState state,
			ref AppearanceData appearance,  
			ref AppearancePropFlags requestedProps)
		{
			// caller should use Image property
			if (group != null &&
				0 != (int)(requestedProps & AppearancePropFlags.Image) &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				// first check for the customized value
				if (group.ShouldSerializeRibbonCustomizedCollapsedImage())
				{
					// The customized collapsed image takes precedence over the stock one. Clearing
					// the Image flag keeps every later layer from replacing it.
					appearance.Image = group.RibbonCustomizedCollapsedImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
				else if (group.ShouldSerializeRibbonCustomizedStockCollapsedImage())
				{
					// next check for the stock value
					appearance.Image = group.RibbonCustomizedStockCollapsedImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			// Uses the group's own collapsed role when there is a group. With a null group it
			// falls back to the style-level collapsed role of the toolbars manager.
			UIRole role = group != null ? group.UIRoleCollapsed  : StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonGroupCollapsed);
			
			// get the pressed state
			bool pressed = Utilities.IsPressed(state);

			// the pressed appearance will be used when the delay arrow is clicked but not the 
			// actual button or when the popup is opening/open so if we have a group to check this
			// against and we are pretty sure here that the pressed state was not triggered by clicking
			// on the delay arrow or button then check against the group's popup state.
			if (!pressed && group != null && (group.IsGroupPopupOpen || group.IsGroupPopupOpening))
				pressed = true;

			// determine if we should be resolving the appearance for a hot tracked element
			bool hotTracked = Utilities.IsHotTracked(state) && this.CanHotTrack(null);

			// ids and states are parallel arrays: the helper pairs ids[i] with states[i] and loops
			// over ids.Length, so both must always have the same length.
			RibbonGroupSettings.AppearanceIds[] ids;
			RoleState[] states;

			// get the appropriate ids/states/etc.
			if (pressed)
			{
				// The pressed entry is resolved before the plain Collapsed entry, so
				// pressed-specific values get the first chance at each flag. Collapsed then fills
				// whatever is still requested.
				ids = new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.PressedCollapsed, RibbonGroupSettings.AppearanceIds.Collapsed };
				states = new RoleState[] { RoleState.Pressed, RoleState.Normal };
			}
			else if (hotTracked)
			{
				ids = new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.HotTrackCollapsed, RibbonGroupSettings.AppearanceIds.Collapsed };
				states = new RoleState[] { RoleState.HotTracked, RoleState.Normal };
			}
			else 
			{
				// Normal state needs only the Collapsed appearance, with a single Normal role
				// state.
				ids = new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.Collapsed };
				states = new RoleState[] { RoleState.Normal };
			}

			// resolve the appearance
			this.ResolveGroupAppearanceHelper(group, ids, states, role, ref appearance, ref requestedProps, false);

			// The resolution order decides whether control-level appearance data takes part at
			// all.
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			// based on the customizations, the control may need to be included
			if (order.UseControlInfo && this.ToolbarsManager.HasAppearance)
			{
				// Holds back only the requested colour flags named in groupCaptionFlags while the
				// control Appearance merges. For example, if BackColor and ForeColor are
				// requested, flags is BackColor: the control may supply ForeColor, and BackColor
				// is restored so the style defaults below can fill it.
				AppearancePropFlags flags = requestedProps & groupCaptionFlags;
				requestedProps &= ~flags;
				this.toolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);
				requestedProps |= flags;
			}

			// From here on, each style block fills a flag only when it is still requested and not
			// already set on the appearance, then clears it.
			ToolbarStyle style = this.ToolbarsManager.StyleResolved;

			// start by checking the settings and role objects which are what the user
			// can adjust
			if (style == ToolbarStyle.Office2007)
			{
				// Office2007 BackColor is the dark end of the button gradient. BackColor2 below is
				// the light end.
				if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					// Pressed is tested before hot tracking, so a pressed button that is also hot
					// tracked gets the pressed colours.
					if (pressed)
					{
						appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupButtonPressedGradientDark;
					}
					else if (hotTracked)
					{
						appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupButtonHotTrackedGradientDark;
					}
					else
					{
						appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupButtonGradientDark;
					}

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				{
					if (pressed)
						appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupButtonPressedGradientLight;
					else if (hotTracked)
						appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupButtonHotTrackedGradientLight;
					else
						appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupButtonGradientLight;

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					// Office2007 uses the GlassTop37 gradient for the collapsed group button.
					appearance.BackGradientStyle = GradientStyle.GlassTop37;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					// Office2007 border colours depend only on hot tracking. A pressed button that
					// is not hot tracked keeps the normal border.
					if (hotTracked)
						appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor;
					else
						appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupBorderColor;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
				{
					if (hotTracked)
						appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor2;
					else
						appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupBorderColor2;

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					// ForeColor does not vary with state in Office2007.
					appearance.ForeColor = Office2007ColorTable.Colors.ButtonForeColor;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else if (style == ToolbarStyle.ScenicRibbon)
			{
				// ScenicRibbon follows the same pattern but takes its colours from its own colour
				// table.
				if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					if (pressed)
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedGradientDark;
					}
					else if (hotTracked)
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedGradientDark;
					}
					else
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonGradientDark;
					}

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				{
					if (pressed)
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedGradientLight;
					else if (hotTracked)
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedGradientLight;
					else
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonGradientLight;

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					// ScenicRibbon uses the GlassTop50 gradient instead of GlassTop37.
					appearance.BackGradientStyle = GradientStyle.GlassTop50;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					// Unlike Office2007, ScenicRibbon borders have distinct pressed, hot-tracked
					// and normal colours.
					if (pressed)
						appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedBorderColor;
					else if (hotTracked)
						appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor;
					else
						appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonBorderColor;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
				{
					if (pressed)
						appearance.BorderColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedBorderColor2;
					else if (hotTracked)
						appearance.BorderColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor2;
					else
						appearance.BorderColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonBorderColor2;

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					// The button fore colour comes from a single table entry for every state.
					appearance.ForeColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonForeColor;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else if (style == ToolbarStyle.Office2010)
			{
				// In Office2010 both branches give a transparent BackColor, so BackColor is
				// transparent in every state.
				if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					if (pressed)
					{
						appearance.BackColor = Color.Transparent;
					}
					else
					{
						appearance.BackColor = Color.Transparent;
					}

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				{
					// Only the pressed state gets a coloured BackColor2. Together with the
					// Vertical gradient, a pressed button fades from transparent to the dark
					// pressed colour, while normal and hot-tracked buttons stay transparent.
					if (pressed)
						appearance.BackColor2 = Office2010ColorTable.Colors.RibbonGroupButtonPressedGradientDark;
					else
						appearance.BackColor2 = Color.Transparent;

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					// Office2010 borders pick pressed, then hot-tracked, then normal colours in
					// that priority.
					if (pressed)
						appearance.BorderColor = Office2010ColorTable.Colors.RibbonGroupButtonPressedBorderColor;
					else if (hotTracked)
						appearance.BorderColor = Office2010ColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor;
					else
						appearance.BorderColor = Office2010ColorTable.Colors.RibbonGroupButtonBorderColor;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
				{
					if (pressed)
						appearance.BorderColor2 = Office2010ColorTable.Colors.RibbonGroupButtonPressedBorderColor2;
					else if (hotTracked)
						appearance.BorderColor2 = Office2010ColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor2;
					else
						appearance.BorderColor2 = Office2010ColorTable.Colors.RibbonGroupButtonBorderColor2;

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					appearance.ForeColor = Office2010ColorTable.Colors.RibbonGroupButtonForeColor;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else if (style == ToolbarStyle.Office2013)
			{
				// Office2013 repeats the Office2010 scheme, reading its colours from the
				// Office2013 colour table.
				if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					if (pressed)
					{
						appearance.BackColor = Color.Transparent;
					}
					else
					{
						appearance.BackColor = Color.Transparent;
					}

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				{
					// As in Office2010, only the pressed state gives BackColor2 a colour.
					if (pressed)
						appearance.BackColor2 = Office2013ColorTable.Colors.RibbonGroupButtonPressedGradientDark;
					else
						appearance.BackColor2 = Color.Transparent;

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					if (pressed)
						appearance.BorderColor = Office2013ColorTable.Colors.RibbonGroupButtonPressedBorderColor;
					else if (hotTracked)
						appearance.BorderColor = Office2013ColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor;
					else
						appearance.BorderColor = Office2013ColorTable.Colors.RibbonGroupButtonBorderColor;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
				{
					if (pressed)
						appearance.BorderColor2 = Office2013ColorTable.Colors.RibbonGroupButtonPressedBorderColor2;
					else if (hotTracked)
						appearance.BorderColor2 = Office2013ColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor2;
					else
						appearance.BorderColor2 = Office2013ColorTable.Colors.RibbonGroupButtonBorderColor2;

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					appearance.ForeColor = Office2013ColorTable.Colors.RibbonGroupButtonForeColor;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			// The border flags are removed from the request even when no value was set above. On
			// return they therefore no longer appear as requested to the caller.
			requestedProps &= ~(AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor2 | AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.BorderAlpha);
		}

		/// <summary>
		/// Resolves the appearance of a ribbon group caption
		/// </summary>
		/// <param name="group">The group for which appearance should be resolved</param>
		/// <param name="appearance">The appearance container to update</param>
		/// <param name="requestedProps">The requested properties</param>
		public void ResolveGroupCaptionAppearance(
			RibbonGroup group,
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			// caller should use Image property
			if (group != null &&
				0 != (int)(requestedProps & AppearancePropFlags.Image) &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				// first check for the customized value
				if (group.ShouldSerializeRibbonCustomizedCaptionImage())
				{
					// The customized caption image wins over the stock caption image. Clearing the
					// flag stops later layers from replacing it.
					appearance.Image = group.RibbonCustomizedCaptionImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
				else if (group.ShouldSerializeRibbonCustomizedStockCaptionImage())
				{
					// next check for the stock value
					appearance.Image = group.RibbonCustomizedStockCaptionImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			// Uses the group's caption role when there is a group, otherwise the style-level
			// ribbon group caption role.
			UIRole role = group != null ? group.UIRoleCaption : StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonGroupCaption);

			// Hot tracking comes from the group's own resolved state rather than from an element
			// state. A null group is never treated as hot tracked.
			bool hotTracked = group != null ? group.IsHotTrackResolved : false;

			RibbonGroupSettings.AppearanceIds[] ids;
			RoleState[] states;

			// get the appropriate ids/states/etc.
			if (hotTracked)
			{
				// The hot-track caption appearance is resolved before the plain caption
				// appearance, so it gets the first chance at each requested flag.
				ids = new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.HotTrackCaption, RibbonGroupSettings.AppearanceIds.Caption };
				states = new RoleState[] { RoleState.HotTracked, RoleState.Normal };
			}
			else 
			{
				ids = new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.Caption };
				states = new RoleState[] { RoleState.Normal };
			}
					
			// resolve the appearance
			this.ResolveGroupAppearanceHelper(group, ids, states, role, ref appearance, ref requestedProps, false);

			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			// based on the customizations, the control may need to be included
			if (order.UseControlInfo && this.ToolbarsManager.HasAppearance)
			{
				// As with the button, the group's colour flags are kept away from the control-wide
				// Appearance so that the style colours below can still supply them.
				AppearancePropFlags flags = requestedProps & groupCaptionFlags;
				requestedProps &= ~flags;
				this.toolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);
				requestedProps |= flags;
			}

			// These alignment and trimming defaults do not check HasPropertyBeenSet; they apply
			// whenever the flag is still requested. The XOR clears the flag because the if has
			// just confirmed the bit is set.
			if (0 != (int)(requestedProps & AppearancePropFlags.TextTrimming))
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps ^= AppearancePropFlags.TextTrimming;
			}

			if (0 != (int)(requestedProps & AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps ^= AppearancePropFlags.TextHAlign;
			}

			if (0 != (int)(requestedProps & AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}

			if (0 != (int)(requestedProps & AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			}

			if (0 != (int)(requestedProps & AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			}

			// These system colours are the fallback for any resolved style that the switch does
			// not list.
			Color BackColor = SystemColors.ControlDark;
			Color BackColor2 = SystemColors.Control;

			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.ScenicRibbon:
				{
					// ScenicRibbon, Office2010 and Office2013 captions have no background of their
					// own: both colours are transparent, and only the fore colour comes from the
					// style's table.
					BackColor = Color.Transparent;
					BackColor2 = Color.Transparent;

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.GroupCaptionForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					break;
				}
				case ToolbarStyle.Office2010:
				{
					BackColor = Color.Transparent;
					BackColor2 = Color.Transparent;

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = Office2010ColorTable.Colors.GroupCaptionForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					break;
				}
				case ToolbarStyle.Office2013:
				{
					BackColor = Color.Transparent;
					BackColor2 = Color.Transparent;

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = Office2013ColorTable.Colors.GroupCaptionForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;
				}
				case ToolbarStyle.Office2007:
				{
					// Groups on a tab that belongs to a contextual tab group use the contextual
					// caption colours.
					if (group != null &&
						group.Tab.ContextualTabGroup != null)
					{
						if (hotTracked)
						{
							// With the Black colour scheme, the light and dark ends are swapped
							// between BackColor and BackColor2, so the vertical gradient runs the
							// other way from the other schemes.
							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
							{
								BackColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientLight;
								BackColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientDark;
							}
							else
							{
								BackColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientDark;
								BackColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientLight;
							}
						}
						else
						{
							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
							{
								BackColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientLight;
								BackColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientDark;
							}
							else
							{
								BackColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientDark;
								BackColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientLight;
							}
						}
					}

					else if (hotTracked)
					{
						// A hot-tracked ordinary caption runs from dark to light. The normal
						// caption below runs from light to dark.
						BackColor = Office2007ColorTable.Colors.GroupBoxHotTrackedHeaderAreaGradientDark;
						BackColor2 = Office2007ColorTable.Colors.GroupBoxHotTrackedHeaderAreaGradientLight;
					}
					else
					{
						BackColor = Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientLight;
						BackColor2 = Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientDark;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						// Office2007 captions reuse the fore colour of non-selected tabs.
						appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					break;
				}
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				{
					// Office2003 and VisualStudio2005 take the toolbar gradient colours from
					// MSColors.
					BackColor = this.MSColors.ToolbarGradientDark;
					BackColor2 = this.MSColors.ToolbarGradientLight;
					break;
				}
			}

			// The colours chosen in the switch are applied only where no earlier layer set them
			// and the flag is still requested.
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
			{
				appearance.BackColor2 = BackColor2;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			// Caption backgrounds default to a vertical gradient between the two colours chosen
			// above.
			if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

            // If we're in high contrast, let the base class handle setting the colors obtained from the UIRole class
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                Utilities.IsHighContrast)
            {
                // A border colour is supplied here only in high contrast mode. The XOR clears the
                // flag because the condition has just confirmed it is set.
                appearance.BorderColor = SystemColors.ControlDark;
                requestedProps ^= AppearancePropFlags.BorderColor;
            }

			// Whether or not a border colour was set, all border flags leave the request, as at
			// the end of the button resolver.
			requestedProps &= ~(AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor2 | AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.BorderAlpha);
		}

		#endregion // ResolveGroupButtonAppearance

		#region ResolveGroupAppearanceHelper

		/// <summary>
		/// Collects the four settings levels once, then resolves each id/state pair in array order.
		/// When includeAppearance is true, it also merges each level's general Appearance between
		/// the optional style-role passes.
		/// </summary>
		private void ResolveGroupAppearanceHelper(
			RibbonGroup group,
			RibbonGroupSettings.AppearanceIds[] ids, 
			RoleState[] states,
			UIRole role,
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			bool includeAppearance)
		{
			// A null group gives a null tab and contextual tab group, so the settings of those
			// levels resolve to null and are skipped.
			RibbonTab tab = group != null ? group.Tab : null;
			ContextualTabGroup tabGroup = tab != null ? tab.ContextualTabGroup : null;

			// The HasSettings and HasGroupSettings checks leave a level null when it has no
			// settings, so that level is skipped.
			RibbonGroupSettings groupSettings = group != null && group.HasSettings ? group.Settings : null;
			RibbonGroupSettings tabSettings = tab != null && tab.HasGroupSettings ? tab.GroupSettings : null;
			RibbonGroupSettings tabGroupSettings = tabGroup != null && tabGroup.HasGroupSettings ? tabGroup.GroupSettings : null;
			RibbonGroupSettings ribbonSettings = HasGroupSettings ? this.GroupSettings : null;

			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			// Order matters: earlier pairs, such as pressed or hot tracked, claim flags before the
			// trailing Normal pair sees them.
			for (int i = 0; i < ids.Length; i++)
			{
				ResolveGroupAppearanceHelper(
					ref appearance,
					ref requestedProps,
					groupSettings, 
					tabSettings,
					tabGroupSettings,
					ribbonSettings,
					ids[i], 
					role, 
					states[i], 
					order);
			}

			if (includeAppearance)
			{
				// The general role appearance is resolved in the Normal state, whatever states the
				// loop used.
				if (order.UseStyleBefore && role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

				if (order.UseControlInfo)
				{
					// Disabled colour flags are hidden from the group, tab and contextual tab
					// group appearances and restored just before the ribbon level. Disabled
					// colours can therefore come only from the ribbon-level appearance here.
					AppearancePropFlags controlFlags = requestedProps & (AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.ImageBackgroundDisabled);
					requestedProps &= ~controlFlags;

					if (groupSettings != null && groupSettings.HasAppearance)
						groupSettings.Appearance.MergeData(ref appearance, ref requestedProps);

					if (tabSettings != null && tabSettings.HasAppearance)
						tabSettings.Appearance.MergeData(ref appearance, ref requestedProps);

					if (tabGroupSettings != null && tabGroupSettings.HasAppearance)
						tabGroupSettings.Appearance.MergeData(ref appearance, ref requestedProps);

					requestedProps |= controlFlags;

					if (ribbonSettings != null && ribbonSettings.HasAppearance)
						ribbonSettings.Appearance.MergeData(ref appearance, ref requestedProps);
				}

				// The style role is consulted after the control data only when the resolution
				// order asks for it.
				if (order.UseStyleAfter && role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}
		}

		/// <summary>
		/// Resolves one appearance id in one role state, trying the style role and the group, tab,
		/// contextual tab group and ribbon settings in the order that the resolution order
		/// dictates.
		/// </summary>
		private static void ResolveGroupAppearanceHelper(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			RibbonGroupSettings groupSettings,
			RibbonGroupSettings tabSettings,
			RibbonGroupSettings tabGroupSettings,
			RibbonGroupSettings ribbonSettings,
			RibbonGroupSettings.AppearanceIds appearanceId,
			UIRole role, 
			RoleState state,
			ResolutionOrderInfo order)
		{
			// Any state other than Normal removes the requested disabled flags for this pass. For
			// example, ForeColor|ForeColorDisabled in the HotTracked state resolves only
			// ForeColor, and ForeColorDisabled is put back at the end for the Normal pass.
			bool enabled = state == RoleState.Normal;
			AppearancePropFlags disabledFlags = enabled ? 0 : (requestedProps & (AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.ImageBackgroundDisabled));
			requestedProps &= ~disabledFlags;

			// When the style comes first, the role fills flags before any settings object.
			if (order.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, state);

			if (order.UseControlInfo)
			{
				// As in the outer helper, the disabled flags are withheld from the three narrower
				// levels and offered only to the ribbon-level settings.
				AppearancePropFlags saveFlags = requestedProps & (AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.ImageBackgroundDisabled);
				requestedProps &= ~saveFlags;

				// Settings merge from the most specific level outward: group, then tab, then
				// contextual tab group, then ribbon.
				if (groupSettings != null)
					groupSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);

				if (tabSettings != null)
					tabSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);

				if (tabGroupSettings != null)
					tabGroupSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);

				requestedProps |= saveFlags;

				if (ribbonSettings != null)
					ribbonSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);
			}

			// When the style comes after, the role only sees flags that no settings level
			// supplied.
			if (order.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, state);

			// Restores the disabled flags removed for a non-Normal state, so later pairs and later
			// layers can still resolve them.
			requestedProps |= disabledFlags;
		}

		#endregion // ResolveGroupAppearanceHelper
	}
}
