using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabs
{
	#region TabItemUIElement

	/// <summary>
	/// Represents a portion of the user interface that displayes a tab in a TabStrip
	/// </summary>
	public class TabItemUIElement : ImageAndTextUIElementEx
	{
		#region Member vars

		private ITabItem tabItem;
		private TabManager tabManager;
		private System.Windows.Forms.Timer timer;
		private TabCloseButtonUIElement closeBtnElement;
		private Rectangle? clipSelfRect = null;

		#endregion //Member vars

		#region Constructor

		/// <summary>
		/// Initializes a new <b>TabItemUIElement</b>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		/// <param name="tab">A tab item to display</param>
		/// <param name="tabManager">The TabManager that controls the associated tab item</param>
		public TabItemUIElement( UIElement parent, ITabItem tab, TabManager tabManager )
			: base( parent )
		{
			this.TabItem = tab;
			this.tabManager = tabManager;
			this.ShouldUseTypographicFormatString = true;
		}
		#endregion //Constructor

		#region Properties

		#region TabItem

		/// <summary>
		/// Returns or set the <see cref="ITabItem"/> this element embodies.
		/// </summary>
		public ITabItem TabItem
		{
			get { return this.tabItem; }

			set
			{
				// Setting the same item again does nothing, so layout is not dirtied.
				if ( this.tabItem == value )
					return;

				this.tabItem = value;

				this.PrimaryContext = value;

				// Child elements are not dirtied while painting, because the child list is in use.
				if ( !this.IsDrawing )
				{
					this.DirtyChildElements(); 
				}
			}
		}
		#endregion //TabItem

		#region TabManager
	
		/// <summary>
		/// Returns the <see cref="TabManager"/> this element embodies.
		/// </summary>
		public TabManager TabManager
		{
			get
			{
				return this.tabManager;
			}
		}
		#endregion //TabManager	
	
		#region BorderStyle

        /// <summary>
        /// Specifies how the border of this element should be drawn.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                TabManager manager = this.TabManager;
                if (null == manager)
                    return UIElementBorderStyle.Solid;

                return manager.BaseBorderStyle;
            }

			set
			{
				base.BorderStyle = value;
			}
 		}
		#endregion //BorderStyle	
    
        #region CancelCaptureOnEscape

        /// <summary>
        /// Called when a Capture has been Aborted by the user (e.g. pressing Escape)
        /// </summary>
        public override bool CancelCaptureOnEscape
        {
            get { return false; }
        }
        #endregion //CancelCaptureOnEscape	
    
		#region WantsMouseHoverNotification

		/// <summary>
		/// Indicates whether this element wants to receive notifications whenever the
		/// mouse hovers over it.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}
		#endregion //WantsMouseHoverNotification

		#region Enabled

		/// <summary>
		/// Returns or sets a value that indicates if the element is enabled. A disable element cannot be interacted with.
		/// </summary>
		/// <returns>True if the <see cref="UIElement.Enabled">Enabled</see> property of this element and the <b>Enabled</b> property
		/// of the <see cref="TabItem">TabItem</see> assoiated with this element are both true; otherwise False.</returns>
		public override bool Enabled
		{
			get
			{
				bool isEnabled = base.Enabled;

				if ( isEnabled )
				{
					ITabItem item = this.TabItem;

					if ( item != null )
						return item.Enabled;
				}

				return false;
			}

			set
			{
				base.Enabled = value;
			}
		}
		#endregion //Enabled	
    
		#region BorderSides

        /// <summary>
        /// Indicates what sides of the element should have borders drawn on them. 
        /// Borders are only drawn on an element's side if the corresponding value in the 
        /// <see cref="System.Windows.Forms.Border3DSide"/> enumeration is <b>True</b>.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
			get
			{
                // Retrieve the value from the associated TabManager.
                return tabManager.TabBorderSides;
            }
        }
        #endregion //BorderSides	
    
		#region DrawsFocusRect

		/// <summary>
		/// Determines if the focus rectangle should be drawn for the tab item.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// The focus rectangle is drawn only when the provider shows focus and this tab is
				// the active one.
				return this.tabManager.TabProvider.ShowFocus &&
					 	( this.tabManager.GetTabItemState( this.tabItem ) & TabState.Active ) == TabState.Active;
			}
		}
		#endregion //DrawsFocusRect	
    
		#region IsSelectedTab

		// AS 3/19/09
		private bool IsSelectedTab
		{
			get { return object.ReferenceEquals( this.tabItem, this.tabManager.SelectedTabItem ); }
		}
		#endregion //IsSelectedTab	
    
        #region ClipSelf
        /// <summary>
        /// Determines whether all of this element will be drawn within its client area rectangle.
        /// </summary>
        protected override bool ClipSelf
        {
            get 
			{
				// A ClipSelfRect set from outside forces clipping even for styles that would not
				// clip, so Region and Contains honour it.
				if ( this.ClipSelfRect.HasValue )
					return true;

				TabManager tabManager = this.TabManager;
				if ( null != tabManager )
				{
					// These styles draw shapes that differ from the rectangle or overlap
					// neighbours, so drawing must be confined to Region.
					switch ( tabManager.StyleResolved )
					{
						case TabStyle.PropertyPage:
						case TabStyle.PropertyPageSelected:
						case TabStyle.Excel:
						case TabStyle.PropertyPageFlat:
						case TabStyle.PropertyPage2003:
						case TabStyle.VisualStudio2005:
                        case TabStyle.Office2007Ribbon:
                        case TabStyle.Office2010Ribbon:
							return true;
					}
				}

				return base.ClipSelf;
			}
        }
        #endregion // ClipSelf
        
		#region Region

		/// <summary>
		/// The region relavant to this specific element which makes it possible to 
		/// create non-rectangular elements or alter the inherited region of the 
		/// parent.
		/// </summary>
		public override Region Region
		{
			get
			{
				Region region;

				TabManager tabManager = this.TabManager;

				if ( null != tabManager )
				{
                    switch(tabManager.StyleResolved)
					{
						case TabStyle.PropertyPage:
						case TabStyle.PropertyPageSelected:
						case TabStyle.VisualStudio2005:
						case TabStyle.Office2007Ribbon:
						case TabStyle.Office2010Ribbon:
							// SSP 4/23/09
							// Made VS2005 exactly the same as top-left orientation, exclude the top rect of two pixels
							// from the tab at the left.
							//
							// We don't want the tab to cover the pane's edge
							region = base.Region;

							GraphicsPath cutOut = new GraphicsPath();
							Rectangle rect = this.Rect;

							switch ( tabManager.TabOrientationResolved )
							{
								case TabOrientation.TopLeft:
								case TabOrientation.TopRight:
									// Cut out the two pixel by two pixel corners on the left and the 
									// right to allow the background to show through.
									//
									cutOut.AddPolygon( new Point[] { new Point( rect.Left,	    rect.Top ),
																	 new Point( rect.Left + 2,  rect.Top ),
																	 new Point( rect.Left,	    rect.Top + 2 ) } );
									cutOut.CloseFigure( );

									cutOut.AddPolygon(new Point[] {	new Point( rect.Right - 2,	rect.Top ),
																	new Point( rect.Right,		rect.Top ),
																	new Point( rect.Right,		rect.Top + 2 ) } );
									cutOut.CloseFigure( );
									break;
								case TabOrientation.BottomLeft:
								case TabOrientation.BottomRight:
									cutOut.AddPolygon( new Point[] { new Point( rect.Left, rect.Bottom - 3),
																	 new Point( rect.Left, rect.Bottom),
																	 new Point( rect.Left + 2, rect.Bottom) } );
									cutOut.CloseFigure( );
									cutOut.AddPolygon( new Point[] { new Point( rect.Right - 3, rect.Bottom),
																	 new Point( rect.Right, rect.Bottom - 3),
																	 new Point( rect.Right, rect.Bottom) } );
									cutOut.CloseFigure( );
									break;
								case TabOrientation.LeftTop:
								case TabOrientation.LeftBottom:
									cutOut.AddPolygon( new Point[] { new Point( rect.Left, rect.Top),
																	 new Point( rect.Left + 2, rect.Top),
																	 new Point( rect.Left, rect.Top + 2) } );
									cutOut.CloseFigure( );
									cutOut.AddPolygon( new Point[] { new Point( rect.Left, rect.Bottom - 3),
																	 new Point( rect.Left, rect.Bottom),
																	 new Point( rect.Left + 2, rect.Bottom) } );
									cutOut.CloseFigure( );
									break;
								case TabOrientation.RightTop:
								case TabOrientation.RightBottom:
									cutOut.AddPolygon( new Point[] { new Point( rect.Right - 2, rect.Top),
																	 new Point( rect.Right, rect.Top),
																	 new Point( rect.Right, rect.Top + 2) } );
									cutOut.CloseFigure( );
									cutOut.AddPolygon( new Point[] { new Point( rect.Right - 3, rect.Bottom),
																	 new Point( rect.Right, rect.Bottom - 3),
																	 new Point( rect.Right, rect.Bottom) } );
									cutOut.CloseFigure( );
									break;
								default:
									Debug.Fail("Unknown TabOrientation.");
									goto case TabOrientation.TopLeft;
							}

							// Excluding these small triangles lets the parent's background show at
							// the corners, so the tab does not paint over the pane edge. The top
							// and left corners are 2 pixels; the bottom and right corners use 3
							// because Right and Bottom lie one pixel past the last drawn pixel.
							region.Exclude(cutOut);
							cutOut.Dispose( );
							break;
						case TabStyle.Excel:
							// create a region for the entire tab
							region = base.Region;

							// The two sloped triangles excluded below give the Excel tab its
							// trapezoid shape. For example, with r.X = 10 and a top strip, the
							// left cut runs from (9, Bottom) to (17, Top), an 8 pixel slope.
							GraphicsPath p = new GraphicsPath();
							Rectangle r = this.Rect;

							switch ( tabManager.TabOrientationResolved )
							{
								case TabOrientation.BottomLeft:
								case TabOrientation.BottomRight:
									p.AddLines( new Point[] { new Point( r.X - 1, r.Top ),
															new Point( r.X + 7, r.Bottom ),
															new Point( r.X, r.Bottom ) } );
									p.CloseFigure( );

									// exclude the lower left portion of the tab
									region.Exclude( p );

									p.Reset( );
									p.AddLines( new Point[] { new Point( r.Right - 8, r.Bottom ),
															new Point( r.Right, r.Top ),
															new Point( r.Right, r.Bottom ) } );
									p.CloseFigure( );
									break;
								case TabOrientation.TopLeft:
								default:
									p.AddLines( new Point[] { new Point( r.X - 1, r.Bottom ),
															new Point( r.X + 7, r.Top ),
															new Point( r.X, r.Top ) } );
									p.CloseFigure( );

									// exclude the lower left portion of the tab
									region.Exclude( p );

									p.Reset( );
                                    // In right-to-left layout the right slope is moved one pixel
                                    // outward so the mirrored tab keeps the same visible shape as
                                    // the left slope, which also starts one pixel outside.
                                    if (!this.RightToLeftResolved)
                                    {
                                        p.AddLines(new Point[] { new Point(r.Right - 8, r.Top), 
															new Point( r.Right, r.Top ),
															new Point( r.Right, r.Bottom ) });
                                    }
                                    else
									{
                                        p.AddLines(new Point[] { new Point(r.Right - 7, r.Top), 
															new Point( r.Right+1, r.Top ),
															new Point( r.Right+1, r.Bottom ) });

									}
									p.CloseFigure();
									break;
								case TabOrientation.LeftTop:
								case TabOrientation.LeftBottom:
									p.AddLines( new Point[] { new Point( r.Left, r.Top - 1),
															  new Point( r.Right, r.Top - 1),
															  new Point( r.Left, r.Top + 7) } );
									p.CloseFigure( );

									// exclude the lower left portion of the tab
									region.Exclude( p );

									p.Reset( );
									p.AddLines( new Point[] { new Point( r.Left, r.Bottom - 8),
															  new Point( r.Left, r.Bottom),
															  new Point( r.Right, r.Bottom) } );
									p.CloseFigure( );
									break;
								case TabOrientation.RightTop:
								case TabOrientation.RightBottom:
									p.AddLines( new Point[] { new Point( r.Right, r.Top - 1),
															  new Point( r.Left, r.Top - 1),
															  new Point( r.Right, r.Top + 7) } );
									p.CloseFigure( );

									// exclude the lower left portion of the tab
									region.Exclude( p );

									p.Reset( );
									p.AddLines( new Point[] { new Point( r.Right, r.Bottom - 8),
															  new Point( r.Right, r.Bottom),
															  new Point( r.Left, r.Bottom) } );
									p.CloseFigure( );
									break;
							}

							// Every orientation branch leaves the second triangle in p, so a
							// single Exclude here applies it for all of them.
							region.Exclude(p);
							break;
						#region PropertyPageFlat

							// AS 5/7/07 - Redesign of Tab Style PropertyPageFlat
							// We don't want the tab to cover the pane's edge
						case TabStyle.PropertyPageFlat:
							{
								GraphicsPath path;
								Rectangle tabRect = this.Rect;

								switch (tabManager.TabOrientationResolved)
								{
									case TabOrientation.TopLeft:
									case TabOrientation.TopRight:
										path = DrawUtility.GetRoundedRectPath(tabRect, 5, Corners.Top);
										break;
									case TabOrientation.BottomLeft:
									case TabOrientation.BottomRight:
										path = DrawUtility.GetRoundedRectPath(tabRect, 5, Corners.Bottom);
										break;
									case TabOrientation.LeftTop:
									case TabOrientation.LeftBottom:
										path = DrawUtility.GetRoundedRectPath(tabRect, 5, Corners.Left);
										break;
									case TabOrientation.RightTop:
									case TabOrientation.RightBottom:
										path = DrawUtility.GetRoundedRectPath(tabRect, 5, Corners.Right);
										break;
									default:
										Debug.Fail("Unknown TabOrientation.");
										path = DrawUtility.GetRoundedRectPath(tabRect, 5, Corners.Top);
										break;
								}

								// PropertyPageFlat builds its region from the rounded path alone,
								// so unlike the other styles base.Region is not used and only the
								// corners facing away from the pane are rounded (radius 5).
								region = new Region(path);
								path.Dispose();

								break;
							}
						#endregion //PropertyPageFlat
							// AS 5/7/07 - Redesign of Tab Style PropertyPage2003
						case TabStyle.PropertyPage2003:
							{
								Rectangle tabRect = this.Rect;
								// The slope is taken from the tab's thickness across the strip:
								// the width for vertical tabs, the height for horizontal ones.
								int size = tabManager.IsVerticalTab ? tabRect.Width : tabRect.Height;
								int slope = (int)TabUtilities.CalculatePropertyPage2003SlopeExtent(size);

								GraphicsPath path = TabUtilities.GetPropertyPage2003Path(tabManager.TabOrientationResolved, tabRect, slope);

								region = new Region(path);

								// Widen the region if this tab is being dragged.
								if (tabManager.IsInitiatingDrag)
								{
									// A width of -1 with center alignment widens the outline by a
									// thin band; doing it twice and uniting each result grows the
									// region outward a little more, so the dragged tab's outline
									// stays inside its region.
									using (Pen penTab = new Pen(Color.Black, -1))
									{
										penTab.Alignment = PenAlignment.Center;

										// Widen the path and unify it with the existing region
										path.Widen(penTab);
										region.Union(path);
										path.Widen(penTab);
										region.Union(path);
									}
								}

								path.Dispose();

								break;
							}
                        default:
                            region = base.Region;
                            break;
					}
				}
				else
					region = base.Region;

				// AS 4/2/09
				// Check the ClipSelfRect.
				//
				if ( this.ClipSelfRect.HasValue )
					region.Intersect(this.ClipSelfRect.Value);	

				return region;
			}
		}
		#endregion // Region

		#region ChildElementRect

		/// <summary>
		/// Returns the bounding rectangle for child elements
		/// </summary>
		protected override Rectangle ChildElementRect
		{
			get
			{
				Rectangle clientRect = base.ChildElementRect;
				TabManager manager = this.TabManager;

				if (manager != null)
				{
					// remove the border and padding
					manager.RemoveTabPadding(ref clientRect);

					// is it selected
					bool isSelected = (manager.TabProvider.GetTabItemState(this.TabItem) & TabState.Selected) == TabState.Selected;

					// if the close button is displayed, remove it's space
					if (manager.CanShowCloseButton(this.TabItem))
					{
						// SSP 11/5/04 - NewLayout Manager Bug Fix
						// Handle the tab close button alignment. Tabs should respect TabClosebutton alignment.
						//
						TabGroupUIElement.GetButtonRectangle(manager.ButtonSize, manager.GetCloseButtonTabOrientation(this.TabItem), ref clientRect, manager.ButtonAlignment, clientRect, 2, false);
					}

					// A selected tab is taller by SelectTabHeightIncrease and may overlap the tab
					// line; that extra space is removed from the side that faces the pane. For
					// example, an increase of 2 and a line height of 1 on a bottom strip shrinks
					// Height by 3 and moves Y down by 3.
					if ( isSelected )
					{
						// Account for the height increase of selected tabs and the tab line.
						//
						int heightIncrease = manager.SelectTabHeightIncrease;
						int lineSpace = 0;
						if ( manager.DisplayTabClientEdge && manager.TabLineHeight > 0 )
							lineSpace = manager.TabLineHeight;
						int sizeToAdj = lineSpace + heightIncrease;
						if ( sizeToAdj > 0 )
						{
							switch ( manager.TabOrientationResolved )
							{
								case TabOrientation.TopLeft:
								case TabOrientation.TopRight:
									clientRect.Height -= sizeToAdj;
									break;
								case TabOrientation.BottomLeft:
								case TabOrientation.BottomRight:
									clientRect.Height -= sizeToAdj;
									clientRect.Y += sizeToAdj;
									break;
								case TabOrientation.LeftTop:
								case TabOrientation.LeftBottom:
									clientRect.Width -= sizeToAdj;
									break;
								case TabOrientation.RightTop:
								case TabOrientation.RightBottom:
									clientRect.Width -= sizeToAdj;
									clientRect.X += sizeToAdj;
									break;
								default:
									Debug.Fail("Unknown TabOrientation.");
									goto case TabOrientation.TopLeft;
							}

						}
					}
				}

				return clientRect;
			}
		}
		#endregion //ChildElementRect

		#region UIRole
        // CDS 3/30/09 UseAppStyling
        /// <summary>
        /// Specifies the UI Role for the element
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return this.TabManager.GetTabItemRole(this.tabItem);
            }
        }
		#endregion //UIRole
		
		#region CloseBtnElement

		private TabCloseButtonUIElement CloseBtnElement
		{
			get
			{
				if ( this.closeBtnElement == null )
					this.closeBtnElement = new TabCloseButtonUIElement( this );

				return this.closeBtnElement;
			}
		}
		#endregion //CloseBtnElement

		// SSP 5/26/09 - NAS Summer Release 9.1 Enhancement
		// 
		#region ThemedTabItemState

		/// <summary>
		/// Returns the state of the tabs that will be used for rendering it in the TabStrip UI element
		/// </summary>
		protected virtual TabState ThemedTabItemState
		{
			get
			{
				return this.TabManager.GetTabItemState( this.TabItem );
			}
		}
		#endregion // ThemedTabItemState

		// SSP 4/2/09
		// Added ClipSelfRect property.
		// 
		#region ClipSelfRect

		/// <summary>
		/// Specifies the rectangle in parent's coordinates that the element should be clipped to.
		/// Only applicable when <see cref="ClipSelf"/> returns true. When this property returns
		/// null then the element rect itself is used for clipping.
		/// </summary>
		public Rectangle? ClipSelfRect
		{
			get
			{
				return this.clipSelfRect;
			}
			set
			{
				this.clipSelfRect = value;
			}
		}
		#endregion // ClipSelfRect

		#endregion //Properties

		#region Methods

        #region DrawFocusRectangle

		/// <summary>
		/// Called when an element needs to have its focus indication drawn.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> that contains the redraw information</param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;

            // MRS NAS v8.2 - New Focus Indicator Options
            rect = new Rectangle(rect.Left + 1, rect.Top + 1, rect.Right - rect.Left - 3, rect.Bottom - rect.Top - 3);
			drawParams.DrawFocusRectangle( rect );
		}
		#endregion //DrawFocusRectangle	

		#region GetBorderWidths

		/// <summary>
		/// Determines the widths of the top, bottom, left, and right borders.
		/// </summary>
		public override UIElementBorderWidths GetBorderWidths( UIElementBorderStyle style, Border3DSide sides )
		{
            return this.tabManager.TabBorderWidths;
		}
		#endregion //GetBorderWidths

		#region InitAppearance

		/// <summary>
		/// This method allows an element to initialize the appearance object directly, bypassing
		/// the normal resolution mechanism.
		/// </summary>
		/// <param name="appearance">AppearanceData struct that either needs initializing, or to be checked for initialized members and re-initialized if they're uninitialized.</param>
		/// <param name="requestedProps">Flags requesting the attributes to initialize, also to be reset by this call for the values the method initializes.</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			ITabItem tabItem = this.TabItem;

			if ( tabItem != null )
			{
				// get the tab item state and then determine what appearance to resolve
				// based on that state (selected, active, etc.)
				TabState state = this.tabManager.GetTabItemState( tabItem );

				tabItem.ResolveAppearance( state, ref appearance, ref requestedProps );

				TabManager manager = this.TabManager;
				if ( null != manager )
				{
					// SSP 8/31/07
					// This should be done for rotated tabs as well.
					// 
					HAlign textHAlign = appearance.TextHAlign;
					VAlign textVAlign = appearance.TextVAlign;
					HAlign imageHAlign = appearance.ImageHAlign;
					VAlign imageVAlign = appearance.ImageVAlign;

					// Text and image alignment are mapped through the vertical and rotated
					// settings so that, for example, a left alignment stays along the tab's length
					// when the text runs vertically.
					TabManager.TranslateAlignment( ref textHAlign, ref textVAlign, manager.IsVerticalText, manager.IsRotatedText );
					TabManager.TranslateAlignment( ref imageHAlign, ref imageVAlign, manager.IsVerticalText, manager.IsRotatedText );

					appearance.TextHAlign = textHAlign;
					appearance.TextVAlign = textVAlign;
					appearance.ImageHAlign = imageHAlign;
					appearance.ImageVAlign = imageVAlign;
				}

				// if we're highligting the tab and it's not active/selected and it's in a multi-row situation,
				// fade the appearance
				if ( 0 == ( state & TabState.Selected )
					&& this.tabManager.IsMultiRowTabStyle
					&& this.tabManager.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.HighlightTab )
				{
					if ( 0 == ( state & TabState.Hot ) || !this.tabManager.TabProvider.HotTrack )
					{
						// Alpha is set only when the caller asked for it and the item did not set
						// it, and the flag is then cleared so the base does not overwrite it.
						if ( 0 != ( requestedProps & AppearancePropFlags.AlphaLevel )
							&& !appearance.HasPropertyBeenSet( AppearancePropFlags.AlphaLevel ) )
						{
							// half transparency
							appearance.AlphaLevel = 127;

							// reset the flag
							requestedProps = (AppearancePropFlags)(requestedProps & (~AppearancePropFlags.AlphaLevel));
						}
					}
				}
			}
			
			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

        #region OnMouseEnter

		//JJD 8/14/02
		/// <summary>
		/// Called when mouse enters the element
		/// </summary>
        protected internal override void OnMouseEnter()
        {
            base.OnMouseEnter();

			// start the timer to poll the mouse position
			this.StartTimer();
			
			this.tabManager.MouseEnterTab( this.TabItem );

			// dirty the tab so it will draw the hottrack state correctly
			if ( this.tabManager.TabProvider.HotTrack && !this.IsDrawing ) 
			{
				this.DirtyChildElements(); 
			}
		}
        #endregion // OnMouseEnter

        #region OnMouseLeave
		/// <summary>
		/// Called when mouse leaves the element
		/// </summary>
		protected internal override void OnMouseLeave()
		{
            base.OnMouseLeave();

			this.StopTimer();

			this.tabManager.MouseLeaveTab( this.TabItem );

			// dirty the tab so it will draw the hottrack state correctly
			if ( this.tabManager.TabProvider.HotTrack && !this.IsDrawing )
			{
				this.DirtyChildElements(); 
			}
		}
        #endregion // OnMouseLeave

        #region OnMouseDown
		/// <summary>
		/// Called when the left mouse button is first pressed down
		/// </summary>
		/// <param name="e">The MouseEventArgs<!--operators-->;</param>
		/// <param name="adjustableArea">A bool flag indicated whether a border is involved</param>
		/// <param name="captureMouseForElement">A referenceto an element to capture mouse for</param>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
			// The timer is stopped first so an auto-select tick cannot fire after the user has
			// already clicked.
			bool leftButtonPressed = ( e.Button & MouseButtons.Left ) != 0;

			this.StopTimer();

			if (this.tabManager.Disposed)
				return false;

			ITabItem tabItem = this.TabItem;

			// terminate editing
			if ( tabItem != null && tabItem.Visible && tabManager.MouseDownTab( this, tabItem, e ) )
				return true;

			// if the left button was clicked make sure that this tab is now selected/active
			if ( leftButtonPressed && this.Enabled )
				this.tabManager.TabClick( tabItem );

			if ( tabItem != null && tabItem.Visible && tabManager.AfterMouseDownTab( this, tabItem, e ) )
				return true;

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }
        #endregion // OnMouseDown

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the element.
		/// </summary>
		/// <param name="drawParams">Contains the graphics object, clipping region, etc.</param>
		// SSP 5/26/09 - NAS Summer Release 9.1 Enhancement
		// Moved the code into TabManager.DrawTabBorders.
		// 
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( this.tabManager.DrawTabBorders( this.TabItem, ref drawParams ) )
				return;

			base.DrawBorders( ref drawParams );
		}
		#endregion //DrawBorders(UIElementDrawParams drawParams)

		#region Private Methods

		#region StartTimer

		private void StartTimer()
		{
			// Any earlier timer is disposed first, so at most one timer per element is alive.
			this.StopTimer();

			if ( this.TabItem == null || this.tabManager.Disposed )
				return;

			// AS 1/16/04
			// We should not be autoselecting if the AutoSelect is disabled.
			if ( !this.tabManager.TabProvider.AutoSelect )
				return;

			// SSP 7/25/03
			// Don't auto select a tab if we are dragging a tab.
			//
			if ( this.tabManager.IsDragging )
				return;

			this.timer = Utilities.CreateTimer();

			this.timer.Tick += new System.EventHandler( this.OnTimerTick );

			int delay = this.tabManager.TabProvider.AutoSelectDelay;

			// JAS v5.3 Tab Interval Error
			// The timer interval must be at least 1 ms.
			//
			if (delay < 1)
				delay = 1;
			

			this.timer.Interval = delay;
			
			this.timer.Start();
		}
		#endregion // StartTimer

		#region OnTimerTick

		private void OnTimerTick( object sender, System.EventArgs e )
		{
			// The timer fires once: it is disposed on the first tick, and a new one starts only on
			// the next mouse enter.
			this.StopTimer();

			// AS 1/13/04
			// If we have been disposed or the control has been disposed, then exit here.
			//
			if (this.Control == null || this.Control.IsDisposed || this.tabManager.Disposed)
				return;

			// SSP 8/7/03
			// Don't auto select a tab if we are dragging a tab.
			//
			if ( null != this.tabManager && !this.tabManager.IsDragging )
				this.tabManager.AutoSelectTab( this.TabItem );
		}
		#endregion // OnTimerTick

		#region StopTimer

		private void StopTimer( )
		{
			if ( null == this.timer )
				return;

			this.timer.Stop( );

			// The handler is unhooked before disposal so the timer keeps no reference to this
			// element.
			this.timer.Tick -= new System.EventHandler( this.OnTimerTick );
			this.timer.Dispose( );

			this.timer = null;
		}

		#endregion // StopTimer

		#region OnDispose

        /// <summary>
        /// Called when the element is disposed.
        /// </summary>
        protected override void OnDispose()
		{
			this.StopTimer();

            // StopTimer runs first so no tick reaches the element after it has been disposed.
            base.Dispose();
		}
		#endregion // OnDispose

		#endregion // Private Methods

		#region OnMouseHover

		/// <summary>
		/// Overridden. Called when mouse hovers over this element.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			ITabItem tabItem = this.TabItem;

			if ( tabItem != null && !this.tabManager.Disposed )
			{
				// SSP 10/31/03
				// Added an argument about the rendered text.
				//
				bool isTextTruncated = tabItem.Text != null ? tabItem.Text.Length == this.TextElement.CharactersRendered : true;
				this.tabManager.MouseHoverTab( this, tabItem, isTextTruncated );
			}
		}
		#endregion // OnMouseHover

        #region OnClick
        /// <summary>
        /// Called when element is clicked.
        /// </summary>
        protected internal override void OnClick()
        {
            base.OnClick();

            ITabItem tabItem = this.TabItem;
            
            if (tabItem != null && !this.tabManager.Disposed)
                this.tabManager.ClickTab( this, tabItem);
        }
        #endregion // OnClick

        #region OnDoubleClick
		/// <summary>
		/// Called when a double click is detected.
		/// </summary>
		/// <param name="adjustableArea"></param>
        protected internal override void OnDoubleClick( bool adjustableArea )
		{
            base.OnDoubleClick(adjustableArea);

			ITabItem tabItem = this.TabItem;
            
            // JJD 1/22/03 - added
            if (tabItem != null && !this.tabManager.Disposed)
                this.tabManager.DoubleClickTab( this, tabItem );
        }
        #endregion	// OnDoubleClick

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse has moved over this element.
		/// </summary>
		/// <param name="e">The MouseEventArgs<!--operators-->;</param>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove( e );

            ITabItem tabItem = this.TabItem;
            
            if (tabItem != null && !this.tabManager.Disposed)
                this.tabManager.MouseMoveTab( this, tabItem, e );
		}
		#endregion // OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Called when the left mouse button is released
		/// </summary>
		/// <param name="e">The MouseEventArgs<!--operators-->;</param>
		/// <returns>True to terminate further processing</returns>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			bool baseResult = base.OnMouseUp( e );

			ITabItem tabItem = this.TabItem;

			// terminate editing
			if ( tabItem != null && !this.tabManager.Disposed && this.tabManager.MouseUpTab( this, tabItem, e ) )
				return true;

			return baseResult;
		}
		#endregion // OnMouseUp
    
        #region DrawTheme

        /// <summary>
        /// Called when we are drawing with Themes on. Returns true
        /// if we drew the element with the theme. false if this element's drawing
        /// was not affected by the themes drawing.
        /// </summary>
        /// <param name="drawParams">Current drawing parameters</param>
        /// <returns>True if we are overriding the drawing of this element</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            TabStyle style = this.TabManager.StyleResolved;

			// Only the PropertyPage styles are drawn with the theme; every other style returns
			// false and is drawn normally.
			if (style != TabStyle.PropertyPage && style != TabStyle.PropertyPageSelected)
                return false;

            // SSP 5/26/09 - NAS Summer Release 9.1 Enhancement
            // Use the ThemedTabItemState property instead of directly calling TabManager.GetTabItemState.
            // Added FlyoutPaneTabItemUIElement class which overrides this property.
            // 
            TabState state = this.ThemedTabItemState;
            UIElementButtonState buttonState = this.Enabled ? UIElementButtonState.Normal : UIElementButtonState.Disabled;

            if ((state & TabState.Hot) == TabState.Hot)
            {
                // JJD 1/28/02
                // we don't want to fake this hot state when in
                // a VS designer so we must check the site
                System.Windows.Forms.Control control = drawParams.ControlElement.Control;

                // Hot state is not faked while hosted in a designer, so design-time tabs never
                // show the mouse-over look.
                if (control == null || control.Site == null || !control.Site.DesignMode)
                    buttonState |= UIElementButtonState.MouseOver;
            }
            else if (style == TabStyle.PropertyPageSelected
                && TabManager.SelectedTabItem != TabItem)
            {
                return true;
            }

			// figure out which corners/sides we need to cover
			bool roundLeft = false, roundRight = false;

			Rectangle thisBounds = this.Rect;
			Rectangle containerBounds = this.Parent.Rect;

			// determine the "side" of the tab using the orientation and whether the
			// tab is at the edge of its container
			// SSP 5/17/07
			// Rather than comparing the left, we should compare the right for the last tab.
			// This is because the tabs could cover whole width of the strip. In that case,
			// we should make left corner of last tab rounded. We should do the same as well
			// for vertical ones.
			//
			TabLocation orientation;
			switch ( this.TabManager.TabOrientationResolved )
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					// Corners are rounded only where the tab touches the container's edge. Right
					// and Bottom are compared too, because tabs may fill the whole strip.
					roundLeft = thisBounds.Left == containerBounds.Left;
					roundRight = thisBounds.Right == containerBounds.Right;
					orientation = TabLocation.Top;
					break;
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					roundLeft = thisBounds.Left == containerBounds.Left;
					roundRight = thisBounds.Right == containerBounds.Right;
					orientation = TabLocation.Bottom;
					break;
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					roundLeft = thisBounds.Top == containerBounds.Top;
					roundRight = thisBounds.Bottom == containerBounds.Bottom;
					orientation = TabLocation.Left;
					break;
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					roundLeft = thisBounds.Top == containerBounds.Top;
					roundRight = thisBounds.Bottom == containerBounds.Bottom;
					orientation = TabLocation.Right;
					break;
				default:
					Debug.Fail("Unknown TabOrientation.");
					goto case TabOrientation.TopLeft;
			}

            // now determine which segment of the tab needs to be drawn, based on location, active state.
            bool drawn = XPThemes.Tab.DrawTabItem(
                roundLeft, roundRight, false, 
                (state & TabState.Selected) != 0,
                buttonState, 
                ref drawParams, 
                thisBounds, drawParams.InvalidRect, 
                orientation );

            return drawn;
        }
        #endregion // DrawTheme

        #region Contains

		/// <summary>
		/// Indicates if the specified coordinates are inside the element.
		/// </summary>
		/// <param name="point">The point coordinates of the hit test.</param>
		/// <param name="ignoreClipping">Indicates that clipping of the element should be ignored for the hit test.</param>
		/// <returns>True if the point is inside the rectangle defining the element.</returns>
		// SSP 4/20/09
		// Take into account the clip rectangle if ClipSelf is true.
		//
		public override bool Contains(System.Drawing.Point point, bool ignoreClipping)
		{
			// Only clipped styles need the region test; for the rest the plain rectangle test is
			// enough and avoids building a Region on every mouse move.
			if ( this.ClipSelf )
			{
				// If the point is not within our rectangle, it is not contained.
				//
				if ( !base.Contains( point, ignoreClipping ) )
					return false;

				// DrawingRegion is disposed after the test, so each hit test builds a fresh
				// region; a point inside the rectangle but in a cut-out corner or slope is
				// reported as outside.
				using ( Region region = this.DrawingRegion )
					if ( region.IsVisible( point ) )
						return true;

				return false;
			}
			else
				return base.Contains( point, ignoreClipping );
		}
		#endregion // Contains	
    
		#region Invalidate

        // for property page and ribbon tabs we have to call Invalidate on the
        // control with a slightly inflated rect to make sure the overlapping
        // areas are redrawn correctly
        /// <summary>
        /// Overridden. Invalidates the element's rectangle. A value of false for 
        /// the parameter 'update' causes the Invalidate to occur without forcing
        /// an update. A value of true forces an update.
        /// </summary>
        /// <param name="update">True if update should be forced. False otherwise.</param>
        public override void Invalidate( bool update )
        {
            TabManager manager = this.TabManager;

			if ( null != manager &&
				( ( TabStyle.PropertyPage == manager.StyleResolved || TabStyle.PropertyPageSelected == manager.StyleResolved ) 
				// AS 3/4/08
				|| TabStyle.Office2007Ribbon == manager.StyleResolved
                || TabStyle.Office2010Ribbon == manager.StyleResolved))
			{
                System.Windows.Forms.Control control = this.Control;
                UltraControlBase uctrol = control as UltraControlBase;
                // No invalidation is done while the control is suspended, or when there is no
                // control.
                if (null == control || (uctrol != null && uctrol.IsUpdating))
                    return;

                Rectangle rect = this.DrawingRect;
                
                // SSP 9/19/05
                // Added below condition and the if block.
                // 
                if ( !rect.Size.IsEmpty )
                {
                    // AS 3/4/08
                    // The office2007 ribbon's outer border is 2 so we need to invalidate 
                    // 1 pixel more to ensure border is redrawn.
                    //
                    // AS 11/25/09
                    // Office2010Ribbon is using a tab item with a border of 2.
                    //
                    if (TabStyle.Office2007Ribbon == manager.StyleResolved || TabStyle.Office2010Ribbon == manager.StyleResolved)
                    {
                        rect.Inflate(2, 2);
                    }
                    else
                    {
                        rect.Inflate(1, 1);
                    }

                    control.Invalidate(rect);

                    if (update)
                        control.Update();
                }
			}
            else
			{
				base.Invalidate( update );
			}
        }
        #endregion // Invalidate

        #region PositionChildElements
        /// <summary>
        /// Positions the child elements by making the required allocations on a working rect until the entire
        /// region of this element has been parcelled out among its children.
        /// </summary>
        protected override void PositionChildElements()
        {
			TabManager manager = this.TabManager;
            ITabItem tabItem = this.TabItem;

			if ( tabItem != null && manager != null )
			{
                // This element is its own image-and-text element, so the null check below never
                // fails.
                ImageAndTextUIElementEx imageTextElement = this;

				if (imageTextElement != null)
				{
					bool verticalText = manager.IsVerticalText;
					bool rotatedText = manager.IsRotatedText;
					// In SingleRowCompressed layout only the selected tab shows its text; the
					// others show just the image.
					bool displayTextTruncated = manager.TabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowCompressed;

					TabState state = manager.GetTabItemState(tabItem);
					bool selected = ( state & TabState.Selected ) != 0;
                    AppearanceData appearance = new AppearanceData();

                    AppearancePropFlags flags = AppearancePropFlags.AllRender;

                    // AllRender is resolved on a fresh AppearanceData, so layout uses the tab's
                    // own resolved values and not those cached for drawing.
                    tabItem.ResolveAppearance(state, ref appearance, ref flags);

					HAlign halign = appearance.TextHAlign;
					VAlign valign = appearance.TextVAlign;
					HAlign imageHAlign = appearance.ImageHAlign;
					VAlign imageVAlign = appearance.ImageVAlign;

					// handle vertical and rotated placement correctly
					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment(ref halign, ref valign,
						verticalText, rotatedText);
					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment(ref imageHAlign, ref imageVAlign,
						verticalText, rotatedText);

					ImageList imageList = manager.GetImageList(tabItem);

                    imageTextElement.Image = appearance.GetImage(imageList);

                    imageTextElement.ImageElement.ColorMaps = manager.GetImageColorMapTable(tabItem, appearance.Image);

					imageTextElement.ScaledImageSize = manager.TabProvider.ImageSize;
					imageTextElement.ScaleImage = manager.TabProvider.ScaleImages;

					imageTextElement.UseTextPlacement = false;

					if (displayTextTruncated && !selected)
						imageTextElement.Text = null;
					else
						imageTextElement.Text = tabItem.Text;

					imageTextElement.TextHAlign = halign;
					imageTextElement.TextVAlign = valign;
					imageTextElement.ImageHAlign = imageHAlign;
					imageTextElement.ImageVAlign = imageVAlign;
					imageTextElement.DrawsBackColor = true;
					imageTextElement.DrawsImageBackground = true;

					// Counting rendered characters lets OnMouseHover tell whether the text was
					// truncated.
					imageTextElement.TextElement.TrackCharactersRendered = true;

					imageTextElement.TextElement.FocusableMouseButtons = MouseButtons.Left;

					imageTextElement.RotateText = rotatedText;
					imageTextElement.Vertical = verticalText;

					imageTextElement.HotkeyPrefix = manager.TabProvider.HotkeyPrefix;

					imageTextElement.MultiLine = true;
				}
			}

			// The base positions image and text first; the close button is added afterwards so it
			// is not replaced by the base layout.
			base.PositionChildElements();

			if ( null != tabItem && null != manager )
			{
				if ( manager.ShowCloseButton( tabItem ) )
				{
					// The button rectangle is taken from the unadjusted client area so it sits at
					// the tab's edge, not inside the area reduced for selection.
					Rectangle rect = base.ChildElementRect;

					// remove the border and padding
					manager.RemoveTabPadding( ref rect );

					// SSP 11/5/04 - NewLayout Manager Bug Fix
					// Handle the tab close button alignment. Tabs should respect TabClosebutton alignment.
					//
					Rectangle buttonRect = TabGroupUIElement.GetButtonRectangle( manager.ButtonSize, manager.GetCloseButtonTabOrientation( tabItem ), ref rect, manager.ButtonAlignment, rect, 2, false );

					this.CloseBtnElement.Rect = buttonRect;

					// The close button element is created once and reused, so it is re-added on
					// each layout pass without reallocating.
					this.ChildElements.Add( this.CloseBtnElement );
				}
			}
        }
        #endregion // PositionChildElements

		#region OnCaptureAborted

		// SSP 2/4/05 Added OnCaptureAborted.
		//
		/// <summary>
		/// Called when a Capture has been Aborted by the user (e.g. pressing Escape)
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			base.OnCaptureAborted( );

			if ( null != this.tabManager )
				this.tabManager.ElementCaptureAborted( this );
		}
		#endregion // OnCaptureAborted

        // SSP 7/3/06
        // Added DrawBackColor below.
        // 
		#region DrawBackColor

		/// <summary>
		/// Called when the back color of the element should be drawn. Element's implementation
		/// of this method simply calls <b>DrawSolidBackColor</b>.
		/// </summary>
		/// <param name="drawParams">Parameters to use for drawing</param>
		/// <seealso cref="DrawSolidBackColor"/>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            // MRS NAS 9.2 - RightToLeft
            bool drawMirrored = (this.RightToLeftResolved);
            // The background is mirrored for right-to-left, and the finally block ends mirroring
            // even when the base drawing throws.
            if (drawMirrored)
                drawParams.BeginMirroringBackground();
            
            try
            {
            
			    base.DrawBackColor( ref drawParams );
            }
            finally
            {
                if (drawMirrored)
                    drawParams.EndMirroringBackground();
            }

			ITabItem tabItem = this.TabItem;
            
            int antiAliasPercentage, glowTipPercentage, glowCoverPercentage;
            bool drawGlow;
            Color glowColor;
            GlowOrientation glowOrientation;
            bool shouldDrawAmbientGlow;

            this.TabManager.ShouldDrawGlow(tabItem, out drawGlow, out glowColor, out glowOrientation, 
                out antiAliasPercentage, out glowTipPercentage, out glowCoverPercentage, 
                out shouldDrawAmbientGlow);

			// The glow is drawn over the background only when the manager asks for it with a real
			// color.
			if ( drawGlow && glowColor != Color.Empty )
			{
                // MBS 1/11/08
                // Use this element's rect, since this tab may have been
                // clipped (which is common in the Excel style).
                Rectangle glowRect = drawParams.Element.Rect;

                DrawUtility.DrawGlowGradient(glowRect, glowOrientation, drawParams.Graphics, glowColor, Color.Transparent,
                    antiAliasPercentage, glowTipPercentage, glowCoverPercentage );

                if ( shouldDrawAmbientGlow && this.TabManager != null )
                {
                    DrawAmbientGlow( ref drawParams, this.TabManager.TabOrientationResolved, glowColor );
                }
			}
            
        }

        private static void DrawAmbientGlow( ref UIElementDrawParams drawParams, TabOrientation orientation, Color glowColor )
        {
            LinearGradientMode gradientMode = LinearGradientMode.Vertical;
            // The ambient glow uses 75 of 255 alpha, fading to transparent toward the side away
            // from the pane.
            Color c1 = Color.FromArgb(75, glowColor);
            Color c2 = Color.Transparent;
            Color c3 = Color.Transparent;

            switch (orientation)
            {
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    gradientMode = LinearGradientMode.Vertical;
                    c2 = Color.Transparent;
                    c3 = c1;
                    break;
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    gradientMode = LinearGradientMode.Vertical;
                    c2 = c1;
                    c3 = Color.Transparent;
                    break;
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    gradientMode = LinearGradientMode.Horizontal;
                    c2 = Color.Transparent;
                    c3 = c1;
                    break;
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    gradientMode = LinearGradientMode.Horizontal;
                    c2 = c1;
                    c3 = Color.Transparent;
                    break;
            }

            Graphics graphics = drawParams.Graphics;
            Rectangle rect = drawParams.Element.Rect;

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, c2, c3, gradientMode))
            {
                graphics.FillRectangle(brush, rect);
            }
        }
		#endregion // DrawBackColor

        // MRS 2/14/2009
        #region NotificationBadgeProvider
        /// <summary>
        /// Gets the <see cref="Infragistics.Win.Notifications.INotificationBadgeProvider"/> for an element.
        /// </summary>
        protected override Notifications.INotificationBadgeProvider NotificationBadgeProvider
        {
            get 
            {
                return this.TabItem as Notifications.INotificationBadgeProvider;
            }
        } 
        #endregion  // NotificationBadgeProvider

		#endregion // Methods
	}
	#endregion // TabItemUIElement
}
