#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win
{
    #region Office2013ColorTable class

    /// <summary>
    /// Color table for the Microsoft Office 2013 color scheme.
    /// </summary>
    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
        #region Constants

        /// <summary>
        /// Column index into each theme table color array used while Windows high contrast is on.
        /// </summary>
        private const int Office2013HighContrastIndex = 3;
        /// <summary>
        /// Column index that InitializeCustomColors fills from the custom blend color.
        /// </summary>
        private const int Office2013CustomIndex = 4;

        #endregion // Constants

        #region Static Variables

        private static Office2013ColorTable colors = null;

        private static Office2013ColorScheme colorScheme = Office2013ColorScheme.Default;

        /// <summary>
        /// Current column read by every color getter. It is recomputed only in
        /// UpdateResolvedValues.
        /// </summary>
        private static int colorSchemeIndex = 0;

        /// <summary>
        /// The resolved fields hold the effective values after applying the style manager, the
        /// local setting and the built-in fallbacks. The plain fields hold only what was set on
        /// this class.
        /// </summary>
        private static Office2013ColorScheme colorSchemeResolved = Office2013ColorScheme.Default;
        private static Color customBlendColorResolved = Color.Empty;

        /// <summary>
        /// Listeners are held through a weak-reference multicast delegate. The event is static, and
        /// strong references would keep every subscriber alive.
        /// </summary>
        private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>( typeof( EventHandler ) );

        private static bool isNonThemeRefreshNeeded = false;
        /// <summary>
        /// Seeded at type load so that the first preference change is compared against the state
        /// the colors were built for.
        /// </summary>
        private static bool lastIsHighContrast = Utilities.IsHighContrast;

        private static Color customBlendColor = Color.Empty;

        private static bool isCustomRefreshNeeded = true;

        private static Office2013Theme theme = Office2013Theme.Default;
        private static Office2013Theme themeResolved = Office2013Theme.Default;

        /// <summary>
        /// Replaced whenever the resolved theme changes. Every color getter indexes into it with
        /// colorSchemeIndex.
        /// </summary>
        private static Office2013ThemeTableBase themeTable;

        /// <summary>
        /// Set to true for the duration of building the custom colors.
        /// </summary>
        internal static bool debugFail = false;

        #endregion // Static Variables

        #region Private Constructor

        /// <summary>
        /// Private, so the only instance is the one created through Colors.
        /// </summary>
        private Office2013ColorTable( )
        {
        }

        #endregion // Private Constructor

        #region Static Constructor

        /// <summary>
        /// Resolves the initial values before subscribing, so the theme table and index exist
        /// before any color getter or preference event can run. Notifications are suppressed
        /// because nothing is listening yet.
        /// </summary>
        static Office2013ColorTable( )
        {
            Office2013ColorTable.UpdateResolvedValues( false, false );

            // Subscribing to SystemEvents can throw in some hosting environments. The failure is
            // swallowed so the type still loads, but high-contrast changes are then not tracked.
            try
            {
                SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( OnUserPreferenceChanged );
            }
            catch
            {
            }
        }

        #endregion // Static Constructor

        #region Events/Event Methods

        #region ColorSchemeChanged

        /// <summary>
        /// Notifies whenever the color scheme changes such as when you set the ColorScheme, or if the system-wide colors change because the user clicked OK at the End of a Color Scheme change.
        /// </summary>
        public static event EventHandler ColorSchemeChanged
        {
            // Handlers are added and removed through the weak delegate, not a normal event field.
            add { colorSchemeChanged.AddHandler( value ); }
            remove { colorSchemeChanged.RemoveHandler( value ); }
        }

        #endregion // ColorSchemeChanged

        #region OnUserPreferenceChanged

        /// <summary>
        /// Only color-category preference changes matter here. Within those, a flip of the
        /// high-contrast state, or any change while it stays on, forces a rebuild and raises
        /// ColorSchemeChanged.
        /// </summary>
        private static void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
        {
            if ( e.Category == UserPreferenceCategory.Color )
            {
                // The cached high-contrast value is marked stale before it is read below, so the
                // comparison sees the current system state.
                Utilities.NeedRefreshHighContrast = true;

                if ( Utilities.IsHighContrast != Office2013ColorTable.lastIsHighContrast || Utilities.IsHighContrast )
                {
                    Office2013ColorTable.lastIsHighContrast = Utilities.IsHighContrast;

                    // Forces UpdateResolvedValues to rebuild even though the scheme, theme and
                    // blend values are unchanged.
                    Office2013ColorTable.isNonThemeRefreshNeeded = true;
                    Office2013ColorTable.UpdateResolvedValues( true, true );
                }
            }
        }

        #endregion // OnUserPreferenceChanged

        #region InitializeCustomColors

        /// <summary>
        /// Builds the custom-blend column of the theme table from the resolved scheme and blend
        /// color. It does nothing unless isCustomRefreshNeeded is set, and it clears that flag
        /// first so that a repeated call does no work.
        /// </summary>
        private static void InitializeCustomColors( )
        {
            if ( !Office2013ColorTable.isCustomRefreshNeeded )
                return;

            Office2013ColorTable.isCustomRefreshNeeded = false;

            // If there was an error we want to cancel InitializeColors() to avoid continuously
            // throwing exceptions when trying to initialize a color scheme.
            debugFail = true;
            // The custom colors go into slot Office2013CustomIndex. The base scheme index is the
            // resolved scheme value minus one, the same mapping used for built-in schemes.
            themeTable.InitializeCustomColors( Office2013ColorTable.Office2013CustomIndex, (int)colorSchemeResolved - 1, Office2013ColorTable.customBlendColorResolved );
            debugFail = false;
        }

        #endregion // InitializeCustomColors

        #region OnColorInfoChanged

        /// <summary>
        /// Any local setting change re-resolves the values and notifies both the style manager and
        /// listeners.
        /// </summary>
        private static void OnColorInfoChanged()
        {
            Office2013ColorTable.UpdateResolvedValues( true, true );
        }

        #endregion // OnColorInfoChanged

        #region OnColorSchemeChanged
        /// <summary>
        /// Listeners are invoked before the tooltip notifier runs.
        /// </summary>
        private static void OnColorSchemeChanged( EventArgs e )
        {
            
            // Raise the event via the multicast delegate so we can catch errors thrown
            // by the event receipients.
            Office2013ColorTable.colorSchemeChanged.Invoke( null, e );

            // We need to update the tooltip colors.
            Office2013ColorSchemeChangedNotifier.RaiseColorSchemeChanged();
        }

        /// <summary>
        /// Lets other code raise ColorSchemeChanged without re-resolving any values.
        /// </summary>
        internal static void RaiseColorSchemeChanged( )
        {
            Office2013ColorTable.OnColorSchemeChanged( EventArgs.Empty );
        }

        #endregion // OnColorSchemeChanged

        #region UpdateResolvedValues

        /// <summary>
        /// Resolves the effective scheme, theme and blend color and rebuilds the color index only
        /// when one of them changed or a high-contrast switch forced a refresh. Returns true when a
        /// rebuild happened. The two flags let callers skip notifying the style manager and
        /// listeners, as the static constructor does on first load.
        /// </summary>
        internal static bool UpdateResolvedValues( bool notifyStyleManager, bool raiseColorSchemeChanged )
        {
            // Store the current values
            Office2013ColorScheme currentColorScheme = Office2013ColorTable.colorSchemeResolved;
            Color currentBlendColor = Office2013ColorTable.customBlendColorResolved;
            Office2013Theme currentTheme = Office2013ColorTable.themeResolved;

            // Store the new values
            Office2013ColorScheme newColorScheme = StyleManager.Office2013ColorScheme;
            Color newBlendColor = StyleManager.Office2013CustomBlendColor;
            Office2013Theme newTheme = StyleManager.Office2013Theme;

            // A scheme set through the style manager wins. Default falls back to this class's own
            // setting, and then to White, so the resolved scheme is never Default.
            if ( newColorScheme == Office2013ColorScheme.Default )
                newColorScheme = Office2013ColorTable.colorScheme;

            if ( newColorScheme == Office2013ColorScheme.Default )
                newColorScheme = Office2013ColorScheme.White;

            // Same two-step fallback for the theme, ending at Word, so the theme table switch
            // below always sees a concrete theme.
            if ( newTheme == Office2013Theme.Default )
                newTheme = Office2013ColorTable.theme;

            if ( newTheme == Office2013Theme.Default )
                newTheme = Office2013Theme.Word;

            // An empty blend color from the style manager falls back to the local setting. It may
            // still be empty, which selects a built-in scheme further down.
            if ( newBlendColor.IsEmpty )
                newBlendColor = Office2013ColorTable.customBlendColor;

            // If the new values differ from the current values then reinitialize the colors.
            if ( ( newBlendColor != currentBlendColor ) ||
                ( newColorScheme != currentColorScheme ) ||
                ( newTheme != currentTheme ) ||
                isNonThemeRefreshNeeded )
            {
                // The resolved values are stored before InitializeCustomColors runs because that
                // method reads them.
                Office2013ColorTable.customBlendColorResolved = newBlendColor;
                Office2013ColorTable.colorSchemeResolved = newColorScheme;

                // The theme table is only replaced when the theme changed, so a scheme or blend
                // change keeps the existing table and any custom colors it holds.
                if ( currentTheme != newTheme )
                {
                    Office2013ColorTable.themeResolved = newTheme;
                    switch ( newTheme )
                    {
                        case Office2013Theme.Word:
                            themeTable = new Office2013WordThemeTable();
                            break;
                        case Office2013Theme.Excel:
                            themeTable = new Office2013ExcelThemeTable();
                            break;
                        case Office2013Theme.Outlook:
                            themeTable = new Office2013OutlookThemeTable();
                            break;
                    }
                }

                // Cleared before the index is recomputed, so one high-contrast change triggers
                // exactly one forced rebuild.
                Office2013ColorTable.isNonThemeRefreshNeeded = false;

                // Initialize the colors based on the new values.
                //
                if ( Utilities.IsHighContrast )
                {
                    Office2013ColorTable.colorSchemeIndex = Office2013HighContrastIndex;
                }
                else if ( newBlendColor.IsEmpty || newBlendColor == Color.Transparent )
                {
                    // Scheme enum values start one above the table index. For example, a scheme
                    // value of 2 reads column 1 of every color array.
                    Office2013ColorTable.colorSchemeIndex = (int)newColorScheme - 1;
                }
                else
                {
                    // The flag is set just before the call because InitializeCustomColors returns
                    // at once when it is false.
                    Office2013ColorTable.isCustomRefreshNeeded = true;
                    Office2013ColorTable.InitializeCustomColors();
                    Office2013ColorTable.colorSchemeIndex = Office2013CustomIndex;
                }

                // Glyph info is refreshed before any notification so that listeners repaint with
                // the new glyph colors.
                UIElementDrawParams.RefreshOffice2013GlyphInfo( );

                if ( notifyStyleManager )
                    StyleManager.NotifyThemeChanged();

                if ( raiseColorSchemeChanged )
                    Office2013ColorTable.OnColorSchemeChanged( EventArgs.Empty );

                return true;
            }

            return false;
        }

        #endregion // UpdateResolvedValues

        #endregion // Events/Event Methods

        #region Colors

        #region AddRemoveHighlight

        /// <summary>
        /// Determines the color for highlight of add/remove buttons when highlighted.
        /// </summary>
        public override Color AddRemoveHighlight
        {
            get
            {
                // Every color getter reads the current theme table at colorSchemeIndex, so values
                // change as soon as UpdateResolvedValues runs, without a new instance.
                return themeTable.AddRemoveHighlight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // AddRemoveHighlight

        #region AddRemoveOpenHighlight

        /// <summary>
        /// Determines the color for highlight of add/remove buttons when highlighted.
        /// </summary>
        public override Color AddRemoveOpenHighlight
        {
            get
            {
                return themeTable.AddRemoveOpenHighlight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // AddRemoveOpenHighlight

        #region DockAreaGradientDark

        /// <summary>
        /// Gradient dark for docked areas.
        /// </summary>
        public override Color DockAreaGradientDark
        {
            get
            {
                return themeTable.DockAreaGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // DockAreaGradientDark

        #region DockAreaGradientLight

        /// <summary>
        /// Gradient light for docked areas.
        /// </summary>
        public override Color DockAreaGradientLight
        {
            get
            {
                return themeTable.DockAreaGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // DockAreaGradientLight

        #region DropDownResizeAreaHandleBackGradientDark

        /// <summary>
        /// Determines the color for the drop down resize handle background when not pressed.
        /// </summary>
        public override Color DropDownResizeAreaHandleBackGradientDark
        {
            get
            {
                return themeTable.DropDownResizeAreaHandleBackGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleBackGradientDark

        #region DropDownResizeAreaHandleBackGradientLight

        /// <summary>
        /// Determines the color for the drop down resize handle background when not pressed.
        /// </summary>
        public override Color DropDownResizeAreaHandleBackGradientLight
        {
            get
            {
                return themeTable.DropDownResizeAreaHandleBackGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleBackGradientLight

        #region DropDownResizeAreaHandleBorderColor

        /// <summary>
        /// Determines the color for the drop down resize handle border.
        /// </summary>
        public override Color DropDownResizeAreaHandleBorderColor
        {
            get
            {
                return themeTable.DropDownResizeAreaHandleBorderColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleBorderColor

        #region DropDownResizeAreaHandleForeColor

        /// <summary>
        /// Determines the color for the drop down resize handle dots.
        /// </summary>
        public override Color DropDownResizeAreaHandleForeColor
        {
            get
            {
                return themeTable.DropDownResizeAreaHandleForeColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // DropDownResizeAreaHandleForeColor

        #region DropdownResizeGrabHandleDarkSquare
        /// <summary>
        /// Determines the color for the drop down resize grab handle dark square.
        /// </summary>
        public override Color DropdownResizeGrabHandleDarkSquare
        {
            get
            {
                return themeTable.DropdownResizeGrabHandleDarkSquare[Office2013ColorTable.colorSchemeIndex];
            }
        }
        #endregion // DropdownResizeGrabHandleDarkSquare

        #region DropdownResizeGrabHandleLightSquare
        /// <summary>
        /// Determines the color for the drop down resize grab handle light square.
        /// </summary>
        public override Color DropdownResizeGrabHandleLightSquare
        {
            get
            {
                return themeTable.DropdownResizeGrabHandleLightSquare[Office2013ColorTable.colorSchemeIndex];
            }
        }
        #endregion // DropdownResizeGrabHandleLightSquare

        #region FloatingControlContainerToolbar

        /// <summary>
        /// Determines the color for floating control container toolbars.
        /// </summary>
        public override Color FloatingControlContainerToolbar
        {
            get
            {
                return themeTable.FloatingControlContainerToolbar[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // FloatingControlContainerToolbar

        #region FloatingToolbarCaption

        /// <summary>
        /// Determines the color for floating toolbar captions.
        /// </summary>
        public override Color FloatingToolbarCaption
        {
            get
            {
                return themeTable.FloatingToolbarCaption[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // FloatingToolbarCaption

        #region FloatingToolbarCaptionText

        /// <summary>
        /// Determines the color for floating toolbar caption text.
        /// </summary>
        public override Color FloatingToolbarCaptionText
        {
            get
            {
                return themeTable.FloatingToolbarCaptionText[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // FloatingToolbarCaptionText

        #region GrabHandleDarkSquare

        /// <summary>
        /// Determines the color for the grab handle dark square.
        /// </summary>
        public override Color GrabHandleDarkSquare
        {
            get
            {
                return themeTable.GrabHandleDarkSquare[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // GrabHandleDarkSquare

        #region GrabHandleLightSquare

        /// <summary>
        /// Determines the color for the grab handle light square.
        /// </summary>
        public override Color GrabHandleLightSquare
        {
            get
            {
                return themeTable.GrabHandleLightSquare[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // GrabHandleLightSquare

        #region HighlightMouseDownGradientDark

        /// <summary>
        /// Gradient dark used when a mouse down occurs within a highlighted area.
        /// </summary>
        #pragma warning disable 618
        [ Obsolete( "This color is no longer used" ) ]
        #pragma warning restore 618
        public override Color HighlightMouseDownGradientDark
        {
            get
            {
                return themeTable.HighlightMouseDownGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightMouseDownGradientDark

        #region HighlightMouseDownGradientLight

        /// <summary>
        /// Gradient light used when a mouse down occurs within a highlighted area.
        /// </summary>
        #pragma warning disable 618
        [ Obsolete( "This color is no longer used" ) ]
        #pragma warning restore 618
        public override Color HighlightMouseDownGradientLight
        {
            get
            {
                return themeTable.HighlightMouseDownGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightMouseDownGradientLight

        #region HighlightNotPressedGradientDark

        /// <summary>
        /// Describes the not-pressed gradient dark.
        /// </summary>
        public override Color HighlightNotPressedGradientDark
        {
            get
            {
                return themeTable.HighlightNotPressedGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightNotPressedGradientDark

        #region HighlightNotPressedGradientLight

        /// <summary>
        /// Describes the not-pressed gradient light.
        /// </summary>
        public override Color HighlightNotPressedGradientLight
        {
            get
            {
                return themeTable.HighlightNotPressedGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightNotPressedGradientLight

        #region HighlightNotPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Gets the color of the hottracking of the taskpane navigation area buttons when they are not pressed.
        /// </summary>
        public override Color HighlightNotPressedTaskPaneNavigationAreaButton
        {
            get
            {
                return themeTable.HighlightNotPressedTaskPaneNavigationAreaButton[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightNotPressedTaskPaneNavigationAreaButton

        #region HighlightPopupMenuItem

        /// <summary>
        /// Describes the highlight color of a popup menu item when it is highlighted.
        /// </summary>
        public override Color HighlightPopupMenuItem
        {
            get
            {
                return themeTable.HighlightPopupMenuItem[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPopupMenuItem

        #region HighlightPressedGradientDark

        /// <summary>
        /// Describes the pressed gradient dark.
        /// </summary>
        public override Color HighlightPressedGradientDark
        {
            get
            {
                return themeTable.HighlightPressedGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPressedGradientDark

        #region HighlightPressedGradientLight

        /// <summary>
        /// Describes the pressed gradient light.
        /// </summary>
        public override Color HighlightPressedGradientLight
        {
            get
            {
                return themeTable.HighlightPressedGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPressedGradientLight

        #region HighlightPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Determines the color of taskpane navigation area buttons when they are pressed.
        /// </summary>
        public override Color HighlightPressedTaskPaneNavigationAreaButton
        {
            get
            {
                return themeTable.HighlightPressedTaskPaneNavigationAreaButton[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightPressedTaskPaneNavigationAreaButton

        #region HighlightQuickCustomizeFloating

        /// <summary>
        /// Determines the color for the quick customize highlight for floating toolbars.
        /// </summary>
        public override Color HighlightQuickCustomizeFloating
        {
            get
            {
                return themeTable.HighlightQuickCustomizeFloating[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightQuickCustomizeFloating

        #region HighlightQuickCustomizeGradientDark

        /// <summary>
        /// Determines the color for the highlight added to the QuickCustomize button on toolbars.
        /// </summary>
        public override Color HighlightQuickCustomizeGradientDark
        {
            get
            {
                return themeTable.HighlightQuickCustomizeGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightQuickCustomizeGradientDark

        #region HighlightQuickCustomizeGradientLight

        /// <summary>
        /// Determines the color for the highlight added to the QuickCustomize button on toolbars.
        /// </summary>
        public override Color HighlightQuickCustomizeGradientLight
        {
            get
            {
                return themeTable.HighlightQuickCustomizeGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightQuickCustomizeGradientLight

        #region HighlightTaskPaneScrollButton

        /// <summary>
        /// Determines the color of the taskpane scrollable buttons when they are highlighted.
        /// </summary>
        public override Color HighlightTaskPaneScrollButton
        {
            get
            {
                return themeTable.HighlightTaskPaneScrollButton[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightTaskPaneScrollButton

        #region HighlightTaskPaneScrollButtonBorder

        /// <summary>
        /// Determines the color of taskpane scroll buttons borders when they are highlighted.
        /// </summary>
        public override Color HighlightTaskPaneScrollButtonBorder
        {
            get
            {
                return themeTable.HighlightTaskPaneScrollButtonBorder[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // HighlightTaskPaneScrollButtonBorder

        #region MainMenuBarGradientDark

        /// <summary>
        /// Determines the dark gradient color for the main menu bar background.
        /// </summary>
        public override Color MainMenuBarGradientDark
        {
            get
            {
                return themeTable.MainMenuBarGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuBarGradientDark

        #region MainMenuBarGradientLight

        /// <summary>
        /// Determines the light gradient color for the main menu bar background.
        /// </summary>
        public override Color MainMenuBarGradientLight
        {
            get
            {
                return themeTable.MainMenuBarGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuBarGradientLight

        #region MainMenuToolDisabledForecolor

        /// <summary>
        /// Foreground color of a main menu bar item, when the tool is disabled.
        /// </summary>
        public override Color MainMenuToolDisabledForecolor
        {
            get
            {
                return themeTable.MainMenuToolDisabledForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolDisabledForecolor

        #region MainMenuToolForecolor

        /// <summary>
        /// Foreground color of a main menu bar item.
        /// </summary>
        public override Color MainMenuToolForecolor
        {
            get
            {
                return themeTable.MainMenuToolForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolForecolor

        #region MainMenuToolHighlightForecolor

        /// <summary>
        /// Foreground color of a main menu bar item, when the tool is highlighted.
        /// </summary>
        public override Color MainMenuToolHighlightForecolor
        {
            get
            {
                return themeTable.MainMenuToolHighlightForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolHighlightForecolor

        #region MainMenuToolPressedForecolor

        /// <summary>
        /// Foreground color of a main menu bar item, when the tool is pressed.
        /// </summary>
        public override Color MainMenuToolHighlightPressedForecolor
        {
            get
            {
                return themeTable.MainMenuToolHighlightPressedForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MainMenuToolPressedForecolor

        #region MenuExpandButtonGradientDark

        /// <summary>
        /// Determines the dark gradient color used in a menu's expand button.
        /// </summary>
        public override Color MenuExpandButtonGradientDark
        {
            get
            {
                return themeTable.MenuExpandButtonGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuExpandButtonGradientDark

        #region MenuExpandButtonGradientLight

        /// <summary>
        /// Determines the light gradient color used in a menu's expand button.
        /// </summary>
        public override Color MenuExpandButtonGradientLight
        {
            get
            {
                return themeTable.MenuExpandButtonGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuExpandButtonGradientLight

        #region MenuIconAreaGradientDark

        /// <summary>
        /// Determines the dark gradient color used in a menu's image area.
        /// </summary>
        public override Color MenuIconAreaGradientDark
        {
            get
            {
                return themeTable.MenuIconAreaGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaGradientDark

        #region MenuIconAreaGradientLight

        /// <summary>
        /// Determines the light gradient color used in a menu's image area.
        /// </summary>
        public override Color MenuIconAreaGradientLight
        {
            get
            {
                return themeTable.MenuIconAreaGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaGradientLight

        #region MenuIconAreaExpandedGradientLight
        /// <summary>
        /// Determines the dark gradient color used in a menu's image area if the menu is dropped,
        /// e.g. if SessionSwitchFormMode='Expanded'
        /// </summary>
        public override Color MenuIconAreaExpandedGradientLight
        {
            get
            {
                return themeTable.MenuIconAreaExpandedGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaExpandedGradientLight

        #region MenuIconAreaExpandedGradientDark
        /// <summary>
        /// Determines the dark gradient color used in a menu's image area if the menu is dropped
        /// e.g. if SessionSwitchFormMode='Expanded'.
        /// </summary>
        public override Color MenuIconAreaExpandedGradientDark
        {
            get
            {
                return themeTable.MenuIconAreaExpandedGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuIconAreaExpandedGradientDark

        #region MenuItemCheckmark

        /// <summary>
        /// Determines the color for the checkmark image.
        /// </summary>
        public override Color MenuItemCheckmark
        {
            get
            {
                return themeTable.MenuItemCheckmark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuItemCheckmark

        #region MenuItemCheckmarkHighlight

        /// <summary>
        /// Determines the color for the checkmark image when it is highlighted.
        /// </summary>
        public override Color MenuItemCheckmarkHighlight
        {
            get
            {
                return themeTable.MenuItemCheckmarkHighlight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // MenuItemCheckmarkHighlight

        #region MenuDroppedBackColor

        /// <summary>
        /// The area behind a dropped down sub menu that is next to the image column and partentheses.
        /// </summary>
        public override Color MenuDroppedBackColor
        {
            get
            {
                return themeTable.MenuDroppedBackColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion //MenuDroppedBackColor

        #region OutlookNavPaneBorder

        /// <summary>
        /// Determines the color of the outlook navigation pane border.
        /// </summary>
        public override Color OutlookNavPaneBorder
        {
            get
            {
                return themeTable.OutlookNavPaneBorder[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneBorder

        #region OutlookNavPaneCollapsedGroupAreaBackColor

        /// <summary>
        /// Determines the color of the outlook navigation pane collapsed group area background color.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaBackColor
        {
            get
            {
                return themeTable.OutlookNavPaneCollapsedGroupAreaBackColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCollapsedGroupAreaBackColor

        #region OutlookNavPaneCollapsedGroupAreaPressedBackColor

        /// <summary>
        /// Determines the color of the outlook navigation pane color of collapsed group areas when pressed.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
        {
            get
            {
                return themeTable.OutlookNavPaneCollapsedGroupAreaPressedBackColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCollapsedGroupAreaPressedBackColor

        #region OutlookNavPaneCollapsedGroupAreaSelectedBackColor

        /// <summary>
        /// Determines the color of the outlook navigation pane color of collapsed group areas when selected.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
        {
            get
            {
                return themeTable.OutlookNavPaneCollapsedGroupAreaSelectedBackColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCollapsedGroupAreaSelectedBackColor

        #region OutlookNavPaneCurrentGroupHeaderForecolor
        /// <summary>
        /// Determines the dark foreground color for the currently selected outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneCurrentGroupHeaderForecolor
        {
            get
            {
                return themeTable.OutlookNavPaneCurrentGroupHeaderForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCurrentGroupHeaderForecolor
        #region OutlookNavPaneCurrentGroupHeaderGradientLight

        /// <summary>
        /// Determines the light gradient color used in an Outlook navigation area current group header.
        /// </summary>
        public override Color OutlookNavPaneCurrentGroupHeaderGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneCurrentGroupHeaderGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCurrentGroupHeaderGradientLight

        #region OutlookNavPaneCurrentGroupHeaderGradientDark

        /// <summary>
        /// Determines the dark gradient color used in an Outlook navigation area current group header.
        /// </summary>
        public override Color OutlookNavPaneCurrentGroupHeaderGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneCurrentGroupHeaderGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneCurrentGroupHeaderGradientDark

        #region OutlookNavPaneExpansionButtonForeColor

        /// <summary>
        /// Determines the color of the outlook navigation expanded/collapsed button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonForeColor
        {
            get
            {
                return themeTable.OutlookNavPaneExpansionButtonForeColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneExpansionButtonForeColor

        #region OutlookNavPaneExpansionButtonHotGradientLight

        /// <summary>
        /// Determines the hot light gradient color of the outlook navigation area expansion button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonHotGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneExpansionButtonHotGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneExpansionButtonHotGradientLight

        #region OutlookNavPaneExpansionButtonHotGradientDark

        /// <summary>
        /// Determines the hot dark gradient color of the outlook navigation area expansion button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonHotGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneExpansionButtonHotGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneExpansionButtonHotGradientDark

        #region OutlookNavPaneExpansionButtonPressedGradientLight

        /// <summary>
        /// Determines the pressed light gradient color of the outlook navigation area expansion button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonPressedGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneExpansionButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneExpansionButtonPressedGradientLight

        #region OutlookNavPaneExpansionButtonPressedGradientDark

        /// <summary>
        /// Determines the pressed dark gradient color of the outlook navigation area expansion button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonPressedGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneExpansionButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneExpansionButtonPressedGradientDark

        #region OutlookNavPaneGroupHeaderGradientLight

        /// <summary>
        /// Determines the light gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneGroupHeaderGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneGroupHeaderGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneGroupHeaderGradientLight

        #region OutlookNavPaneGroupHeaderGradientDark

        /// <summary>
        /// Determines the dark gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneGroupHeaderGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneGroupHeaderGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneGroupHeaderGradientDark

        #region OutlookNavPaneGroupHeaderForecolor

        /// <summary>
        /// Determines the foreground color of the Outlook navigation pane group headers.
        /// </summary>
        public override Color OutlookNavPaneGroupHeaderForecolor
        {
            get
            {
                return themeTable.OutlookNavPaneGroupHeaderForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneGroupHeaderForecolor

        #region OutlookNavPaneHotGroupHeaderGradientLight

        /// <summary>
        /// Determines the hot-tracking light gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneHotGroupHeaderGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneHotGroupHeaderGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotGroupHeaderGradientLight

        #region OutlookNavPaneHotGroupHeaderGradientDark

        /// <summary>
        /// Determines the hot-tracking dark gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneHotGroupHeaderGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneHotGroupHeaderGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotGroupHeaderGradientDark

        #region OutlookNavPaneHotGroupHeaderForecolor

        /// <summary>
        /// Determines the foreground color of the Outlook navigation pane group headers when hot-tracking.
        /// </summary>
        public override Color OutlookNavPaneHotGroupHeaderForecolor
        {
            get
            {
                return themeTable.OutlookNavPaneHotGroupHeaderForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotGroupHeaderForecolor

        #region OutlookNavPaneHotLabelItemGradientLight

        /// <summary>
        /// Describes the light gradient color of a label item in the outloook navigation area when it is highlighted or passed over by the mouse.
        /// </summary>
        public override Color OutlookNavPaneHotLabelItemGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneHotLabelItemGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotLabelItemGradientLight

        #region OutlookNavPaneHotLabelItemGradientDark

        /// <summary>
        /// Describes the dark gradient color of a label item in the outloook navigation area when it is highlighted or passed over by the mouse.
        /// </summary>
        public override Color OutlookNavPaneHotLabelItemGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneHotLabelItemGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotLabelItemGradientDark

        #region OutlookNavPaneHotOverflowButtonGradientLight

        /// <summary>
        /// Determines the hot-tracking gradient color of the item overflow button.
        /// </summary>
        public override Color OutlookNavPaneHotOverflowButtonGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneHotOverflowButtonGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotOverflowButtonGradientLight

        #region OutlookNavPaneHotOverflowButtonGradientDark

        /// <summary>
        /// Determines the hot-tracking gradient color of the item overflow button.
        /// </summary>
        public override Color OutlookNavPaneHotOverflowButtonGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneHotOverflowButtonGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotOverflowButtonGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderGradientLight

        /// <summary>
        /// Determines the hot-tracking, selected light gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneHotSelectedGroupHeaderGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotSelectedGroupHeaderGradientLight

        #region OutlookNavPaneHotSelectedGroupHeaderGradientDark

        /// <summary>
        /// Determines the hot-tracking, selected dark gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneHotSelectedGroupHeaderGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotSelectedGroupHeaderGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderForecolor

        /// <summary>
        /// Determines the foreground color of the Outlook navigation pane group headers when hot-tracking and selected.
        /// </summary>
        public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor
        {
            get
            {
                return themeTable.OutlookNavPaneHotSelectedGroupHeaderForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneHotSelectedGroupHeaderForecolor

        #region OutlookNavPaneItemAreaBackcolor

        /// <summary>
        /// Determines the color behind the Outlook navigation area items.
        /// </summary>
        public override Color OutlookNavPaneItemAreaBackcolor
        {
            get
            {
                return themeTable.OutlookNavPaneItemAreaBackcolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneItemAreaBackcolor

        #region OutlookNavPaneOverflowButtonBackcolor

        /// <summary>
        /// Determines the color behind the Outlook navigation area overflow button.
        /// </summary>
        public override Color OutlookNavPaneOverflowButtonBackcolor
        {
            get
            {
                return themeTable.OutlookNavPaneOverflowButtonBackcolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneOverflowButtonBackcolor

        #region OutlookNavPanePressedGroupHeaderGradientLight

        /// <summary>
        /// Determines the pressed, light gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPanePressedGroupHeaderGradientLight
        {
            get
            {
                return themeTable.OutlookNavPanePressedGroupHeaderGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPanePressedGroupHeaderGradientLight

        #region OutlookNavPanePressedGroupHeaderGradientDark

        /// <summary>
        /// Determines the pressed, dark gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPanePressedGroupHeaderGradientDark
        {
            get
            {
                return themeTable.OutlookNavPanePressedGroupHeaderGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPanePressedGroupHeaderGradientDark

        #region OutlookNavPanePressedGroupHeaderForecolor

        /// <summary>
        /// Determines the foreground color of the Outlook navigation pane group headers when pressed.
        /// </summary>
        public override Color OutlookNavPanePressedGroupHeaderForecolor
        {
            get
            {
                return themeTable.OutlookNavPanePressedGroupHeaderForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPanePressedGroupHeaderForecolor

        #region OutlookNavPanePressedOverflowButtonGradientLight

        /// <summary>
        /// Determines the gradient color of a pressed Outlook navigation item overflow button.
        /// </summary>
        public override Color OutlookNavPanePressedOverflowButtonGradientLight
        {
            get
            {
                return themeTable.OutlookNavPanePressedOverflowButtonGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPanePressedOverflowButtonGradientLight

        #region OutlookNavPanePressedOverflowButtonGradientDark

        /// <summary>
        /// Determines the gradient color of a pressed Outlook navigation item overflow button.
        /// </summary>
        public override Color OutlookNavPanePressedOverflowButtonGradientDark
        {
            get
            {
                return themeTable.OutlookNavPanePressedOverflowButtonGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPanePressedOverflowButtonGradientDark

        #region OutlookNavPaneSelectedGroupHeaderGradientLight

        /// <summary>
        /// Determines the selected, light gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneSelectedGroupHeaderGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneSelectedGroupHeaderGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSelectedGroupHeaderGradientLight

        #region OutlookNavPaneSelectedGroupHeaderGradientDark

        /// <summary>
        /// Determines the selected, dark gradient color used in an Outlook navigation area group header.
        /// </summary>
        public override Color OutlookNavPaneSelectedGroupHeaderGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneSelectedGroupHeaderGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSelectedGroupHeaderGradientDark

        #region OutlookNavPaneSelectedGroupHeaderForecolor

        /// <summary>
        /// Determines the foreground color of the Outlook navigation pane group headers when selected.
        /// </summary>
        public override Color OutlookNavPaneSelectedGroupHeaderForecolor
        {
            get
            {
                return themeTable.OutlookNavPaneSelectedGroupHeaderForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSelectedGroupHeaderForecolor

        #region OutlookNavPaneSelectedOverflowButtonGradientLight

        /// <summary>
        /// Determines the gradient color of a selected Outlook navigation item overflow button.
        /// </summary>
        public override Color OutlookNavPaneSelectedOverflowButtonGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneSelectedOverflowButtonGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSelectedOverflowButtonGradientLight

        #region OutlookNavPaneSelectedOverflowButtonGradientDark

        /// <summary>
        /// Determines the gradient color of a selected Outlook navigation item overflow button.
        /// </summary>
        public override Color OutlookNavPaneSelectedOverflowButtonGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneSelectedOverflowButtonGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSelectedOverflowButtonGradientDark

        #region OutlookNavPaneSplitterGradientLight

        /// <summary>
        /// Determines the gradient color of the splitter between the outlook navigation area on the left and the content area on the right.
        /// </summary>
        public override Color OutlookNavPaneSplitterGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneSplitterGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSplitterGradientLight

        #region OutlookNavPaneSplitterGradientDark

        /// <summary>
        /// Determines the gradient color of the splitter between the outlook navigation area on the left and the content area on the right.
        /// </summary>
        public override Color OutlookNavPaneSplitterGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneSplitterGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion OutlookNavPaneSplitterGradientDark

        #region OutlookNavPaneSplitterDarkSquare

        /// <summary>
        /// Determines the color of the dark square in the grab handle of the splitter between the Outlook navigation pane and the content area.
        /// </summary>
        public override Color OutlookNavPaneSplitterDarkSquare
        {
            get
            {
                return themeTable.OutlookNavPaneSplitterDarkSquare[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSplitterDarkSquare

        #region OutlookNavPaneSplitterLightSquare

        /// <summary>
        /// Determines the color of the light square in the grab handle of the splitter between the Outlook navigation pane and the content area.
        /// </summary>
        public override Color OutlookNavPaneSplitterLightSquare
        {
            get
            {
                return themeTable.OutlookNavPaneSplitterLightSquare[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSplitterLightSquare

        #region OutlookNavPaneSplitterMiddleSquare

        /// <summary>
        /// Determines the color of the middle square in the grab handle of the splitter between the Outlook navigation pane and the content area.
        /// </summary>
        public override Color OutlookNavPaneSplitterMiddleSquare
        {
            get
            {
                return themeTable.OutlookNavPaneSplitterMiddleSquare[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneSplitterMiddleSquare

        #region OutlookNavPaneLabelItemGradientLight

        /// <summary>
        /// Determines the light gradient color of a label item in the Outlook navigation pane.
        /// </summary>
        public override Color OutlookNavPaneLabelItemGradientLight
        {
            get
            {
                return themeTable.OutlookNavPaneLabelItemGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneLabelItemGradientLight

        #region OutlookNavPaneLabelItemGradientDark

        /// <summary>
        /// Determines the dark gradient color of a label item in the Outlook navigation pane.
        /// </summary>
        public override Color OutlookNavPaneLabelItemGradientDark
        {
            get
            {
                return themeTable.OutlookNavPaneLabelItemGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneLabelItemGradientDark

        #region OutlookNavPaneItemWithNoImageForeColor

        /// <summary>
        /// Determines the foreground color of an item in Outlook navigation pane that does not have an image associated with it.
        /// </summary>
        public override Color OutlookNavPaneItemWithNoImageForeColor
        {
            get
            {
                return themeTable.OutlookNavPaneItemWithNoImageForeColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // OutlookNavPaneItemWithNoImageForeColor

        #region PopupMenuBorder

        /// <summary>
        /// Determines the border color for a popup menu.
        /// </summary>
        public override Color PopupMenuBorder
        {
            get
            {
                return themeTable.PopupMenuBorder[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuBorder

        #region PopupMenuToolOpenForecolor

        /// <summary>
        /// Gets a color used in the popup menu for the foreground color when a tool is opened.
        /// </summary>
        public override Color PopupMenuToolOpenForecolor
        {
            get
            {
                return themeTable.PopupMenuToolOpenForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuToolOpenForecolor

        #region PopupMenuToolOpenGradientDark

        /// <summary>
        /// Gets a color used in the popup menu gradient when a tool is opened.
        /// </summary>
        public override Color PopupMenuToolOpenGradientDark
        {
            get
            {
                return themeTable.PopupMenuToolOpenGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuToolOpenGradientDark

        #region PopupMenuToolOpenGradientLight

        /// <summary>
        /// Gets a color used in the popup menu gradient when a tool is opened.
        /// </summary>
        public override Color PopupMenuToolOpenGradientLight
        {
            get
            {
                return themeTable.PopupMenuToolOpenGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // PopupMenuToolOpenGradientLight

        #region PressedGradientDark

        /// <summary>
        /// Describes the pressed gradient dark.
        /// </summary>
        public override Color PressedGradientDark
        {
            get
            {
                return themeTable.PressedGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // PressedGradientDark

        #region PressedGradientLight

        /// <summary>
        /// Describes the pressed gradient light.
        /// </summary>
        public override Color PressedGradientLight
        {
            get
            {
                return themeTable.PressedGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // PressedGradientLight

        #region QuickCustomizeForecolor

        /// <summary>
        /// Determines the foreground color for the Quick Customize area of toolbars.
        /// </summary>
        public override Color QuickCustomizeForecolor
        {
            get
            {
                return themeTable.QuickCustomizeForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeForecolor

        #region QuickCustomizeGradientDark

        /// <summary>
        /// Determines the color for the gradient that is added to the QuickCustomize button on toolbars.
        /// </summary>
        public override Color QuickCustomizeGradientDark
        {
            get
            {
                return themeTable.QuickCustomizeGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeGradientDark

        #region QuickCustomizeGradientLight

        /// <summary>
        /// Determines the color for the gradient that is added to the QuickCustomize button on toolbars.
        /// </summary>
        public override Color QuickCustomizeGradientLight
        {
            get
            {
                return themeTable.QuickCustomizeGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeGradientLight

        #region QuickCustomizeOpenFloating

        /// <summary>
        /// Determines the color for the gradient added to the QuickCustomize button on floating toolbars when the button has been opened.
        /// </summary>
        public override Color QuickCustomizeOpenFloating
        {
            get
            {
                return themeTable.QuickCustomizeOpenFloating[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeOpenFloating

        #region QuickCustomizeOpenGradientDark

        /// <summary>
        /// Determines the color for the gradient added to the QuickCustomize button on toolbars when the button has been opened.
        /// </summary>
        public override Color QuickCustomizeOpenGradientDark
        {
            get
            {
                return themeTable.QuickCustomizeOpenGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeOpenGradientDark

        #region QuickCustomizeOpenGradientLight

        /// <summary>
        /// Determines the color for the gradient added to the QuickCustomize button on toolbars when the button has been opened.
        /// </summary>
        public override Color QuickCustomizeOpenGradientLight
        {
            get
            {
                return themeTable.QuickCustomizeOpenGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // QuickCustomizeOpenGradientLight

        #region SeparatorDark

        /// <summary>
        /// Gets the dark color of a separator.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                return themeTable.SeparatorDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // SeparatorDark

        #region SeparatorLight

        /// <summary>
        /// Gets the light color of a separator.
        /// </summary>
        public override Color SeparatorLight
        {
            get
            {
                return themeTable.SeparatorLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // SeparatorLight

        #region TaskPaneActiveCaptionDark

        /// <summary>
        /// Determines the dark gradient color of the active taskpane/callout caption.
        /// </summary>
        public override Color TaskPaneActiveCaptionDark
        {
            get
            {
                return themeTable.TaskPaneActiveCaptionDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneActiveCaptionDark

        #region TaskPaneActiveCaptionLight

        /// <summary>
        /// Determines the light gradient color of the active taskpane/callout caption.
        /// </summary>
        public override Color TaskPaneActiveCaptionLight
        {
            get
            {
                return themeTable.TaskPaneActiveCaptionLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneActiveCaptionLight

        #region TaskPaneBorder

        /// <summary>
        /// Determines the color of the taskpane borders.
        /// </summary>
        public override Color TaskPaneBorder
        {
            get
            {
                return themeTable.TaskPaneBorder[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneBorder

        #region TaskPaneContentArea

        /// <summary>
        /// Determines the color of our taskpane content area.
        /// </summary>
        public override Color TaskPaneContentArea
        {
            get
            {
                return themeTable.TaskPaneContentArea[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneContentArea

        #region TaskPaneNavigationArea

        /// <summary>
        /// Determines the color of the taskpane content area.
        /// </summary>
        public override Color TaskPaneNavigationArea
        {
            get
            {
                return themeTable.TaskPaneNavigationArea[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneNavigationArea

        #region TaskPaneNavigationToolSeparatorDark

        /// <summary>
        /// Determines the dark color of the tool separator in the taskpane navigation area.
        /// </summary>
        public override Color TaskPaneNavigationToolSeparatorDark
        {
            get
            {
                return themeTable.TaskPaneNavigationToolSeparatorDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneNavigationToolSeparatorDark

        #region TaskPaneNavigationToolSeparatorLight

        /// <summary>
        /// Determines the light color of the tool separator in the taskpane navigation area.
        /// </summary>
        public override Color TaskPaneNavigationToolSeparatorLight
        {
            get
            {
                return themeTable.TaskPaneNavigationToolSeparatorLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneNavigationToolSeparatorLight

        #region TaskPaneScrollButton

        /// <summary>
        /// Determines the color of our taskpane scroll buttons.
        /// </summary>
        public override Color TaskPaneScrollButton
        {
            get
            {
                return themeTable.TaskPaneScrollButton[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneScrollButton

        #region TaskPaneScrollButtonBorder

        /// <summary>
        /// Determines the color of taskpane scroll button borders.
        /// </summary>
        public override Color TaskPaneScrollButtonBorder
        {
            get
            {
                return themeTable.TaskPaneScrollButtonBorder[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TaskPaneScrollButtonBorder

        #region TearawayStrip

        /// <summary>
        /// Determines the color of the tearaway strip.
        /// </summary>
        public override Color TearawayStrip
        {
            get
            {
                return themeTable.TearawayStrip[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // TearawayStrip

        #region ToolbarCornerShadowDark

        /// <summary>
        /// Determines the dark color of the shadow for menu corners.
        /// </summary>
        public override Color ToolbarCornerShadowDark
        {
            get
            {
                return themeTable.ToolbarCornerShadowDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarCornerShadowDark

        #region ToolbarCornerShadowLight

        /// <summary>
        /// Determines the light color of the shadow for menu corners.
        /// </summary>
        public override Color ToolbarCornerShadowLight
        {
            get
            {
                return themeTable.ToolbarCornerShadowLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarCornerShadowLight

        #region ToolbarCornerShadowMedium

        /// <summary>
        /// Determines the medium color of the shadow for menu corners.
        /// </summary>
        public override Color ToolbarCornerShadowMedium
        {
            get
            {
                return themeTable.ToolbarCornerShadowMedium[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarCornerShadowMedium

        #region ToolbarGradientDark

        /// <summary>
        /// Describes the gradient dark for toolbars and popup menus.
        /// </summary>
        public override Color ToolbarGradientDark
        {
            get
            {
                return themeTable.ToolbarGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarGradientDark

        #region ToolbarGradientLight

        /// <summary>
        /// Describes the gradient light for toolbars and popup menus.
        /// </summary>
        public override Color ToolbarGradientLight
        {
            get
            {
                return themeTable.ToolbarGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarGradientLight

        #region ToolbarUnderline

        /// <summary>
        /// Determines the underline color used in toolbars.
        /// </summary>
        public override Color ToolbarUnderline
        {
            get
            {
                return themeTable.ToolbarUnderline[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolbarUnderline

        #region ToolBorder

        /// <summary>
        /// Determines the color used for borders between toolbars.
        /// </summary>
        public override Color ToolBorder
        {
            get
            {
                return themeTable.ToolBorder[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolBorder

        #region ToolBorderHighlight

        /// <summary>
        /// Determines the color of tool borders when they are highlighted.
        /// </summary>
        public override Color ToolBorderHighlight
        {
            get
            {
                return themeTable.ToolBorderHighlight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolBorderHighlight

        #region ToolBorderMouseDown

        /// <summary>
        /// Determines the color of our tool border (separator) when that tool is pressed.
        /// </summary>
        public override Color ToolBorderMouseDown
        {
            get
            {
                return themeTable.ToolBorderMouseDown[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolBorderMouseDown

        #region ToolDisabledForecolor

        /// <summary>
        /// Determines the color used for a disabled tool's text.
        /// </summary>
        public override Color ToolDisabledForecolor
        {
            get
            {
                return themeTable.ToolDisabledForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolDisabledForecolor

        #region ToolForeColor

        /// <summary>
        /// Determines the color used for a tool's text.
        /// </summary>
        public override Color ToolForecolor
        {
            get
            {
                return themeTable.ToolForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolForeColor

        #region ToolHighlightForecolor

        /// <summary>
        /// Determines the color used for a highlighted tool's text.
        /// </summary>
        public override Color ToolHighlightForecolor
        {
            get
            {
                return themeTable.ToolHighlightForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolHighlightForecolor

        #region ToolHighlightPressedForecolor

        /// <summary>
        /// Determines the color used for a highlighted and pressed tool's text.
        /// </summary>
        public override Color ToolHighlightPressedForecolor
        {
            get
            {
                return themeTable.ToolHighlightPressedForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolHighlightPressedForecolor

        #region ToolTipBorder

        /// <summary>
        /// Describes the border color for tooltips.
        /// </summary>
        public override Color ToolTipBorder
        {
            get
            {
                return themeTable.ToolTipBorder[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolTipBorder

        #region ToolTipForecolor

        /// <summary>
        /// Describes the foreground color for tooltips.
        /// </summary>
        public override Color ToolTipForecolor
        {
            get
            {
                return themeTable.ToolTipForecolor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolTipForecolor

        #region ToolTipGradientDark

        /// <summary>
        /// Describes the gradient dark for tooltips.
        /// </summary>
        public override Color ToolTipGradientDark
        {
            get
            {
                return themeTable.ToolTipGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolTipGradientDark

        #region ToolTipGradientLight

        /// <summary>
        /// Describes the gradient light for tooltips.
        /// </summary>
        public override Color ToolTipGradientLight
        {
            get
            {
                return themeTable.ToolTipGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ToolTipGradientLight

        #endregion // Colors

        #region Static Properties

        #region Colors

        /// <summary>
        /// Gets the collection of colors for the Office2013ColorTable
        /// </summary>
        public static Office2013ColorTable Colors
        {
            get
            {
                // Lazily creates the single instance. The check and assignment are not locked, so
                // two threads could each create one, but every instance reads the same static
                // state.
                if ( null == Office2013ColorTable.colors )
                    Office2013ColorTable.colors = new Office2013ColorTable( );
                
                return Office2013ColorTable.colors;
            }
        }

        #endregion // Colors

        #region ColorScheme

        /// <summary>
        /// Gets or sets the color scheme for the Office2013ColorTable.
        /// </summary>
        public static Office2013ColorScheme ColorScheme
        {
            get
            {
                return Office2013ColorTable.colorScheme;
            }
            set
            {
                // Setting the same value again does not re-resolve or raise events.
                if ( Office2013ColorTable.colorScheme != value )
                {
                    Office2013ColorTable.colorScheme = value;
                    // The new value can still be overridden by a non-default scheme on the style
                    // manager.
                    Office2013ColorTable.OnColorInfoChanged();
                }
            }
        }

        #endregion // ColorScheme

        #region ColorSchemeResolved

        /// <summary>
        /// Gets the resolved values of the ColorScheme
        /// </summary>
        public static Office2013ColorScheme ColorSchemeResolved
        {
            // Never Default once the type is initialised, because of the fallbacks in
            // UpdateResolvedValues.
            get
            {
                return Office2013ColorTable.colorSchemeResolved;
            }
        }

        #endregion // ColorSchemeResolved

        #region CustomBlendColor

        /// <summary>
        /// Gets or sets custom blend color for the Office2013ColorTable.
        /// </summary>
        public static Color CustomBlendColor
        {
            get
            {
                return Office2013ColorTable.customBlendColor;
            }
            set
            {
                // An empty or Transparent value returns to the built-in scheme colors on the next
                // resolve.
                if ( value != Office2013ColorTable.customBlendColor )
                {
                    Office2013ColorTable.customBlendColor = value;
                    Office2013ColorTable.OnColorInfoChanged();
                }
            }
        }

        #endregion CustomBlendColor

        #region CustomBlendColorResolved

        /// <summary>
        /// Gets the custom blend color of the Office2013ColorTable.
        /// </summary>
        public static Color CustomBlendColorResolved
        {
            get
            {
                return Office2013ColorTable.customBlendColorResolved;
            }
        }

        #endregion // CustomBlendColorResolved

        #region Theme

        /// <summary>
        /// Gets or sets the theme for the Office2013ColorTable.
        /// </summary>
        public static Office2013Theme Theme
        {
            get
            {
                return Office2013ColorTable.theme;
            }
            set
            {
                // Same change-only guard as ColorScheme. A style manager theme other than Default
                // still takes precedence.
                if ( Office2013ColorTable.theme != value )
                {
                    Office2013ColorTable.theme = value;
                    Office2013ColorTable.OnColorInfoChanged();
                }
            }
        }

        #endregion // Theme

        #region ThemeResolved

        /// <summary>
        /// Gets the resolved values of the theme
        /// </summary>
        public static Office2013Theme ThemeResolved
        {
            get
            {
                return Office2013ColorTable.themeResolved;
            }
        }

        #endregion // ThemeResolved

        #endregion // Static Properties

        #region Application Menu 2010 Colors

        #region ApplicationMenu2010BorderColor

        /// <summary>
        /// Determines the border color of the application menu.
        /// </summary>
        public Color ApplicationMenu2010BorderColor
        {
            get
            {
                return themeTable.ApplicationMenu2010BorderColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ApplicationMenu2010BorderColor

        #region ApplicationMenu2010FooterGradientDark

        /// <summary>
        /// Determines the dark gradient color of the application menu footer.
        /// </summary>
        public Color ApplicationMenu2010FooterGradientDark
        {
            get
            {
                return themeTable.ApplicationMenu2010FooterGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ApplicationMenu2010FooterGradientDark

        #region ApplicationMenu2010FooterGradientLight

        /// <summary>
        /// Determines the light gradient color of the application menu footer.
        /// </summary>
        public Color ApplicationMenu2010FooterGradientLight
        {
            get
            {
                return themeTable.ApplicationMenu2010FooterGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ApplicationMenu2010FooterGradientLight

        #region ApplicationMenu2010NavigationMenuBorderColor

        /// <summary>
        /// Determines the border color of the application menu navigation menu.
        /// </summary>
        public Color ApplicationMenu2010NavigationMenuBorderColor
        {
            get
            {
                return themeTable.ApplicationMenu2010NavigationMenuBorderColor[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ApplicationMenu2010NavigationMenuBorderColor

        #region ApplicationMenu2010ButtonBackColorGradientDark

        /// <summary>
        /// Determines the dark gradient back color of the application menu buttons.
        /// </summary>
        public Color ApplicationMenu2010ButtonBackColorGradientDark
        {
            get
            {
                return themeTable.ApplicationMenu2010ButtonBackColorGradientDark[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ApplicationMenu2010ButtonBackColorGradientDark

        #region ApplicationMenu2010ButtonBackColorGradientLight

        /// <summary>
        /// Determines the light gradient back color of the application menu buttons.
        /// </summary>
        public Color ApplicationMenu2010ButtonBackColorGradientLight
        {
            get
            {
                return themeTable.ApplicationMenu2010ButtonBackColorGradientLight[Office2013ColorTable.colorSchemeIndex];
            }
        }

        #endregion // ApplicationMenu2010ButtonBackColorGradientLight

        #region ApplicationMenu2010ButtonBorder

        /// <summary>
        /// Determines the border color of the application menu buttons.
        /// </summary>
        public Color ApplicationMenu2010ButtonBorder
        {
            get
            {
                // Unlike the other getters, this returns a single color taken straight from the
                // theme table, so it does not follow the scheme, high-contrast or custom index.
                return themeTable.ApplicationMenu2010ButtonBorder;
            }
        }

        #endregion // ApplicationMenu2010ButtonBorder

        #endregion // Application Menu 2010 Colors
    }

    #endregion // Office2013ColorTable class
}
