using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// TabGroupUIElement
    /// </summary>
    /// <seealso cref="TabManager"/> 

    public class TabGroupUIElement : UIElement
    {
		#region Member Variables

			private TabManager tabManager;

		#endregion Member Variables

		#region Constructor

			/// <summary>
			/// Initializes a new <see cref="TabGroupUIElement"/> instance
			/// </summary>
			/// <param name="parent">The parent <see cref="UIElement"/></param>
			/// <param name="tabManager">The <see cref="TabManager"/> object</param>
			public TabGroupUIElement( UIElement parent, TabManager tabManager ) : base ( parent ) 
			{ 
				// save off tab manager
				//
				this.tabManager = tabManager;
		
				// Since we own this guy, we can use the primary context
				// so that we dont have to go up the chain to get at the
				// tab manager every time we need to.
				//
				this.PrimaryContext = tabManager;
			}
		#endregion //Constructor

		#region TabManager
				
			/// <summary>
			/// returns the associated <see cref="TabManager"/>
			/// </summary>
			public Infragistics.Win.UltraWinTabs.TabManager TabManager
			{
				get { return this.tabManager; }
			}
		#endregion //TabManager

		#region UIRole

			/// <summary>
			/// Returns role info that describes the function of the element and is used to resolve hot tracking based on usage context of the element. This property is overridden in derived classes to return a UIRole instance for that element. Can be null if the element does not have a corresponding UIRole instance for it.
			/// </summary>		
			public override Infragistics.Win.AppStyling.UIRole UIRole
			{
				get { return this.TabManager.GetRole( TabManager.TabRole.ItemArea ); }
			}
		#endregion UIRole

		#region AddButtons

		/// <summary>
		/// Adds the close, new-tab, scroll and tab-list buttons in that order. Each one takes space
		/// from the tab-row rectangle, so the first button added ends up outermost. Returns what is
		/// left of the rectangle for the tab rows. Existing elements are taken from oldElements
		/// where possible so their state survives a relayout.
		/// </summary>
		private Rectangle AddButtons( UIElementsCollection oldElements, Rectangle workRect ) 
			{ 
				bool showCloseButton   = tabManager.ShowCloseButton( null );
				bool showScrollButton = tabManager.IsScrollButtonNeeded( );
				bool showTabListButton = tabManager.ShowTabListButton;
				NewTabButtonLocation newTabButtonLoc = this.tabManager.NewTabButtonLocationResolved;
				bool showNewTabButton = newTabButtonLoc != NewTabButtonLocation.Hidden;

				// If there are no items then don't show the buttons
				//
				if ( null == tabManager.FirstDisplayedTabItem )
				{
					showCloseButton = false;
					showScrollButton = false;					
					showTabListButton = false;
				}

				// if no buttons, just exit the routine
				//
				if ( !showCloseButton && !showScrollButton && !showTabListButton && !showNewTabButton )
					return workRect; 

				// get button size and options
				//
				System.Drawing.Size btnSize = tabManager.ButtonSize;
				TabOrientation tabOrientation = this.tabManager.TabOrientationResolved;
				VAlign alignment = this.tabManager.ButtonAlignment;
				Rectangle alignmentRect = this.Rect;


				// add close button
				//
				if ( showCloseButton )
				{
					TabCloseButtonUIElement closeButton =
						UIElement.ExtractExistingElement( oldElements, typeof(TabCloseButtonUIElement), true )
							as TabCloseButtonUIElement;

					if ( null == closeButton ) 
						closeButton = new TabCloseButtonUIElement( this );

					closeButton.Rect = TabGroupUIElement.GetButtonRectangle(btnSize, tabOrientation, ref workRect,
						alignment, alignmentRect, false);

					closeButton.ToolTipItem = this.tabManager.ToolTipProvider;
					this.ChildElements.Add( closeButton );
				}

				// add new tab button
				//
				if ( showNewTabButton )
				{
					// Only the Start and End locations get a button here. Any other value that is
					// not Hidden adds nothing, even though showNewTabButton is true.
					switch (newTabButtonLoc)
					{
						case NewTabButtonLocation.End:
						case NewTabButtonLocation.Start:
							{
								NewTabButtonUIElement newTabButton =
									UIElement.ExtractExistingElement(oldElements, typeof(NewTabButtonUIElement), true)
									as NewTabButtonUIElement;

								if (null == newTabButton)
									newTabButton = new NewTabButtonUIElement(this);

								btnSize = this.tabManager.ButtonSize;
								newTabButton.Rect = TabGroupUIElement.GetButtonRectangle(btnSize, tabOrientation, ref workRect, alignment, alignmentRect,
									newTabButtonLoc == NewTabButtonLocation.Start);
								newTabButton.ToolTipItem = this.tabManager.ToolTipProvider;
								this.ChildElements.Add(newTabButton);

								break;
							}
					}
				}

				// add scroll buttons (* 2)
				//
				if ( showScrollButton )
				{
					TabScrollButtonUIElement scrollButton =
						UIElement.ExtractExistingElement( oldElements, typeof(TabScrollButtonUIElement), true )
							as TabScrollButtonUIElement;

					bool isMultiRow = this.tabManager.IsMultiRowTabStyle;

					bool isVerticalTab = this.tabManager.IsVerticalTab;

					// In the multi-row style, the scroll arrows should point down since they scroll up/down
					// versus left/right. In the standard scroll style, they should scroll up/down since the 
					// clip area is above/below.
					//
					if (isMultiRow)
						isVerticalTab = !isVerticalTab;

					Orientation orientation = isVerticalTab ?
						Orientation.Vertical : Orientation.Horizontal;

					if ( null == scrollButton ) 
						scrollButton = new TabScrollButtonUIElement( orientation, this );
					else
						scrollButton.Reset( orientation );

					ScrollButtonTypes scrollButtonFlags = this.tabManager.ScrollButtonTypesResolved;

					SpinButtonTypes spinButtonTypes = 0;

					if ((scrollButtonFlags & ScrollButtonTypes.FirstLast) != 0)
						spinButtonTypes |= SpinButtonTypes.FirstOrLast;

					if ((scrollButtonFlags & ScrollButtonTypes.NextPrevious) != 0)
						spinButtonTypes |= SpinButtonTypes.NextOrPreviousItem;

					if ((scrollButtonFlags & ScrollButtonTypes.NextPagePreviousPage) != 0)
						spinButtonTypes |= SpinButtonTypes.NextOrPreviousPage;

					Size scrollBtnSize = btnSize;

					// The scroll button takes the normal button size on one axis and the size from
					// ScrollButtonAreaSize on the axis along the strip. In the multi-row style
					// that is the area's Height, because it scrolls rows; otherwise it is the
					// Width.
					if (isMultiRow)
					{						
						if (this.tabManager.IsVerticalTab)
							scrollBtnSize.Width = this.tabManager.ScrollButtonAreaSize.Height;
						else
							scrollBtnSize.Height = this.tabManager.ScrollButtonAreaSize.Height;
					}
					else
					{

						if ( this.tabManager.IsVerticalTab )
							scrollBtnSize.Height = this.tabManager.ScrollButtonAreaSize.Width;
						else
							scrollBtnSize.Width = this.tabManager.ScrollButtonAreaSize.Width;
					}
					scrollButton.SpinButtonTypes = spinButtonTypes;
					scrollButton.Rect = TabGroupUIElement.GetButtonRectangle( scrollBtnSize, tabOrientation, ref workRect, alignment, alignmentRect );
					// The spin types and orientation may have changed on a reused element, so its
					// child arrows are rebuilt.
					scrollButton.DirtyChildElements();
					this.ChildElements.Add( scrollButton );
				}

				// add tab list button
				//
				if ( showTabListButton )
				{
					// The tab-list button is placed last, so it lies innermost, closest to the
					// tabs.
					TabListButtonUIElement listBtn =
						UIElement.ExtractExistingElement( oldElements, typeof(TabListButtonUIElement), true )
							as TabListButtonUIElement;

					if ( null == listBtn ) 
						listBtn = new TabListButtonUIElement( this );
					
					btnSize = this.tabManager.ButtonSize;
					listBtn.Rect = TabGroupUIElement.GetButtonRectangle(btnSize, tabOrientation, ref workRect,
						alignment, alignmentRect, false);

					listBtn.ToolTipItem = this.tabManager.ToolTipProvider;
					this.ChildElements.Add( listBtn );
				}

				return workRect; 
			}

		#endregion AddButtons

		#region GetButtonRectangle

		private static Rectangle GetButtonRectangle(Size btnSize, TabOrientation tabOrientation, 
			ref Rectangle workRect, VAlign alignment, Rectangle alignmentRect,
			bool atStart = false)
		{
			return GetButtonRectangle(btnSize, tabOrientation, ref workRect,
				alignment, alignmentRect, 0, atStart);
		}

		/// <summary>
		/// Cuts one button rectangle from the end of workRect and shrinks workRect by the button's
		/// extent plus twice extentPadding. Callers place several buttons by passing the same
		/// workRect again, so the order of the calls decides the order of the buttons. The return
		/// value is the button's own rectangle, without the padding.
		/// </summary>
		internal static Rectangle GetButtonRectangle( Size btnSize, TabOrientation tabOrientation, 
												      ref Rectangle workRect, VAlign alignment, Rectangle alignmentRect,
													  int extentPadding,
													  bool atStart = false ) 
		{
			Rectangle retRect;
			// Buttons are aligned across the tab strip only when alignment is Top or Middle. With
			// Default or Bottom they keep the edge position taken from workRect, and no alignment
			// call is made.
			bool fVCenterVerticalTab =  (alignment == VAlign.Default) || alignment == VAlign.Bottom;

			switch ( tabOrientation )
			{
				case TabOrientation.TopLeft:
				default:

                    // Horizontal tabs along the top. Buttons normally stack from the right end of
                    // workRect toward the left. With atStart they stack from the left end, and
                    // workRect's X moves past the button.
                    if (!atStart)
                    {
					    // the position of the left most button should begin at the 
					    // insert point for the scroll buttons.
					    retRect = new Rectangle( workRect.Right - btnSize.Width, 
						    workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height );

                        //expand rect
                        retRect.X = retRect.X - extentPadding;
                        Size newBtnSize = btnSize;
                        // The space taken from workRect includes padding on both sides. For
                        // example, a 16-wide button with padding 2 uses 20 pixels of workRect,
                        // while the returned rectangle stays 16 wide and moves 2 pixels inward.
                        newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

					    if ( !fVCenterVerticalTab )
						{
											
							DrawUtility.AdjustVAlign( alignment, ref retRect, alignmentRect ); 
						}

					    workRect.Width -= newBtnSize.Width;
                    }
                    else 
                    {
                        retRect = new Rectangle(workRect.Left,
                          workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height);

                        //expand rect
                        retRect.X = retRect.X + extentPadding;
                        Size newBtnSize = btnSize;
                        newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

                        if (!fVCenterVerticalTab)
                        {
                            DrawUtility.AdjustVAlign(alignment, ref retRect, alignmentRect);
                        }
                        workRect.Width -= newBtnSize.Width;
                        workRect.X += newBtnSize.Width;
                       
                    }
                    break;

				// TopRight mirrors TopLeft. The default placement takes space from the left end,
				// and atStart takes it from the right end.
				case TabOrientation.TopRight:

					{
                        if (!atStart)
                        {
							// the position of the left most button should begin at the 
							// insert point for the scroll buttons.
							retRect = new Rectangle(workRect.Left,
								workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height);

							//expand rect
							retRect.X = retRect.X + extentPadding;
							Size newBtnSize = btnSize;
							newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

							if ( !fVCenterVerticalTab )
								DrawUtility.AdjustVAlign( alignment, ref retRect, alignmentRect );

							workRect.X += newBtnSize.Width;
							workRect.Width -= newBtnSize.Width;
                        }
                        else
                        {
                            retRect = new Rectangle(workRect.Right - btnSize.Width,
                                workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height);

                            //expand rect
                            retRect.X = retRect.X - extentPadding;
                            Size newBtnSize = btnSize;
                            newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

                            if (!fVCenterVerticalTab)
                                DrawUtility.AdjustVAlign(alignment, ref retRect, alignmentRect);

                            workRect.Width -= newBtnSize.Width;
                        }

							
					}
					break;

				// Tabs along the bottom. Buttons sit against the top of workRect, the edge next to
				// the tabs, instead of against the bottom.
				case TabOrientation.BottomLeft:

					{
                        if (!atStart)
                        {
							// the position of the left most button should begin at the 
							// insert point for the scroll buttons.
							retRect = new Rectangle(workRect.Right - btnSize.Width,
								workRect.Y, btnSize.Width, btnSize.Height);

							//expand rect
							retRect.X = retRect.X - extentPadding;
							Size newBtnSize = btnSize;
							newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

							if ( !fVCenterVerticalTab )
								DrawUtility.AdjustVAlign( alignment, ref retRect, alignmentRect );

							workRect.Width -= newBtnSize.Width;
                        }
                        else
                        {
                            retRect = new Rectangle(workRect.Left,
                                workRect.Y, btnSize.Width, btnSize.Height);

                            //expand rect
                            retRect.X = retRect.X + extentPadding;
                            Size newBtnSize = btnSize;
                            newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

                            if (!fVCenterVerticalTab)
                                DrawUtility.AdjustVAlign(alignment, ref retRect, alignmentRect);

                            workRect.Width -= newBtnSize.Width;
                            workRect.X += newBtnSize.Width;
                        }

					}
					break;

				case TabOrientation.BottomRight:

					{
                        if (!atStart)
                        {
							// the position of the left most button should begin at the 
							// insert point for the scroll buttons.
							retRect = new Rectangle(workRect.Left,
								workRect.Y, btnSize.Width, btnSize.Height);

							//expand rect
							retRect.X = retRect.X + extentPadding;
							Size newBtnSize = btnSize;
							newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

							if ( !fVCenterVerticalTab )
								DrawUtility.AdjustVAlign( alignment, ref retRect, alignmentRect );

							workRect.X += newBtnSize.Width;
							workRect.Width -= newBtnSize.Width;
                        }
                        else
                        {
                            // the position of the left most button should begin at the 
                            // insert point for the scroll buttons.
                            retRect = new Rectangle(workRect.Right - btnSize.Width,
                                workRect.Y, btnSize.Width, btnSize.Height);

                            //expand rect
                            retRect.X = retRect.X - extentPadding;
                            Size newBtnSize = btnSize;
                            newBtnSize.Width = newBtnSize.Width + (2 * extentPadding);

                            if (!fVCenterVerticalTab)
                                DrawUtility.AdjustVAlign(alignment, ref retRect, alignmentRect);

                            workRect.Width -= newBtnSize.Width;
                        }

					}
					break;

				// Vertical tabs on the left. The width is kept and the height is used up instead.
				// By default buttons go at the bottom of workRect; with atStart they go at the
				// top.
				case TabOrientation.LeftTop:
				{
                    if (!atStart)
                    {
						// the position of the left most button should begin at the 
						// insert point for the scroll buttons.
						retRect = new Rectangle( workRect.Right - btnSize.Width, 
							workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height );

						//expand rect
						retRect.Y = retRect.Y - extentPadding;
						Size newBtnSize = btnSize;
						newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

						if ( !fVCenterVerticalTab )
						{
							// A vertical strip is aligned across its width, so Middle maps to
							// Center and Top maps to Left.
							DrawUtility.AdjustHAlign( ( alignment == VAlign.Middle ) ? HAlign.Center : HAlign.Left, 
								ref retRect, alignmentRect ); 
						}

						workRect.Height -= newBtnSize.Height;
                    }
                    else
                    {
                        retRect = new Rectangle(workRect.Right - btnSize.Width,
                          workRect.Y, btnSize.Width, btnSize.Height);

                        //expand rect
                        retRect.Y = retRect.Y + extentPadding;
                        Size newBtnSize = btnSize;
                        newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

                        if (!fVCenterVerticalTab)
                        {
                            DrawUtility.AdjustHAlign((alignment == VAlign.Middle) ? HAlign.Center : HAlign.Left,
                                ref retRect, alignmentRect);
                        }
                        workRect.Y += newBtnSize.Height;
                        workRect.Height -= newBtnSize.Height;
                    }
				}
				break;

				case TabOrientation.LeftBottom:
				{
                    if (!atStart)
                    {
						// the position of the left most button should begin at the 
						// insert point for the scroll buttons.
						retRect = new Rectangle( workRect.Right - btnSize.Width, 
							workRect.Y, btnSize.Width, btnSize.Height );

						//expand rect
						retRect.Y = retRect.Y + extentPadding;
						Size newBtnSize = btnSize;
						newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

						if ( !fVCenterVerticalTab )
						{
							DrawUtility.AdjustHAlign( ( alignment == VAlign.Middle ) ? HAlign.Center : HAlign.Left, 
								ref retRect, alignmentRect ); 
						}

						workRect.Y += newBtnSize.Height;
						workRect.Height -= newBtnSize.Height;
                    }
                    else
                    {
                        retRect = new Rectangle(workRect.Right - btnSize.Width,
                            workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height);

                        //expand rect
                        retRect.Y = retRect.Y - extentPadding;
                        Size newBtnSize = btnSize;
                        newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

                        if (!fVCenterVerticalTab)
                        {
                            DrawUtility.AdjustHAlign((alignment == VAlign.Middle) ? HAlign.Center : HAlign.Left,
                                ref retRect, alignmentRect);
                        }
                        workRect.Height -= newBtnSize.Height;
                    }

				}
				break;

				// Vertical tabs on the right. Buttons hug the left edge of workRect, and Top maps
				// to Right when the strip is aligned.
				case TabOrientation.RightTop:
				{
                    if (!atStart)
                    {
						// the position of the left most button should begin at the 
						// insert point for the scroll buttons.
						retRect = new Rectangle( workRect.X, 
							workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height );

						//expand rect
						retRect.Y = retRect.Y - extentPadding;
						Size newBtnSize = btnSize;
						newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

						if ( !fVCenterVerticalTab )
						{
							// On the right-hand side, Top alignment means the outer edge, which is
							// Right.
							DrawUtility.AdjustHAlign( ( alignment == VAlign.Middle ) ? HAlign.Center : HAlign.Right, 
								ref retRect, alignmentRect ); 
						}

						workRect.Height -= newBtnSize.Height;
                    }
                    else
                    {
                        retRect = new Rectangle(workRect.X,
                           workRect.Y, btnSize.Width, btnSize.Height);

                        //expand rect
                        retRect.Y = retRect.Y + extentPadding;
                        Size newBtnSize = btnSize;
                        newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

                        if (!fVCenterVerticalTab)
                        {
                            DrawUtility.AdjustHAlign((alignment == VAlign.Middle) ? HAlign.Center : HAlign.Right,
                                ref retRect, alignmentRect);
                        }
                        workRect.Y += newBtnSize.Height;
                        workRect.Height -= newBtnSize.Height;
                    }
				}
				break;

				case TabOrientation.RightBottom:
				{
                    if (!atStart)
                    {
						// the position of the left most button should begin at the 
						// insert point for the scroll buttons.
						retRect = new Rectangle( workRect.X, 
							workRect.Y, btnSize.Width, btnSize.Height );

						//expand rect
						retRect.Y = retRect.Y + extentPadding;
						Size newBtnSize = btnSize;
						newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

						if ( !fVCenterVerticalTab )
						{
							DrawUtility.AdjustHAlign( ( alignment == VAlign.Middle ) ? HAlign.Center : HAlign.Right, 
								ref retRect, alignmentRect ); 
						}

						workRect.Y += newBtnSize.Height;
						workRect.Height -= newBtnSize.Height;
                    }
                    else
                    {
                        retRect = new Rectangle(workRect.X,
                          workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height);

                        //expand rect
                        retRect.Y = retRect.Y - extentPadding;
                        Size newBtnSize = btnSize;
                        newBtnSize.Height = newBtnSize.Height + (2 * extentPadding);

                        if (!fVCenterVerticalTab)
                        {
                            DrawUtility.AdjustHAlign((alignment == VAlign.Middle) ? HAlign.Center : HAlign.Right,
                                ref retRect, alignmentRect);
                        }
                        workRect.Height -= newBtnSize.Height;
                    }
				}
				break;
			}

			return retRect;
		}
		#endregion //GetButtonRectangle

		#region PositionChildElements

		/// <summary>
		/// Positions items on tab page
		/// </summary>
		protected override void PositionChildElements() 
		{ 
			// Save off a reference before we clear it
			UIElementsCollection oldElements =
				base.ChildElements; 

			// forces a collection to be created
			//
			childElementsCollection = null;

			TabManager tabManager = this.TabManager;
			Rectangle inputRect = this.RectInsideBorders;

			Rectangle rect			= inputRect;
			Rectangle adjOutsideMarginRect = inputRect;

			Margins outsideMargin = tabManager.TabAreaMargins;

			if (outsideMargin != null)
			{
				adjOutsideMarginRect = outsideMargin.AdjustRect(adjOutsideMarginRect, false);
			}
			

			// If the resulting rectangle is empty, we don't need to position any more elements.
			if (adjOutsideMarginRect.Width <= 0 || adjOutsideMarginRect.Height <= 0) 
				return;

			// If there's no tabs to position, let's not bother positioning anything.
			if (this.TabManager.TabProvider.VisibleTabsCount < 1 &&
				this.TabManager.NewTabButtonLocationResolved == NewTabButtonLocation.Hidden)
				return;


			TabOrientation tabOrientation = tabManager.TabOrientationResolved;
			int selTabHeightIncrease	  = tabManager.SelectTabHeightIncrease;

            // DisplayTabClientEdge is an optimization to allow us not to show the TabHighlightUIElement at all. 
			int tabLineHeight             = tabManager.DisplayTabClientEdge ? tabManager.TabLineHeight : 0;

			Rectangle tabLineRect			  = Rectangle.Empty;
			Rectangle tabClientAreaEdgeRect	  = Rectangle.Empty;
			Rectangle tabRowRect			  = adjOutsideMarginRect;

			// The tab line runs along the edge between the tabs and the client area and spans the
			// full inputRect, not the rectangle inside the margins. When margins exist, the
			// client-edge strip fills the margin on that side, between the line and the client.
			// The tab rows lose the line's thickness.
			if( tabLineHeight > 0 )
			{
				switch ( tabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						// Bottom tabs put the line at the top. The rows move down by its
						// thickness, and the line moves down past the top margin so that the edge
						// strip sits above it.
						tabRowRect.Y		+= tabLineHeight;
						tabRowRect.Height	-= tabLineHeight;
						
						tabLineRect			 = new Rectangle( inputRect.Left, inputRect.Top, inputRect.Width, tabLineHeight );						
						if ( null != outsideMargin )
						{
							tabClientAreaEdgeRect	  = tabLineRect;
							tabClientAreaEdgeRect.Height  = outsideMargin.Top;
							// move the tab line down by the height of the area margin.
							tabLineRect.Y			 += outsideMargin.Top;
						}
						break;

					case TabOrientation.TopLeft:
					default:
						tabRowRect.Height	-= tabLineHeight;
						
						tabLineRect			 = new Rectangle( inputRect.Left, inputRect.Bottom - tabLineHeight, inputRect.Width, tabLineHeight );						
						if ( null != outsideMargin )
						{
							// move the tab line up by the height of the area margin.
							tabLineRect.Y				-= outsideMargin.Bottom;
							tabClientAreaEdgeRect		 = tabLineRect;
							tabClientAreaEdgeRect.Height  = outsideMargin.Bottom;
							tabClientAreaEdgeRect.Y		 = tabLineRect.Bottom;
						}
						break;

					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						tabRowRect.Width	-= tabLineHeight;
					
						tabLineRect			 = new Rectangle( inputRect.Right - tabLineHeight, inputRect.Top, tabLineHeight, inputRect.Height );						
						if ( null != outsideMargin )
						{
							// move the tab line left by the width of the area margin.
							tabLineRect.X				-= outsideMargin.Right;
							tabClientAreaEdgeRect		 = tabLineRect;
							tabClientAreaEdgeRect.Width  = outsideMargin.Right;
							tabClientAreaEdgeRect.X		 = tabLineRect.Right;
						}
						break;

					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						tabRowRect.X		+= tabLineHeight;
						tabRowRect.Width	-= tabLineHeight;
					
						tabLineRect			= new Rectangle( inputRect.Left, inputRect.Top, tabLineHeight, inputRect.Height );						
						if ( null != outsideMargin )
						{
							// move the tab line right by the width of the area margin.
							tabClientAreaEdgeRect	 = tabLineRect;
							tabClientAreaEdgeRect.Width = outsideMargin.Left;
							tabLineRect.X			+= outsideMargin.Left;
						}
						break;
				}
			}

			// The buttons take space along the strip from the row rectangle.
			rect = tabRowRect;

			// add buttons
			//
			rect = this.AddButtons( oldElements, rect );

			// Only the extent along the strip is taken from the button-reduced rectangle. The
			// cross extent goes back to the margin rectangle, so the rows keep the full depth,
			// including the band that was reserved for the line.
			tabRowRect = adjOutsideMarginRect;
			if (tabManager.IsVerticalTab)
			{
				tabRowRect.Y = rect.Y;
				tabRowRect.Height = rect.Height;
			}
			else
			{
				tabRowRect.X = rect.X;
				tabRowRect.Width = rect.Width;
			}

			// If there's nothing to position, then just exit out.
			if ( tabRowRect.Width > 0 && tabRowRect.Height > 0 )
			{
				Rectangle displayRowRect	= Rectangle.Empty;
				Point	  tabRowDeltaPoint	= Point.Empty;
				
				// Each row rectangle is tall enough for the selected tab's raised height and for
				// overlapping the line.
				int tabRowHeight			= tabManager.TabRowHeight + tabLineHeight + selTabHeightIncrease;


				// Determine the inter-row spacing which we need to offset each tab row.
				int interRowSpacing			= tabManager.InterRowSpacingResolved;

	
				switch ( tabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						displayRowRect		= new Rectangle( tabRowRect.Left, tabRowRect.Top, tabRowRect.Width, tabRowHeight );
						// Rows step by the row height plus spacing, minus the overlap for the line
						// and the selection. For example, a row height of 20 with line 2 and
						// increase 2 gives 24. With spacing 1 the step is 24 + 1 - 2 - 2 = 21, so
						// neighbouring rows overlap.
						tabRowDeltaPoint	= new Point(0, tabRowHeight + interRowSpacing - tabLineHeight - selTabHeightIncrease );
						break; 

					case TabOrientation.TopLeft:
					default:
						// Top tabs stack rows upward, starting from the bottom row next to the
						// client. That is why the step is negative.
						displayRowRect		= new Rectangle( tabRowRect.Left, tabRowRect.Bottom - tabRowHeight, tabRowRect.Width, tabRowHeight );						
						tabRowDeltaPoint	= new Point(0, -( tabRowHeight + interRowSpacing - tabLineHeight - selTabHeightIncrease ) );
						break;

					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						displayRowRect		= new Rectangle( tabRowRect.Right - tabRowHeight, tabRowRect.Top, tabRowHeight, tabRowRect.Height );
						tabRowDeltaPoint	= new Point( -( tabRowHeight + interRowSpacing - tabLineHeight - selTabHeightIncrease ), 0 );
						break; 
						
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:						
						displayRowRect		= new Rectangle( tabRowRect.Left, tabRowRect.Top, tabRowHeight, tabRowRect.Height );
						tabRowDeltaPoint	= new Point( tabRowHeight + interRowSpacing - tabLineHeight - selTabHeightIncrease, 0 );
						break;
				}	

				ITabItem firstDisplayedTabItem = tabManager.FirstDisplayedTabItem;

				// Rows are inserted at this index, ahead of the line and edge elements that are
				// added later.
				int childCount = this.ChildElements.Count;

				int maxRowCount             = tabManager.VisibleTabRowCount;

				TabRowUIElement[] nextRows	 = new TabRowUIElement[maxRowCount];
				ITabItem[] rowFirstTabItems	 = new ITabItem[maxRowCount];

				// determine the tabs which should be on the displayed rows. this
				// will be used to see if any of the old rows can be reused
				for ( int row = 0; row < maxRowCount; row ++ )
				{
					rowFirstTabItems[row] = firstDisplayedTabItem;

					if ( null != firstDisplayedTabItem )
						// use the visible order in case the displayed order
						// is out of sequence with the tab indexes.
						firstDisplayedTabItem = tabManager.GetFirstTabOnNextRow( firstDisplayedTabItem );
				}

				if ( null != oldElements )
				{
					// now see if we can reuse any of the old rows
					for ( int r = 0; r < maxRowCount; r ++ )
					{
						if ( rowFirstTabItems[r] == null )
							continue;

						for ( int i = 0; i < oldElements.Count; i ++ )
						{
							if ( oldElements[i] is TabRowUIElement )
							{
								TabRowUIElement row = oldElements[i] as TabRowUIElement;

								if ( row.FirstDisplayedTabItem == rowFirstTabItems[r] )
								{
									// remove it from the old element collection and put
									// it into the row collection index
									oldElements[i] = null;
									nextRows[r] = row;
									break;
								}
							}
						}
					}
				}

				// now set up the rows
				for ( int r = 0; r < maxRowCount; r ++ )
				{
					firstDisplayedTabItem = rowFirstTabItems[r];

					if ( null == firstDisplayedTabItem )
						break;

					TabRowUIElement tabRow = nextRows[r];

					// if not found then snag one from the pool
					if ( null == tabRow && null != oldElements )
						tabRow = UIElement.ExtractExistingElement( oldElements, typeof(TabRowUIElement), true ) as TabRowUIElement;
							
					// else create one brand new
					//
					if ( null == tabRow ) 
						tabRow = this.CreateTabRowUIElement();

					// now initialize and position
					//
					tabRow.Initialize( firstDisplayedTabItem );
					tabRow.Rect	   = displayRowRect;
					
					// Inserting at the same index puts each new row before the previous one. The
					// last row ends up first in the collection and is drawn beneath the others.
					this.ChildElements.Insert( childCount, tabRow );

					// and move the point for next row
					//
					displayRowRect.Offset( tabRowDeltaPoint );
				}
			}

			if( tabLineHeight > 0 )
			{
				TabLineUIElement lineElem = UIElement.ExtractExistingElement( oldElements, typeof(TabLineUIElement), true ) as TabLineUIElement;

				if ( null == lineElem )
					lineElem = new TabLineUIElement(this, this.TabManager);

				lineElem.Rect = tabLineRect;

				this.ChildElements.Add( lineElem );
			}

			if ( tabClientAreaEdgeRect.Width > 0 && tabClientAreaEdgeRect.Height > 0 )
			{
				TabClientAreaEdgeUIElement edgeElem =
					UIElement.ExtractExistingElement( oldElements, typeof(TabClientAreaEdgeUIElement), true )
						as TabClientAreaEdgeUIElement;

				if ( null == edgeElem )
					edgeElem = new TabClientAreaEdgeUIElement( this, this.TabManager );

				edgeElem.Rect = tabClientAreaEdgeRect;
			
				this.ChildElements.Add( edgeElem );
			}
		}	
		#endregion //PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the resolved appearance based on the properties that are passed in. This is called when the UIElement needs to synchronize its appearance with its owner's. This method is protected internal virtual so any overriden methods should call its base method.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.TabManager.TabProvider.ResolveDefaultAppearance( ref appearance, ref requestedProps );

			// Set the background alpha to transparent unless a property page style is used.
			//
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) && 0 != ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) )
			{
				TabStyle tabStyleResolved = this.tabManager.StyleResolved;
				if ( !( TabStyle.PropertyPage == tabStyleResolved || TabStyle.PropertyPageSelected == tabStyleResolved ) )
				{
					appearance.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
					requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
				}
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse moves over the element
		/// </summary>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e ); 
			// Drag moves go to the manager only while this element holds capture and the manager
			// is still live.
			if ( null != this.tabManager && !this.tabManager.Disposed && this.HasCapture )
				this.tabManager.MouseMoveTabGroup( e );
		}
		#endregion //OnMouseMove

		#region OnCaptureAborted

		/// <summary>
		/// Overridden. Called when the element loses capture.
		/// </summary>
		protected internal override void OnCaptureAborted( )
		{
			base.OnCaptureAborted( );
			if ( null != this.tabManager )
				this.tabManager.ElementCaptureAborted( this );
		}
		#endregion //OnCaptureAborted

		#region OnMouseUp

		/// <summary>
		/// Handles mouse up notification
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			bool ret = base.OnMouseUp( e );
			// True means the manager handled the release, and then it overrides the result from
			// the base class.
			if ( null != this.tabManager && !this.tabManager.Disposed && this.tabManager.MouseUpTabGroup( e ) )
				return true;

			return ret;
		}
		#endregion //OnMouseUp

		#region CancelCaptureOnEscape

		/// <summary>
		/// Returns true if the ui element haveing the capture should automatically release the capture when escape is pressed in the application.
		/// </summary>
		public override bool CancelCaptureOnEscape { get { return null != this.tabManager ? this.tabManager.DragManager.CancelOnEscape : base.CancelCaptureOnEscape; } }
		#endregion // CancelCaptureOnEscape

		#region CreateTabRowUIElement

		/// <summary>
		/// Creates a <see cref="TabRowUIElement"/> to display tab items.
		/// </summary>
		protected virtual TabRowUIElement CreateTabRowUIElement( )
		{
			return new TabRowUIElement( this );
		}
		#endregion // CreateTabRowUIElement
    }
}
