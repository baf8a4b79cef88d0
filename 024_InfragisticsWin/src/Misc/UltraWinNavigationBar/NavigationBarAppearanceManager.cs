/*
 * Works out the finished appearance (colors, borders, gradients, alignment, fonts, images) of each
 * visual part of the navigation bar: the control area, location text and drop-down buttons,
 * location list items, action buttons, the previous-locations button and list, and the bordered
 * and image areas. Each public resolver first points the shared AppStylingInfo at one styling
 * role, then walks the resolution phases from Pressed to Final. Within a phase, app-styling
 * results, per-item settings, bar-level settings and hard-coded defaults are merged into the
 * caller's AppearanceData in a fixed order. Since the loops stop once requestedProps is empty,
 * whatever an earlier source supplies is not replaced by a later one. Some resolvers call others,
 * for example to borrow the control's foreground settings, and those calls re-point the shared
 * styling info.
 */
using System;
using System.Diagnostics;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;
using System.Drawing.Drawing2D;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Holds no state of its own apart from the owning bar and one AppStylingInfo. Because every
	/// resolver re-initializes that one instance, calls must run one at a time. A nested resolver
	/// call leaves the instance pointing at the nested call's role.
	/// </summary>
	internal class NavigationBarAppearanceManager	
	{
		#region Nested enums

		/// <summary>
		/// The numeric values set the precedence. The loops visit phases in rising order, so a
		/// value resolved for Pressed (1) is kept ahead of one for HotTracked (4), Normal (6) or
		/// the Final (8) fallbacks. None (0) is never visited.
		/// </summary>
		internal enum AppearanceResolutionPhase
		{
			None		= 0,
			/// <summary>
			/// Aliases the lowest real phase so the loops can start at 1 without naming Pressed
			/// directly.
			/// </summary>
			First		= Pressed,
			Pressed		= 1,
			Selected	= 2,
			EditMode	= 3,
			HotTracked	= 4,
			Active		= 5,
			Normal		= 6,
			Control		= 7,
			/// <summary>
			/// Aliases the highest phase, so every loop runs up to and includes the Final defaults,
			/// which are 8.
			/// </summary>
			Last		= Final,
			Final		= 8
		}
		#endregion // Nested enums	
	
		#region Nested AppStylingInfo class

		/// <summary>
		/// Caches, for one styling role at a time, whether app styling is applied before the
		/// control's own appearance settings, whether those settings are used at all, and whether
		/// app styling is applied after them. The three flags are read from the component role's
		/// resolution order on every Initialize, so the cache reflects the order in force at that
		/// moment.
		/// </summary>
		public class AppStylingInfo	
		{
			/// <summary>
			/// Set once by the constructor and used for both the resolution order and the UIRole
			/// lookup. If the bar's component role is not an UltraNavigationBarRole, the
			/// constructor's cast leaves this null.
			/// </summary>
			UltraNavigationBarRole componentRole;

			UltraNavigationBarApplicationStylingRole roleID;
			/// <summary>
			/// These three flags mirror the ResolutionOrderInfo last read by Initialize. Before the
			/// first Initialize they are all false, so no styling source would be consulted.
			/// </summary>
			bool appStylingBefore;
			bool useControlInfo;
			bool appStylingAfter;
			
			public AppStylingInfo( UltraNavigationBarRole componentRole )
			{
				this.componentRole = componentRole;
			}

			/// <summary>
			/// Must be called before the flags or UIRole are read for a new role. Otherwise the
			/// values of the previous role, possibly set by a nested resolver, are used.
			/// </summary>
			public void Initialize( UltraNavigationBarApplicationStylingRole roleID )
			{
				this.roleID = roleID;

				ResolutionOrderInfo resInfo = this.componentRole.GetResolutionOrderInfo( );
				this.appStylingBefore = resInfo.UseStyleBefore;
				this.useControlInfo = resInfo.UseControlInfo;
				this.appStylingAfter = resInfo.UseStyleAfter;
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

			public UltraNavigationBarRole ComponentRole
			{
				get
				{
					return this.componentRole;
				}
			}

			/// <summary>
			/// Looked up afresh on each get from the role id stored by the last Initialize, turned
			/// into an integer index for the component role.
			/// </summary>
			public UIRole UIRole
			{
				get
				{
					return this.componentRole.GetRole( UltraNavigationBarRoleInfo.ToInteger( this.roleID ) );
				}
			}

		}
		#endregion // (Nested class)

		#region Member Variables
		/// <summary>
		/// The gradient for location and button backgrounds in the Pressed and hot-track defaults
		/// is given here by its integer value. List items use a plain vertical gradient instead.
		/// </summary>
		static readonly GradientStyle ButtonBackGradientStyle	= (GradientStyle)25;
		static readonly GradientStyle ListItemBackGradientStyle = GradientStyle.Vertical;

		UltraNavigationBar navigationBar;
		/// <summary>
		/// The one shared styling cache. Every resolver overwrites it through Initialize, so its
		/// content is only valid until the next resolver call.
		/// </summary>
		AppStylingInfo appStylingInfo;
		#endregion // Member Variables

		#region NavigationBarAppearanceManager Constructor
		internal NavigationBarAppearanceManager(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;

			// A bar whose component role is not an UltraNavigationBarRole gives a null here.
			// Initialize would then fail on the first resolve.
			this.appStylingInfo = new AppStylingInfo( this.navigationBar.ComponentRole as Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole );
		}
		#endregion // NavigationBarAppearanceManager Constructor

		#region ResolveControlAppearance

		/// <summary>
		/// Uses the bar's current state and includes the Final defaults, so any property not
		/// supplied by styling or settings gets a hard-coded value.
		/// </summary>
		public void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags  requestedProps )
		{
		   this.ResolveControlAppearance( ref appData, ref requestedProps, this.navigationBar.State, true );
		}

		public void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags  requestedProps, ControlUIState state ) 
		{
			this.ResolveControlAppearance( ref appData, ref requestedProps, state, true );
		}
        
		/// <summary>
		/// When provideUltimateDefaults is false, the Final phase is skipped, so only styled or
		/// explicitly set values come back and the unresolved flags stay set in requestedProps.
		/// Location and previous-locations resolvers rely on this to pick up just the control's
		/// foreground settings.
		/// </summary>
		public void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags  requestedProps, ControlUIState state, bool provideUltimateDefaults ) 
		{
			// The control area always resolves against the same styling role, whatever the state.
			this.appStylingInfo.Initialize( UltraNavigationBarApplicationStylingRole.NavigationBarControlArea );

			AppearanceResolutionPhase phase	= AppearanceResolutionPhase.None;

			int first						= (int)AppearanceResolutionPhase.First;// 1
			int last						= (int)AppearanceResolutionPhase.Last;//8
						
			// Example: with a state of EditMode | HotTracked, both the EditMode (3) and HotTracked
			// (4) phases run, and the edit-mode values win wherever both set the same property.
			bool editModeOn					= ControlUIState.EditMode   == (state & ControlUIState.EditMode);

			bool isHotTracked					= ControlUIState.HotTracked == (state & ControlUIState.HotTracked);
            
			// Of the eight phases, only EditMode, HotTracked, Normal and Final can contribute
			// here. Pressed, Selected and Active are skipped below, and the phase method has no
			// Control case.
			for ( int i = first; i <= last; i++)
			{
				// Save time by having this as a loop condition
				//
				if( AppearancePropFlags.None == requestedProps )
					break;

				phase = (AppearanceResolutionPhase) i;

				if ( phase == AppearanceResolutionPhase.EditMode && !editModeOn )
					continue;

				if ( phase == AppearanceResolutionPhase.HotTracked && !isHotTracked )
					continue;

				// The control area has no active, pressed or selected appearance.
				//
				if ( phase==AppearanceResolutionPhase.Active || 
					 phase==AppearanceResolutionPhase.Pressed || 
					 phase==AppearanceResolutionPhase.Selected )
					continue;

				// This check drops only the Final phase; each other phase that got past the skips
				// above is always resolved.
				if (provideUltimateDefaults || phase != AppearanceResolutionPhase.Final)
					ResolveControlAppearancePhase( phase, ref appData, ref requestedProps, state );
			}

		}

		/// <summary>
		/// Merges the sources for one phase into appData. App styling comes first when it runs
		/// before the control's settings, then the bar's own appearance for that state, then app
		/// styling when it runs after them, then any hard-coded value for that state. Each merge
		/// works on the same requestedProps, so a source only fills properties still requested.
		/// </summary>
		private void ResolveControlAppearancePhase(AppearanceResolutionPhase phase,
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			ControlUIState state )
		{
			
			Infragistics.Win.AppStyling.RoleState roleState = RoleState.Normal;

			bool useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore	= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter	= this.appStylingInfo.AppStylingAfter;
			// Read from the shared cache that the public overload has just initialized for the
			// control area role.
			Infragistics.Win.AppStyling.UIRole uiRole		= this.appStylingInfo.UIRole;
            
			AppearanceData tempAppData = new AppearanceData( );
			AppearanceBase appearance = null;

            //cache the colors for performance
			VistaColorScheme._Control controlDefaults = 
				this.navigationBar.DefaultColors.Control;
            
			// The Control phase has no case here, so it contributes nothing to the control area.
			switch( phase )
			{
				// Runs only for hot-tracked states, which the caller has already checked. Because
				// it comes before Normal, the default hot-track back color below takes the
				// BackColor ahead of the bar's normal Appearance.
				case AppearanceResolutionPhase.HotTracked:
					roleState = RoleState.HotTracked;
				
					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( 
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );
				
					if( useControlInfo )
					{
						if (navigationBar.HasHotTrackAppearance)
							appearance = navigationBar.HotTrackAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					// The color-scheme hot-track back color is the only default here. Every other
					// property falls through to Normal and Final.
					tempAppData.BackColor  = controlDefaults.HotTrackBackColor;
					
					AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );

					break;

				// Reached only in edit mode. The defaults of left-aligned text on a window-colored
				// background come before Normal, so in edit mode they replace the bar's normal
				// Appearance for those two properties.
				case AppearanceResolutionPhase.EditMode:

					roleState = RoleState.EditMode;

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( 
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );
				
					if( useControlInfo )
					{
						if ( navigationBar.HasEditModeAppearance )
							appearance = navigationBar.EditModeAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );
					

					// Next, see if we have values
					//
					tempAppData.TextHAlign	= HAlign.Left;
					// Uses the system window color rather than the color scheme, so the editing
					// area follows the system theme.
					tempAppData.BackColor	= SystemColors.Window;
				
					AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );

					break;

				// Has no hard-coded defaults. Properties not set by styling or the bar's
				// Appearance are left for Final.
				case AppearanceResolutionPhase.Normal:
					roleState = RoleState.Normal;

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( 
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					if( useControlInfo )
					{
						if ( navigationBar.HasAppearance )
							appearance = navigationBar.Appearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}
                    
					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps ); 
        
					break;
				// The last-resort values. A property that still has its flag in requestedProps
				// here gets one of these fixed values, drawn from the color scheme or the system
				// colors.
				case AppearanceResolutionPhase.Final:
					
					tempAppData.BackColor = controlDefaults.BackColor;
					
					tempAppData.BackColor2	= Color.Transparent;
					tempAppData.BackGradientStyle			= GradientStyle.None;
					
					// The border is made fully transparent by its alpha, so the white and black
					// border colors below only matter if an earlier source overrides the alpha.
					tempAppData.BorderAlpha						= Alpha.Transparent;
					tempAppData.BorderColor						= Color.White;
					tempAppData.BorderColor2					= Color.Black;
					tempAppData.TextHAlign						= HAlign.Center;
					tempAppData.TextVAlign						= VAlign.Middle;
					tempAppData.ImageHAlign						= HAlign.Left;
					tempAppData.ImageVAlign						= VAlign.Middle;

			
					tempAppData.ForeColor   = SystemColors.WindowText;
				
					AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );

					break;
			}
		}
		#endregion // ResolveControlAppearance

		#region ResolveLocationAppearance
		/// <summary>
		/// The short overloads resolve with Final defaults and not for measurement.
		/// </summary>
		public void ResolveLocationAppearance(		UltraNavigationBarLocation location, 
			LocationElementKind context, 
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			LocationUIState state ) 
		{
			this.ResolveLocationAppearance( location, context, ref appData, ref requestedProps, state, true, false );
		}

		public void ResolveLocationAppearance(		UltraNavigationBarLocation location, 
			LocationElementKind context, 
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			LocationUIState state,
			bool provideUltimateDefaults ) 
		{
			this.ResolveLocationAppearance( location, context, ref appData, ref requestedProps, state, provideUltimateDefaults, false );
		}
        
		/// <summary>
		/// The location-kind context selects the styling role and which phases apply. List items
		/// skip Pressed, and buttons skip Selected. When FontSizeDelta is requested for a text
		/// button or list item, the font size is then fixed to the largest size of any state, so
		/// the item keeps one size as its state changes.
		/// </summary>
		public void ResolveLocationAppearance(		UltraNavigationBarLocation location, 
			LocationElementKind context, 
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			LocationUIState state,
			bool provideUltimateDefaults,
			bool resolveForMeasurement ) 
		{
			// The drop-down button carries no text to size, so its font is never re-checked.
			// Example: a TextButton request that includes FontSizeDelta sets fullyResolve, while
			// the same request for a DropDownButton does not.
			bool fullyResolve = LocationElementKind.DropDownButton != context
				&& 0 != ( requestedProps & AppearancePropFlags.FontSizeDelta );

			// For measuring, the per-location settings are dropped and bold and underline are
			// forced on. Their flags are cleared so no later phase can turn them off. This makes
			// the height measured cover the widest styling a state could add.
			if ( resolveForMeasurement )
			{
				// To get font height we need to force the bold and underline to be set so they
				// get incorporated into the font height calculation.
				// 
				location = null;
				appData.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
				appData.FontData.Underline = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontUnderline;
			}

			// Any context other than ListItem or DropDownButton is treated as a text button. The
			// assert flags other values only in debug builds.
			switch ( context )
			{
				case LocationElementKind.ListItem:
					this.appStylingInfo.Initialize( UltraNavigationBarApplicationStylingRole.NavigationBarListItem );
					break;
				case LocationElementKind.DropDownButton:
					this.appStylingInfo.Initialize( UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton );
					break;
				default:
					Debug.Assert( LocationElementKind.TextButton == context );
					this.appStylingInfo.Initialize( UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton );
					break;
			}                          
            
			AppearanceResolutionPhase phase	= AppearanceResolutionPhase.None;

			int first						= (int)AppearanceResolutionPhase.First;// 1
			int last						= (int)AppearanceResolutionPhase.Last;//8

			// As in the control loop, an empty requestedProps ends resolution early. Phases the
			// item kind cannot have are skipped before the phase method is called.
			for ( int i = first; i <= last; i++)
			{
				// Save time by having this as a loop condition
				//
				if( AppearancePropFlags.None == requestedProps )
					break;

				phase = (AppearanceResolutionPhase) i;

				// List items are never pressed and buttons are never selected.
				//
				if ( LocationElementKind.ListItem == context )
				{
					if ( AppearanceResolutionPhase.Pressed == phase )
						continue;
				}
				else if ( AppearanceResolutionPhase.Selected == phase )
					continue;

				// Final is skipped when no ultimate defaults are wanted. The phase method also
				// checks provideUltimateDefaults itself for its per-state defaults.
				if (provideUltimateDefaults || phase != AppearanceResolutionPhase.Final)
					ResolveLocationAppearancePhase( location, phase, context, ref appData, ref requestedProps, state, provideUltimateDefaults );

			}

			// Check to see if we need to re-resolve the appearance after modifying the font size.
			//
			if ( fullyResolve )
			{
				// This runs after the loop, so the size from the current state is compared with
				// the sizes of the other states. It re-initializes the shared styling info to the
				// text button or list item role.
				VerifyLocationAppearanceForFontSize( ref appData, context );
				requestedProps &= ~AppearancePropFlags.FontSizeDelta;
			}

		}

		/// <summary>
		/// Derives the state flags once and then resolves a single phase. For most phases the
		/// per-location settings are merged first, then app styling set to run before, then the
		/// bar-level location settings, then app styling set to run after, then defaults. A null
		/// location skips the per-location step, which is how measurement and font-size checks
		/// ignore individual locations.
		/// </summary>
		private void ResolveLocationAppearancePhase(UltraNavigationBarLocation location, 
			AppearanceResolutionPhase phase,
			LocationElementKind context,
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			LocationUIState state,
			bool provideUltimateDefaults) 
		{
			
			Infragistics.Win.AppStyling.RoleState roleState = RoleState.Normal;

			bool useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore	= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter	= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole		= this.appStylingInfo.UIRole;
			
			// The button flags are false for list items and the list item flags are false for
			// buttons. So a state word carrying both kinds of hot-track bit only affects the
			// matching kind of item.
			bool isTextButtonHotTracked		= LocationElementKind.ListItem != context 
												&& LocationUIState.TextButtonHotTracked == (state & LocationUIState.TextButtonHotTracked);

			bool isDropDownButtonHotTracked	= LocationElementKind.ListItem != context 
												&& LocationUIState.DropDownButtonHotTracked == (state & LocationUIState.DropDownButtonHotTracked);

			bool isSelected					= LocationElementKind.ListItem == context 
												&& LocationUIState.Selected == (state & LocationUIState.Selected);

			bool isListItem					= LocationElementKind.ListItem == context;

			bool isListItemHotTracked		= isListItem 
												&& LocationUIState.ListItemHotTracked == (state & LocationUIState.ListItemHotTracked);
						
			bool isLocationActive;
			// Which active bit counts depends on the item kind. Example: a ListItem context whose
			// state holds only ButtonActive is not active here.
			bool isButtonActive				= !isListItem && LocationUIState.ButtonActive   == (state & LocationUIState.ButtonActive);

			bool isListItemActive			= isListItem && LocationUIState.ListItemActive   == (state & LocationUIState.ListItemActive);

			isLocationActive				= isButtonActive | isListItemActive;

			bool isExpanded					= LocationUIState.Expanded  == (state & LocationUIState.Expanded);
				
			// An expanded location counts as pressed, so its drop-down keeps the pressed look
			// while it is open, even without the Pressed bit.
			bool isPressed					= isExpanded || LocationUIState.Pressed  == (state & LocationUIState.Pressed);

			// Used to hide the Image flag from the location and bar-level settings merges for a
			// drop-down button. Its image can then come only from app styling or from the glyph
			// chosen by the foreground resolver.
			bool preserveDropDownImage		= false;

			bool isDropDownButton			= LocationElementKind.DropDownButton == context;

			AppearanceData tempAppData = new AppearanceData( );
			AppearanceBase appearance = null;

            //cache the colors for performance
            VistaColorScheme._LocationButton locationButtonDefaults = 
                this.navigationBar.DefaultColors.LocationButton;
            
            VistaColorScheme._LocationListItem locationListItemDefaults =
                this.navigationBar.DefaultColors.LocationListItem;

			// Bar-level location settings apply to every location. A bar without them skips that
			// step.
			UltraNavigationBarLocationSettings stateView = this.navigationBar.HasLocationSettings ? this.navigationBar.LocationSettings : null;
          
			switch (phase)
			{
				// Reached only for buttons, since the caller's loop skips Pressed for list items.
				case AppearanceResolutionPhase.Pressed:

					// only want Open state to be considered for item whose drop down is open
					//
					if (isExpanded && LocationElementKind.DropDownButton == context)
					{
						// Only an expanded drop-down button uses the Open role state. It applies
						// app styling once if either ordering flag is set, ahead of the pressed
						// sources below.
						roleState = RoleState.Open;
				
						if( appStylingBefore || appStylingAfter )
							ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );
					}

					// A text button that is only expanded still counts as pressed through
					// isExpanded, so it goes on to the pressed sources.
					if (!isPressed) 
						break;
                    
					roleState = RoleState.Pressed;

					// Checks whether Image is still requested. Example: a drop-down button asking
					// for Image has the flag cleared just for the merges that follow. The flag is
					// then restored, so app styling can still supply it.
					preserveDropDownImage =  (0 != (requestedProps & AppearancePropFlags.Image)) && isDropDownButton;

					if (preserveDropDownImage)
						requestedProps &= ~AppearancePropFlags.Image;

					// The per-location pressed appearance comes ahead of app styling, so an
					// individual location's setting wins over the styled look.
					if( useControlInfo && null != location )
					{
						appearance = AppearanceFromPhase( location, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					// Restore it
					if (preserveDropDownImage)
						requestedProps |= AppearancePropFlags.Image;

					// The image flag was restored just above, so app styling can supply the
					// drop-down button's image even though the settings merges could not.
					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					// Checked again because app styling may have just supplied the image, in which
					// case nothing needs hiding.
					preserveDropDownImage =  (0 != (requestedProps & AppearancePropFlags.Image)) && isDropDownButton;

					if (preserveDropDownImage)
						requestedProps &= ~AppearancePropFlags.Image;

					if( useControlInfo )
					{
						if ( null != stateView && stateView.HasPressedAppearance )
							appearance = stateView.PressedAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					// Restore it
					if (preserveDropDownImage)
						requestedProps |= AppearancePropFlags.Image;

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					// Pressed colors come from the location button scheme even for the drop-down
					// part. Here both border colors use the same outer pressed color.
					if (provideUltimateDefaults)
					{
						tempAppData.BackColor   = locationButtonDefaults.PressedBackGradientLight;
						tempAppData.BackColor2  = locationButtonDefaults.PressedBackGradientDark;
						tempAppData.BorderColor = locationButtonDefaults.PressedBorderColorOuter;
						tempAppData.BorderColor2= locationButtonDefaults.PressedBorderColorOuter;
						// isListItem is always false here, since list items never reach Pressed,
						// so buttons get the button gradient.
						tempAppData.BackGradientStyle = isListItem ? ListItemBackGradientStyle : ButtonBackGradientStyle;

						AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );
					}

					break;
			
				case AppearanceResolutionPhase.HotTracked:

					// The drop-down button of a text button is hot tracked at half strength
					// when the text button itself is not hot tracked.
					//
					bool hotTrackHalf = (context == LocationElementKind.TextButton & isDropDownButtonHotTracked) && !isTextButtonHotTracked;
					// An expanded location resolves no hot-track look at all, so the open
					// drop-down keeps its pressed look. Example: state TextButtonHotTracked |
					// Expanded gives provideDefaults false.
					bool provideDefaults = !isExpanded && (isTextButtonHotTracked | isDropDownButtonHotTracked | isListItemHotTracked);

					// Nothing is resolved here unless a part of the location is hot tracked and
					// the location is not expanded.
					if(!provideDefaults)
						break;

					roleState = RoleState.HotTracked;

					preserveDropDownImage =  (0 != (requestedProps & AppearancePropFlags.Image)) && isDropDownButton;

					if (preserveDropDownImage)
						requestedProps &= ~AppearancePropFlags.Image;

					if( useControlInfo && null != location )
					{
						appearance = AppearanceFromPhase( location, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if (preserveDropDownImage)
						requestedProps |= AppearancePropFlags.Image;

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					preserveDropDownImage =  (0 != (requestedProps & AppearancePropFlags.Image)) && isDropDownButton;

					if (preserveDropDownImage)
						requestedProps &= ~AppearancePropFlags.Image;

					if( useControlInfo )
					{
						if ( null != stateView && stateView.HasHotTrackAppearance )
							appearance = stateView.HotTrackAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if (preserveDropDownImage)
						requestedProps |= AppearancePropFlags.Image;

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					if ( provideUltimateDefaults )
					{
						// A root location's text button gets no hot-track defaults, and neither
						// does a pressed location. Both keep whatever the earlier sources gave.
						bool isWordWrapRootLocation = null != location && location.IsRootLocation && LocationElementKind.TextButton == context;

						if (isPressed || isWordWrapRootLocation)
							break;

						// The caller's tempAppData is passed by reference and filled there before
						// being merged.
						ProvideHotTrackingUltimateDefaults(
							hotTrackHalf        : hotTrackHalf, 
                            isListItem          : isListItem, 
                            buttonColorScheme   : locationButtonDefaults,
                            listItemColorScheme : locationListItemDefaults, 
                            appData             : ref appData, 
                            sourceAppData       : ref tempAppData, 
                            requestedProps      : ref requestedProps );
					}

					break;

				// Active applies to a button with ButtonActive or to a list item with
				// ListItemActive. It uses the Active role state but borrows the hot-track colors
				// as its default.
				case AppearanceResolutionPhase.Active:
					if (!isLocationActive)
						break;

					roleState = RoleState.Active;
				
					if( useControlInfo && null != location )
					{
						appearance = AppearanceFromPhase( location, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );
				
					if( useControlInfo )
					{
						if ( null != stateView && stateView.HasActiveAppearance )
							appearance = stateView.ActiveAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					// The borrowed hot-track defaults are skipped while either button part is hot
					// tracked. Those parts are then handled by the HotTracked phase, which runs
					// earlier. For list items both flags are false, so an active list item always
					// gets these defaults.
					if ( provideUltimateDefaults && !isDropDownButtonHotTracked && !isTextButtonHotTracked)
					{
						ProvideHotTrackingUltimateDefaults(
							hotTrackHalf        : false, 
                            isListItem          : isListItem, 
                            buttonColorScheme   : locationButtonDefaults,
                            listItemColorScheme : locationListItemDefaults, 
                            appData             : ref appData, 
                            sourceAppData       : ref tempAppData, 
                            requestedProps      : ref requestedProps );
					}

					break;

				// Only list items can be selected, since isSelected requires the ListItem context.
				case AppearanceResolutionPhase.Selected:
					if(!isSelected)
						break;

					roleState = RoleState.Selected;

					if( useControlInfo && null != location )
					{
						appearance = AppearanceFromPhase( location, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );
				
					if( useControlInfo )
					{
						if ( null != stateView && stateView.HasSelectedAppearance )
							appearance = stateView.SelectedAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					if(provideUltimateDefaults)
					{
						// A selected list item is shown in bold unless an earlier source decided
						// the bold setting.
						tempAppData.FontData.Bold = DefaultableBoolean.True;

						AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );
					}
					break;
				// Same source order as Pressed, including hiding Image from both settings merges
				// for a drop-down button.
				case AppearanceResolutionPhase.Normal:
					roleState = RoleState.Normal;

					preserveDropDownImage =  (0 != (requestedProps & AppearancePropFlags.Image)) && isDropDownButton;

					if (preserveDropDownImage)
						requestedProps &= ~AppearancePropFlags.Image;

					if( useControlInfo && null != location )
					{
						appearance = AppearanceFromPhase( location, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}
                
					// Restore it
					if (preserveDropDownImage)
						requestedProps |= AppearancePropFlags.Image;

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( 
							uiRole,
							roleState, 
							ref appData,
							ref requestedProps );

					preserveDropDownImage =  (0 != (requestedProps & AppearancePropFlags.Image)) && isDropDownButton;

					if (preserveDropDownImage)
						requestedProps &= ~AppearancePropFlags.Image;

					// The bar-level Appearance covers every location. A value set on an individual
					// location, merged above, takes priority over it.
					if( useControlInfo )
					{
						if ( null != stateView && stateView.HasAppearance )
							appearance = stateView.Appearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					// Restore it
					if (preserveDropDownImage)
						requestedProps |= AppearancePropFlags.Image;

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					// Resolve the temp AppData into Actual
					//
					AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );

					break;

                // Pulls in the control's own foreground, text alignment, trimming and font
                // settings for the properties the location has not decided yet. Ultimate defaults
                // are turned off there, so the location's own Final values are not masked by the
                // control's.
                case AppearanceResolutionPhase.Control:

                    // Only these properties are borrowed. Background and border properties never
                    // come from the control area.
                    AppearancePropFlags localRequestedProps = AppearancePropFlags.ForeColor |
                                                              AppearancePropFlags.TextVAlign |
                                                              AppearancePropFlags.TextHAlign |
                                                              AppearancePropFlags.TextTrimming |
                                                              AppearancePropFlags.FontData ;


                    // Pick up the foreground related settings of the control
                    // and add them to tempAppData
                    //
                    ResolveControlAppearance( ref tempAppData, ref localRequestedProps, this.navigationBar.State, false );
                    AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );

                    break;

				// This nested call has re-initialized the shared styling info to the control area
				// role. No phase after Control reads it, so the location result is unaffected.
				case AppearanceResolutionPhase.Final:// case 8
					if (!provideUltimateDefaults)
						break;

					// default values
					tempAppData.ForeColor   = SystemColors.WindowText;

					tempAppData.BackColor	= Color.Transparent;
					tempAppData.BackColor2	    = Color.Transparent;
					tempAppData.BorderColor     = Color.Transparent;
					// List items copy the transparent BorderColor, so both border colors are
					// transparent. Buttons get a white inner border instead.
					tempAppData.BorderColor2     = isListItem
                                                    ? tempAppData.BorderColor
					                                : Color.White;
					tempAppData.BackGradientStyle   = GradientStyle.None;
					tempAppData.TextHAlign          = isListItem ? HAlign.Left : HAlign.Center;
					tempAppData.TextVAlign          = VAlign.Middle;
					tempAppData.TextTrimming        = TextTrimming.EllipsisCharacter;
					tempAppData.ImageHAlign         = HAlign.Left;
					tempAppData.ImageVAlign         = VAlign.Middle;

					if (isListItem)
					{
						// Only list items get a default image, a folder bitmap from the bar's
						// image manager. Buttons and drop-down buttons do not, which is why the
						// drop-down foreground resolver adds its own glyph.
						tempAppData.Image		= this.navigationBar.ImageManager.GetBitmap( ImageName.Folder );
					}

					AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );

					break;
			}
		
		}



		/// <summary>
		/// Provides the default hot tracking colors of a location button or list item.
		/// </summary>
        static private void ProvideHotTrackingUltimateDefaults(bool hotTrackHalf, 
                                                               bool isListItem, 
                                                               VistaColorScheme._LocationButton buttonColorScheme,
                                                               VistaColorScheme._LocationListItem listItemColorScheme,
                                                               ref AppearanceData appData, ref AppearanceData sourceAppData, ref AppearancePropFlags requestedProps)
		{
            // Picks the list item or button color scheme for each color. The light and dark
            // gradient colors go to BackColor and BackColor2, and the outer border color goes to
            // BorderColor.
            sourceAppData.BackColor  = isListItem ? listItemColorScheme.HotTrackBackGradientLight : buttonColorScheme.HotTrackBackGradientLight;
            sourceAppData.BackColor2 = isListItem ? listItemColorScheme.HotTrackBackGradientDark  : buttonColorScheme.HotTrackBackGradientDark;
            sourceAppData.BorderColor   = isListItem ? listItemColorScheme.HotTrackBorderColorOuter : buttonColorScheme.HotTrackBorderColorOuter;
							
			// Only list items get an inner border color, derived from their outer hot-track
			// border. Buttons leave BorderColor2 to later phases.
			if (isListItem)
				sourceAppData.BorderColor2 = VistaColorScheme._LocationListItem.GetHotTrackBorderColorInner( listItemColorScheme.HotTrackBorderColorOuter );

			sourceAppData.BackGradientStyle	= isListItem ? ListItemBackGradientStyle : ButtonBackGradientStyle;

			// Next, see if we have values
			//
			AppearanceData.Merge( ref appData, ref sourceAppData, ref requestedProps );

			// Half-strength hot tracking converts the colors already resolved in appData into
			// their monochrome versions, whichever source set them, app styling included. A color
			// not yet set is left alone.
			if ( hotTrackHalf )
			{
				if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					appData.BackColor = VistaColorScheme._LocationButton.GetMonochromeHotTrackBackgroundColor( appData.BackColor );

				if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					appData.BackColor2 = VistaColorScheme._LocationButton.GetMonochromeHotTrackBackgroundColor( appData.BackColor2 );

				if ( appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					appData.BorderColor = VistaColorScheme._LocationButton.GetMonochromeHotTrackBorderColor( appData.BorderColor );
			}
		}
		#endregion // ResolveLocationAppearance

		#region ResolveBorderedAreaElementAppearance

		/// <summary>
		/// Resolves a bordered area from two parts. Its styled appearance comes first. Its border
		/// color is then borrowed from the inner border that a plain text button would get, with
		/// the area's second border color and back color made transparent.
		/// </summary>
		public void ResolveBorderedAreaElementAppearance( UltraNavigationBarApplicationStylingRole roleId,
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps )
		{
			this.appStylingInfo.Initialize( roleId );

			UIRole uiRole = this.appStylingInfo.UIRole;
			RoleState roleState = RoleState.Normal;

			// App styling is applied once in the Normal state if either ordering flag is set. This
			// role has no control settings step.
			if ( this.appStylingInfo.AppStylingBefore || this.appStylingInfo.AppStylingAfter )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

			AppearanceData tempAppData = new AppearanceData( );
			tempAppData.BackColor = Color.Transparent;

			// Only the text button's inner border is asked for. FontSizeDelta is not requested, so
			// no font-size check runs, and with a null location only bar-level settings, styling
			// and defaults take part.
			AppearancePropFlags props = AppearancePropFlags.BorderColor2;
			this.ResolveLocationAppearance( null, LocationElementKind.TextButton, ref tempAppData, 
				ref props, LocationUIState.Normal );

			// Example: if nothing sets the text button's inner border, its Final default of white
			// becomes this area's BorderColor.
			tempAppData.BorderColor = tempAppData.BorderColor2;
			tempAppData.BorderColor2 = Color.Transparent;

			AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );
		}

		#endregion // ResolveBorderedAreaElementAppearance

		#region ResolveLocationsDropDownListAppearance
			
		/// <summary>
		/// Resolves the drop-down list of a location: app styling before, then the bar-level list
		/// appearance, then app styling after, then fixed defaults. The parentLocation argument is
		/// not read.
		/// </summary>
		public void ResolveLocationsDropDownListAppearance( UltraNavigationBarLocation parentLocation,
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps )
		{
			UltraNavigationBarApplicationStylingRole roleId = UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList;

			this.appStylingInfo.Initialize( roleId );

			RoleState role					= RoleState.Normal;
			bool useControlInfo				= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore			= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter			= this.appStylingInfo.AppStylingAfter;
			UIRole uiRole					= this.appStylingInfo.UIRole;
            
			AppearanceData tempAppData			= new AppearanceData( );
			AppearanceBase appearance			= null;

			// before
			//
			if( appStylingInfo.AppStylingBefore )
				ApplicationStylingUtilities.ResolveAppearance( 
					uiRole, 
					role,
					ref appData,
					ref requestedProps );

			// base
			//
			if( appStylingInfo.UseControlInfo )
			{
				if ( this.navigationBar.HasLocationSettings &&
					this.navigationBar.LocationSettings.HasLocationsDropDownListAppearance )
					appearance = this.navigationBar.LocationSettings.LocationsDropDownListAppearance;

				if( appearance != null )
					appearance.MergeData( ref appData, ref requestedProps );
			}

			// after
			//
			if( appStylingInfo.AppStylingAfter )
				ApplicationStylingUtilities.ResolveAppearance( 
					uiRole, 
					role,
					ref appData,
					ref requestedProps );

			tempAppData.BackColor		= VistaColorScheme._LocationsDropDownList.LocationsListDropDownBackColor; 
			// The default border color is derived from the default back color, not from any back
			// color resolved earlier, so it stays matched to the fixed list background.
			tempAppData.BorderColor		= VistaColorScheme._LocationsDropDownList.GetBorderColor( tempAppData.BackColor );
			
			AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );

		}

		#endregion // ResolveLocationsDropDownListAppearance

		#region ResolveActionButtonAppearance

		public void ResolveActionButtonAppearance(  UltraNavigationBarActionButton actionButton,
													ref AppearanceData appData, 
													ref AppearancePropFlags  requestedProps,
													NavigationBarButtonUIState state ) 
		{
			// With Final defaults included.
			this.ResolveActionButtonAppearance( actionButton, ref appData, ref requestedProps, state, true );
		}
		public void ResolveActionButtonAppearance(  UltraNavigationBarActionButton actionButton,
													ref AppearanceData appData, 
													ref AppearancePropFlags  requestedProps,
													NavigationBarButtonUIState state,
													bool provideUltimateDefaults ) 
		{
			UltraNavigationBarApplicationStylingRole roleId = UltraNavigationBarApplicationStylingRole.NavigationBarActionButton;

			this.appStylingInfo.Initialize( roleId );

			AppearanceResolutionPhase phase	= AppearanceResolutionPhase.None;

			int first						= (int)AppearanceResolutionPhase.First;// 1
			int last						= (int)AppearanceResolutionPhase.Last, i;//8

			for ( i = first; i <= last; i++)
			{
				// Save time by having this as a loop condition
				//
				if( AppearancePropFlags.None == requestedProps )
					break;

				phase = (AppearanceResolutionPhase) i; 

				// Only these phases are sent to the phase method. Of them, Active and Control have
				// no work there, so an action button effectively resolves Pressed, HotTracked,
				// Normal and the Final defaults.
				if (phase == AppearanceResolutionPhase.Active ||
					phase == AppearanceResolutionPhase.HotTracked ||
					phase == AppearanceResolutionPhase.Pressed ||
					phase == AppearanceResolutionPhase.Normal ||
					phase == AppearanceResolutionPhase.Control ||
					phase == AppearanceResolutionPhase.Final)
				{
					if (provideUltimateDefaults || phase != AppearanceResolutionPhase.Final)
						ResolveActionButtonAppearancePhase( actionButton, phase, ref appData, ref requestedProps, state, provideUltimateDefaults );
				}
			}

		}


		/// <summary>
		/// Follows the location phase order: per-button settings, app styling before, bar-level
		/// action button settings, app styling after, then defaults for that state. The pressed and
		/// hot-track defaults reuse the previous-locations drop-down button colors.
		/// </summary>
		private void ResolveActionButtonAppearancePhase(  UltraNavigationBarActionButton actionButton, 
											AppearanceResolutionPhase phase,
											ref AppearanceData appData, 
											ref AppearancePropFlags  requestedProps,
											NavigationBarButtonUIState state,
											bool provideUltimateDefaults) 
		{
			
			Infragistics.Win.AppStyling.RoleState roleState = RoleState.Normal;

			bool useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore	= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter	= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole		= this.appStylingInfo.UIRole;
			
			AppearanceData tempAppData = new AppearanceData( );
			AppearanceBase appearance = null;

			//cache the colors for performance
			VistaColorScheme._PreviousLocations previousLocationDefaults = 
				this.navigationBar.DefaultColors.PreviousLocations;

            VistaColorScheme._Control controlDefaults = 
                this.navigationBar.DefaultColors.Control;

            // Both bits can be set at once. Pressed runs first, so pressed values win wherever
            // both phases set a property.
            bool isHotTracked = ( NavigationBarButtonUIState.HotTracked == ( state & NavigationBarButtonUIState.HotTracked ) );
			bool isPressed    = ( NavigationBarButtonUIState.Pressed == ( state & NavigationBarButtonUIState.Pressed ) ); 
                        
            // Bar-level action button settings shared by all action buttons. A null skips that
            // step.
            UltraNavigationBarButtonAppearances  buttonAppearances 
				= this.navigationBar.HasActionButtonSettings ? 
				  this.navigationBar.ActionButtonSettings : 
				  null;
                
			switch (phase)
			{
				case AppearanceResolutionPhase.Pressed:
					if (!isPressed)
						break;

					roleState = RoleState.Pressed;
						
					// A null action button skips the per-button settings but still resolves
					// bar-level settings and styling.
					if( useControlInfo && null != actionButton)
					{
						appearance = AppearanceFromPhase( actionButton, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );
				
					if( useControlInfo )
					{
						if ( null != buttonAppearances && buttonAppearances.HasPressedAppearance )
							appearance = buttonAppearances.PressedAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}
                    
					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					// Both border colors use the outer pressed border color, giving a single-color
					// pressed frame.
					if ( provideUltimateDefaults )
					{
						tempAppData.BackColor   = previousLocationDefaults.DropDownButtonPressedBackColorLight;
						tempAppData.BackColor2  = previousLocationDefaults.DropDownButtonPressedBackColorDark;

						tempAppData.BorderColor   = previousLocationDefaults.DropDownButtonBorderColorOuterPressed;
						tempAppData.BorderColor2    = previousLocationDefaults.DropDownButtonBorderColorOuterPressed;
					
						tempAppData.BackGradientStyle = ButtonBackGradientStyle;


						AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );
					}
					
					break;
			
				case AppearanceResolutionPhase.HotTracked:
					if (!isHotTracked)
						break;

					roleState = RoleState.HotTracked;
				
					if( useControlInfo && null != actionButton)
					{
						appearance = AppearanceFromPhase( actionButton, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );
				
					if( useControlInfo )
					{
						if ( null != buttonAppearances && buttonAppearances.HasHotTrackAppearance )
							appearance = buttonAppearances.HotTrackAppearance;
						
						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					// The hot-track defaults are withheld while the button is pressed. A pressed
					// and hot-tracked button then keeps its pressed defaults for properties that
					// Pressed left unset.
					if ( provideUltimateDefaults )
					{
						// no hot track highlight while the button is pressed
						if(!isPressed)
						{
							tempAppData.BackColor   = previousLocationDefaults.DropDownButtonHotTrackBackColorLight;

							tempAppData.BackColor2  = previousLocationDefaults.DropDownButtonHotTrackBackColorDark;

							tempAppData.BorderColor   = previousLocationDefaults.DropDownButtonBorderColorOuterPressed;

							tempAppData.BackGradientStyle = ButtonBackGradientStyle;

							AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );
						}
					}
			
					break;
				case AppearanceResolutionPhase.Selected:
					// nothing to handle here, this phase is only relevant for locations
					break;
				case AppearanceResolutionPhase.EditMode:
					// nothing to handle here, this phase is only relevant for locations
					break;
				case AppearanceResolutionPhase.Active:
					// nothing to handle here, this phase is only relevant for locations
					break;
				// tempAppData is always empty in this phase, so the closing merge adds nothing.
				case AppearanceResolutionPhase.Normal:
					roleState = RoleState.Normal;
                    
					if( useControlInfo && null != actionButton)
					{
						appearance = AppearanceFromPhase( actionButton, phase );
						if( appearance != null )
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( 
							uiRole,
							roleState, 
							ref appData,
							ref requestedProps );

					if( useControlInfo )
					{
						if ( null != buttonAppearances  && buttonAppearances.HasAppearance )
							appearance = buttonAppearances.Appearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );

					break;

				// The shadow border color comes from the control's resolved inner border color,
				// darkened to a middle border shade.
				case AppearanceResolutionPhase.Final:// case 8
					if (!provideUltimateDefaults)
						break;
				
					// default values

                    // The shadow color is taken from the control's resolved BorderColor2 so that
                    // app-styling and the corresponding system color are honored.
                    AppearanceData localAppearance = new AppearanceData();
                    AppearancePropFlags localAppearanceProps = AppearancePropFlags.BorderColor2;
                    // This call re-initializes the shared styling info to the control area role.
                    // Final is the last phase, so nothing after it in this resolution reads the
                    // shared info.
                    this.ResolveControlAppearance( ref localAppearance, ref localAppearanceProps );


                    // System ControlDark is used only when the control resolves an empty color.
                    Color shadowColor = !localAppearance.BorderColor2.IsEmpty ? localAppearance.BorderColor2 : SystemColors.ControlDark;
                    shadowColor = VistaColorScheme._Control.GetMiddleBorderColorDark(shadowColor);

                    tempAppData.ForeColor   = SystemColors.WindowText;
					tempAppData.BackColor	= Color.Transparent;

					tempAppData.BackColor2	    = Color.Transparent;
					tempAppData.BorderColor     = shadowColor;
					tempAppData.BorderColor2     = Color.White;
                    tempAppData.BackGradientStyle   = GradientStyle.None;
					tempAppData.ImageHAlign         = HAlign.Left;
					tempAppData.ImageVAlign         = VAlign.Middle;

					AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );

					break;
			}
		
		}
		#endregion // ResolveActionButtonAppearance
        
		#region ResolvePreviousLocationsDropDownButtonAppearance

		public void ResolvePreviousLocationsDropDownButtonAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			NavigationBarButtonUIState state,
			ControlUIState controlState ) 
		{
			// With Final defaults included.
			this.ResolvePreviousLocationsDropDownButtonAppearance( ref appData, ref requestedProps, state, controlState, true );
		}

		public void ResolvePreviousLocationsDropDownButtonAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			NavigationBarButtonUIState state,
			ControlUIState controlState,
			bool provideUltimateDefaults ) 
		{
			UltraNavigationBarApplicationStylingRole roleId = UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton;

			this.appStylingInfo.Initialize( roleId );

			// All phases are passed through without short cutting when
			// requestedProps == AppearancePropFlags.None.

			this.ResolvePreviousLocationsDropDownButtonAppearancePhase( 
                AppearanceResolutionPhase.Pressed, ref appData, 
					ref requestedProps, state, controlState, provideUltimateDefaults );

			// Each phase method checks its own state flag. Calling it for HotTracked when the
			// button is not hot tracked therefore changes nothing.
			this.ResolvePreviousLocationsDropDownButtonAppearancePhase( 
                AppearanceResolutionPhase.HotTracked, ref appData, 
					ref requestedProps, state, controlState, provideUltimateDefaults );

			this.ResolvePreviousLocationsDropDownButtonAppearancePhase( 
                AppearanceResolutionPhase.Normal, ref appData, 
                ref requestedProps, state, controlState, provideUltimateDefaults );


            // The Control phase here always runs with the control's ultimate defaults. Foreground
            // and text-alignment properties still requested are therefore filled from the control
            // area's defaults, ahead of this button's own Final values.
            this.ResolvePreviousLocationsDropDownButtonAppearancePhase(
			    AppearanceResolutionPhase.Control, ref appData, 
			    ref requestedProps, state, controlState, provideUltimateDefaults );

			// Final is the only phase gated here. The Pressed and HotTracked phases test
			// provideUltimateDefaults themselves before adding their defaults.
			if (provideUltimateDefaults)
				this.ResolvePreviousLocationsDropDownButtonAppearancePhase( AppearanceResolutionPhase.Final, 
					ref appData, 
					ref requestedProps, 
					state, controlState, provideUltimateDefaults );
		}


        /// <summary>
        /// Resolves one phase of the previous-locations drop-down button. App styling comes before,
        /// then the previous-locations settings for that state, then app styling after, then that
        /// state's defaults. Unlike locations and action buttons, there is no per-item settings
        /// step.
        /// </summary>
        private void ResolvePreviousLocationsDropDownButtonAppearancePhase(AppearanceResolutionPhase phase,
			ref AppearanceData appData, 
			ref AppearancePropFlags  requestedProps,
			NavigationBarButtonUIState state,
			ControlUIState controlState,
            bool provideUltimateDefaults)
        {
			
			RoleState roleState = RoleState.Normal;

			bool useControlInfo	= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore	= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter	= this.appStylingInfo.AppStylingAfter;
			UIRole uiRole		= this.appStylingInfo.UIRole;
			
			AppearanceData tempAppData = new AppearanceData( );
			AppearanceBase appearance = null;

			//cache the colors for performance
			VistaColorScheme._PreviousLocations previousLocationDefaults = this.navigationBar.DefaultColors.PreviousLocations;

			bool isHotTracked	= NavigationBarButtonUIState.HotTracked == (state & NavigationBarButtonUIState.HotTracked);
			bool isPressed		= NavigationBarButtonUIState.Pressed == (state & NavigationBarButtonUIState.Pressed);
            bool isEditMode = ControlUIState.EditMode == (controlState & ControlUIState.EditMode);
            
			// The previous-locations settings are optional. A null skips every settings merge.
			UltraNavigationBarPreviousLocationsSettings prevLocSettings = this.navigationBar.HasPreviousLocationsSettings ? this.navigationBar.PreviousLocationsSettings : null;
            switch( phase )
			{
				// Pressed defaults mirror those of a pressed action button, with both borders in
				// the outer pressed color.
				case AppearanceResolutionPhase.Pressed:
					if (!isPressed)
						break;

					roleState = RoleState.Pressed;

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );
				
					if( useControlInfo )
					{
						if ( null != prevLocSettings && prevLocSettings.HasDropDownButtonPressedAppearance )
							appearance = prevLocSettings.DropDownButtonPressedAppearance;
	
						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}
                    
					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState,
							ref appData, ref requestedProps );


					if ( !provideUltimateDefaults )
						break;

					tempAppData.BackColor   = previousLocationDefaults.DropDownButtonPressedBackColorLight;
					
					tempAppData.BackColor2  = previousLocationDefaults.DropDownButtonPressedBackColorDark;

					tempAppData.BorderColor   = previousLocationDefaults.DropDownButtonBorderColorOuterPressed;
					tempAppData.BorderColor2    = previousLocationDefaults.DropDownButtonBorderColorOuterPressed;
					
					tempAppData.BackGradientStyle = ButtonBackGradientStyle;

					AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );
					

					break;
			
				case AppearanceResolutionPhase.HotTracked:
					if (!isHotTracked)
						break;

					roleState = RoleState.HotTracked;

					if( appStylingBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );
				
					if( useControlInfo )
					{
						if ( null != prevLocSettings &&  prevLocSettings.HasDropDownButtonHotTrackAppearance )
							appearance = prevLocSettings.DropDownButtonHotTrackAppearance;
						
						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appData, ref requestedProps );

					if ( !provideUltimateDefaults )
						break;

					tempAppData.BackColor   = previousLocationDefaults.DropDownButtonHotTrackBackColorLight;

					tempAppData.BackColor2  = previousLocationDefaults.DropDownButtonHotTrackBackColorDark;

					// The hot-track defaults give a white inner border and a scheme foreground
					// color. Hot tracking is thus the only state with its own default text color.
					tempAppData.BorderColor = previousLocationDefaults.DropDownButtonBorderColorOuterHotTracked;

					tempAppData.BorderColor2 = Color.White;

					tempAppData.BackGradientStyle = ButtonBackGradientStyle;

					tempAppData.ForeColor     = previousLocationDefaults.DropDownButtonForeColor;

					AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );
			
					break;

				case AppearanceResolutionPhase.Normal:
					roleState = RoleState.Normal;

					if( appStylingBefore )
					{
                        ApplicationStylingUtilities.ResolveAppearance(
                            uiRole,
                            roleState,
                            ref appData,
                            ref requestedProps );
					}

					if( useControlInfo )
					{
						if ( null != prevLocSettings  && prevLocSettings.HasDropDownButtonAppearance )
							appearance = prevLocSettings.DropDownButtonAppearance;

						if (null != appearance)
							appearance.MergeData( ref appData, ref requestedProps );
					}

					if( appStylingAfter )
						ApplicationStylingUtilities.ResolveAppearance(
							uiRole,
							roleState,
							ref appData,
							ref requestedProps );

					break;
                // Borrows the control's foreground-related values with its defaults included.
                // Example: if nothing earlier set TextHAlign, the control's Final default of
                // centered text fills it here.
                case AppearanceResolutionPhase.Control:

                    AppearancePropFlags localRequestedProps = AppearancePropFlags.ForeColor |
                                                              AppearancePropFlags.TextVAlign |
                                                              AppearancePropFlags.TextHAlign |
                                                              AppearancePropFlags.TextTrimming |
                                                              AppearancePropFlags.FontData ;
               


                    // Pick up the foreground related settings of the control
                    // and add them to tempAppData
                    //
                    ResolveControlAppearance( ref tempAppData, ref localRequestedProps, this.navigationBar.State );
                    // Only properties still in the caller's requestedProps are taken from the
                    // borrowed values.
                    AppearanceData.Merge( ref appData, ref tempAppData, ref requestedProps );

                    break;
            
				// Mostly reached for background, border and image alignment properties. The
				// Control phase has already filled the foreground and text alignment properties
				// when they were requested.
				case AppearanceResolutionPhase.Final:
					if ( !provideUltimateDefaults )
					{
						break;
					}

					tempAppData.ForeColor   = SystemColors.WindowText;

					tempAppData.BackColor	= Color.Transparent;

					tempAppData.BackColor2  = Color.Transparent;

					tempAppData.BorderColor = Color.Transparent;

					tempAppData.BorderColor2 = Color.White; 
    
					tempAppData.BackGradientStyle = GradientStyle.None;

					tempAppData.TextHAlign = HAlign.Center;

					tempAppData.TextVAlign = VAlign.Middle;

					tempAppData.ImageHAlign = HAlign.Left;

					tempAppData.ImageVAlign = VAlign.Middle;

					AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );

					break;
			}
		}
		#endregion // ResolvePreviousLocationsDropDownButtonAppearance

		#region ResolvePreviousLocationsDropDownListAppearance
		
		/// <summary>
		/// Resolves the previous-locations list. App styling and the settings' list appearance come
		/// first, then system window colors as defaults.
		/// </summary>
		public void ResolvePreviousLocationsDropDownListAppearance( ref AppearanceData appData, ref AppearancePropFlags  requestedProps)
		{
			UltraNavigationBarApplicationStylingRole roleId = UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownList;

			this.appStylingInfo.Initialize( roleId );

			RoleState role					= RoleState.Normal;
			UIRole uiRole					= this.appStylingInfo.UIRole;

			AppearanceData tempAppData			= new AppearanceData( );
			AppearanceBase appearance			= null;

			UltraNavigationBarPreviousLocationsSettings prevLocSettings = this.navigationBar.HasPreviousLocationsSettings ? this.navigationBar.PreviousLocationsSettings : null;
            
			// before
			//
			if( appStylingInfo.AppStylingBefore )
				ApplicationStylingUtilities.ResolveAppearance( 
					uiRole, 
					role,
					ref appData,
					ref requestedProps );

			// base
			//
			if( appStylingInfo.UseControlInfo )
			{
				if ( null != prevLocSettings &&  prevLocSettings.HasDropDownListAppearance )
					appearance = prevLocSettings.DropDownListAppearance;

				if( appearance != null )
					appearance.MergeData( ref appData, ref requestedProps );
			}

			// after
			//
			if( appStylingInfo.AppStylingAfter )
				ApplicationStylingUtilities.ResolveAppearance(
					uiRole, 
					role,
					ref appData,
					ref requestedProps );

			// The defaults use system colors, not the color scheme, so this list follows the
			// system theme.
			tempAppData.BackColor		= SystemColors.Window;
			tempAppData.ForeColor		= SystemColors.WindowText;
			
			AppearanceData.Merge(ref appData, ref tempAppData, ref requestedProps );
		}

		#endregion // ResolvePreviousLocationsDropDownListAppearance

        #region Private Methods
		/// <summary>
		/// Returns the appearance object from the location that corresponds to the passed in phase.
		/// </summary>
		/// <param name="location"></param>
		/// <param name="phase"></param>
		/// <returns></returns>
		internal static AppearanceBase AppearanceFromPhase( UltraNavigationBarLocation location, AppearanceResolutionPhase phase )
		{
			// Returns null for a missing location, for a location with no settings, or for a phase
			// with no matching appearance, so callers only need a null check. EditMode, Control
			// and Final always give null.
			if ( null == location  || !location.HasSettings )
				return null;

			UltraNavigationBarLocationSettings  stateView = location.Settings;

			if ( null == stateView )
				return null;

			AppearanceBase appearanceToReturn = null;

			switch ( phase )
			{
				case AppearanceResolutionPhase.Active:
					appearanceToReturn = stateView.HasActiveAppearance ? stateView.ActiveAppearance : null;
					break;

				case AppearanceResolutionPhase.Selected:
					appearanceToReturn = stateView.HasSelectedAppearance ? stateView.SelectedAppearance : null;
					break;

				case AppearanceResolutionPhase.HotTracked:
					appearanceToReturn = stateView.HasHotTrackAppearance ? stateView.HotTrackAppearance : null;
					break;

				case AppearanceResolutionPhase.Pressed:
					appearanceToReturn = stateView.HasPressedAppearance ? stateView.PressedAppearance : null;
					break;

				case AppearanceResolutionPhase.Normal:
					appearanceToReturn = stateView.HasAppearance ? stateView.Appearance : null ;
					break;
			}

			return appearanceToReturn;
		}


		/// <summary>
		/// Returns the appearance object from the action button that corresponds to the passed in phase.
		/// </summary>
		/// <param name="actionButton"></param>
		/// <param name="phase"></param>
		/// <returns></returns>
		internal static AppearanceBase AppearanceFromPhase( UltraNavigationBarActionButton actionButton, 
														AppearanceResolutionPhase phase )
		{
			// Action buttons only have Normal, HotTracked and Pressed appearances. Every other
			// phase, including Active, gives null.
			if ( null == actionButton  || !actionButton.HasSettings )
				return null;

			UltraNavigationBarButtonAppearances  optionHolder = actionButton.Settings;

			if ( null == optionHolder )  
				return null;

			AppearanceBase appearanceToReturn = null;

			switch ( phase )
			{
				case AppearanceResolutionPhase.HotTracked:
					appearanceToReturn = optionHolder.HasHotTrackAppearance ? optionHolder.HotTrackAppearance : null;
					break;

				case AppearanceResolutionPhase.Pressed:
					appearanceToReturn = optionHolder.HasPressedAppearance ? optionHolder.PressedAppearance : null;
					break;

				case AppearanceResolutionPhase.Normal:
					appearanceToReturn = optionHolder.HasAppearance ? optionHolder.Appearance : null ;
					break;
			}

			return appearanceToReturn;
		}


		/// <summary>
		/// Sets the font size to the largest font size resolved for any of the states of the location,
		/// so that the size of the location does not change with its state.
		/// </summary>
		/// <param name="appearanceData" >the appearance setting for the text</param>
		/// <param name="context">The location kind context needed to resolve any phase</param>
		public void VerifyLocationAppearanceForFontSize( ref AppearanceData appearanceData, LocationElementKind context )
		{
			// Starts from the size already resolved for the current state and raises it to the
			// size any other state would give. Each probe uses a null location and no defaults, so
			// only bar-level settings and app styling are compared.
			float fontSizeInPoints = appearanceData.FontData.SizeInPoints;
			// The drop-down button is not expected here. Any context other than TextButton is
			// treated as a list item role.
			UltraNavigationBarApplicationStylingRole roleId =  ( context == LocationElementKind.TextButton )
																? UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton
																: UltraNavigationBarApplicationStylingRole.NavigationBarListItem;
			this.appStylingInfo.Initialize( roleId );

			bool isListItem = ( context == LocationElementKind.ListItem );

			AppearanceData	phaseData				= new AppearanceData( );
			AppearancePropFlags phaseDataFlags		= AppearancePropFlags.FontSizeDelta;

			// First hot tracked.
			//
			this.ResolveLocationAppearancePhase( null, 
				AppearanceResolutionPhase.HotTracked, 
				context, 
				ref phaseData, 
				ref phaseDataFlags, 
				LocationUIState.TextButtonHotTracked,
				false );

			// Example: if the current state resolves to 9 points and the hot-track probe gives 10,
			// the running maximum becomes 10.
			fontSizeInPoints = Math.Max( phaseData.FontData.SizeInPoints, fontSizeInPoints );

			// Active
			//
			LocationUIState stateFlag	=  ( isListItem ) ? LocationUIState.ListItemActive : LocationUIState.ButtonActive;
			// A fresh AppearanceData and flag set for each probe keep one state's result from
			// masking the next.
			phaseData					= new AppearanceData( );
			phaseDataFlags				= AppearancePropFlags.FontSizeDelta;

			this.ResolveLocationAppearancePhase( null, 
				AppearanceResolutionPhase.Active, 
				context, 
				ref phaseData, 
				ref phaseDataFlags, 
				stateFlag,
				false );

			fontSizeInPoints = Math.Max( phaseData.FontData.SizeInPoints, fontSizeInPoints );

			// Pressed
			//
			if ( !isListItem )
			{
				// Only buttons are probed for Pressed, matching the main loop, which never
				// resolves Pressed for list items.
				phaseData	= new AppearanceData( );
				phaseDataFlags      = AppearancePropFlags.FontSizeDelta;

				this.ResolveLocationAppearancePhase( null, 
					AppearanceResolutionPhase.Pressed, 
					context, 
					ref phaseData, 
					ref phaseDataFlags, 
					LocationUIState.Pressed,
					false );

				fontSizeInPoints = Math.Max( fontSizeInPoints, phaseData.FontData.SizeInPoints );			
			}

			// Normal.
			//
			phaseData					= new AppearanceData( );
			// The Normal probe covers the size every state falls back to.
			phaseDataFlags				= AppearancePropFlags.FontSizeDelta;

			this.ResolveLocationAppearancePhase( null, 
				AppearanceResolutionPhase.Normal, 
				context, 
				ref phaseData, 
				ref phaseDataFlags, 
				LocationUIState.Normal,
				false );

			fontSizeInPoints = Math.Max( fontSizeInPoints, phaseData.FontData.SizeInPoints );

			// Selected
			//
			if ( isListItem )
			{
				phaseData					= new AppearanceData( );
				phaseDataFlags				= AppearancePropFlags.FontSizeDelta;
				
				this.ResolveLocationAppearancePhase( null, 
					AppearanceResolutionPhase.Selected, 
					context, 
					ref phaseData, 
					ref phaseDataFlags, 
					LocationUIState.Selected,
					false );
			}
            
			// For buttons the Selected probe does not run, so this comparison repeats the Normal
			// result and the maximum is unchanged. Example: sizes of 9, 10 and 9 points give a
			// final SizeInPoints of 10.
			fontSizeInPoints = Math.Max( phaseData.FontData.SizeInPoints, fontSizeInPoints );

			// Now override.
			//
			appearanceData.FontData.SizeInPoints		= fontSizeInPoints;
		}

		/// <summary>
		/// Resolves only the foreground color and image of a location's drop-down button. When
		/// nothing supplies an image, a built-in glyph is chosen from the bar's enabled state, the
		/// pressed bit and whether the location is a root that is not fully shown, and its name is
		/// returned through imageName.
		/// </summary>
		public AppearanceData GetLocationDropDownButtonForegroundAppearanceData( UltraNavigationBarLocation location, LocationUIState state, out ImageName imageName )
		{
			imageName = ImageName.Undefined;

			this.appStylingInfo.Initialize( UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton );
            
			AppearanceData		appData					= new AppearanceData( );
			// Image is requested, but the settings merges for a drop-down button never supply it.
			// Only app styling can fill it before the fallback below.
			AppearancePropFlags propsToResolve = AppearancePropFlags.ForeColor | AppearancePropFlags.Image;

			// A root location counts here only while the navigation path does not fit, so a fully
			// shown path uses the ordinary drop-down glyphs.
			bool isRootLocation = location != null && location.IsRootLocation && !this.navigationBar.Metrics.NavigationPathFullyVisible;

			imageName = ImageName.Undefined;
			bool isPressed = ( LocationUIState.Pressed == (state & LocationUIState.Pressed) );
			bool isHotTracked = ( LocationUIState.DropDownButtonHotTracked == (state & LocationUIState.DropDownButtonHotTracked) );

			// Resolved with defaults and not for measurement. FontSizeDelta is not requested, so
			// no font-size check runs.
			this.ResolveLocationAppearance( location, LocationElementKind.DropDownButton, ref appData,
											ref propsToResolve, 
											state, 
											true );

			// When styling supplied an image, imageName stays Undefined, which tells the caller no
			// built-in glyph was used.
			if ( !(appData.Image is Image) )
			{
				// Example: with a non-root location and the Pressed flag, the name is
				// DropDownButtonDown. Without the flag it is DropDownButtonRight. A disabled bar
				// takes the Disabled glyphs instead. isHotTracked plays no part.
				imageName = isRootLocation ?
					ImageName.AlwaysExpandedButtonDropDown :
					!this.navigationBar.Enabled ? ( isPressed ? ImageName.DropDownExpandedDisabled : ImageName.DropDownClosedDisabled ) :
						isPressed   ? ImageName.DropDownButtonDown :
						ImageName.DropDownButtonRight;
                    
				appData.Image = this.navigationBar.ImageManager.GetBitmap( imageName );
			}

			return appData;
		}

		/// <summary>
		/// Resolves the foreground color and image of the previous-locations button. When no image
		/// is resolved, the edit-mode glyph is used in edit mode and the previous glyph otherwise.
		/// </summary>
		public AppearanceData GetPreviousLocationsDropDownButtonForegroundAppearanceData( NavigationBarButtonUIState state,
																		ControlUIState controlState,
																		out ImageName imageName )
		{
			imageName = ImageName.Undefined;

			AppearanceData		appData					= new AppearanceData( );
			AppearancePropFlags propsToResolve = AppearancePropFlags.ForeColor | AppearancePropFlags.Image;

            bool isEditMode = (controlState & ControlUIState.EditMode) == ControlUIState.EditMode;

			// With defaults included, the foreground color comes through the Control phase from
			// the control area when nothing earlier set it.
			this.ResolvePreviousLocationsDropDownButtonAppearance( ref appData, ref propsToResolve, state, controlState, true );

            if (!(appData.Image is Image))
            {
                imageName = isEditMode ? ImageName.NavigationBarEditMode : ImageName.NavigationBarPrevious;
                appData.Image = this.navigationBar.ImageManager.GetBitmap(imageName);
            }

			return appData;
		}

		/// <summary>
		/// Resolves the app-styling appearance of the selected location image area.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="before"></param>
		/// <param name="after"></param>
		public void ResolveSelectedLocationImageForAppStyling( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool before, bool after )
		{
			// Resolves styling for the selected location image area, then puts back the held
			// reference to the shared styling info.
			AppStylingInfo saveInfo = this.appStylingInfo;

			this.appStylingInfo.Initialize( UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea );

			// Styling is applied at most once. before and after let the caller decide at which
			// point of its own ordering this role's styling is considered.
			if ( ( before &&  appStylingInfo.AppStylingBefore ) || ( after && appStylingInfo.AppStylingAfter ) )
				ApplicationStylingUtilities.ResolveAppearance( appStylingInfo.UIRole, RoleState.Normal, ref appData, ref requestedProps );

			this.appStylingInfo = saveInfo;
		}
		#endregion //Private Methods
	}
}
