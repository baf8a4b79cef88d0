using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides the UI colors for the VisualStudio 2008 theme.
	/// </summary>
	public sealed class VisualStudio2008ColorTable : VisualStudioBaseColorTable
	{
		#region Constants

		/// <summary>
		/// Each theme constant is an index into every per-theme color array below, so every array
		/// must keep exactly six entries in this order: luna blue, luna green, luna silver, royale,
		/// aero, then the system-color fallback.
		/// </summary>
		private const int LunaBlueTheme = 0;
		private const int LunaGreenTheme = 1;
		private const int LunaSilverTheme = 2;
		private const int RoyaleTheme = 3;
		/// <summary>
		/// AeroTheme and NO_THEME are internal so other types in the assembly can pick a slot
		/// directly; changing either value moves every lookup made through GetThemeIndex.
		/// </summary>
		internal const int AeroTheme = 4;
		internal const int NO_THEME = 5;

		#endregion

		#region Private Structure

		/// <summary>
		/// The constructor is private so the only instance is the one handed out by Colors.
		/// </summary>
		private VisualStudio2008ColorTable()
		{
		}

		#endregion private structure

		#region Base Class Overrides

		#region OnRefreshNonThemeColors

		/// <summary>
		/// Rebuilds the system-color fallback entries that cannot be fixed in the array
		/// initializers, because they blend several system colors that change when the user changes
		/// the Windows color settings.
		/// </summary>
		internal override void OnRefreshNonThemeColors(object sender, EventArgs e)
		{
			// Skips the work unless a refresh has been flagged, so repeated notifications do not
			// redo the blends.
			if (!this.isNonThemeRefreshNeeded)
				return;

			// The base refresh runs first so its state is updated before this class writes its own
			// NO_THEME slots.
			base.OnRefreshNonThemeColors(sender, e);

			// Each blend's weights sum to 1 so the result stays within 0 to 255 per channel; for
			// example .749 of ActiveCaption plus .251 of ControlLightLight leans the pressed
			// button toward the caption color.
			dockManagerActiveCaptionButtonPressed[NO_THEME] = DrawUtility.CombineRgbColors(
				SystemColors.ActiveCaption, .749m, 
				SystemColors.ControlLightLight, .251m);

			// Mostly Window with a little Control, so the dark end of the tab area gradient is
			// close to the window background.
			dockManagerTabAreaGradientDark[NO_THEME] = DrawUtility.CombineRgbColors(
				SystemColors.Control, .203m, 
				SystemColors.Window, .797m);

			// Each NO_THEME slot written here starts as Color.Empty in its array and holds a
			// usable color only after this method has run.
			menuIconAreaGradientLight[NO_THEME] = DrawUtility.CombineRgbColors(
				SystemColors.Window, .624m,
				SystemColors.Control, .376m);

			// Three-way blend with weights .1, .8 and .1, which sum to 1.
			menuIconAreaGradientDark[NO_THEME] = DrawUtility.CombineRgbColors(
				SystemColors.Window, .1m,
				SystemColors.Control, .8m,
				SystemColors.ControlDark, .1m
			);

			menuIconAreaSeparator[NO_THEME] = DrawUtility.CombineRgbColors(
				SystemColors.ControlDark, .705m, 
				SystemColors.Window, .295m);

			// The blend is passed through AdjustColor, which scales it by a factor that depends on
			// its red and green channels.
			menuItemCheckmark[NO_THEME] = AdjustColor(
				DrawUtility.CombineRgbColors(
					SystemColors.Highlight, .1m,
					SystemColors.Control, .41m,
					SystemColors.Window, .49m
				)
			);

			// An even blend of Highlight and Window, giving a color halfway between them.
			menuItemCheckmarkHighlight[NO_THEME] = DrawUtility.CombineRgbColors(
				SystemColors.Highlight, .5m,
				SystemColors.Window, .5m				
			);
			
		}

		#endregion OnRefreshNonThemeColors

		#endregion Base Class Overrides

		#region Static Methods

		/// <summary>
		/// Multiplies all three channels by one factor c, built from the red and green channels.
		/// With a = .87 + .104 * R/255 and b = .986494902 - a, c runs from a when G is 0 toward
		/// .986494902 when G is 255. Example: R = G = 255 gives a = .974, c = .986494902, and each
		/// 255 channel becomes 252.
		/// </summary>
		private static Color AdjustColor(Color color)
		{
			// The cast to decimal keeps R/255 fractional; integer division would give only 0 or 1.
			decimal a = .87m + (.104m * ((decimal)color.R / 255));
			decimal b = .986494902m - a;
			decimal c = a + b * ((decimal)color.G / 255);

			// Because c is below 1 for every input, each channel can only stay the same or fall,
			// so the result stays within 0 to 255. Alpha is not passed, so the result is always
			// fully opaque.
			return Color.FromArgb((int)Math.Round(color.R * c, 0),
				(int)Math.Round(color.G * c, 0),
				(int)Math.Round(color.B * c, 0));
		}

		#endregion Static Methods

		#region Member Variables        

		/// <summary>
		/// Only the last slot follows the system text color; every themed slot is black.
		/// </summary>
		private static Color[] contextMenuForeColor = 
			new Color[] { 
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.WindowText,
			};

		private static Color[] contextMenuHighlightForeColor =
			new Color[] { 
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.HighlightText,
			};

		#endregion Member Variables

		#region Color Methods

        #region Overrides

		#region DockManagerCaptionActiveGradientLight

		/// <summary>
		/// Overriden, returns the color of the light part of the DockManager's caption gradient when the pane is active.
		/// </summary>
		public override Color DockManagerCaptionActiveGradientLight
		{
			// CurrentThemeIndex picks the slot in the per-theme array, so it has to fall in the
			// range 0 to 5 used by the constants.
			get { return dockManagerCaptionActiveGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerCaptionActiveGradientLight

		#region DockManagerCaptionActiveGradientDark

		/// <summary>
		/// Overriden, returns the color of the dark part of the DockManager's caption gradient when the pane is active.
		/// </summary>
		public override Color DockManagerCaptionActiveGradientDark
		{
			get { return dockManagerCaptionActiveGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerCaptionActiveGradientDark

		#region DockManagerCaptionInactiveGradientLight

		/// <summary>
		/// Overriden, returns the color of the light part of the DockManager's caption gradient when the pane is inactive.
		/// </summary>
		public override Color DockManagerCaptionInactiveGradientLight
		{
			get { return dockManagerCaptionInactiveGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerCaptionInactiveGradientLight

		#region DockManagerCaptionInactiveGradientDark

		/// <summary>
		/// Overriden, returns the color of the dark part of the DockManager's caption gradient when the pane is inactive.
		/// </summary>
		public override Color DockManagerCaptionInactiveGradientDark
		{
			get { return dockManagerCaptionInactiveGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerCaptionInactiveGradientDark

		#region DockManagerCaptionTextActive

		/// <summary>
		/// Overriden, returns the forecolor color of the DockManager's caption text when the pane is active
		/// </summary>
		public override Color DockManagerCaptionTextActive
		{
			get { return dockManagerCaptionTextActive[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerCaptionActiveForeColor

		#region DockManagerCaptionTextInactive

		/// <summary>
		/// Overriden, returns the forecolor color of the DockManager's caption text when the pane is Inactive
		/// </summary>
		public override Color DockManagerCaptionTextInactive
		{
			get { return dockManagerCaptionTextInactive[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerCaptionInactiveForeColor

		#region DockManagerTabAreaGradientLight

		/// <summary>
		/// Overriden, returns the color of the light part of the DockManager's TabAreaGradient
		/// </summary>
		public override Color DockManagerTabAreaGradientLight
		{
			get { return dockManagerTabAreaGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerTabAreaGradientLight

		#region DockManagerTabAreaGradientDark

		/// <summary>
		/// Overriden, returns the color of the dark part of the DockManager's TabAreaGradient
		/// </summary>
		public override Color DockManagerTabAreaGradientDark
		{
			get { return dockManagerTabAreaGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerTabAreaGradientDark

		#region MenuIconAreaGradientDark

		/// <summary>
		/// Overriden, returns the color of the dark part of the menu's icon area gradient.
		/// </summary>
		public override Color MenuIconAreaGradientDark
		{
			get { return menuIconAreaGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion MenuIconAreaGradientDark

		#region MenuIconAreaGradientLight

		/// <summary>
		/// Overriden, returns the color of the light part of the menu's icon area gradient.
		/// </summary>
		public override Color MenuIconAreaGradientLight
		{
			get { return menuIconAreaGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion MenuIconAreaGradientLight

		#region MenuItemCheckMark

		/// <summary>
		/// Overriden, returns the color of the RadioButton/CheckBox checkmark check next to the menu.
		/// </summary>
		public override Color MenuItemCheckmark
		{
			get { return menuItemCheckmark[this.CurrentThemeIndex]; }
		}

		#endregion

		#region MenuItemCheckmarkHighlight

		/// <summary>
		/// Overriden, returns the color of the RadioButton/CheckBox checkmark when the cursor hovers over the menu item.
		/// </summary>
		public override Color MenuItemCheckmarkHighlight
		{
			get { return menuItemCheckmarkHighlight[this.CurrentThemeIndex]; }
		}

		#endregion MenuItemCheckmarkHighlight

		#endregion Overrides

		#region NonOverrides

		#region ContextMenuForeColor

		/// <summary>
		/// Returns the foreground color of a menu item in a context menu.
		/// </summary>
		public Color ContextMenuForeColor
		{
			get { return contextMenuForeColor[this.CurrentThemeIndex]; }
		}

		
		#endregion ContextMenuForeColor
		#region ContextMenuHighlightForeColor

		/// <summary>
		/// Returns the foreground color of a selected menu item in a context menu.
		/// </summary>
		public Color ContextMenuHighlightForeColor
		{
			get { return contextMenuHighlightForeColor[this.CurrentThemeIndex]; }
		}


		#endregion ContextMenuHighlightForeColor

		#region DockManagerActiveCaptionButtonActive

		/// <summary>
		/// Returns the background color of a DockManager's active caption button when the cursor hovers over it.
		/// </summary>
		public Color DockManagerActiveCaptionButtonActive
		{
			get { return dockManagerActiveCaptionButtonActive[this.CurrentThemeIndex]; }
		}


		#endregion DockManagerActiveCaptionButtonActive
		#region DockManagerActiveCaptionButtonActiveBorder

		/// <summary>
		/// Gets the border color of a DockManager's active caption button when the cursor hovers over it.
		/// </summary>
		public Color DockManagerActiveCaptionButtonActiveBorder
		{
			get { return dockManagerActiveCaptionButtonActiveBorder[this.CurrentThemeIndex]; }
		}

		#endregion DockManagerActiveCaptionButtonActiveBorder
		#region DockManagerActiveCaptionButtonPressed

		/// <summary>
		/// Gets the background color of a DockManagers active caption button when the cursor is positioned over it and the mouse
		/// is depressed.
		/// </summary>
		public Color DockManagerActiveCaptionButtonPressed
		{
			// Under NO_THEME this returns Color.Empty until OnRefreshNonThemeColors has filled in
			// the slot.
			get { return dockManagerActiveCaptionButtonPressed[this.CurrentThemeIndex]; }
		}


		#endregion DockManagerActiveCaptionButtonPressed
		#region DockManagerActiveCaptionButtonPressedBorder

		/// <summary>
		/// Gets the border color of a DockManager's active caption button when the cursor is positioned over it and the mouse left
		/// button is depressed.
		/// </summary>
		public Color DockManagerActiveCaptionButtonPressedBorder
		{
			get { return dockManagerActiveCaptionButtonPressedBorder[this.CurrentThemeIndex]; }
		}


		#endregion DockManagerActiveCaptionButtonPressedBorder
		#region DockManagerCaptionButtonActive

		/// <summary>
		/// Gets the background color of a DockManager's caption button when the cursor is positioned over it.
		/// </summary>
		public Color DockManagerCaptionButtonActive
		{
			get { return dockManagerCaptionButtonActive[this.CurrentThemeIndex]; }
		}


		#endregion DockManagerCaptionButtonActive
		#region DockManagerCaptionButtonActiveBorder

		/// <summary>
		/// Gets the border color of a DockManager's caption button when the cursor is positioned over it.
		/// </summary>
		public Color DockManagerCaptionButtonActiveBorder
		{
			get { return dockManagerCaptionButtonActiveBorder[this.CurrentThemeIndex]; }
		}


		#endregion DockManagerCaptionButtonActiveBorder
		#region MenuIconAreaSeparator

		/// <summary>
		/// Gets the color of the separator between the menu's icons and the menu items.
		/// </summary>
		public Color MenuIconAreaSeparator
		{
			get { return menuIconAreaSeparator[this.CurrentThemeIndex]; }
		}


		#endregion MenuIconAreaSeparator
		#region MenuItemHighlightGradientLight

		/// <summary>
		/// Gets the color of the light part of the background of a selected menu item.
		/// </summary>
		public Color MenuItemHighlightGradientLight
		{
			get { return menuItemHighlightGradientLight[this.CurrentThemeIndex]; }
		}


		#endregion MenuItemHighlightGradientLight
		#region MenuItemHighlightGradientDark

		/// <summary>
		/// Gets the color of the dark part of the background of a selected menu item.
		/// </summary>
		public Color MenuItemHighlightGradientDark
		{
			get { return menuItemHighlightGradientDark[this.CurrentThemeIndex]; }
		}


		#endregion MenuItemHighlightGradientDark
		#region MenuItemHighlightBorder

		/// <summary>
		/// Gets the color of the border of a selected menu item.
		/// </summary>
		public Color MenuItemHighlightBorder
		{
			get { return menuItemHighlightBorder[this.CurrentThemeIndex]; }
		}


		#endregion MenuItemHighlightBorder
		#region MenuItemCheckmarkBorder

		/// <summary>
		/// Gets the color of the border of a RadioButton/CheckBox that's hosted in a menu.
		/// </summary>
		public Color MenuItemCheckmarkBorder
		{
			get { return menuItemCheckmarkBorder[this.CurrentThemeIndex]; }
		}


		#endregion MenuItemCheckmarkBorder
		#region MenuItemCheckmarkHighlightBorder

		/// <summary>
		/// Gets the color of the border of a RadioButton/CheckBox that's hosted in a menu where the mouse is positioned over the control.
		/// </summary>
		public Color MenuItemCheckmarkHighlightBorder
		{
			get { return menuItemCheckmarkHighlightBorder[this.CurrentThemeIndex]; }
		}


		#endregion MenuItemCheckmarkHighlightBorder

		#endregion NonOverrides

		#endregion Color Methods

		#region Static Variables

		/// <summary>
		/// Created lazily on first access. There is no lock, so two threads arriving at the same
		/// time could each create an instance.
		/// </summary>
		private static VisualStudio2008ColorTable colors = null;

		/// <summary>
		/// Returns a static instance of a VisualStudio2008ColorTable object.
		/// </summary>
		public static VisualStudio2008ColorTable Colors
		{
			get
			{
				if (colors == null)
					colors = new VisualStudio2008ColorTable();

				return colors;
			}
		}

		#region CurrentThemeIndex


		/// <summary>
		/// Maps the detected visual theme to an array slot. Any theme not listed falls through to
		/// the system-color slot, so a newly added theme needs both a case here and an entry in
		/// every array.
		/// </summary>
		internal override int GetThemeIndex(MsTheme theme)
		{
			switch (theme)
			{
				case MsTheme.Aero:
					return AeroTheme;

				case MsTheme.LunaBlue:
					return LunaBlueTheme;

				case MsTheme.LunaGreen:
					return LunaGreenTheme;

				case MsTheme.LunaSilver:
					return LunaSilverTheme;

				case MsTheme.Royale:
					return RoyaleTheme;

				default:
					return NO_THEME;
			}
		}

		#endregion CurrentThemeIndex

		#region Theme Color Arrays

			#region DockManagerActiveCaptionButtonActive

		private static Color[]  dockManagerActiveCaptionButtonActive = 
			new Color[]{   
						   Color.FromArgb(156,182,231),	// luna blue
						   Color.FromArgb(181,199,140),	// luna green, 
						   Color.FromArgb(255,227,173), // luna silver
						   Color.FromArgb(144,195,230),	// royale
						   Color.FromArgb(182,228,247),	// aero
						   Color.Transparent,	// no theme.
			};

			#endregion DockManagerActiveCaptionButtonActive
			#region DockManagerActiveCaptionButtonActiveBorder

		private static Color[]  dockManagerActiveCaptionButtonActiveBorder = 
			new Color[]{   
						   Color.FromArgb(60,90,170),	// luna blue
						   Color.FromArgb(118,128,95),	// luna green, 
						   Color.FromArgb(74,73,107),	// luna silver
						   Color.FromArgb(37,67,148),	// royale
						   Color.FromArgb(51,153,255),	// aero
						   SystemColors.ControlLightLight,	// no theme.
			};

			#endregion DockManagerActiveCaptionButtonActiveBorder
			#region DockManagerActiveCaptionButtonPressed

		private static Color[]  dockManagerActiveCaptionButtonPressed = 
			new Color[]{   
						   Color.FromArgb(120,150,210),	// luna blue
						   Color.FromArgb(148,162,115),	// luna green, 
						   Color.FromArgb(255,182,115),// luna silver
						   Color.FromArgb(89,142,203),	// royale
						   Color.FromArgb(206,237,250),	// aero
						   Color.Empty,	// no theme.
			};

			#endregion DockManagerActiveCaptionButtonPressed
			#region DockManagerActiveCaptionButtonPressedBorder

		private static Color[]  dockManagerActiveCaptionButtonPressedBorder = 
			new Color[]{   
						   Color.FromArgb(60,90,170),	// luna blue
						   Color.FromArgb(118,128,95),	// luna green, 
						   Color.FromArgb(74,73,107),	// luna silver
						   Color.FromArgb(37,67,148),	// royale
						   Color.FromArgb(60,127,177),	// aero
						   SystemColors.ControlLightLight,	// no theme.			   
			};

			#endregion DockManagerActiveCaptionButtonPressedBorder
			#region DockManagerCaptionActiveGradientLight

		private static Color[]  dockManagerCaptionActiveGradientLight = 
			new Color[]{   
						   Color.FromArgb(59,128,237),	// luna blue
						   Color.FromArgb(182,195,146),	// luna green, 
						   Color.FromArgb(211,212,221),	// luna silver
						   Color.FromArgb(51,95,169),	// royale
						   Color.FromArgb(143,173,206),	// aero
						   SystemColors.ActiveCaption,	// no theme.
			};

			#endregion DockManagerCaptionActiveGradientLight
			#region DockManagerCaptionActiveGradientDark

		private static Color[]  dockManagerCaptionActiveGradientDark = 
			new Color[]{   
						   Color.FromArgb(49,106,197),	// luna blue
						   Color.FromArgb(145,160,117),	// luna green, 
						   Color.FromArgb(166,165,191),	// luna silver
						   Color.FromArgb(66,115,185),	// royale
						   Color.FromArgb(189,211,239),	// aero
						   SystemColors.ActiveCaption,	// no theme.
			};

			#endregion DockManagerCaptionActiveGradientDark
			#region DockManagerCaptionButtonActive

		private static Color[]  dockManagerCaptionButtonActive = 
			new Color[]{   
						   Color.FromArgb(236,233,216),	// luna blue
						   Color.FromArgb(236,233,216), // luna green, 
						   Color.FromArgb(214,215,222),	// luna silver
						   Color.FromArgb(91,146,207),	// royale
						   Color.FromArgb(182,228,247),	// aero
						   Color.Transparent,	// no theme.
			};

			#endregion DockManagerCaptionButtonActive
			#region DockManagerCaptionButtonActiveBorder

		private static Color[]  dockManagerCaptionButtonActiveBorder = 
			new Color[]{   
						   Color.FromArgb(140,134,123),	// luna blue
						   Color.FromArgb(140,134,123),	// luna green, 
						   Color.FromArgb(123,125,148),	// luna silver
						   Color.FromArgb(37,67,148),	// royale
						   Color.FromArgb(51,153,255),	// aero
						   SystemColors.ControlLightLight,	// no theme.
			};

			#endregion DockManagerCaptionButtonActiveBorder
			#region DockManagerCaptionInactiveGradientLight

		private static Color[]  dockManagerCaptionInactiveGradientLight = 
			new Color[]{   
						   Color.FromArgb(204,199,186),	// luna blue
						   Color.FromArgb(204,199,186),	// luna green, 
						   Color.FromArgb(240,240,245),	// luna silver
						   Color.FromArgb(111,161,217),	// royale
						   Color.FromArgb(232,240,255),	// aero
						   SystemColors.InactiveCaption,	// no theme.
			
			};

			#endregion DockManagerCaptionInactiveGradientLight
			#region DockManagerCaptionInactiveGradientDark

		private static Color[]  dockManagerCaptionInactiveGradientDark = 
			new Color[]{   
						   Color.FromArgb(204,199,186),	// luna blue
						   Color.FromArgb(204,199,186),	// luna green, 
						   Color.FromArgb(240,240,245),	// luna silver
						   Color.FromArgb(111,161,217),	// royale
						   Color.FromArgb(183,202,224),	// aero
						   SystemColors.InactiveCaption,	// no theme.
		};

			#endregion DockManagerCaptionInactiveGradientDark
			#region DockManagerCaptionTextActive

		private static Color[]  dockManagerCaptionTextActive = 
			new Color[]{   
						   Color.FromArgb(255,255,255),	// luna blue
						   Color.FromArgb(255,255,255),	// luna green, 
						   Color.FromArgb(0,0,0),	// luna silver
						   Color.FromArgb(255,255,255),	// royale
						   Color.FromArgb(0,0,0),	// aero
						   SystemColors.ActiveCaptionText,	// no theme.
			};

			#endregion DockManagerCaptionTextActive
			#region DockManagerCaptionTextInactive

		private static Color[]  dockManagerCaptionTextInactive = 
			new Color[]{   
						   Color.FromArgb(0,0,0),	// luna blue
						   Color.FromArgb(0,0,0),	// luna green, 
						   Color.FromArgb(0,0,0),// luna silver
						   Color.FromArgb(255,255,255),	// royale
						   Color.FromArgb(67,78,84),	// aero
						   SystemColors.InactiveCaptionText,	// no theme.
			};

			#endregion DockManagerCaptionTextInactive
			#region DockManagerTabAreaGradientLight

		private static Color[]  dockManagerTabAreaGradientLight = 
			new Color[]{   
						   Color.FromArgb(229,229,215),	// luna blue
						   Color.FromArgb(229,229,215),// luna green, 
						   Color.FromArgb(215,215,229),	// luna silver
						   Color.FromArgb(235,233,237),	// royale
						   Color.FromArgb(233,236,250),	// aero
						   SystemColors.Control,	// no theme.
			};

			#endregion DockManagerTabAreaGradientLight
			#region DockManagerTabAreaGradientDark

		private static Color[]  dockManagerTabAreaGradientDark = 
			new Color[]{   
						   Color.FromArgb(244,242,232),	// luna blue
						   Color.FromArgb(244,242,232),// luna green, 
						   Color.FromArgb(243,243,247),	// luna silver
						   Color.FromArgb(251,250,251),	// royale
						   Color.FromArgb(244,247,252),	// aero
						   Color.Empty,	// no theme.
			};

			#endregion DockManagerTabAreaGradientDark
			#region MenuIconAreaGradientLight

		private static Color[]  menuIconAreaGradientLight = 
			new Color[]{   
						   Color.FromArgb(241,241,241),	// luna blue
						   Color.FromArgb(247,246,239),// luna green, 
						   Color.FromArgb(232,233,242),	// luna silver
						   Color.FromArgb(247,246,248),	// royale
						   Color.FromArgb(244,247,252),	// aero
						   Color.Empty,	// no theme.
			
			};

			#endregion MenuIconAreaGradientLight
			#region MenuIconAreaGradientDark

		private static Color[]  menuIconAreaGradientDark = 
			new Color[]{   
						   Color.FromArgb(241,241,241),	// luna blue
						   Color.FromArgb(233,230,214),// luna green, 
						   Color.FromArgb(193,193,211),	// luna silver
						   Color.FromArgb(231,229,233),	// royale
						   Color.FromArgb(212,216,230),	// aero
						   Color.Empty,	// no theme.
			};

			#endregion MenuIconAreaGradientDark
			#region MenuIconAreaSeparator

		private static Color[]  menuIconAreaSeparator = 
			new Color[]{   
						   Color.FromArgb(197,194,184),	// luna blue
						   Color.FromArgb(197,194,184),// luna green, 
						   Color.FromArgb(110,109,143),	// luna silver
						   Color.FromArgb(193,193,196),	// royale
						   Color.FromArgb(160,160,180),	// aero
						   Color.Empty,	// no theme.
			};

			#endregion MenuIconAreaSeparator
			#region MenuItemHighlightGradientLight

		private static Color[]  menuItemHighlightGradientLight = 
			new Color[]{   
						   Color.FromArgb(239,243,250),	// luna blue
						   Color.FromArgb(239,242,227),	// luna green, 
						   Color.FromArgb(255,246,204),	// luna silver
						   Color.FromArgb(239,243,248),	// royale
						   Color.FromArgb(241,248,251),	// aero
						   SystemColors.Highlight,	// no theme.
			};

			#endregion MenuItemHighlightGradientLight
			#region MenuItemHighlightGradientDark

		private static Color[]  menuItemHighlightGradientDark = 
			new Color[]{   
						   Color.FromArgb(193,210,238),	// luna blue
						   Color.FromArgb(194,207,158),	// luna green, 
						   Color.FromArgb(255,194,115),	// luna silver
						   Color.FromArgb(157,178,213),	// royale
						   Color.FromArgb(186,228,246),	// aero
						   SystemColors.Highlight,	// no theme.
			};

			#endregion MenuItemHighlightGradientDark
			#region MenuItemHighlightBorder

		private static Color[]  menuItemHighlightBorder = 
			new Color[]{   
						   Color.FromArgb(152,181,226),	// luna blue
						   Color.FromArgb(147,160,112),	// luna green, 
						   Color.FromArgb(255,192,111),	// luna silver
						   Color.FromArgb(153,175,212),	// royale
						   Color.FromArgb(150,217,249),	// aero
						   SystemColors.Highlight,	// no theme.
			};

			#endregion MenuItemHighlightBorder
			#region MenuItemCheckmark

		private static Color[]  menuItemCheckmark = 
			new Color[]{   
						   Color.FromArgb(225,230,232),	// luna blue
						   Color.FromArgb(194,207,158),	// luna green, 
						   Color.FromArgb(255,192,111),	// luna silver
						   Color.FromArgb(226,229,238),	// royale
						   Color.FromArgb(206,237,250),	// aero
						   Color.Empty,	// no theme.
			};

			#endregion MenuItemCheckmark
			#region MenuItemCheckmarkBorder

		private static Color[]  menuItemCheckmarkBorder = 
			new Color[]{   
						   Color.FromArgb(49,106,197),	// luna blue
						   Color.FromArgb(147,160,112),	// luna green, 
						   Color.FromArgb(75,75,111),	// luna silver
						   Color.FromArgb(51,94,168),	// royale
						   Color.FromArgb(48,127,177),	// aero
						   SystemColors.Highlight,	// no theme.
			};

			#endregion MenuItemCheckmarkBorder
			#region MenuItemCheckmarkHighlight

		private static Color[]  menuItemCheckmarkHighlight = 
			new Color[]{   
						   Color.FromArgb(49,106,197),	// luna blue
						   Color.FromArgb(147,160,112),	// luna green, 
						   Color.FromArgb(254,128,62),	// luna silver
						   Color.FromArgb(51,94,168),	// royale
						   Color.FromArgb(206,237,250),	// aero
						   Color.Empty,	// no theme.
			};

			#endregion MenuItemCheckmarkHighlight
			#region MenuItemCheckmarkHighlighBorder

		private static Color[]  menuItemCheckmarkHighlightBorder = 
			new Color[]{   
						   Color.FromArgb(75,75,111),	// luna blue
						   Color.FromArgb(147,160,112),	// luna green, 
						   Color.FromArgb(75,75,111),	// luna silver
						   Color.FromArgb(51,94,168),	// royale
						   Color.FromArgb(41,153,255),	// aero
						   SystemColors.Highlight,	// no theme.
			};

			#endregion MenuItemCheckmarkHighlighBorder
            #endregion Theme Color Arrays

		#endregion Static Variables

	}
}
