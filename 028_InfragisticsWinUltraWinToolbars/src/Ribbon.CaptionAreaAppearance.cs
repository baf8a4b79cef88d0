/*
 * Works out the ribbon's caption-area appearance and sends the tab client-area appearance request
 * on to its tab-aware overload. ResolveCaptionAreaAppearance fills the requested properties in
 * stages: first from app style roles and the ribbon's own caption appearances, then text
 * alignment, then the metrics caption font, then glass-mode overrides, and last the defaults for
 * the current form border style. Each stage only fills flags that are still requested and values
 * the appearance has not already set. A stage clears a flag once it supplies that value, so later
 * stages leave earlier choices in place.
 */
using System.Drawing;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon Class

	/// <summary>
	/// A ribbon consists of one or more tabs, each of which displays the contents.
	/// </summary>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
		#region ResolveCaptionAreaAppearance
		internal void ResolveCaptionAreaAppearance( bool isActive, bool resolveAsGlass,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			// The resolution-order info returned through the out parameter sets whether the style
			// role is consulted before the control's own appearances, after them, or not at all.
			UIRole uiRole = StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.RibbonCaptionArea, out roInfo );

			// These two properties are the ones glass rendering controls. The flags the caller
			// asked for are saved in orgRequestedProps so they can be requested again after the
			// style and control merges.
			AppearancePropFlags governingCfPropFlags = AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle;
			AppearancePropFlags orgRequestedProps = requestedProps & governingCfPropFlags;
			// In glass mode, removing BackColor and BackGradientStyle keeps roles and caption
			// appearances from supplying them. For example, a request of BackColor|ForeColor
			// becomes ForeColor during the merges, and BackColor is restored afterwards for the
			// glass block to fill.
			if ( resolveAsGlass )
				requestedProps &= ~governingCfPropFlags;

			// The active-state sources are merged before the normal-state ones. requestedProps is
			// passed by reference, so earlier sources can narrow what the later normal-state
			// passes fill.
			if ( isActive )
			{
				if ( roInfo.UseStyleBefore && null != uiRole )
					uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );

				if ( roInfo.UseControlInfo && this.HasCaptionAreaActiveAppearance )
					this.CaptionAreaActiveAppearance.MergeData( ref appearance, ref requestedProps );

				if ( roInfo.UseStyleAfter && null != uiRole )
					uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );
			}

			// The normal-state role and CaptionAreaAppearance run for both active and inactive
			// captions. For an active caption they supply whatever the active sources left
			// requested.
			if ( roInfo.UseStyleBefore && null != uiRole )
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( roInfo.UseControlInfo && this.HasCaptionAreaAppearance )
				this.CaptionAreaAppearance.MergeData( ref appearance, ref requestedProps );

			if ( roInfo.UseStyleAfter && null != uiRole )
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// The glass-controlled flags are put back here. BackColor and BackGradientStyle
			// therefore reach the glass and border-style defaults below and are never taken from
			// the style or control appearances.
			if ( resolveAsGlass )
				requestedProps |= orgRequestedProps;

			if ( 0 != ( AppearancePropFlags.TextHAlign & requestedProps ) )
			{
				// The caption is centered when the ribbon is visible and either the Office 2013
				// backstage is open or the style is not Scenic. A visible Scenic ribbon with no
				// backstage open, or a ribbon that is not visible, gets a left-aligned caption.
				if ( this.VisibleResolved && ( this.IsOffice2013StyleBackStageOpen || this.Style != RibbonStyle.Scenic ) )
					appearance.TextHAlign = HAlign.Center;
				else
					appearance.TextHAlign = HAlign.Left;

				// XOR clears the flag here because the surrounding check has just shown that it is
				// set.
				requestedProps ^= AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( AppearancePropFlags.TextVAlign & requestedProps ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( AppearancePropFlags.TextTrimming & requestedProps ) )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps ^= AppearancePropFlags.TextTrimming;
			}

			// The metrics caption font supplies size, name and style bits only for properties the
			// appearance has not already set. When a property is already set, its flag is left in
			// requestedProps and this block does not consume it.
			Font font = this.Metrics.CaptionFont;
			if ( null != font )
			{
				if ( 0 != ( AppearancePropFlags.FontSize & requestedProps ) )
				{
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
					{
						appearance.FontData.SizeInPoints = font.SizeInPoints;
						requestedProps &= ~AppearancePropFlags.FontSize;
					}
				}

				if ( 0 != ( AppearancePropFlags.FontName & requestedProps ) )
				{
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
					{
						appearance.FontData.Name = font.Name;
						requestedProps &= ~AppearancePropFlags.FontName;
					}
				}

				if ( 0 != ( AppearancePropFlags.FontBold & requestedProps ) )
				{
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
					{
						// The font's bool is turned into an explicit True or False rather than
						// Default, so the resolved appearance pins the weight.
						appearance.FontData.Bold = font.Bold 
							? Infragistics.Win.DefaultableBoolean.True 
							: Infragistics.Win.DefaultableBoolean.False;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}
				}

				if ( 0 != ( AppearancePropFlags.FontItalic & requestedProps ) )
				{
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontItalic ) )
					{
						appearance.FontData.Italic = font.Italic 
							? Infragistics.Win.DefaultableBoolean.True 
							: Infragistics.Win.DefaultableBoolean.False;
						requestedProps &= ~AppearancePropFlags.FontItalic;
					}
				}

				if ( 0 != ( AppearancePropFlags.FontUnderline & requestedProps ) )
				{
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
					{
						appearance.FontData.Underline = font.Underline 
							? Infragistics.Win.DefaultableBoolean.True 
							: Infragistics.Win.DefaultableBoolean.False;
						requestedProps &= ~AppearancePropFlags.FontUnderline;
					}
				}

				if ( 0 != ( AppearancePropFlags.FontStrikeout & requestedProps ) )
				{
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ) )
					{
						appearance.FontData.Strikeout = font.Strikeout
							? Infragistics.Win.DefaultableBoolean.True 
							: Infragistics.Win.DefaultableBoolean.False;
						requestedProps &= ~AppearancePropFlags.FontStrikeout;
					}
				}
			}

			// Glass-mode defaults come before the border-style switch, so on glass they take
			// precedence over the per-style colors.
			if ( resolveAsGlass )
			{
				if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) && 
					! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					// A transparent back color lets the glass frame show through the caption area.
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) &&
					! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					// The gradient is turned off only when DWM composition is enabled and the
					// resolved back color is transparent. Otherwise the flag stays requested, and
					// the border-style switch below may assign a gradient.
					if ( NativeWindowMethods.IsDWMCompositionEnabled &&
						appearance.BackColor == Color.Transparent )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}

				if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) && 
					! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					// The caption text color depends on the window state. A maximized host form
					// gets black text when isWin7OrLater is true and white text otherwise. A form
					// that is not maximized, or a host that is not a Form, takes the style-based
					// branch.
					bool isWin7OrLater = ToolbarsManagerUtilities.IsWindows7OrLater;

					Form window = null != this.ToolbarsManager ? this.ToolbarsManager.DockWithinContainer as Form : null;
					if ( null != window && window.WindowState == FormWindowState.Maximized )
					{
						if ( isWin7OrLater )
							appearance.ForeColor = Color.Black;
						else
							appearance.ForeColor = Color.White;
					}
					else
					{
						Color color;
						// Scenic, Office2013 and Office2010 ribbons use the system active-caption
						// text color. All other styles start from black.
						if ( this.Style == RibbonStyle.Scenic
							|| this.Style == RibbonStyle.Office2013
							|| this.Style == RibbonStyle.Office2010 )
						{
							color = SystemColors.ActiveCaptionText;
						}
						else
						{
							color = Color.Black;
							// An inactive caption with isWin7OrLater false has its black text
							// blended with the Office 2007 inactive caption color, weighted 0.6 to
							// 0.4, so the text looks dimmed.
							if ( ! isActive && ! isWin7OrLater
								&& this.Style != RibbonStyle.Scenic 
								&& this.Style != RibbonStyle.Office2013 
								&& this.Style != RibbonStyle.Office2010 )
							{
								color = DrawUtility.CombineRgbColors( color, .6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, .4m );
							}
						}

						appearance.ForeColor = color;
					}

					// ForeColor is cleared on every path through this block, so the border-style
					// switch never overrides the glass text color.
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				if ( 0 != ( AppearancePropFlags.BorderColor2 & requestedProps ) &&
					! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					// BorderColor2 is filled only when the ribbon sits on the glass area.
					// Otherwise the flag stays requested for later resolution.
					if ( this.IsOnGlassArea )
					{
						appearance.BorderColor2 = Color.FromArgb( 100, 112, 122 );
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}	
				}
			}

			// This switch fills whatever is still requested and unset with defaults for the
			// current form border style. Each case covers only its own subset of properties. Any
			// style without a case, and any flag a case does not handle, is left in requestedProps
			// for the caller.
			switch ( this.ToolbarsManager.CurrentToolbarFormBorderStyle )
			{
				case ToolbarFormBorderStyle.Office2010:
					{
						// Background Color
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							// Active captions use the table's second active color as BackColor and
							// its first as BackColor2. The vertical gradient below then blends
							// between them.
							if ( isActive )
								appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
							else
								appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						// Background Color 2
						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							if ( isActive )
								appearance.BackColor2 = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor;
							else
								appearance.BackColor2 = appearance.BackColor;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						// Gradient
						if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						// Foreground Color
						if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							if ( isActive )
								appearance.ForeColor = Office2010ColorTable.Colors.RibbonCaptionAreaActiveForeColor;
							else
								appearance.ForeColor = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;

							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
					}
					break;

				case ToolbarFormBorderStyle.OfficeScenic:
					// Background Color
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						// Scenic uses a single table color with no gradient, for both active and
						// inactive captions.
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaBackColor;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					// Gradient
					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					// Foreground Color
					if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaForeColor;

						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarFormBorderStyle.Office2013:
					// Foreground Color
					if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// The Office 2013 case supplies only the text color. Back colors and the
						// gradient stay requested.
						appearance.ForeColor = isActive
							? Office2013ColorTable.Colors.RibbonCaptionAreaActiveForeColor
							: Office2013ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;

						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarFormBorderStyle.Office2007:
					// Background Color
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						// Office 2007 builds a two-color glass gradient. Inactive captions use the
						// system InactiveCaption color in high contrast. Otherwise the dark
						// gradient color is blended 0.6 to 0.4 with the inactive caption color.
						Color backColor = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientDark;

						if ( ! isActive )
						{
							if ( Utilities.IsHighContrast )
								backColor = SystemColors.InactiveCaption;
							else
								backColor = DrawUtility.CombineRgbColors( backColor, .6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, .4m );
						}

						appearance.BackColor = backColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					// Background Color 2
					if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						Color backColor = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientLight;

						// BackColor2 is blended when inactive even in high contrast, because no
						// high-contrast check is applied here.
						if ( ! isActive )
							backColor = DrawUtility.CombineRgbColors( backColor, .6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, .4m );

						appearance.BackColor2 = backColor;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					// Gradient
					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						! Utilities.IsHighContrast )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop37;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					// Foreground Color
					if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// Inactive text uses the system InactiveCaptionText color in high
						// contrast. Otherwise it uses the same 0.6 to 0.4 blend as the back
						// colors.
						Color foreColor = Office2007ColorTable.Colors.RibbonCaptionAreaForeColor;

						if ( ! isActive )
						{
							if ( Utilities.IsHighContrast )
								foreColor = SystemColors.InactiveCaptionText;
							else
								foreColor = DrawUtility.CombineRgbColors( foreColor, .6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, .4m );
						}

						appearance.ForeColor = foreColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarFormBorderStyle.XP:
					{
						// Foreground Color
						if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							// XP takes its text colors from the window theme's system colors. Its
							// back colors come from the SystemColors caption values, and no
							// gradient style is set.
							appearance.ForeColor = isActive
								? XPThemes.Window.GetThemeSystemColor( SystemColor.CaptionText )
								: XPThemes.Window.GetThemeSystemColor( SystemColor.InactiveCaptionText );

							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						// Background Color
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						// Background Color 2
						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							appearance.BackColor2 = isActive 
								? SystemColors.GradientActiveCaption 
								: SystemColors.GradientInactiveCaption;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}
					break;

				// Vista pairs the system caption color with its gradient counterpart in a
				// horizontal gradient. The active or inactive variants are chosen throughout by
				// isActive.
				case ToolbarFormBorderStyle.WindowsVista:
					{
						// Background Color
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						// Background Color 2
						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							appearance.BackColor2 = isActive 
								? SystemColors.GradientActiveCaption 
								: SystemColors.GradientInactiveCaption;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						// Gradient
						if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.Horizontal;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						// Foreground Color
						if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) &&
							! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = isActive 
								? SystemColors.ActiveCaptionText
								: SystemColors.InactiveCaptionText;

							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
					}
					break;
			}
		}
		#endregion // ResolveCaptionAreaAppearance

		#region ResolveTabClientAreaAppearance
		/// <summary>
		/// Resolves the client-area appearance for the currently shown tab page. When no tab page
		/// is in view, the tab-aware overload receives null, so no selected tab contributes to the
		/// appearance.
		/// </summary>
		internal void ResolveTabClientAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			RibbonTab tab = this.IsTabPageInView ? this.SelectedTab : null;
			this.ResolveTabClientAreaAppearance( tab, ref appearance, ref requestedProps );
		}
		#endregion // ResolveTabClientAreaAppearance
	} 
	#endregion // Ribbon Class
}
