/*
 * Covers the parts of the tab manager that depend on orientation and layout. It works out whether
 * tabs and text are vertical or rotated, the smallest tab width allowed, the size of the buttons,
 * whether a scroll button can act and what text it shows. It also finds the first tab on the row
 * above in multi-row layouts and tracks the hot-tracked tab and when close buttons show.
 * DrawTabBorders picks a drawing routine for each TabStyle, restores any Graphics settings it
 * changes, and returns false only for Flat tabs with no tab beside them and for styles it does not
 * handle. Several virtual hooks and factory methods can be overridden by derived managers. The
 * shared state it reads or changes is hotTrackTabItem, selectedTabItem, scrollBarInfo,
 * tabGroupUIElement and cachedTabRowHeight.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.IGControls;
using System.Collections.Generic;

#endregion // Using directives

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Class used to encapsulate specific behaviors of UltraTabs (i.e. multi-row tabs, scrolling, etc...).
    /// </summary>
    public partial class TabManager : SubObjectBase, IToolTipItem
    {
        #region Properties

        #region Protected Properties

        #region IsVerticalTab

		/// <summary>
		/// Returns true if the TabOrientation is left or right.
		/// </summary>
        protected internal bool IsVerticalTab
        {
            // Only the four Left* and Right* orientations count as vertical. Top*, Bottom* and any
            // other resolved value fall through to false.
            get
            {
                switch (this.TabOrientationResolved)
                {
                    case TabOrientation.LeftTop:
                    case TabOrientation.LeftBottom:
                    case TabOrientation.RightTop:
                    case TabOrientation.RightBottom:
                        return true;
                }

                return false;
            }
        }
        #endregion //IsVerticalTab

        #region IsVerticalText

        /// <summary>
        /// Returns true if the TextOrientation is vertical. 
        /// </summary>
        protected internal bool IsVerticalText
        {
            get
            {
                // HorizontalPlus90 and HorizontalPlus270 both run text along the tab's long side.
                // HorizontalPlus270 is also reported by IsRotatedText, so both flags can be true
                // together.
                TextOrientation textOrientation = this.TextOrientationResolved;
                switch (textOrientation)
                {
                    case TextOrientation.HorizontalPlus90:
                    case TextOrientation.HorizontalPlus270:
                        return true;
                }
                return false;
            }
        } 
        #endregion // IsVerticalText

        #region IsRotatedText

        /// <summary>
        /// Returns true if the TextOrientation is rotated 180 degrees (upside down) 
        /// </summary>
        protected internal bool IsRotatedText
        {
            get
            {
                // HorizontalPlus180 and HorizontalPlus270 count as rotated. HorizontalPlus90 does
                // not.
                TextOrientation textOrientation = this.TextOrientationResolved;
                switch (textOrientation)
                {
                    case TextOrientation.HorizontalPlus180:
                    case TextOrientation.HorizontalPlus270:
                        return true;
                }
                return false;
            }
        } 
        #endregion IsRotatedText

        #region MinTabWidthResolved

        /// <summary>
        /// Returns MinTabWidth with InterTabSpacing taken into consideration. 
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note: </b>InterTabSpacing can override the specified MinTabWidth!</p>
        /// </remarks>
        internal int MinTabWidthResolved
		{
            get 
            {
                // A MinTabWidth of zero or less is replaced by 6 before the spacing check.
                int minTabWidth = this.tabProvider.MinTabWidth;

                if (minTabWidth <= 0)
                    minTabWidth = 6;

                // Only negative spacing (overlapping tabs) can raise the minimum, so each tab
                // keeps at least 2 pixels beyond the overlap. For example, MinTabWidth 0 and
                // spacing -10 gives 6 + -10 = -4, which is below 2, so the result becomes 2 -
                // (-10) = 12. MinTabWidth 20 with spacing -5 gives 15 and stays 20.
                int interTabSpacing = this.InterTabSpacingResolved;
                if (interTabSpacing < 0 && minTabWidth + interTabSpacing < 2)
                    minTabWidth = 2 - interTabSpacing;

                return minTabWidth;
            }
		}
        #endregion //MinTabWidthResolved

        #endregion //Protected Properties
		
		#endregion //Properties

		#region Methods

        #region Internal Methods

		#region GetFirstTabOnPreviousRow
		internal ITabItem GetFirstTabOnPreviousRow(ITabItem firstTabOnRow)
		{
			// Row numbers are compared against 1 and TabRowCount elsewhere in this class, so the
			// row above row r is r - 1. When there are fewer than two rows there is no other row,
			// and the method returns null.
			int rows = this.TabRowCount;

			// if Not tabs or only 1 Row of tabs
			if (rows < 2)
				return null;

			int previousRow = GetTabItemRowNumber(firstTabOnRow) - 1;
			// The search starts just before the given tab's Index, which is used as its position
			// in TabProvider.Tabs, because tabs on earlier rows come before it.
			int startIndex = firstTabOnRow.Index - 1;
			IList tabs = this.TabProvider.Tabs;

			// if on the 1st row and set to wrap tabs
			if (previousRow <= 0 && this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap)
			{
				// With wrapping, going up from the first row moves to the last row, and the search
				// starts from the end of the list. Without wrapping, previousRow stays 0 and the
				// loop looks for tabs on row 0.
				previousRow = this.TabRowCount;
				startIndex = tabs.Count - 1;
			}

			// Searching backwards, the last visible tab found on the target row (its first tab) is
			// returned. Tabs that are null or hidden are skipped.
			ITabItem firstTab = null;
			// The loop runs all the way down to index 0 and overwrites firstTab on each match, so
			// the match with the lowest index wins. For example, if row 2 holds indices 3 to 5 and
			// the start is index 5, the matches are 5, then 4, then 3, and tab 3 is returned.
			for (int i = startIndex; i >= 0; i--)
			{
				ITabItem tab = tabs[i] as ITabItem;

				if (tab != null && tab.Visible && this.GetTabItemRowNumber(tab) == previousRow)
					firstTab = tab;
			}

			return firstTab;
		}
		#endregion // GetFirstTabOnPreviousRow

		#region RemoveTabPadding

		internal void RemoveTabPadding( ref Rectangle rect )
		{
			// Inflating by negative amounts shrinks the rectangle on both sides of each axis.
			// Padding of 4x2 turns (0,0,100,20) into (4,2,92,16).
			Size padding = this.TabProvider.TabPadding;
			rect.Inflate( -padding.Width, -padding.Height );
		}

		#endregion // RemoveTabPadding

		#region SetHotTrackTab

        internal void SetHotTrackTabItem(ITabItem tabItem)
        {
            // Only an enabled tab becomes the hot tracked tab; otherwise newTab stays null.
            ITabItem newTab = null;
            // A null or disabled tab clears hot tracking instead of being stored.
            if (tabItem != null && tabItem.Enabled)
                newTab = tabItem;

            // Child elements are marked dirty only when the hot tab actually changes and the
            // highlight element is in use. This avoids a repaint on every mouse move over the same
            // tab.
            if (newTab != this.hotTrackTabItem)
            {
                this.hotTrackTabItem = newTab;

                if (this.tabGroupUIElement != null && this.UsesTabHighlightElement)
                    this.tabGroupUIElement.DirtyChildElements(true);
            }
        }
		#endregion // SetHotTrackTab

		#region ShowCloseButton

        internal bool ShowCloseButton(ITabItem tab)
        {
            // CanShowCloseButton runs first and gets the final say. A null tab that passes it
            // shows the button, because there is no tab state to test.
            if (!this.CanShowCloseButton(tab))
                return false;

            if (tab == null)
                return true;

            TabCloseButtonVisibility value = this.GetCloseButtonVisibilityResolved(tab);

            // Only the two WhenSelected values depend on tab state. Every other resolved
            // visibility falls to the final return true.
            if (value == TabCloseButtonVisibility.WhenSelected || value == TabCloseButtonVisibility.WhenSelectedOrHotTracked)
            {
                TabState state = this.TabProvider.GetTabItemState(tab);

                // TabState is tested as a bit mask because one state can carry several flags at
                // once, such as Selected together with Hot.
                if ((state & TabState.Selected) == TabState.Selected)
                    return true;
                else
                {
                    if (value == TabCloseButtonVisibility.WhenSelectedOrHotTracked && (state & TabState.Hot) == TabState.Hot)
                        return true;
                }

                return false;
            }

            return true;
        }

		#endregion //ShowCloseButton

		#region ShowTabListContextMenu
        internal void ShowTabListContextMenu(System.Windows.Forms.Control control, System.Drawing.Point pointToShowMenu)
        {
            // RightToLeft is copied from the hosting control before the menu is shown, so the menu
            // lays out the same way as its owner.
            this.TabListContextMenu.RightToLeft = control.RightToLeft;
            this.TabListContextMenu.Show(control, pointToShowMenu);
            // The tab list menu items are disposed right after Show returns.
            DisposeTabListMenuItems(true);
        }
		#endregion // ShowTabListContextMenu

		#region GetSpinScrollButtonText

        internal string GetSpinScrollButtonText(SpinScrollButtonUIElement scrollButton)
        {
            // GetScrollType maps the button's direction and spin type to a scroll action, and each
            // action has its own localized resource string. Any unmapped action returns an empty
            // string.
            switch (this.GetScrollType(scrollButton.Direction, scrollButton.SpinButtonType))
            {
                case ScrollType.First:
                    return SR.GetString("TabManagerScrollFirst");
                case ScrollType.Last:
                    return SR.GetString("TabManagerScrollLast");
                case ScrollType.Next:
                    return SR.GetString("TabManagerScrollNext");
                case ScrollType.Previous:
                    return SR.GetString("TabManagerScrollPrevious");
                case ScrollType.NextPage:
                    return SR.GetString("TabManagerScrollNextPage");
                case ScrollType.PreviousPage:
                    return SR.GetString("TabManagerScrollPreviousPage");
                default:
                    return string.Empty;
            }
        }
        #endregion //GetSpinScrollButtonText

        #endregion //Internal Methods

        #region Protected Methods

		#region AutoSelectTab

		/// <summary>
		/// Selects the tab that was sent in.
		/// </summary>
		/// <param name="tab">Tab to be activated.</param>
        protected internal virtual void AutoSelectTab(ITabItem tab)
        {
            // A null tab is ignored. Otherwise selection goes through the SelectedTabItem property
            // and not the field.
            if (tab != null)
            {
                this.SelectedTabItem = tab;
            }
        }
		#endregion //AutoSelectTab

		#region ButtonSize

		/// <summary>
		/// Returns the size of the buttons (close, new, and scroll buttons)
		/// </summary>
        protected internal virtual Size ButtonSize
        {
            get
            {
                // A null look is passed on when there is no scroll bar info or its look has not
                // been allocated. The resolved sizes then come from ComponentRole alone.
                ScrollBarLook scrollBarLook = this.scrollBarInfo != null ? this.scrollBarInfo.GetScrollBarLookIfAllocated() : null;

                // The button width is the horizontal scroll bar's height, and the button height is
                // the vertical scroll bar's width. This sizes the buttons to match the scroll bar
                // metrics before any touch-mode adjustment.
                Size buttonSize = new Size(ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, this.ComponentRole ), 
                    ScrollBarLook.GetVerticalScrollBarWidthResolved( scrollBarLook, this.ComponentRole ) );

				buttonSize = this.AdjustForTouchMode(buttonSize);

                return buttonSize;
            }
        }
		#endregion //ButtonSize

		#region CanCloseTab

		/// <summary>
		/// Returns true if the tab can be closed.
		/// </summary>
		/// <param name="tab">Tab that needs to be checked.</param>
        protected internal virtual bool CanCloseTab(ITabItem tab)
        {
            // The base manager lets every tab close. Derived managers can override this to refuse
            // some tabs.
            return true;
        }

		#endregion //CanCloseTab

		#region CanSpin

		/// <summary>
		/// Returns true when the TabManager can scroll the tabs.
		/// </summary>
        protected internal virtual bool CanSpin(System.Windows.Forms.ScrollButton direction, SpinButtonTypes spinButtonType)
        {
            // if there are no tab items there is no way to scroll
            if (this.FirstDisplayedTabItem == null)
                return false;

            // This decides which end of the tab strip the button moves toward. All the checks
            // below ask whether that end has already been reached.
            bool scrollingBack = this.IsScrollBackButton(direction);

            // In multi-row mode the test is based on the row of the first displayed tab. For
            // example, with 3 rows and the first displayed tab on row 3, ScrollRow disables
            // forward scrolling but allows backward scrolling.
            if (this.IsMultiRowTabStyle)
			{
                switch (this.MultiRowSelectionStyleResolved)
                {
                    case MultiRowSelectionStyle.ScrollRow:
                        return scrollingBack ? this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != 1 : this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != this.TabRowCount;
                    case MultiRowSelectionStyle.ScrollRowWrap:
                        switch (spinButtonType)
                        {
                            case SpinButtonTypes.NextOrPreviousPage:
                            case SpinButtonTypes.NextOrPreviousItem:
                                // With ScrollRowWrap, item and page buttons never reach an end
                                // because they wrap. They are enabled whenever some rows are
                                // hidden, for example 4 rows with 2 visible.
                                return this.TabRowCount > this.VisibleTabRowCount;
                            case SpinButtonTypes.FirstOrLast:
                                return scrollingBack ? this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != 1 : this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != this.TabRowCount;
                            default:
                                break;
                        }
                        // Spin types not listed above, and selection styles other than the two
                        // handled here, fall through to the single-row test below.
                        break;
                }
			}

            // if the first or last visible tab is already in view there is no way to scroll
            if (scrollingBack)
                return !this.IsTabItemInView(this.FirstVisibleTabItem);
            else
                return !this.IsTabItemInView(this.LastVisibleTabItem);
        }
		#endregion //CanSpin

		#region CloseButtonClick

		/// <summary>
		/// Called when the Close button has been pressed.
		/// </summary>
		/// <param name="tab">Tab that has the close button.</param>
		/// <param name="reason">Reason code for the close request.</param>
        protected internal virtual void CloseButtonClick(ITabItem tab, TabCloseReason reason)
        {
            // This method left intentionally blank
        }
		#endregion //CloseButtonClick

		#region NewTabButtonClick

		/// <summary>
		/// Called when the New Tab button is clicked.
		/// </summary>
		protected internal virtual void NewTabButtonClick()
        {
            // This method left intentionally blank
        }
		#endregion //NewTabButtonClick

		#region Additional Methods

		#region CreateNewTabAreaElement

		/// <summary>
		/// Creates and returns a TabGroupUIElement for this TabManager.
		/// </summary>
		/// <returns>A TabGroupUIElement.</returns>
        protected virtual TabGroupUIElement CreateNewTabAreaElement(UIElement parentElement)
        {
            // Derived managers can return their own TabGroupUIElement subclass for the given
            // parent.
            return new TabGroupUIElement(parentElement, this);
        }

		#endregion //CreateNewTabAreaElement

		#region CreateDragManager

		/// <summary>
		/// Creates and returns a TabDragManager for this TabManager.
		/// </summary>
		/// <returns>A TabDragManager.</returns>
        protected virtual TabDragManager CreateDragManager()
        {
            // Derived managers can override this to supply a custom drag manager bound to this
            // TabManager.
            return new TabDragManager(this);
        }

		#endregion //CreateDragManager

		#region CreateScrollBarInfo

		/// <summary>
		/// Creates and returns a ScrollBarInfo for this TabManager.
		/// </summary>
		/// <returns>A ScrollBarInfo.</returns>
        protected virtual ScrollBarInfo CreateScrollBarInfo()
        {
            // The default scroll bar info is horizontal and is created with null arguments.
            return new ScrollBarInfo(null, Orientation.Horizontal, null);
        }

		#endregion //CreateScrollBarInfo

		#region DisplayTabClientEdge

        /// <summary>
        /// Indicates whether the tab client edge should be displayed based upon the style.
        /// </summary>
        protected internal bool DisplayTabClientEdge
        {
            get
            {
                // The styles listed first show the client edge. Default, StateButtons, Wizard and
                // any style not listed here resolve to false.
                switch (this.StyleResolved)
                {
                    case TabStyle.PropertyPage:
                    case TabStyle.PropertyPageSelected:
                    case TabStyle.VisualStudio:
                    case TabStyle.Flat:
                    case TabStyle.Excel:
                    case TabStyle.PropertyPageFlat:
                    case TabStyle.PropertyPage2003:
                    case TabStyle.VisualStudio2005:
                    case TabStyle.Office2007Ribbon:
                    case TabStyle.Office2010Ribbon:
                        return true;

                    case TabStyle.Default:
                    case TabStyle.StateButtons:
                    case TabStyle.Wizard:
                        return false;
                }

                return false;
            }
        }
		#endregion //DisplayTabClientEdge

		#region CalculateBorderDrawInfo

        private void CalculateBorderDrawInfo(ref Border3DSide sides, ref Rectangle rect)
        {
            // The rectangle loses 2 pixels at each end of the axis along which tabs are stacked.
            // For example, a horizontal 80x20 tab at Y 0 becomes 80x16 at Y 2, so separators stop
            // short of the tab edges.
            if (this.IsVerticalTab)
                rect.Inflate(-2, 0);
            else
                rect.Inflate(0, -2);

            // The two sides that run along the row are removed, leaving only the sides between
            // neighbouring tabs.
            if (this.IsVerticalTab)
                sides &= ~(Border3DSide.Left | Border3DSide.Right);
            else
                sides &= ~(Border3DSide.Top | Border3DSide.Bottom);

            // One of the two remaining separator sides is then dropped based on which end the tabs
            // are anchored to. A TopLeft tab with all four sides keeps only Right, and a
            // LeftBottom tab keeps only Top.
            switch (this.TabOrientationResolved)
            {
                case TabOrientation.LeftBottom:
                    sides &= ~Border3DSide.Bottom;
                    break;

                case TabOrientation.LeftTop:
                    sides &= ~Border3DSide.Top;
                    break;

                case TabOrientation.RightBottom:
                    sides &= ~Border3DSide.Bottom;
                    break;

                case TabOrientation.RightTop:
                    sides &= ~Border3DSide.Top;
                    break;

                case TabOrientation.TopRight:
                case TabOrientation.BottomRight:
                    sides &= ~Border3DSide.Right;
                    break;

                default:
                    sides &= ~Border3DSide.Left;
                    break;
            }
        }
		#endregion //CalculateBorderDrawInfo

		#region DrawTabBorders

		/// <summary>
		/// Method used to draw tab borders.
		/// </summary>
		/// <param name="tab">Tab to be drawn.</param>
		/// <param name="drawParams">Draw parameters.</param>
        protected internal virtual bool DrawTabBorders(ITabItem tab, ref UIElementDrawParams drawParams)
        {
            // DrawTabBorders returns true when the style has been handled, even when nothing was
            // drawn on purpose. It returns false for a Flat tab with no tab beside it and for
            // styles not covered here.
            TabStyle style = this.StyleResolved;
            Rectangle invalidRect = drawParams.InvalidRect;
            Rectangle elementRect = drawParams.ElementDrawingRect;
            Rectangle rectFull = drawParams.Element.Rect;
            bool rightToLeft = drawParams.RightToLeft;

            switch (style)
            {
                case TabStyle.VisualStudio:
                {
                    UIElement element = drawParams.Element;
                    Border3DSide borderSides = element.BorderSides;

                    // In VisualStudio style, an unselected tab is drawn as a single separator line
                    // in BorderColor. The selected tab gets a raised 3D edge instead.
                    if (tab != this.SelectedTabItem)
                    {
                        ITabItem prevVisibleTab = this.GetPreviousVisibleTabItem(this.SelectedTabItem);
                        // The tab just before the selected one on the same row would draw a
                        // separator against the selected tab's own edge. When the spacing is zero,
                        // that separator is skipped.
                        bool isPrevVisibleTab = prevVisibleTab != null && tab == prevVisibleTab && this.GetTabItemRowNumber(tab) == this.GetTabItemRowNumber(this.SelectedTabItem);
                        int spacing = this.InterTabSpacingResolved;
                        bool isSpacingZero = spacing == 0;

                        // if the 2 tabs are on the same row and there is no space between them, do not draw the border
                        if (isPrevVisibleTab && isSpacingZero)
                            return true;

                        this.CalculateBorderDrawInfo(ref borderSides, ref rectFull);

                        drawParams.DrawBorders(UIElementBorderStyle.Solid, borderSides, drawParams.AppearanceData.BorderColor, rectFull, invalidRect);
                    }
                    else
                    {
                        // 3DBase can be empty, so check it first here.
                        Color color = drawParams.AppearanceData.BorderColor3DBase;
                        if (color == Color.Empty)
                            color = drawParams.AppearanceData.BackColor;

                        // When the base color is exactly the system control color, the system's
                        // dark and light shades are used. Any other color has its shades derived
                        // from it.
                        bool isControl = color == SystemColors.Control;

                        Color coDarkDark = (isControl) ? SystemColors.ControlDarkDark : DrawUtility.DarkDark(color);
                        Color coLightLight = (isControl) ? SystemColors.ControlLightLight : DrawUtility.LightLight(color);

                        // Dark goes on the bottom and right edges and light on the top and left,
                        // limited to whichever of those sides the element actually has.
                        Border3DSide sides = borderSides & (~(Border3DSide.Left | Border3DSide.Top));
                        Border3DSide sideReverse = borderSides & (~(Border3DSide.Bottom | Border3DSide.Right));

                        // When drawing right to left, the light and dark shades are swapped
                        // so that the border "slope" is reversed.
                        if (rightToLeft)
                        {
                            // get dark color light highlight corners
                            Color coTmp = coDarkDark;
                            coDarkDark = coLightLight;
                            coLightLight = coTmp;
                        }

                        drawParams.DrawBorders(UIElementBorderStyle.Solid, sides, coDarkDark, rectFull, invalidRect);
                        drawParams.DrawBorders(UIElementBorderStyle.Solid, sideReverse, coLightLight, rectFull, invalidRect);
                    }

                    return true;
                }
                case TabStyle.Flat:
                {
                    // A Flat tab draws a border only when the next visible tab is in view and on
                    // the same row. It returns false when there is no such neighbour.
                    ITabItem nextVisibleTab = GetNextVisibleTabItem(tab);

                    bool noAdjacentTab = (nextVisibleTab == null || 
                                            !IsTabItemInView(nextVisibleTab, false) ||
                                            GetTabItemRowNumber(tab) != GetTabItemRowNumber(nextVisibleTab));

                    if (noAdjacentTab)
                        return false;

                    UIElement element = drawParams.Element;
                    Border3DSide borderSides = element.BorderSides;

                    drawParams.DrawBorders(element.BorderStyle, borderSides, drawParams.AppearanceData.BorderColor, rectFull, invalidRect);

                    return true;
                }
                case TabStyle.PropertyPage:
                case TabStyle.PropertyPageSelected:
                {
                    // PropertyPageSelected draws a border only for the selected tab, or for a tab
                    // that has hot tracking enabled and is the current hot-track tab. Other tabs
                    // return true with nothing drawn, while plain PropertyPage draws every tab.
                    if (style == TabStyle.PropertyPageSelected)
                    {
                        if (tab != this.SelectedTabItem)
                        {
                            if (!tab.HotTrack || tab != this.HotTrackTabItem)
                                return true;
                        }
                    }

                    // 3DBase can be empty, so check it first here.
                    Color color = drawParams.AppearanceData.BorderColor3DBase;
                    if (color == Color.Empty)
                        color = drawParams.AppearanceData.BackColor;

                    DrawPropertyTab(this.TabOrientationResolved, elementRect, ref drawParams, color, tab);
                    return true;
                }
                case TabStyle.Excel:
                {
                    // If no BorderColor is set, the ForeColor is used for the outline.
                    Color color = drawParams.AppearanceData.BorderColor;

                    if (color.IsEmpty)
                        color = drawParams.AppearanceData.ForeColor;

                    Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, color);
                    Graphics g = drawParams.Graphics;

                    // The edges are the inclusive pixel bounds of the element: edge0 is the top,
                    // edge1 the right, edge2 the bottom and edge3 the left.
                    int edge2 = elementRect.Bottom - 1;
                    int edge0 = elementRect.Top;
                    int edge3 = elementRect.Left;
                    int edge1 = elementRect.Right - 1;

                    // increase the rectangle by one pixel in all directions so drawing
                    // is not cut off.
                    invalidRect.Inflate(1, 1);

                    // The smoothing and pixel offset modes are saved here and restored after the
                    // switch, so antialiasing does not spill over into later drawing.
                    SmoothingMode smoothingMode = g.SmoothingMode;
                    PixelOffsetMode pixOffsetMode = g.PixelOffsetMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.PixelOffsetMode = PixelOffsetMode.None;
                    TabOrientation tabOrientation = this.TabOrientationResolved;

                    if (rightToLeft) {
                        // In right-to-left layout the orientation is mapped to its mirrored
                        // counterpart before choosing which shape to draw.
                        tabOrientation = TabUtilities.GetTabOrientationForRTL(tabOrientation);
					}

                    switch (tabOrientation)
                    {
                        case TabOrientation.BottomLeft:
                        case TabOrientation.BottomRight:
                        {
                            // Each Excel tab is a trapezoid with 8-pixel slanted sides. For a
                            // bottom tab at (0,0,40,20), the lines run from (0,0) to (7,19), then
                            // along y 19 from x 8 to 30, then from (31,19) to (39,0).
                            DrawLine(g, invalidRect, pen, edge3, edge0, edge3 + 7, edge2);
                            
                            // The straight edge between the slants is drawn only when the full
                            // width is over 16 pixels.
                            if (rectFull.Width > 16)
                                DrawLine(g, invalidRect, pen, edge3 + 8, edge2, edge1 - 9, edge2);

                            DrawLine(g, invalidRect, pen, edge1 - 8, edge2, edge1, edge0);
                            break;
                        }
                        case TabOrientation.TopLeft:
                        default:
                        {
                            // This is the top-edge version of the same trapezoid. It also serves
                            // TopRight and any orientation not listed, through the default label.
                            DrawLine(g, invalidRect, pen, edge3, edge2, edge3 + 7, edge0);
                            
                            if (rectFull.Width > 16)
                                DrawLine(g, invalidRect, pen, edge3 + 8, edge0, edge1 - 9, edge0);

                            DrawLine(g, invalidRect, pen, edge1 - 8, edge0, edge1, edge2);
                            break;
                        }
                        case TabOrientation.LeftTop:
                        case TabOrientation.LeftBottom:
                        {
                            // For vertical tabs the slants run across the width, and the straight
                            // left or right edge needs a full height over 16 pixels.
                            DrawLine(g, invalidRect, pen, edge1, edge0, edge3, edge0 + 8);
                            
                            if (rectFull.Height > 16)
                                DrawLine(g, invalidRect, pen, edge3, edge0 + 9, edge3, edge2 - 9);

                            DrawLine(g, invalidRect, pen, edge3, edge2 - 8, edge1, edge2);
                            break;
                        }
                        case TabOrientation.RightTop:
                        case TabOrientation.RightBottom:
                        {
                            DrawLine(g, invalidRect, pen, edge3, edge0, edge1, edge0 + 8);
                            
                            if (rectFull.Height > 16)
                                DrawLine(g, invalidRect, pen, edge1, edge0 + 9, edge1, edge2 - 9);

                            DrawLine(g, invalidRect, pen, edge1, edge2 - 8, edge3, edge2);
                            break;
                        }
                    }

                    g.SmoothingMode = smoothingMode;
                    g.PixelOffsetMode = pixOffsetMode;
                    return true;
                }
                case TabStyle.PropertyPageFlat:
                {
                    Color color = drawParams.AppearanceData.BorderColor;

                    if (color.IsEmpty)
                        color = drawParams.AppearanceData.ForeColor;

                    Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, color);
                    Graphics g = drawParams.Graphics;

                    SmoothingMode smoothingMode = g.SmoothingMode;
                    PixelOffsetMode pixOffsetMode = g.PixelOffsetMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.PixelOffsetMode = PixelOffsetMode.None;

                    // Each orientation nudges the rectangle by one pixel and rounds only the
                    // corners on the side away from the content. For left and right tabs, the
                    // rounded side swaps in right-to-left layout.
                    Corners corners;
                    Rectangle invRect = elementRect;

                    switch (this.TabOrientationResolved)
                    {
                        case TabOrientation.BottomLeft:
                        case TabOrientation.BottomRight:
                            elementRect.Y -= 1;
                            // DrawPath strokes on the right and bottom coordinates themselves, so
                            // reducing Width or Height by one keeps the outline inside the
                            // element.
                            elementRect.Width -= 1;
                            corners = Corners.Bottom;
                            break;
                        case TabOrientation.LeftTop:
                        case TabOrientation.LeftBottom:
                            elementRect.Width += 1;
                            elementRect.Height -= 1;
                            corners = rightToLeft ? (Corners.TopRight | Corners.BottomRight) : (Corners.TopLeft | Corners.BottomLeft);
                            break;
                        case TabOrientation.RightTop:
                        case TabOrientation.RightBottom:
                            elementRect.X -= 1;
                            elementRect.Height -= 1;
                            corners = rightToLeft ? (Corners.TopLeft | Corners.BottomLeft) : (Corners.TopRight | Corners.BottomRight);
                            break;
                        default:
                            elementRect.Height += 1;
                            elementRect.Width -= 1;
                            corners = Corners.Top;
                            break;
                    }

                    // invRect still holds the unadjusted rectangle and is passed as the reference
                    // for mirroring the adjusted rectangle when needed.
                    drawParams.MirrorRectIfNeeded(invRect, ref elementRect, false);

                    // The path is rounded with a radius of 5 and is disposed right after it is
                    // stroked.
                    using (GraphicsPath path = DrawUtility.GetRoundedRectPath(elementRect, 5, corners))
                    {
                        // Draw a rect around the title area based upon the border color
                        g.DrawPath(pen, path);
                    }

                    g.SmoothingMode = smoothingMode;
                    g.PixelOffsetMode = pixOffsetMode;
                    return true;
                }
                case TabStyle.PropertyPage2003:
                {
                    Graphics g = drawParams.Graphics;
                    SmoothingMode oldSmoothing = g.SmoothingMode;
                    PixelOffsetMode oldPixOffset = g.PixelOffsetMode;
                    g.PixelOffsetMode = PixelOffsetMode.None;

                    Region oldClip = null;
                    Region clip = null;

                    try
                    {
                        // Antialiasing is turned on only while a drag is starting. Otherwise the
                        // smoothing mode keeps whatever value it had.
                        if (this.IsInitiatingDrag) {
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                        }

                        oldClip = g.Clip;
                        // The clip is the element's drawing clip. For a TabItemUIElement it is
                        // further narrowed to its ClipSelfRect when that has a value.
                        clip = new Region(drawParams.ElementDrawingClipRect);

                        TabItemUIElement item = drawParams.Element as TabItemUIElement;
                        if (null != item)
                        {
                            if (item.ClipSelfRect.HasValue)
                                clip.Intersect(item.ClipSelfRect.Value);
                        }

                        g.Clip = clip;

                        // The width of the slope comes from the cached row height, so tabs in the
                        // same row share one slope.
                        int extent = (int)TabUtilities.CalculatePropertyPage2003SlopeExtent(this.cachedTabRowHeight);

                        TabUtilities.DrawPropertyPage2003TabBorder(ref drawParams, this.TabOrientationResolved, elementRect, extent);
                    }
                    finally
                    {
                        // Graphics.Clip returns a new Region, so both the saved copy and the
                        // temporary clip are disposed here. The old clip is put back only if a new
                        // clip was created.
                        if (clip != null)
                        {
                            g.Clip = oldClip;
                            clip.Dispose();
                        }
                        if (oldClip != null)
                            oldClip.Dispose();
                    }

                    g.PixelOffsetMode = oldPixOffset;
                    g.SmoothingMode = oldSmoothing;
                    return true;
                }
                case TabStyle.VisualStudio2005:
                {
					Color color = drawParams.AppearanceData.BorderColor;
					if (color == Color.Empty)
						color = drawParams.AppearanceData.BackColor;

                    // Only the selected tab is drawn as a full VS2005 tab shape. The membership
                    // check uses the selectedTabItem field directly.
                    if (this.selectedTabItem == tab)
                    {
                        DrawVisualStudio2005Tab(this.TabOrientationResolved, elementRect, ref drawParams, color, tab);
                    }
                    else
                    {
                        ITabItem selectedTab = this.SelectedTabItem;
                        ITabItem prevVisibleTab = this.GetPreviousVisibleTabItem(selectedTab);
                        // This applies the same rule as VisualStudio style, with one extra
                        // condition: there must be a selected tab.
                        bool isPrevVisibleTab = prevVisibleTab != null && tab == prevVisibleTab && selectedTab != null && this.GetTabItemRowNumber(tab) == this.GetTabItemRowNumber(selectedTab);
                        int spacing = this.InterTabSpacingResolved;
                        bool isSpacingZero = spacing == 0;

                        // if the 2 tabs are on the same row and there is no space between them, do not draw the border
                        if (isPrevVisibleTab && isSpacingZero)
                            return true;

                        UIElement element = drawParams.Element;
                        Border3DSide actualBorders = element.BorderSides;

                        this.CalculateBorderDrawInfo(ref actualBorders, ref elementRect);

                        // For the last visible tab, this removes the one separator side
                        // CalculateBorderDrawInfo left. For example, a TopLeft tab keeps only
                        // Right there, and losing Right means the last tab draws no separator
                        // after it.
                        switch (this.TabOrientationResolved)
                        {
                            case TabOrientation.TopLeft:
                            case TabOrientation.BottomLeft:
                                if (this.GetNextVisibleTabItem(tab) == null)
                                    actualBorders &= ~Border3DSide.Right;
                                break;
                            case TabOrientation.TopRight:
                            case TabOrientation.BottomRight:
                                if (this.GetNextVisibleTabItem(tab) == null)
                                    actualBorders &= ~Border3DSide.Left;
                                break;
                            case TabOrientation.LeftTop:
                            case TabOrientation.RightTop:
                                if (this.GetNextVisibleTabItem(tab) == null)
                                    actualBorders &= ~Border3DSide.Bottom;
                                break;
                            case TabOrientation.LeftBottom:
                            case TabOrientation.RightBottom:
                                if (this.GetNextVisibleTabItem(tab) == null)
                                    actualBorders &= ~Border3DSide.Top;
                                break;
                        }

                        DrawBorderForVS2005Tab(ref elementRect, ref drawParams, ref actualBorders);
                    }

                    return true;
                }

                case TabStyle.Office2007Ribbon:
                case TabStyle.Office2010Ribbon:
                {
                    TabState tabState = this.TabProvider.GetTabItemState(tab);

                    // A tab counts as hot-tracked only when its HotTrack setting is on and its
                    // state carries the Hot flag. The tab is dereferenced here, so it must not be
                    // null.
                    bool hotTracked = tab.HotTrack && (tabState & TabState.Hot) != 0;
                    bool selected = (tabState & TabState.Selected) != 0;                    

                    Color color = drawParams.AppearanceData.BorderColor;

                    // Check if Tab is HotTracked and select corresponding color
                    if (hotTracked && !selected)
                    {
                        if (!(drawParams.AppearanceData.BorderColor.IsEmpty))
                        {
                            color = drawParams.AppearanceData.BorderColor;
                        }
                        else
                        {
                            if (TabStyle.Office2010Ribbon == style)
                                color = Office2010ColorTable.Colors.TabHotTrackedBorderColor1;
                            else
                                color = Office2007ColorTable.Colors.TabBorderColor;
                        }
                    }
                    else // Tab is not HotTracked
                    {
                        if (color.IsEmpty)
                        {
                            if (TabStyle.Office2010Ribbon == style)
                                color = Office2010ColorTable.Colors.TabBorderColor;
                            else
                                color = Office2007ColorTable.Colors.TabBorderColor;
                        }
                    }

                    // Drawing depends on three things: selected, hot-tracked and the ribbon
                    // version. A tab that is neither selected nor hot draws nothing but still
                    // returns true.
                    if (selected)
                    {
                        if (hotTracked && style != TabStyle.Office2010Ribbon)
                        {
                            DrawOffice2007RibbonSelectedHotTrackedTab(this.TabOrientationResolved, elementRect, ref drawParams, tab);
                        }
                        else
                        {
                            if (style != TabStyle.Office2010Ribbon)
                            {
                                // A selected 2007 tab that is not hot gets the VS2005 outline,
                                // followed by an inner border drawn inside it.
                                DrawVisualStudio2005Tab(this.TabOrientationResolved, elementRect, ref drawParams, color, tab, true);
                                DrawOffice2007RibbonSelectedInnerBorder(this.TabOrientationResolved, elementRect, ref drawParams);                                
                            }
                            else
                            {
                                DrawOffice2010RibbonTabBorders(elementRect, elementRect, ref drawParams, color);
                            }
                        }
                    }
                    else if (hotTracked)
                    {
                        if (style != TabStyle.Office2010Ribbon)
                        {
                            // The inner glow is drawn first, so the VS2005 outline drawn next sits
                            // on top of the glow's edges.
                            DrawOffice2007RibbonNonSelectedInnerGlow(this.TabOrientationResolved, elementRect, ref drawParams);
                            DrawVisualStudio2005Tab(this.TabOrientationResolved, elementRect, ref drawParams, color, tab, true);
                        }
                        else
                        {
                            // For a hot 2010 tab, the outer border is 2 pixels taller than the tab
                            // and always uses the hot-track color, not the color computed above.
                            Rectangle outerRect = new Rectangle(elementRect.X, elementRect.Y, elementRect.Width, elementRect.Height + 2);
                            DrawOffice2010RibbonTabBorders(elementRect, outerRect, ref drawParams, Office2010ColorTable.Colors.TabHotTrackedBorderColor1);
                        }
                    }

                    return true;
                }
                default:
                    return false;
            }
        }

        private static void DrawOffice2010RibbonTabBorders(Rectangle rect, Rectangle outerRect, ref UIElementDrawParams drawParams, Color outer)
        {
            // DrawOffice2010RibbonTabBorders draws two rounded-top outlines on the top, left and
            // right sides, with the bottom left open. The outer one uses the given color on
            // outerRect, and the inner one uses the tab-area light color.
            Graphics graphics = drawParams.Graphics;

            // draw the outer border
            Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, outer);
            Rectangle drawRect = outerRect;

            DrawUtility.DrawRounded1Border(graphics, Border3DSide.Top | Border3DSide.Right | Border3DSide.Left, pen, drawRect, drawParams.InvalidRect, Corners.Top, true);

            // draw the inner border            
            pen = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.RibbonTabAreaBackColorGradientLight);
            // The inner outline is inset one pixel on the left, top and right but keeps the full
            // height. For example, (10,0,60,22) becomes (11,1,58,22).
            drawRect = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height);

            DrawUtility.DrawRounded1Border(graphics, Border3DSide.Top | Border3DSide.Right | Border3DSide.Left, pen, drawRect, drawParams.InvalidRect, Corners.Top, true);                            
        }
        
        private static void DrawOffice2007RibbonNonSelectedInnerGlow(TabOrientation tabOrientation, Rectangle rect, ref UIElementDrawParams drawParams)
        {
            Graphics graphics = drawParams.Graphics;
            
            // DrawOffice2007RibbonNonSelectedInnerGlow draws glow lines one pixel inside the three
            // outer edges of the tab, leaving the side that faces the content open. Orientations
            // not listed draw nothing.
            Color color = Office2007ColorTable.Colors.TabNonSelectedInnerGlowBorderColor;
            Rectangle invalidRect = drawParams.InvalidRect;
            Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, color);

            switch (tabOrientation)
            {
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    // For top tabs at (0,0,50,20), the lines run down x 1 from y 1 to 19, across y
                    // 1 from x 2 to 47, and down x 48.
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Left + 1, rect.Top + 1), new Point(rect.Left + 1, rect.Bottom - 1)); 
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Right - 3, rect.Top + 1));
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Right - 2, rect.Bottom - 1), new Point(rect.Right - 2, rect.Top + 1));                    
                    break;

                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    // Bottom tabs mirror this layout: the side lines start at the top edge and the
                    // cross line sits at Bottom - 2.
                    DrawLine(graphics, invalidRect, pen, new Point(rect.Left + 1, rect.Top), new Point(rect.Left + 1, rect.Bottom - 1)); 
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Right - 2, rect.Bottom - 1), new Point(rect.Right - 2, rect.Top));                    
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Right - 3, rect.Bottom - 2));
                    break;

                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    // Left tabs leave the right side open. The top and bottom lines reach Right -
                    // 1, and the left line is shortened by 2 pixels at each end.
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Right - 1, rect.Top + 1));
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Left + 1, rect.Bottom - 3));
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Right - 1, rect.Bottom - 2));
                    break;

                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    // Right tabs leave the left side open. The lines start at rect.Left, and the
                    // right line sits at Right - 2.
                    DrawLine(graphics, invalidRect, pen, new Point(rect.Left, rect.Top + 1), new Point(rect.Right - 3, rect.Top + 1));
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Right - 2, rect.Top + 2), new Point(rect.Right - 2, rect.Bottom - 3));
                    DrawLine(graphics,invalidRect, pen, new Point(rect.Left, rect.Bottom - 2), new Point(rect.Right - 3, rect.Bottom - 2));
                    break;                
			}
        }        
		#endregion //DrawTabBorders

		#endregion //Additional Methods
		
		#endregion //Protected Methods

		#endregion //Methods
    }
}
