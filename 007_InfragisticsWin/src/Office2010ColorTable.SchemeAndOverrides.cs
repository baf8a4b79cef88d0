using System;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win
{
    /// <summary>
    /// A class that contains the colors used to paint Office style Tool Controls.  Unless otherwise noted, all colors are handled by the ColorTable class.  If you need access to these colors, please contact your sales representative for further discussions concerning this class.
    /// </summary>
    public sealed partial class Office2010ColorTable : MicrosoftColorTable
    {
        /// <summary>
        /// Runs after a setter on this class changes the scheme or blend colour. It both notifies
        /// the style manager and raises the change event, though either happens only if the
        /// resolved values actually change.
        /// </summary>
        private static void OnColorInfoChanged()
        {
            Office2010ColorTable.UpdateResolvedValues(true, true);
        }

        /// <summary>
        /// Clears the cached inner border before raising the event. Handlers that read
        /// ApplicationMenu2010ButtonInnerBorder then rebuild it from the new header colour instead
        /// of getting the old scheme's value.
        /// </summary>
        private static void OnColorSchemeChanged(EventArgs e)
        {
            Office2010ColorTable.applicationMenu2010ButtonInnerBorder = Color.Empty;

            colorSchemeChanged.Invoke(null, e);

            // Raised after the local event, so the class-level handlers run before the notifier's
            // listeners.
            Infragistics.Win.Office2010ColorSchemeChangedNotifier.RaiseColorSchemeChanged();			
        }

		/// <summary>
		/// Raises the change event directly, without re-resolving the scheme. The resolved values
		/// and colour index stay as they are.
		/// </summary>
		internal static void RaiseColorSchemeChanged()
		{
			Office2010ColorTable.OnColorSchemeChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Works out the scheme and blend colour in effect and, only when either differs from the
		/// last resolved value or a refresh was flagged, stores them, picks the colour slot and
		/// notifies. Returns true only when that refresh ran, so callers can tell a real change
		/// from a no-op.
		/// </summary>
		internal static bool UpdateResolvedValues(bool notifyStyleManager, bool raiseColorSchemeChanged)
		{
			Office2010ColorScheme currentScheme = Office2010ColorTable.colorSchemeResolved;
			Color currentCustomBlendColor = Office2010ColorTable.customBlendColorResolved;

			// The style manager's settings come first. The values set on this class only fill in
			// where the style manager leaves them at Default or Empty.
			Office2010ColorScheme newScheme = StyleManager.Office2010ColorScheme;
			Color newCustomBlendColor = StyleManager.Office2010CustomBlendColor;


			if (newScheme == Office2010ColorScheme.Default)
				newScheme = Office2010ColorTable.colorScheme;

			// Default never survives resolution. If neither source names a scheme, Blue is used,
			// so the index arithmetic below always sees a concrete scheme.
			if (newScheme == Office2010ColorScheme.Default)
				newScheme = Office2010ColorScheme.Blue;

			// An empty style-manager blend colour falls back to the value set on this class. That
			// value may itself be Empty, which means no custom blending.
			if (newCustomBlendColor.IsEmpty)
				newCustomBlendColor = Office2010ColorTable.customBlendColor;

			// Always update the info just in case we're been loaded into a new appdomain.
			//
			if (newCustomBlendColor != currentCustomBlendColor || newScheme != currentScheme || Office2010ColorTable.isNonThemeRefreshNeeded)
			{
				// The resolved fields are stored before any notification below. Listeners that
				// read ColorSchemeResolved or CustomBlendColorResolved therefore see the new
				// values.
				Office2010ColorTable.customBlendColorResolved = newCustomBlendColor;
				Office2010ColorTable.colorSchemeResolved = newScheme;

				// Always update the info just in case we're been loaded into a new appdomain.
				Office2010ColorTable.isNonThemeRefreshNeeded = false;

				// High contrast takes priority over both the scheme and any custom blend colour.
				// It always uses slot 3 of every per-scheme colour array.
				if (Utilities.IsHighContrast)
				{
					Office2010ColorTable.colorSchemeIndex = 3;
				}
				else if (newCustomBlendColor.IsEmpty || newCustomBlendColor == System.Drawing.Color.Transparent)
				{
					// Each concrete scheme maps to the slot one below its enum value. For example,
					// a scheme whose value is 1 uses slot 0, so the first concrete scheme must
					// follow Default. Transparent is treated the same as Empty, meaning no custom
					// blend.
					Office2010ColorTable.colorSchemeIndex = (int)(newScheme - 1);
				}
				else
				{
					// The refresh flag is raised before InitializeCustomColors runs, and the index
					// is only switched to slot 4 afterwards. Getters therefore never read the
					// custom slot before it has been filled for the new blend colour.
					Office2010ColorTable.isCustomRefreshNeeded = true;
					Office2010ColorTable.InitializeCustomColors();
					Office2010ColorTable.colorSchemeIndex = 4;
				}

				// Glyph information depends on the colours just selected, so it is refreshed after
				// the index is set and before anyone is told of the change.
				UIElementDrawParams.RefreshOffice2010GlyphInfo();
				
				// Callers that are themselves reacting to a style-manager change can pass false
				// here, so the change is not reported back to the style manager.
				if (notifyStyleManager)
					Infragistics.Win.AppStyling.StyleManager.NotifyThemeChanged();
			
				if (raiseColorSchemeChanged)
					Office2010ColorTable.OnColorSchemeChanged(EventArgs.Empty);

				return true;
			}

			return false;
		}


		#region Properties

		/// <summary>
		/// Gets the AddRemoveHighlight
		/// </summary>
		public override Color AddRemoveHighlight
		{
			get
			{
				// Every table-backed colour is read from its per-scheme array at the current
				// index. Slots 0–2 (scheme minus one), 3 (high contrast) and 4 (custom blend) are
				// all used, so each array needs at least five entries.
				return Office2010ColorTable.addRemoveHighlight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the AddRemoveOpenHighlight
		/// </summary>
		public override Color AddRemoveOpenHighlight
		{
			get
			{
				return Office2010ColorTable.addRemoveOpenHighlight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DockAreaGradientDark
		/// </summary>
		public override Color DockAreaGradientDark
		{
			get
			{
				return Office2010ColorTable.dockAreaGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DockAreaGradientLight
		/// </summary>
		public override Color DockAreaGradientLight
		{
			get
			{
				return Office2010ColorTable.dockAreaGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DropDownResizeAreaHandleBackGradientDark
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientDark
		{
			get
			{
				return Office2010ColorTable.dropDownResizeAreaHandleBackGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DropDownResizeAreaHandleBackGradientLight
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientLight
		{
			get
			{
				return Office2010ColorTable.dropDownResizeAreaHandleBackGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DropDownResizeAreaHandleBorderColor
		/// </summary>
		public override Color DropDownResizeAreaHandleBorderColor
		{
			get
			{
				return Office2010ColorTable.dropDownResizeAreaHandleBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DropDownResizeAreaHandleForeColor
		/// </summary>
		public override Color DropDownResizeAreaHandleForeColor
		{
			get
			{
				return Office2010ColorTable.dropDownResizeAreaHandleForeColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DropdownResizeGrabHandleDarkSquare
		/// </summary>
		public override Color DropdownResizeGrabHandleDarkSquare
		{
			get
			{
				return Office2010ColorTable.dropdownResizeGrabHandleDarkSquare[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the DropdownResizeGrabHandleLightSquare
		/// </summary>
		public override Color DropdownResizeGrabHandleLightSquare
		{
			get
			{
				return Office2010ColorTable.dropdownResizeGrabHandleLightSquare[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the FloatingControlContainerToolbar
		/// </summary>
		public override Color FloatingControlContainerToolbar
		{
			get
			{
				return Office2010ColorTable.floatingControlContainerToolbar[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the FloatingToolbarCaption
		/// </summary>
		public override Color FloatingToolbarCaption
		{
			get
			{
				return Office2010ColorTable.floatingToolbarCaption[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the FloatingToolbarCaptionText
		/// </summary>
		public override Color FloatingToolbarCaptionText
		{
			get
			{
				return Office2010ColorTable.floatingToolbarCaptionText[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the GrabHandleDarkSquare
		/// </summary>
		public override Color GrabHandleDarkSquare
		{
			get
			{
				return Office2010ColorTable.grabHandleDarkSquare[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the GrabHandleLightSquare
		/// </summary>
		public override Color GrabHandleLightSquare
		{
			get
			{
				return Office2010ColorTable.grabHandleLightSquare[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightMouseDownGradientDark
		/// </summary>
		public override Color HighlightMouseDownGradientDark
		{
			get
			{
				return Office2010ColorTable.highlightMouseDownGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightMouseDownGradientLight
		/// </summary>
		public override Color HighlightMouseDownGradientLight
		{
			get
			{
				return Office2010ColorTable.highlightMouseDownGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightNotPressedGradientDark
		/// </summary>
		public override Color HighlightNotPressedGradientDark
		{
			get
			{
				return Office2010ColorTable.highlightNotPressedGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightNotPressedGradientLight
		/// </summary>
		public override Color HighlightNotPressedGradientLight
		{
			get
			{
				return Office2010ColorTable.highlightNotPressedGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightNotPressedTaskPaneNavigationAreaButton
		/// </summary>
		public override Color HighlightNotPressedTaskPaneNavigationAreaButton
		{
			get
			{
				return Office2010ColorTable.highlightNotPressedTaskPaneNavigationAreaButton[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightPopupMenuItem
		/// </summary>
		public override Color HighlightPopupMenuItem
		{
			get
			{
				return Office2010ColorTable.highlightPopupMenuItem[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightPressedGradientDark
		/// </summary>
		public override Color HighlightPressedGradientDark
		{
			get
			{
				return Office2010ColorTable.highlightPressedGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightPressedGradientLight
		/// </summary>
		public override Color HighlightPressedGradientLight
		{
			get
			{
				return Office2010ColorTable.highlightPressedGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightPressedTaskPaneNavigationAreaButton
		/// </summary>
		public override Color HighlightPressedTaskPaneNavigationAreaButton
		{
			get
			{
				return Office2010ColorTable.highlightPressedTaskPaneNavigationAreaButton[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightQuickCustomizeFloating
		/// </summary>
		public override Color HighlightQuickCustomizeFloating
		{
			get
			{
				return Office2010ColorTable.highlightQuickCustomizeFloating[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightQuickCustomizeGradientDark
		/// </summary>
		public override Color HighlightQuickCustomizeGradientDark
		{
			get
			{
				return Office2010ColorTable.highlightQuickCustomizeGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightQuickCustomizeGradientLight
		/// </summary>
		public override Color HighlightQuickCustomizeGradientLight
		{
			get
			{
				return Office2010ColorTable.highlightQuickCustomizeGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightTaskPaneScrollButton
		/// </summary>
		public override Color HighlightTaskPaneScrollButton
		{
			get
			{
				return Office2010ColorTable.highlightTaskPaneScrollButton[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the HighlightTaskPaneScrollButtonBorder
		/// </summary>
		public override Color HighlightTaskPaneScrollButtonBorder
		{
			get
			{
				return Office2010ColorTable.highlightTaskPaneScrollButtonBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MainMenuBarGradientDark
		/// </summary>
		public override Color MainMenuBarGradientDark
		{
			get
			{
				return Office2010ColorTable.mainMenuBarGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MainMenuBarGradientLight
		/// </summary>
		public override Color MainMenuBarGradientLight
		{
			get
			{
				return Office2010ColorTable.mainMenuBarGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MainMenuToolDisabledForecolor
		/// </summary>
		public override Color MainMenuToolDisabledForecolor
		{
			get
			{
				return Office2010ColorTable.mainMenuToolDisabledForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MainMenuToolForecolor
		/// </summary>
		public override Color MainMenuToolForecolor
		{
			get
			{
				return Office2010ColorTable.mainMenuToolForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MainMenuToolHighlightForecolor
		/// </summary>
		public override Color MainMenuToolHighlightForecolor
		{
			get
			{
				return Office2010ColorTable.mainMenuToolHighlightForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MainMenuToolHighlightPressedForecolor
		/// </summary>
		public override Color MainMenuToolHighlightPressedForecolor
		{
			get
			{
				return Office2010ColorTable.mainMenuToolHighlightPressedForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuExpandButtonGradientDark
		/// </summary>
		public override Color MenuExpandButtonGradientDark
		{
			get
			{
				return Office2010ColorTable.menuExpandButtonGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuExpandButtonGradientLight
		/// </summary>
		public override Color MenuExpandButtonGradientLight
		{
			get
			{
				return Office2010ColorTable.menuExpandButtonGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuIconAreaGradientDark
		/// </summary>
		public override Color MenuIconAreaGradientDark
		{
			get
			{
				return Office2010ColorTable.menuIconAreaGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuIconAreaGradientLight
		/// </summary>
		public override Color MenuIconAreaGradientLight
		{
			get
			{
				return Office2010ColorTable.menuIconAreaGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuIconAreaExpandedGradientLight
		/// </summary>
		public override Color MenuIconAreaExpandedGradientLight
		{
			get
			{
				return Office2010ColorTable.menuIconAreaExpandedGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuIconAreaExpandedGradientDark
		/// </summary>
		public override Color MenuIconAreaExpandedGradientDark
		{
			get
			{
				return Office2010ColorTable.menuIconAreaExpandedGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}
		/// <summary>
		/// Gets the MenuItemCheckmark
		/// </summary>
		public override Color MenuItemCheckmark
		{
			get
			{
				return Office2010ColorTable.menuItemCheckmark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuItemCheckmarkHighlight
		/// </summary>
		public override Color MenuItemCheckmarkHighlight
		{
			get
			{
				return Office2010ColorTable.menuItemCheckmarkHighlight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the MenuDroppedBackColor
		/// </summary>
		public override Color MenuDroppedBackColor
		{
			get
			{
				return Office2010ColorTable.menuDroppedBackColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneBorder
		/// </summary>
		public override Color OutlookNavPaneBorder
		{
			get
			{
				// This table supplies no Outlook navigation pane colours. This and every
				// OutlookNavPane property here return Color.Empty for every scheme.
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneCollapsedGroupAreaBackColor
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneCollapsedGroupAreaPressedBackColor
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneCurrentGroupHeaderForecolor
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneCurrentGroupHeaderGradientLight
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneCurrentGroupHeaderGradientDark
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneExpansionButtonForeColor
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonForeColor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneExpansionButtonHotGradientLight
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneExpansionButtonHotGradientDark
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneExpansionButtonPressedGradientLight
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneExpansionButtonPressedGradientDark
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneGroupHeaderGradientLight
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneGroupHeaderGradientDark
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneGroupHeaderForecolor
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotGroupHeaderGradientLight
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotGroupHeaderGradientDark
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotGroupHeaderForecolor
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotLabelItemGradientLight
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotLabelItemGradientDark
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotOverflowButtonGradientLight
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotOverflowButtonGradientDark
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotSelectedGroupHeaderGradientLight
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotSelectedGroupHeaderGradientDark
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneHotSelectedGroupHeaderForecolor
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneItemAreaBackcolor
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneOverflowButtonBackcolor
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPanePressedGroupHeaderGradientLight
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPanePressedGroupHeaderGradientDark
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPanePressedGroupHeaderForecolor
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPanePressedOverflowButtonGradientLight
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPanePressedOverflowButtonGradientDark
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSelectedGroupHeaderGradientLight
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSelectedGroupHeaderGradientDark
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSelectedGroupHeaderForecolor
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSelectedOverflowButtonGradientLight
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSelectedOverflowButtonGradientDark
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSplitterGradientLight
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSplitterGradientDark
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSplitterDarkSquare
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSplitterLightSquare
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneSplitterMiddleSquare
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneLabelItemGradientLight
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneLabelItemGradientDark
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the OutlookNavPaneItemWithNoImageForeColor
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Gets the PopupMenuBorder
		/// </summary>
		public override Color PopupMenuBorder
		{
			get
			{
				return Office2010ColorTable.popupMenuBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the PopupMenuToolOpenForecolor
		/// </summary>
		public override Color PopupMenuToolOpenForecolor
		{
			get
			{
				return Office2010ColorTable.popupMenuToolOpenForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the PopupMenuToolOpenGradientDark
		/// </summary>
		public override Color PopupMenuToolOpenGradientDark
		{
			get
			{
				return Office2010ColorTable.popupMenuToolOpenGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the PopupMenuToolOpenGradientLight
		/// </summary>
		public override Color PopupMenuToolOpenGradientLight
		{
			get
			{
				return Office2010ColorTable.popupMenuToolOpenGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the PressedGradientDark
		/// </summary>
		public override Color PressedGradientDark
		{
			get
			{
				return Office2010ColorTable.pressedGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the PressedGradientLight
		/// </summary>
		public override Color PressedGradientLight
		{
			get
			{
				return Office2010ColorTable.pressedGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the QuickCustomizeForecolor
		/// </summary>
		public override Color QuickCustomizeForecolor
		{
			get
			{
				return Office2010ColorTable.quickCustomizeForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the QuickCustomizeGradientDark
		/// </summary>
		public override Color QuickCustomizeGradientDark
		{
			get
			{
				return Office2010ColorTable.quickCustomizeGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the QuickCustomizeGradientLight
		/// </summary>
		public override Color QuickCustomizeGradientLight
		{
			get
			{
				return Office2010ColorTable.quickCustomizeGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the QuickCustomizeOpenFloating
		/// </summary>
		public override Color QuickCustomizeOpenFloating
		{
			get
			{
				return Office2010ColorTable.quickCustomizeOpenFloating[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the QuickCustomizeOpenGradientDark
		/// </summary>
		public override Color QuickCustomizeOpenGradientDark
		{
			get
			{
				return Office2010ColorTable.quickCustomizeOpenGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the QuickCustomizeOpenGradientLight
		/// </summary>
		public override Color QuickCustomizeOpenGradientLight
		{
			get
			{
				return Office2010ColorTable.quickCustomizeOpenGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the SeparatorDark
		/// </summary>
		public override Color SeparatorDark
		{
			get
			{
				return Office2010ColorTable.separatorDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the SeparatorLight
		/// </summary>
		public override Color SeparatorLight
		{
			get
			{
				return Office2010ColorTable.separatorLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneActiveCaptionDark
		/// </summary>
		public override Color TaskPaneActiveCaptionDark
		{
			get
			{
				return Office2010ColorTable.taskPaneActiveCaptionDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneActiveCaptionLight
		/// </summary>
		public override Color TaskPaneActiveCaptionLight
		{
			get
			{
				return Office2010ColorTable.taskPaneActiveCaptionLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneBorder
		/// </summary>
		public override Color TaskPaneBorder
		{
			get
			{
				return Office2010ColorTable.taskPaneBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneContentArea
		/// </summary>
		public override Color TaskPaneContentArea
		{
			get
			{
				return Office2010ColorTable.taskPaneContentArea[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneNavigationArea
		/// </summary>
		public override Color TaskPaneNavigationArea
		{
			get
			{
				return Office2010ColorTable.taskPaneNavigationArea[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneNavigationToolSeparatorDark
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorDark
		{
			get
			{
				return Office2010ColorTable.taskPaneNavigationToolSeparatorDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneNavigationToolSeparatorLight
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorLight
		{
			get
			{
				return Office2010ColorTable.taskPaneNavigationToolSeparatorLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneScrollButton
		/// </summary>
		public override Color TaskPaneScrollButton
		{
			get
			{
				return Office2010ColorTable.taskPaneScrollButton[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TaskPaneScrollButtonBorder
		/// </summary>
		public override Color TaskPaneScrollButtonBorder
		{
			get
			{
				return Office2010ColorTable.taskPaneScrollButtonBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the TearawayStrip
		/// </summary>
		public override Color TearawayStrip
		{
			get
			{
				return Office2010ColorTable.tearawayStrip[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolbarCornerShadowDark
		/// </summary>
		public override Color ToolbarCornerShadowDark
		{
			get
			{
				return Office2010ColorTable.toolbarCornerShadowDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolbarCornerShadowLight
		/// </summary>
		public override Color ToolbarCornerShadowLight
		{
			get
			{
				return Office2010ColorTable.toolbarCornerShadowLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolbarCornerShadowMedium
		/// </summary>
		public override Color ToolbarCornerShadowMedium
		{
			get
			{
				return Office2010ColorTable.toolbarCornerShadowMedium[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolbarGradientDark
		/// </summary>
		public override Color ToolbarGradientDark
		{
			get
			{
				return Office2010ColorTable.toolbarGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolbarGradientLight
		/// </summary>
		public override Color ToolbarGradientLight
		{
			get
			{
				return Office2010ColorTable.toolbarGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolbarUnderline
		/// </summary>
		public override Color ToolbarUnderline
		{
			get
			{
				return Office2010ColorTable.toolbarUnderline[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolBorder
		/// </summary>
		public override Color ToolBorder
		{
			get
			{
				return Office2010ColorTable.toolBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolBorderHighlight
		/// </summary>
		public override Color ToolBorderHighlight
		{
			get
			{
				return Office2010ColorTable.toolBorderHighlight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolBorderMouseDown
		/// </summary>
		public override Color ToolBorderMouseDown
		{
			get
			{
				return Office2010ColorTable.toolBorderMouseDown[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolDisabledForecolor
		/// </summary>
		public override Color ToolDisabledForecolor
		{
			get
			{
				return Office2010ColorTable.toolDisabledForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolForecolor
		/// </summary>
		public override Color ToolForecolor
		{
			get
			{
				return Office2010ColorTable.toolForeColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolHighlightForecolor
		/// </summary>
		public override Color ToolHighlightForecolor
		{
			get
			{
				return Office2010ColorTable.toolHighlightForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolHighlightPressedForecolor
		/// </summary>
		public override Color ToolHighlightPressedForecolor
		{
			get
			{
				return Office2010ColorTable.toolHighlightPressedForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolTipBorder
		/// </summary>
		public override Color ToolTipBorder
		{
			get
			{
				return Office2010ColorTable.toolTipBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolTipForecolor
		/// </summary>
		public override Color ToolTipForecolor
		{
			get
			{
				return Office2010ColorTable.toolTipForecolor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolTipGradientDark
		/// </summary>
		public override Color ToolTipGradientDark
		{
			get
			{
				return Office2010ColorTable.toolTipGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the ToolTipGradientLight
		/// </summary>
		public override Color ToolTipGradientLight
		{
			get
			{
				return Office2010ColorTable.toolTipGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Shared instance, created on first access and then reused. The colours it returns are all
		/// static, so every instance would report the same values.
		/// </summary>
		public static Office2010ColorTable Colors
		{
			get
			{
				if (Office2010ColorTable.colors == null)
					Office2010ColorTable.colors = new Office2010ColorTable();

				return Office2010ColorTable.colors;
			}
		}
		
		/// <summary>
		/// Gets/Sets a value indicating the current <see cref="Office2010ColorScheme"/>
		/// </summary>
		/// <seealso cref="ColorSchemeResolved"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleManager.Office2010ColorScheme"/>
		public static Office2010ColorScheme ColorScheme
		{
			get
			{
				return Office2010ColorTable.colorScheme;
			}
			// Assigning the value already held does nothing. Any other value re-resolves the
			// scheme, but a scheme set on the style manager still overrides this one.
			set
			{
				if (Office2010ColorTable.colorScheme != value)
				{
					Office2010ColorTable.colorScheme = value;

					Office2010ColorTable.OnColorInfoChanged();
				}
			}
		}

		/// <summary>
		/// Returns the current <see cref="Office2010ColorScheme"/> used to determine the currently resolved color scheme.
		/// </summary>
		/// <seealso cref="ColorScheme"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleManager.Office2010ColorScheme"/>
		public static Office2010ColorScheme ColorSchemeResolved
		{
			// Reflects the last resolution only. It keeps its previous value until
			// UpdateResolvedValues runs again.
			get
			{
				return Office2010ColorTable.colorSchemeResolved;
			}
		}

		/// <summary>
		/// Gets/sets the custom color used in blending colors for customization.
		/// </summary>
		/// <seealso cref="CustomBlendColorResolved"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleManager.Office2010CustomBlendColor"/>
		public static Color CustomBlendColor
		{
			get
			{
				return Office2010ColorTable.customBlendColor;
			}
			// Assigning the value already held does nothing. A blend colour set on the style
			// manager overrides this one, and Empty or Transparent turns custom blending off.
			set
			{
				if (value != Office2010ColorTable.customBlendColor)
				{
					Office2010ColorTable.customBlendColor = value;

					Office2010ColorTable.OnColorInfoChanged();
				}
			}
		}

		/// <summary>
		/// Returns the current <see cref="CustomBlendColor"/> used to determine the currently resolved custom blend color.
		/// </summary>
		/// <seealso cref="CustomBlendColor"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleManager.Office2010CustomBlendColor"/>
		public static Color CustomBlendColorResolved
		{
			// Reflects the last resolution only. It keeps its previous value until
			// UpdateResolvedValues runs again.
			get
			{
				return Office2010ColorTable.customBlendColorResolved;
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010BorderColor
		/// </summary>
		public Color ApplicationMenu2010BorderColor
		{
			get
			{
				// Reads the same array as ApplicationMenu2010NavigationMenuBorderColor, so the two
				// properties always return the same colour.
				return Office2010ColorTable.applicationMenu2010NavigationMenuBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		#region ApplicationMenu2010
		/// <summary>
		/// Returns the ApplicationMenu2010FooterGradientDark
		/// </summary>
		public Color ApplicationMenu2010FooterGradientDark
		{
			get
			{
				// Shares its array with ApplicationMenu2010NavigationAreaBackGroundGradientDark.
				return Office2010ColorTable.applicationMenu2010NavigationAreaBackGroundGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010FooterGradientLight
		/// </summary>
		public Color ApplicationMenu2010FooterGradientLight
		{
			get
			{
				// Shares its array with ApplicationMenu2010NavigationAreaBackGroundGradientLight.
				return Office2010ColorTable.applicationMenu2010NavigationAreaBackGroundGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationMenuBorderColor
		/// </summary>
		public Color ApplicationMenu2010NavigationMenuBorderColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationMenuBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonBackColorGradientDark
		/// </summary>
		public Color ApplicationMenu2010ButtonBackColorGradientDark
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonBackColorGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonBackColorGradientLight
		/// </summary>
		public Color ApplicationMenu2010ButtonBackColorGradientLight
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonBackColorGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonBorder
		/// </summary>
		public Color ApplicationMenu2010ButtonBorder
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonHotTrackedBackColorGradientDark
		/// </summary>
		public Color ApplicationMenu2010ButtonHotTrackedBackColorGradientDark
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonHotTrackedBackColorGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonHotTrackedBackColorGradientLight
		/// </summary>
		public Color ApplicationMenu2010ButtonHotTrackedBackColorGradientLight
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonHotTrackedBackColorGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010BorderTopGradientLight1
		/// </summary>
		public Color ApplicationMenu2010BorderTopGradientLight1
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010BorderTopGradientLight1[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010BorderTopGradientDark1
		/// </summary>
		public Color ApplicationMenu2010BorderTopGradientDark1
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010BorderTopGradientDark1[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010BorderTopGradientLight2
		/// </summary>
		public Color ApplicationMenu2010BorderTopGradientLight2
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010BorderTopGradientLight2[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010BorderTopGradientDark2
		/// </summary>
		public Color ApplicationMenu2010BorderTopGradientDark2
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010BorderTopGradientDark2[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonOuterBorder
		/// </summary>
		public Color ApplicationMenu2010ButtonOuterBorder
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonOuterBorder[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonInnerBorder
		/// </summary>
		public Color ApplicationMenu2010ButtonInnerBorder
		{
			get
			{
				// Empty marks the cache as unset. It is cleared on every scheme change and rebuilt
				// here on first read.
				if (Office2010ColorTable.applicationMenu2010ButtonInnerBorder.IsEmpty)
				{
					// Uses the header back colour at half opacity. For example, a header colour of
					// (R, G, B) gives (128, R, G, B), with alpha 128 out of 255.
					Office2010ColorTable.applicationMenu2010ButtonInnerBorder = Color.FromArgb(128, this.ApplicationMenu2010HeaderBackColor);
				}
				
				return Office2010ColorTable.applicationMenu2010ButtonInnerBorder;
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010HeaderBorderColor
		/// </summary>
		public Color ApplicationMenu2010HeaderBorderColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010HeaderBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010HeaderBackColor
		/// </summary>
		public Color ApplicationMenu2010HeaderBackColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010HeaderBackColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010MenuSeparatorBackColor
		/// </summary>
		public Color ApplicationMenu2010MenuSeparatorBackColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010MenuSeparatorBackColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010MenuSeparatorForeColor
		/// </summary>
		public Color ApplicationMenu2010MenuSeparatorForeColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010MenuSeparatorForeColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaSelectedItemGradientDark
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaSelectedItemGradientDark
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaSelectedItemGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaSelectedItemGradientLight
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaSelectedItemGradientLight
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaSelectedItemGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemForeColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemForeColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemForeColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemPressedBackgroundColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemPressedBackgroundColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemPressedBackgroundColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemPressedBorderColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemPressedBorderColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemPressedBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemSelectedActiveForeColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemSelectedForeColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemSelectedForeColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemSelectedForeColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaBackGroundGradientLight
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaBackGroundGradientLight
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaBackGroundGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaBackGroundGradientDark
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaBackGroundGradientDark
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaBackGroundGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ContentAreaBackGroundColor
		/// </summary>
		public Color ApplicationMenu2010ContentAreaBackGroundColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ContentAreaBackGroundColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemHotTrackBorderColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemHotTrackBorderColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemHotTrackBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemHotTrackColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemHotTrackColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemHotTrackColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaItemBackgroundColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaItemBackgroundColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaItemBackgroundColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010NavigationAreaSelectedItemBorderColor
		/// </summary>
		public Color ApplicationMenu2010NavigationAreaSelectedItemBorderColor
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010NavigationAreaSelectedItemBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}
		#endregion //ApplicationMenu2010

		/// <summary>
		/// Returns the ButtonPressedGradientDark
		/// </summary>
		public Color ApplicationMenu2010ButtonPressedGradientDark
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonPressedGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonPressedGradientLight
		/// </summary>
		public Color ApplicationMenu2010ButtonPressedGradientLight
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonPressedGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu2010ButtonHotTrackPressedGlow
		/// </summary>
		/// <remarks>This color is not used when the back color is overriden</remarks>
		public Color ApplicationMenu2010ButtonHotTrackPressedGlow
		{
			get
			{
				return Office2010ColorTable.applicationMenu2010ButtonHotTrackPressedGlow[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonBackColor
		/// </summary>
		public Color ButtonBackColor
		{
			get
			{
				return Office2010ColorTable.buttonBackColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonCheckedBorderColor
		/// </summary>
		public Color ButtonCheckedBorderColor
		{
			get
			{
				return Office2010ColorTable.buttonCheckedBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonCheckedGradientDark
		/// </summary>
		public Color ButtonCheckedGradientDark
		{
			get
			{
				return Office2010ColorTable.buttonCheckedGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonCheckedGradientLight
		/// </summary>
		public Color ButtonCheckedGradientLight
		{
			get
			{
				return Office2010ColorTable.buttonCheckedGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonForeColorDisabled
		/// </summary>
		public Color ButtonForeColorDisabled
		{
			get
			{
				return Office2010ColorTable.buttonForeColorDisabled[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonGroupBorderColor
		/// </summary>
		public Color ButtonGroupBorderColor
		{
			get
			{
				return Office2010ColorTable.buttonGroupBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonGroupGradientDark
		/// </summary>
		public Color ButtonGroupGradientDark
		{
			get
			{
				return Office2010ColorTable.buttonGroupGradientDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonGroupGradientLight
		/// </summary>
		public Color ButtonGroupGradientLight
		{
			get
			{
				return Office2010ColorTable.buttonGroupGradientLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonGroupSeparatorDark
		/// </summary>
		public Color ButtonGroupSeparatorDark
		{
			get
			{
				return Office2010ColorTable.buttonGroupSeparatorDark[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonGroupSeparatorLight
		/// </summary>
		public Color ButtonGroupSeparatorLight
		{
			get
			{
				return Office2010ColorTable.buttonGroupSeparatorLight[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonHighlightBorderColor
		/// </summary>
		public Color ButtonHighlightBorderColor
		{
			get
			{
				return Office2010ColorTable.buttonHighlightBorderColor[Office2010ColorTable.colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the ButtonHighlightBorderInner
		/// </summary>
		public Color ButtonHighlightBorderInner
		{
			get
			{
				return Office2010ColorTable.buttonHighlightBorderInner[Office2010ColorTable.colorSchemeIndex];
			}
		}
		#endregion //Properties
	}
}
