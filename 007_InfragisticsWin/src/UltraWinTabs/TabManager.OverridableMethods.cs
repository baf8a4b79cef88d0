#region Using directives
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.IGControls;
using System.Collections;
using System.Collections.Generic;

#endregion Using directives


namespace Infragistics.Win.UltraWinTabs
{
	#region TabManager Class

	/// <summary>
	/// Class that provides tab functionality and serves as the tab host that manages tab calculations.
	/// This class is a base class to <see cref="TabControlUIManager"/> which is used by <see cref="UltraTabControl"/>
    /// and to the UI manager used by <see cref="UltraTabbedMdiManager"/>
	/// </summary>
	/// <remarks>
    /// <para class="body">This class is the base class to the <b>TabControlUIManager</b> and <b>UltraTabbedMdiUIManager</b>, which respectively provide the user interface for the <b>UltraTabControl</b> and <b>UltraTabbedMdiManager Tab Group</b>. It is recommended that you reference the <b>UltraTabControl</b> or the <b>TabGroup</b> in the <b>UltraTabbedMdiManager</b>, both of which contain a <b>UIManager</b> property, for the concrete implementation of this class.
    /// </para>
	/// <para class="body">
    /// <b>TabManager</b> provides all the tab calculations and contains the tab UI element (<see cref="TabAreaUIElement"/>) that is to be placed in the UI element hierarchy.
    /// </para>
	/// <para class="body">
    /// The <b>TabManager</b> provides virtual methods used to draw the tab items, the client area in which tab content is displayed, scroll buttons etc... These are methods are overriden in the <b>TabControlUIManager</b> and <b>UltraTabbedMdiUIManager</b> so that the custom user interface of the tab control can be displayed separate of the actual behavior.
    /// </para>
	/// <para class="body">
    /// The <b>TabManager</b> creates the <b>TabAreaUIElement</b> instance which represents the area to contain tab items. Within that element, one or more instances of the <b>TabItemUIElement</b> objects are added depending upon the current state and position within the tab area. The <b>TabAreaUIElement</b> object contains the element that manages and displays the tab scrolling buttons and the tab drop-down button. In multirow styles, the tab item ui elements maintain the multiple row structure and tab items can be dragged from one row to another.
    /// </para>
	/// <para class="body">The following code snippet shows how to reference properties and methods in the TabGroup</para>
	/// <code>
	/// // Refer to the TabControl's UIManager..
	/// ultraTabControl1.UIManager....
	/// 
	/// // Retrieve the UIManager for a TabGroup<BR/>
	/// TabManager manager = ultraTabbedMdiManager1.GetTabManager( ultraTabbedMdiManager1.TabGroups[0]);
	/// 
	/// // Reference the UIManager's properties and methods
	/// manager....
	/// </code>
	/// </remarks>
	/// <seealso cref="UltraTabControl"/>
	/// <seealso cref="UltraTabbedMdiManager"/>
	public partial class TabManager : SubObjectBase, IToolTipItem
	{
		#region Methods

			#region Public Methods

		#region DrawVisualStudio2005Tab
		/// <summary>
		/// Draws tabs using the VS.NET 2005 style
		/// </summary>
		/// <param name="side">The side on which the tab is displayed</param>
		/// <param name="rect">The rectangle to draw the tab within</param>
		/// <param name="drawParams">Information required to draw UI elements</param>
		/// <param name="baseColor">The color used to draw the outline of the tab</param>
		/// <param name="tab">The tab being drawn</param>
		/// <param name="useRoundedCornersAtBase">True if the tab base line should be drawn with the rounded corners that terminate it</param>
		protected void DrawVisualStudio2005Tab(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab, bool useRoundedCornersAtBase)
		{
			Graphics g = drawParams.Graphics;

			// Save the smoothing mode
			SmoothingMode savedSmoothingMode = g.SmoothingMode;

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			int top = rect.Top;
			// Right and Bottom are exclusive. Subtracting 1 gives the last pixel actually inside
			// the rectangle, so outlines stay inside rect.
			int bottom = rect.Bottom - 1;			// This accounts for the GraphicsMode.Origin pixel.
			int left = rect.Left;
			int right = rect.Right - 1;

			Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, baseColor);

			Rectangle invalidRect = drawParams.InvalidRect;

			// Since we now support a RTL, reverse the TabOrientation.
			if(drawParams.RightToLeft)
				side = TabUtilities.GetTabOrientationForRTL(side);


			switch (side)
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:

						// Draw the frame around the tab.
					if (useRoundedCornersAtBase)
						--bottom;

						// Use Points because of how DrawLine works.
					Point startBottomLeft	= new Point( left, bottom );
					Point startBottomRight	= new Point( right, bottom );

					// Each rounded corner is a diagonal over 2 pixels. The segments stop one pixel
					// short on each side so that no pixel is drawn twice under anti-aliasing.
					Point leftLower			= new Point( left, top + 3 );
					Point leftUpper			= new Point( left, top + 2 );
					Point cornerLower		= new Point( left + 2, top );
					Point cornerUpper		= new Point( left + 3, top );
					Point topLower			= new Point( right - 3, top );
					Point topUpper			= new Point( right - 2, top );
					Point cornerRightUpper	= new Point( right, top + 2 );
					Point cornerRightLower	= new Point( right, top + 3 );

					DrawLine( g, invalidRect, pen, startBottomLeft, leftLower );
					DrawLine( g, invalidRect, pen, leftUpper, cornerLower );
					DrawLine( g, invalidRect, pen, cornerUpper, topLower );
					DrawLine( g, invalidRect, pen, topUpper, cornerRightUpper );
					DrawLine( g, invalidRect, pen, cornerRightLower, startBottomRight );
					break;

				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:

					if (useRoundedCornersAtBase)
						++top;

					Point startTopLeft		= new Point( left, top );
					Point startTopRight		= new Point( right, top );
					Point endTopLeft		= new Point( left, bottom - 3 );
					Point topLeftLower		= new Point( left, bottom - 2 );
					Point bottomLeftLower	= new Point( left + 2, bottom );
					Point bottomLeftUpper	= new Point( left + 3, bottom );
					Point bottomRightLower	= new Point( right - 3, bottom );						
					Point bottomRightUpper	= new Point( right - 2, bottom );
					Point topRightLower		= new Point( right, bottom - 2 );
					Point topRightUpper		= new Point( right, bottom - 3 );

					DrawLine( g, invalidRect, pen, startTopLeft, endTopLeft );
					DrawLine( g, invalidRect, pen, topLeftLower, bottomLeftLower );
					DrawLine( g, invalidRect, pen, bottomLeftUpper, bottomRightLower );
					DrawLine( g, invalidRect, pen, bottomRightUpper, topRightLower );
					DrawLine( g, invalidRect, pen, topRightUpper, startTopRight );
					break;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:

					if (useRoundedCornersAtBase)
						--right;

					// Top
					Point left_startRight	= new Point( right, top );
					Point left_startLeft	= new Point( left + 3, top );

					// Left
					Point left_cornerTopStart	= new Point( left + 2, top );
					Point left_cornerTopEnd		= new Point( left, top + 2 );
					Point left_sideTop			= new Point( left, top + 3 );
					Point left_sideBottom		= new Point( left, bottom - 3 );

					// Bottom
					Point left_cornerBottomStart	= new Point( left, bottom - 2 );
					Point left_cornerBottomEnd		= new Point( left + 2, bottom );
					Point left_finishLeft			= new Point( left + 3, bottom );
					Point left_finishBottom			= new Point( right, bottom );

					DrawLine( g, invalidRect, pen, left_startRight, left_startLeft );
					DrawLine( g, invalidRect, pen, left_cornerTopStart, left_cornerTopEnd );
					DrawLine( g, invalidRect, pen, left_sideTop, left_sideBottom );
					DrawLine( g, invalidRect, pen, left_cornerBottomStart, left_cornerBottomEnd );
					DrawLine( g, invalidRect, pen, left_finishLeft, left_finishBottom );
					break;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:

					if (useRoundedCornersAtBase)
						++left;

					// Top
					Point right_startLeft	= new Point( left, top );
					Point right_startRight	= new Point( right - 3, top );

					// Right
					Point right_cornerTopStart	= new Point( right - 2, top );
					Point right_cornerTopEnd	= new Point( right, top + 2 );
					Point right_sideTop			= new Point( right, top + 3 );
					Point right_sideBottom		= new Point( right, bottom - 3 );

					// Bottom
					Point right_cornerBottomStart	= new Point( right, bottom - 2 );
					Point right_cornerBottomEnd		= new Point( right - 2, bottom );
					Point right_finishRight			= new Point( right - 3, bottom );
					Point right_finishBottom		= new Point( left, bottom );

					DrawLine( g, invalidRect, pen, right_startLeft, right_startRight );
					DrawLine( g, invalidRect, pen, right_cornerTopStart, right_cornerTopEnd );
					DrawLine( g, invalidRect, pen, right_sideTop, right_sideBottom );
					DrawLine( g, invalidRect, pen, right_cornerBottomStart, right_cornerBottomEnd );
					DrawLine( g, invalidRect, pen, right_finishRight, right_finishBottom );
					break;
			}

			// Restore the smoothing mode
			g.SmoothingMode = savedSmoothingMode;
		}

		#region DrawLine

		private static void DrawLine(Graphics g, Rectangle invalidRect, Pen pen, Point start, Point end)
		{
			DrawLine(g, invalidRect, pen, start.X, start.Y, end.X, end.Y);
		}

		#endregion

		#endregion // DrawVisualStudio2005Tab

		/// <summary>
		/// Called when TabGroup's UIElement is aborted during pointer capture.
		/// </summary>
		/// <param name="element">The element whose capture was aborted. Will be the the UIElement of the TabGroup.</param>
		internal void ElementCaptureAborted(UIElement element)
		{
			// When we start the drag, we need to clear the capture but we dont want
			// to cancel the drag. See the MouseMoveTab method for details.
			//
			if (this.skipCaptureNotification)
				return;

			// Losing capture before the mouse leaves the drag bounds only drops the pending drag;
			// there is nothing to cancel yet.
			if (this.isDragPending)
			{
				this.isDragPending = false;
				return;
			}

			if (this.IsDragging)
				this.CancelDrag();
		}

		#region GetCloseButtonAlignment

		/// <summary>
		/// Returns the <see cref="TabCloseButtonAlignment"/> that indicates where the close button is displayed relative to the tab content. This method is intended to be overridden.
		/// </summary>
		/// <param name="tab">The tab for which the <see cref="TabCloseButtonAlignment"/> is to be returned.</param>
		/// <returns>The alignment indicating where the close button should be displayed within the tab.</returns>
		protected virtual TabCloseButtonAlignment GetCloseButtonAlignment(ITabItem tab)
		{
			return TabCloseButtonAlignment.AfterContent;
		}
		#endregion //GetCloseButtonAlignment

		#region GetCloseButtonVisibility

		/// <summary>
		/// Returns the <see cref="TabCloseButtonVisibility"/> that indicates when the close button is displayed. This method is intended to be overridden.
		/// </summary>
		/// <param name="tab">The tab for which the <see cref="TabCloseButtonVisibility"/> is to be returned.</param>
		/// <returns>The visibility indicating when the close button should be displayed within the tab</returns>
		protected virtual TabCloseButtonVisibility GetCloseButtonVisibility(ITabItem tab)
		{
			return TabCloseButtonVisibility.Always;
		}
		#endregion //GetCloseButtonVisibility

		#region GetLastTabThatCanFit

		private ITabItem GetLastTabThatCanFit(int startIndex, bool forward, bool requiresEnabled)
		{
			Size tabArea = this.GetTabArea();

			int interTabSpacing = this.InterTabSpacingResolved;
			bool isVerticalTab = this.IsVerticalTab;

			int totalSize = 0;
			ITabItem lastTab = null;

			// The scan can run forward or backward from startIndex. A startIndex outside the list,
			// such as Index+1 past the end or -1, simply produces no iterations and returns null.
			for(int i = startIndex; (forward ? i < this.tabProvider.Tabs.Count : i>= 0); i+= (forward ? 1 : -1) )
			{
				ITabItem tab = this.tabProvider.Tabs[i] as ITabItem;

				if ( tab.Visible )
				{
					// Get the metrics for the tab.
					TabItemMetrics tabMetrics = this.GetTabItemMetrics( tab );

					// This check runs before a tab is added, and only once some tab has been
					// accepted. That means the first candidate is always accepted, even if it is
					// wider than the whole area, so the method does not return null merely because
					// one tab is oversized.
					if (lastTab != null && (!isVerticalTab && tabArea.Width < totalSize + tabMetrics.DisplaySize.Width ||
						isVerticalTab && tabArea.Height < totalSize + tabMetrics.DisplaySize.Height))
						break;

					// A disabled tab still takes up space in the total but cannot become the
					// result when requiresEnabled is set. The result is therefore the last enabled
					// tab within the span that fits.
					if ( !requiresEnabled || tab.Enabled )
						lastTab = tab;

					if ( isVerticalTab )
						totalSize += tabMetrics.DisplaySize.Height;
					else
						totalSize += tabMetrics.DisplaySize.Width;

					// Stop when the area is exactly filled, so an extra spacing value is not added
					// and no further tab is considered.
					if(lastTab != null && (!isVerticalTab && tabArea.Width <= totalSize || isVerticalTab && tabArea.Height <= totalSize))
						break;

					// Account for intertab spacing...
					//
					totalSize += interTabSpacing;
				}
			}

			return lastTab;
		}
		#endregion GetLastTabThatCanFit
		
		#region GetImageList

		/// <summary>
		/// Gets an <see cref="ImageList"></see> to be used for displaying tab images
		/// </summary>
		/// <param name="tab">A tab for which the image list will be used.</param>
		/// <returns>The ImageList to use when resolving the tab images.</returns>
		protected internal virtual ImageList GetImageList(ITabItem tab)
		{
			return this.tabProvider.ImageList;
		}
		#endregion	// GetImageList

		#region GetImageColorMapTable

		/// <summary>
		/// Gets a <see cref="ColorMap"/> table to be used when resolving the tab's images
		/// </summary>
		/// <param name="tab">A tab for which the ColorMap table will be used</param>
		/// <param name="appearanceImage">An <see cref="Image"/> or an index into an <see cref="ImageList"/> that will be used to draw the item. Can be null.</param>
		/// <returns>The ColorMap used to resolve the item's image or null.</returns>
		/// <remarks>
		/// <p>This method exists to give the TabManager a chance to specify a ColorMap to be used when drawing
		/// the tab Images. If the image is taken from the image list and the image list specifies a transparent
		/// color, that color is mapped to transparent.</p>
		/// </remarks>
		protected internal virtual ColorMap[] GetImageColorMapTable(ITabItem tab, Object appearanceImage)
		{
			if (appearanceImage == null)
				return null;

			Color colorTransparent = this.tabProvider.ImageTransparentColor;

			// If the Image comes from a list and the list specifies a
			// TransparentColor, use the transparent color from the image list.
			//
			if (this.tabProvider.ImageList != null && 
				!(appearanceImage is Image) &&
				this.tabProvider.ImageList.TransparentColor != Color.Transparent)
			{
				colorTransparent = this.tabProvider.ImageList.TransparentColor;
			}


			// Color.Transparent means no color should be keyed out, so null is returned and no
			// remapping is done.
			if ( colorTransparent != Color.Transparent )
			{
				ColorMap	map = new ColorMap();
				map.NewColor = Color.Transparent;
				map.OldColor = colorTransparent;
				return new ColorMap[] { map };
			}
			
			return null;
		}
		#endregion	// GetImageColorMapTable

		/// <summary>
		/// Invoked to obtain the grouping category identifier for a tab item to be used when adjusting
		/// the tab extents when TabSizingStyle is SingleRowStretchWithGroupsProportionally.
		/// </summary>
		/// <param name="tabItem">The tab item whose grouping category identifier is to be returned.</param>
		/// <returns>The grouping category identifier for the tab item</returns>
		protected virtual object GetGroupId(ITabItem tabItem)
		{
			return null;
		}

		/// <summary>
		/// Invoked to obtain the preferred length of a group when TabSizingStyle is 
		/// SingleRowStretchWithGroupsProportionally.
		/// </summary>
		/// <param name="groupId">Grouping category identifier</param>
		/// <returns>The preferred group length</returns>
		protected virtual int GetGroupPreferredExtent(object groupId)
		{
			return 0;
		}

		#region GetTabAreaUIElement

		/// <summary>
		/// Returns the TabAreaUIElement.
		/// </summary>
		/// <returns>The UIElement that represents the tab area.</returns>
		protected UIElement GetTabAreaUIElement()
		{
			return this.tabGroupUIElement;
		}
		#endregion GetTabAreaUIElement

		#region GetTabListItemImage
		/// <summary>
		/// Returns the image to display next to the item in the tablist dropdown.
		/// </summary>
		/// <param name="tab">The tab whose item is being displayed in the list.</param>
		/// <returns>The image to display next to the tab in tablist dropdown.</returns>
		protected virtual Image GetTabListItemImage(ITabItem tab)
		{
			AppearanceData	appData				= new AppearanceData();
			AppearancePropFlags flags			= AppearancePropFlags.Image;

			// Get the tab list image to use..
			tab.ResolveAppearance( TabState.Normal , ref appData, ref flags );

			// Get the image from the appearance and list..
			return appData.GetImage( this.TabProvider.ImageList );
		}
		#endregion //GetTabListItemImage
		
		#region GetTabItemOnRelativePageHelper
		private ITabItem GetTabItemOnRelativePageHelper(ITabItem tab, bool nextPage, bool wrap)
		{
			this.VerifyMetrics();

			// Behavior is different for multirow and single row tab items
			if(this.IsMultiRowTabStyle)
			{
				// if we have only one row, return null
				//
				if(this.TabRowCount < 2)
				{
					return null;
				}

				int rowNumber = this.GetTabItemRowNumber(tab);

				// if our tab is not visible, we return null.
				// This applies also to vertical tabs which are multi row.
				//
				if(rowNumber < 1)
				{
					return null;
				}

				// get the position in row - as we will need to translate into the new row.
				//
				int positionInRow = this.GetPositionInRow(tab);
				if(nextPage)
				{
					// Paging moves a whole screen of rows. For example, with 5 rows, 2 visible and
					// the tab in row 2, the next page is row 4.
					if(rowNumber + this.VisibleTabRowCount <= this.TabRowCount)
					{
						rowNumber += this.VisibleTabRowCount;
					}
					else if(!wrap)
					{
						// Without wrap, a partial page is clamped to the last row. Null is
						// returned only when the tab is already on the last row.
						if(rowNumber < this.TabRowCount)
						{
							// Move to the last row.
							//
							rowNumber = this.TabRowCount;
						}
						else
						{
							return null;
						}
					}
					else
					{
						// if we are here we are wrapping over the last row,
						//
						                        
						rowNumber = rowNumber + this.VisibleTabRowCount - this.TabRowCount;
					}
				}
				else
				{
					if(rowNumber > this.VisibleTabRowCount)
					{
						rowNumber -= this.VisibleTabRowCount;
					}
					else if(!wrap)
					{
						if(rowNumber > 1)
						{
							// Move to the first row.
							//
							rowNumber = 1;
						}
						else
						{
							return null;
						}
					}
					else
					{
						// if we are here we are wrapping over the first row.
						rowNumber = rowNumber + this.TabRowCount - this.VisibleTabRowCount;
					}
					
				}

				// now we need to translate the rowNumber and positionInRow back into a tab
				//
				return this.GetTabItemAtPosition(positionInRow, rowNumber, true);
			}


			// for single row just loop through the list from either the first displayed
			// or the last visible tab. This will help to to address the problem with
			// tabs with different sizes and padding etc...
			ITabItem pageTab = null;

			if(nextPage)
			{
				// first get the last visible tab - this will be the one that can fit - but
				// maybe not be the last one of the tablist.
				//
				pageTab = this.GetLastTabItemInView(true);

				// if we got one, just get the one after that
				//
				if(pageTab != null)
				{
					// If the last tab in view is not the current tab, paging moves to it. It only
					// advances beyond it when the current tab is already the last one in view.
					if(pageTab != tab)
					{
						// If the tab is not enabled, use the next selectable one.
						//
						if(!pageTab.Enabled)
							pageTab = this.GetNextSelectableTabItem(pageTab);
					}
					else
					{
						// we are at the last tab item in view, so get the last tab
						// that can fit after it.
						pageTab = this.GetLastTabThatCanFit(pageTab.Index + 1, true, true);
					}

				}

				// if we still have the same tab or none, and we are wrapping,
				// just that the first one
				if(pageTab == tab || pageTab == null)
				{
					if(wrap)
					{
						pageTab = this.FirstSelectableTabItem;
					}
				}


			}

			// for pageup.
			//
			else
			{
				// we already made sure first visible tab is the first displayed one, so
				// jut grab it here.
				//
				pageTab = this.FirstDisplayedTabItem;

				if(pageTab != null)
				{
					// if our pageTab is not the tab itself, if not just get the
					// previous tab (accounting for tabs that aren't enabled)
					if(pageTab != tab)
					{
						// If the tab is not enabled, use the previous selectable one.
						//
						if(!pageTab.Enabled)
							pageTab = this.GetPreviousSelectableTabItem(pageTab);
					}
					else
					{
						// get the last tab that can fit going backwards from the previous one.
						pageTab = this.GetLastTabThatCanFit(pageTab.Index - 1, false, true);
					}
				}

				// just check again if we are the same tab.. and we are wrapping...
				// just get the last selectable.
				//
				if(pageTab == tab || pageTab == null)
				{
					if(wrap)
					{
						pageTab = this.LastSelectableTabItem;
					}
				}
				
				
			}

			return pageTab;
		}
		#endregion GetTabItemOnRelativePageHelper
		
		#region GetTabItemUIElement
		/// <summary>
		/// Returns a tab item UI element to be used as a child of the passed in UIElement which should be
		/// a TabAreaUIElement
		/// </summary>
		/// <param name="tab">The ITabItem that is being painted</param>
		/// <param name="parentElement">The UIElement that this is to be a child of.</param>
		/// <param name="previousElement">If one already existed in the UIElement tree, this might be it.</param>
		/// <param name="state">The current state of the tab.</param>
		/// <returns>The UIElement that is to be used to hold a tab and may contain state buttons in certain styles.</returns>
		protected internal virtual UIElement GetTabItemUIElement(ITabItem tab, UIElement parentElement, UIElement previousElement, TabState state)
		{
			if (this.StyleResolved == TabStyle.StateButtons)
			{
				// An existing element is reused only if it is of the type this style needs and has
				// not been disposed. Otherwise a new one is created.
				TabItemButtonUIElement	stateButtonElement = previousElement is TabItemButtonUIElement ? (TabItemButtonUIElement)previousElement : null;
                        
				if (stateButtonElement == null || stateButtonElement.Disposed)
					stateButtonElement = new TabItemButtonUIElement(parentElement, tab, this);
				else
					stateButtonElement.TabItem = tab;

				return stateButtonElement;
			}
			else
			{
				TabItemUIElement tabUIElement = previousElement is TabItemUIElement ? (TabItemUIElement)previousElement : null;

				if ( tabUIElement == null || tabUIElement.Disposed )
					tabUIElement = new TabItemUIElement( parentElement, tab, this );
				else
					tabUIElement.TabItem = tab;

				return tabUIElement;
			}
		}
		#endregion GetTabItemUIElement

		#region GetTabItemUIElementType
		/// <summary>
		/// Returns the type that will be used as the tab container.
		/// </summary>
		/// <param name="tab">The tab for which to return the container type.</param>
		/// <returns>The type that will be used as the container.</returns>
		protected internal virtual Type GetTabItemUIElementType(ITabItem tab)
		{
			// Returns the container type for the specified tabitem.
			if ( this.StyleResolved == TabStyle.StateButtons )
				return typeof(TabItemButtonUIElement);
			else
				return typeof(TabItemUIElement);
		}

		#endregion GetTabItemUIElementType	

		#region IsPriorityTab
		/// <summary>
		/// Indicates whether the tab is a priority tab. Invoked when resolving the tab extents when
		/// TabSizingStyle is SingleRowStretchWithPriority.
		/// </summary>
		/// <param name="tab">The tab whose priority to resolve</param>
		/// <returns>Returns whether the tab is a priority tab.</returns>
		protected virtual bool IsPriorityTab(ITabItem tab)
		{
			return false;
		}
		#endregion	// IsPriorityTab

		#region IsScrollButtonNeeded

		/// <summary>
		/// Returns flag that indicates if tab scrolling is required to display all the tabs.
		/// </summary>
		/// <returns>True if scroll buttons are required.</returns>
		protected internal virtual bool IsScrollButtonNeeded()
		{
			this.VerifyMetrics();
			// Ensure that the contents of the tab window reflect the current tabs
			// verify that all the needed calculations are in place and
			// there is no change in the tab window size.

			return this.cachedScrollButtonsRequired;
		}
		#endregion IsScrollButtonNeeded

		#region MouseEnterTab
		/// <summary>
		/// Invoked when the mouse enters the tab.
		/// </summary>
		/// <param name="tab">Tab Item that was entered</param>
		protected internal virtual void MouseEnterTab(ITabItem tab)
		{
			this.SetHotTrackTabItem(tab);
		}
		#endregion MouseEnterTab

		#region MouseLeaveTab
		/// <summary>
		/// Invoked when the mouse leaves the tab.
		/// </summary>
		/// <param name="tab">Tab Item that was left</param>
		protected internal virtual void MouseLeaveTab(ITabItem tab)
		{
			this.SetHotTrackTabItem(null);
		}
		#endregion MouseLeaveTab

		#region MouseDownTab

		/// <summary>
		/// Invoked when a mouse button is pressed over a tab.
		/// </summary>
		/// <param name="element">TabItemUIElement or TabItemButtonUIElement that contains the tab</param>
		/// <param name="tab">The tab whose state has changed</param>
		/// <param name="e">MouseEventArgs for the MouseDown event</param>
        /// <returns>True to cancel the mouse down</returns>
		protected internal virtual bool MouseDownTab(UIElement element, ITabItem tab, MouseEventArgs e)
		{
			return false;
		}
		#endregion MouseDownTab

		#region AfterMouseDownTab

		/// <summary>
		/// Invoked after all UIElements have been notified of the mouse down.
		/// </summary>
		/// <param name="element">TabItemUIElement or TabItemButtonUIElement that contains the tab</param>
		/// <param name="tab">The tab whose state has changed</param>
		/// <param name="e">MouseEventArgs for the MouseDown event</param>
        /// <returns>True to cancel the mouse down</returns>
		protected internal virtual bool AfterMouseDownTab(UIElement element, ITabItem tab, MouseEventArgs e)
		{
			// Reset the tab pending a middle click close
			//
			this.tabPendingMiddleClickClose = null;

			if (tab != null && tab.AllowMoving && e.Button == MouseButtons.Left)
			{
				// Only start a drag if the left button alone is currently down.
				//
				if (System.Windows.Forms.Control.MouseButtons != MouseButtons.Left)
					return false;

				Control uiControl = element.Control;
				if ( null == uiControl || uiControl.Disposing || uiControl.IsDisposed )
					return false;

				Point point = element.Control.PointToClient( Control.MousePosition );

				// Check to make sure its in our rect. When the mouse down occurs it might be off
				// since windows doesnt update mouse point for mouse-down messages since the antia-
				// cipated movement of the mouse.
				//
				if (!element.PointInElement(point))
					return false;

				// We need to take the mouse capture in case mouse is released outside 
				// of the element
				//
				element.ControlElement.CaptureMouseForElement(element);

				Size dragSize = SystemInformation.DragSize;
				// The dead zone is centred on the press point and extends one system drag size
				// each way. For example, a drag size of 4x4 at (10,10) gives the rectangle
				// (6,6,8,8).
				this.dragBounds = new Rectangle(e.X - dragSize.Width, e.Y - dragSize.Height,
					dragSize.Width * 2, dragSize.Height * 2);

				// Save off the tab offset
				//
				Rectangle rect = element.DrawingRect;
				// This is the offset from the cursor to the tab's corner, kept so the dragged
				// image stays in the same place relative to the cursor.
				this.dragTabOffset = new Point(rect.X - e.X, rect.Y - e.Y);

				// The drag starts once the mouse leaves the drag bounds.
				// 
				this.isDragPending = true;
			}
			else
			{
				if (this.IsDragging)
				{
					this.CancelDrag();
				}
			}

			if ( ( MouseButtons.Middle == e.Button ) && null != tab )
			{
				if ( CloseButtonLocationResolved != TabCloseButtonLocation.None &&
					CanCloseTab(tab) )
				{
					this.tabPendingMiddleClickClose = tab;
				}
			}

			return false;
		}

		#endregion AfterMouseDownTab

		#region MouseHoverTab
		/// <summary>
		/// Called when the mouse hovers over a tab
		/// </summary>
		/// <param name="element">UIElement that was hovered over (will most likely be the tab)</param>
		/// <param name="tab">The tab that was hovered over</param>
		/// <param name="isAllTextRendered">False if only part of the tab text is displayed</param>
		protected internal virtual void MouseHoverTab(UIElement element, ITabItem tab, bool isAllTextRendered)
		{
		}
		#endregion MouseHoverTab

		#region MouseMoveTab
		/// <summary>
		/// Invoked when the mouse moves over a tab. Starts dragging the tab once the mouse leaves the drag bounds.
		/// </summary>
		/// <param name="element">UIElement the mouse is over</param>
		/// <param name="tab">The tab the mouse is over</param>
		/// <param name="e">MouseEventArgs for the MouseMove event</param>
		protected internal virtual void MouseMoveTab(UIElement element, ITabItem tab, MouseEventArgs e)
		{
            // The drag starts only while this element still holds the mouse capture taken on mouse
            // down. The bounds check is last because it is the one that changes on most moves.
            if (isDragPending == true &&
                tab != null && tab.AllowMoving &&
                element.ControlElement.ElementWithMouseCapture == element
                &&
                // Set this last since we care for perf
                //
                !this.dragBounds.Contains(e.X, e.Y))
            {
				// Start a drag..
				//
				this.isDragPending = false;
				
				// Flag that a drag is being started.
				//
				this.isStartingDrag = true;

				try
				{
					if (this.DragManager.StartDrag(this.dragTabOffset, tab, element ))
					{
						// Capture the mouse for the tab group element without having
						// the change of capture cancel the drag.
						//
						this.skipCaptureNotification = true;

						try
						{
							element.ControlElement.CaptureMouseForElement(this.tabGroupUIElement);
						}
						finally
						{
							this.skipCaptureNotification = false;
						}

						// If capture could not be moved, the drag cannot receive further mouse
						// messages, so it is cancelled.
						if (this.tabGroupUIElement.ControlElement.ElementWithMouseCapture != this.tabGroupUIElement)
						{
							// if we don't control the capture cancel the drag
							//
							this.CancelDrag();
							return;
						}

						this.SetHotTrackTabItem(null);

						// Dirty Group..
						if (this.tabGroupUIElement != null)
							this.tabGroupUIElement.DirtyChildElements(true);
					}
					else
					{
						// In case we had captured the mouse in anticipation of the 
						// drag, but the drag was not started, release the 
						// mouse capture.
						//
						if (this.StyleResolved != TabStyle.StateButtons)
							element.ControlElement.TerminateCapture();
					}
				}
				finally
				{
					this.isStartingDrag = false;
				}
            }
		}
		#endregion MouseMoveTab

		#region MouseUpTab
		/// <summary>
		/// Invoked when a mouse button is released over a tab. Closes the tab on a middle click.
		/// </summary>
		/// <param name="element">UIElement that was clicked</param>
		/// <param name="tab">The tab that was clicked</param>
		/// <param name="e">MouseEventArgs for the MouseUp event</param>
		/// <returns>True if the mouse up was consumed.</returns>
		protected internal virtual bool MouseUpTab(UIElement element, ITabItem tab, MouseEventArgs e)
		{
			// If the middle button was clicked on a valid tab, close the tab.
			// Only do this if the mouse is up on the same tab that was pressed
			// and the mouse currently is inside the tab
			//
			ITabItem pendingCloseTab = this.tabPendingMiddleClickClose;

			// The pending tab is taken and cleared together, so a single press can trigger at most
			// one close.
			this.tabPendingMiddleClickClose = null;

			if ( e.Button == MouseButtons.Middle &&
				tab != null &&
				tab == pendingCloseTab &&
				element.Contains( e.Location ) )
			{
				CloseButtonClick( tab, TabCloseReason.MiddleMouseButton );
				return true;
			}

			return false;
		}
		#endregion MouseUpTab

		#region DoubleClickTab
		/// <summary>
		/// Invoked when a tab is double clicked.
		/// </summary>
		/// <param name="element">UIElement that was clicked</param>
		/// <param name="tab">The tab that was clicked</param>
		protected internal virtual void DoubleClickTab(UIElement element, ITabItem tab)
		{
		}

		#endregion //DoubleClickTab

		#region ClickTab
		/// <summary>
		/// Invoked when a tab is clicked.
		/// </summary>
		/// <param name="element">UIElement that was clicked</param>
		/// <param name="tab">The tab that was clicked</param>
		protected internal virtual void ClickTab(UIElement element, ITabItem tab)
		{
		}

		#endregion ClickTab

		#region MouseMoveTabGroup

		/// <summary>
		/// Invoked when the mouse moves over the UIElement that represents the tab group
		/// </summary>
		/// <param name="e">MouseEventArgs for the MouseMove event</param>
		protected internal virtual void MouseMoveTabGroup(MouseEventArgs e)
		{
			// If this was a drag show the painted drag
			// Otherwise dont bother
			if (this.IsDragging == true)
			{
				// Move the drag
				this.DragManager.ProcessMouseMove(e);
			}
		}
		#endregion MouseMoveTabGroup
		
		#region MouseUpTabGroup

		/// <summary>
		/// Invoked when the user releases the tab with a button while over the UIElement that represents the tab group
		/// </summary>
		/// <param name="e">MouseEventArgs for the MouseUp event</param>
		/// <returns>Returns true of the mouse up was consumed.</returns>
		protected internal virtual bool MouseUpTabGroup(MouseEventArgs e)
		{
			// If this was a drag show the drop
			// Otherwise dont bother
			if (this.IsDragging == false)
				return false;

			this.DragManager.ProcessDrop();

			// Dirty Group..		
			if (this.tabGroupUIElement != null)
				this.tabGroupUIElement.DirtyChildElements(true);

			return true;
		}
		#endregion MouseUpTabGroup 

		#region ResolveCloseButtonAppearance
		/// <summary>
		/// Returns a reference to the AppearanceData and AppearancePropFlags of the close button
		/// that is displayed on the recently moused down on tab.
		/// </summary>
		/// <param name="appearance">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		/// <param name="tabItem">The tab aboce which the close button was pressed.</param>
		/// <param name="buttonState">The state of the close button</param>
		protected internal virtual void ResolveCloseButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ITabItem tabItem, UIElementButtonState buttonState)
		{
			// Normally just use the scrollbutton appearance.
			this.tabProvider.ResolveScrollButtonAppearance( ref appearance, ref requestedProps );
		}
		#endregion //ResolveCloseButtonAppearance

		#region ResolveScrollButtonAppearance
		/// <summary>
		/// Method that returns the AppearanceData and AppearancePropFlags of the button that is to be used in a drop down
		/// FOR TAB STYLES WHERE SCROLL BUTTONS ARE AVAILABLE
		/// </summary>
		/// <param name="appearance">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		protected internal virtual void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// This is a TabCollection level appearance..
			this.tabProvider.ResolveScrollButtonAppearance(ref appearance, ref requestedProps );
		}
		#endregion ResolveScrollButtonAppearance

		#region ResolveScrollTrackAppearance

		/// <summary>
		/// Resolves the aspect(s) of the appearance related to the appearance of the scrollbar track.
		/// </summary>
		/// <param name="appearance">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		protected virtual void ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.tabProvider.ResolveScrollTrackAppearance(ref appearance, ref requestedProps);

			// It appears that in WinForms the track is always transparent.
			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor ) && ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion ResolveScrollTrackAppearance		
		
		#region ResolveScrollThumbAppearance
		/// <summary>
		/// Resolves the aspect(s) of the appearance related to the appearance of the scrollbar thumb.
		/// </summary>
		/// <param name="appearance">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		protected virtual void ResolveScrollThumbAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Default the thumb appearance to the button appearance
			this.ResolveScrollButtonAppearance(ref appearance, ref requestedProps);
		}

		#endregion ResolveScrollThumbAppearance		

		#region ResolveScrollBarAppearance
		/// <summary>
		/// Resolves the aspect(s) of the appearance related to the appearance of the scrollbar.
		/// </summary>
		/// <param name="appearance">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		protected virtual void ResolveScrollBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// we don't support backcolor
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion //ResolveScrollBarAppearance	
		
		#region ResolveNewTabButtonAppearance
		/// <summary>
		/// Indicates the appearance that should be applied to the new tab button that is displayed if 
		/// AllowTabCreate is true.
		/// </summary>
		/// <param name="appearance">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		/// <param name="buttonState">The buttonState of the new tab button.</param>
		protected internal virtual void ResolveNewTabButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState)
		{
		}
		#endregion //ResolveNewTabButtonAppearance

		#region ResolveTabListButtonAppearance

		/// <summary>
		/// Indicates the appearance that should be applied to the tablist button that is displayed 
		/// for multirow tabs.
		/// </summary>
		/// <param name="appearance">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		/// <param name="buttonState">The buttonState of the tablist button button.</param>
		protected internal virtual void ResolveTabListButtonAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			UIElementButtonState buttonState)
		{
		}

		#endregion //ResolveTabListButtonAppearance


		#region ResolveTabLineAppearance
		/// <summary>
		/// Returns a reference to the AppearanceData and AppearancePropFlags of the line that 
		/// appears at the top of the tab area for the currently selected tab.
		/// </summary>
		/// <param name="appearanceData">The AppearanceData that contains the properties specified for this appearance, as well as contains the resolved return values for properties not requested.</param>
		/// <param name="requestedProps">The properties for which to resolve the appearance.</param>
		protected internal virtual void ResolveTabLineAppearance(
			ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			// Get the TabProvider's ClientAreaAppearance.
			this.TabProvider.ResolveClientAreaAppearance(ref appearanceData, ref requestedProps);
		}
		#endregion ResolveTabLineAppearance

		#region SelectTabHeightIncrease
		/// <summary>
		/// Gets a value that indicates the number of pixels the selected tab should increase in height
		/// </summary>
		protected internal virtual int SelectTabHeightIncrease
		{
			get 
			{
				switch (this.StyleResolved)
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					default:
						return 0;
				}
			}
		}
		#endregion SelectTabHeightIncrease

		#region SelectedTabOverlapBefore & After
		/// <summary>
		/// Gets a value that indicates the number of pixels the selected tab should be overlapped by it's neighbors to the Left/Top
		/// </summary>
		protected internal virtual int SelectedTabOverlapBefore
		{
			get 
			{
				TabStyle style = this.StyleResolved;

				switch (style)
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
				}

				return 0;
			}
		}

		/// <summary>
		/// Gets a value that indicates the number of pixels the selected tab should be overlapped by it's neighbors to the Right/Bottom
		/// </summary>
		protected internal virtual int SelectedTabOverlapAfter
		{
			get 
			{
				TabStyle style = this.StyleResolved;

				switch (style)
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
				}

				return 0;
			}
		}
		#endregion SelectedTabOverlapBefore & After	

		#region ShouldDrawGlow

		/// <summary>
		/// Called to determine if glows should be drawn around a tab item
		/// </summary>
		/// <param name="tab">The tab for which the glow is to be drawn</param>
		/// <param name="shouldDraw">Whether or not a glow should be drawn for the tab. False implies that none of the other parameters will be taken into consideration.</param>
		/// <param name="glowColor">The glow color. Glows are drawn with a 50% transparency of this color</param>
		/// <param name="glowOrientation">Indicates where the glow should be anchored</param>
		/// <param name="circleExtentPercentage">May be set to a value between 0-100. The larger the value the more the glow will become more curved rather than a quadrant like glow.</param>
		/// <param name="firstFalloff">Indicates the distance from the anchor at which the glow color begins to get 50% transparent for a quadrant like glow</param>
		/// <param name="secondFalloff">Indicates the distance from the anchor at which the glow color begins to get 100% transparent for a quadrant like glow</param>
		/// <param name="drawAmbientGlow">Determines if a lighter glow around the items should potentially be drawn to rim the glow testure</param>
		protected internal virtual void ShouldDrawGlow(ITabItem tab,
			out bool shouldDraw,
			out Color glowColor,
			out GlowOrientation glowOrientation,
			out int circleExtentPercentage,
			out int firstFalloff,
			out int secondFalloff,
			out bool drawAmbientGlow)
		{
			shouldDraw = false;
			glowColor = Color.Empty;
			glowOrientation = GlowOrientation.Bottom;
			circleExtentPercentage = 0;
			firstFalloff = 0;
			secondFalloff = 0;
			drawAmbientGlow = false;
		}
		#endregion // ShouldDrawGlow

		#region ShouldSuppressTabHighlightGlow

		/// <summary>
		/// Determines if the TabHighlightGlow should potentially be drawn for the tab
		/// </summary>
		/// <param name="tab">The tab for which to determine whether the TabHighlightGlow should be drawn</param>
		/// <returns>True if the item highlight glow should not be drawn for the tab</returns>
		protected internal virtual bool ShouldSuppressTabHighlightGlow(ITabItem tab)
		{
			return false;
		}
		#endregion //ShouldSuppressTabHighlightGlow

		#region SpaceBeforeTabs & After
		/// <summary>
		/// Gets the number of pixels of space before the first tab.
		/// </summary>
		protected internal virtual int SpaceBeforeTabs
		{
			get
			{
				switch (this.StyleResolved)
				{
					case TabStyle.Office2007Ribbon:
					case TabStyle.Office2010Ribbon:
						return 2;
					case TabStyle.Flat:
						return 2;
					case TabStyle.VisualStudio:
						if (this.tabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowJustified)
							return 3;
						return 4;
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					case TabStyle.PropertyPageFlat:
						return 2;
					case TabStyle.PropertyPage2003:
						return 2;
					case TabStyle.StateButtons:
					case TabStyle.Wizard:
					case TabStyle.Excel:
						return 0;
					default:
						return 0; 
				}
			}
		}

		/// <summary>
		/// Gets the resolved number of pixels of space before the first tab.
		/// </summary>
		public int SpaceBeforeTabsResolved
		{
			get 
			{ 
				// The reserved space must be at least the selected tab overlap, so that an
				// enlarged selected tab at the end still fits inside the area.
				return Math.Max(this.SpaceBeforeTabs, this.SelectedTabOverlapBefore); 
			}
		}

		/// <summary>
		/// Gets the number of pixels of space after the last tab.
		/// </summary>
		protected internal virtual int SpaceAfterTabs
		{
			get
			{
				switch (this.StyleResolved)
				{
					case TabStyle.Office2007Ribbon:
						return 2;
					case TabStyle.Office2010Ribbon:
						return 2;
					case TabStyle.Flat:
						return 2;
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					case TabStyle.PropertyPageFlat:
						return 2;
					case TabStyle.PropertyPage2003:
						return 1;
					case TabStyle.StateButtons:
					case TabStyle.Wizard:
					case TabStyle.Excel:
						return 0;
					case TabStyle.VisualStudio:
						if (this.tabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowJustified)
							return 2;
						return 0;

					default:
						return 0; 
				}
			}
		}

		/// <summary>
		/// Gets the resolved number of pixels of space after the last tab.
		/// </summary>
		public int SpaceAfterTabsResolved
		{
			get 
			{ 
				return Math.Max(this.SpaceAfterTabs, this.SelectedTabOverlapAfter); 
			}
		}
		#endregion SpaceBeforeTabs & After

		#region Spin

		/// <summary>
		/// Method that scrolls the visible tab set if there are too many tabs to fit in the tab area..
		/// </summary>
		/// <param name="direction">Indicates if the spin is to left/right/bottom/top</param>
		/// <param name="spinButtonType">Indicates the spin FIRST_TAB/LAST_TAB<BR></BR>
		/// 
		///	</param>
		/// <remarks>
		/// <para class="body">
		/// This method is intended to be overridden if a different scrolling behavior is desired.
		/// </para>
		///</remarks>
		protected internal virtual void Spin(ScrollButton direction, SpinButtonTypes spinButtonType)
		{
			// Scroll the window..
			ScrollType scrollType = this.GetScrollType( direction, spinButtonType );
			this.ScrollTabs( scrollType, 1 );
		}
		#endregion Spin

		#region TabAreaMargins

		/// <summary>
		/// Reference to the fixed margins of the tab area.
		/// </summary>
		protected internal virtual Margins TabAreaMargins
		{
			get { return null; }
		}
		#endregion TabAreaMargins	
		
		#region TabClick

		/// <summary>
		/// A derived class can override this if it need to modify the sequence of events that defines
		/// what happens when a user clicks on a tab.
		/// </summary>
		/// <param name="tab">The tab that was clicked.</param>
		protected internal virtual void TabClick( ITabItem tab )
		{
			if ( null == tab )
				return;

			// Clicking the already selected tab does not reselect it. It only redraws the tab and
			// lets its position be adjusted.
			if ( tab != this.SelectedTabItem )
			{
				// If this is a different tab then select this one
				this.SelectedTabItem = tab;
			}
			else
			{
				// Otherwise just dirty the tab so that it gets redrawn in a bolder
				// appearance (at least for some styles)
				DirtyTabItem( tab, true, false, false );

				this.RepositionTabAfterSelection( );
			}
		}
		#endregion TabClick

		#region TabLineHeight

		/// <summary>
		/// Gets the height of the TabLine UIElement.
		/// </summary>
		protected internal virtual int TabLineHeight
		{
			get
			{
				switch (this.StyleResolved)
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					case TabStyle.Flat:
						return 1;
					case TabStyle.StateButtons:
						return 0;
					case TabStyle.PropertyPageFlat:
						return 1;
					case TabStyle.PropertyPage2003:
						return 1;
					default:
						return 1;
				}
			}
		}
		#endregion TabLineHeight

		#region TabListContextMenuStyle
		/// <summary>
		/// Indicates the ui style of the tablist popupmenu.
		/// </summary>
		protected virtual IGControls.MenuStyle TabListContextMenuStyle
		{
			get 
			{
				return IGControls.MenuStyle.VisualStudio2005;
			}
		}
		#endregion TabListContextMenuStyle

		#region VerifyAllItemsInView
		/// <summary>
		/// Ensures that the first displayed tab is the first visible one if it 
		/// can all fit on the screen.
		/// </summary>
		protected void VerifyAllItemsInView()
		{
			if ( this.tabProvider.VisibleTabsCount == 0 )
				return;

			// ensure that we have current metrics
			//
			this.VerifyMetrics();
            
			Size tabArea = this.GetTabArea();
			Size tabsSize = this.cachedRequiredTabAreaSize;
			bool isVerticalTab = this.IsVerticalTab;

			// see if can fit..
			//
			if ( isVerticalTab && tabArea.Height >= tabsSize.Height )
			{
				// This means that the first tab must be the first visible one.
				//
				this.FirstDisplayedTabItem = this.FirstVisibleTabItem;
				return;
			}
            
			if ( !isVerticalTab && tabArea.Width >= tabsSize.Width )
			{
				// This means that the first tab must be the first visible one.
				//
				this.FirstDisplayedTabItem = this.FirstVisibleTabItem;
			}
		}
		#endregion VerifyAllItemsInView

		#region VerifyMetrics

		/// <summary>
		/// Method used to force verification of the display metrics for the underlying tab list and family.
		/// </summary>
		protected void VerifyMetrics()
		{
			// This guard is needed because CalculateAllMetrics and VerifyFirstDisplayedTabItem can
			// come back into this method. The guard stops that recursion.
			if (this.inVerifyMetrics == true)
				return;

			this.inVerifyMetrics = true;
			try
			{
				VerifyFirstDisplayedTabItem( );

				int visibleTabCount = this.tabProvider.VisibleTabsCount;

				// Ensure that the contents of the tab window reflect the current tabs
				// verify that all the needed calculations are in place and
				// there is no change in the tab window size.
				if (this.tabListDirty ||
					visibleTabCount != this.cachedVisibleTabCount ||
					this.tabAreaSizeVersion != this.metricsVersion ||
					this.cachedMaxAvailableSize != this.tabProvider.MaxAvailableTabAreaSize )
				{
					// The count is stored before the calculation so that a re-entrant check does
					// not see a stale mismatch.
					this.cachedVisibleTabCount = visibleTabCount;

					this.CalculateAllMetrics( );

					// For multirow this is required to ensure that the first displayed tab item
					// is on the last row
					if ( this.IsMultiRowTabStyle )
					{
						// This runs a second time because recalculating the rows can invalidate
						// the first displayed tab chosen before the calculation.
						VerifyFirstDisplayedTabItem( );
					}


					InitializeScrollBar();
				}
			}
			finally
			{
				this.inVerifyMetrics = false;
			}

			// If the tab list was dirtied again while recalculating, run the verification once
			// more after the guard is cleared, so the cached metrics match the final list.
			if (this.tabListDirty)
			{
				this.VerifyMetrics( );
			}
		}
		#endregion VerifyMetrics
		#endregion Public Methods

			#region Private methods

		#region AddButtonSizeAndTabPadding
		/// <summary>
		/// Increases <paramref name="size"/> by the width/height of the button and the tab padding.
		/// </summary>
		/// <param name="size">The Size in which to add the the button size and tab padding.</param>
		/// <param name="buttonSize">Size of the button</param>
		private void AddButtonSizeAndTabPadding(ref Size size,  Size buttonSize)
		{
			if ( ! buttonSize.IsEmpty )
			{
				if ( this.IsVerticalText )
				{
					size.Width = Math.Max( size.Width, buttonSize.Width );
					size.Height += buttonSize.Height;
				}
				else
				{
					size.Width += buttonSize.Width;
					size.Height = Math.Max( size.Height, buttonSize.Height );
				}
			}

			// Include the tab padding.
			//
			Size tabPadding	= this.TabProvider.TabPadding;

			// When the tabs are padded we want the total padding for the left+right
			// or top+bottom
			//
			size.Width	+= tabPadding.Width * 2;
			size.Height	+= tabPadding.Height * 2;
		}
		#endregion AddButtonSizeAndTabPadding

		private Size AddTabBorders(ITabItem tab, Size size, UIElementBorderWidths borders)
		{
			Border3DSide sides = this.TabBorderSides;

			// Add the borders in..
			if ( ( sides & Border3DSide.Left ) != 0 )
				size.Width += borders.Left;

			if ( ( sides & Border3DSide.Right ) != 0 )
				size.Width += borders.Right;

			if ( ( sides & Border3DSide.Top ) != 0 )
				size.Height += borders.Top;

			if ( ( sides & Border3DSide.Bottom ) != 0 )
				size.Height += borders.Bottom;

			return size;
		}

		#region AdjustTabsInGroupsProportionally

		private int AdjustTabsInGroupsProportionally( IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment )
		{
			int interTabSpacing = this.InterTabSpacingResolved;
			
			Dictionary<object, List<ITabItem>> groups = new Dictionary<object, List<ITabItem>>( );

			for ( int i = startIndex, count = tabs.Count; i < startIndex + tabsToAdjust && i < count; i++ )
			{
				ITabItem tab = tabs[i];

				if ( ! tab.Visible )
				{
					// If the tab is hidden then increment tabsToAdjust so that
					// we can look at another set of tabs that are visible.
					tabsToAdjust++;
				}
				else
				{
					object groupId = this.GetGroupId( tab );
					// Tabs without a group id never receive group adjustment.
					if ( null != groupId )
					{
						List<ITabItem> groupTabs;
						if ( ! groups.TryGetValue( groupId, out groupTabs ) )
						{
							groupTabs = new List<ITabItem>( );
							groups[groupId] = groupTabs;
						}

						groupTabs.Add( tab );
					}
				}
			}

			// First Calculate extents of each of the groups and determine which are smaller than 
			// they should be.
			// 
			List<ContextualTabGroupAdjustmentInfo> expandableGroups = new List<ContextualTabGroupAdjustmentInfo>( );
			foreach ( KeyValuePair<object, List<ITabItem>> kvp in groups )
			{
				object groupId = kvp.Key;
				List<ITabItem> tabsInGroup = kvp.Value;

				// Initialize it to the length of the inter tab spacing to account for 
				// the spaces between the tabs.
				int actualLength = ( tabsInGroup.Count - 1 ) * interTabSpacing;
				for ( int j = 0; j < tabsInGroup.Count; j++ )
				{
					ITabItem tab = tabsInGroup[j];
					TabItemMetrics metrics = this.GetTabItemMetrics( tab );
					actualLength += vertical ? metrics.DisplaySize.Height : metrics.DisplaySize.Width;
				}

				int preferredExtentOfGroup = this.GetGroupPreferredExtent( groupId );
				if ( actualLength < preferredExtentOfGroup )
				{
					int length = preferredExtentOfGroup - actualLength;
					expandableGroups.Add( new ContextualTabGroupAdjustmentInfo( groupId, length ) );
				}
			}

			// If there are no expandable groups then just go through the normal procedure..
			if ( 0 == expandableGroups.Count )
				return 0;

			// Sort the expandable groups in the ascending order of the amount of adjustment needed.
			// 
			expandableGroups.Sort( );

			int adjusted = 0;
			int adjustedGroups = 0;

			// Go through each of the expandable groups and expand out their group tabs so that 
			// they can fit completely in the available extent.
			// 
			foreach ( ContextualTabGroupAdjustmentInfo groupInfo in expandableGroups )
			{
				object groupId = groupInfo.groupId;
				int groupAdjustmentNeeded = groupInfo.adjustment;
				
				// In each iteration we take 1 / N of the remaining adjustment. N here is the number of
				// expandable groups remaining. Initially its the number of all the expandable groups
				// and it gets decremented after each iteration. But once we get to grab all the
				// remaining adjustment for the last group, we jump out and don't iterate any furthur.
				//
				int toTake = adjustment / ( expandableGroups.Count - adjustedGroups );

				// A group never grows beyond its preferred extent, even if its share is larger.
				int groupAdjustment = Math.Min( toTake, groupAdjustmentNeeded );
		
				if ( groupAdjustment > 0 )
				{
					List<ITabItem> groupTabs = groups[groupId];

					// The group's share is spread over its tabs, and the last tab absorbs the
					// rounding. For example, 10 pixels over 3 tabs gives 3, 3 and 4.
					int perTab = groupAdjustment / groupTabs.Count;
					int remainder = groupAdjustment - perTab * ( groupTabs.Count - 1 );

					for ( int j = 0; j < groupTabs.Count; j++ )
					{
						ITabItem tab = groupTabs[j];
						TabItemMetrics metrics = this.GetTabItemMetrics( tab );

						int actualAdjustment = j == groupTabs.Count - 1 ? remainder : perTab;

						if ( vertical )
							metrics.DisplaySize.Height += actualAdjustment;
						else
							metrics.DisplaySize.Width += actualAdjustment;
					}

					adjustment -= groupAdjustment;
					adjusted += groupAdjustment;

					// adjustedGroups is only incremented for groups that actually received pixels.
					// A group with a zero share does not shrink the divisor, which can only happen
					// when adjustment/N rounds down to 0.
					if ( adjustment <= 0 )
						break;

					adjustedGroups++;
				}
			}

			return adjusted;
		}

		#endregion // AdjustTabsInGroupsProportionally

		#region AdjustTabsProportionally

		/// <summary>
		/// Increases/decreases the tab extents proportinally.
		/// </summary>
		private int AdjustTabsProportionally( IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment, bool expanding )
		{
			return this.AdjustTabsProportionally( tabs, startIndex, tabsToAdjust, vertical, adjustment, expanding, 0 );
		}

		/// <summary>
		/// maxPerTabExtension of 0 means there is no per-tab cap on growth. The cap is ignored when
		/// shrinking.
		/// </summary>
		private int AdjustTabsProportionally( IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment, bool expanding, int maxPerTabExtension )
		{
			// Get the tab count for each priority
			int priorityTabCount = 0;
			int nonPriorityTabCount = 0;

			// This loop counts visible tabs starting at startIndex until tabsToAdjust of them have
			// been seen, so hidden tabs do not consume the quota. The counts are per kind, so each
			// of the two passes gets its own divisor.
			for ( int i = startIndex, count = tabs.Count; i < count; i++ )
			{
				ITabItem tab = tabs[i];

				if ( tab.Visible )
				{
					if ( this.IsPriorityTab( tab ) )
						priorityTabCount++;
					else
						nonPriorityTabCount++;

					if ( ( priorityTabCount + nonPriorityTabCount ) == tabsToAdjust )
						break;
				}
			}

			// When expanding, the priority tabs are adjusted first; when shrinking,
			// the non-priority tabs are. If that doesn't exhaust the adjustment,
			// the remaining tabs are adjusted.
			// 
			int ret = this.AdjustTabsProportionally( tabs, startIndex, expanding ? priorityTabCount : nonPriorityTabCount, vertical, adjustment, expanding, maxPerTabExtension, expanding ? DefaultableBoolean.True : DefaultableBoolean.False );
			adjustment -= ret;

			if ( 0 != adjustment )
				ret += this.AdjustTabsProportionally( tabs, startIndex, expanding ? nonPriorityTabCount : priorityTabCount, vertical, adjustment, expanding, maxPerTabExtension, expanding ? DefaultableBoolean.False : DefaultableBoolean.True );

			return ret;
		}

		private int AdjustTabsProportionally( IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment, bool expanding, int maxPerTabExtension, DefaultableBoolean priorityTab )
		{
			int adjustedCount = 0;
			int adjusted = 0,per = 0;
			int count = tabs.Count;
			int retVal = 0;

			TabItemMetrics tabItem;
			int current = 0;
			
			int minTabWidth = this.MinTabWidthResolved;

			// Default means the priority of each tab is ignored. True or False restricts the pass
			// to priority or non-priority tabs, and tabsToAdjust must count only tabs of that
			// kind.
			bool priorityTabRequired = priorityTab == DefaultableBoolean.True;
			bool ignorePriority		 = priorityTab == DefaultableBoolean.Default;
				
			for (int i = startIndex; i < count; i++)
			{
				ITabItem tab = (ITabItem)tabs[i];

				if ( false == tab.Visible )
					continue;

				bool isPriorityTab = this.IsPriorityTab( tab );

				if ( !ignorePriority && isPriorityTab != priorityTabRequired )
					continue;

				tabItem = this.GetTabItemMetrics(tab);

				if (vertical)
				{
					current = tabItem.DisplaySize.Height;
				}
				else
				{
					current = tabItem.DisplaySize.Width;
				}
					
				// The per-tab share is recomputed from what is left each time, so rounding error
				// falls on later tabs. For example, an adjustment of 10 over 3 tabs gives 3, then
				// 7/2 = 3, then 4/1 = 4, for a total of exactly 10. The divisor is never zero
				// here, because the loop stops once adjustedCount reaches tabsToAdjust; a caller
				// passing tabsToAdjust of 0 while a matching visible tab exists would divide by
				// zero.
				per = adjustment / (tabsToAdjust - adjustedCount);

				// limit the extension of each tab when expanding
				if ( expanding && maxPerTabExtension > 0 && per > maxPerTabExtension )
					per = maxPerTabExtension;

				current += per;
					
				// Clamping to the minimum tab width can push the adjustment past the requested
				// amount when shrinking. The extra pixels are added to per, so the value returned
				// reports what was really applied rather than what was asked for.
				if (current < minTabWidth)
				{
					per += (minTabWidth - current);
					current += (minTabWidth - current);
				}

				if (vertical)
				{
					tabItem.DisplaySize.Height = current;
				}
				else
				{
					tabItem.DisplaySize.Width = current;
				}

				// The return value is the total change actually applied, in the same sign as the
				// adjustment. The caller subtracts it to learn what is still outstanding.
				retVal += per;

				adjustment -= per;

				adjustedCount++;

				// When the clamp makes per overshoot, adjustment changes sign. The checks below
				// stop the loop at that point instead of letting later tabs swing back the other
				// way.
				if (adjustedCount == tabsToAdjust || adjustment == 0)
					break;

				// Stop once the adjustment has been exceeded so that rounding
				// does not accumulate over the remaining tabs.
				if (expanding)
				{
					if (adjustment < 0)
						break;
				}
				else if (adjustment > 0)
					break;

			}
		
			return retVal;
		}
		#endregion AdjustTabsProportionally

			#endregion Private methods

		#endregion Methods
	}
	#endregion TabManager Class
}
