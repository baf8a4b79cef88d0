using System;
using System.Drawing;

using System.Diagnostics;

using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

using System.Resources;
using Infragistics.Shared;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win
{
	/// <summary>
	/// Defines a set of Office2007 style colors.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class is a color provider class that exposes a set of properties, each of which returns a specific <see cref="System.Drawing.Color"/> that is meant to be used in a specific context to draw UI elements with an Office 2007 style.</p>
	/// </remarks>
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		#region Methods

			#region Private Methods

		/// <summary>
		/// Called by the ColorScheme and CustomBlendColor setters. It resolves the values with
		/// notifications, so a change set in code reaches the StyleManager and subscribers only if
		/// it alters the resolved result.
		/// </summary>
		static private void OnColorInfoChanged()
		{
			// Update the resolved values, notify the StyleManager
			// and raise the color scheme changed notification.
			//
			Office2007ColorTable.UpdateResolvedValues(true, true);
		}

		/// <summary>
		/// Raises the static event first, with a null sender because the event is static. The
		/// control notifier is then told about the change.
		/// </summary>
		private static void OnColorSchemeChanged( EventArgs e )
		{
			// Notify subscribers to the static color scheme changed event.
			//
			Office2007ColorTable.colorSchemeChanged.Invoke( null, e );

			// Notify UltraControls and UltraDockManager
			// that there has been a Theme/Scheme change
			//
			Office2007ColorSchemeChangedNotifier.RaiseColorSchemeChanged();
		}

		/// <summary>
		/// Raises the change notification without resolving the values again.
		/// </summary>
		internal static void RaiseColorSchemeChanged()
		{
			Office2007ColorTable.OnColorSchemeChanged(System.EventArgs.Empty);
		}

		/// <summary>
		/// Resolves the effective scheme and blend color and picks the row index that every color
		/// property reads. Returns true only when the scheme, the blend color or a pending
		/// non-theme refresh changed anything. When nothing changed it returns false and sends no
		/// notifications.
		/// </summary>
		internal static bool UpdateResolvedValues(bool notifyStyleManager, bool raiseColorSchemeChanged)
		{
			Office2007ColorScheme currentScheme = Office2007ColorTable.colorSchemeResolved;
			System.Drawing.Color currentCustomBlendColor = Office2007ColorTable.customBlendColorResolved;
			

			// The StyleManager values, which come from a loaded theme, take priority. The values
			// set through ColorScheme and CustomBlendColor are only fallbacks.
			Office2007ColorScheme scheme				= StyleManager.Office2007ColorScheme;
			System.Drawing.Color  customBlendColor		= StyleManager.Office2007CustomBlendColor;

			// A theme that leaves the scheme at Default falls back to the value set in code.
			if ( scheme == Office2007ColorScheme.Default )
				scheme = Office2007ColorTable.colorScheme;

			// If both sources are Default, Blue is used, so the index math below always sees a
			// named scheme.
			if ( scheme == Office2007ColorScheme.Default )
				scheme = Office2007ColorScheme.Blue;


			// An empty theme blend color means the theme sets none, so the value set in code is
			// used.
			if ( customBlendColor.IsEmpty )
				customBlendColor = Office2007ColorTable.customBlendColor;

			// The flag allows a refresh even when the scheme and blend color did not change, and
			// it is cleared here so that refresh happens once.
			if (customBlendColor != currentCustomBlendColor ||
				scheme != currentScheme ||
				Office2007ColorTable.isNonThemeRefreshNeeded)
			{
				// The resolved values are stored before any notification, so listeners that read
				// ColorSchemeResolved or CustomBlendColorResolved see the new values.
				Office2007ColorTable.customBlendColorResolved	= customBlendColor;
				Office2007ColorTable.colorSchemeResolved		= scheme;
				Office2007ColorTable.isNonThemeRefreshNeeded	= false;

				// High contrast wins over both the scheme and the custom blend color and always
				// uses row 4 of the color arrays.
				if (Utilities.IsHighContrast)
				{
					Office2007ColorTable.colorSchemeIndex = 4;
				}
				else if (customBlendColor.IsEmpty ||
					customBlendColor == System.Drawing.Color.Transparent)
				{
					Debug.Assert(scheme > Office2007ColorScheme.Default);
					// Maps the first named scheme after Default to 0, the next to 1, and so on. If
					// Default is 0 and Blue is 1, Blue gives 1 - (0 + 1) = 0. The assert checks
					// that Default has already been replaced by a real scheme.
					Office2007ColorTable.colorSchemeIndex = (int)scheme - ((int)Office2007ColorScheme.Default + 1); // zero based
				}
				else
				{
					// The flag is set before InitializeCustomColors so that the custom row is
					// rebuilt for the new blend color.
					Office2007ColorTable.isCustomRefreshNeeded = true;

					InitializeCustomColors();

					// Row 3 holds the colors derived from the custom blend color. A Transparent
					// blend color is treated like an empty one and uses the named scheme instead.
					Office2007ColorTable.colorSchemeIndex = 3;
				}

				// The StyleManager is notified before the event is raised, so theme state is
				// updated before listeners repaint.
				if (notifyStyleManager)
					StyleManager.NotifyThemeChanged();

				if (raiseColorSchemeChanged)
					Office2007ColorTable.OnColorSchemeChanged(System.EventArgs.Empty);

				return true;
			}
			return false;
		}

			#endregion	// Private Methods
			
		#endregion	// Methods

		#region Properties

			#region Public Properties

				#region Static Properties

		/// <summary>
		/// Returns a shared color table instance. (read-only)
		/// </summary>
		public static Office2007ColorTable Colors
		{
			// Created lazily on first use, with no locking. All instances read the same static
			// arrays through the shared colorSchemeIndex, so every instance returns the same
			// colors.
			get
			{
				if (Office2007ColorTable.colors == null)
					Office2007ColorTable.colors = new Office2007ColorTable();

				return Office2007ColorTable.colors;
			}
		}

		/// <summary>
		/// Returns or sets the Office2007 color scheme that will be used by the <see cref="Office2007ColorTable.Colors"/> property. (default: <b>Blue</b>)
		/// </summary>
		/// <remarks>
		/// <p class="body">When the ColorScheme is set, the <see cref="MicrosoftColorTable.Colors"/> property will be updated along with any Ultra UI elements whose <see cref="UltraControlBase.UIElement"/> got created using the <see cref="MicrosoftColorTable"/> provider. The new scheme that got applied can be checked by reading the <see cref="ColorSchemeResolved"/> property.</p>
		/// <p class="body"><b>Note</b> If the application has loaded a new theme since this property was set it will NOT have any immediate effect.</p>
		/// <seealso cref="CustomBlendColor"/> <seealso cref="ColorSchemeResolved"/>
		/// <seealso cref="MicrosoftColorTable.Colors"/>
		/// </remarks>
		public static Office2007ColorScheme ColorScheme
		{
			get
			{
				return Office2007ColorTable.colorScheme;
			}
			// Setting the same value again does nothing, so no notification is sent.
			set
			{
				// A change here may still have no visible effect when a loaded theme supplies its
				// own scheme, because UpdateResolvedValues prefers the StyleManager value.
				if (Office2007ColorTable.colorScheme != value)
				{
					Office2007ColorTable.colorScheme = value;

					Office2007ColorTable.OnColorInfoChanged();
				}
			}
		}

		/// <summary>
		/// Returns the effective color scheme based upon the <see cref="ColorScheme"/> property. (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be used to ascertain which color scheme got applied since the <see cref="ColorScheme"/> property value is based on the most recent value set from code regardless of whether a new theme was loaded. Note that if the <see cref="CustomBlendColor"/> property is set, this property returns the <b>Custom</b> color scheme.</p>
		/// <seealso cref="ColorScheme"/>
		/// <seealso cref="CustomBlendColor"/> <seealso cref="CustomBlendColorResolved"/>
		/// </remarks>
		public static Office2007ColorScheme ColorSchemeResolved
		{
			// Holds the value last resolved by UpdateResolvedValues, which can differ from
			// ColorScheme when a theme supplies its own scheme.
			get
			{
				return Office2007ColorTable.colorSchemeResolved;
			}
		}

		/// <summary>
		/// Returns or sets the custom blend color that will be used by the <see cref="Office2007ColorTable.Colors"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the CustomBlendColor is set, the <see cref="MicrosoftColorTable.Colors"/> property will be updated along with any Ultra UI elements whose <see cref="UltraControlBase.UIElement"/> got created using the <see cref="MicrosoftColorTable"/> provider. The actual blend color can be aquired from the <see cref="CustomBlendColorResolved"/>.</p>
		/// <p class="body"> When this property is NON-empty, it will effectively change <see cref="ColorSchemeResolved"/> to <b>Custom</b>. If this property gets set back to an empty color the <see cref="ColorSchemeResolved"/> will get updated back to the current value of the <see cref="ColorScheme"/> property.</p>
		/// <p class="body"><b>Note</b> If the application has loaded a new theme since this property was set it will NOT have any immediate effect.</p>
		/// <seealso cref="ColorScheme"/> <seealso cref="ColorSchemeResolved"/>
		/// <seealso cref="CustomBlendColorResolved"/>
		/// <seealso cref="MicrosoftColorTable.Colors"/>
		/// </remarks>
		public static Color CustomBlendColor
		{
			get
			{
				return Office2007ColorTable.customBlendColor;
			}
			// Setting the same color again does nothing. A non-empty, non-Transparent value
			// switches the table to the custom row, and setting it back to empty returns to the
			// named scheme.
			set
			{
				if (value != Office2007ColorTable.customBlendColor)
				{
					Office2007ColorTable.customBlendColor = value;

					Office2007ColorTable.OnColorInfoChanged();
				}
			}
		}

		/// <summary>
		/// Returns the effective custom blend color. (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">This value will not get updated until a theme is loaded, regardless of how the <see cref="CustomBlendColor"/> property was set.</p>
		/// <seealso cref="CustomBlendColor"/>
		/// <seealso cref="ColorScheme"/> <seealso cref="ColorSchemeResolved"/>
		/// </remarks>
		public static Color CustomBlendColorResolved
		{
			// Holds the value last resolved by UpdateResolvedValues. It is empty when neither the
			// theme nor code set a blend color.
			get
			{
				return Office2007ColorTable.customBlendColorResolved;
			}
		}

				#endregion //Static Properties

				#region Instance Properties

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a region around the ToolStripDropDownOpen. (read-only)
		/// </summary>
		public override Color AddRemoveHighlight
		{
			// Every color property below reads the same static array row chosen by
			// colorSchemeIndex: a named scheme row, 3 for custom or 4 for high contrast. Each
			// array needs an entry at every index that UpdateResolvedValues can produce.
			get { return Office2007ColorTable.addRemoveHighlight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a ToolStipDropDownOpen with mouse inside of it (read-only)
		/// </summary>
		public override Color AddRemoveOpenHighlight
		{
			get { return Office2007ColorTable.addRemoveOpenHighlight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of a vertical gradient applied to the light area of a dock area. (read-only)
		/// </summary>
		public override Color DockAreaGradientLight
		{
			get { return Office2007ColorTable.dockAreaGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of a vertical gradient applied to the light area of a dock area. (read-only)
		/// </summary>
		public override Color DockAreaGradientDark
		{
			get { return Office2007ColorTable.dockAreaGradientDark[Office2007ColorTable.colorSchemeIndex]; } 
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for resize corner  (read-only)
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientDark
		{
			get { return Office2007ColorTable.dropDownResizeAreaHandleBackGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for resize corner  (read-only)
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientLight
		{
			get { return Office2007ColorTable.dropDownResizeAreaHandleBackGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for resize corner border  (read-only)
		/// </summary>
		public override Color DropDownResizeAreaHandleBorderColor
		{
			get { return Office2007ColorTable.dropDownResizeAreaHandleBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for resize corner Dots
		/// </summary>
		public override Color DropDownResizeAreaHandleForeColor
		{
			get { return Office2007ColorTable.dropDownResizeAreaHandleForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for area around grab handle (read-only)
		/// </summary>
		public override Color DropdownResizeGrabHandleDarkSquare
		{
			get { return Office2007ColorTable.dropdownResizeGrabHandleDarkSquare[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for area around grab handle (read-only)
		/// </summary>
		public override Color DropdownResizeGrabHandleLightSquare
		{
			get { return Office2007ColorTable.dropdownResizeGrabHandleLightSquare[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the FloatingControlContainerToolbar border (read-only)
		/// </summary>
		public override Color FloatingControlContainerToolbar
		{
			get { return Office2007ColorTable.floatingControlContainerToolbar[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the title bar of a floating toolbar (read-only)
		/// </summary>
		public override Color FloatingToolbarCaption
		{
			get { return Office2007ColorTable.floatingToolbarCaption[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in the title bar of a floating toolbar (read-only)
		/// </summary>
		public override Color FloatingToolbarCaptionText
		{
			get { return floatingToolbarCaptionText[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the dark square within a drag handle (read-only)
		/// </summary>
		public override Color GrabHandleDarkSquare
		{
			get { return Office2007ColorTable.grabHandleDarkSquare[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the light square within a drag handle (read-only)
		/// </summary>
		public override Color GrabHandleLightSquare
		{
			get { return Office2007ColorTable.grabHandleLightSquare[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is in its mouse down state. (read-only)
		/// </summary>
		public override Color HighlightMouseDownGradientLight
		{
			get { return Office2007ColorTable.highlightMouseDownGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is in its mouse down state. (read-only)
		/// </summary>
		public override Color HighlightMouseDownGradientDark
		{
			get { return Office2007ColorTable.highlightMouseDownGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is not currently in its pressed state. (read-only)
		/// </summary>
		public override Color HighlightNotPressedGradientLight
		{
			get { return Office2007ColorTable.highlightNotPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is not currently in its pressed state. (read-only)
		/// </summary>
		public override Color HighlightNotPressedGradientDark
		{
			get { return Office2007ColorTable.highlightNotPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the pressed navigation area button. (read-only)
		/// </summary>
		public override Color HighlightNotPressedTaskPaneNavigationAreaButton
		{
			get { return Office2007ColorTable.highlightNotPressedTaskPaneNavigationAreaButton[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border around a <see cref="System.Drawing.Color"/> that is a <see cref="Infragistics.Win.UltraWinToolbars.ToolbarsManager"/> drop-down. (read-only)
		/// </summary>
		public override Color HighlightPopupMenuItem
		{
			get { return Office2007ColorTable.highlightPopupMenuItem[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is in its pressed state. (read-only)
		/// </summary>
		public override Color HighlightPressedGradientLight
		{
			get { return Office2007ColorTable.highlightPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is in its pressed state. (read-only)
		/// </summary>
		public override Color HighlightPressedGradientDark
		{
			get { return Office2007ColorTable.highlightPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the pressed navigation area button. (read-only)
		/// </summary>
		public override Color HighlightPressedTaskPaneNavigationAreaButton
		{
			get { return Office2007ColorTable.highlightPressedTaskPaneNavigationAreaButton[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for Quick Customize button that is Expanded (read-only)
		/// </summary>
		public override Color HighlightQuickCustomizeFloating
		{
			get { return Office2007ColorTable.highlightQuickCustomizeFloating[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a Quick Customize button that is being highlighed (read-only)
		/// </summary>
		public override Color HighlightQuickCustomizeGradientLight
		{
			get { return Office2007ColorTable.highlightQuickCustomizeGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a Quick Customize button that is being highlighed (read-only)
		/// </summary>
		public override Color HighlightQuickCustomizeGradientDark
		{
			get { return Office2007ColorTable.highlightQuickCustomizeGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a task pane scroll handle (read-only)
		/// </summary>
		public override Color HighlightTaskPaneScrollButton
		{
			get { return Office2007ColorTable.highlightTaskPaneScrollButton[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border around a task pane scroll handle (read-only)
		/// </summary>
		public override Color HighlightTaskPaneScrollButtonBorder
		{
			get { return Office2007ColorTable.highlightTaskPaneScrollButtonBorder[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a main menu bar. (read-only)
		/// </summary>
		public override Color MainMenuBarGradientLight
		{
			get { return Office2007ColorTable.mainMenuBarGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a main menu bar. (read-only)
		/// </summary>
		public override Color MainMenuBarGradientDark
		{
			get { return Office2007ColorTable.mainMenuBarGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a main menu tool that is disabled (read-only).
		/// </summary>
		public override Color MainMenuToolDisabledForecolor
		{
			get { return Office2007ColorTable.mainMenuToolDisabledForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in a main menu <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/>. (read-only)
		/// </summary>
		public override Color MainMenuToolForecolor
		{
			get { return Office2007ColorTable.mainMenuToolForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in a main menu <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is highlighted. (read-only)
		/// </summary>
		public override Color MainMenuToolHighlightForecolor
		{
			get { return Office2007ColorTable.mainMenuToolHighlightForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in a main menu <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> that is in its pressed state. (read-only)
		/// </summary>
		public override Color MainMenuToolHighlightPressedForecolor
		{
			get { return Office2007ColorTable.mainMenuToolHighlightPressedForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for bottom end of the gradient applied to a menu expand button. (read-only)
		/// </summary>
		public override Color MenuExpandButtonGradientLight
		{
			get { return Office2007ColorTable.menuExpandButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for top end of the gradient applied to a menu expand button. (read-only)
		/// </summary>
		public override Color MenuExpandButtonGradientDark
		{
			get { return Office2007ColorTable.menuExpandButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a docked menu toolbar icon area. (read-only)
		/// </summary>
		public override Color MenuIconAreaGradientLight
		{
			get { return Office2007ColorTable.menuIconAreaGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}	

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a docked menu toolbar icon area. (read-only)
		/// </summary>
		public override Color MenuIconAreaGradientDark
		{
			get { return Office2007ColorTable.menuIconAreaGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}	


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to an expanded docked menu toolbar icon area. (read-only)
		/// </summary>
		public override Color MenuIconAreaExpandedGradientLight
		{
			get { return Office2007ColorTable.menuIconAreaExpandedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}	

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to an expanded docked menu toolbar icon area. (read-only)
		/// </summary>
		public override Color MenuIconAreaExpandedGradientDark
		{
			get { return Office2007ColorTable.menuIconAreaExpandedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for check marks. (read-only)
		/// </summary>
		public override Color MenuItemCheckmark
		{
			get { return Office2007ColorTable.menuItemCheckmark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for check marks that around highlighted. (read-only)
		/// </summary>
		public override Color MenuItemCheckmarkHighlight
		{
			get { return Office2007ColorTable.menuItemCheckmarkHighlight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> that will be used to fill in a region around a Menu that is dropped downward.
		/// </summary>
		public override Color MenuDroppedBackColor
		{
			get { return Office2007ColorTable.menuDroppedBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the borders of the custom navigation pane. (read-only)
		/// </summary>
		public override Color OutlookNavPaneBorder
		{
			get { return Office2007ColorTable.outlookNavPaneBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in the header of the currently visible band. (read-only)
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get { return Office2007ColorTable.outlookNavPaneCurrentGroupHeaderForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the header of the currently visible band. (read-only)
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneCurrentGroupHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the header of the currently visible band. (read-only)
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneCurrentGroupHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the header of the currently visible group. (read-only)
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneGroupHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the header of the currently visible group. (read-only)
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneGroupHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in a group's header. (read-only)
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor
		{
			get { return Office2007ColorTable.outlookNavPaneGroupHeaderForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a group header that is being highlighted. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneHotGroupHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a group header that is being highlighted. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneHotGroupHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in a group's header that is being highlighted. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor
		{
			get { return Office2007ColorTable.outlookNavPaneHotGroupHeaderForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.LabelTool"/> item that is in its mouse over state. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneHotLabelItemGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a <see cref="Infragistics.Win.UltraWinToolbars.LabelTool"/> item that is in its mouse over state. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneHotLabelItemGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the overflow button when it is in its mouse over state. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneHotOverflowButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the overflow button when it is in its mouse over state. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneHotOverflowButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a selected group header that is being highlighted. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneHotSelectedGroupHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a selected group header that is being highlighted. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneHotSelectedGroupHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in a highlighted group's header. (read-only)
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor
		{
			get { return Office2007ColorTable.outlookNavPaneHotSelectedGroupHeaderForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the color used to fill the background around the band's items. (read-only)
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor
		{
			get { return Office2007ColorTable.outlookNavPaneItemAreaBackcolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the color used to fill the background of the overflow button. (read-only)
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor
		{
			get { return Office2007ColorTable.outlookNavPaneOverflowButtonBackcolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a group header that is in its pressed state. (read-only)
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight
		{
			get { return Office2007ColorTable.outlookNavPanePressedGroupHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a group header that is in its pressed state. (read-only)
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark
		{
			get { return Office2007ColorTable.outlookNavPanePressedGroupHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in a group's header which is in its pressed state. (read-only)
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor
		{
			get { return Office2007ColorTable.outlookNavPanePressedGroupHeaderForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to overflow button when it is in its pressed state. (read-only)
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight
		{
			get { return Office2007ColorTable.outlookNavPanePressedOverflowButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to overflow button when it is in its pressed state. (read-only)
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark
		{
			get { return Office2007ColorTable.outlookNavPanePressedOverflowButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the highlighted selected group header. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneSelectedGroupHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the highlighted selected group header. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneSelectedGroupHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text in the highlighted selected group header. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor
		{
			get { return Office2007ColorTable.outlookNavPaneSelectedGroupHeaderForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the overflow button when it is selected. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneSelectedOverflowButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the overflow button when it is selected. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneSelectedOverflowButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the splitter. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneSplitterGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the splitter. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneSplitterGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the darker of the three squares within a navigation pane splitter's grab handle. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare
		{
			get { return Office2007ColorTable.outlookNavPaneSplitterDarkSquare[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the lighter of the three squares within a navigation pane splitter's grab handle. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare
		{
			get { return Office2007ColorTable.outlookNavPaneSplitterLightSquare[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the middle of the three squares within a navigation pane splitter's grab handle. (read-only)
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare
		{
			get { return Office2007ColorTable.outlookNavPaneSplitterMiddleSquare[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a label item. (read-only)
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneLabelItemGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a label item. (read-only)
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneLabelItemGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> item with no image forecolor. (read-only)
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor
		{
			get { return Office2007ColorTable.outlookNavPaneItemWithNoImageForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border around a <see cref="System.Drawing.Color"/> that is a <see cref="Infragistics.Win.UltraWinToolbars.ToolbarsManager"/> drop-down. (read-only)
		/// </summary>
		public override Color PopupMenuBorder
		{
			get { return Office2007ColorTable.popupMenuBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a ToolstripDropDownOpen
		/// </summary>
		public override Color PopupMenuToolOpenGradientLight
		{
			get { return Office2007ColorTable.popupMenuToolOpenGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a ToolstripDropDownOpen
		/// </summary>
		public override Color PopupMenuToolOpenGradientDark
		{
			get { return Office2007ColorTable.popupMenuToolOpenGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a ToolstripDropDownOpen
		/// </summary>
		public override Color PopupMenuToolOpenForecolor
		{
			get { return Office2007ColorTable.popupMenuToolOpenForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a toolstrip that is in its pressed state.
		/// </summary>
		public override Color PressedGradientLight
		{
			get { return Office2007ColorTable.pressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}
	
		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a toolstrip that is in its pressed state.
		/// </summary>
		public override Color PressedGradientDark
		{
			get { return Office2007ColorTable.pressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}
	
		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a QuickCustomize button.
		/// </summary>
		public override Color QuickCustomizeForecolor
		{
			// Returns the tool text color instead of a separate array, so it always follows
			// ToolForecolor.
			get { return this.ToolForecolor; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a Quick Customize button that is being highlighed (read-only)
		/// </summary>
		public override Color QuickCustomizeGradientLight
		{
			get { return Office2007ColorTable.quickCustomizeGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a Quick Customize button that is being highlighed (read-only)
		/// </summary>
		public override Color QuickCustomizeGradientDark
		{
			get { return Office2007ColorTable.quickCustomizeGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a Quick Customize button that is opened (read-only)
		/// </summary>
		public override Color QuickCustomizeOpenGradientLight
		{
			get { return Office2007ColorTable.quickCustomizeOpenGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a Quick Customize button that is opened (read-only)
		/// </summary>
		public override Color QuickCustomizeOpenGradientDark
		{
			get { return Office2007ColorTable.quickCustomizeOpenGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a Floating QuickCustomize button.
		/// </summary>
		public override Color QuickCustomizeOpenFloating
		{
			get { return Office2007ColorTable.quickCustomizeOpenFloating[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the bottom edge of a separator. (read-only)
		/// </summary>
		public override Color SeparatorLight
		{
			get { return Office2007ColorTable.separatorLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the top edge of a separator. (read-only)
		/// </summary>
		public override Color SeparatorDark
		{
			get { return Office2007ColorTable.separatorDark[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the active caption of a task pane. (read-only)
		/// </summary>
		public override Color TaskPaneActiveCaptionLight
		{
			get { return Office2007ColorTable.taskPaneActiveCaptionLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the active caption of a task pane. (read-only)
		/// </summary>
		public override Color TaskPaneActiveCaptionDark
		{
			get { return Office2007ColorTable.taskPaneActiveCaptionDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the borders around a task pane. (read-only)
		/// </summary>
		public override Color TaskPaneBorder
		{
			get { return Office2007ColorTable.taskPaneBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the background of the content area of a task pane. (read-only)
		/// </summary>
		public override Color TaskPaneContentArea
		{
			get { return Office2007ColorTable.taskPaneContentArea[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the background of the navigation area of a task pane. (read-only)
		/// </summary>
		public override Color TaskPaneNavigationArea
		{
			get { return Office2007ColorTable.taskPaneNavigationArea[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the top edge of task pane navigation tool separators. (read-only)
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorDark
		{
			get { return Office2007ColorTable.taskPaneNavigationToolSeparatorDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the bottom edge of task pane navigation tool separators. (read-only)
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorLight
		{
			get { return Office2007ColorTable.taskPaneNavigationToolSeparatorLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the task pane scroll buttons (read-only)
		/// </summary>
		public override Color TaskPaneScrollButton
		{
			get { return Office2007ColorTable.taskPaneScrollButton[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the borders around a task pane scroll buttons (read-only)
		/// </summary>
		public override Color TaskPaneScrollButtonBorder
		{
			get { return Office2007ColorTable.taskPaneScrollButtonBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the tearaway strip of a menu. (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">The tearaway strip is found along the top edge of a toolbar menu drop-down that has a tearable top edge. It has a very distinctive appearance since only part of this area is painted while the rest is transparent.</p>
		/// </remarks>
		public override Color TearawayStrip
		{
			get { return Office2007ColorTable.tearawayStrip[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> that will be used to paint a toolbar's dark corner shadow. (read-only)
		/// </summary>
		public override Color ToolbarCornerShadowDark
		{
			get { return Office2007ColorTable.toolbarCornerShadowDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> that will be used to paint a toolbar's light corner shadow. (read-only)
		/// </summary>
		public override Color ToolbarCornerShadowLight
		{
			get { return Office2007ColorTable.toolbarCornerShadowLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> that will be used to paint a toolbar's medium corner shadow. (read-only)
		/// </summary>
		public override Color ToolbarCornerShadowMedium
		{
			get { return Office2007ColorTable.toolbarCornerShadowMedium[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the background of a toolbar. (read-only)
		/// </summary>
		public override Color ToolbarGradientLight
		{
			get { return Office2007ColorTable.toolbarGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the background of a toolbar. (read-only)
		/// </summary>
		public override Color ToolbarGradientDark
		{
			get { return Office2007ColorTable.toolbarGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> that is used to draw the line under each caption in the Quick Access Toolbar (read-only)
		/// </summary>
		public override Color ToolbarUnderline
		{
			get { return Office2007ColorTable.toolbarUnderline[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border around tools. (read-only)
		/// </summary>
		public override Color ToolBorder
		{
			get { return Office2007ColorTable.toolBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border around tools that is in its mouse over state. (read-only)
		/// </summary>
		public override Color ToolBorderHighlight
		{
			get { return Office2007ColorTable.toolBorderHighlight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border around tools that is in its mouse down state. (read-only)
		/// </summary>
		public override Color ToolBorderMouseDown
		{
			get { return Office2007ColorTable.toolBorderMouseDown[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a tool text that is disabled (read-only)
		/// </summary>
		public override Color ToolDisabledForecolor
		{
			get { return Office2007ColorTable.toolDisabledForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for text used in the <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> (read-only)
		/// </summary>
		public override Color ToolForecolor
		{
			get { return Office2007ColorTable.toolForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for text that is being hovered over (read-only)
		/// </summary>
		public override Color ToolHighlightForecolor
		{
			get { return Office2007ColorTable.toolHighlightForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for text that is pressed (read-only)
		/// </summary>
		public override Color ToolHighlightPressedForecolor
		{
			get { return Office2007ColorTable.toolHighlightPressedForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}


		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for tool tip border. (read-only)
		/// </summary>
		public override Color ToolTipBorder
		{
			get { return Office2007ColorTable.toolTipBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a tool tip. (read-only)
		/// </summary>
		public override Color ToolTipGradientLight
		{
			get { return Office2007ColorTable.toolTipGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a tool tip. (read-only)
		/// </summary>
		public override Color ToolTipGradientDark
		{
			get { return Office2007ColorTable.toolTipGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a tool tip (read-only)
		/// </summary>
		public override Color ToolTipForecolor
		{
			get { return Office2007ColorTable.toolTipForecolor[Office2007ColorTable.colorSchemeIndex]; }
		}



		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background for UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarBackColor
		{
			get { return Office2007ColorTable.officeNavBarBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background for UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarBackColor2
		{
			get { return Office2007ColorTable.officeNavBarBackColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing border of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarBorderColor
		{
			get { return Office2007ColorTable.officeNavBarBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for a items of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarForeColor
		{
			get { return Office2007ColorTable.officeNavBarForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of a selected item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor
		{
			get { return Office2007ColorTable.officeNavBarItemSelectedBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of a selected item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor2
		{
			get { return Office2007ColorTable.officeNavBarItemSelectedBackColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing border of a selected item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemSelectedBorderColor
		{
			get { return Office2007ColorTable.officeNavBarItemSelectedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for text of a selected item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemSelectedForeColor
		{
			get { return Office2007ColorTable.officeNavBarItemSelectedForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of an item hot-tracked item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor
		{
			get { return Office2007ColorTable.officeNavBarItemHotTrackedBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of an item hot-tracked item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor2
		{
			get { return Office2007ColorTable.officeNavBarItemHotTrackedBackColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing border of an item hot-tracked item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBorderColor
		{
			get { return Office2007ColorTable.officeNavBarItemHotTrackedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for text of a hot-tracked item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedForeColor
		{
			get { return Office2007ColorTable.officeNavBarItemHotTrackedForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for text of a pressed item of UltraNavBar (read-only).
		/// </summary>
		public override Color OfficeNavBarItemPressedForeColor
		{
			get { return Office2007ColorTable.officeNavBarItemPressedForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of an item under mouse (read-only).
		/// </summary>
		public override Color OfficeNavBarPeekBackColor
		{
			get { return Office2007ColorTable.officeNavBarPeekBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing border of an item under mouse (read-only).
		/// </summary>
		public override Color OfficeNavBarPeekBorderColor
		{
			get { return Office2007ColorTable.officeNavBarPeekBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of menu in OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarMenuBackColor
		{
			get { return Office2007ColorTable.officeNavBarMenuBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for text of menu in OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarMenuForeColor
		{
			get { return Office2007ColorTable.officeNavBarMenuForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing border of menu in OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarMenuBorderColor
		{
			get { return Office2007ColorTable.officeNavBarMenuBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing separators of OfficeNavBarPopupWindow menu (read-only).
		/// </summary>
		public override Color OfficeNavBarMenuSeparatorColor
		{
			get { return Office2007ColorTable.officeNavBarMenuSeparatorColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of a hot-tracked menu item of OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor
		{
			get { return Office2007ColorTable.officeNavBarHotTrackedMenuItemBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing background of a hot-tracked menu item of OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor2
		{
			get { return Office2007ColorTable.officeNavBarHotTrackedMenuItemBackColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing text of a hot-tracked menu item of OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemForeColor
		{
			get { return Office2007ColorTable.officeNavBarHotTrackedMenuItemForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing border of a hot-tracked menu item of OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor
		{
			get { return Office2007ColorTable.officeNavBarHotTrackedMenuItemBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for drawing border of a hot-tracked menu item of OfficeNavBarPopupWindow (read-only).
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor2
		{
			get { return Office2007ColorTable.officeNavBarHotTrackedMenuItemBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border of an editor. (read-only)
		/// </summary>
		public Color EditorBorder
		{
			get { return Office2007ColorTable.editorBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the background of an editor. (read-only)
		/// </summary>
		public Color EditorBackColor
		{
			get { return Office2007ColorTable.editorBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the background of a disabled editor. (read-only)
		/// </summary>
		public Color EditorBackColorDisabled
		{
			get { return Office2007ColorTable.editorBackColorDisabled[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the background of an active editor. (read-only)
		/// </summary>
		public Color EditorActiveBackColor
		{
			get { return Office2007ColorTable.editorActiveBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text of an editor. (read-only)
		/// </summary>
		public Color EditorForeColor
		{
			get { return Office2007ColorTable.editorForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text of a disabled editor. (read-only)
		/// </summary>
		public Color EditorForeColorDisabled
		{
			get { return Office2007ColorTable.editorForeColorDisabled[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border of an active editor button. (read-only)
		/// </summary>
		public Color EditorButtonActiveBorder
		{
			get { return Office2007ColorTable.editorButtonActiveBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border of a pressed editor button. (read-only)
		/// </summary>
		public Color EditorButtonPressedBorder
		{
			get { return Office2007ColorTable.editorButtonPressedBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to an active editor button. (read-only)
		/// </summary>
		public Color EditorButtonActiveGradientLight
		{
			get { return Office2007ColorTable.editorButtonActiveGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to an active editor button. (read-only)
		/// </summary>
		public Color EditorButtonActiveGradientDark
		{
			get { return Office2007ColorTable.editorButtonActiveGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to an editor button. (read-only)
		/// </summary>
		public Color EditorButtonGradientLight
		{
			get { return Office2007ColorTable.editorButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to an editor button. (read-only)
		/// </summary>
		public Color EditorButtonGradientDark
		{
			get { return Office2007ColorTable.editorButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a pressed editor button. (read-only)
		/// </summary>
		public Color EditorButtonPressedGradientLight
		{
			get { return Office2007ColorTable.editorButtonPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a pressed editor button. (read-only)
		/// </summary>
		public Color EditorButtonPressedGradientDark
		{
			get { return Office2007ColorTable.editorButtonPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to an editor's spin up button. (read-only)
		/// </summary>
		public Color EditorSpinUpButtonGradientLight
		{
			get { return Office2007ColorTable.editorSpinUpButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to an editor's spin up button. (read-only)
		/// </summary>
		public Color EditorSpinUpButtonGradientDark
		{
			get { return Office2007ColorTable.editorSpinUpButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to an editor's spin down button. (read-only)
		/// </summary>
		public Color EditorSpinDownButtonGradientLight
		{
			get { return Office2007ColorTable.editorSpinDownButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to an editor's spin down button. (read-only)
		/// </summary>
		public Color EditorSpinDownButtonGradientDark
		{
			get { return Office2007ColorTable.editorSpinDownButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the arrow of an editor's drop-down button. (read-only)
		/// </summary>
		public Color EditorDropDownButtonArrow
		{
			get { return Office2007ColorTable.editorDropDownButtonArrow[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the arrow of an editor's spin button. (read-only)
		/// </summary>
		public Color EditorSpinButtonArrow
		{
			get { return Office2007ColorTable.editorSpinButtonArrow[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the arrow of an active editor spin button. (read-only)
		/// </summary>
		public Color EditorSpinButtonActiveArrow
		{
			get { return Office2007ColorTable.editorSpinButtonActiveArrow[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the inner border of an active editor button. (read-only)
		/// </summary>
		public Color EditorButtonActiveBorderInner
		{
			get { return Office2007ColorTable.editorButtonActiveBorderInner[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the inner border of a pressed editor button. (read-only)
		/// </summary>
		public Color EditorButtonPressedBorderInner
		{
			get { return Office2007ColorTable.editorButtonPressedBorderInner[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the background of a button. (read-only)
		/// </summary>
		public Color ButtonBackColor
		{
			get { return Office2007ColorTable.buttonBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the border of a button. (read-only)
		/// </summary>
		public Color ButtonBorderColor
		{
			get { return Office2007ColorTable.buttonBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text of a button. (read-only)
		/// </summary>
		public Color ButtonForeColor
		{
			get { return Office2007ColorTable.buttonForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text of a disabled button. (read-only)
		/// </summary>
		public Color ButtonForeColorDisabled
		{
			get { return Office2007ColorTable.buttonForeColorDisabled[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the text of a highlighted button. (read-only)
		/// </summary>
		public Color ButtonForeColorHighlight
		{
			get { return Office2007ColorTable.buttonForeColorHighlight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to a highlighted button. (read-only)
		/// </summary>
		public Color ButtonHighlightGradientDark
		{
			get { return Office2007ColorTable.buttonHighlightGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to a highlighted button. (read-only)
		/// </summary>
		public Color ButtonHighlightGradientLight
		{
			get { return Office2007ColorTable.buttonHighlightGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the top end of the gradient applied to the border of a highlighted button. (read-only)
		/// </summary>
		public Color ButtonHighlightBorderGradientDark
		{
			get { return Office2007ColorTable.buttonHighlightBorderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the bottom end of the gradient applied to the border of a highlighted button. (read-only)
		/// </summary>
		public Color ButtonHighlightBorderGradientLight
		{
			get { return Office2007ColorTable.buttonHighlightBorderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets a <see cref="System.Drawing.Color"/> for the inner border of a highlighted button. (read-only)
		/// </summary>
		public Color ButtonHighlightBorderInner
		{
			get { return Office2007ColorTable.buttonHighlightBorderInner[Office2007ColorTable.colorSchemeIndex]; }
		}

				#endregion // Instance Properties

			#endregion // Public Properties

		#endregion // Properties
	}
}
