#region Using directives

using System;
using Microsoft.Win32;
using System.Resources;

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization.Formatters;
using System.Security;
using System.Security.Permissions;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
	/// A class that encapsulates the colors for the Office2003 Look and Feel.
	/// </summary>
	public sealed class Office2003ColorTable : MicrosoftColorTable
	{
		/// <summary>
		/// The single shared instance. It is created on the first read of Colors and then kept for
		/// the life of the process.
		/// </summary>
		private static Office2003ColorTable colors = null;
		/// <summary>
		/// Starts true so that the first refresh request fills column 3 of the colour arrays, which
		/// holds Color.Empty until then. It is set back to true only by a colour-category
		/// preference change.
		/// </summary>
		private static bool isNonThemeRefreshNeeded = true;
		/// <summary>
		/// Column 0 of every colour array holds the blue scheme. GetThemeIndex sends Aero to this
		/// column.
		/// </summary>
		private static readonly int BLUE_THEME = 0;

		/// <summary>
		/// Private so that instances come only from the Colors accessor. Each construction adds
		/// another handler to both events, so the handler count stays at one only while
		/// construction happens once.
		/// </summary>
		private Office2003ColorTable()
		{
			// The base class raises this event when the non-theme colours are needed. The handler
			// rebuilds column 3 only when the flag says a rebuild is due.
			Infragistics.Win.MicrosoftColorTable.NonThemeColorsRefreshNeeded += new EventHandler(OnRefreshNonThemeColors); 
			
			// Any exception from hooking SystemEvents is swallowed so that construction still
			// succeeds. In that case later colour-setting changes never set the flag again, and
			// column 3 keeps the values from its first build.
			try
			{
				InitUserPreferenceChanged();
			} 
			catch 
			{
			}
		}

		/// <summary>
		/// Kept in its own method so that the SystemEvents subscription happens inside the
		/// constructor's try block.
		/// </summary>
		private static void InitUserPreferenceChanged()
		{
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
		}

		/// <summary>
		/// This handler does no recolouring itself. It only marks column 3 as stale, and the work
		/// waits until the next NonThemeColorsRefreshNeeded. Other preference categories, such as
		/// fonts or the desktop, leave the flag alone.
		/// </summary>
		private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			if (e.Category == UserPreferenceCategory.Color)
			{
				isNonThemeRefreshNeeded = true;
			}
		}

		/// <summary>
		/// Rebuilds column 3 (the classic palette) from the current SystemColors values. Columns 0
		/// to 2 are fixed literals and are never touched here. The flag is cleared before any work
		/// is done, so repeated raises between preference changes cost nothing. An exception
		/// partway through leaves the remaining entries at their previous values and does not
		/// retry.
		/// </summary>
		private static void OnRefreshNonThemeColors(object sender, EventArgs e)
		{
			if (!isNonThemeRefreshNeeded)
				return;
			// The flag is cleared up front, so an exception further down will not cause a retry on
			// the next raise.
			isNonThemeRefreshNeeded = false;

			// toolbarGradientLight
			toolbarGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).8, SystemColors.Control, (decimal).2);
			// In each blend the weights add up to 1. Here 0.16 + 0.84 = 1, so the result is mostly
			// the Control colour with a little Window mixed in.
			toolbarGradientDark [3] = CombineRgbColors(SystemColors.Window, (decimal).16, SystemColors.Control, (decimal).84);

			mainMenuBarGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).8, SystemColors.Control, (decimal).2);
			// The dark end of the main menu bar gradient is plain Control. The light end is the
			// same 80/20 Window/Control blend used for the toolbar.
			mainMenuBarGradientDark[ 3 ] = SystemColors.Control;
				
			dockAreaGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).8, SystemColors.Control, (decimal).2);
			// The dock area uses exactly the same pair as the main menu bar, so the two areas
			// match in the classic palette.
			dockAreaGradientDark[ 3 ] = SystemColors.Control;

			// Weights 0.27 + 0.73 = 1. The quick customize gradient sits near ControlDark rather
			// than Control.
			quickCustomizeGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).27, SystemColors.ControlDark, (decimal).73);
			quickCustomizeGradientDark [3] = SystemColors.ControlDark;

			popupMenuToolOpenGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).855, SystemColors.Control, (decimal).145);
			popupMenuToolOpenGradientDark [3] = CombineRgbColors(SystemColors.Window, (decimal).58, SystemColors.Control, (decimal).42);

			menuIconAreaExpandedGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).4, SystemColors.Control, (decimal).6);
			menuIconAreaExpandedGradientDark[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).09, SystemColors.Control, (decimal).91);

			menuIconAreaGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).855, SystemColors.Control, (decimal).145);
			menuIconAreaGradientDark[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).075, SystemColors.Control, (decimal).925);

			menuExpandButtonGradientLight[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).86, SystemColors.Control, (decimal).14);
			menuExpandButtonGradientDark[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).525, SystemColors.Control, (decimal).475);

			// The arguments are in the reverse order from the blends around it. With Control 0.145
			// and Window 0.855 this is the same mix as popupMenuToolOpenGradientLight, written
			// Window first.
			menuDroppedBackColor[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).145, SystemColors.Window, (decimal).855);

			// The highlight, pressed, checkmark and navigation pane state colours in column 3 come
			// from XPItemColor, so they follow the XP item colours rather than a fixed literal.
			highlightPressedGradientLight[ 3 ] = XPItemColor.HighlightMouseDown;
			highlightPressedGradientDark[ 3 ] = XPItemColor.HighlightMouseDown;

			highlightMouseDownGradientLight[ 3 ] = XPItemColor.HighlightMouseDown;
			highlightMouseDownGradientDark[ 3 ] = XPItemColor.HighlightMouseDown;

			highlightNotPressedGradientLight[ 3 ] = XPItemColor.HighlightMouseOver;
			highlightNotPressedGradientDark[ 3 ] = XPItemColor.HighlightMouseOver;

			// One blend is computed once and used for both ends of the gradient, which makes the
			// classic quick customize highlight a flat fill. The weights are 0.7 + 0.3 = 1.
			Color tempColor1 = CombineRgbColors(SystemColors.Window, (decimal).7, SystemColors.Highlight, (decimal).3);
			highlightQuickCustomizeGradientLight[ 3 ] = tempColor1;
			highlightQuickCustomizeGradientDark[ 3 ] = tempColor1;

			highlightQuickCustomizeFloating[ 3 ] = XPItemColor.HighlightMouseOver;

			highlightPopupMenuItem[ 3 ] = XPItemColor.HighlightMouseOver;

			pressedGradientLight[ 3 ] = XPItemColor.HighlightStateToolPressed;
			pressedGradientDark[ 3 ] = XPItemColor.HighlightStateToolPressed;

			addRemoveHighlight[ 3 ] = XPItemColor.HighlightMouseOver;
			addRemoveOpenHighlight[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).86, SystemColors.Window, (decimal).14);
			
			toolbarUnderline[ 3 ] = CombineRgbColors(SystemColors.ControlDark, (decimal).7, SystemColors.Window, (decimal).3);

			floatingToolbarCaption[ 3 ] = SystemColors.ControlDark;
			floatingToolbarCaptionText[ 3 ] = SystemColors.ControlLightLight;
			toolBorder[ 3 ] = XPItemColor.HighlightBorder;
			popupMenuBorder[ 3 ] = CombineRgbColors(SystemColors.ControlDark, (decimal).8, SystemColors.ControlText, (decimal).2);
			grabHandleDarkSquare[ 3 ] = CombineRgbColors(SystemColors.ControlDark, (decimal).75, SystemColors.Window, (decimal).25);
			grabHandleLightSquare[ 3 ] = Color.White;

			// The light separator in column 3 is fixed white and does not follow
			// SystemColors.Window.
			separatorLight[ 3 ] = Color.White;
			separatorDark[ 3 ] = CombineRgbColors(SystemColors.ControlDark, (decimal).7, SystemColors.Window, (decimal).3);

			toolbarCornerShadowLight[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).6, SystemColors.Window, (decimal).4);
			// Three-way blend with weights 0.1 + 0.4 + 0.5 = 1. The medium corner shadow leans
			// toward ControlDark.
			toolbarCornerShadowMedium[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).1, SystemColors.Window, (decimal).4, SystemColors.ControlDark, (decimal).5);
			// Three-way blend with weights 0.1 + 0.55 + 0.35 = 1. It is lighter than the medium
			// shadow because it carries more Window and less ControlDark.
			toolbarCornerShadowDark[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).1, SystemColors.Window, (decimal).55, SystemColors.ControlDark, (decimal).35);

			// Three-way blend with weights 0.42 + 0.48 + 0.1 = 1. The same value fills both
			// gradient ends, so the classic open quick customize button is flat.
			Color tempColor2 = CombineRgbColors(SystemColors.Control, (decimal).42, SystemColors.Window, (decimal).48, SystemColors.Highlight, (decimal).1);
			quickCustomizeOpenGradientLight[ 3 ] = tempColor2;
			quickCustomizeOpenGradientDark[ 3 ] = tempColor2;

			quickCustomizeOpenFloating[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).84, SystemColors.Window, (decimal).16);

			menuItemCheckmark[ 3 ] = XPItemColor.HighlightStateToolPressed;
			menuItemCheckmarkHighlight[ 3 ] = XPItemColor.HighlightMouseOver;

			tearawayStrip[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).84, SystemColors.Window, (decimal).16);

			floatingControlContainerToolbar[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).86, SystemColors.Window, (decimal).14);

			outlookNavPaneSelectedGroupHeaderGradientLight[ 3 ] =  XPItemColor.HighlightStateToolPressed;
			outlookNavPaneSelectedGroupHeaderGradientDark[ 3 ] =  XPItemColor.HighlightStateToolPressed;

			outlookNavPaneHotGroupHeaderGradientLight[ 3 ] = XPItemColor.HighlightMouseOver;
			outlookNavPaneHotGroupHeaderGradientDark[ 3 ] = XPItemColor.HighlightMouseOver;
			outlookNavPanePressedGroupHeaderGradientLight[ 3 ] = XPItemColor.HighlightMouseDown;
			outlookNavPanePressedGroupHeaderGradientDark[ 3 ] = XPItemColor.HighlightMouseDown;
			outlookNavPanePressedOverflowButtonGradientLight[ 3 ] =  XPItemColor.HighlightMouseDown;
			outlookNavPanePressedOverflowButtonGradientDark[ 3 ] =  XPItemColor.HighlightMouseDown;
			outlookNavPaneHotOverflowButtonGradientLight[ 3 ] = XPItemColor.HighlightMouseOver;
			outlookNavPaneHotOverflowButtonGradientDark[ 3 ] = XPItemColor.HighlightMouseOver;
			outlookNavPaneSelectedOverflowButtonGradientLight[ 3 ] = XPItemColor.HighlightStateToolPressed;
			outlookNavPaneSelectedOverflowButtonGradientDark[ 3 ] = XPItemColor.HighlightStateToolPressed;
			// Copies the toolbar light colour built above. This must stay after the
			// toolbarGradientLight[3] assignment; if it moves earlier, it picks up the stale
			// value, or Color.Empty on the first build.
			outlookNavPaneLabelItemGradientLight[ 3 ] = toolbarGradientLight[ 3 ];

			taskPaneScrollButton[ 3 ] = SystemColors.Control;
			taskPaneScrollButtonBorder[ 3 ] = SystemColors.ControlDark;
			highlightTaskPaneScrollButton[ 3 ] = XPItemColor.HighlightMouseOver;
			highlightTaskPaneScrollButtonBorder[ 3 ] = XPItemColor.HighlightBorder;
			taskPaneBorder[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).5, SystemColors.Window, (decimal).5);
			// Copies taskPaneBorder[3], which is set on the line before. Keep this order so that
			// the content area and the border stay the same colour.
			taskPaneContentArea[ 3 ] = taskPaneBorder[ 3 ];
			taskPaneNavigationArea[ 3 ] = CombineRgbColors(SystemColors.ControlDark, (decimal).7, SystemColors.Window, (decimal).3);
			taskPaneNavigationToolSeparatorDark[ 3 ] = SystemColors.Control;
			taskPaneNavigationToolSeparatorLight[ 3 ] = CombineRgbColors(SystemColors.Control, (decimal).5, SystemColors.Window, (decimal).5);
			// Reuses the pressed gradient assigned earlier in this method. It must come after
			// those assignments, or the caption gets the previous or empty value.
			taskPaneActiveCaptionLight[ 3 ] = pressedGradientLight[ 3 ];
			taskPaneActiveCaptionDark[ 3 ] = pressedGradientDark[ 3 ];
			highlightPressedTaskPaneNavigationAreaButton[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).7, SystemColors.Highlight, (decimal).3 );
			highlightNotPressedTaskPaneNavigationAreaButton[ 3 ] = CombineRgbColors(SystemColors.Window, (decimal).6, SystemColors.Highlight, (decimal).4 );

		}

		/// <summary>
		/// Two-colour form. Every call in this class passes weights that add up to 1.
		/// </summary>
		private static System.Drawing.Color CombineRgbColors(System.Drawing.Color color1, decimal percent1, 
			System.Drawing.Color color2, decimal percent2)
		{
			return DrawUtility.CombineRgbColors(color1, percent1, color2, percent2);
		}

		/// <summary>
		/// Three-colour form, used only for the corner shadows and the open quick customize colour.
		/// </summary>
		private static System.Drawing.Color CombineRgbColors(System.Drawing.Color color1, decimal percent1, 
			System.Drawing.Color color2, decimal percent2, System.Drawing.Color color3, decimal percent3)
		{
			return DrawUtility.CombineRgbColors(color1, percent1, color2, percent2, color3, percent3);
		}

		/// <summary>
		/// Aero has no column of its own and is drawn with the blue scheme (column 0). Every other
		/// theme is mapped by the base class.
		/// </summary>
		internal override int GetThemeIndex(MsTheme theme)
		{
			if (theme == MsTheme.Aero)
				return BLUE_THEME;

			return base.GetThemeIndex (theme);
		}

		#region Initialize color arrays

		/// <summary>
		/// Every colour array has four entries, one per column index. Columns 0 to 2 are fixed
		/// literals for the three colour schemes. Column 3 is the classic palette: Color.Empty here
		/// means OnRefreshNonThemeColors fills the entry. Adding a scheme means growing every array
		/// in this region, or the accessors will index past the end.
		/// </summary>
		private static Color[] toolbarGradientLight		= new Color[] { Color.FromArgb(220, 235, 254), Color.FromArgb(244, 247, 222), Color.FromArgb(243, 244, 250), Color.Empty };
		private static Color[] toolbarGradientDark		= new Color[] { Color.FromArgb(129, 169, 226), Color.FromArgb(183, 198, 145), Color.FromArgb(153, 151, 181), Color.Empty };

		private static Color[] mainMenuBarGradientLight	= new Color[] { Color.FromArgb( 195, 218, 249 ), Color.FromArgb( 242, 240, 228 ), Color.FromArgb( 243, 243, 247 ), Color.Empty };
		private static Color[] mainMenuBarGradientDark	= new Color[] { Color.FromArgb( 158, 190, 245 ), Color.FromArgb( 217, 217, 167 ), Color.FromArgb( 215, 215, 229 ), Color.Empty };

		private static Color[] dockAreaGradientLight	= new Color[] { Color.FromArgb( 195, 218, 249 ), Color.FromArgb( 242, 240, 228 ), Color.FromArgb( 243, 243, 247 ), Color.Empty };
		private static Color[] dockAreaGradientDark		= new Color[] { Color.FromArgb( 158, 190, 245 ), Color.FromArgb( 217, 217, 167 ), Color.FromArgb( 215, 215, 229 ), Color.Empty };
		
		private static Color[] quickCustomizeGradientLight		= new Color[] { Color.FromArgb( 117, 166, 241 ), Color.FromArgb( 176, 194, 140 ), Color.FromArgb( 179, 178, 200 ), Color.Empty };
		private static Color[] quickCustomizeGradientDark		= new Color[] { Color.FromArgb( 6, 59, 150 ), Color.FromArgb( 96, 119, 107 ), Color.FromArgb( 118, 116, 146 ), Color.Empty };

		private static Color[] popupMenuToolOpenGradientLight		= new Color[] { Color.FromArgb( 227, 239, 255 ), Color.FromArgb( 236, 240, 213 ), Color.FromArgb( 232, 233, 241 ), Color.Empty };
		private static Color[] popupMenuToolOpenGradientDark		= new Color[] { Color.FromArgb( 147, 181, 231 ), Color.FromArgb( 194, 206, 159 ), Color.FromArgb( 186, 185, 205 ), Color.Empty };

		private static Color[] menuIconAreaExpandedGradientLight	= new Color[] { Color.FromArgb( 203, 221, 246 ), Color.FromArgb( 230, 230, 209 ), Color.FromArgb( 215, 215, 226 ), Color.Empty };
		private static Color[] menuIconAreaExpandedGradientDark		= new Color[] { Color.FromArgb( 121, 161, 220 ), Color.FromArgb( 164, 180, 120 ), Color.FromArgb( 128, 126, 158 ), Color.Empty };

		private static Color[] menuIconAreaGradientLight	= new Color[] { Color.FromArgb( 227, 239, 255 ), Color.FromArgb( 255, 255, 237 ), Color.FromArgb( 249, 249, 255 ), Color.Empty };
		private static Color[] menuIconAreaGradientDark		= new Color[] { Color.FromArgb( 135, 173, 228 ), Color.FromArgb( 184, 199, 146 ), Color.FromArgb( 159, 157, 185 ), Color.Empty };

		private static Color[] menuExpandButtonGradientLight	= new Color[] { Color.FromArgb( 227, 239, 254 ), Color.FromArgb( 233, 237, 209 ), Color.FromArgb( 232, 232, 241 ), Color.Empty };
		private static Color[] menuExpandButtonGradientDark		= new Color[] { Color.FromArgb( 129, 169, 226 ), Color.FromArgb( 184, 198, 147 ), Color.FromArgb( 176, 174, 197 ), Color.Empty };

		private static Color[] menuDroppedBackColor		= new Color[] { Color.FromArgb( 246, 246, 246 ), Color.FromArgb( 244, 244, 238 ), Color.FromArgb( 253, 250, 255 ), Color.Empty };

		private static Color[] highlightPressedGradientLight = new Color[] { Color.FromArgb( 255, 211, 142 ), Color.FromArgb( 255, 211, 142 ), Color.FromArgb( 255, 211, 142 ), Color.Empty };
		private static Color[] highlightPressedGradientDark	= new Color[] { Color.FromArgb( 254, 145, 78 ), Color.FromArgb( 254, 145, 78 ), Color.FromArgb( 254, 145, 78 ), Color.Empty };

		private static Color[] highlightMouseDownGradientLight = new Color[] { Color.FromArgb( 255, 211, 142), Color.FromArgb( 255, 211, 142), Color.FromArgb( 255, 211, 142), Color.Empty };
		private static Color[] highlightMouseDownGradientDark = new Color[] { Color.FromArgb( 254, 145, 78 ), Color.FromArgb( 254, 145, 78 ), Color.FromArgb( 254, 145, 78 ), Color.Empty };

		private static Color[] highlightNotPressedGradientLight = new Color[] { Color.FromArgb( 255, 244, 204 ), Color.FromArgb( 255, 244, 204 ), Color.FromArgb( 255, 244, 204 ), Color.Empty };
		private static Color[] highlightNotPressedGradientDark = new Color[] { Color.FromArgb( 255, 208, 145 ), Color.FromArgb( 255, 208, 145 ), Color.FromArgb( 255, 208, 145 ), Color.Empty };

		private static Color[] highlightQuickCustomizeGradientLight	= new Color[] { Color.FromArgb( 255, 248, 211 ), Color.FromArgb( 255, 248, 211 ), Color.FromArgb( 255, 248, 211 ), Color.Empty };
		private static Color[] highlightQuickCustomizeGradientDark	= new Color[] { Color.FromArgb( 255, 193, 118 ), Color.FromArgb( 255, 193, 118 ), Color.FromArgb( 255, 193, 118 ), Color.Empty };

		private static Color[] highlightQuickCustomizeFloating	= new Color[] { Color.FromArgb( 255, 238, 194 ), Color.FromArgb( 255, 238, 194 ), Color.FromArgb( 255, 238, 194 ), Color.Empty };

		private static Color[] highlightPopupMenuItem	= new Color[] { Color.FromArgb( 255, 238, 194 ), Color.FromArgb( 255, 238, 194 ), Color.FromArgb( 255, 238, 194 ), Color.Empty };

		private static Color[] pressedGradientLight	= new Color[] { Color.FromArgb( 255, 213, 140 ), Color.FromArgb( 255, 213, 140 ), Color.FromArgb( 255, 213, 140 ), Color.Empty };
		private static Color[] pressedGradientDark	= new Color[] { Color.FromArgb( 255, 173, 85 ), Color.FromArgb( 255, 173, 85 ), Color.FromArgb( 255, 173, 85 ), Color.Empty };

		private static Color[] addRemoveHighlight = new Color[] { Color.FromArgb( 254, 128, 62 ), Color.FromArgb( 254, 128, 62 ), Color.FromArgb( 254, 128, 62 ), Color.Empty };
		private static Color[] addRemoveOpenHighlight = new Color[] { Color.FromArgb( 203, 225, 252 ), Color.FromArgb( 216, 227, 182 ), Color.FromArgb( 214, 211, 231 ), Color.Empty };

		private static Color[] toolbarUnderline		= new Color[] { Color.FromArgb( 59, 97, 156 ), Color.FromArgb( 96, 128, 88 ), Color.FromArgb( 124, 124, 148 ), Color.Empty };

		private static Color[] floatingToolbarCaption	= new Color[] { Color.FromArgb( 42, 102, 201 ), Color.FromArgb( 116, 134, 94 ), Color.FromArgb( 122, 121, 153 ), Color.Empty };
		private static Color[] floatingToolbarCaptionText	= new Color[] { Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.Empty };

		private static Color[] toolBorder				= new Color[] { Color.FromArgb( 0, 0, 128 ), Color.FromArgb( 63, 93, 56 ), Color.FromArgb( 75, 75, 111 ), Color.Empty };
		private static Color[] popupMenuBorder			= new Color[] { Color.FromArgb( 0, 45, 150 ), Color.FromArgb( 117, 141, 94 ), Color.FromArgb( 124, 124, 148 ), Color.Empty };
		
		private static Color[] grabHandleDarkSquare		= new Color[] { Color.FromArgb( 39, 65, 118 ), Color.FromArgb( 81, 94, 51 ), Color.FromArgb( 84, 84, 117 ), Color.Empty };
		private static Color[] grabHandleLightSquare	= new Color[] { Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.Empty };

		private static Color[] separatorLight			= new Color[] { Color.FromArgb( 241, 249, 255 ), Color.FromArgb( 244, 247, 222 ), Color.FromArgb( 255, 255, 255 ), Color.Empty };
		private static Color[] separatorDark			= new Color[] { Color.FromArgb( 106, 140, 203 ), Color.FromArgb( 96, 128, 88 ), Color.FromArgb( 110, 109, 143 ), Color.Empty  };

		private static Color[] toolbarCornerShadowLight = new Color[] { Color.FromArgb( 189, 213, 250 ), Color.FromArgb( 229, 231, 192 ), Color.FromArgb( 229, 229, 239 ), Color.Empty };

		private static Color[] toolbarCornerShadowMedium = new Color[] { Color.FromArgb( 155, 190, 244 ), Color.FromArgb( 214, 225, 184 ), Color.FromArgb( 215, 214, 227 ), Color.Empty };

		private static Color[] toolbarCornerShadowDark	= new Color[] { Color.FromArgb( 62, 109, 185 ), Color.FromArgb( 169, 180, 168 ), Color.FromArgb( 181, 180, 197 ), Color.Empty };

		private static Color[] quickCustomizeOpenGradientLight	= new Color[] { Color.FromArgb( 255, 217, 149 ), Color.FromArgb( 255, 217, 149 ), Color.FromArgb( 255, 217, 149 ), Color.Empty };
		private static Color[] quickCustomizeOpenGradientDark	= new Color[] { Color.FromArgb( 254, 149, 82 ), Color.FromArgb( 254, 149, 82 ), Color.FromArgb( 254, 149, 82 ), Color.Empty };
		private static Color[] quickCustomizeOpenFloating	= new Color[] { Color.FromArgb( 203, 225, 252 ), Color.FromArgb( 216, 227, 182 ), Color.FromArgb( 214, 211, 231 ), Color.Empty };

		private static Color[] menuItemCheckmark	= new Color[] { Color.FromArgb( 255, 192, 111 ), Color.FromArgb( 255, 192, 111 ), Color.FromArgb( 255, 192, 111 ), Color.Empty };
		private static Color[] menuItemCheckmarkHighlight	= new Color[] { Color.FromArgb( 254, 128, 62 ), Color.FromArgb( 254, 128, 62 ), Color.FromArgb( 254, 128, 62 ), Color.Empty };

		private static Color[] tearawayStrip	= new Color[] { Color.FromArgb( 169, 199, 240 ), Color.FromArgb( 197, 212, 159 ), Color.FromArgb( 192, 192, 211 ), Color.Empty };

		private static Color[] floatingControlContainerToolbar	= new Color[] { Color.FromArgb( 196, 219, 249 ), Color.FromArgb( 209, 222, 173 ), Color.FromArgb( 219, 218, 228 ), Color.Empty };

		/// <summary>
		/// Arrays whose column 3 already holds a SystemColors or fixed value are never written by
		/// OnRefreshNonThemeColors. Their classic entry is whatever was set here.
		/// </summary>
		private static Color[] outlookNavPaneBorder				= new Color[] { Color.FromArgb( 0, 45, 150 ), Color.FromArgb( 96, 128, 88 ), Color.FromArgb( 124, 124, 148 ), SystemColors.ControlDark };

		private static Color[] outlookNavPaneCurrentGroupHeaderGradientLight	= new Color[] { Color.FromArgb( 89, 135, 214 ), Color.FromArgb( 175, 192, 130 ), Color.FromArgb( 168, 167, 191 ), SystemColors.ControlDark };
		private static Color[] outlookNavPaneCurrentGroupHeaderGradientDark	= new Color[] { Color.FromArgb( 7, 59, 150 ), Color.FromArgb( 99, 122, 68 ), Color.FromArgb( 112, 111, 145 ), SystemColors.ControlDark };
		private static Color[] outlookNavPaneCurrentGroupHeaderForecolor		= new Color[] { Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.White };

		private static Color[] outlookNavPaneSelectedGroupHeaderGradientLight	= new Color[] { Color.FromArgb( 251, 230, 148 ), Color.FromArgb( 251, 230, 148 ), Color.FromArgb( 251, 230, 148 ), Color.Empty };
		private static Color[] outlookNavPaneSelectedGroupHeaderGradientDark	= new Color[] { Color.FromArgb( 238, 149, 21 ), Color.FromArgb( 238, 149, 21 ), Color.FromArgb( 238, 149, 21 ), Color.Empty };
		private static Color[] outlookNavPaneSelectedGroupHeaderForecolor		= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.Black };

		private static Color[] outlookNavPaneHotGroupHeaderGradientLight		= new Color[] { Color.FromArgb( 255, 255, 220 ), Color.FromArgb( 255, 255, 220 ), Color.FromArgb( 255, 255, 220 ), Color.Empty };
		private static Color[] outlookNavPaneHotGroupHeaderGradientDark		= new Color[] { Color.FromArgb( 247, 192, 91 ), Color.FromArgb( 247, 192, 91 ), Color.FromArgb( 247, 192, 91 ), Color.Empty };
		private static Color[] outlookNavPaneHotGroupHeaderForecolor			= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.Black };

		private static Color[] outlookNavPanePressedGroupHeaderGradientLight	= new Color[] { Color.FromArgb( 247, 218, 124 ), Color.FromArgb( 247, 218, 124 ), Color.FromArgb( 247, 218, 124 ), Color.Empty };
		private static Color[] outlookNavPanePressedGroupHeaderGradientDark	= new Color[] { Color.FromArgb( 232, 127, 8 ), Color.FromArgb( 232, 127, 8 ), Color.FromArgb( 232, 127, 8 ), Color.Empty };
		private static Color[] outlookNavPanePressedGroupHeaderForecolor		= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.HighlightText };

		private static Color[] outlookNavPaneGroupHeaderGradientLight			= new Color[] { Color.FromArgb( 203, 225, 252 ), Color.FromArgb( 234, 240, 207 ), Color.FromArgb( 225, 226, 236 ), SystemColors.ControlLightLight };
		private static Color[] outlookNavPaneGroupHeaderGradientDark			= new Color[] { Color.FromArgb( 125, 165, 224 ), Color.FromArgb( 177, 192, 140 ), Color.FromArgb( 149, 147, 177 ), SystemColors.Control };
		private static Color[] outlookNavPaneGroupHeaderForecolor				= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.ControlText };

		private static Color[] outlookNavPaneSplitterGradientLight		= new Color[] 
			{ 
				Color.FromArgb( 89, 135, 214 ), 
				Color.FromArgb( 120, 142, 111 ), 
				Color.FromArgb( 168, 167, 191 ), 
				SystemColors.Control 
			};
		private static Color[] outlookNavPaneSplitterGradientDark		= new Color[] { Color.FromArgb( 14, 66, 156 ), Color.FromArgb( 73, 91, 67 ), Color.FromArgb( 119, 118, 151 ), SystemColors.ControlDark };
		/// <summary>
		/// The splitter squares, the item area and the overflow button use the same value in all
		/// four columns, so they do not change with the colour scheme.
		/// </summary>
		private static Color[] outlookNavPaneSplitterDarkSquare	= new Color[] 
			{ 
				Color.FromArgb( 40, 50, 71 ), Color.FromArgb( 40, 50, 71 ), Color.FromArgb( 40, 50, 71 ), Color.FromArgb( 40, 50, 71 ) 
			};
		private static Color[] outlookNavPaneSplitterLightSquare = new Color[] 
			{ 
				Color.FromArgb( 249, 249, 251 ), Color.FromArgb( 249, 249, 251 ), Color.FromArgb( 249, 249, 251 ), Color.FromArgb( 249, 249, 251 )
			};
		/// <summary>
		/// The trailing comma inside the initializer does not add a fifth element. The array still
		/// has four entries.
		/// </summary>
		private static Color[] outlookNavPaneSplitterMiddleSquare = new Color[] 
			{ 
				Color.FromArgb( 97, 116, 152 ), Color.FromArgb( 97, 116, 152 ), Color.FromArgb( 97, 116, 152 ), Color.FromArgb( 97, 116, 152 ), 
			};

		private static Color[] outlookNavPaneItemAreaBackcolor = new Color[] 
			{
				Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ) 
			};

		private static Color[] outlookNavPaneSelectedOverflowButtonGradientLight		= new Color[] { Color.FromArgb( 251, 230, 148 ), Color.FromArgb( 251, 230, 148 ), Color.FromArgb( 251, 230, 148 ), Color.Empty };
		private static Color[] outlookNavPaneSelectedOverflowButtonGradientDark		= new Color[] { Color.FromArgb( 238, 149, 21 ), Color.FromArgb( 238, 149, 21 ), Color.FromArgb( 238, 149, 21 ), Color.Empty };

		private static Color[] outlookNavPaneHotOverflowButtonGradientLight			= new Color[] { Color.FromArgb( 255, 255, 220 ), Color.FromArgb( 255, 255, 220 ), Color.FromArgb( 255, 255, 220 ), Color.Empty };
		private static Color[] outlookNavPaneHotOverflowButtonGradientDark			= new Color[] { Color.FromArgb( 247, 192, 91 ), Color.FromArgb( 247, 192, 91 ), Color.FromArgb( 247, 192, 91 ), Color.Empty };

		private static Color[] outlookNavPanePressedOverflowButtonGradientLight		= new Color[] { Color.FromArgb( 247, 218, 124 ), Color.FromArgb( 247, 218, 124 ), Color.FromArgb( 247, 218, 124 ), Color.Empty };
		private static Color[] outlookNavPanePressedOverflowButtonGradientDark		= new Color[] { Color.FromArgb( 232, 127, 8 ), Color.FromArgb( 232, 127, 8 ), Color.FromArgb( 232, 127, 8 ), Color.Empty };

		/// <summary>
		/// Transparent in every column, so the overflow button background shows whatever is
		/// underneath it.
		/// </summary>
		private static Color[] outlookNavPaneOverflowButtonBackcolor = new Color[] 
			{
				Color.Transparent,
				Color.Transparent,
				Color.Transparent,
				Color.Transparent
			};

		private static Color[] outlookNavPaneLabelItemGradientLight		= new Color[] { Color.FromArgb( 196, 218, 250 ), Color.FromArgb( 242, 241, 228 ), Color.FromArgb( 243, 243, 247 ), Color.Empty };
		/// <summary>
		/// Only the dark end of the label item gradient has a fixed classic value. The light end
		/// gets column 3 from toolbarGradientLight during the refresh.
		/// </summary>
		private static Color[] outlookNavPaneLabelItemGradientDark		= new Color[] { Color.FromArgb( 160, 191, 245 ), Color.FromArgb( 218, 218, 170 ), Color.FromArgb( 216, 216, 230 ), SystemColors.Control };

		/// <summary>
		/// Column 3 is pure blue and differs from the shared colour in columns 0 to 2.
		/// </summary>
		private static Color[] outlookNavPaneItemWithNoImageForeColor	= new Color[] { Color.FromArgb( 0, 61, 178 ), Color.FromArgb( 0, 61, 178 ), Color.FromArgb( 0, 61, 178 ), Color.FromArgb( 0, 0, 255 ) };

		private static Color[] taskPaneScrollButton						= new Color[] { Color.FromArgb( 169, 199, 240 ), Color.FromArgb( 197, 212, 159 ), Color.FromArgb( 192, 192, 211 ), Color.Empty };
		private static Color[] taskPaneScrollButtonBorder				= new Color[] { Color.FromArgb( 127, 157, 185 ), Color.FromArgb( 164, 185, 127 ), Color.FromArgb( 165, 172, 178 ), Color.Empty };

		private static Color[] highlightTaskPaneScrollButton			= new Color[] { Color.FromArgb( 255, 238, 194 ), Color.FromArgb( 255, 238, 194 ), Color.FromArgb( 255, 238, 194 ), Color.Empty };
		private static Color[] highlightTaskPaneScrollButtonBorder	= new Color[] { Color.FromArgb( 0, 0, 128 ), Color.FromArgb( 63, 96, 56 ), Color.FromArgb( 75, 75, 111 ), Color.Empty };

		/// <summary>
		/// The border is white in columns 1 and 2 but not in column 0. Only column 3 is derived
		/// from system colours.
		/// </summary>
		private static Color[] taskPaneBorder							= new Color[] { Color.FromArgb( 185, 212, 249 ), Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.Empty };
		private static Color[] taskPaneContentArea						= new Color[] { Color.FromArgb( 221, 236, 254 ), Color.FromArgb( 243, 242, 231 ), Color.FromArgb( 238, 238, 244 ), Color.Empty };
		private static Color[] taskPaneNavigationArea					= new Color[] { Color.FromArgb( 74, 122, 201 ), Color.FromArgb( 116, 134, 94 ), Color.FromArgb( 122, 121, 153 ), Color.Empty };
		private static Color[] taskPaneNavigationToolSeparatorDark		= new Color[] { Color.FromArgb( 123, 164, 224 ), Color.FromArgb( 181, 196, 143 ), Color.FromArgb( 147, 145, 176 ), Color.Empty };
		private static Color[] taskPaneNavigationToolSeparatorLight		= new Color[] { Color.FromArgb( 203, 225, 252 ), Color.FromArgb( 206, 220, 167 ), Color.FromArgb( 225, 226, 236 ), Color.Empty };

		private static Color[] taskPaneActiveCaptionLight				= new Color[] { Color.FromArgb( 255, 213, 140 ), Color.FromArgb( 255, 213, 140 ), Color.FromArgb( 255, 213, 140 ), Color.Empty };
		private static Color[] taskPaneActiveCaptionDark				= new Color[] { Color.FromArgb( 255, 166, 76 ), Color.FromArgb( 255, 166, 76 ), Color.FromArgb( 255, 166, 76 ), Color.Empty };
		private static Color[] highlightPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb( 255, 203, 136 ), Color.FromArgb( 255, 203, 136 ), Color.FromArgb( 255, 203, 136 ), Color.Empty };
		private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb( 255, 223, 154 ), Color.FromArgb( 255, 223, 154 ), Color.FromArgb( 255, 223, 154 ), Color.Empty };

		private static Color[] mainMenuToolDisabledForecolor			= new Color[] { Color.FromArgb( 141, 141, 141 ), Color.FromArgb( 141, 141, 141 ), Color.FromArgb( 141, 141, 141 ), SystemColors.ControlDark};
		private static Color[] mainMenuToolForecolor					= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.ControlText };
		private static Color[] mainMenuToolHighlightForecolor			= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.MenuText };
		private static Color[] mainMenuToolHighlightPressedForecolor	= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.HighlightText };

		private static Color[] popupMenuToolOpenForecolor 		= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.ControlText };

		private static Color[] toolDisabledForecolor			= new Color[] { Color.FromArgb( 141, 141, 141 ), Color.FromArgb( 141, 141, 141 ), Color.FromArgb( 141, 141, 141 ), SystemColors.ControlDark};
		private static Color[] toolForecolor					= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.ControlText };
		private static Color[] toolHighlightForecolor			= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.MenuText };
		private static Color[] toolHighlightPressedForecolor	= new Color[] { Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), Color.FromArgb( 0, 0, 0 ), SystemColors.HighlightText };

		/// <summary>
		/// The tooltip colours are system colours in all four columns, so tooltips look the same in
		/// every scheme.
		/// </summary>
		private static Color[] toolTipBorder		= new Color[] { SystemColors.WindowFrame, SystemColors.WindowFrame, SystemColors.WindowFrame, SystemColors.WindowFrame };
		private static Color[] toolTipGradientLight	= new Color[] { SystemColors.Info, SystemColors.Info, SystemColors.Info, SystemColors.Info };
		private static Color[] toolTipGradientDark	= new Color[] { SystemColors.Info, SystemColors.Info, SystemColors.Info, SystemColors.Info };
		private static Color[] toolTipForecolor		= new Color[] { SystemColors.InfoText, SystemColors.InfoText , SystemColors.InfoText , SystemColors.InfoText };

		// DropDown ResizeArea handle colors
		private static Color[] dropDownResizeAreaHandleBackGradientDark	= new Color[] { Color.FromArgb( 139, 172, 218 ), Color.FromArgb( 185, 201, 143 ), Color.FromArgb( 160, 157, 186 ), SystemColors.ControlLight };
		private static Color[] dropDownResizeAreaHandleBackGradientLight= new Color[] { Color.FromArgb( 230, 241, 250 ), Color.FromArgb( 255, 254, 243), Color.FromArgb( 250, 252, 254 ), SystemColors.ControlLight };
		private static Color[] dropDownResizeAreaHandleBorderColor		= new Color[] { Color.FromArgb( 60, 98, 161 ), Color.FromArgb( 96, 130, 87 ), Color.FromArgb( 125, 124, 148 ), SystemColors.ControlDark };
		private static Color[] dropDownResizeAreaHandleForeColor		= new Color[] { Color.FromArgb( 37, 66, 117 ), Color.FromArgb( 81, 95, 51 ), Color.FromArgb( 85, 85, 116 ), SystemColors.ControlDark };
		private static Color[] dropdownResizeGrabHandleDarkSquare		= new Color[] { Color.FromArgb( 37, 66, 117 ), Color.FromArgb( 81, 95, 51 ), Color.FromArgb( 85, 85, 116 ), SystemColors.ControlDark };
		private static Color[] dropdownResizeGrabHandleLightSquare		= new Color[] { Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), Color.FromArgb( 255, 255, 255 ), SystemColors.ControlText };

		// .NET 2.0 colors
		private static Color[] officeNavBarBackColor					= new Color[] { Color.FromArgb(202, 225, 253), Color.FromArgb(216, 227, 182), Color.FromArgb(214, 211, 231), SystemColors.Control };
		private static Color[] officeNavBarBackColor2					= new Color[] { Color.FromArgb(124, 163, 225), Color.FromArgb(181, 196, 143), Color.FromArgb(147, 145, 176), SystemColors.Control };
		/// <summary>
		/// Column 3 is Color.Empty, and the refresh does not fill the navigation bar border arrays.
		/// The classic entry therefore stays empty.
		/// </summary>
		private static Color[] officeNavBarBorderColor					= new Color[] { Color.FromArgb(11, 43, 150), Color.FromArgb(117, 141, 94), Color.FromArgb(124, 124, 148), Color.Empty };
		
		private static Color[] officeNavBarForeColor					= new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.ControlText };

		private static Color[] officeNavBarItemSelectedBackColor		= new Color[] { Color.FromArgb(252, 227, 150), Color.FromArgb(252, 227, 150), Color.FromArgb(252, 227, 150), SystemColors.Control };
		private static Color[] officeNavBarItemSelectedBackColor2		= new Color[] { Color.FromArgb(243, 150, 0), Color.FromArgb(243, 150, 0), Color.FromArgb(243, 150, 0), SystemColors.Control };
		private static Color[] officeNavBarItemSelectedBorderColor		= new Color[] { Color.FromArgb(11, 43, 150), Color.FromArgb(117, 141, 94), Color.FromArgb(124, 124, 148), Color.Empty };
		private static Color[] officeNavBarItemSelectedForeColor		= new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.ControlText };
		private static Color[] officeNavBarItemHotTrackedBackColor		= new Color[] { Color.FromArgb(255, 255, 221), Color.FromArgb(255, 255, 221), Color.FromArgb(255, 255, 221), SystemColors.Control };
		private static Color[] officeNavBarItemHotTrackedBackColor2		= new Color[] { Color.FromArgb(250, 190, 89), Color.FromArgb(250, 190, 89), Color.FromArgb(250, 190, 89), SystemColors.Control };
		private static Color[] officeNavBarItemHotTrackedBorderColor	= new Color[] { Color.FromArgb(11, 43, 150), Color.FromArgb(117, 141, 94), Color.FromArgb(124, 124, 148), Color.Empty };
		private static Color[] officeNavBarItemHotTrackedForeColor		= new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.ControlText };
		private static Color[] officeNavBarItemPressedBackColor			= new Color[] { Color.FromArgb(240, 126, 0), Color.FromArgb(240, 126, 0), Color.FromArgb(240, 126, 0), SystemColors.Control };
		private static Color[] officeNavBarItemPressedBackColor2		= new Color[] { Color.FromArgb(247, 220, 120), Color.FromArgb(247, 220, 120), Color.FromArgb(247, 220, 120), SystemColors.Control };
		private static Color[] officeNavBarItemPressedBorderColor		= new Color[] { Color.FromArgb(11, 43, 150), Color.FromArgb(117, 141, 94), Color.FromArgb(124, 124, 148), Color.Empty };
		private static Color[] officeNavBarItemPressedForeColor			= new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.ControlText };

		private static Color[] officeNavBarPeekBackColor				= new Color[] { Color.White, Color.White, Color.White, SystemColors.Window };
		private static Color[] officeNavBarPeekBorderColor				= new Color[] { Color.FromArgb(11, 43, 150), Color.FromArgb(117, 141, 94), Color.FromArgb(124, 124, 148), SystemColors.ControlText };
		
		private static Color[] officeNavBarMenuBackColor				= new Color[] { Color.FromArgb(246, 246, 246), Color.FromArgb(246, 246, 246), Color.FromArgb(246, 246, 246), SystemColors.Menu };
		private static Color[] officeNavBarMenuForeColor				= new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.MenuText };
		private static Color[] officeNavBarMenuBorderColor				= new Color[] { Color.FromArgb(2, 47, 151), Color.FromArgb(2, 47, 151), Color.FromArgb(2, 47, 151), SystemColors.ActiveBorder };
		private static Color[] officeNavBarMenuSeparatorColor			= new Color[] { Color.FromArgb(107, 141, 203), Color.FromArgb(107, 141, 203), Color.FromArgb(107, 141, 203), SystemColors.MenuText };
		private static Color[] officeNavBarHotTrackedMenuItemBackColor	= new Color[] { Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), SystemColors.MenuHighlight };
		private static Color[] officeNavBarHotTrackedMenuItemBackColor2	= new Color[] { Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), SystemColors.MenuHighlight };
		private static Color[] officeNavBarHotTrackedMenuItemForeColor	= new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.MenuText };
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor = new Color[] { Color.FromArgb(2, 2, 129), Color.FromArgb(2, 2, 129), Color.FromArgb(2, 2, 129), SystemColors.ActiveBorder };
		/// <summary>
		/// Transparent in every column, so only the first hot-tracked border colour shows in any
		/// scheme.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent };

		#endregion Initialize color arrays							
	
		#region Singleton accessor
		/// <summary>
		/// Returns the Singleton Instance.
		/// </summary>
		public static Office2003ColorTable Colors
		{ 
			// Creates the instance on first access. Construction subscribes the refresh and
			// preference handlers, so column 3 starts to be maintained only after this getter has
			// run once.
			get 
			{		
				if ( colors == null )
				{
					colors = new Office2003ColorTable();
				}
							
				// Every later call returns this same instance. The handlers added by the
				// constructor are never removed.
				return colors;
			} 
		}
		#endregion // Singleton accessor

		#region Public Accessors
		/// <summary>
		/// Returns the theme specific color used to highlight the add/remove buttons.
		/// </summary>
		public override Color AddRemoveHighlight { get { return addRemoveHighlight[ CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to highlight the add/remove buttons when they are open.
		/// </summary>
		public override Color AddRemoveOpenHighlight { get { return addRemoveOpenHighlight[ CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific light color in the dock area.
		/// </summary>
		public override Color DockAreaGradientLight { get { return dockAreaGradientLight[ CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific dark color in the dock area.
		/// </summary>
		public override Color DockAreaGradientDark { get { return dockAreaGradientDark[ CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific Dark color of the resize area handle
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientDark { get { return dropDownResizeAreaHandleBackGradientDark[ CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific Light color of the resize area handle
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientLight { get { return dropDownResizeAreaHandleBackGradientLight[ CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific border color of the resize area handle
		/// </summary>
		public override Color DropDownResizeAreaHandleBorderColor { get { return dropDownResizeAreaHandleBorderColor[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific ForeColor of the resize area handle
		/// </summary>
		public override Color DropDownResizeAreaHandleForeColor { get { return dropDownResizeAreaHandleForeColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the dark squares in the dropdown resize grab handle
		/// </summary>
		public override Color DropdownResizeGrabHandleDarkSquare { get { return dropdownResizeGrabHandleDarkSquare[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color of the light squares in the dropdown resize grab handle
		/// </summary>
		public override Color DropdownResizeGrabHandleLightSquare { get { return dropdownResizeGrabHandleLightSquare[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific background color of the floating control container area
		/// </summary>
		public override Color FloatingControlContainerToolbar { get { return floatingControlContainerToolbar[ CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific floating toolbar caption color.
		/// </summary>
		public override Color FloatingToolbarCaption { get { return floatingToolbarCaption[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific ForeColor of the floating toolbar caption text.
		/// </summary>
		public override Color FloatingToolbarCaptionText { get { return floatingToolbarCaptionText[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific dark color for the dark square in the grab handle.
		/// </summary>
		public override Color GrabHandleDarkSquare { get { return grabHandleDarkSquare[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific light color for the light square in the grab handle.
		/// </summary>
		public override Color GrabHandleLightSquare { get { return grabHandleLightSquare[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific gradient light color for a tool that is mouse-down.
		/// </summary>
		public override Color HighlightMouseDownGradientLight { get { return highlightMouseDownGradientLight[ this.CurrentThemeIndex ]; } }
	
		/// <summary>
		/// Returns the theme specific gradient dark color for a tool that is mouse-down.
		/// </summary>
		public override Color HighlightMouseDownGradientDark { get { return highlightMouseDownGradientDark[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific gradient light color for a tool that is not pressed.
		/// </summary>
		public override Color HighlightNotPressedGradientLight { get { return highlightNotPressedGradientLight[ this.CurrentThemeIndex ]; } }
	
		/// <summary>
		/// Returns the theme specific gradient dark color for a tool that is not pressed.
		/// </summary>
		public override Color HighlightNotPressedGradientDark { get { return highlightNotPressedGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to indicate the hot-state of a task pane navigation area button.
		/// </summary>
		public override Color HighlightNotPressedTaskPaneNavigationAreaButton { get { return highlightNotPressedTaskPaneNavigationAreaButton[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to highlight a popup menu item.
		/// </summary>
		public override Color HighlightPopupMenuItem { get { return highlightPopupMenuItem[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific gradient light color for a tool that is pressed/popped-up/selected.
		/// </summary>
		public override Color HighlightPressedGradientLight { get { return highlightPressedGradientLight[ this.CurrentThemeIndex ]; } }
	
		/// <summary>
		/// Returns the theme specific gradient dark color for a tool that is pressed/popped-up/selected.
		/// </summary>
		public override Color HighlightPressedGradientDark { get { return highlightPressedGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to indicate the pressed-state of a task pane navigation area button.
		/// </summary>
		public override Color HighlightPressedTaskPaneNavigationAreaButton { get { return highlightPressedTaskPaneNavigationAreaButton[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to highlight the quick customize button when it is floating.
		/// </summary>
		public override Color HighlightQuickCustomizeFloating { get { return highlightQuickCustomizeFloating[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific gradient light color used to highlight the quick customize button when it is not floating.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientLight { get { return highlightQuickCustomizeGradientLight[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific gradient dark color used to highlight the quick customize button when it is not floating.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientDark { get { return highlightQuickCustomizeGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of a highlighted task pane scroll button.
		/// </summary>
		public override Color HighlightTaskPaneScrollButton { get { return highlightTaskPaneScrollButton[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific border color of a highlighted task pane scroll button.
		/// </summary>
		public override Color HighlightTaskPaneScrollButtonBorder { get { return highlightTaskPaneScrollButtonBorder[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific light gradient color of the main menubars on the shell window.
		/// </summary>
		public override Color MainMenuBarGradientLight { get { return mainMenuBarGradientLight[ this.CurrentThemeIndex ]; } }
	
		/// <summary>
		/// Returns the theme specific dark gradient color of the main menubars on the shell window.
		/// </summary>
		public override Color MainMenuBarGradientDark { get { return mainMenuBarGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used to display disabled tools on toolbars in the main menubar.
		/// </summary>
		public override Color MainMenuToolDisabledForecolor { get { return mainMenuToolDisabledForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used to display tools on toolbars in the main menubar.
		/// </summary>
		public override Color MainMenuToolForecolor { get { return mainMenuToolForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used to display highlighted tools on toolbars in the main menubar.
		/// </summary>
		public override Color MainMenuToolHighlightForecolor { get { return mainMenuToolHighlightForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used to display the pressed state of tools on toolbars in the main menubar.
		/// </summary>
		public override Color MainMenuToolHighlightPressedForecolor { get { return mainMenuToolHighlightPressedForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific lighter color on the expand button area of the menus.
		/// </summary>
		public override Color MenuExpandButtonGradientLight { get { return menuExpandButtonGradientLight[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific darker color on the expand button area of the menus.
		/// </summary>
		public override Color MenuExpandButtonGradientDark { get { return menuExpandButtonGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific lighter color on the unexpanded icon area of scrollable menus.
		/// </summary> 
		public override Color MenuIconAreaGradientLight { get { return menuIconAreaGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific darker color on the unexpanded icon area of scrollable menus.
		/// </summary>
		public override Color MenuIconAreaGradientDark { get { return menuIconAreaGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific lighter color on the expanded icon area of scrollable menus.
		/// </summary> 
		public override Color MenuIconAreaExpandedGradientLight { get { return menuIconAreaExpandedGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific darker color on the expanded icon area of scrollable menus.
		/// </summary>
		public override Color MenuIconAreaExpandedGradientDark { get { return menuIconAreaExpandedGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific checkmark color of a checked tool.
		/// </summary>
		public override Color MenuItemCheckmark { get { return menuItemCheckmark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific highlight checkmark color of a checked tool.
		/// </summary>
		public override Color MenuItemCheckmarkHighlight { get { return menuItemCheckmarkHighlight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific background color of a dropped down menu.
		/// </summary>
		public override Color MenuDroppedBackColor { get { return menuDroppedBackColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the border color of the Outlook2003 and Office.Net2.0 NavigationPane.
		/// </summary>
		public override Color OutlookNavPaneBorder { get { return outlookNavPaneBorder[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used by the group header (button) in outlook navigation panes when the group is current.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor{ get { return outlookNavPaneCurrentGroupHeaderForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used in the light gradient to display outlook navigation sliding drawer header group background when the group is current.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight { get { return outlookNavPaneCurrentGroupHeaderGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used in the dark gradient to display outlook navigation sliding drawer header group background when the group is current.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark { get { return outlookNavPaneCurrentGroupHeaderGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used in the light gradient to display the outlook navigation sliding drawer header group background.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight { get { return outlookNavPaneGroupHeaderGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used in the dark gradient to display the outlook navigation sliding drawer header group background.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark { get { return outlookNavPaneGroupHeaderGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used by the group header (button) in outlook navigation panes.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor { get { return outlookNavPaneGroupHeaderForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display the group header (button) in outlook navigation panes when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight { get { return outlookNavPaneHotGroupHeaderGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the group header (button) in outlook navigation panes when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark { get { return outlookNavPaneHotGroupHeaderGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used by the group header (button) in outlook navigation panes when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor { get { return outlookNavPaneHotGroupHeaderForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used in the gradient to display the label item area when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientLight { get { return outlookNavPaneLabelItemGradientLight[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color used in the gradient to display the label item area when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientDark { get { return outlookNavPaneLabelItemGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display the overflow button in outlook navigation panes when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight { get { return outlookNavPaneHotOverflowButtonGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the overflow button in outlook navigation panes when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark { get { return outlookNavPaneHotOverflowButtonGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display the group header (button) in outlook navigation panes when the mouse is hovering over a selected header.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight { get { return outlookNavPaneSelectedOverflowButtonGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the group header (button) in outlook navigation panes when the mouse is hovering over a selected header.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark { get { return outlookNavPaneSelectedOverflowButtonGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used by the group header (button) in outlook navigation panes when the mouse is hovering over a selected header.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor { get { return outlookNavPaneSelectedGroupHeaderForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific background color of the item area in outlook navigation panes.
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor { get { return outlookNavPaneItemAreaBackcolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific background color used to paint the background of the overflow button in outlook navigation panes.
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor { get { return outlookNavPaneOverflowButtonBackcolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display the group header (button) in outlook navigation panes when it is pressed.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight { get { return outlookNavPanePressedGroupHeaderGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the group header (button) in outlook navigation panes when it is pressed.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark { get { return outlookNavPanePressedGroupHeaderGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used by the group header (button) in outlook navigation panes when the header is pressed.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor { get { return outlookNavPanePressedGroupHeaderForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display the overflow button in outlook navigation panes when it is pressed.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight { get { return outlookNavPanePressedOverflowButtonGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the overflow button in outlook navigation panes when it is pressed.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark { get { return outlookNavPanePressedOverflowButtonGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display the group header (button) in outlook navigation panes when it is selected.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight { get { return outlookNavPaneSelectedGroupHeaderGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the group header (button) in outlook navigation panes when it is selected.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark { get { return outlookNavPaneSelectedGroupHeaderGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used by the group header (button) in outlook navigation panes when the header is selected.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor { get { return outlookNavPaneSelectedGroupHeaderForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display the overflow button in outlook navigation panes when it is selected.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight { get { return outlookNavPaneSelectedOverflowButtonGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the overflow button in outlook navigation panes when it is selected.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark { get { return outlookNavPaneSelectedOverflowButtonGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light color in the gradient used to display splitter button in outlook navigation panes when it is active.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientLight { get { return outlookNavPaneSplitterGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark color in the gradient used to display the splitter button in outlook navigation panes when it is active.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientDark { get { return outlookNavPaneSplitterGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark outer color of the dots used to display the splitter button in outlook navigation panes when it is active.
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare { get { return outlookNavPaneSplitterDarkSquare[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the light inner color of the dots used to display the splitter button in outlook navigation panes when it is active.
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare { get { return outlookNavPaneSplitterLightSquare[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used by the dark middle color of the dots used to display the splitter button in outlook navigation panes when it is active.
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare { get { return outlookNavPaneSplitterMiddleSquare[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color used in the gradient to display the navigation drawer labeled item element item area.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight { get { return outlookNavPaneLabelItemGradientLight[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color used in the gradient to display the navigation drawer labeled item element item area.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark { get { return outlookNavPaneLabelItemGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used to diplay items in outlook navigation panes with no images when they are hovering.
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor { get { return outlookNavPaneItemWithNoImageForeColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific border color of popup menus.
		/// </summary>
		public override Color PopupMenuBorder { get { return popupMenuBorder[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific light gradient color used to display the expanded popup menu tool button.
		/// </summary>
		public override Color PopupMenuToolOpenGradientLight { get { return popupMenuToolOpenGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific dark gradient color used to display the expanded popup menu tool button.
		/// </summary>
		public override Color PopupMenuToolOpenGradientDark { get { return popupMenuToolOpenGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used when displaying the text of the expanded popup menu tool button.
		/// </summary>
		public override Color PopupMenuToolOpenForecolor { get { return popupMenuToolOpenForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to display the pressed, checked, or dropped-down state of a tool in the light part of the gradient.
		/// </summary>
		public override Color PressedGradientLight { get { return pressedGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to display the pressed, checked, or dropped-down state of a tool in the dark part of the gradient.
		/// </summary>
		public override Color PressedGradientDark { get { return pressedGradientDark[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific forecolor of the quick customize button.
		/// </summary>
		public override Color QuickCustomizeForecolor { get { return ToolForecolor; } }

		/// <summary>
		/// Returns the theme specific color used in the dark gradient to display the quick customize button.
		/// </summary>
		public override Color QuickCustomizeGradientDark { get { return quickCustomizeGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used in the light gradient to display the quick customize button.
		/// </summary>
		public override Color QuickCustomizeGradientLight { get { return quickCustomizeGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color used to display the open quick customize button when it is floating.
		/// </summary>
		public override Color QuickCustomizeOpenFloating { get { return quickCustomizeOpenFloating[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific dark gradient color used to display the open quick customize button.
		/// </summary>
		public override Color QuickCustomizeOpenGradientDark { get { return quickCustomizeOpenGradientDark[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific light gradient color used to display the open quick customize button.
		/// </summary>
		public override Color QuickCustomizeOpenGradientLight { get { return quickCustomizeOpenGradientLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the light part of separator bars.
		/// </summary>
		public override Color SeparatorLight { get { return separatorLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the dark part of separator bars.
		/// </summary>
		public override Color SeparatorDark { get { return separatorDark[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color of the active taskpane page header in the light part of the gradient.
		/// </summary>
		public override Color TaskPaneActiveCaptionLight { get { return taskPaneActiveCaptionLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the active taskpane page header in the dark part of the gradient.
		/// </summary>
		public override Color TaskPaneActiveCaptionDark { get { return taskPaneActiveCaptionDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the taskpane border.
		/// </summary>
		public override Color TaskPaneBorder { get { return taskPaneBorder[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the background of the content area in the task pane outside of the navigation area.
		/// </summary>
		public override Color TaskPaneContentArea { get { return taskPaneContentArea[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the background of the navigation area in the task pane.
		/// </summary>
		public override Color TaskPaneNavigationArea { get { return taskPaneNavigationArea[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the lower shadow separator used to divide tools in the navigation area.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorDark { get { return taskPaneNavigationToolSeparatorDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the upper highlight separator used to divide tools in the navigation area.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorLight { get { return taskPaneNavigationToolSeparatorLight[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color of the scroll button background.
		/// </summary>
		public override Color TaskPaneScrollButton { get { return taskPaneScrollButton[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color of the scroll button border.
		/// </summary>
		public override Color TaskPaneScrollButtonBorder { get { return taskPaneScrollButtonBorder[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the tearaway strip.
		/// </summary>
		public override Color TearawayStrip { get { return tearawayStrip[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific dark color of the toolbar corner shadow.
		/// </summary>
		public override Color ToolbarCornerShadowDark { get { return toolbarCornerShadowDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific light color of the toolbar corner shadow.
		/// </summary>
		public override Color ToolbarCornerShadowLight { get { return toolbarCornerShadowLight[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific medium color of the toolbar corner shadow.
		/// </summary>
		public override Color ToolbarCornerShadowMedium { get { return toolbarCornerShadowMedium[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific gradient light color of toolbars.
		/// </summary>
		public override Color ToolbarGradientLight { get { return toolbarGradientLight[ this.CurrentThemeIndex ]; } }
	
		/// <summary>
		/// Returns the theme specific gradient dark color of toolbars.
		/// </summary>
		public override Color ToolbarGradientDark { get { return toolbarGradientDark[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific color of the line drawn under toolbars.
		/// </summary>
		public override Color ToolbarUnderline { get { return toolbarUnderline[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the border around a tool.
		/// </summary>
		public override Color ToolBorder { get { return toolBorder[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the border around a tool that is hovered-over.
		/// </summary>
		public override Color ToolBorderHighlight { get { return toolBorder[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific border color of a tool that is mouse-down.
		/// </summary>
		public override Color ToolBorderMouseDown { get { return toolBorder[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific forecolor used to display disabled tools on toolbars that are not in the main menubar.
		/// </summary>
		public override Color ToolDisabledForecolor { get { return toolDisabledForecolor[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific forecolor used to display tools on toolbars that are not in the main menubar.
		/// </summary>
		public override Color ToolForecolor { get { return toolForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used to display highlighted tools on toolbars that are not in the main menubar.
		/// </summary>
		public override Color ToolHighlightForecolor { get { return toolHighlightForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor used to display the pressed state of tools on toolbars that are not in the main menubar.
		/// </summary>
		public override Color ToolHighlightPressedForecolor { get { return toolHighlightPressedForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific color of the border around a tooltip used to display a tool description.
		/// </summary>
		public override Color ToolTipBorder { get { return toolTipBorder[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor of a tooltip used to display a tool description.
		/// </summary>
		public override Color ToolTipForecolor { get { return toolTipForecolor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific gradient dark color of a tooltip used to display a tool description.
		/// </summary>
		public override Color ToolTipGradientDark { get { return toolTipGradientDark[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific gradient light color of a tooltip used to display a tool description.
		/// </summary>
		public override Color ToolTipGradientLight { get { return toolTipGradientLight[ this.CurrentThemeIndex ]; } }

		
		/// <summary>
		/// Returns the theme specific color that is combined with OutlookNavPaneGroupHeaderGradientDark 
		/// to display the outlook navigation drawer expansion button when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientLight; } }
		
		/// <summary>
		/// Returns the theme specific color that is combined with OutlookNavPaneGroupHeaderGradientDark 
		/// to display the outlook navigation drawer expansion button when the mouse is hovering over it.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientDark; } }

		/// <summary>
		/// Returns the theme specific color that is combined with OutlookNavPaneGroupHeaderGradientDark 
		/// to display the outlook navigation drawer expansion button when it is pressed.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientLight; } }
		
		/// <summary>
		/// Returns the theme specific color that is combined with OutlookNavPaneGroupHeaderGradientDark 
		/// to display the outlook navigation drawer expansion button when it is pressed.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientDark; } }

		/// <summary>
		/// Returns the theme specific color that represents the foreground of the outlook navigation drawer expansion button.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonForeColor { get { return Office2003ColorTable.Colors.OutlookNavPaneBorder; } }
		
		/// <summary>
		/// Returns the theme specific color that is displayed in the left portion of the group area(header) when the area is collapsed.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor { get { return Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight; } }

		/// <summary>
		/// Returns the theme specific color that is displayed in the right portion of the group area(header) 
		/// when the area is collapsed and the group area is pressed.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor { get { return Office2003ColorTable.Colors.OutlookNavPaneExpansionButtonPressedGradientDark; } }
		
		/// <summary>
		/// Returns the theme specific color that is displayed in the right portion of the group area(header) 
		/// when the area is collapsed and the group area is highlighted.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor { get { return Office2003ColorTable.Colors.OutlookNavPaneExpansionButtonHotGradientDark; } }

		#region NET 2.0 specific public properties

		/// <summary>
		/// Returns the theme specific std bkcolor
		/// </summary>
		public override Color OfficeNavBarBackColor { get { return officeNavBarBackColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific std bkcolor2
		/// </summary>
		public override Color OfficeNavBarBackColor2 { get { return officeNavBarBackColor2[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific border color 
		/// </summary>
		public override Color OfficeNavBarBorderColor { get { return officeNavBarBorderColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific forecolor 
		/// </summary>
		public override Color OfficeNavBarForeColor { get { return officeNavBarForeColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific selected bkcolor
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor { get { return officeNavBarItemSelectedBackColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific selected bkcolor2
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor2 { get { return officeNavBarItemSelectedBackColor2[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific selected border color 
		/// </summary>
		public override Color OfficeNavBarItemSelectedBorderColor { get { return officeNavBarItemSelectedBorderColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific selected forecolor
		/// </summary>
		public override Color OfficeNavBarItemSelectedForeColor { get { return officeNavBarItemSelectedForeColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot tracked bkcolor
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor { get { return officeNavBarItemHotTrackedBackColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot tracked bkcolor2 
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor2 { get { return officeNavBarItemHotTrackedBackColor2[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot tracked border color 
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBorderColor { get { return officeNavBarItemHotTrackedBorderColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot tracked forecolor
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedForeColor { get { return officeNavBarItemHotTrackedForeColor[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific pressed bkcolor
		/// </summary>
		public override Color OfficeNavBarItemPressedBackColor { get { return officeNavBarItemPressedBackColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific pressed bkcolor2
		/// </summary>
		public override Color OfficeNavBarItemPressedBackColor2 { get { return officeNavBarItemPressedBackColor2[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific pressed border color 
		/// </summary>
		public override Color OfficeNavBarItemPressedBorderColor { get { return officeNavBarItemPressedBorderColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific pressed forecolor
		/// </summary>
		public override Color OfficeNavBarItemPressedForeColor { get { return officeNavBarItemPressedForeColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific peek-e-boo bkcolor
		/// </summary>
		public override Color OfficeNavBarPeekBackColor { get { return officeNavBarPeekBackColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific peek-e-boo border color
		/// </summary>
		public override Color OfficeNavBarPeekBorderColor { get { return officeNavBarPeekBorderColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific menu bkcolor
		/// </summary>
		public override Color OfficeNavBarMenuBackColor { get { return officeNavBarMenuBackColor[ this.CurrentThemeIndex ]; } }
		
		/// <summary>
		/// Returns the theme specific menu forecolor
		/// </summary>
		public override Color OfficeNavBarMenuForeColor { get { return officeNavBarMenuForeColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific border color 
		/// </summary>
		public override Color OfficeNavBarMenuBorderColor { get { return officeNavBarMenuBorderColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific separator color
		/// </summary>
		public override Color OfficeNavBarMenuSeparatorColor { get { return officeNavBarMenuSeparatorColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot-tracked item bkcolor
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor { get { return officeNavBarHotTrackedMenuItemBackColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot-tracked item bkcolor
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor2 { get { return officeNavBarHotTrackedMenuItemBackColor2[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot-tracked item forecolor
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemForeColor { get { return officeNavBarHotTrackedMenuItemForeColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot-tracked border color
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor { get { return officeNavBarHotTrackedMenuItemBorderColor[ this.CurrentThemeIndex ]; } }

		/// <summary>
		/// Returns the theme specific hot-tracked border color
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor2 { get { return officeNavBarHotTrackedMenuItemBorderColor2[ this.CurrentThemeIndex ]; } }
		#endregion NET 2.0 specific public properties 
		#endregion Public Accessors
	}
}
