/*
 * Keeps a table of theme colors where each named element holds one Color per color scheme, and
 * builds a custom scheme by tinting an existing one. Subclasses supply the arrays through the
 * abstract properties. AdjustColor reads one scheme's entry and, unless the blend color is empty,
 * combines its red, green and blue with the blend color through Office2007ColorTable.AdjustColor.
 * InitializeCustomColors applies that adjustment element by element. It reads from the
 * colorSchemeIndex slot and writes into the customSchemeIndex slot of the same array, so every
 * array it touches must hold both indices before it is called.
 */
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract so that each concrete theme decides where its color arrays live. The base keeps no
	/// storage of its own and only reads and writes array slots through the property getters.
	/// </summary>
	internal abstract class ThemeTableBase
	{
		/// <summary>
		/// Each property returns an array indexed by color scheme, and the entry at a scheme index
		/// is that element's color in that scheme. InitializeCustomColors writes into the returned
		/// array, so a custom entry survives only if the getter returns the same array instance on
		/// later calls.
		/// </summary>
		internal abstract Color[] AddRemoveHighlight { get; }
		internal abstract Color[] AddRemoveOpenHighlight { get; }
		internal abstract Color[] DockAreaGradientDark { get; }
		internal abstract Color[] DockAreaGradientLight { get; }
		internal abstract Color[] DropDownResizeAreaHandleBackGradientDark { get; }
		internal abstract Color[] DropDownResizeAreaHandleBackGradientLight { get; }
		internal abstract Color[] DropDownResizeAreaHandleBorderColor { get; }
		internal abstract Color[] DropDownResizeAreaHandleForeColor { get; }
		internal abstract Color[] DropdownResizeGrabHandleDarkSquare { get; }
		internal abstract Color[] DropdownResizeGrabHandleLightSquare { get; }
		internal abstract Color[] FloatingControlContainerToolbar { get; }
		internal abstract Color[] FloatingToolbarCaption { get; }
		internal abstract Color[] FloatingToolbarCaptionText { get; }
		internal abstract Color[] GrabHandleDarkSquare { get; }
		internal abstract Color[] GrabHandleLightSquare { get; }
		/// <summary>
		/// Names ending in GradientDark and GradientLight come in pairs. InitializeCustomColors
		/// tints both halves of a pair from the same source index with the same blendColor, so the
		/// two ends of a gradient stay matched after tinting.
		/// </summary>
		internal abstract Color[] HighlightMouseDownGradientDark { get; }
		internal abstract Color[] HighlightMouseDownGradientLight { get; }
		internal abstract Color[] HighlightNotPressedGradientDark { get; }
		internal abstract Color[] HighlightNotPressedGradientLight { get; }
		internal abstract Color[] HighlightNotPressedTaskPaneNavigationAreaButton { get; }
		internal abstract Color[] HighlightPopupMenuItem { get; }
		internal abstract Color[] HighlightPressedGradientDark { get; }
		internal abstract Color[] HighlightPressedGradientLight { get; }
		internal abstract Color[] HighlightPressedTaskPaneNavigationAreaButton { get; }
		internal abstract Color[] HighlightQuickCustomizeFloating { get; }
		internal abstract Color[] HighlightQuickCustomizeGradientDark { get; }
		internal abstract Color[] HighlightQuickCustomizeGradientLight { get; }
		internal abstract Color[] HighlightTaskPaneScrollButton { get; }
		internal abstract Color[] HighlightTaskPaneScrollButtonBorder { get; }
		internal abstract Color[] MainMenuBarGradientDark { get; }
		internal abstract Color[] MainMenuBarGradientLight { get; }
		internal abstract Color[] MainMenuToolDisabledForecolor { get; }
		internal abstract Color[] MainMenuToolForecolor { get; }
		internal abstract Color[] MainMenuToolHighlightForecolor { get; }
		internal abstract Color[] MainMenuToolHighlightPressedForecolor { get; }
		internal abstract Color[] MenuExpandButtonGradientDark { get; }
		internal abstract Color[] MenuExpandButtonGradientLight { get; }
		internal abstract Color[] MenuIconAreaGradientDark { get; }
		internal abstract Color[] MenuIconAreaGradientLight { get; }
		internal abstract Color[] MenuIconAreaExpandedGradientLight { get; }
		internal abstract Color[] MenuIconAreaExpandedGradientDark { get; }
		internal abstract Color[] MenuItemCheckmark { get; }
		internal abstract Color[] MenuItemCheckmarkHighlight { get; }
		internal abstract Color[] MenuDroppedBackColor { get; }
		internal abstract Color[] OutlookNavPaneBorder { get; }
		internal abstract Color[] OutlookNavPaneCollapsedGroupAreaBackColor { get; }
		internal abstract Color[] OutlookNavPaneCollapsedGroupAreaPressedBackColor { get; }
		internal abstract Color[] OutlookNavPaneCollapsedGroupAreaSelectedBackColor { get; }
		internal abstract Color[] OutlookNavPaneCurrentGroupHeaderForecolor { get; }
		internal abstract Color[] OutlookNavPaneCurrentGroupHeaderGradientLight { get; }
		internal abstract Color[] OutlookNavPaneCurrentGroupHeaderGradientDark { get; }
		internal abstract Color[] OutlookNavPaneExpansionButtonForeColor { get; }
		internal abstract Color[] OutlookNavPaneExpansionButtonHotGradientLight { get; }
		internal abstract Color[] OutlookNavPaneExpansionButtonHotGradientDark { get; }
		internal abstract Color[] OutlookNavPaneExpansionButtonPressedGradientLight { get; }
		internal abstract Color[] OutlookNavPaneExpansionButtonPressedGradientDark { get; }
		internal abstract Color[] OutlookNavPaneGroupHeaderGradientLight { get; }
		internal abstract Color[] OutlookNavPaneGroupHeaderGradientDark { get; }
		internal abstract Color[] OutlookNavPaneGroupHeaderForecolor { get; }
		internal abstract Color[] OutlookNavPaneHotGroupHeaderGradientLight { get; }
		internal abstract Color[] OutlookNavPaneHotGroupHeaderGradientDark { get; }
		internal abstract Color[] OutlookNavPaneHotGroupHeaderForecolor { get; }
		internal abstract Color[] OutlookNavPaneHotLabelItemGradientLight { get; }
		internal abstract Color[] OutlookNavPaneHotLabelItemGradientDark { get; }
		internal abstract Color[] OutlookNavPaneHotOverflowButtonGradientLight { get; }
		internal abstract Color[] OutlookNavPaneHotOverflowButtonGradientDark { get; }
		internal abstract Color[] OutlookNavPaneHotSelectedGroupHeaderGradientLight { get; }
		internal abstract Color[] OutlookNavPaneHotSelectedGroupHeaderGradientDark { get; }
		internal abstract Color[] OutlookNavPaneHotSelectedGroupHeaderForecolor { get; }
		internal abstract Color[] OutlookNavPaneItemAreaBackcolor { get; }
		internal abstract Color[] OutlookNavPaneOverflowButtonBackcolor { get; }
		internal abstract Color[] OutlookNavPanePressedGroupHeaderGradientLight { get; }
		internal abstract Color[] OutlookNavPanePressedGroupHeaderGradientDark { get; }
		internal abstract Color[] OutlookNavPanePressedGroupHeaderForecolor { get; }
		internal abstract Color[] OutlookNavPanePressedOverflowButtonGradientLight { get; }
		internal abstract Color[] OutlookNavPanePressedOverflowButtonGradientDark { get; }
		internal abstract Color[] OutlookNavPaneSelectedGroupHeaderGradientLight { get; }
		internal abstract Color[] OutlookNavPaneSelectedGroupHeaderGradientDark { get; }
		internal abstract Color[] OutlookNavPaneSelectedGroupHeaderForecolor { get; }
		internal abstract Color[] OutlookNavPaneSelectedOverflowButtonGradientLight { get; }
		internal abstract Color[] OutlookNavPaneSelectedOverflowButtonGradientDark { get; }
		internal abstract Color[] OutlookNavPaneSplitterGradientLight { get; }
		internal abstract Color[] OutlookNavPaneSplitterGradientDark { get; }
		internal abstract Color[] OutlookNavPaneSplitterDarkSquare { get; }
		internal abstract Color[] OutlookNavPaneSplitterLightSquare { get; }
		internal abstract Color[] OutlookNavPaneSplitterMiddleSquare { get; }
		internal abstract Color[] OutlookNavPaneLabelItemGradientLight { get; }
		internal abstract Color[] OutlookNavPaneLabelItemGradientDark { get; }
		internal abstract Color[] OutlookNavPaneItemWithNoImageForeColor { get; }
		internal abstract Color[] PopupMenuBorder { get; }
		internal abstract Color[] PopupMenuToolOpenForecolor { get; }
		internal abstract Color[] PopupMenuToolOpenGradientDark { get; }
		internal abstract Color[] PopupMenuToolOpenGradientLight { get; }
		internal abstract Color[] PressedGradientDark { get; }
		internal abstract Color[] PressedGradientLight { get; }
		internal abstract Color[] QuickCustomizeForecolor { get; }
		internal abstract Color[] QuickCustomizeGradientDark { get; }
		internal abstract Color[] QuickCustomizeGradientLight { get; }
		internal abstract Color[] QuickCustomizeOpenFloating { get; }
		internal abstract Color[] QuickCustomizeOpenGradientDark { get; }
		internal abstract Color[] QuickCustomizeOpenGradientLight { get; }
		internal abstract Color[] SeparatorDark { get; }
		internal abstract Color[] SeparatorLight { get; }
		internal abstract Color[] TaskPaneActiveCaptionDark { get; }
		internal abstract Color[] TaskPaneActiveCaptionLight { get; }
		internal abstract Color[] TaskPaneBorder { get; }
		internal abstract Color[] TaskPaneContentArea { get; }
		internal abstract Color[] TaskPaneNavigationArea { get; }
		internal abstract Color[] TaskPaneNavigationToolSeparatorDark { get; }
		internal abstract Color[] TaskPaneNavigationToolSeparatorLight { get; }
		internal abstract Color[] TaskPaneScrollButton { get; }
		internal abstract Color[] TaskPaneScrollButtonBorder { get; }
		internal abstract Color[] TearawayStrip { get; }
		internal abstract Color[] ToolbarCornerShadowDark { get; }
		internal abstract Color[] ToolbarCornerShadowLight { get; }
		internal abstract Color[] ToolbarCornerShadowMedium { get; }
		internal abstract Color[] ToolbarGradientDark { get; }
		internal abstract Color[] ToolbarGradientLight { get; }
		internal abstract Color[] ToolbarUnderline { get; }
		internal abstract Color[] ToolBorder { get; }
		internal abstract Color[] ToolBorderHighlight { get; }
		internal abstract Color[] ToolBorderMouseDown { get; }
		internal abstract Color[] ToolDisabledForecolor { get; }
		internal abstract Color[] ToolForecolor { get; }
		internal abstract Color[] ToolHighlightForecolor { get; }
		internal abstract Color[] ToolHighlightPressedForecolor { get; }
		internal abstract Color[] ToolTipBorder { get; }
		internal abstract Color[] ToolTipForecolor { get; }
		internal abstract Color[] ToolTipGradientDark { get; }
		internal abstract Color[] ToolTipGradientLight { get; }

		/// <summary>
		/// These members are declared public, but the internal class still limits who can reach
		/// them. They use the same one-color-per-scheme indexing as the members above. Of these,
		/// InitializeCustomColors fills the custom slot for OfficeNavBarBackColor through
		/// OfficeNavBarPeekBorderColor in declaration order.
		/// </summary>
		public abstract Color[] OfficeNavBarBackColor { get; }
		public abstract Color[] OfficeNavBarForeColor { get; }
		public abstract Color[] OfficeNavBarItemSelectedForeColor { get; }
		public abstract Color[] OfficeNavBarItemHotTrackedForeColor { get; }
		public abstract Color[] OfficeNavBarItemPressedForeColor { get; }
		public abstract Color[] OfficeNavBarPeekBackColor { get; }
		public abstract Color[] OfficeNavBarPeekBorderColor { get; }
		public abstract Color[] OfficeNavBarMenuBackColor { get; }
		public abstract Color[] OfficeNavBarMenuForeColor { get; }
		public abstract Color[] OfficeNavBarMenuBorderColor { get; }
		public abstract Color[] OfficeNavBarMenuSeparatorColor { get; }
		public abstract Color[] OfficeNavBarHotTrackedMenuItemBackColor { get; }
		public abstract Color[] OfficeNavBarHotTrackedMenuItemBackColor2 { get; }
		public abstract Color[] OfficeNavBarHotTrackedMenuItemForeColor { get; }
		public abstract Color[] OfficeNavBarHotTrackedMenuItemBorderColor { get; }
		public abstract Color[] OfficeNavBarHotTrackedMenuItemBorderColor2 { get; }


		/// <summary>
		/// Returns the color an element gets in a derived scheme. It takes the entry at
		/// colorSchemeIndex, passes each of its red, green and blue with the matching channel of
		/// baseColor through the int overload below, and keeps the entry's alpha. A null array
		/// throws NullReferenceException, and an index outside the array throws
		/// IndexOutOfRangeException.
		/// </summary>
		protected static Color AdjustColor(Color[] colorArray, int colorSchemeIndex, Color baseColor)
		{
			// This read happens before the empty check, so an out-of-range colorSchemeIndex fails
			// even when no tint is requested; colorArray must be at least colorSchemeIndex + 1
			// long.
			Color color = colorArray[colorSchemeIndex];

			// Color.IsEmpty is true only for Color.Empty, not for Color.Transparent or black, so
			// only an unset blend color skips the adjustment. InitializeCustomColors called with
			// Color.Empty therefore copies the source scheme's colors into the custom slot
			// unchanged.
			if ( baseColor.IsEmpty )
				return color;

			// The byte channels widen to int, so these calls resolve to the private int overload
			// rather than recursing into this Color overload.
			int r = AdjustColor(color.R, baseColor.R);
			int g = AdjustColor(color.G, baseColor.G);
			int b = AdjustColor(color.B, baseColor.B);

			// Masking with 0xFF keeps only the low eight bits, so each argument stays inside the 0
			// to 255 range that Color.FromArgb accepts, where it would otherwise throw
			// ArgumentException. Out-of-range values wrap instead of clamping: if the adjustment
			// gives 300, 128 and -10 for a fully opaque entry, the result is FromArgb(255, 44,
			// 128, 246). Alpha is copied from the scheme color, so a translucent entry stays
			// translucent after tinting.
			return Color.FromArgb( color.A, r & 0xFF, g & 0xFF, b & 0xFF );
		}

		/// <summary>
		/// Gives the Color overload a short name for the per-channel adjustment. The result is
		/// whatever Office2007ColorTable.AdjustColor returns for the two channel values, and the
		/// caller masks it to eight bits.
		/// </summary>
		private static int AdjustColor(int startValue, int baseValue)
		{
			return Office2007ColorTable.AdjustColor( startValue, baseValue );
		}

        /// <summary>
        /// Builds the custom scheme at customSchemeIndex by tinting each listed element's
        /// colorSchemeIndex entry with blendColor. Each statement reads the source slot before
        /// writing the custom slot of the same array. Passing the same index for both therefore
        /// tints that scheme in place, and calling again would tint the already tinted colors a
        /// second time. Being virtual, it can be overridden, and an override that still wants these
        /// elements must call the base. An index outside any array's bounds throws partway through,
        /// and elements already written stay changed.
        /// </summary>
        internal virtual void InitializeCustomColors(int customSchemeIndex, int colorSchemeIndex, Color blendColor)
		{
			// For example, with colorSchemeIndex 0 and customSchemeIndex 3,
			// DockAreaGradientDark[3] receives DockAreaGradientDark[0] tinted by blendColor. With
			// blendColor empty, it receives an exact copy of entry 0.
			DockAreaGradientDark[customSchemeIndex] = AdjustColor( this.DockAreaGradientDark, colorSchemeIndex, blendColor );
			DockAreaGradientLight[customSchemeIndex] = AdjustColor( this.DockAreaGradientLight, colorSchemeIndex, blendColor );
			// The order of these statements does not affect the result as long as each property
			// returns its own array, because each statement reads and writes only that element's
			// array. If two properties shared one array, the later statement would overwrite the
			// earlier custom entry.
			FloatingControlContainerToolbar[customSchemeIndex] = AdjustColor( this.FloatingControlContainerToolbar, colorSchemeIndex, blendColor );
			FloatingToolbarCaption[customSchemeIndex] = AdjustColor( this.FloatingToolbarCaption, colorSchemeIndex, blendColor );
			FloatingToolbarCaptionText[customSchemeIndex] = AdjustColor( this.FloatingToolbarCaptionText, colorSchemeIndex, blendColor );
			GrabHandleDarkSquare[customSchemeIndex] = AdjustColor( this.GrabHandleDarkSquare, colorSchemeIndex, blendColor );
			GrabHandleLightSquare[customSchemeIndex] = AdjustColor( this.GrabHandleLightSquare, colorSchemeIndex, blendColor );
			HighlightMouseDownGradientDark[customSchemeIndex] = AdjustColor( this.HighlightMouseDownGradientDark, colorSchemeIndex, blendColor );
			HighlightMouseDownGradientLight[customSchemeIndex] = AdjustColor( this.HighlightMouseDownGradientLight, colorSchemeIndex, blendColor );
			HighlightNotPressedGradientDark[customSchemeIndex] = AdjustColor( this.HighlightNotPressedGradientDark, colorSchemeIndex, blendColor );
			HighlightNotPressedGradientLight[customSchemeIndex] = AdjustColor( this.HighlightNotPressedGradientLight, colorSchemeIndex, blendColor );
			HighlightNotPressedTaskPaneNavigationAreaButton[customSchemeIndex] = AdjustColor( this.HighlightNotPressedTaskPaneNavigationAreaButton, colorSchemeIndex, blendColor );
			HighlightPopupMenuItem[customSchemeIndex] = AdjustColor( this.HighlightPopupMenuItem, colorSchemeIndex, blendColor );
			HighlightPressedGradientDark[customSchemeIndex] = AdjustColor( this.HighlightPressedGradientDark, colorSchemeIndex, blendColor );
			HighlightPressedGradientLight[customSchemeIndex] = AdjustColor( this.HighlightPressedGradientLight, colorSchemeIndex, blendColor );
			HighlightPressedTaskPaneNavigationAreaButton[customSchemeIndex] = AdjustColor( this.HighlightPressedTaskPaneNavigationAreaButton, colorSchemeIndex, blendColor );
			HighlightQuickCustomizeFloating[customSchemeIndex] = AdjustColor( this.HighlightQuickCustomizeFloating, colorSchemeIndex, blendColor );
			HighlightQuickCustomizeGradientDark[customSchemeIndex] = AdjustColor( this.HighlightQuickCustomizeGradientDark, colorSchemeIndex, blendColor );
			HighlightQuickCustomizeGradientLight[customSchemeIndex] = AdjustColor( this.HighlightQuickCustomizeGradientLight, colorSchemeIndex, blendColor );
			HighlightTaskPaneScrollButton[customSchemeIndex] = AdjustColor( this.HighlightTaskPaneScrollButton, colorSchemeIndex, blendColor );
			HighlightTaskPaneScrollButtonBorder[customSchemeIndex] = AdjustColor( this.HighlightTaskPaneScrollButtonBorder, colorSchemeIndex, blendColor );
			MainMenuBarGradientDark[customSchemeIndex] = AdjustColor( this.MainMenuBarGradientDark, colorSchemeIndex, blendColor );
			MainMenuBarGradientLight[customSchemeIndex] = AdjustColor( this.MainMenuBarGradientLight, colorSchemeIndex, blendColor );
			// Forecolors are tinted with the same blendColor as the backgrounds, so text and fill
			// shift together in a custom scheme rather than keeping the source scheme's text
			// colors.
			MainMenuToolForecolor[customSchemeIndex] = AdjustColor( this.MainMenuToolForecolor, colorSchemeIndex, blendColor );
			MainMenuToolDisabledForecolor[customSchemeIndex] = AdjustColor( this.MainMenuToolDisabledForecolor, colorSchemeIndex, blendColor );
			MainMenuToolHighlightForecolor[customSchemeIndex] = AdjustColor( this.MainMenuToolHighlightForecolor, colorSchemeIndex, blendColor );
			MainMenuToolHighlightPressedForecolor[customSchemeIndex] = AdjustColor( this.MainMenuToolHighlightPressedForecolor, colorSchemeIndex, blendColor );
			MenuDroppedBackColor[customSchemeIndex] = AdjustColor( this.MenuDroppedBackColor, colorSchemeIndex, blendColor );
			MenuExpandButtonGradientDark[customSchemeIndex] = AdjustColor( this.MenuExpandButtonGradientDark, colorSchemeIndex, blendColor );
			MenuExpandButtonGradientLight[customSchemeIndex] = AdjustColor( this.MenuExpandButtonGradientLight, colorSchemeIndex, blendColor );
			MenuIconAreaExpandedGradientDark[customSchemeIndex] = AdjustColor( this.MenuIconAreaExpandedGradientDark, colorSchemeIndex, blendColor );
			MenuIconAreaExpandedGradientLight[customSchemeIndex] = AdjustColor( this.MenuIconAreaExpandedGradientLight, colorSchemeIndex, blendColor );
			MenuIconAreaGradientDark[customSchemeIndex] = AdjustColor( this.MenuIconAreaGradientDark, colorSchemeIndex, blendColor );
			MenuIconAreaGradientLight[customSchemeIndex] = AdjustColor( this.MenuIconAreaGradientLight, colorSchemeIndex, blendColor );
			MenuItemCheckmark[customSchemeIndex] = AdjustColor( this.MenuItemCheckmark, colorSchemeIndex, blendColor );
			MenuItemCheckmarkHighlight[customSchemeIndex] = AdjustColor( this.MenuItemCheckmarkHighlight, colorSchemeIndex, blendColor );
			PopupMenuBorder[customSchemeIndex] = AdjustColor( this.PopupMenuBorder, colorSchemeIndex, blendColor );
			PopupMenuToolOpenForecolor[customSchemeIndex] = AdjustColor( this.PopupMenuToolOpenForecolor, colorSchemeIndex, blendColor );
			PopupMenuToolOpenGradientDark[customSchemeIndex] = AdjustColor( this.PopupMenuToolOpenGradientDark, colorSchemeIndex, blendColor );
			PopupMenuToolOpenGradientLight[customSchemeIndex] = AdjustColor( this.PopupMenuToolOpenGradientLight, colorSchemeIndex, blendColor );
			PressedGradientDark[customSchemeIndex] = AdjustColor( this.PressedGradientDark, colorSchemeIndex, blendColor );
			PressedGradientLight[customSchemeIndex] = AdjustColor( this.PressedGradientLight, colorSchemeIndex, blendColor );
			QuickCustomizeForecolor[customSchemeIndex] = AdjustColor( this.QuickCustomizeForecolor, colorSchemeIndex, blendColor );
			QuickCustomizeGradientDark[customSchemeIndex] = AdjustColor( this.QuickCustomizeGradientDark, colorSchemeIndex, blendColor );
			QuickCustomizeGradientLight[customSchemeIndex] = AdjustColor( this.QuickCustomizeGradientLight, colorSchemeIndex, blendColor );
			QuickCustomizeOpenFloating[customSchemeIndex] = AdjustColor( this.QuickCustomizeOpenFloating, colorSchemeIndex, blendColor );
			QuickCustomizeOpenGradientDark[customSchemeIndex] = AdjustColor( this.QuickCustomizeOpenGradientDark, colorSchemeIndex, blendColor );
			QuickCustomizeOpenGradientLight[customSchemeIndex] = AdjustColor( this.QuickCustomizeOpenGradientLight, colorSchemeIndex, blendColor );
			SeparatorDark[customSchemeIndex] = AdjustColor( this.SeparatorDark, colorSchemeIndex, blendColor );
			SeparatorLight[customSchemeIndex] = AdjustColor( this.SeparatorLight, colorSchemeIndex, blendColor );
			TaskPaneActiveCaptionDark[customSchemeIndex] = AdjustColor( this.TaskPaneActiveCaptionDark, colorSchemeIndex, blendColor );
			TaskPaneActiveCaptionLight[customSchemeIndex] = AdjustColor( this.TaskPaneActiveCaptionLight, colorSchemeIndex, blendColor );
			TaskPaneBorder[customSchemeIndex] = AdjustColor( this.TaskPaneBorder, colorSchemeIndex, blendColor );
			TaskPaneContentArea[customSchemeIndex] = AdjustColor( this.TaskPaneContentArea, colorSchemeIndex, blendColor );
			TaskPaneNavigationArea[customSchemeIndex] = AdjustColor( this.TaskPaneNavigationArea, colorSchemeIndex, blendColor );
			TaskPaneNavigationToolSeparatorDark[customSchemeIndex] = AdjustColor( this.TaskPaneNavigationToolSeparatorDark, colorSchemeIndex, blendColor );
			TaskPaneNavigationToolSeparatorLight[customSchemeIndex] = AdjustColor( this.TaskPaneNavigationToolSeparatorLight, colorSchemeIndex, blendColor );
			TaskPaneScrollButton[customSchemeIndex] = AdjustColor( this.TaskPaneScrollButton, colorSchemeIndex, blendColor );
			TaskPaneScrollButtonBorder[customSchemeIndex] = AdjustColor( this.TaskPaneScrollButtonBorder, colorSchemeIndex, blendColor );
			TearawayStrip[customSchemeIndex] = AdjustColor( this.TearawayStrip, colorSchemeIndex, blendColor );
			ToolbarCornerShadowDark[customSchemeIndex] = AdjustColor( this.ToolbarCornerShadowDark, colorSchemeIndex, blendColor );
			ToolbarCornerShadowLight[customSchemeIndex] = AdjustColor( this.ToolbarCornerShadowLight, colorSchemeIndex, blendColor );
			ToolbarCornerShadowMedium[customSchemeIndex] = AdjustColor( this.ToolbarCornerShadowMedium, colorSchemeIndex, blendColor );
			ToolbarGradientDark[customSchemeIndex] = AdjustColor( this.ToolbarGradientDark, colorSchemeIndex, blendColor );
			ToolbarGradientLight[customSchemeIndex] = AdjustColor( this.ToolbarGradientLight, colorSchemeIndex, blendColor );
			ToolbarUnderline[customSchemeIndex] = AdjustColor( this.ToolbarUnderline, colorSchemeIndex, blendColor );
			ToolBorder[customSchemeIndex] = AdjustColor( this.ToolBorder, colorSchemeIndex, blendColor );
			ToolBorderHighlight[customSchemeIndex] = AdjustColor( this.ToolBorderHighlight, colorSchemeIndex, blendColor );
			ToolBorderMouseDown[customSchemeIndex] = AdjustColor( this.ToolBorderMouseDown, colorSchemeIndex, blendColor );
			ToolDisabledForecolor[customSchemeIndex] = AdjustColor( this.ToolDisabledForecolor, colorSchemeIndex, blendColor );
			ToolForecolor[customSchemeIndex] = AdjustColor( this.ToolForecolor, colorSchemeIndex, blendColor );
			ToolHighlightForecolor[customSchemeIndex] = AdjustColor( this.ToolHighlightForecolor, colorSchemeIndex, blendColor );
			ToolHighlightPressedForecolor[customSchemeIndex] = AdjustColor( this.ToolHighlightPressedForecolor, colorSchemeIndex, blendColor );
			ToolTipBorder[customSchemeIndex] = AdjustColor( this.ToolTipBorder, colorSchemeIndex, blendColor );
			ToolTipForecolor[customSchemeIndex] = AdjustColor( this.ToolTipForecolor, colorSchemeIndex, blendColor );
			ToolTipGradientDark[customSchemeIndex] = AdjustColor( this.ToolTipGradientDark, colorSchemeIndex, blendColor );
			ToolTipGradientLight[customSchemeIndex] = AdjustColor( this.ToolTipGradientLight, colorSchemeIndex, blendColor );

			// The navigation bar elements follow the same pattern with the same two indices, so
			// their arrays also have to be long enough to hold customSchemeIndex.
			OfficeNavBarBackColor[customSchemeIndex] = AdjustColor( this.OfficeNavBarBackColor, colorSchemeIndex, blendColor );
			OfficeNavBarForeColor[customSchemeIndex] = AdjustColor( this.OfficeNavBarForeColor, colorSchemeIndex, blendColor );
			OfficeNavBarItemSelectedForeColor[customSchemeIndex] = AdjustColor( this.OfficeNavBarItemSelectedForeColor, colorSchemeIndex, blendColor );
			OfficeNavBarItemHotTrackedForeColor[customSchemeIndex] = AdjustColor( this.OfficeNavBarItemHotTrackedForeColor, colorSchemeIndex, blendColor );
			OfficeNavBarItemPressedForeColor[customSchemeIndex] = AdjustColor( this.OfficeNavBarItemPressedForeColor, colorSchemeIndex, blendColor );
			OfficeNavBarPeekBackColor[customSchemeIndex] = AdjustColor( this.OfficeNavBarPeekBackColor, colorSchemeIndex, blendColor );
			OfficeNavBarPeekBorderColor[customSchemeIndex] = AdjustColor( this.OfficeNavBarPeekBorderColor, colorSchemeIndex, blendColor );

		}
	}
}
