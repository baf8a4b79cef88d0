/*
 * Supplies the default look of the form's caption buttons for each appearance resolution phase,
 * and tracks which unmanaged MDI child form the manager listens to. The resolver is called once
 * per phase with a shared AppearanceData and a set of still-requested flags. It fills a property
 * only when its flag is still requested and the appearance hasn't set it. It then clears that flag
 * so nothing later in the resolution overwrites the value. Defaults depend on the button style:
 * Office2010Button, Office2013Button, WindowsVistaButton, the Office2007/Scenic ribbon helpers, or
 * a general path driven by MicrosoftColorTable. SetNonManagedActiveMdiChildForm moves the Layout
 * and Closed handlers from the previous active MDI child to the new one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using System.ComponentModel.Design;

using System.ComponentModel.Design.Serialization;
using System.Runtime;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManager Class

	/// <summary>
	/// Overview
	/// The UltraFormManager component allows applications to apply an Infragistics look and feel to Windows forms. The component will apply the selected style to the Forms within the project. The Forms will have their borders, captions and title bar areas restyled from the system defaults. The component also exposes properties which allow for customization of the displayed color schemes and draw styles.
	/// </summary>
	public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region ResolveCaptionButtonAppearancePhaseDefaults

		/// <summary>
		/// Resolves caption-button defaults for one phase by writing into appearance and removing
		/// the resolved bits from requestedProps. Both are passed by ref, so the caller sees both
		/// changes and asks later phases only for what is left. Every default is skipped when its
		/// flag is no longer requested. Most defaults are also skipped when the appearance already
		/// holds a value, so user-set appearances win over these defaults.
		/// </summary>
		private void ResolveCaptionButtonAppearancePhaseDefaults( ref UltraFormManager.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Before any style-specific defaults run, this records per MenuId in
			// SuppressGlowDictionary whether the background had already been supplied for the
			// button's current state.
			switch ( phaseInfo.Phase )
			{
				case AppearanceResolutionPhase.Initial:
					// Resetting the entry at Initial keeps a result from an earlier resolution of
					// the same button from carrying over when the button is no longer pressed or
					// hot.
					this.SuppressGlowDictionary[ phaseInfo.MenuId ] = false;
					break;
				case AppearanceResolutionPhase.Pressed:
					// The result is recorded only when the button is really drawn pressed, using
					// whether BackColor, ImageBackground or BackColor2 were already set by earlier
					// appearances.
					if ( phaseInfo.DrawAsPressed )
						this.SuppressGlowDictionary[ phaseInfo.MenuId ] = appearance.HavePropertiesBeenSet( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.BackColor2 );
					break;
				case AppearanceResolutionPhase.HotTrack:
					// The hot-track result is recorded only for an active button that isn't
					// pressed, so the Pressed phase decides the entry for a pressed button.
					if ( false == phaseInfo.DrawAsPressed && phaseInfo.DrawAsActive )
						this.SuppressGlowDictionary[ phaseInfo.MenuId ] = appearance.HavePropertiesBeenSet( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.BackColor2 );
					break;
			}

			// The Office2010 block stands apart from the if/else chain that follows. An
			// Office2010Button therefore also falls into the general else branch below, which can
			// only fill the flags this block left requested.
			if ( phaseInfo.ButtonStyle == UIElementButtonStyle.Office2010Button &&
				phaseInfo.Context is ResolveAppearanceRibbonButtonInfo )
			{
				ResolveAppearanceRibbonButtonInfo info = (ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

				switch ( phaseInfo.Phase )
				{
					case AppearanceResolutionPhase.HotTrack:
						{
							// Each step follows the same rule: the property must be requested and
							// not yet set; after assigning, the flag is removed from
							// requestedProps.
							if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								// The Close button uses its own fixed RGB colors; every other
								// caption button takes the hot-tracked colors from the Office2010
								// color table.
								appearance.BackColor = phaseInfo.MenuId == SystemButtonId.Close ? Color.FromArgb( 0xff, 0x84, 0x82 ) : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( 0 != (requestedProps & AppearancePropFlags.BackColor2) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = phaseInfo.MenuId == SystemButtonId.Close ? Color.FromArgb( 0xe3, 0x61, 0x62 ) : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								// A hot-tracked Office2010 button gets a vertical gradient between
								// BackColor and BackColor2.
								appearance.BackGradientStyle = GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = phaseInfo.MenuId == SystemButtonId.Close ? Color.FromArgb( 0x9b, 0x3d, 0x3d ) : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
											
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						break;
					case AppearanceResolutionPhase.Pressed:
						{
							if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								// Pressed colors follow the same Close-versus-other split as hot
								// tracking, with the Close button again using fixed RGB values.
								appearance.BackColor = phaseInfo.MenuId == SystemButtonId.Close ? Color.FromArgb( 0xf2, 0x77, 0x76 ) : Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( 0 != (requestedProps & AppearancePropFlags.BackColor2) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = appearance.BackColor2 = phaseInfo.MenuId == SystemButtonId.Close ? Color.FromArgb(0xda, 0x61, 0x63) : Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								// A pressed Office2010 button uses a circular gradient, unlike the
								// vertical one used for hot tracking.
								appearance.BackGradientStyle = GradientStyle.Circular;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = phaseInfo.MenuId == SystemButtonId.Close ? Color.FromArgb( 0x9b, 0x3d, 0x3d ) : Office2010ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						break;
					// Final runs for any state, so every background and border property still
					// requested ends up transparent with no gradient. For example, an idle
					// Office2010 button that no earlier phase coloured is drawn with no visible
					// background or border.
					case AppearanceResolutionPhase.Final:
					{
						if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					
						if ( 0 != (requestedProps & AppearancePropFlags.BackColor2) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							appearance.BackColor2 = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					
						if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					
						if ( 0 != (requestedProps & AppearancePropFlags.BorderColor2) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
							appearance.BorderColor2 = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					
						// The flag test is done on 64-bit values. The ^= below only runs when the
						// bit is set, so it clears ThemedElementAlpha just as &= ~ would.
						if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
						{
							appearance.ThemedElementAlpha = Alpha.Transparent;
							requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
						}
						
						break; 
					}
					
				}
			}

			// An Office2013Button takes only the defaults in this block, because it is the first
			// branch of an if/else chain and skips the general path below.
			if ( phaseInfo.ButtonStyle == UIElementButtonStyle.Office2013Button &&
				phaseInfo.Context is ResolveAppearanceRibbonButtonInfo )
			{
				ResolveAppearanceRibbonButtonInfo info = (ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

				switch ( phaseInfo.Phase )
				{
					// At Initial, a caption that isn't drawn active gets the inactive caption fore
					// color. Because the flag is then cleared, the later HotTrack, Pressed and
					// Final steps won't replace it.
					case AppearanceResolutionPhase.Initial:
						if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
							false == DrawCaptionAsActive )
						{
							appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
						break;
					case AppearanceResolutionPhase.HotTrack:
						// Office2013 hot tracking sets only a flat BackColor and a fore color. No
						// BackColor2 or gradient is supplied here, and Final later sets the
						// gradient to None if it is still requested.
						if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
						break;
					case AppearanceResolutionPhase.Pressed:
						if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							// Pressed mirrors HotTrack but uses the pressed colour from the
							// Office2013 table; ForeColor again comes from SelectedTabForeColor.
							appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						break;
					case AppearanceResolutionPhase.Final:
						{
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							// ForeColor reaches this point only when no earlier phase supplied it.
							// For example, an active caption with an idle button gets
							// RibbonCaptionAreaActiveForeColor, while a hovered button keeps the
							// SelectedTabForeColor set during HotTrack.
							if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
							{
								appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaActiveForeColor;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}

							if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
							{
								appearance.ThemedElementAlpha = Alpha.Transparent;
								requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
							}
						}
						break;
					// Office2013 caption buttons have no Tool or ToolOwner defaults; the cases
					// exist so these phases don't reach the assert below.
					case AppearanceResolutionPhase.Tool:
						break;
					case AppearanceResolutionPhase.ToolOwner:
						break;
					default:
						// Any phase without a case, other than Initial, HotTrack, Pressed and
						// Final, trips this assert in debug builds and is otherwise ignored.
						Debug.Assert( false, "Invalid AppearanceResolutionPhase!" );
						break;
				}
			}
			
			else if ( phaseInfo.ButtonStyle == UIElementButtonStyle.WindowsVistaButton &&
				phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner )
			{
				// The Vista button style is delegated to the shared ButtonUIElementBase resolver,
				// but only at ToolOwner. In its other phases it takes the general path in the else
				// branch below.
				ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( ref appearance, ref requestedProps, true, phaseInfo.DrawAsPressed, false, false, phaseInfo.DrawAsActive );
			}
			else
			{
				// Office2007RibbonButton and ScenicRibbonButton styles use the ribbon-button
				// resolvers when they count as active in this phase, and the general path
				// otherwise.
				bool isRibbonButton = phaseInfo.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
					phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton;

				bool isRibbonButton_IsActive = false;

				if ( isRibbonButton )
				{
					// ToolOwner and Pressed always count as active. HotTrack counts only when the
					// button is the active tool, and Initial and Final never do.
					switch ( phaseInfo.Phase )
					{
						case AppearanceResolutionPhase.ToolOwner:
							isRibbonButton_IsActive = true;
							break;
						case AppearanceResolutionPhase.Pressed:
							isRibbonButton_IsActive = true;
							break;
						case AppearanceResolutionPhase.HotTrack:
							isRibbonButton_IsActive = phaseInfo.IsActiveTool;
							break;
					}

					if ( isRibbonButton_IsActive &&
						phaseInfo.Context is ResolveAppearanceRibbonButtonInfo )
					{
						ResolveAppearanceRibbonButtonInfo info = (ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

						// Only the Scenic style dims the glass gradient. It does so when the mouse
						// is down over the button or a state button is down: for example,
						// IsMouseDown and IsMouseOver both true give GlassTop50 instead of
						// GlassTop50Bright. Office2007 ribbon buttons always get the bright
						// variant.
						bool bright = true;
                        if (phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
                        {
                            if (info.IsMouseDown && info.IsMouseOver)
                                bright = false;
                            else if (info.IsStateButton && info.IsStateButtonDown)
                                bright = false;
                        }

                        GradientStyle gradientStyle;
                        if (bright)
                            gradientStyle = GradientStyle.GlassTop50Bright;
                        else
                            gradientStyle = GradientStyle.GlassTop50;

						// In high-contrast mode, a button with no mouse or state interaction gets
						// the system control text colour. The ^= clears ForeColor because the
						// condition has just confirmed the bit is set, so the helper below won't
						// supply a fore color of its own.
						if ( !info.IsMouseDown && !info.IsStateButton && !info.IsStateButtonDown && !info.IsMouseOver && Utilities.IsHighContrast && 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = SystemColors.ControlText;
							requestedProps ^= AppearancePropFlags.ForeColor;
						}
						
						if ( phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
						{
							ButtonUIElementBase.ResolveScenicRibbonButtonAppearance( ref appearance, ref requestedProps,
								true, info.IsMouseDown, info.IsStateButton, info.IsStateButtonDown, 
								info.IsMouseOver, gradientStyle );
						}
						else
						{
							ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance( ref appearance, ref requestedProps,
								true, info.IsMouseDown, info.IsStateButton, info.IsStateButtonDown, 
								info.IsMouseOver, gradientStyle );
						}

						// The ribbon helpers handle everything for this phase, so the general
						// MicrosoftColorTable switch below is skipped entirely.
						return;
					}
				}

				// The colour table can be null, and each case below checks for that before reading
				// from it, falling back to other colours or to no default.
				MicrosoftColorTable msColors = this.MSColors;

				switch ( phaseInfo.Phase )
				{
					case AppearanceResolutionPhase.HotTrack:
					{
						if ( null != msColors )
						{
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								// Hot tracking fills a vertical gradient from the table's
								// not-pressed highlight colours; without a colour table, this
								// phase supplies nothing.
								appearance.BackColor = msColors.HighlightNotPressedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = msColors.HighlightNotPressedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}
						
						break;
					}
			
					case AppearanceResolutionPhase.Pressed:
					{
						if ( null != msColors )
						{
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								// An active pressed button uses the highlight-pressed pair and an
								// inactive one the plain pressed pair. The same choice is made for
								// BackColor2 below.
								if ( phaseInfo.DrawAsActive )
									appearance.BackColor = msColors.HighlightPressedGradientLight;
								else
									appearance.BackColor = msColors.PressedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								if ( phaseInfo.DrawAsActive )
									appearance.BackColor2 = msColors.HighlightPressedGradientDark;
								else
									appearance.BackColor2 = msColors.PressedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
							
							// Only the Vista toolbar button style adds two-colour pressed borders,
							// taken from the Vista colour table rather than from msColors.
							if ( phaseInfo.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton )
							{
								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
									false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
								{
									appearance.BorderColor = WindowsVistaColorTable.Colors.ToolBorderMouseDown;
									requestedProps &= ~AppearancePropFlags.BorderColor;
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 &&
									false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
								{
									appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
									requestedProps &= ~AppearancePropFlags.BorderColor2;
								}
							}
						}
						else
						{
							// With no colour table, only the OfficeXP style gets a pressed
							// BackColor, taken from the XP item colours and depending on whether
							// the button is active.
							if ( this.StyleResolved == UltraFormStyle.OfficeXP &&
								0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								if ( phaseInfo.DrawAsActive )
								{
									appearance.BackColor = XPItemColor.HighlightMouseOver;
								}
								else
								{
									appearance.BackColor = XPItemColor.HighlightStateToolPressed;
								}
								
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
						}

						break;
					}

					case AppearanceResolutionPhase.Tool:
					{
						// Tool defaults apply only to an active button in a style other than
						// Office2000. Unlike most other steps, they don't check
						// HasPropertyBeenSet, so any of these flags still requested is always
						// assigned.
						if ( phaseInfo.DrawAsActive && this.IsNonOffice2000Style )
						{
							if ( 0 != (requestedProps & AppearancePropFlags.BackColor) )
							{
								appearance.BackColor = XPItemColor.HighlightMouseOver;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
							{
								if ( msColors != null )
								{
									// A pressed button gets the mouse-down border colour and an
									// unpressed one the highlight border. Without a colour table,
									// the XP highlight border is used.
									if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed )
										appearance.BorderColor = msColors.ToolBorderMouseDown;
									else if ( phaseInfo.DrawAsActive )
										appearance.BorderColor = msColors.ToolBorderHighlight;
									else
										appearance.BorderColor = msColors.ToolBorder;
								}
								else
								{
									appearance.BorderColor = XPItemColor.HighlightBorder;
								}

								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 ) )
							{
								// BorderColor2 is assigned only when the colour table is a
								// WindowsVistaColorTable. The flag is cleared either way, so with
								// other tables no later phase supplies a second border colour.
								if ( msColors as WindowsVistaColorTable != null )
								{
									if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed )
										appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
									else if ( phaseInfo.DrawAsActive )
										appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;
								}
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}
						}

						break;
					}

					case AppearanceResolutionPhase.ToolOwner:
					{
						if ( null != msColors && 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							// The WindowsVista style always gets the plain tool fore color; other
							// styles choose the pressed-highlight, highlight or plain colour from
							// the button state.
							if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed && ( StyleResolved != UltraFormStyle.WindowsVista ) )
								appearance.ForeColor = msColors.ToolHighlightPressedForecolor;
							else if ( phaseInfo.DrawAsActive && ( StyleResolved != UltraFormStyle.WindowsVista ) )
								appearance.ForeColor = msColors.ToolHighlightForecolor;
							else
								appearance.ForeColor = msColors.ToolForecolor;

							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						// ToolOwner strips every background layer still requested: transparent
						// colour, no gradient, no hatch, no images. This holds whether or not the
						// appearance already set these properties.
						if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						
						if ( ( requestedProps & AppearancePropFlags.BackHatchStyle ) != 0 )
						{
							appearance.BackHatchStyle = BackHatchStyle.None;
							requestedProps &= ~AppearancePropFlags.BackHatchStyle;
						}
						
						if ( ( requestedProps & AppearancePropFlags.ImageBackground ) != 0 )
						{
							appearance.ImageBackground = null;
							requestedProps &= ~AppearancePropFlags.ImageBackground;
						}
						
						if ( ( requestedProps & AppearancePropFlags.ImageBackgroundDisabled ) != 0 )
						{
							appearance.ImageBackgroundDisabled = null;
							requestedProps &= ~AppearancePropFlags.ImageBackgroundDisabled;
						}

						break;
					}

					case AppearanceResolutionPhase.Final:
					{
						// A maximized MDI child's caption buttons take their BackColor and
						// BorderColor from the form colours instead of the ribbon caption colours
						// used for all other buttons.
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if ((requestedProps & AppearancePropFlags.BackColor) != 0
								&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
							{
								// OfficeXP lightens DefaultBackColor through LightenColor. With
								// any colour table, the colour is left transparent, and without
								// one the plain DefaultBackColor is used.
								if (this.StyleResolved == UltraFormStyle.OfficeXP)
									appearance.BackColor = UltraFormManager.LightenColor(this.DefaultBackColor);
								else if (this.MSColors != null)
								{
									// Leave the color transparent, and take the color from the form later
									appearance.BackColor = Color.Transparent;
								}
								else
									appearance.BackColor = this.DefaultBackColor;

								requestedProps &= ~AppearancePropFlags.BackColor;
							}
						}
						else if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && 
                                  false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
                            // BackColor gets the dark ribbon caption colour and BackColor2 below
                            // gets the light one. Together with the GlassTop50Bright gradient
                            // chosen further down, this forms the pressed or hot-tracked glass
                            // look. An idle button is transparent.
                            if ( phaseInfo.DrawAsPressed )
                                appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
                            else if ( phaseInfo.DrawAsActive )
                                appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
							else
								appearance.BackColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 && 
                             false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
                            if ( phaseInfo.DrawAsPressed )
                                appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
                            else if ( phaseInfo.DrawAsActive )
                                appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							else
								appearance.BackColor2 = Color.Transparent;
							
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}		

						// ForeColor falls back to the manager's DefaultForeColor for every button
						// that reaches Final with it still unresolved.
						if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = this.DefaultForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						if (phaseInfo.IsMaximizedMdiChild)
						{
							if ((requestedProps & AppearancePropFlags.BorderColor) != 0
								&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
							{
								// For a maximized MDI child, the border uses the table's tool
								// border, or DefaultForeColor when there is no table.
								if (msColors != null)
									appearance.BorderColor = msColors.ToolBorder;
								else
									appearance.BorderColor = this.DefaultForeColor;

								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						else if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && 
                                  false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
                            if ( phaseInfo.DrawAsPressed )
                                appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
                            else if ( phaseInfo.DrawAsActive )
                                appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
							else
								appearance.BorderColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						// Images and text are centered both ways unless something earlier set
						// their alignment.
						if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && 
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
						{
							appearance.ImageHAlign = HAlign.Center;
							requestedProps &= ~AppearancePropFlags.ImageHAlign;
						}

						if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && 
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
						{
							appearance.ImageVAlign = VAlign.Middle;
							requestedProps &= ~AppearancePropFlags.ImageVAlign;
						}

						if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
						{
							appearance.TextHAlign = HAlign.Center;
							requestedProps &= ~AppearancePropFlags.TextHAlign;
						}

						if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && 
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
						{
							appearance.TextVAlign = VAlign.Middle;
							requestedProps &= ~AppearancePropFlags.TextVAlign;
						}
						
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && 
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							// The glass gradient is used only for a pressed or active button; an
							// idle one gets no gradient, so its transparent colours draw nothing.
							if ( phaseInfo.DrawAsPressed || phaseInfo.DrawAsActive )
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							else
								appearance.BackGradientStyle = GradientStyle.None;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						// BorderColor2 and BorderColor3DBase are not gated on IsMaximizedMdiChild,
						// so a maximized MDI child still gets the ribbon caption colours here,
						// based on pressed and active state.
						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 && 
                             false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
                            if ( phaseInfo.DrawAsPressed )
                                appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
                            else if ( phaseInfo.DrawAsActive )
                                appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
							else
								appearance.BorderColor2 = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 && 
                             false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
						{
                            if ( phaseInfo.DrawAsPressed )
                                appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
                            else if ( phaseInfo.DrawAsActive )
                                appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
							else
								appearance.BorderColor3DBase = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
						}

						if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
						{
							appearance.ThemedElementAlpha = Alpha.Transparent;
							requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
						}
						// These flags are removed without assigning any value. The appearance
						// keeps whatever it already holds for them, and the caller stops asking
						// for them after this phase.
						requestedProps &= ~( AppearancePropFlags.ForceApplyResolvedProps 
							| AppearancePropFlags.BorderAlpha 
							| AppearancePropFlags.TextFont 
							| AppearancePropFlags.FontSizeDelta 
							);
						break;
					}
				}
			}

		}

		#endregion // ResolveCaptionButtonAppearancePhaseDefaults

		#region SetNonManagedActiveMdiChildForm

		/// <summary>
		/// Switches the unmanaged active MDI child the manager listens to. Passing null unhooks the
		/// previous child and leaves none tracked.
		/// </summary>
		private void SetNonManagedActiveMdiChildForm(Form childForm)
		{
			// HookActiveMdiChildEvents runs on every call, even when the same form is passed again
			// and the method returns just below.
			this.HookActiveMdiChildEvents(childForm);

			// Returning early for the same form keeps the Layout and Closed handlers from being
			// added twice to it.
			if (childForm == this.nonManagedActiveMdiChildForm)
				return;

			if (this.nonManagedActiveMdiChildForm != null)
			{
				// Removing with a new delegate works because delegates compare equal by target and
				// method. This must happen before the field is overwritten, or the old form would
				// keep calling OnFormLayout and OnMdiChildFormClosed.
				this.nonManagedActiveMdiChildForm.Layout -= new LayoutEventHandler(this.OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed -= new EventHandler(this.OnMdiChildFormClosed);
			}

			this.nonManagedActiveMdiChildForm = childForm;

			if (this.nonManagedActiveMdiChildForm != null)
			{
				// Only the currently tracked child is subscribed, so at most one unmanaged MDI
				// child raises these handlers at a time.
				this.nonManagedActiveMdiChildForm.Layout += new LayoutEventHandler(this.OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed += new EventHandler(this.OnMdiChildFormClosed);
			}
		}

		#endregion //SetNonManagedActiveMdiChildForm
		
	}	
	#endregion //UltraFormManager Class
}
