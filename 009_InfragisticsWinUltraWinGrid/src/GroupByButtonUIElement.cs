using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Derived from <see cref="UIElement"/>
	/// </summary>
	public class GroupByButtonUIElement : HeaderUIElementBase
	{		
		// Appearance properties that are resolved by the group by box for the button.
		private const AppearancePropFlags ButtonResolvedPropFlags = AppearancePropFlags.FontData;

		private System.Windows.Forms.AccessibleObject accessibleObject;
		private GroupByBox.ButtonDefinition buttonDef;
		private bool dragging;
		private bool startDraggig;
		private Point lastClickedPoint = Point.Empty;

		#region UI Automation

		/// <summary>
		/// Returns true since this element is exposed to UI Automation.
		/// </summary>
		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates the UI Automation provider for this element.
		/// </summary>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// The provider is built through the fragment stub and only its Provider is handed out;
			// Initialize calls ResetUiaProvider so a recycled element does not keep a provider
			// tied to its previous button definition.
			return ((FragmentUIAProviderStub)new GroupByButtonUIElementUiaProviderStub(this)).Provider;
		}

		#endregion // UI Automation

		/// <summary>
		/// Elements are recycled by the group-by box, so all per-button state is set in Initialize
		/// rather than here; the constructor only forwards to it.
		/// </summary>
		internal GroupByButtonUIElement( UIElement parent, GroupByBox.ButtonDefinition buttonDef ) :
			base( parent, false, false )
		{
			this.Initialize( buttonDef );
		}

		/// <summary>
		/// Called both from the constructor and when the box reuses an existing element for a
		/// different button, so it must fully replace the button definition and primary context.
		/// Assumes buttonDef.column is not null, since its Header is read unconditionally.
		/// </summary>
		internal void Initialize( GroupByBox.ButtonDefinition buttonDef )
		{
			this.buttonDef = buttonDef;

			this.PrimaryContext = buttonDef.column.Header;
			this.ResetUiaProvider();
		}

		/// <summary>
		/// Returns the BorderStyle for the Column Header.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.GroupByBox.ButtonBorderStyleResolved;
			}
		}

		internal GroupByBox GroupByBox
		{
			get
			{
				return (GroupByBox)this.Parent.GetContext( typeof( GroupByBox ), true );
			}		
		}

        /// <summary>
        /// Gets the object which relates to this portion of the UI.
        /// </summary>
        /// <param name="type">The class or interface to return.</param>
        /// <param name="recursive">If True, object is returned from the closest parent within the hierarchy. Otherwise, the context from the current element is returned.</param>
		/// <returns></returns>
        /// <remarks>
        /// <para class="body">
        /// For example, if you need to determine the <see cref="UltraGridBand"/> to which a GroupByButton element belongs you can get an 
        /// element and then call the GetContext method to retrieve the appropriate object. For example:
        /// <code>
        /// // get the element at the specified coordinates
        /// UIElement element = this.DisplayLayout.UIElement.ElementFromPoint( mouseLoc );
        /// // if the element is null then return
        /// if ( null == element )
        ///    return;
        /// 
        /// // get the band
        /// // NOTE: returns null if the elment is not a child of an UltraWinGrid control
        /// UltraGridBand band = (UltraGridBand)element.GetContext( typeof( UltraGridBand ) );
        /// </code>		
        /// </para>
        /// <para class="body">
        /// The procedure above illustrates the process if you have a handle to an element, but often you'll want to determine 
        /// the ultimate element that you're hovering over. You can get this by using any of the following calls:
        /// <ol>
        ///		<li>
        ///		UIElement.ElementFromPoint
        ///		</li>
        ///		<li>
        ///		UIElement.LastElementEntered
        ///		</li>
        ///		<li>
        ///		UIElement.GetDescendant
        ///		</li>
        ///	</ol>
        /// </para>
        /// <para class="body">
        /// ElementFromPoint gets the child element at specified coordinates, LastElementEntered gets a handle to the last 
        /// element the mouse entered, and GetDescendant returns the first descendant of the specified type that contains the specified contexts.
        /// For example, to get the UltraGridRow based on a particular X,Y coordinate you could call any one of the following methods:
        /// <code>
        /// // UIElement.ElementFromPoint
        /// UIElement elem = this.ultraGrid1.DisplayLayout.UIElement.ElementFromPoint( mouseLoc );
        /// 
        /// // UIElement.LastElementEntered
        /// UIElement elem = this.ultraGrid1.DisplayLayout.UIElement.LastElementEntered;
        /// 
        /// // get the row element
        /// // NOTE: returns null if the passed in element is not a child of an UltraWinGrid control or if it is not a descendant of one 
        /// // of its child elements
        /// UltraGridRow row = (UltraGridRow)elem.GetContext( typeof( UltraGridRow ) );
        /// </code>
        /// </para>
        /// </remarks>
		/// <seealso cref="UIElement.GetDescendant"/>
		/// <seealso cref="UIElement.GetContext"/>
		public override object GetContext(System.Type type, bool recursive)
		{
			// A button carries either a column or a band label; the band is taken from the column
			// when there is one, otherwise from the band definition, and falls through to the
			// parent chain if neither is set.
			if ( 
				typeof( UltraGridBand ) == type )
			{
				// it's either a column or a band label so get the band
				//
				if ( null != buttonDef.column )
					return buttonDef.column.Band;
				else if ( null != buttonDef.band )
					return buttonDef.band;
			}

			// Only column buttons answer for HeaderBase; a band-only button falls through to the
			// base lookup.
			if ( typeof( HeaderBase ) == type )
			{
				// it's either a column or a band label so return the column header
				//
				if ( null != buttonDef.column )
					return buttonDef.column.Header;
            }

			if (typeof(ColumnHeader) == type)
			{
				if (null != buttonDef.column)
					return this.Header as ColumnHeader;
			}

			return base.GetContext (type, recursive);
		}	

		
		/// <summary>
		/// Returns true if the searching should continue
		/// </summary>
		/// <param name="type"></param>
		/// <param name="contexts"></param>
		protected override bool ContinueDescendantSearch( System.Type type, object [] contexts )
		{
            // if the type that is being searched for is a ColumnHeader, then don't
            // continue if the element belongs to a different ColumnHeader. Band
            // Headers will return ColumnHeaders as Contexts, and element.GetContext
            // returns element.Parent.GetContext if the owning element doesn't have that
            // Context.
            if (contexts != null)
            {
				// A context of the same runtime type as this button's primary context but a
				// different instance means the search targets another header, so descending
				// further here would be wasted.
				object primContext = this.PrimaryContext;
				Type type2 = primContext != null ? primContext.GetType() : null;

				// The band owning this button is used to reject searches for a different band,
				// since band headers hand out column headers as contexts and GetContext walks up
				// to the parent otherwise.
				UltraGridBand specialBand = null;
				if (null != this.buttonDef.column)
				{
					specialBand = this.buttonDef.column.Band;
				}
				else if (null != this.buttonDef.band) 
				{
					specialBand = this.buttonDef.band;
				} 

                // Null entries in the context array are skipped rather than treated as a mismatch.
                for ( int i = 0; i < contexts.Length; i++) 
                {
                    object context = contexts[i];
					if (null == context)
						continue;

					Type type3 = context.GetType();

					if (type2 == type3 && context != primContext)
					{
						return false;
					}
					else if (specialBand != null
						&& context is UltraGridBand
						&& context != specialBand)
					{
						return false;
					}
                }
            }

            // No conflicting context was found (or none was given), so the search may continue
            // into this button.
            return true;
		}	
        

		/// <summary>
		/// Called when the element's apppearance needs to be initialized.
		/// </summary>
        /// <param name="appearance">An uninitialized AppearanceData struct</param>
        /// <param name="requestedProps">Flags specifying properties that should be initialized by this object if
        /// they're needed. Setting each property's flag back to zero indicates that the particular property
        /// needs no further resolution (this should be done by the element itself).</param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// Appearance is resolved in three steps and the order matters: button appearance first
			// without fore text, then the base header appearance, then the fore text.
			GroupByBox gbBox = this.GroupByBox;

			// Call the version of ResolveGroupByButtonAppearance with the
			// resolveForeText param set to false so that it doesn't get
			// initialized here and then GetBestForeColor on the 3d background
			// color in the base.InitAppearance call below. 
			//
			gbBox.ResolveGroupByButtonAppearance(
				ref appearance, 
				ref requestedProps,
				this.buttonDef,
				false );

			base.InitAppearance( ref appearance, ref requestedProps );

			// The second pass resolves fore text after the base has filled in the background, so
			// the text colour is chosen against the final background rather than derived from the
			// 3D background colour.
			gbBox.ResolveGroupByButtonAppearance(
				ref appearance, 
				ref requestedProps,
				this.buttonDef,
				true );
			// These flags are cleared because the group-by box has now resolved them for the
			// button; leaving them set would let later resolution override the button's own
			// values.
			requestedProps &= ~ButtonResolvedPropFlags;
		}

        /// <summary>
        /// Null for band-label buttons; callers such as PositionChildElements and OnMouseDown
        /// dereference it without a check, so they rely on this element only being used for column
        /// buttons.
        /// </summary>
        internal HeaderBase Header 
        {
            get 
            {
				if (null != this.buttonDef.column)
					return this.buttonDef.column.Header;
				else
					return null;
            }
        }

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Don't let addign items to the array reinit it.
			//
			TextUIElement			textUI  = null;
			// Existing child elements are pulled out and reused so that repositioning does not
			// allocate new text, sort and image elements on every layout pass.
			SortIndicatorUIElement  sortUI	= null;
			ImageUIElement			imageUI = null;

			if ( null != this.childElementsCollection )
			{
				textUI		= (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true );
				sortUI		= (SortIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( SortIndicatorUIElement ), true );
				imageUI		= (ImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ImageUIElement ), true );
			
				// After we extract them from the childElementsCollection, clear out the collection
				this.ChildElements.Clear();
			}

			// First get the appearance of this button
			//
			AppearanceData appData = new AppearanceData();
			// Resolved into a local copy with all render flags so image alignment and sizing can
			// be read before the children are placed.
			this.GroupByBox.ResolveGroupByButtonAppearance( ref appData, 
				AppearancePropFlags.AllRender, this.buttonDef );

			
			if ( null == textUI )
				textUI = new TextUIElement( this, string.Empty );

			Rectangle rect = this.RectInsideBorders;
            Rectangle rectSortInd = rect;
			bool hasSortIndicator = false;

			// if there is a sort indicator for this column or band
			// then allocate room for it
			SortIndicator t = this.Header.SortIndicator;
			// Only an ascending or descending indicator reserves space; any other value leaves the
			// full width for text. The indicator occupies 9 pixels starting 10 pixels from the
			// right edge, e.g. a rect 100 wide at X 0 puts the indicator at X 90 and shrinks the
			// text area to 90.
			if ( t == SortIndicator.Ascending || t == SortIndicator.Descending ) 
			{
				hasSortIndicator = true;
				rectSortInd = rect;
				rectSortInd.X = rect.Right - 10;
				rectSortInd.Width = 9;
				rect.Width = rectSortInd.Left - rect.Left;
			}



			// For theme implementations only - deflate border for theming
			// this artificially reserves a little bit of space on the left
			// and right to draw the theme stuff in
            rect.Inflate( -1, 0);
            
            
            Image glyph	= null;
			Size glyphSize = Size.Empty;

			// The glyph size is computed against the text area height after the sort indicator and
			// theme margin have been taken off.
			this.GroupByBox.CalcDisplayedImageSize( appData, rect.Height, out glyph, out glyphSize );

			if ( null != glyph )
			{
				if ( null == imageUI )
					imageUI = new ImageUIElement( this, glyph );
				else
					imageUI.Image = glyph;

				imageUI.Scaled = true;

				//	Ensure the image doesn't exceed the width of the element
				if ( rect.Width > 2 )
				{
					// Keeps the image at least 2 pixels narrower than the available width; when
					// the area is 2 pixels or less the width is left as is.
					if ( glyphSize.Width > ( rect.Width - 2 ) )
						glyphSize.Width = rect.Width - 2;
				}

				Rectangle rectImg = rect;

				rectImg.Width = glyphSize.Width;
				rectImg.Height = glyphSize.Height;

				DrawUtility.AdjustHAlign( appData.ImageHAlign, ref rectImg, rect );
				DrawUtility.AdjustVAlign( appData.ImageVAlign, ref rectImg, rect );

				//	ensure that the image's top doesn't
				//	interfere with the text when aligned to the top
				if ( rectImg.Top == rect.Top )
					rectImg.Y ++;
				else if ( rectImg.Bottom == rect.Bottom )
					rectImg.Y --;

				//	add an addiitonal space for nice aesthics
				switch ( appData.ImageHAlign )
				{
					// For left (and default) alignment the text area starts after the image plus a
					// 1 pixel gap; e.g. a 16 pixel image moves the text 17 pixels right and
					// narrows it by 17.
					case  HAlign.Left:
					case  HAlign.Default:
					{
						rectImg.X ++;
						rect.Width -= rectImg.Width + 1;
						rect.X += rectImg.Width + 1;
						break;
					}
					// For right alignment only the width is reduced, since the text still starts
					// at the left edge.
					case HAlign.Right:
					{
						rectImg.X --;
						rect.Width -= rectImg.Width + 1;
						break;
					}
					// Centred images overlap the text and take no space from it.
					case HAlign.Center:
					{
						//	nothing
						break;
					}
				}

				imageUI.Rect = rectImg;
				this.ChildElements.Add( imageUI );
			}

            // The sort indicator is aligned vertically with the text area after the theme and
            // image adjustments.
            rectSortInd.Y = rect.Top;
            rectSortInd.Height = rect.Height;

			// The indicator height is reduced by one pixel before placement.
			if ( hasSortIndicator )
			{
				if ( null == sortUI )
					sortUI = new SortIndicatorUIElement( this, this.Header.SortIndicator == SortIndicator.Ascending );
				else
					sortUI.InitAscending( this.Header.SortIndicator == SortIndicator.Ascending );

				// keep it some usable height
				//
				--rectSortInd.Height;
				//
				sortUI.Rect = rectSortInd;
				this.ChildElements.Add( sortUI );
			}
			
			// Text is added last so it sits after the image and sort indicator in the child
			// collection.
			textUI.Rect = rect;
			textUI.Text = this.buttonDef.Caption;
			this.ChildElements.Add( textUI );
					
		}



		#region Drag and Drop Related

		#region OnCaptureAborted

		/// <summary>
		/// Called when element that captured the mouse is being to lose the capture.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method gives the element a chance to secondarily cancel the operation that it started when it captured the mouse.</p>
		/// <p class="body">When overriding this method you should call the base class implementation to 'uncapture' the mouse since this method is called before ReleaseCapture gets called on the element.</p>
		/// <p>If ReleaseCapture is called then the CaptureWasAborted event will get called before OnCaptureAborted.</p>
		/// <seealso cref="ReleaseCapture"/>
		/// <seealso cref="CaptureWasAborted"/>
		///	<seealso cref="CaptureMouseForElement"></seealso>
		/// </remarks>
		protected internal override void OnCaptureAborted()
		{
			// When a drag was active, ending it as cancelled consumes the abort and the base
			// handler is skipped.
			if ( this.EndDragHelper( true ) )
				return;

			base.OnCaptureAborted();
		}

		#endregion // OnCaptureAborted
       
        #region OnMouseHover

		
		/// <summary>
		/// Specifies whether this element wants to be notified when the mouse hovers over it.
		/// </summary>
		/// <value><b>True</b> if this element wants to recieve <see cref="OnMouseHover"/> notifications.</value>
		/// <remarks>
		/// <p class="note"><b>Note:</b> this property is used to make sure that we don't make expensive method calls for no reason at all.</p> 
		/// <seealso cref="OnMouseHover"/>
		///</remarks>
		protected override bool WantsMouseHoverNotification
		{
			get 
			{
				return true;
			}

		}


		/// <summary>
		/// Called when the Mouse enters the element's rect and it remains inside the element for Systems double-click time.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			// Tooltips are shown only when the layout belongs to an UltraGrid; any other owner
			// ends the hover silently.
			Infragistics.Win.UltraWinGrid.UltraGrid grid = this.GroupByBox.Layout.Grid as UltraGrid;
			if ( grid == null )
				return;

			// A header tip style of Hide on the column's band suppresses the tooltip.
			if (null != this.buttonDef.column 
				&& null != this.buttonDef.column.Band
				&& this.buttonDef.column.Band.TipStyleHeaderResolved == TipStyle.Hide)
				return; 

			string text = buttonDef.Caption;
			if ( null != text )
			{
				UltraGrid ultraGrid = grid as UltraGrid;
                Infragistics.Win.ToolTip tooltip = ultraGrid.TooltipTool;
				if ( tooltip != null )
				{
					// The region the tooltip consumes must be the same as the one which is consumed by the
					// grid because we are simulating the tooltip of the grid.
					//
					tooltip.SetMargin( 1, 1, 1, 1 );


					tooltip.ToolTipText = SR.GetString("GroupByButtonToolTip");
					tooltip.Show();
				}
			}
		}

		#endregion // OnMouseHover

		/// <summary>
		/// Overridden. Called when a Mouse Down event has been recognized on this element
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <param name="adjustableArea">If True, the area is in the 'adjustable' portion of the element.</param>
		/// <param name="captureMouseForElement">You can assign a reference to an element to this parameter and the UltraWinGrid will automatically make sure that that element recieves all Mouse related events until capturedMouseForElement is released. This parameter is ignored unless true is returned and can only be used when <see cref="AdjustableArea"/> is False.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement )
		{
			// Any cell in edit mode is taken out of edit mode before the button reacts to the
			// press.
			this.Header.Layout.ExitEditModeHelper( true, true);

            // From the grid we need the x, y coordinates of the mouse into the control.			
            //
			this.lastClickedPoint = new Point(e.X, e.Y);							
			
			// Both drag flags are reset on every press so a previous, unfinished drag cannot leak
			// into this one.
			this.startDraggig = false;
			this.dragging     = false;
			
			// A left press captures the mouse so moves and the release come back here even outside
			// the button, and arms a possible drag.
			if (e.Button == MouseButtons.Left)
			{
				captureMouseForElement = this;

				this.startDraggig = true;

				return true;
			}
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}


		/// <summary>
		/// Called when the mouse is moving and over the element
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			Point mousePos = new Point (e.X, e.Y);
			UltraGrid grid = null;
            
            if (this.Header != null && this.Header.Band.Layout != null )
            	grid = this.Header.Band.Layout.Grid as UltraGrid;


            // While a drag is in progress the grid scrolls horizontally by up to 200 pixels when
            // the pointer nears an edge, then moves the drag feedback.
            if (grid != null && dragging)
            {
				// ------------------------------------------------------------------------------
				Infragistics.Win.ISelectionManager selManager = grid as ISelectionManager;
				if (null != selManager)
				{
					int amt = 200;       // scroll amount in pixels        
					if ( selManager.DoesDragNeedScrollHorizontal( mousePos, ref amt ) )
					{
						selManager.DoDragScrollHorizontal(amt);
					}
				}
				// ------------------------------------------------------------------------------
				
				grid.DragMoveHelper( mousePos, false );
				return;
            }
            else if (this.startDraggig)
            {
				if ( this.ActiveThemeMouseTracking )
					this.Invalidate();

                // A drag starts only after the pointer travels more than 4 pixels from the press
                // point, e.g. a move of (3, 3) is about 4.24 and starts a drag, while (2, 3) at
                // about 3.6 does not.
                int x = mousePos.X - this.lastClickedPoint.X;

				int y = mousePos.Y - this.lastClickedPoint.Y;

                if ( Math.Sqrt(x * x + y * y ) > 4 && grid != null )
                {
                    bool started = false;

                    if (this.Header is ColumnHeader )
                    {
                        ColumnHeader header = (ColumnHeader)this.Header;

						UltraGridColumn column = this.Header.Column;
						// In row layout mode the grid-bag drag is started first; the header drag
						// itself is only started when the group-by box is visible.
						if (column.Band.UseRowLayoutResolved)
						{
							// start gridbag layout drag
							//
							grid.StartGridBagLayoutDrag(column, true);

							if (!column.Band.Layout.GroupByBox.HiddenResolved)
							{
								started = header.StartDragNoSelection(true);
							}
						}
						else
						{
							started = header.StartDragNoSelection(true);
						}
					}

					// If no drag could be started the move falls through to the base handler and
					// the press stays armed for a later move.
					if (started)
					{

						grid.DragMoveHelper( mousePos, false );

						startDraggig = false;
						dragging = true;
						return;
					}
                }

            }
			
			base.OnMouseMove (e);
		}

		
		/// <summary>
		/// Overridden. Called when a WM_LBUTTONUP event has been recognized on this element
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			UltraGrid grid = null;

			// Releasing always disarms a pending drag.
			this.startDraggig = false;
        
            if (this.Header != null && this.Header.Band.Layout != null )
				grid = this.Header.Band.Layout.Grid as UltraGrid;


			// drag move was happening
			//
			if ( this.dragging && grid != null )
			{
				// Ending a drag consumes the release, so the click on the button is not also
				// processed.
				this.dragging = false;

				((ISelectionManager)grid).OnDragEnd( false );

				if ( this.ActiveThemeMouseTracking )
					this.Invalidate();

				
				return true;
			}

			// We need to process the clicks on group by buttons from the column accessors.
			// 
			// ---------------------------------------------------------------------------
			if ( null != this.buttonDef.column && MouseButtons.Left == e.Button )
			{
				UltraGridColumn column = this.buttonDef.column;
				column.ClickGroupByButton( );
			}
			// ---------------------------------------------------------------------------

			return base.OnMouseUp (e);
		}

		
		/// <summary>
		/// Called when the mouse leaves the element
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// hide the tooltip if it was shown. This will only happen if 
			// the mouse moves to the header and leaves it without moving.
			// In other words OnMouseHover will not be called in this case
			// so we will never know if we tooltip was shown or not.
			// 
			UltraGrid grid = this.GroupByBox.Layout.Grid as UltraGrid;

	
				// Only an UltraGrid with a tooltip tool already created has a tooltip to hide, so
				// the tool is not created just to hide it.
				if (grid==null)
					return;

				if ( grid.HasTooltipTool )
				{
					UltraGrid ultraGrid = grid as UltraGrid;
					Infragistics.Win.ToolTip tooltip = ultraGrid.TooltipTool;
					if ( tooltip != null )
						tooltip.Hide();
				}

		}


		#endregion // Drag and Drop Related

        #region Accessibility

        /// <summary>
        /// Returns/sets whether the element is exposed in the accessibility object hierarchy.
        /// </summary>
        /// <remarks>
		/// <p class="body">The default implementation returns <b>false</b>.</p>
        /// <p class="note">
        /// <b>Note: </b>if you override this property and return <b>true</b> you must also override the <see cref="AccessibilityInstance"/> property and return an instance of an object that derives from AccessibleObject.
        /// </p>
		/// </remarks>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }

 		/// <summary>
		/// Gets the AccessibleObject associated with this element.
        /// </summary>
		/// <exception cref="System.Runtime.InteropServices.COMException">value returned is not a COM object (only happens in release builds).</exception>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
				{
					// Created lazily on first access and then kept for the life of the element;
					// relies on Header being non-null.
					this.accessibleObject = this.Header.Band.Layout.Grid.CreateAccessibilityInstance(this);
				}

				return this.accessibleObject;
			}
		}
		
        #endregion //Accessibility

		
		#region HeaderStyle Related

		/// <summary>
		/// Returns the headerstyle of the containing element
		/// </summary>
		protected override HeaderStyle HeaderStyle 
		{
			get
			{
				HeaderBase header = this.Header;
				if (null != header)
				{
					UltraGridColumn column = header.Column;
					if (null != column && null != column.Band)
						return column.Band.HeaderStyleResolved;
				}

				return HeaderStyle.Default;
			}
		}

		/// <summary>
		/// Specifies whether the header style implementation supports mouse tracking (e.g. hovering and hot tracking).
		/// Standard and VSNet style don't support mouse tracking.
		/// </summary>
		protected override bool ActiveThemeMouseTracking
		{
			get 
			{
				switch ( this.HeaderStyle )
				{
					case HeaderStyle.WindowsXPCommand:
					case HeaderStyle.XPThemed:
					case HeaderStyle.Office2007:
						return true;

					case HeaderStyle.Standard:
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Return false to prevent base drawing from occurring, otherwise true
		/// </summary>
		/// <param name="drawParams">Param UIElementDrawParams</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Theme drawing is used only for the XP themed style; other styles let the base draw.
			return HeaderStyle.XPThemed == HeaderStyle && base.DrawTheme( ref drawParams );
		}

		/// <summary>
		/// Overrideable property indicating if the element should draw a small separator on its right side
		/// </summary>
		protected override bool RequiresSeparator
		{
			get 
			{
				// A separator is drawn only while the mouse is over the button.
				return 0 != ( UIElementButtonState.MouseOver & this.HeaderState );
			}
		}

        /// <summary>
        /// AppStyling role
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
				// Column buttons use the layout's column header role, band labels the band's band
				// label role; a button with neither has no role.
				if (null != this.buttonDef.column)
				{
					return StyleUtils.GetRole(this.GroupByBox.Layout, 
						StyleUtils.Role.GroupByBoxColumnHeader);
				}
				else if (null != this.buttonDef.band)
				{
					return StyleUtils.GetRole(this.buttonDef.band, 
						StyleUtils.Role.GroupByBoxBandLabel);
				}
                return null;
            }
        }

		#endregion // HeaderStyle Related
		#region OnDispose

		/// <summary>
		/// Cleans up resources called when the element is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			// Cancel the drag operation if necessary.
			this.EndDragHelper( true );

            base.OnDispose();
		}
		#endregion //OnDispose

		#region EndDragHelper
		
		/// <summary>
		/// Returns true only when a drag was actually running and has been ended, letting callers
		/// skip their default handling.
		/// </summary>
		private bool EndDragHelper( bool cancelled )
		{
			UltraGrid grid = null;

			this.startDraggig = false;

			if (this.Header != null && this.Header.Band.Layout != null)
				grid = this.Header.Band.Layout.Grid as UltraGrid;


			// drag move was happening
			//
			if (this.dragging && grid != null)
			{
				this.dragging = false;

				((ISelectionManager)grid).OnDragEnd(cancelled);
               
				return true;
			}

			return false;
		}

		#endregion // EndDragHelper

		#region GroupByButtonUIElementUiaProviderStub class

		internal class GroupByButtonUIElementUiaProviderStub : Infragistics.Win.UIElement.UIElementUIAProviderStub
		{
			internal GroupByButtonUIElementUiaProviderStub(GroupByButtonUIElement groupByButtonUIElement)
				: base(groupByButtonUIElement)
			{
			}

			/// <summary>
			/// Gets the column header associated with the underlying element.
			/// </summary>
			public ColumnHeader ColumnHeader
			{
				get
				{
					return this.GroupByButtonUIElement.GetContext(typeof(ColumnHeader)) as ColumnHeader;
				}
			}

			/// <summary>
			/// Gets the underlying groupByButtonUIElement object as a <see cref="GroupByButtonUIElement"/>.
			/// </summary>
			public GroupByButtonUIElement GroupByButtonUIElement
			{
				get
				{
					return this.Context as GroupByButtonUIElement;
				}
			}

			#region GetDefaultName

			/// <summary>
			/// Assumes the button belongs to a column; a band-only button has no ColumnHeader here.
			/// </summary>
			protected internal override string GetDefaultName()
			{
				return this.ColumnHeader.Caption;
			}

			#endregion // GetDefaultName

			#region GetAutomationId

			protected override string GetAutomationId()
			{
				UltraGridColumn column = this.ColumnHeader.Column;
				// The automation id is built from band and column indexes, e.g. "Band: 0, Column:
				// 3", so it changes if columns are reordered.
				return string.Format("Band: {0}, Column: {1}", column.Band.Index, column.Index);
			}

			#endregion // GetAutomationId

			#region GetControlType

			/// <summary>
			/// Return the control type for the element.
			/// </summary>
			/// <remarks>For example a CalcElement has a control type of ControlType.Spinner</remarks>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Button;
			}

			#endregion // GetControlType

			#region GetIsKeyboardFocusable

			/// <summary>
			/// True if the element can accept input focus via keyboard
			/// </summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			#endregion // GetIsKeyboardFocusable
	
		}
		#endregion GroupByButtonUIElementUiaProviderStub class

		#region GroupByButtonAccessibleObject class

		/// <summary>
		/// The accessible object representing a group by button.
		/// </summary>
		public class GroupByButtonAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="element">The group by button element.</param>
			public GroupByButtonAccessibleObject( GroupByButtonUIElement element )
				: base( element, AccessibleRole.PushButton )
			{
			}

			private GroupByButtonUIElement Button
			{
				get
				{
					return this.UIElement as GroupByButtonUIElement;
				}
			}

			private HeaderBase Header
			{
				get
				{
					return this.Button.Header;
				}
			}

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					// An explicitly set name takes precedence; otherwise the header caption with
					// mnemonic markers removed is used.
					string name = base.Name;
					if ( name == null )
						name = Infragistics.Win.Utilities.StripMnemonics( this.Header.Caption );

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the description of the default action of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					// A disabled button offers no default action, and DoDefaultAction does nothing
					// for it.
					if ( !this.UIElement.Enabled )
						return null;

					return SR.GetString( "AccessibleActionPush" );
				}
			}

			/// <summary>
			/// Performs the default action of the object.
			/// </summary>
			public override void DoDefaultAction()
			{
				// Performs the same click as a left mouse release on a column button; band-label
				// buttons have no column and are ignored.
				if ( this.UIElement.Enabled )
				{
					HeaderBase header = this.Button.Header;
					UltraGridColumn column = null != header ? header.Column : null;

					if ( null != column )
						column.ClickGroupByButton();
				}
			}
		}

		#endregion // GroupByButtonAccessibleObject class
	}
}
