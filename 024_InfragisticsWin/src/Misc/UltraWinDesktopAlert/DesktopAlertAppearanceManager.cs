/*
 * Works out the final look of each part of a desktop alert: its caption, text and footer links,
 * its alert and stock buttons, the grip area, the caption area and the window. Each public resolve
 * method fills only the properties flagged in requestedProps. It first points the one shared
 * AppStylingInfo at the role for that part. Then it walks the resolution phases from the most
 * specific state to the final defaults, stopping once every flag is cleared. Within a phase, the
 * application style and the alert's own appearances are merged in the order the role's resolution
 * info dictates. State-specific and style-specific defaults fill whatever is still unresolved.
 */
#region Using directives

using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinNavigationBar;

#endregion // Using directives

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	// Resolves the appearances used by the desktop alert's elements.
	// 
    internal class DesktopAlertAppearanceManager
	{
		#region Private Variables

		/// <summary>
		/// Owner whose appearances, style settings, image manager and fixed size feed every
		/// resolution below.
		/// </summary>
		private UltraDesktopAlert desktopAlert;
		/// <summary>
		/// Single instance shared by all resolve methods; each public method reinitializes it with
		/// its own role id before resolving, so its UIRole always reflects the most recent call.
		/// </summary>
		private AppStylingInfo appStylingInfo;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// The styling info is built once from the alert's component role; only its role id and
		/// order flags change afterwards.
		/// </summary>
		internal DesktopAlertAppearanceManager( UltraDesktopAlert desktopAlert )
		{
			this.desktopAlert = desktopAlert;
			this.appStylingInfo = new AppStylingInfo( this.desktopAlert.ComponentRole as UltraDesktopAlertRole );
		}

		#endregion // Constructor
	
		#region ShouldDrawSplitClientArea
		
		/// <summary>
		/// True when neither the application style nor the alert's Appearance supplies any of the
		/// probed properties for the client area.
		/// </summary>
		public bool ShouldDrawSplitClientArea
		{
			get
			{
				// The Office 2007 style never draws the split client area, whatever appearances
				// are set.
				if ( DesktopAlertStyle.Office2007 == this.desktopAlert.StyleResolved )
					return false;

				// The probe set is kept unchanged in origRequestedProps so it can be compared with
				// what is left after resolution.
				AppearancePropFlags origRequestedProps = AppearancePropFlags.BackGradientStyle
					| (AppearancePropFlags)0x1000L
					| (AppearancePropFlags)0x100000000L;
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags requestedProps = origRequestedProps;
				// Passing false skips the Final phase, so fallback defaults can't clear the flags
				// and the probe sees only style and user settings.
				this.ResolveWindowAppearance( ResolveWindowAppearanceContext.ClientArea,
					ref appData, ref requestedProps, false );

				// Any cleared bit means some source supplied that property; for example, setting
				// BackGradientStyle on the alert's Appearance clears that bit and yields false.
				return requestedProps == origRequestedProps;
			}
		}

		#endregion // ShouldDrawSplitClientArea

		#region FormattedText

		/// <summary>
		/// Shorthand that treats the text as a link and uses the full-defaults overload below.
		/// </summary>
		public void ResolveFormattedTextAppearance( DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state )
		{
			this.ResolveFormattedTextAppearance( linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state );
		}

		/// <summary>
		/// Full ultimate defaults and font size verification, without the measurement overrides.
		/// </summary>
		public void ResolveFormattedTextAppearance( DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state )
		{
			this.ResolveFormattedTextAppearance( linkType, linkStatus, ref appData, ref requestedProps, state, true, true, false );
		}

		/// <summary>
		/// Lets callers control defaults, size checking and measurement while assuming the text is
		/// a link.
		/// </summary>
		public void ResolveFormattedTextAppearance( DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement )
		{
			this.ResolveFormattedTextAppearance( linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state, provideUltimateDefaults, verifyFontSize, resolveForMeasurement );
		}

		/// <summary>
		/// Main link resolution: walks the phases for the link's role, then optionally evens out
		/// the font size and forces measurement styles.
		/// </summary>
		public void ResolveFormattedTextAppearance( DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement )
		{
			// The link type picks the application styling role, so caption, text and footer links
			// can be styled separately.
			this.appStylingInfo.Initialize( UltraDesktopAlertRole.ToRoleId( linkType ) );
			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;
			for ( int i = (int)AppearanceResolutionPhase.First; i <= (int)AppearanceResolutionPhase.Last; i++ )
			{
				// Once every requested property is resolved, later phases have nothing to add.
				if ( requestedProps == 0 )
					break;
				phase = (AppearanceResolutionPhase)i;
				// Links don't get a pressed phase.
				if ( phase != AppearanceResolutionPhase.Pressed )
				{
					// Without ultimate defaults, the Final phase is skipped and unresolved
					// properties stay flagged for the caller.
					if ( provideUltimateDefaults || phase != AppearanceResolutionPhase.Final )
						this.ResolveFormattedTextAppearancePhase( linkType, linkStatus, phase, this.appStylingInfo, ref appData, ref requestedProps, state, provideUltimateDefaults );
				}
			}

			// Runs after the phases, so the size it writes replaces whatever size the phases
			// resolved.
			if ( verifyFontSize )
				this.VerifyLinkAppearanceForFontSize( ref appData, linkType );

			if ( resolveForMeasurement )
			{
				// Forcing bold as well means the measured extent matches the heaviest rendering,
				// whatever state the link is later drawn in.
				appData.FontData.Bold = DefaultableBoolean.True;

				// Since the links don't necessarily have to be underlined, that causes
				// geometry calculation to be off. Always treat links as if they were 
				// underlined for geometry calculation only.

				appData.FontData.Underline = DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Resolves one phase for a link. HotTracked acts only when the state carries the
		/// hot-tracked bit, Normal always merges the normal appearances, and Final merges the
		/// fallback defaults.
		/// </summary>
		private void ResolveFormattedTextAppearancePhase( DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, AppearanceResolutionPhase phase, 
			AppStylingInfo appStylingInfo, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state
			, bool provideUltimateDefaults )
		{
			bool isCaptionLink = linkType == DesktopAlertLinkType.Caption;
			bool isTextLink = linkType == DesktopAlertLinkType.Text;
			bool isFooterTextLink = linkType == DesktopAlertLinkType.Footer;
			bool isOffice2007 = this.desktopAlert.IsOffice2007Style;
			// Tests a flag bit, so a combined state that includes HotTracked still counts as hot
			// tracked.
			bool isHotTracked = 0 != ( FormattedTextUIState.HotTracked & state );
			RoleState roleState = UltraDesktopAlertRole.ToRoleState( state );

			// These three flags come from the role's resolution order info and decide whether the
			// style is merged before the control's appearances, after them, or both.
			bool useControlInfo = appStylingInfo.UseControlInfo;
			bool appStylingBefore = appStylingInfo.AppStylingBefore;
			bool appStylingAfter = appStylingInfo.AppStylingAfter;
			UIRole uiRole = appStylingInfo.UIRole;

			AppearanceData defaultValue = new AppearanceData( );
			AppearanceBase appearance = null;
			switch ( phase )
			{
				case AppearanceResolutionPhase.HotTracked:
					if ( isHotTracked )
					{
						// Each merge fills only properties still flagged and clears them, so
						// whichever source runs first for a property wins.
						if ( appStylingBefore )
							ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

						if ( useControlInfo )
						{
							// Only the appearance that matches the link type is used; an unset
							// appearance for that type leaves the flags for later sources.
							if ( isCaptionLink && this.desktopAlert.HasCaptionHotTrackAppearance )
								appearance = this.desktopAlert.CaptionHotTrackAppearance;
							else if ( isTextLink && this.desktopAlert.HasTextHotTrackAppearance )
								appearance = this.desktopAlert.TextHotTrackAppearance;
							else if ( isFooterTextLink && this.desktopAlert.HasFooterTextHotTrackAppearance )
								appearance = this.desktopAlert.FooterTextHotTrackAppearance;

							if ( null != appearance )
								appearance.MergeData( ref appData, ref requestedProps );
						}

						if ( appStylingAfter )
							ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

						// Provide the state specific defaults so that the values used in the
						// normal state are not used for the hot tracked state as well.
						// 
						if ( provideUltimateDefaults )
							this.ProvideStateSpecificLinkAppearanceUltimateDefaults(
								linkType, linkStatus, FormattedTextUIState.HotTracked, ref appData, ref requestedProps );
					}

					break;
				// This is the base layer for every state, and it runs after the hot-tracked phase
				// has taken its share of properties.
				case AppearanceResolutionPhase.Normal:
					if ( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					if ( useControlInfo )
					{
						if ( isCaptionLink && this.desktopAlert.HasCaptionAppearance )
							appearance = this.desktopAlert.CaptionAppearance;
						else if ( isTextLink && this.desktopAlert.HasTextAppearance )
							appearance = this.desktopAlert.TextAppearance;
						else if ( isFooterTextLink && this.desktopAlert.HasFooterTextAppearance )
							appearance = this.desktopAlert.FooterTextAppearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if ( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					break;
				case AppearanceResolutionPhase.Final:
					// Use SystemColors rather than the control's ForeColor because the end user can set the 
					// ForeColor property to anything.
					// 
					if ( provideUltimateDefaults )
					{
						// A HasLink status gets no default ForeColor or Underline here, so the
						// caller's values or the inherited ones apply.
						bool hasLink = FormattedTextLinkStatus.HasLink == linkStatus;

						defaultValue.BackColor = Color.Transparent;
						defaultValue.BackColor2 = Color.Transparent;

						// Footer text outside Office 2007 gets the Live Messenger footer color;
						// every other case gets the system window text color.
						if ( ! hasLink )
							defaultValue.ForeColor = isOffice2007 || ! isFooterTextLink ? 
								SystemColors.WindowText : WindowsLiveMessengerColors.FooterTextForeColor;

						// Caption text is bold and left aligned; its vertical alignment is Middle
						// for Office 2007 and Bottom otherwise.
						if ( isCaptionLink )
						{
							defaultValue.FontData.Bold = DefaultableBoolean.True;
							defaultValue.TextHAlign = HAlign.Left;
							defaultValue.TextVAlign = isOffice2007 ? VAlign.Middle : VAlign.Bottom;
						}
						else if ( isTextLink )
						{
							defaultValue.FontData.Bold = DefaultableBoolean.False;
							defaultValue.TextHAlign = isOffice2007 ? HAlign.Left : HAlign.Right;
							defaultValue.TextVAlign = isOffice2007 ? VAlign.Top : VAlign.Bottom;
						}
						else if ( isFooterTextLink )
						{
							defaultValue.FontData.Bold = DefaultableBoolean.False;
							defaultValue.TextHAlign = HAlign.Center;
							defaultValue.TextVAlign = VAlign.Middle;
						}

						// Example: a hot tracked Text link in the Live Messenger style is neither
						// Office 2007 nor a footer link, so it gets Underline False.
						if ( ! hasLink )
						{
							// In Office 2007 style the footer text link is not underlined when it's
							// not hot tracked.
							// 
							if ( isHotTracked && ( isOffice2007 | isFooterTextLink ) )
								defaultValue.FontData.Underline = DefaultableBoolean.True;
							else
								defaultValue.FontData.Underline = DefaultableBoolean.False;
						}

						// A fixed height trims at any character, since the text can't grow to fit;
						// otherwise trimming happens at word boundaries.
						if ( this.desktopAlert.FixedSizeResolved.Height > 0 )
							defaultValue.TextTrimming = TextTrimming.EllipsisCharacter;
						else
							defaultValue.TextTrimming = TextTrimming.EllipsisWord;
						
						// Defaults fill only the properties still requested after the earlier
						// phases.
						AppearanceData.Merge( ref appData, ref defaultValue, ref requestedProps );
					}
					break;
			}


		}

		/// <summary>
		/// Gives hot-tracked links values of their own, so properties left unset for that state
		/// don't fall through to the normal-state defaults of the Final phase.
		/// </summary>
		private void ProvideStateSpecificLinkAppearanceUltimateDefaults( 
			DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, 
			FormattedTextUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Nothing to do when all properties are resolved or the state is Normal; only the
			// hot-tracked bit is acted on below.
			if ( 0 == requestedProps || FormattedTextUIState.Normal == state )
				return;

			bool isOffice2007 = this.desktopAlert.IsOffice2007Style;
			bool isCaptionLink = linkType == DesktopAlertLinkType.Caption;
			bool isTextLink = linkType == DesktopAlertLinkType.Text;
			bool isFooterTextLink = linkType == DesktopAlertLinkType.Footer;
			bool isHotTracked = 0 != ( FormattedTextUIState.HotTracked & state );
			bool isLink = FormattedTextLinkStatus.IsLink == linkStatus;
			bool noLink = FormattedTextLinkStatus.NoLink == linkStatus;

			AppearancePropFlags localFlags = 0;

			if ( isHotTracked )
			{
				localFlags = AppearancePropFlags.ForeColor;
				// Only an Office 2007 link with IsLink status turns blue on hover; other hovered
				// links keep the ForeColor flag for the Final phase.
				if ( 0 != ( requestedProps & localFlags ) && isOffice2007
					& isLink )
				{
					appData.ForeColor = Color.Blue;
					requestedProps &= ~localFlags;
				}
				

				localFlags = AppearancePropFlags.FontBold;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					// Hovering doesn't change the weight: caption links stay bold and the others
					// stay regular.
					appData.FontData.Bold = isCaptionLink ? DefaultableBoolean.True : DefaultableBoolean.False;
					requestedProps &= ~localFlags;
				}


				localFlags = AppearancePropFlags.FontUnderline;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					// NoLink is never underlined. An IsLink link is underlined only in Office 2007
					// or when it is a footer link. Any other case keeps the flag, so the Final
					// phase decides it.
					if ( noLink )
					{
						appData.FontData.Underline = DefaultableBoolean.False;
						requestedProps &= ~localFlags;
					}
					else if ( isLink && ( isOffice2007 | isFooterTextLink ) )
					{
						appData.FontData.Underline = DefaultableBoolean.True;
						requestedProps &= ~localFlags;
					}
				}

				localFlags = AppearancePropFlags.Cursor;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					// The hand cursor follows the same rule as the underline, and the flag is
					// always cleared here, so the Final phase never supplies a cursor for a
					// hovered link.
					if ( isLink && ( isOffice2007 | isFooterTextLink ) )
						appData.Cursor = System.Windows.Forms.Cursors.Hand;
					else
						appData.Cursor = System.Windows.Forms.Cursors.Default;

					requestedProps &= ~localFlags;
				}
			}
		}

		#endregion // FormattedText

		#region AlertButton

		/// <summary>
		/// Uses ultimate defaults by default.
		/// </summary>
		public void ResolveAlertButtonAppearance( UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state )
		{
			this.ResolveAlertButtonAppearance( button, ref appData, ref requestedProps, state, true );
		}

		/// <summary>
		/// Resolves a user-defined alert button; its own Appearance is consulted in the Normal
		/// phase.
		/// </summary>
		public void ResolveAlertButtonAppearance( UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, bool provideUltimateDefaults )
		{
			this.appStylingInfo.Initialize( UltraDesktopAlertRole.ToRoleId( DesktopAlertButtonType.AlertButton ) );
			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;
			// Unlike links, buttons run all four phases, including Pressed.
			for ( int i = (int)AppearanceResolutionPhase.First; i <= (int)AppearanceResolutionPhase.Last; i++ )
			{
				if ( requestedProps == 0 )
					break;
				phase = (AppearanceResolutionPhase)i;

				// Skipping Final leaves unresolved properties flagged for the caller.
				if ( provideUltimateDefaults || phase != AppearanceResolutionPhase.Final )
					this.ResolveButtonAppearancePhase( button, this.appStylingInfo, phase, ref appData, ref requestedProps, state, DesktopAlertButtonType.AlertButton, provideUltimateDefaults );
			}
		}

		/// <summary>
		/// Stock buttons have no button object, so null is passed and per-button appearances are
		/// never consulted; ultimate defaults are always applied.
		/// </summary>
		public void ResolveStockButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType )
		{
			this.appStylingInfo.Initialize( UltraDesktopAlertRole.ToRoleId( buttonType ) );
			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;
			for ( int i = (int)AppearanceResolutionPhase.First; i <= (int)AppearanceResolutionPhase.Last; i++ )
			{
				if ( requestedProps == 0 )
					break;
				phase = (AppearanceResolutionPhase)i;

				this.ResolveButtonAppearancePhase( null, this.appStylingInfo, phase, ref appData, ref requestedProps, state, buttonType, true );
			}
		}

		/// <summary>
		/// Resolves one phase for a button. Pressed and HotTracked act only when their state bit is
		/// set. For stock buttons, the image flags are hidden while the control's appearances merge
		/// and then restored, so those appearances can't replace the stock glyph.
		/// </summary>
		private void ResolveButtonAppearancePhase( UltraDesktopAlertButton button, AppStylingInfo appStylingInfo, AppearanceResolutionPhase phase, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType, bool provideUltimateDefaults )
		{
			bool isHotTracked = 0 != ( ButtonUIState.HotTracked & state );
			bool isPressed = 0 != ( ButtonUIState.Pressed & state );
			bool isOffice2007 = this.desktopAlert.IsOffice2007Style;
			// Every button type except AlertButton counts as a stock button.
			bool isStockButton = !( buttonType == DesktopAlertButtonType.AlertButton );
			// Some appearance props remove the background image which is what we are getting the appearance for.
			//
			AppearancePropFlags imagePropFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageBackgroundStyle;
			// Remembers which image flags were actually removed, so only those are restored.
			AppearancePropFlags removedProps = 0;

			RoleState roleState = UltraDesktopAlertRole.ToRoleState( state );
			
			bool useControlInfo = appStylingInfo.UseControlInfo;
			bool appStylingBefore = appStylingInfo.AppStylingBefore;
			bool appStylingAfter = appStylingInfo.AppStylingAfter;
			UIRole uiRole = appStylingInfo.UIRole;

			AppearanceData defaultValue = new AppearanceData( );
			AppearanceBase appearance = null;
			switch ( phase )
			{
				case AppearanceResolutionPhase.Pressed:
					if ( isPressed )
					{
						if ( appStylingBefore )
							ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

                        // In the Pressed phase the image flags are hidden after the style-before
                        // merge, so only the control's pressed appearance is kept from setting the
                        // image.
                        if (isStockButton)
                            removedProps = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imagePropFlags); 

						if( useControlInfo )
						{
							appearance = this.desktopAlert.HasButtonPressedAppearance ? this.desktopAlert.ButtonPressedAppearance : null;
							if (null != appearance)
								appearance.MergeData( ref appData, ref requestedProps );
						}
							
						// Restore the removed props.
						// 
						if ( isStockButton && removedProps != 0 )
							DesktopAlertUtilities.RestoreAppearancePropFlags( ref requestedProps, removedProps );


						if ( appStylingAfter )
							ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

						if ( provideUltimateDefaults )
						{
							// Pin button doesn't really get a pressed state in actual windows live 
							// messenger style. Create a hot tracked state pin button instead. In other 
							// words we want to show the shade behind pin button whether it is pressed or
							// hot tracked.
							// 
							ButtonUIState pressedState = (ButtonUIState)(
								buttonType == DesktopAlertButtonType.PinButton ? state : ButtonUIState.Pressed );

							this.ProvideStateSpecificButtonAppearanceUltimateDefaults(
								buttonType, pressedState, ref appData, ref requestedProps );
						}
					}

					break;
				case AppearanceResolutionPhase.HotTracked:
					if ( isHotTracked )
					{
                        // In the HotTracked phase the image flags are hidden before the
                        // style-before merge and stay hidden until after the style-after merge.
                        if (isStockButton)
                            removedProps = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imagePropFlags); 

						if ( appStylingBefore )
							ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );
						
						if ( useControlInfo )
						{
							appearance = this.desktopAlert.HasButtonHotTrackAppearance ? this.desktopAlert.ButtonHotTrackAppearance : null;
							if ( null != appearance )
								appearance.MergeData( ref appData, ref requestedProps );
						}
	
						if ( appStylingAfter )
							ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

						// Restore the removed props.
						// 
						if ( isStockButton && removedProps != 0 )
							DesktopAlertUtilities.RestoreAppearancePropFlags( ref requestedProps, removedProps );

						// Provide the state specific defaults so that the values used in the
						// normal state are not used for the hot tracked state as well.
						// 
						if ( provideUltimateDefaults )
							this.ProvideStateSpecificButtonAppearanceUltimateDefaults(
								buttonType, ButtonUIState.HotTracked, ref appData, ref requestedProps );
					}
					break;
				case AppearanceResolutionPhase.Normal:
					// A button's own Appearance merges first, ahead of both the style-before merge
					// and the alert-wide ButtonAppearance, so it takes precedence over them.
					if ( useControlInfo )
					{
						appearance = null != button && button.HasAppearance ? button.Appearance : null;
						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if ( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

                    // The image flags are hidden only around the alert-wide ButtonAppearance; the
                    // per-button appearance above has already run.
                    if (isStockButton)
                        removedProps = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imagePropFlags); 

					if ( useControlInfo && this.desktopAlert.HasButtonAppearance )
					{
                        appearance = this.desktopAlert.HasButtonAppearance ? this.desktopAlert.ButtonAppearance : null;
						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}
													
					// Restore the removed props.
					// 
					if ( isStockButton && removedProps != 0 )
						DesktopAlertUtilities.RestoreAppearancePropFlags( ref requestedProps, removedProps );

					if ( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					break;
				case AppearanceResolutionPhase.Final:
					if ( provideUltimateDefaults )
					{
						Office2007ColorTable colorTable = Office2007ColorTable.Colors;

						// Use SystemColors rather than the control's ForeColor because the end user can set the 
						// ForeColor property to anything.
						// 
						defaultValue.BackColor = Color.Transparent;
						defaultValue.BackColor2 = Color.Transparent;
						defaultValue.ForeColor = isOffice2007 ? 
							SystemColors.ControlText : WindowsLiveMessengerColors.CloseButtonForeColor;
						defaultValue.BackGradientStyle = GradientStyle.Vertical;
						defaultValue.ThemedElementAlpha = Alpha.Opaque;
						
						defaultValue.BorderColor = Color.Transparent;

						// Only user alert buttons get a default image; stock buttons are left to
						// supply their own glyph.
						if ( buttonType == DesktopAlertButtonType.AlertButton )
							defaultValue.Image = this.desktopAlert.ImageManager.GetBitmap( 
								ImageName.Default_Button_16 );

						// ImageHAlign and ImageVAlign are written directly, so they don't depend
						// on the merge below.
						AppearancePropFlags localFlags = AppearancePropFlags.ImageHAlign;
						if ( 0 != ( requestedProps & localFlags ) )
						{
							appData.ImageHAlign = HAlign.Right;
							requestedProps &= ~localFlags;
						}

						localFlags = AppearancePropFlags.ImageVAlign;
						if ( 0 != ( requestedProps & localFlags ) )
						{
							appData.ImageVAlign = VAlign.Middle;
							requestedProps &= ~localFlags;
						}


						// Transparent back and border colors are used unless a hot-tracked or
						// pressed default has already taken those properties.
						AppearanceData.Merge( ref appData, ref defaultValue, ref requestedProps );
					}
					break;
			}

		}
	   
		/// <summary>
		/// Gives hovered and pressed buttons colors of their own. The pressed block runs first, and
		/// each assignment clears its flag, so pressed values win when both bits are set.
		/// </summary>
		private void ProvideStateSpecificButtonAppearanceUltimateDefaults( 
			DesktopAlertButtonType buttonType, ButtonUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( 0 == requestedProps || ButtonUIState.Normal == state )
				return;

			bool isOffice2007 = this.desktopAlert.IsOffice2007Style;
			bool isHotTracked = 0 != ( ButtonUIState.HotTracked & state );
			bool isPressed = 0 != ( ButtonUIState.Pressed & state );
			bool isStockButton = !( buttonType == DesktopAlertButtonType.AlertButton );
			Office2007ColorTable colorTable = Office2007ColorTable.Colors;
			AppearancePropFlags localFlags = 0;

			if ( isPressed )
			{
				localFlags = AppearancePropFlags.ForeColor;
				// Outside Office 2007, a pin button that is pressed but not hot tracked keeps the
				// normal gray; every other pressed button uses the hot-tracked blue.
				if ( 0 != ( requestedProps & localFlags ) && ! isOffice2007 )
				{
					appData.ForeColor = buttonType == DesktopAlertButtonType.PinButton && ! isHotTracked ? 
						WindowsLiveMessengerColors.CloseButtonForeColor 
						: WindowsLiveMessengerColors.CloseButtonForeColorHotTracked;
					requestedProps &= ~localFlags;
				}
				

				localFlags = AppearancePropFlags.BackColor;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					appData.BackColor = isOffice2007 ?
						colorTable.HighlightPressedGradientDark : Color.Transparent;

					requestedProps &= ~localFlags;
				}

				localFlags = AppearancePropFlags.BackColor2;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					// BackColor2 is only supplied for Office 2007; otherwise it stays requested
					// and the Final phase makes it Transparent.
					if ( isOffice2007 )
					{
						appData.BackColor2 = colorTable.HighlightPressedGradientLight;
						requestedProps &= ~localFlags;
					}
				}

				localFlags = AppearancePropFlags.BorderColor;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					// Example: a pressed close button in Office 2007 gets the pressed gradient
					// from dark to light, this border color, a ForwardDiagonal gradient and a hand
					// cursor, while its ForeColor falls through to ControlText in Final.
					appData.BorderColor = isOffice2007 ?
						colorTable.OutlookNavPaneCollapsedGroupAreaSelectedBackColor : Color.Transparent;

					requestedProps &= ~localFlags;
				}
			}

			if ( isHotTracked )
			{
				localFlags = AppearancePropFlags.ForeColor;
				if ( 0 != ( requestedProps & localFlags ) && ! isOffice2007 )
				{
					appData.ForeColor = WindowsLiveMessengerColors.CloseButtonForeColorHotTracked;
					requestedProps &= ~localFlags;
				}

				localFlags = AppearancePropFlags.BackColor;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					// The hot-tracked gradient runs from light to dark, the reverse of the pressed
					// order.
					appData.BackColor = isOffice2007 ?
						colorTable.HighlightNotPressedGradientLight : Color.Transparent;

					requestedProps &= ~localFlags;
				}

				localFlags = AppearancePropFlags.BackColor2;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					if ( isOffice2007 )
					{
						appData.BackColor2 = colorTable.HighlightNotPressedGradientDark;
						requestedProps &= ~localFlags;
					}
				}

				localFlags = AppearancePropFlags.BorderColor;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					appData.BorderColor = isOffice2007 ?
						colorTable.OutlookNavPaneCollapsedGroupAreaSelectedBackColor : Color.Transparent;

					requestedProps &= ~localFlags;
				}
			}

			// The diagonal gradient and the hand cursor apply only in Office 2007 while the button
			// is hot tracked or pressed.
			if ( isOffice2007 && ( isHotTracked | isPressed ) )
			{
				localFlags = AppearancePropFlags.BackGradientStyle;
				if ( 0 != ( requestedProps & localFlags ) )
				{
					appData.BackGradientStyle = GradientStyle.ForwardDiagonal;
					requestedProps &= ~localFlags;
				}

				// Only the close and drop-down buttons get the hand cursor here; other buttons
				// leave the flag for later sources.
				if ( buttonType == DesktopAlertButtonType.CloseButton ||
					 buttonType == DesktopAlertButtonType.DropDownButton )
				{
					localFlags = AppearancePropFlags.Cursor;
					if ( 0 != ( requestedProps & localFlags ) )
					{
						appData.Cursor = System.Windows.Forms.Cursors.Hand;
						requestedProps &= ~localFlags;
					}
				}
			}
		}
		
		#endregion // AlertButton

		#region DesktopAlertGripArea
		
		/// <summary>
		/// The grip area has no states, so it resolves in a single pass instead of looping over
		/// phases, and it always supplies the Office 2007 gradient as its fallback.
		/// </summary>
		public void ResolveGripAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.appStylingInfo.Initialize( UltraDesktopAlertApplicationStylingRole.DesktopAlertGripArea );

			// Always resolved as Normal, since the grip area isn't hot tracked or pressed.
			RoleState roleState = RoleState.Normal;
			bool useControlInfo = appStylingInfo.UseControlInfo;
			bool appStylingBefore = appStylingInfo.AppStylingBefore;
			bool appStylingAfter = appStylingInfo.AppStylingAfter;
			UIRole uiRole = appStylingInfo.UIRole;

			if ( appStylingBefore )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

			if ( useControlInfo && this.desktopAlert.HasGripAreaAppearance )
				this.desktopAlert.GripAreaAppearance.MergeData( ref appData, ref requestedProps );

			if ( appStylingAfter )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

			// If everything was resolved above, then don't unecessarily set the defaults below.
			//
			if ( 0 == requestedProps )
				return;
	
			Office2007ColorTable colorTable = Office2007ColorTable.Colors;

			AppearanceData defaultValue = new AppearanceData( );

			defaultValue.BackColor = colorTable.OutlookDesktopAlertGripAreaGradientLight;
			defaultValue.BackColor2 = colorTable.OutlookDesktopAlertGripAreaGradientDark;
			defaultValue.BackGradientStyle = GradientStyle.Vertical;

			AppearanceData.Merge( ref appData, ref defaultValue, ref requestedProps );
		}

		#endregion // DesktopAlertGripArea

		#region DesktopAlertCaptionArea

		/// <summary>
		/// Starts at the Normal phase, because the caption area has no pressed or hot-tracked
		/// looks.
		/// </summary>
		public void ResolveCaptionAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.appStylingInfo.Initialize( UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionArea );

			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;
			for ( int i = (int)AppearanceResolutionPhase.Normal; i <= (int)AppearanceResolutionPhase.Last; i++ )
			{
				if ( requestedProps == 0 )
					break;
				phase = (AppearanceResolutionPhase)i;
				if ( phase == AppearanceResolutionPhase.Normal || phase == AppearanceResolutionPhase.Final )
				{
					this.ResolveCaptionAreaAppearancePhase( phase, this.appStylingInfo, ref appData, ref requestedProps );
				}
			}

			
		}

		/// <summary>
		/// Normal merges the style and CaptionAreaAppearance. Final merges the same fallback colors
		/// and image for every style.
		/// </summary>
		private void ResolveCaptionAreaAppearancePhase( AppearanceResolutionPhase phase,
			AppStylingInfo appStylingInfo, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			RoleState roleState = RoleState.Normal;
			bool useControlInfo = appStylingInfo.UseControlInfo;
			bool appStylingBefore = appStylingInfo.AppStylingBefore;
			bool appStylingAfter = appStylingInfo.AppStylingAfter;
			UIRole uiRole = appStylingInfo.UIRole;

			AppearanceData defaultValue = new AppearanceData( );
			AppearanceBase appearance = null;
			switch ( phase )
			{
				case AppearanceResolutionPhase.Normal:
					if ( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					if ( useControlInfo && this.desktopAlert.HasCaptionAreaAppearance )
					{
						appearance = this.desktopAlert.HasCaptionAreaAppearance ? this.desktopAlert.CaptionAreaAppearance : null;
						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if ( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					break;
				case AppearanceResolutionPhase.Final:
					// Resolve the ultimate defaults only if the corresponding appearance properties
					// are still unresolved as the appearance properties specified by the style or 
					// the properties specified by the user take highest precedence.
					// 
						DesktopAlertStyle resolvedStyle = this.desktopAlert.StyleResolved;
						
						// Only properties still requested take these values; a style or user
						// setting resolved in the Normal phase keeps its value.
						defaultValue.BorderColor = WindowsLiveMessengerColors.CaptionAreaBorderColor;
						defaultValue.BackColor = WindowsLiveMessengerColors.CaptionAreaGradientDark;
						defaultValue.BackColor2 = WindowsLiveMessengerColors.CaptionAreaGradientLight;
						defaultValue.BackGradientStyle = GradientStyle.Vertical;
						defaultValue.ImageHAlign = HAlign.Center;
						defaultValue.ImageVAlign = VAlign.Middle;
						defaultValue.Image = this.desktopAlert.ImageManager.GetBitmap( ImageName.Default_Caption_16 );
						defaultValue.ForeColor = SystemColors.WindowText;

						AppearanceData.Merge( ref appData, ref defaultValue, ref requestedProps );
					break;
			}
		}

		#endregion // DesktopAlertCaptionArea

		#region DesktopAlert (Window)

		/// <summary>
		/// Default overload; it applies the style-specific ultimate defaults.
		/// </summary>
		public void ResolveWindowAppearance( ResolveWindowAppearanceContext context,  ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveWindowAppearance( context, ref appData, ref requestedProps, true );
		}

		/// <summary>
		/// Passing false stops after the Normal phase, which is how ShouldDrawSplitClientArea
		/// checks what style and user settings alone supply.
		/// </summary>
		public void ResolveWindowAppearance( ResolveWindowAppearanceContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool provideUltimateDefaults )
		{
			this.appStylingInfo.Initialize( UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea );
			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;
			for ( int i = (int)AppearanceResolutionPhase.Normal; i <= (int)AppearanceResolutionPhase.Last; i++ )
			{
				if ( requestedProps == 0 )
					break;
				phase = (AppearanceResolutionPhase)i;
				if ( phase == AppearanceResolutionPhase.Normal || phase == AppearanceResolutionPhase.Final )
				{
					// Only provide the ultimate defaults when this method is not being called
					// in the context of checking whether the renderer provides a background.
					// 
					if ( provideUltimateDefaults || phase != AppearanceResolutionPhase.Final )
						this.ResolveWindowAppearancePhase( context, phase, ref appData, ref requestedProps );
				}
			}
		}

		/// <summary>
		/// Resolves one phase for the window; the context decides the fallback back color, which
		/// flags are dropped for borders, and the client-area border copy.
		/// </summary>
		private void ResolveWindowAppearancePhase( ResolveWindowAppearanceContext context, AppearanceResolutionPhase phase, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			bool isBorders = ResolveWindowAppearanceContext.ControlBorders == context;
			bool isClientArea = ResolveWindowAppearanceContext.ClientArea == context;

			// We don't want Image to be resolved.
			// 
			if ( isBorders )
				requestedProps &= ~( AppearancePropFlags.Image 
					| AppearancePropFlags.TextHAlign 
					| AppearancePropFlags.TextHAlign 
					| AppearancePropFlags.TextHAlign 
					| AppearancePropFlags.TextHAlign 
					);
	
			RoleState roleState = RoleState.Normal;
			bool useControlInfo = appStylingInfo.UseControlInfo;
			bool appStylingBefore = appStylingInfo.AppStylingBefore;
			bool appStylingAfter = appStylingInfo.AppStylingAfter;
			UIRole uiRole = appStylingInfo.UIRole;

			AppearanceData defaultValue = new AppearanceData( );
			AppearanceBase appearance = null;
			switch ( phase )
			{
				case AppearanceResolutionPhase.Normal:
					if ( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					if ( useControlInfo )
					{
						if ( this.desktopAlert.HasAppearance )
							appearance = this.desktopAlert.Appearance;

						if ( null != appearance )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if ( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					break;
				case AppearanceResolutionPhase.Final:
					// Resolve the ultimate defaults only if the corresponding appearance properties
					// are still unresolved as the appearance properties specified by the style or 
					// the properties specified by the user take highest precedence.
					// 
						OfficeStyle resolvedStyle = this.desktopAlert.OfficeStyleResolved;
						
						// Use default colors for each style to initialize the alert's background.
						//
						switch ( resolvedStyle )
						{
							case OfficeStyle.Default:
							case OfficeStyle.Office2003:
							case OfficeStyle.SimplifiedOutlook:
							case OfficeStyle.Excel:
							case OfficeStyle.OneNote:
							case OfficeStyle.PowerPoint:
							case OfficeStyle.Publisher:
							case OfficeStyle.Visio:
							case OfficeStyle.Word:
								break;
							case OfficeStyle.Office2007:
							case OfficeStyle.Office2007Black:
							case OfficeStyle.Office2007Blue:
							case OfficeStyle.Office2007Silver:
								Office2007ColorTable colorTable = Office2007ColorTable.Colors;

								// Only the client area gets the gradient back color; the borders
								// and All contexts use Transparent as the first color.
								defaultValue.BackColor = isClientArea ? 
									colorTable.OutlookDesktopAlertWindowGradientLight : Color.Transparent;
								defaultValue.BackColor2 = colorTable.OutlookDesktopAlertWindowGradientDark;
								defaultValue.BackGradientStyle = GradientStyle.Vertical;
								defaultValue.BorderAlpha = Alpha.Opaque;
								defaultValue.BorderColor = colorTable.OutlookDesktopAlertWindowBorder;
								
								break;
							case OfficeStyle.WindowsLiveMessenger:
								defaultValue.BorderColor = WindowsLiveMessengerColors.ControlOuterBorderColor;
								defaultValue.BorderColor2 = WindowsLiveMessengerColors.ControlInnerBorderColor;

								// Live Messenger uses an outer and inner border color pair; the
								// inner one becomes the client-area border at the end of this
								// method.
								defaultValue.BackColor = isClientArea ? WindowsLiveMessengerColors.ClientAreaGradientDark :
									Color.Transparent;
								defaultValue.BackColor2 = WindowsLiveMessengerColors.ClientAreaGradientLight;
								defaultValue.BackGradientStyle = GradientStyle.ForwardDiagonal;
								break;
						}

						// These apply in every style, as long as the properties are still
						// requested.
						defaultValue.Image = this.desktopAlert.ImageManager.GetBitmap( ImageName.Default_Image_32 );
						defaultValue.ForeColor = SystemColors.WindowText;


						AppearanceData.Merge( ref appData, ref defaultValue, ref requestedProps );
					break;
			}

			// Runs after every phase call, so BorderColor is replaced with whatever BorderColor2
			// holds at that point, even when BorderColor2 wasn't requested.
			if ( isClientArea )
			{
				// For the client area the inner border color is used as the border color.
				//
				appData.BorderColor = appData.BorderColor2;
			}
		}

		#endregion // DesktopAlert (Window)

		#region VerifyLinkAppearanceForFontSize

		// Uses the larger of the hot tracked and the normal font sizes so the text
		// fits in either state.
		//
		public void VerifyLinkAppearanceForFontSize( ref AppearanceData appearanceData, DesktopAlertLinkType linkType )
		{
			// Starts at 0, so if neither state supplies a size greater than 0, the written size is
			// 0.
			float maxSizeInPoints = 0;

			this.appStylingInfo.Initialize( UltraDesktopAlertRole.ToRoleId( linkType ) );
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProp = AppearancePropFlags.FontSize;
			// Only FontSize is requested and defaults are off, so only style and user appearances
			// for each state count.
			this.ResolveFormattedTextAppearancePhase( linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.HotTracked, this.appStylingInfo, ref appData,
				ref requestedProp, FormattedTextUIState.HotTracked, false );
			// Example: a normal size of 9 points and a hot-tracked size of 11 points give 11, so
			// the text laid out for 11 points fits in both states.
			maxSizeInPoints = Math.Max( appData.FontData.SizeInPoints, maxSizeInPoints );

			appData = new AppearanceData( );
			requestedProp = AppearancePropFlags.FontSize;
			this.ResolveFormattedTextAppearancePhase( linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.Normal, this.appStylingInfo, ref appData,
				ref requestedProp, FormattedTextUIState.Normal, false );
			maxSizeInPoints = Math.Max( appData.FontData.SizeInPoints, maxSizeInPoints );
			
			// Overwrites the caller's size unconditionally, even if it was already resolved.
			appearanceData.FontData.SizeInPoints = maxSizeInPoints;
		}
		
		#endregion // VerifyLinkAppearanceForFontSize

		#region Nested Class AppStylingInfo

		/// <summary>
		/// Holds the current styling role and its resolution order flags for the resolve methods
		/// above.
		/// </summary>
		public class AppStylingInfo
		{
			private UltraDesktopAlertRole componentRole;
			private UltraDesktopAlertApplicationStylingRole roleID;
			private bool appStylingBefore;
			private bool useControlInfo;
			private bool appStylingAfter;

			public AppStylingInfo( UltraDesktopAlertRole componentRole )
			{
				this.componentRole = componentRole;
			}

			/// <summary>
			/// The order flags come from the component role as a whole; only the UIRole lookup
			/// depends on the role id passed here.
			/// </summary>
			public void Initialize( UltraDesktopAlertApplicationStylingRole roleID )
			{
				this.roleID = roleID;
				ResolutionOrderInfo roInfo = this.componentRole.GetResolutionOrderInfo( );
				this.appStylingBefore = roInfo.UseStyleBefore;
				this.useControlInfo = roInfo.UseControlInfo;
				this.appStylingAfter = roInfo.UseStyleAfter;
			}

			public bool AppStylingBefore
			{
				get
				{
					return this.appStylingBefore;
				}
			}

			public bool UseControlInfo
			{
				get
				{
					return this.useControlInfo;
				}
			}

			public bool AppStylingAfter
			{
				get
				{
					return this.appStylingAfter;
				}
			}

			public UltraDesktopAlertRole ComponentRole
			{
				get
				{
					return this.componentRole;
				}
			}

			/// <summary>
			/// Looked up on every access from the role id set by the last Initialize call.
			/// </summary>
			public UIRole UIRole
			{
				get
				{
					return this.componentRole.GetRole( UltraDesktopAlertRoleInfo.ToInteger( roleID ) );
				}
			}
		}

		#endregion // Nested Class AppStylingInfo

		#region Nested class WindowsLiveMessengerColors

		/// <summary>
		/// Fixed colors used as fallback defaults in the non-Office 2007 paths for buttons, footer
		/// text, the caption area and the window.
		/// </summary>
		public class WindowsLiveMessengerColors
		{
			public static readonly Color CloseButtonForeColor = Color.FromArgb( 0xa8, 0xa8, 0xa8 );
			public static readonly Color CloseButtonForeColorHotTracked = Color.FromArgb( 0x00, 0x88, 0xe0 );
			public static readonly Color FooterTextForeColor = Color.FromArgb( 0, 136, 228 );

			public static readonly Color CaptionAreaBorderColor = Color.FromArgb( 190, 214, 224 );
			public static readonly Color CaptionAreaGradientLight = Color.FromArgb( 237, 245, 246 );
			public static readonly Color CaptionAreaGradientDark = Color.FromArgb( 201, 223, 229 );

			public static readonly Color ControlInnerBorderColor = Color.White;
			public static readonly Color ControlOuterBorderColor = Color.FromArgb( 101, 136, 186 );

			public static readonly Color ClientAreaGradientDark = Color.FromArgb( 236, 243, 246 );
			public static readonly Color ClientAreaGradientLight = Color.FromArgb( 250, 252, 253 );
		}

		#endregion // Nested class WindowsLiveMessengerColors 
		
		#region ResolveWindowAppearanceContext
		
		/// <summary>
		/// Tells the window resolution which part is drawn: ClientArea gets the gradient back color
		/// and the inner border, ControlBorders drops the Image and TextHAlign flags, and All does
		/// neither.
		/// </summary>
		internal enum ResolveWindowAppearanceContext
		{
			ClientArea,

			ControlBorders,

			All,
		}

		#endregion // ResolveWindowAppearanceContext
		
		#region AppearanceResolutionPhase

		/// <summary>
		/// Phases run in ascending order, so state-specific values claim properties before the
		/// Normal phase and the Final defaults; None marks that no phase has run yet.
		/// </summary>
		internal enum AppearanceResolutionPhase
		{
			None = 0,
			/// <summary>
			/// First is an alias of Pressed (1) and Last an alias of Final (4), so the full loops
			/// cover 1 through 4.
			/// </summary>
			First = Pressed,
			Pressed = 1,
			HotTracked = 2,
			Normal = 3,
			Final = 4,
			Last = Final,
		}

		#endregion // AppearanceResolutionPhase
	}
}
