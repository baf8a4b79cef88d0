using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using EmbeddableImageRenderer = Infragistics.Win.EmbeddableImageRenderer;
using EmbeddableUIElementBase = Infragistics.Win.EmbeddableUIElementBase;
using UltraControlBase = Infragistics.Win.UltraControlBase;

namespace Infragistics.Win.UltraWinTabs
{
	#region TabRowUIElement Class
	/// <summary>
	/// 'Row' of tabs. There is always at least one UITabRow, the second one
	/// is created when we are not able to fit all the tabs into one row.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	public class TabRowUIElement : UIElement
	{		
		#region Private Variables
		
		private	ITabItem	firstDisplayedTabItem;
		#endregion Private Variables

		#region Constructor

        /// <summary>
        /// Creates a new instance of TabRowUIElement.
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        public TabRowUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion Constructor	

		#region Properties
    
		/// <summary>
		/// The TabManager associated with the TabRow in the UIElement heirarchy, or
		/// null if one is not present.
		/// </summary>
		public TabManager TabManager
		{
			get { return this.GetContext( typeof( TabManager ), true ) as TabManager; }
		}

		#endregion Properties

		#region Overides

        /// <summary>
        /// Overridden. Returns whether the element clips the UIElements it contains.
        /// </summary>
        protected override bool ClipChildren 
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// The first displayed TabItem
		/// </summary>
		public ITabItem FirstDisplayedTabItem
		{
			get { return this.firstDisplayedTabItem; }
		}		
		/// <summary>
		/// Overridden. Determines if specified Point is within element Rectangle.
		/// </summary>
        /// <param name="point">The Point to test</param>
        /// <param name="ignoreClipping">True to ignore clipping in the hit test logic</param>
        /// <returns>True if Point is within the element rectangle, false otherwise</returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			// A point inside the row's bounds but in a gap between tabs or buttons is not a hit,
			// so clicks there fall through to whatever lies beneath.
			if ( !base.Contains(point, ignoreClipping) )
                return false;

			// Make sure one of the tab items or buttons contains the point
			foreach ( UIElement e in this.ChildElements )
			{
				if ( e.Contains( point ) )
					return true;
			}
			
			return false;
		}

        /// <summary>
        /// Determines whether a descendant hittest/lookup search should continue with recursion into the specified element
        /// </summary>
        /// <param name="type">The type of element corresponding to the descendant being searched for</param>
        /// <param name="contexts">A collection of data contexts being searched for</param>
        /// <returns>True if the descendant should continue to be searched</returns>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( contexts != null && contexts.Length > 0 )
			{
				// The row's first displayed tab decides which row this element represents; every
				// tab in the row shares its row number.
				ITabItem tabItem = this.FirstDisplayedTabItem;
				TabManager tabManager = this.TabManager;
				if ( tabItem != null && tabManager != null )
				{
					for ( int i = 0; i < contexts.Length; i++ )
					{
						object context = contexts[i];

						// Check for null
						if ( context != null )
						{
							if ( context is ITabItem )
								return tabManager.GetTabItemRowNumber( tabItem ) == tabManager.GetTabItemRowNumber( context as ITabItem );						
						}
					}
				}               
			}

			return base.ContinueDescendantSearch(type, contexts);
		}

        /// <summary>
        /// Overrridden, Positions child UIElements
        /// </summary>
        protected override void PositionChildElements()
		{
			// Old children are kept so their elements can be reused through ExtractExistingElement
			// instead of being recreated on every layout.
			UIElementsCollection oldElements = this.ChildElements;

			// Clear out old elements because we are going to regenerate all the tab items and buttons
			this.childElementsCollection = null;
					
			TabManager tabManager = this.TabManager;

            Rectangle contentRect = this.RectInsideBorders;

			// With no room or no tab manager the row is left with no children, because the
			// collection was already cleared above.
			if ( contentRect.Width <= 0 || contentRect.Height <= 0 ||
                  tabManager == null )
                return;
            
            System.Collections.IList tabs = tabManager.TabProvider.Tabs;

			if ( tabs == null || tabs.Count == 0 )
				return;

            Rectangle clipRect	            = this.ClipRect;
            bool      vertical              = tabManager.IsVerticalTab;
            TabOrientation orientation      = tabManager.TabOrientationResolved;
			int selectTabHeight				= tabManager.SelectTabHeightIncrease;

			int lineHeight	= tabManager.TabLineHeight;
			if ( tabManager.DisplayTabClientEdge == false )
				lineHeight = 0;

			// cache the selected item's UIElement
			UIElement selectedItemElement	= null;
			
			//set aside some space for the top and bottom
			//margin
			int spaceBeforeTabsResolved		= tabManager.SpaceBeforeTabsResolved;
			int spaceAfterTabsResolved		= tabManager.SpaceAfterTabsResolved;
            
			// Before/after margins shrink the strip along the tab run; for the Right and Bottom
			// orientations the after margin sits at the leading edge, since tabs flow from the far
			// end.
			if ( spaceBeforeTabsResolved > 0 || spaceAfterTabsResolved > 0 )
			{
				switch ( orientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
                    case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
						// For example, width 300 with margins 5 and 10 leaves 285; TopLeft starts
						// at X+5, TopRight at X+10.
						contentRect.Width -= spaceBeforeTabsResolved + spaceAfterTabsResolved;
						if ( orientation == TabOrientation.TopRight ||
							orientation == TabOrientation.BottomRight )
						{
                            contentRect.X += spaceAfterTabsResolved;
						}
						else
						{
                            contentRect.X += spaceBeforeTabsResolved;
                        }
                        break;

                    case TabOrientation.LeftBottom:
					case TabOrientation.RightBottom:
					case TabOrientation.LeftTop:
					case TabOrientation.RightTop:
						contentRect.Height -= spaceBeforeTabsResolved + spaceAfterTabsResolved;
						if ( orientation == TabOrientation.LeftBottom ||
							orientation == TabOrientation.RightBottom )
						{
                            contentRect.Y += spaceAfterTabsResolved;
						}
						else
						{
							contentRect.Y += spaceBeforeTabsResolved;
						}
						break;

				}
			}
						
			ITabItem tab = tabManager.SelectedTabItem;

			// cache off the tabProviders InterTabSpacing property
			int interTabSpacing	= tabManager.InterTabSpacingResolved;
			
			bool showTabSeparators	= tabManager.ShowTabSeparatorsResolved;

			bool buttonStyle = tabManager.StyleResolved == TabStyle.StateButtons;

			// cache the current hot track tab
			ITabItem hotTrackTab = null;
			
			// if we are drawing a tab highlight and the hottrack tab item is
			// hot then we need to draw the tab highlight around it
			if (tabManager.HotTrackTabItem != null &&
				tabManager.UsesTabHighlightElement == true &&
				tabManager.HotTrackTabItem.HotTrack == true &&
				(tabManager.TabProvider.GetTabItemState(tabManager.HotTrackTabItem) & TabState.Hot) != 0 )
			{
				hotTrackTab = tabManager.HotTrackTabItem;
			}

			int firstDisplayedTabRow = tabManager.GetTabItemRowNumber( this.FirstDisplayedTabItem );			
			// FirstDisplayedTabItem is dereferenced here before the null check further down, so
			// Initialize must have been called with a tab before layout.
			int seedTabIndex = this.FirstDisplayedTabItem.Index;

			// remember the rect into which to size the tabitemui's so we have the entire height
			// or width of the column/row and positiosn them at bottom or extreme right
			Rectangle destinationRectHeightOrWidthAdjusted = contentRect;
			// Normal tabs are pulled back by the select-height gain on the outer side and by the
			// client-edge line on the inner side, so only the selected tab spans the full depth.
			if ( lineHeight > 0 || selectTabHeight > 0 )
			{
				switch ( orientation )
				{
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
						// For example, height 30 with select gain 2 and line 1: unselected tabs
						// get height 27 starting at Y+2.
						contentRect.Height -= selectTabHeight + lineHeight;
						contentRect.Y += selectTabHeight;
						break;

					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						contentRect.Height -= selectTabHeight + lineHeight;
						contentRect.Y += lineHeight;
						break;

					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						contentRect.Width -= selectTabHeight + lineHeight;
						contentRect.X += lineHeight;
						break;

					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						contentRect.Width -= selectTabHeight + lineHeight;
						contentRect.X += selectTabHeight;
						break;
				}
			}

			bool showPartialTabs = tabManager.ShowPartialTabs;
			bool needNewTabButton = tabManager.NewTabButtonLocation == NewTabButtonLocation.AfterTabs;
			
			Size buttonSize = needNewTabButton ? tabManager.ButtonSize : Size.Empty;
			
			int tabIndex = 0;
            
			if (this.FirstDisplayedTabItem != null )
			{
				// Check to see if we have any negative interTabSpacing
				bool hasNegativeInterTabSpacing = false;
				// Negative spacing makes tabs overlap, so a strip of the preceding
				// hidden-by-scroll tab can show; this only applies in single-row styles and when
				// an earlier visible tab exists.
				if ( tabManager.IsMultiRowTabStyle == false && interTabSpacing < 0 )
					hasNegativeInterTabSpacing = tabManager.GetPreviousVisibleTabItem( this.FirstDisplayedTabItem ) != null;

				int realseedTabIndex		= seedTabIndex;
				Rectangle orgContentRect	= contentRect;
				TabOrientation orgOrientation = orientation;

				// The leading sliver of width -interTabSpacing is laid out first, walking backward
				// with the orientation flipped so tabs fill from that sliver's far edge.
				if ( hasNegativeInterTabSpacing )
				{
					switch (orientation)
					{
                        case TabOrientation.TopLeft:
                            contentRect.Width = -interTabSpacing;
                            orientation = TabOrientation.TopRight;
                            break;

						case TabOrientation.BottomLeft:
							contentRect.Width = -interTabSpacing;
							orientation = TabOrientation.BottomRight;
							break;

						case TabOrientation.BottomRight:
							// For right-anchored orientations the sliver lies at the far edge, so
							// the rect is moved to Right + spacing (spacing is negative).
							contentRect.X = contentRect.Right + interTabSpacing;
							contentRect.Width = -interTabSpacing;
							orientation = TabOrientation.BottomLeft;
							break;

						case TabOrientation.TopRight:
							contentRect.X = contentRect.Right + interTabSpacing;
							contentRect.Width = -interTabSpacing;
							orientation = TabOrientation.TopLeft;
							break;

						case TabOrientation.RightBottom:
							contentRect.Y = contentRect.Bottom + interTabSpacing;
							contentRect.Height = -interTabSpacing;
							orientation = TabOrientation.RightTop;
							break;

						case TabOrientation.RightTop:
							contentRect.Height = -interTabSpacing;
							orientation = TabOrientation.RightBottom;
							break;

						case TabOrientation.LeftBottom:
							contentRect.Y = contentRect.Bottom + interTabSpacing;
							contentRect.Height = -interTabSpacing;
							orientation = TabOrientation.LeftTop;
							break;

						case TabOrientation.LeftTop:
							contentRect.Height = -interTabSpacing;
							orientation = TabOrientation.LeftBottom;
							break;
					}
				}
                
				// iterate thru the tab items starting at the firstDisplayed tab one and
				// evaluate whether there is space left or not
				ITabItem prevTab = this.firstDisplayedTabItem;
				int i = realseedTabIndex;
				// The loop runs in two phases: backward over earlier tabs while the
				// negative-spacing flag is set, then forward from the first displayed tab until
				// tabs run out.
				while ( hasNegativeInterTabSpacing || i < tabs.Count )
				{
					if ( hasNegativeInterTabSpacing )
					{
						prevTab = tabManager.GetPreviousVisibleTabItem( prevTab );
						if ( prevTab != null && contentRect.Width > 0 && contentRect.Height > 0 )
						{
						}
						else
						{
							// When the backward walk runs out of tabs or room, the original rect,
							// orientation and tab count are restored and the forward pass starts;
							// continue skips the increment because i was never advanced.
							contentRect = orgContentRect;
							tabIndex	= 0;
							orientation = orgOrientation;
							hasNegativeInterTabSpacing = false;
							continue;
						}
					}
					else
					{
						prevTab = tabs[i] as ITabItem;
						i++;
					}

					// If a tab is hidden, skip it.
					if ( prevTab.Visible == false )
					{
						continue;
					}

					// exit the loop if we are spanning multiple rows and this tab item 
					// is in another row
					if ( tabManager.GetTabItemRowNumber( prevTab ) != firstDisplayedTabRow )
					{
						// Tabs are assumed grouped by row in the list, so the first tab from
						// another row ends this row.
						break;
					}
					
					UIElement element;
					bool selectedTab;

					// add spacing between tabs
					if ( tabIndex > 0 && interTabSpacing != 0 )
					{					
						Rectangle separatorRect = Rectangle.Empty;
						switch ( orientation )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.BottomLeft:
								if ( showTabSeparators == true )
									separatorRect = new Rectangle( contentRect.X, contentRect.Y, interTabSpacing, contentRect.Height );
								contentRect.Width -= interTabSpacing;
								contentRect.X += interTabSpacing;
								break;                                

							case TabOrientation.TopRight:
							case TabOrientation.BottomRight:
								if ( showTabSeparators == true )
									separatorRect = new Rectangle( contentRect.Right - interTabSpacing, contentRect.Y, interTabSpacing, contentRect.Height );

								contentRect.Width -= interTabSpacing;
								break;

							case TabOrientation.LeftBottom:
							case TabOrientation.RightBottom:
								if ( showTabSeparators == true )
                                    separatorRect = new Rectangle( contentRect.X, contentRect.Bottom - interTabSpacing, contentRect.Width, interTabSpacing );

								contentRect.Height -= interTabSpacing;									
								break;

							case TabOrientation.LeftTop:
							case TabOrientation.RightTop:
								if ( showTabSeparators == true )
                                    separatorRect = new Rectangle( contentRect.X, contentRect.Y, contentRect.Width, interTabSpacing );

								contentRect.Height -= interTabSpacing;									
								contentRect.Y += interTabSpacing;
								break;
						}
						
						if ( showTabSeparators == true && separatorRect.IntersectsWith( clipRect ) )
						{
							TabSeparatorUIElement separator = null;
						
							if ( showTabSeparators == true )
							{
								if (buttonStyle)
								{
									separator = UIElement.ExtractExistingElement(oldElements, typeof(TabButtonSeparatorUIElement), true) as TabButtonSeparatorUIElement;
									if (separator == null)
									{
										separator = new TabButtonSeparatorUIElement(this);
									}
								}
								else
								{
									separator = UIElement.ExtractExistingElement(oldElements, typeof(TabSeparatorUIElement), true) as TabSeparatorUIElement;
									if (separator == null)
									{
										separator = new TabSeparatorUIElement(this);
									}
								}

								// A horizontal strip needs vertical separator lines and the
								// reverse.
								separator.Vertical = !vertical;
								separator.TabAfter = prevTab;
							}
							
							separator.Rect             = separatorRect;
							// Separators go to the front of the child list so the tabs added later
							// draw over them.
							this.ChildElements.Insert( 0, separator );
						}
					}
					
					// Forward, a full strip ends the row; backward, the loop continues so the walk
					// can reach its reset branch.
					if (contentRect.Width <= 0 || contentRect.Height <= 0 )
                    {
                        //if we are moving forward over negative spaces and we have run out of space 
                        //then theres no point in going any further
                        if(hasNegativeInterTabSpacing == false)
                            break;
                        else
                            continue;
                    }
					element = this.GetTabElement( prevTab, oldElements );
						
					// Selection is an identity comparison with the manager's SelectedTabItem.
					selectedTab = prevTab == tab;
						
					TabItemButtonUIElement asButton = element as TabItemButtonUIElement;

					if ( asButton != null )
						asButton.InitializeCheckState( selectedTab );

					Rectangle destinationRect = contentRect;
					Size tabSize;
					
					// adjust the rect so that the cached selected element when drawn,
					// appears landscape and thinner
					if ( selectedTab ) 
					{
						// cache off the selected element
						selectedItemElement = element;

						switch ( orientation )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
								// The selected tab regains the depth taken away from the others,
								// so it stands out by the select height and covers the client-edge
								// line.
								destinationRect.Height += selectTabHeight + lineHeight;
								destinationRect.Y -= selectTabHeight;
								break;

							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								destinationRect.Height += selectTabHeight + lineHeight;
								destinationRect.Y	   -= lineHeight;
								break;

							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								destinationRect.Width += selectTabHeight + lineHeight;
								destinationRect.X		   -= lineHeight;
								break;

							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								destinationRect.Width += selectTabHeight + lineHeight;
								destinationRect.X		   -= selectTabHeight;
								break;
						}
					}
					
					// Get the tab item size before we position it
					tabSize = tabManager.GetTabItemSize( prevTab );

					// adjust for select tab
					if ( selectedTab )
					{
						if (vertical)
							tabSize.Width += selectTabHeight + lineHeight;
						else
							tabSize.Height += selectTabHeight + lineHeight;
					}
					
					// place the tab inside the destination rect and reduce the
					// space left for the following tabs
					Rectangle tabRect;
					switch (orientation)
					{
						case TabOrientation.LeftBottom:
						case TabOrientation.RightBottom:
							// Bottom-anchored vertical runs place each tab at the bottom of what
							// remains; the default branch covers the top-anchored vertical
							// orientations.
							tabRect = new Rectangle( destinationRect.X, destinationRect.Bottom - tabSize.Height, tabSize.Width, tabSize.Height );
							contentRect.Height -= tabSize.Height;
							break;
						default:
							tabRect = new Rectangle( destinationRect.X, destinationRect.Y, tabSize.Width, tabSize.Height );
							contentRect.Height -= tabSize.Height;
							contentRect.Y += tabSize.Height;
							break;													
						case TabOrientation.TopLeft:
						case TabOrientation.BottomLeft:
							tabRect = new Rectangle( destinationRect.X, destinationRect.Y, tabSize.Width, tabSize.Height );
							contentRect.Width -= tabSize.Width;
							contentRect.X += tabSize.Width;
							break;
						case TabOrientation.TopRight:
						case TabOrientation.BottomRight:
							tabRect = new Rectangle( destinationRect.Right - tabSize.Width, destinationRect.Y, tabSize.Width, tabSize.Height );
							contentRect.Width -= tabSize.Width;
							break;
					}
					
					// align the tab item inside this rect.                     
					switch ( orientation )
					{
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:
                            // Top tabs sit against the bottom of their slot, next to the client
                            // area; each orientation aligns toward its client edge.
                            DrawUtility.AdjustVAlign( VAlign.Bottom, ref tabRect, destinationRect );
                            break;

                        case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							DrawUtility.AdjustVAlign( VAlign.Top, ref tabRect, destinationRect );
							break;
                        
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							DrawUtility.AdjustHAlign( HAlign.Left, ref tabRect, destinationRect );
							break;

						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							DrawUtility.AdjustHAlign( HAlign.Right, ref tabRect, destinationRect );
							break;
					}
					
					TabItemUIElement tabItemElement = element as TabItemUIElement;

                    if ( tabItemElement != null ) 
                    {
                        // Only clip the tab if it is not contained
                        // within the destination rect
                        if ( destinationRect.Contains( tabRect ) == false )
                        {
                            // A tab bigger than its slot is clipped to it; ClipSelfRect is cleared
                            // otherwise so a stale clip from a reused element does not linger.
                            tabItemElement.ClipSelfRect = Rectangle.Intersect( tabRect, destinationRect );
                        }
                        else
                            tabItemElement.ClipSelfRect = null;
                    }


					element.Rect = tabRect;

					// With partial tabs off, a clipped tab other than the first is dropped;
					// tabIndex is not advanced, so no spacing is inserted for it.
					if ( (tabIndex > 0  || hasNegativeInterTabSpacing) && showPartialTabs == false && tabRect != Rectangle.Intersect(destinationRectHeightOrWidthAdjusted, tabRect))
					{
						if (element == selectedItemElement)
							selectedItemElement = null;
						continue;
					}

					// make sure the tab intersects the clip rect
					if ( tabRect.IntersectsWith( clipRect ) == false )
					{
						// Reset the selectedItemElement cached element if its not visible
						if ( element == selectedItemElement )
							selectedItemElement = null;

						tabIndex++;
						continue;
					}
					else
					{
						// store off the tooltip for the tab item
						element.ToolTipItem = tabManager.ToolTipProvider;						

						// if we are supposed to highlight the hot track tab, then create 
						// a new element
						TabHighlightUIElement tabHighlightElement = null;

						if (prevTab == hotTrackTab)
						{
							tabHighlightElement = UIElement.ExtractExistingElement( oldElements, typeof( TabHighlightUIElement ), true, prevTab ) as TabHighlightUIElement;

							if ( tabHighlightElement == null )
								tabHighlightElement = new TabHighlightUIElement(this, prevTab, tabManager);

							// position the highlight rect so its overlaps the border element
							Rectangle highlightRect = element.Rect;
														
							// The highlight widens across the side borders and is shifted by the
							// outer border width so it overlaps the tab's border element.
							switch ( orientation  )
							{
								case TabOrientation.TopLeft:
								case TabOrientation.TopRight:
									{
										int height = tabManager.TabBorderWidths.Top;
										highlightRect.Inflate( tabManager.TabBorderWidths.Left, 0 );
										highlightRect.Height -= height;
										highlightRect.Y += height;
										break;
									}
								case TabOrientation.BottomLeft:
								case TabOrientation.BottomRight:
									{
										int height = tabManager.TabBorderWidths.Bottom;

										highlightRect.Inflate( tabManager.TabBorderWidths.Left, 0 );
										highlightRect.Height -= height;
										highlightRect.Y -= height;
										break;
									}
								case TabOrientation.LeftTop:
								case TabOrientation.LeftBottom:
									{
										int width = tabManager.TabBorderWidths.Left;

										highlightRect.Inflate( 0, tabManager.TabBorderWidths.Top );
										highlightRect.Width -= width;
										highlightRect.X += width;
										break;
									}
								case TabOrientation.RightTop:
								case TabOrientation.RightBottom:
									{
										int width = tabManager.TabBorderWidths.Right;

										highlightRect.Inflate( 0, tabManager.TabBorderWidths.Bottom );
										highlightRect.Width -= width;
										highlightRect.X -= width;
										break;
									}
							}
							
							// set the highlight rect now
							tabHighlightElement.Rect = highlightRect;
						}
						
						// while walking back over the negative spacing add the elements
						// at the end, otherwise put them in front of the earlier ones
						if ( hasNegativeInterTabSpacing )
						{
							if (tabHighlightElement != null)
								this.ChildElements.Add(tabHighlightElement);
								
							this.ChildElements.Add(element);
						}
                        else
                        {
                            // if there is a highlight element then put it in first
                            if ( tabHighlightElement != null )
                            {
                                this.ChildElements.Insert( 0, tabHighlightElement );
                                // The highlight is inserted before its tab so the tab draws over
                                // it.
                                this.ChildElements.Insert( 1, element );
                            }
                            // otherwise put this tabitem first
                            else
                                this.ChildElements.Insert( 0, element );

                        }

						tabIndex++;
					}
					
				}

				// add new tab button if needed.
				if ( needNewTabButton && 
					firstDisplayedTabRow == 1 )
				{
					NewTabButtonUIElement newTabButton = UIElement.ExtractExistingElement( oldElements, typeof( NewTabButtonUIElement ), true ) as NewTabButtonUIElement;
					if ( newTabButton == null )
						newTabButton = new NewTabButtonUIElement(this);

					newTabButton.Rect = TabGroupUIElement.GetButtonRectangle( buttonSize, orientation, ref contentRect, tabManager.ButtonAlignment, contentRect, 0, true );
					newTabButton.ToolTipItem = tabManager.ToolTipProvider;

					this.ChildElements.Add( newTabButton );
				}
			}			
			
			// finally, adgust the selected tab by 1 so that it overlaps the client area
			if ( selectedItemElement != null )
			{
				// Moving the selected element to the end of the list draws it last, on top of its
				// overlapping neighbours.
				if ( tabManager.AdjustSelectedTabItemZOrder == true )
				{
					this.ChildElements.Remove( selectedItemElement );
					this.ChildElements.Add( selectedItemElement );
				}
				
				Rectangle selectRect = selectedItemElement.Rect;

				if ( vertical )
				{
					
					// The overlap grows the selected tab on both sides along the run; the side
					// taken as "before" flips with the run direction.
					if ( orientation == TabOrientation.LeftBottom ||
						 orientation == TabOrientation.RightBottom )
					{
						selectRect.Y -= tabManager.SelectedTabOverlapAfter;
					}
					else
					{
						selectRect.Y -= tabManager.SelectedTabOverlapBefore;
					}

					// For example, overlaps 2 and 3 on a tab at Y 40 height 20 give Y 38 and
					// height 25 for top-anchored runs.
					selectRect.Height += tabManager.SelectedTabOverlapBefore + tabManager.SelectedTabOverlapAfter;
				}
				else
				{
					if ( orientation == TabOrientation.TopLeft ||
						orientation == TabOrientation.BottomLeft )
					{
						selectRect.X -= tabManager.SelectedTabOverlapBefore;
					}
					else
					{
						selectRect.X -= tabManager.SelectedTabOverlapAfter;
					}

					selectRect.Width += tabManager.SelectedTabOverlapBefore + tabManager.SelectedTabOverlapAfter;
				}

				selectedItemElement.Rect = selectRect;
			}
		}
		
        /// <summary>
        /// Overridden. The row draws no back color of its own.
        /// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// The existing element is reused only when its type and tab context match; the manager
		/// then initialises or creates it for the tab's current state.
		/// </summary>
		private UIElement GetTabElement(ITabItem tab, UIElementsCollection oldElements )
		{
			TabManager tabManager = this.TabManager;

			UIElement withPrevElement = null;
			
			// see if we can reuse an existing element
			if ( oldElements != null )
                withPrevElement = UIElement.ExtractExistingElement( oldElements, tabManager.GetTabItemUIElementType(tab), true, tab ) as UIElement;

			return tabManager.GetTabItemUIElement( tab, this, withPrevElement, tabManager.GetTabItemState( tab ) ) as UIElement;
		}			
		#endregion Overrides

		#region Internal Methods

        /// <summary>
        /// Must be called before layout; PositionChildElements reads the first tab's index without
        /// a null check.
        /// </summary>
        internal void Initialize(ITabItem firstDisplayedTab)
        {
            this.firstDisplayedTabItem = firstDisplayedTab;
        }

		#endregion Internal methods
		
	}
	#endregion TabRowUIElement Class

	#region TabScrollButtonUIElement Class

	/// <summary>
	/// Represents a scroll button used to scroll tabitems in an UltraTabControl
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	public class TabScrollButtonUIElement : SpinButtonUIElement
	{
		// the scroll bar element used to display the thumb
		private Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement	scrollBarElement = null;

		/// <summary>
		/// Created lazily on first access and then cached for the element's lifetime.
		/// </summary>
		private System.Windows.Forms.AccessibleObject	accessibleObject = null;

        /// <summary>
		/// Initializes a new <see cref="TabScrollButtonUIElement"/> which contains the spinner arrows and the 'thumb' of the particular <see cref="Tabscrollbar"/>
		/// </summary>
        /// <param name="orientation">Indicates if the rest of the SpinButtonUIElement hiearchy should have their OrientationProperty value be Horizontal or Vertical </param>
        /// <param name="parent">The parent UIEement</param>
		public TabScrollButtonUIElement(System.Windows.Forms.Orientation orientation, UIElement parent) 
			: this( orientation, parent, 100, 400 )
		{
		}

        /// <summary>
		/// Initializes a new <see cref="TabScrollButtonUIElement"/> which contains the spinner arrows and the 'thumb' of the particular <see cref="Tabscrollbar"/>
		/// </summary>
        /// <param name="orientation">Indicates if the rest of the SpinButtonUIElement hiearchy should have their OrientationProperty value be Horizontal or Vertical </param>
        /// <param name="parent">The parent UIEement</param>
        /// <param name="autoRepeatDelay">The amount of time between subsequent firings of the SpinClicked event when auto-repeat mode is enabled.</param>
        /// <param name="initialDelay">The amount of time before the How long to wait before firing the first spinclicked event when the user hold down the mouse button</param>
        public TabScrollButtonUIElement(System.Windows.Forms.Orientation orientation, UIElement parent, int autoRepeatDelay, int initialDelay) 
			: base( orientation, parent, autoRepeatDelay, initialDelay )
		{
		}

		/// <summary>
		/// The tabsmanager for this tabcontrol
		/// </summary>
		public TabManager TabManager
		{
			get{ return this.GetContext( typeof( TabManager ), true ) as TabManager; }
		}
        
        // pulled from base SpinButtonUIElement class
        protected internal override UIElementButtonStyle ButtonStyle
        {
            get
            {
                TabManager tabManager = this.TabManager;
                if (tabManager != null)
                    return tabManager.ScrollButtonStyleResolved;

                return base.ButtonStyle;
            }
        }

        // pulled from base SpinButtonUIElement class
        protected override UIElement ContainedElement
        {
            get 
            {
                // if the thumbnail is not requested, then don't draw the scrollbar button
                if ( (this.TabManager.ScrollButtonTypesResolved & ScrollButtonTypes.Thumb) == 0 )
                        return null;

                return this.ScrollBarElement; 
            }
        }

        // from base class
        private Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ScrollBarElement
        {
            get
            {
                // The scroll bar is created once; the thumb's button style is copied into
                // ScrollBarInfo on every access so later style changes are picked up.
                if ( this.scrollBarElement == null && this.TabManager != null )
                    this.scrollBarElement = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, this.TabManager.ScrollBarInfo);
                
                // if the scrollbtn is not visible set the buttonstyle equal with it
                this.TabManager.ScrollBarInfo.ButtonStyle = this.TabManager.ScrollThumbButtonStyle;

                return this.scrollBarElement;
            }
        }

        /// <summary>
		/// Causes the tabs inside the tabcontrol to spin
		/// </summary>
        /// <param name="direction">String specifying which way the spinner button direction in order to cause the tabs to spin</param>
        /// <param name="spinButtonType">String which details the type of button spin method to instigate.</param>
        protected override void SpinButtonClick( System.Windows.Forms.ScrollButton direction, SpinButtonTypes spinButtonType )
        {
            TabManager tabManager = this.TabManager;

            // Added null check
            if ( tabManager == null || tabManager.Disposed )
                return;
            
            tabManager.Spin( direction, spinButtonType );
        }

		/// <summary>
		/// Called to determine whether another spin event can be raised
		/// </summary>
        /// <param name="direction">String specifying which way the spinner button direction in order to cause the scrollbar's thumb to spin</param>
        /// <param name="spinButtonType">The type of SpinButton instigating the spin</param>
		protected override bool CanSpin( System.Windows.Forms.ScrollButton direction, SpinButtonTypes spinButtonType )
        {
            TabManager tabManager = this.TabManager;

            // Added null check
            if ( tabManager == null || tabManager.Disposed )
                return false;

            return tabManager.CanSpin( direction, spinButtonType );

		}

        // Added support for resetting the element's orientation, which is
        // specified in the Rect
        internal void Reset( Orientation orientation )
        {
            this.Orientation = orientation;
        }
        

        // from base class
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            TabManager tabManager = this.TabManager;

			if ( tabManager != null )
				tabManager.ResolveScrollButtonAppearance( ref appearance, ref requestedProps );

			// if we are transparent then set the backcolor (to match others
			// e.g., spin button, down drop button) 
			if ( (long)AppearancePropFlags.BackColor == ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) &&
				appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps = ( AppearancePropFlags ) ( (uint)requestedProps - (uint)AppearancePropFlags.BackColor );
			}
        }

        // Added support for drawing the button via theme drawing if specified 
        // for the UltraTabbedMdiManager
        /// <summary>
        /// Handles drawing this uielement's background, borders and border shadowing. This is executed when UseOSThemes.Yes.
        /// </summary>
        /// <param name="drawParams">The drawing information to draw the appropriate element</param>
        /// <returns>Returns true if the rest of the drawing method should be skipped (i.e. DrawForeground())</returns>
        protected internal override bool DrawThemedSpinButton(ref UIElementDrawParams drawParams)
        {
            SpinScrollButtonUIElement spinButtonElement = drawParams.Element as SpinScrollButtonUIElement;

            if ( spinButtonElement != null )
            {
                Orientation orientation = spinButtonElement.Direction == ScrollButton.Left ||
                                          spinButtonElement.Direction == ScrollButton.Right ? 
                                          Orientation.Horizontal : 
                                          Orientation.Vertical;

		        // Cache off the rect that we are asked to draw into
		        Rectangle bounds = spinButtonElement.Rect;

                // When the theme cannot draw the thumb, false lets the caller fall back to normal
                // drawing.
                if ( !XPThemes.ScrollBar.DrawScrollThumb( orientation,
                                                          ref drawParams, 
                                                          bounds, 
                                                          drawParams.InvalidRect, 
                                                          spinButtonElement.ButtonState, 
                                                          false ) )
                {
                    return false;
                }

                this.TabManager.DrawScrollButton( ref drawParams, 
                                                  bounds,
                                                  spinButtonElement.SpinButtonType,
                                                  spinButtonElement.Direction,  
                                                  true,
                                                  Point.Empty );

                return true;
            }

            return base.DrawThemedSpinButton( ref drawParams );
        }

        // from base class
        /// <summary>
        /// Draws the scrollthumb area on the spin button
        /// </summary>
        /// <param name="drawParams">The drawing information to draw the appropriate element</param>
        protected internal override bool DrawSpinButtonForeground(ref UIElementDrawParams drawParams)
        {
            SpinScrollButtonUIElement spinButtonElement = drawParams.Element as SpinScrollButtonUIElement;

            if ( null != spinButtonElement )
            {
                Size size = DrawCache.GetButtonImageOffset( spinButtonElement.ButtonState, this.ButtonStyle, spinButtonElement.ButtonType );
                Point point = new Point( size.Width, size.Height );
                
                this.TabManager.DrawScrollButton(ref drawParams, 
                                                 spinButtonElement.Rect,
                                                 spinButtonElement.SpinButtonType,
                                                 spinButtonElement.Direction,  
                                                 false,
                                                 point );

                return true;
            }

            else
                return false;
        }

        // from base class
        protected override void PositionChildElements()
        {
            base.PositionChildElements();

            // initialize the child elements that draw the scroll buttons (not the thumb button)
            foreach ( UIElement child in this.ChildElements )
            {
                if ( child is SpinScrollButtonUIElement )
                {
                    child.ToolTipItem = this.TabManager.ToolTipProvider;
                }
            }
        }

        // from base class
        // calculates the width of the thumb area
        protected override int GetContainedElementExtent( int buttonCount, int totalExtent )
        {
            // The thumb area's length comes from the manager, not from the button count or total
            // extent passed in.
            return this.TabManager != null ? this.TabManager.ScrollTrackExtentResolved : 0;
        }

        /// <summary>
        /// This method returns a new AccessibleObject that is to be used for accessibility.
        /// Overridden to return the proper role.
        /// </summary>
        /// <returns>AccessibleObject - Provides information to Microsoft Active Accessibility.</returns>
        protected virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			AccessibleRole role = AccessibleRole.SpinButton;

			// The OR with Thumb equals Thumb only when no other button types are set, so a
			// thumb-only strip reports itself as a scroll bar.
			if ( ( this.TabManager.ScrollButtonTypesResolved | ScrollButtonTypes.Thumb ) == ScrollButtonTypes.Thumb )
				role = AccessibleRole.ScrollBar;

			return new UIElementAccessibleObject(this, role,  "TabScrollButton Area").AccessibleObject;
		}

        /// <summary>
        /// Returns an object that can provide accessibility information.
        /// </summary>        
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( this.accessibleObject == null )
					this.accessibleObject = this.CreateAccessibilityInstance();

				return this.accessibleObject;
			}
		}

        /// <summary>
        /// Returns whether this object supports accessibility
        /// </summary>
        public override bool IsAccessibleElement
		{
			get { return true; }
		}
	}
	#endregion TabScrollButtonUIElement Class
}
