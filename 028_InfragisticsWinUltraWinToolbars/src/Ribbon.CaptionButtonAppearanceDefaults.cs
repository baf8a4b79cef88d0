/*
 * Fills in default appearance values for the ribbon's caption buttons, one resolution phase per
 * call, writing into a caller-supplied AppearanceData and clearing each property's bit from the
 * requested-property mask once it gets a value. A call runs through up to four blocks in order.
 * First it records glow suppression per button id. Then it runs a block for the Office 2010, 2013
 * or 2007 quick access toolbar caption button style, a block for the RibbonDisplayOptions button,
 * and an Office 2003 colour-table block that applies when OS themes are not resolved. Because the
 * later blocks test the shared mask, and mostly also whether the appearance already holds the
 * property, the first block to supply a value wins.
 */
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon : Infragistics.Shared.SubObjectBase,
		ISerializable,
		IDeserializationCallback,
		IKeyTipContainer,
        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner,
        Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
		/// <summary>
		/// phaseInfo supplies the phase, button style, MenuId and the pressed, active and
		/// maximized-MDI flags. appearance receives the defaults, and requestedProps is both input
		/// and output: bits still set on return are the properties this method left unresolved.
		/// Example: Office 2010 style, HotTrack, MenuId Close, requestedProps = BackColor |
		/// BorderColor, appearance already holding a BorderColor. BackColor gets the Close-specific
		/// colour and its bit is cleared. BorderColor is not touched and its bit stays set.
		/// </summary>
		private void ResolveCaptionButtonAppearancePhaseDefaults( ref ResolveCaptionButtonAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Read once up front and used only by the Office 2003 block at the end, for the
			// OfficeXP pressed and final colours and the Windows Vista foreground rule.
			ToolbarStyle style = this.ToolbarsManager.StyleResolved;

			// This glow bookkeeping runs for every button style and before any default is written
			// in this call, so HavePropertiesBeenSet here sees only what the appearance held on
			// entry.
			switch ( phaseInfo.Phase )
			{
				case CaptionButtonAppearanceResolutionPhase.Initial:
					// The Initial phase resets the entry for this button id to false, so a value
					// recorded in an earlier pass does not carry over.
					this.SuppressGlowDictionary[phaseInfo.MenuId] = false;
					break;

				case CaptionButtonAppearanceResolutionPhase.Pressed:
					// The entry is updated only when the button is actually drawn pressed. It
					// becomes true when the appearance already reports BackColor, BackColor2 or
					// ImageBackground as set.
					if ( phaseInfo.DrawAsPressed )
						this.SuppressGlowDictionary[phaseInfo.MenuId] = appearance.HavePropertiesBeenSet( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.ImageBackground );
					break;

				case CaptionButtonAppearanceResolutionPhase.HotTrack:
					// HotTrack updates the entry only for a button that is active but not pressed,
					// so a pressed button keeps the value written by the Pressed phase.
					if ( false == phaseInfo.DrawAsPressed && phaseInfo.DrawAsActive )
						this.SuppressGlowDictionary[phaseInfo.MenuId] = appearance.HavePropertiesBeenSet( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.ImageBackground );
					break;
			}

			// The three style branches below exclude each other. Any other ButtonStyle goes
			// straight on to the RibbonDisplayOptions and Office 2003 blocks.
			if ( phaseInfo.ButtonStyle == UIElementButtonStyle.Office2010RibbonQuickAccessToolbarCaptionButton )
			{
				switch ( phaseInfo.Phase )
				{
					case CaptionButtonAppearanceResolutionPhase.HotTrack:
						// Each property follows the same pattern: act only if the caller requested
						// it and the appearance has no value yet, then clear its bit so later
						// blocks in this call skip it. If the appearance already had a value, the
						// bit stays set.
						if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								// In this branch the Close button gets its own fixed colours, and
								// every other button id uses the Office 2010 colour table.
								appearance.BackColor = phaseInfo.MenuId == SystemButtonId.Close
									? System.Drawing.Color.FromArgb(255, 132, 130)
									: Infragistics.Win.Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = phaseInfo.MenuId == SystemButtonId.Close
									? System.Drawing.Color.FromArgb(227, 97, 98)
									: Infragistics.Win.Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
						}

						// Hot tracking pairs the two background colours above with a Vertical
						// gradient style.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}

						// The border follows the same Close-or-table choice as the background
						// colours.
						if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = phaseInfo.MenuId == SystemButtonId.Close
									? System.Drawing.Color.FromArgb(155, 61, 61)
									: Infragistics.Win.Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						break;

					case CaptionButtonAppearanceResolutionPhase.Pressed:
						// Pressed mirrors HotTrack but uses the pressed colour-table entries and
						// its own Close-specific values.
						if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = phaseInfo.MenuId == SystemButtonId.Close
									? System.Drawing.Color.FromArgb(242, 119, 118)
									: Infragistics.Win.Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								// BackColor2 takes the Close-specific value for the Close button
								// and the pressed dark table entry for every other id.
								appearance.BackColor2 = appearance.BackColor2 = phaseInfo.MenuId == SystemButtonId.Close
									? System.Drawing.Color.FromArgb(218, 97, 99)
									: Infragistics.Win.Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								// Pressed uses a Circular gradient, where hot tracking uses
								// Vertical.
								appearance.BackGradientStyle = GradientStyle.Circular;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}

						// The pressed Close border uses the same fixed value as the hot-tracked
						// Close border; other ids take the pressed border colour from the table.
						if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = phaseInfo.MenuId == SystemButtonId.Close
									? System.Drawing.Color.FromArgb(155, 61, 61)
									: Infragistics.Win.Office2010ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						break;
					// Final gives every still-unresolved background and border property a
					// transparent value and no gradient. A button with no hot or pressed values
					// therefore gets no fill or frame from these defaults.
					case CaptionButtonAppearanceResolutionPhase.Final:
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
							{
								appearance.BorderColor2 = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}

							// In this branch only the RibbonDisplayOptions button gets a ForeColor
							// default, taken from the active caption-area colour. Other ids leave
							// ForeColor requested for later blocks.
							if ( phaseInfo.MenuId == SystemButtonId.RibbonDisplayOptions )
							{
								if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
								{
									appearance.ForeColor = Infragistics.Win.Office2010ColorTable.Colors.RibbonCaptionAreaActiveForeColor;
									requestedProps &= ~AppearancePropFlags.ForeColor;
								}
							}

							// ThemedElementAlpha is forced to transparent without a
							// HasPropertyBeenSet check. The XOR clears the bit because the test
							// just showed it is set.
							if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) > 0 )
							{
								appearance.ThemedElementAlpha = Alpha.Transparent;
								requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
							}
						}
						break;
				}
			}
			else if ( phaseInfo.ButtonStyle == UIElementButtonStyle.Office2013RibbonQuickAccessToolbarCaptionButton )
			{
				switch ( phaseInfo.Phase )
				{
					case CaptionButtonAppearanceResolutionPhase.Initial:
					{
						// Office 2013 Initial applies the inactive caption foreground only while
						// the caption is not drawn as active. When the caption is active, the bit
						// stays requested and this branch's Final phase assigns the active caption
						// foreground.
						if ( 0 < ( requestedProps & AppearancePropFlags.ForeColor ) && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) && false == this.DrawCaptionAsActive )
						{
							appearance.ForeColor = Infragistics.Win.Office2013ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
						break;
					}
					case CaptionButtonAppearanceResolutionPhase.HotTrack:
						{
							// Office 2013 hot and pressed states supply just one BackColor and the
							// selected-tab foreground. BackColor2, the gradient style and the
							// borders stay requested after these phases unless another block sets
							// them.
							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
							{
								if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
								{
									appearance.BackColor = Infragistics.Win.Office2013ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
									requestedProps &= ~AppearancePropFlags.BackColor;
								}
							}

							if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 )
							{
								if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
								{
									appearance.ForeColor = Infragistics.Win.Office2013ColorTable.Colors.SelectedTabForeColor;
									requestedProps &= ~AppearancePropFlags.ForeColor;
								}
							}
							break;
						}
					// Pressed differs from HotTrack only in the table entry used for BackColor.
					// The foreground is the same selected-tab colour.
					case CaptionButtonAppearanceResolutionPhase.Pressed:
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
							{
								if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
								{
									appearance.BackColor = Infragistics.Win.Office2013ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
									requestedProps &= ~AppearancePropFlags.BackColor;
								}
							}

							if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 )
							{
								if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
								{
									appearance.ForeColor = Infragistics.Win.Office2013ColorTable.Colors.SelectedTabForeColor;
									requestedProps &= ~AppearancePropFlags.ForeColor;
								}
							}
							break;
						}
					case CaptionButtonAppearanceResolutionPhase.Final:
						{
							// The Office 2013 Final phase clears the same background and border
							// properties as the Office 2010 one and also BorderColor3DBase.
							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
							{
								appearance.BorderColor2 = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}

							// A transparent BorderColor3DBase finishes the set of border colours
							// this branch leaves empty by default.
							if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
							{
								appearance.BorderColor3DBase = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
							}


							// Unlike the Office 2010 and 2007 branches, ForeColor here gets the
							// active caption-area colour for every button id, not only
							// RibbonDisplayOptions.
							if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
							{
								appearance.ForeColor = Infragistics.Win.Office2013ColorTable.Colors.RibbonCaptionAreaActiveForeColor;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}

							// Same forced transparent alpha as the other style branches; the XOR
							// clears the bit the test found set.
							if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) > 0 )
							{
								appearance.ThemedElementAlpha = Alpha.Transparent;
								requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
							}

							break;
						}
				}
			}
			else if ( phaseInfo.ButtonStyle == UIElementButtonStyle.Office2007RibbonQuickAccessToolbarCaptionButton )
			{
				// The Office 2007 branch puts the dark table entry in BackColor and the light one
				// in BackColor2, the reverse of the Office 2010 branch. It uses a
				// GlassCenterBright gradient and supplies three border colours.
				switch ( phaseInfo.Phase )
				{
					case CaptionButtonAppearanceResolutionPhase.HotTrack:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								// GlassCenterBright is used for both the hot-tracked and the
								// pressed state in this style.
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassCenterBright;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}

						// Office 2007 also fills BorderColor2 and the inner BorderColor3DBase,
						// which the Office 2010 branch does not set in its hot or pressed phases.
						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
							{
								appearance.BorderColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
							{
								appearance.BorderColor3DBase = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
								requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
							}
						}
						break;
					}
					// Pressed matches HotTrack step for step, swapping in the pressed table
					// entries.
					case CaptionButtonAppearanceResolutionPhase.Pressed:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassCenterBright;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
							{
								appearance.BorderColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 )
						{
							if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
							{
								appearance.BorderColor3DBase = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
								requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
							}
						}

						break;
					}
					// The Office 2007 Final phase makes every unresolved background and border
					// property transparent, as the Office 2013 branch does.
					case CaptionButtonAppearanceResolutionPhase.Final:
					{
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
							{
								appearance.BorderColor = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
							{
								appearance.BorderColor2 = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
							{
								appearance.BorderColor3DBase = System.Drawing.Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
							}

							// Only the RibbonDisplayOptions button gets a ForeColor here, from the
							// Office 2007 caption-area colour.
							if ( phaseInfo.MenuId == SystemButtonId.RibbonDisplayOptions )
							{
								if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
								{
									appearance.ForeColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionAreaForeColor;
									requestedProps &= ~AppearancePropFlags.ForeColor;
								}
							}

							// Forced transparent alpha; the XOR clears the bit that was just found
							// set.
							if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) > 0 )
							{
								appearance.ThemedElementAlpha = Alpha.Transparent;
								requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
							}
						}
						break;
					}
				}
			}

			// This block runs after the style branch, so any property that branch resolved already
			// has its bit cleared and is skipped here.
			if ( phaseInfo.MenuId == SystemButtonId.RibbonDisplayOptions )
			{
				// it should draw using office2007 style caption button regardless it was set in toolbarsmanager
				switch ( phaseInfo.Phase )
				{
					case CaptionButtonAppearanceResolutionPhase.HotTrack:
					{
						// For Office 2010 and 2013 styles, HotTrack returns from the whole method
						// here. Neither the rest of this block nor the Office 2003 block runs for
						// that phase.
						switch ( phaseInfo.ButtonStyle )
						{
							case UIElementButtonStyle.Office2010RibbonQuickAccessToolbarCaptionButton:
							case UIElementButtonStyle.Office2013RibbonQuickAccessToolbarCaptionButton:
								return;
							// Every other style, including ones not handled by the style branches
							// above, takes the Office 2007 hot-track values below, with the same
							// per-property pattern.
							default:
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
									{
										appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
										requestedProps &= ~AppearancePropFlags.BackColor;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
									{
										appearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
										requestedProps &= ~AppearancePropFlags.BackColor2;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
									{
										appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassCenterBright;
										requestedProps &= ~AppearancePropFlags.BackGradientStyle;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
									{
										appearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
										requestedProps &= ~AppearancePropFlags.BorderColor;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
									{
										appearance.BorderColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
										requestedProps &= ~AppearancePropFlags.BorderColor2;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
									{
										appearance.BorderColor3DBase = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
										requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
									}
								}
								break;
							}
						}
						break;
					}
					case CaptionButtonAppearanceResolutionPhase.Pressed:
					{
						// As in HotTrack, Office 2010 and 2013 styles return here from the whole
						// method for the Pressed phase, skipping the Office 2003 block.
						switch ( phaseInfo.ButtonStyle )
						{
							case UIElementButtonStyle.Office2010RibbonQuickAccessToolbarCaptionButton:
							case UIElementButtonStyle.Office2013RibbonQuickAccessToolbarCaptionButton:
								return;
							// Other styles take the Office 2007 pressed colours, border set and
							// GlassCenterBright gradient.
							default:
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
									{
										appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
										requestedProps &= ~AppearancePropFlags.BackColor;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
									{
										appearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
										requestedProps &= ~AppearancePropFlags.BackColor2;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
									{
										appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassCenterBright;
										requestedProps &= ~AppearancePropFlags.BackGradientStyle;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
									{
										appearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
										requestedProps &= ~AppearancePropFlags.BorderColor;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
									{
										appearance.BorderColor2 = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
										requestedProps &= ~AppearancePropFlags.BorderColor2;
									}
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 )
								{
									if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
									{
										appearance.BorderColor3DBase = Infragistics.Win.Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
										requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
									}
								}
								break;
							}
						}	
						break;
					}
					// Final has no style check, so for RibbonDisplayOptions it also runs for
					// Office 2010 and 2013. Its own transparent defaults only reach properties
					// their Final branches left unresolved.
					case CaptionButtonAppearanceResolutionPhase.Final:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
						{
							appearance.BackColor2 = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
						{
							appearance.BorderColor2 = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
						{
							appearance.BorderColor3DBase = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
						}
						// Forced transparent alpha, as in the style branches.
						if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) > 0 )
						{
							appearance.ThemedElementAlpha = Alpha.Transparent;
							requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
						}

						// Image, ImageVAlign and ImageHAlign are assigned without a
						// HasPropertyBeenSet check. An image already in the appearance is replaced
						// by the one ToolbarsManager.GetCaptionButtonImage returns for this
						// button.
						if ( ( requestedProps & AppearancePropFlags.Image ) > 0 )
						{
							appearance.Image = this.ToolbarsManager.GetCaptionButtonImage( SystemButtonId.RibbonDisplayOptions, false );
							requestedProps ^= AppearancePropFlags.Image;
						}

						// The image is centred vertically and horizontally. The bit tests above
						// each XOR guarantee the XOR clears rather than sets the flag.
						if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) > 0 )
						{
							appearance.ImageVAlign = VAlign.Middle;
							requestedProps ^= AppearancePropFlags.ImageVAlign;
						}

						if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) > 0 )
						{
							appearance.ImageHAlign = HAlign.Center;
							requestedProps ^= AppearancePropFlags.ImageHAlign;
						}
						break;
					}
				}
			}

			#region Office2003 ColorTable Appearance Defaults

			// The Office 2003 colour-table block applies whenever OS themes are not resolved,
			// whatever button style was handled above, and it sees the mask as the earlier blocks
			// left it.
			if ( false == this.ToolbarsManager.UseOsThemesResolved )
			{
				// MSColors may be null. Most assignments below are guarded by a null test, and
				// some fall back to XPItemColor or ToolbarsManager defaults.
				MicrosoftColorTable msColors = this.MSColors;

				switch ( phaseInfo.Phase )
				{
					// Initial supplies nothing in this block.
					case CaptionButtonAppearanceResolutionPhase.Initial:
						break;
					// Hot tracking uses the colour table's not-pressed highlight gradient, light
					// to dark, with a Vertical style. Nothing is set here without a table.
					case CaptionButtonAppearanceResolutionPhase.HotTrack:
						if ( null != msColors )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = msColors.HighlightNotPressedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = msColors.HighlightNotPressedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}
						break;

					case CaptionButtonAppearanceResolutionPhase.Pressed:
						if ( null != msColors )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
							{
								// An active pressed button gets the highlight-pressed colours, and
								// a pressed but inactive one gets the plain pressed colours.
								if ( phaseInfo.DrawAsActive )
									appearance.BackColor = msColors.HighlightPressedGradientLight;
								else
									appearance.BackColor = msColors.PressedGradientLight;

								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
							{
								if ( phaseInfo.DrawAsActive )
									appearance.BackColor2 = msColors.HighlightPressedGradientDark;
								else
									appearance.BackColor2 = msColors.PressedGradientDark;

								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							// For menu item buttons the pressed borders always come from the
							// Windows Vista colour table, whichever table msColors holds.
							if ( Infragistics.Win.UIElementButtonStyle.MenuItemButton == phaseInfo.ButtonStyle )
							{
								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
								{
									appearance.BorderColor = ( Infragistics.Win.WindowsVistaColorTable.Colors as MicrosoftColorTable ).ToolBorderMouseDown;
									requestedProps &= ~AppearancePropFlags.BorderColor;
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor2 ) )
								{
									appearance.BorderColor2 = Infragistics.Win.WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
									requestedProps &= ~AppearancePropFlags.BorderColor2;
								}
							}
						}

						// With the OfficeXP style, BackColor is set even when msColors is null. If
						// the colour-table path above already set it, its bit is clear and this is
						// skipped.
						if ( ToolbarStyle.OfficeXP == style && ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) ) )
						{
							if ( phaseInfo.DrawAsActive )
								appearance.BackColor = XPItemColor.HighlightMouseOver;
							else
								appearance.BackColor = XPItemColor.HighlightStateToolPressed;
							requestedProps &= ~AppearancePropFlags.BackColor;
						} 
						break;

					// Tool acts only for an active button with a non-Office2000 style. Unlike most
					// phases it assigns without checking HasPropertyBeenSet, so it replaces values
					// already in the appearance.
					case CaptionButtonAppearanceResolutionPhase.Tool:
						if ( phaseInfo.DrawAsActive && this.ToolbarsManager.IsNonOffice2000Style )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								appearance.BackColor = XPItemColor.HighlightMouseOver;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								if ( null != msColors )
								{
									// Pressed and active gives ToolBorderMouseDown, and active
									// alone gives ToolBorderHighlight. Without a colour table,
									// XPItemColor.HighlightBorder is used instead.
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

							if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
							{
								// A BorderColor2 is only assigned when msColors is a Windows Vista
								// table; this test is false when msColors is null.
								if ( msColors is WindowsVistaColorTable )
								{
									if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed )
										appearance.BorderColor2 = Infragistics.Win.WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
									else if ( phaseInfo.DrawAsActive )
										appearance.BorderColor2 = Infragistics.Win.WindowsVistaColorTable.Colors.ToolBorderHighlight2;
								}
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}
						}
						break;

					// ToolOwner takes the foreground from the colour table, then empties the
					// background: transparent colour, no gradient, no hatch and null background
					// images.
					case CaptionButtonAppearanceResolutionPhase.ToolOwner:
						if ( null != msColors )
						{
							if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
							{
								// The Windows Vista style always gets ToolForecolor. Other styles
								// take the highlight-pressed foreground when active and pressed,
								// and the highlight foreground when active only.
								if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed
									&& style != ToolbarStyle.WindowsVista )
									appearance.ForeColor = msColors.ToolHighlightPressedForecolor;
								else if ( phaseInfo.DrawAsActive && style != ToolbarStyle.WindowsVista )
									appearance.ForeColor = msColors.ToolHighlightForecolor;
								else
									appearance.ForeColor = msColors.ToolForecolor;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}
						}

						// These background resets skip the HasPropertyBeenSet check, so they also
						// override values already in the appearance.
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ( ( requestedProps & AppearancePropFlags.BackHatchStyle ) != 0 )
						{
							appearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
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

					// In Final, a maximized MDI child gets its back and border colours from
					// ToolbarsManager defaults or the colour table. Any other button gets Office
					// 2007 ribbon caption colours chosen by state: pressed first, then active,
					// then transparent.
					case CaptionButtonAppearanceResolutionPhase.Final:
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
							{
								// OfficeXP uses a lightened default back colour. Other styles use
								// transparent when a colour table exists, and the plain default
								// back colour when it does not.
								if (style == ToolbarStyle.OfficeXP)
									appearance.BackColor = UltraToolbarsManager.LightenColor(ToolbarsManager.DefaultBackColor);
								else if (this.MSColors != null)
									appearance.BackColor = Color.Transparent;
								else
									appearance.BackColor = ToolbarsManager.DefaultBackColor;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
						}
						else if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							// A button that is both pressed and active takes the pressed colour,
							// because DrawAsPressed is tested first.
							if (phaseInfo.DrawAsPressed)
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
							else if (phaseInfo.DrawAsActive)
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
							else
								appearance.BackColor = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						// BackColor2 has no maximized-MDI case and follows the pressed, active,
						// transparent order for every button.
						if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
						{
							if (phaseInfo.DrawAsPressed)
								appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							else if (phaseInfo.DrawAsActive)
								appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							else
								appearance.BackColor2 = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						// The foreground falls back to ToolbarsManager.DefaultForeColor for every
						// button.
						if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
						{
							appearance.ForeColor = ToolbarsManager.DefaultForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						if (phaseInfo.IsMaximizedMdiChild)
						{
							if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
							{
								// A maximized MDI child's border uses the table's ToolBorder, or
								// the default foreground colour when there is no table.
								if (MSColors != null)
									appearance.BorderColor = MSColors.ToolBorder;
								else
									appearance.BorderColor = ToolbarsManager.DefaultForeColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						else if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							if (phaseInfo.DrawAsPressed)
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
							else if (phaseInfo.DrawAsActive)
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
							else
								appearance.BorderColor = System.Drawing.Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						// The image and the text are both centred horizontally and vertically
						// unless the appearance already sets their alignment.
						if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
						{
							appearance.ImageHAlign = HAlign.Center;
							requestedProps &= ~AppearancePropFlags.ImageHAlign;
						}
						if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
						{
							appearance.ImageVAlign = VAlign.Middle;
							requestedProps &= ~AppearancePropFlags.ImageVAlign;
						}
						if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
						{
							appearance.TextHAlign = HAlign.Center;
							requestedProps &= ~AppearancePropFlags.TextHAlign;
						}
						if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
						{
							appearance.TextVAlign = VAlign.Middle;
							requestedProps &= ~AppearancePropFlags.TextVAlign;
						}

						// Any pressed or active button gets GlassCenterBright, matching the Office
						// 2007 colours chosen above; an idle button gets no gradient.
						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							if (phaseInfo.DrawAsPressed || phaseInfo.DrawAsActive)
								appearance.BackGradientStyle = GradientStyle.GlassCenterBright;
							else
								appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						// BorderColor2 and BorderColor3DBase use the same pressed, active,
						// transparent order, with no maximized-MDI case.
						if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
						{
							if (phaseInfo.DrawAsPressed)
								appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
							else if (phaseInfo.DrawAsActive)
								appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
							else
								appearance.BorderColor2 = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor3DBase) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
						{
							if (phaseInfo.DrawAsPressed)
								appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
							else if (phaseInfo.DrawAsActive)
								appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
							else
								appearance.BorderColor3DBase = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
						}

						// Forced transparent alpha, as in the blocks above.
						if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
						{
							appearance.ThemedElementAlpha = Alpha.Transparent;
							requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
						}

						// Clears a fixed set of flag bits from the mask without assigning those
						// properties, so the caller sees them as resolved. The constant is cast
						// directly to AppearancePropFlags.
						requestedProps &= ~(AppearancePropFlags)0x3E00008L;
						break;
				}
			}

			#endregion //Office2003 ColorTable Appearance Defaults
		}
	}
}
