using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
 
using Infragistics.Win.Layout;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The main UI element returned by UltraGridLayout.UIElement.
	/// </summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
        #region Private Members

        // SSP 6/10/05
        // Moved these from the applyChanges block.
        //
        private CaptionAreaUIElement captionArea;
        private DataAreaUIElement dataArea;
		
		//MRS NAS v8.3 - Unit Totals
		private AddNewBoxUIElement addNewBoxArea;
        private GroupByBoxUIElement groupByBoxArea;

		private PageFooterUIElement pageFooterArea;
        private PageHeaderUIElement pageHeaderArea;
		//MBS 3/24/09
		private Infragistics.Win.UltraWinGrid.DesignerPromptAreaUIElement designerPromptAreaElement;

		//  BF 01.15.03 - NAS 2003 Vol 1 - CategorizedMasterDetail
		private UltraGridLayout layout;

		// SSP 5/26/05 - NAS 5.2 Empty rows
		// Added inVerifyChildElements member. It's used in the VerifyChildElements override.
		//
		internal bool inVerifyChildElements = false;

		//MBS 7/2/08 - NA2008 V3
		private EmptyMessageUIElement emptyMessageElement;

		#endregion //Private Members

		#region Constructor
		/// <summary>
		/// Stores the layout and makes it the primary context, so child elements asking this
		/// element for an UltraGridLayout context get this layout.
		/// </summary>
		internal UltraGridUIElement(UltraGridBase grid, UltraGridLayout layout, bool hookEvents)
			:base(grid.ControlForGridDisplay, grid, hookEvents)
		{
            // BF 01.15.03 - NAS 2003 Vol 1 - CategorizedMasterDetail
            this.layout = layout;
            this.PrimaryContext = layout;
		}
		#endregion Constructor

        #region Internal Properties

        /// <summary>
        /// Holds the data area last created by PositionChildElements; it is null until the first
        /// layout pass.
        /// </summary>
        internal DataAreaUIElement DataAreaElement {
            get {
                return this.dataArea;
            }
        }

        #endregion // Internal Properties

		/// <summary>
		/// Returns the layout being shown by the grid.
		/// </summary>
        // BF 01.15.03 - NAS 2003 Vol 1 - CategorizedMasterDetail
        public UltraGridLayout Layout { get { return this.layout; } }
		
		/// <summary>
		/// Returns whether the layout is a print layout.
		/// </summary>
		public override bool IsPrint
		{
			get
			{
                return this.Layout.IsPrintLayout;							
			}
		}

		/// <summary>
		/// Returns the color mode used when printing.
		/// </summary>
		public override ColorRenderMode PrintColorMode
		{
			get
			{
				
				// Print color mode applies only while the grid is printing a print layout through
				// an UltraGridPrintDocument; every other case falls back to Normal.
				UltraGridLayout layout = this.Layout;
				UltraGrid grid = this.Grid as UltraGrid;
				if ( layout != null && layout.IsPrintLayout && grid != null && grid.IsPrinting &&
					grid.PrintManager != null && grid.PrintManager.PrintDocument is UltraGridPrintDocument )
				{
					return ((Infragistics.Win.Printing.UltraPrintDocument)grid.PrintManager.PrintDocument).PrintColorStyle;
				}
				return ColorRenderMode.Normal; 
			}
		}

		//CDS NAS v9.1 Header CheckBox
		/// <summary>
		/// Called when the appearance is initialized. Override to provide your own resolution logic.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure. This is passed by ref.</param>
		/// <param name="requestedProps">Bit Flags specifying which properties are being requested</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Layout-level resolution runs before the base call, so values the layout resolves
			// take precedence over the base defaults for the requested properties.
			UltraGridLayout layout = this.Layout;

			layout.ResolveLayoutAppearance(ref appearance, ref requestedProps, true);

			// Call the base to allow the default behavior
			//
			base.InitAppearance(ref appearance, ref requestedProps);
		}
		/// <summary>
		/// Returns/sets the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				
				return this.Layout.BorderStyleResolved;
			}
			
		}

		/// <summary>
		/// Returns/sets the border sides
		/// </summary>
		public override Border3DSide BorderSides { get { return Border3DSide.All; } }

		/// <summary>
		/// The element always covers the whole display control, starting at the origin. With verify
		/// set, children are re-positioned right away instead of waiting for the next verification.
		/// </summary>
		internal void InternalInitializeRect(bool verify)
		{
			if (null != this.Grid && null != this.Grid.ControlForGridDisplay) 
			{
				Rectangle newRect = new Rectangle(new Point(0,0), this.Grid.ControlForGridDisplay.Size);

				if (verify)
				{
					this.Rect = newRect;
					this.VerifyChildElements(false);
				}
				else
					this.Rect = newRect;
			}
		}

        // SSP 5/26/05 - NAS 5.2 Empty Rows
        // Overrode VerifyChildElements to set the inVerifyChildElements member. This is to
        // allow re-entrant call to PositionChildElements but with default 
        // grid.inVerifyChildElements flag set to false.
        //
        // ------------------------------------------------------------------------
        /// <summary>
        /// Overridden. 
        /// </summary>
        /// <param name="recursive"></param>
        /// <param name="controlElement">when specified, the position of this control embeddable element is recalculated</param>
        protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
        {
            // The previous flag value is saved and restored rather than reset to false, so a
            // nested call leaves the outer call's flag intact. The finally block restores it even
            // when positioning throws.
            bool prevInVerifyChildElements = this.inVerifyChildElements;

            try
            {
                this.inVerifyChildElements = true;
                
                base.VerifyChildElements(controlElement, recursive);
            }
            finally
            {
                this.inVerifyChildElements = prevInVerifyChildElements;
            }
        }

        /// <summary>
        /// Positions the elements.
        /// </summary>
        protected override void PositionChildElements()
        {
			// Clear the child elements first
			//
			this.ChildElements.Clear( );
   
            //JJD 10/12/01 - Optimization
			//Create dataArea if it is null or disposed
			//
			if (this.dataArea == null || this.dataArea.Disposed)
				this.dataArea = new DataAreaUIElement(this, this.layout);

            // Start out with the available rect for the grid.
            //
            Rectangle availableRect = this.RectInsideBorders;

            UltraGrid grid = this.Grid as UltraGrid;

			// SSP 6/10/05 - NAS 5.2 Empty Rows
			// Empty rows feature. Added support for displaying a message in the display area.
			//
			Rectangle emptyMessageRect = Rectangle.Empty;
			// Decided once, before any area is laid out, because the group-by box, add-new box and
			// data area all depend on it.
			bool showEmptyMessage = this.ShouldDisplayEmptyMessage( grid );
        
            if (this.Layout.IsPrintLayout)
            {
                // Print path: header and footer heights come from the logical page that is
                // currently printing. No caption, group-by box or add-new box is laid out here.
                LogicalPageInfo pageInfo = grid.PrintManager.GetLogicalPageInfo(grid.PrintManager.CurrentPrintingPage.y);

                Rectangle pageHeaderRect = availableRect;
                Rectangle pageFooterRect = availableRect;
            
                // Without page info, each band still reserves room for its top and bottom border,
                // which is twice the border thickness.
                if (pageInfo == null)
                {
                    pageHeaderRect.Height = 0;
					pageHeaderRect.Height += 2 * grid.PrintLayout.GetBorderThickness(this.BorderStyle);

                    pageFooterRect.Height = 0;
					pageFooterRect.Height += 2 * grid.PrintLayout.GetBorderThickness(this.BorderStyle);
                }
				else
				{
					pageFooterRect.Height = pageInfo.LogicalPageLayoutInfo.PageFooterHeight;
					pageHeaderRect.Height = pageInfo.LogicalPageLayoutInfo.PageHeaderHeight;

					// SSP 9/13/04
					// 
					pageHeaderRect.Height += 2 * grid.PrintLayout.GetBorderThickness( pageInfo.LogicalPageLayoutInfo.PageHeaderBorderStyle );
					// Border thickness is added twice for each band to cover its top and bottom
					// borders. For example, a 20 pixel header with a 1 pixel border takes 22
					// pixels.
					pageFooterRect.Height += 2 * grid.PrintLayout.GetBorderThickness( pageInfo.LogicalPageLayoutInfo.PageFooterBorderStyle );

					// The data area shrinks by the page's unused data height, so the footer sits
					// right under the printed rows instead of at the page bottom.
					availableRect.Height -= pageInfo.UnusedDataHeight;
				}

				// If it's at the top of the page so height will be calculated, the height will be set to -1. Reset it to 0.
				// The heights will never be 0 when it's called from within the printing code since they will be set to 
				// a valid value by the grid at that time.
				if ( -1 == pageFooterRect.Height )
					pageFooterRect.Height = 0;

				// A height of -1 means the height is still to be calculated; it is treated as zero
				// so no header or footer is created.
				if ( -1 == pageHeaderRect.Height )
					pageHeaderRect.Height = 0;

				// SSP 3/16/05 - Headers, Cells and Rows Printing
				// If the computed height for the header is zero, don't create the header.
				//
				if ( pageHeaderRect.Height > 0 )
				{
					if ( null == this.pageHeaderArea || this.pageHeaderArea.Disposed )
						this.pageHeaderArea = new PageHeaderUIElement( this );

					// Change the height of the inner area up top to account for the page header.
					//
					availableRect.Height -= pageHeaderRect.Height;
					// The header takes the top of the remaining area, so the data area starts
					// below it.
					availableRect.Offset( 0, pageHeaderRect.Height );
					this.ChildElements.Add( this.pageHeaderArea );
					this.pageHeaderArea.Rect = pageHeaderRect;
				}

				// SSP 3/16/05 - Headers, Cells and Rows Printing
				// If the computed height for the footer is zero, don't create the footer.
				//
				if ( pageFooterRect.Height > 0 )
				{
					if ( null == this.pageFooterArea || this.pageFooterArea.Disposed )
						this.pageFooterArea = new PageFooterUIElement( this );

					// Change the height of the inner area down to account for the page footer.
					//
					availableRect.Height -= pageFooterRect.Height;
					// The footer goes below the header and the reduced data area. For example, a
					// header of 30 and a remaining data height of 500 put the footer top at 530
					// from the area top.
					pageFooterRect.Offset( 0, pageHeaderRect.Height + availableRect.Height );
					this.ChildElements.Add( this.pageFooterArea );
					this.pageFooterArea.Rect = pageFooterRect;
				}
            }
            else if (null != grid)
            {
                // The caption rectangle is recorded before availableRect is changed, so it keeps
                // the original top-left corner.
                Point captionAreaOrigin = availableRect.Location;
                Size captionAreaSize = availableRect.Size;

                Rectangle addNewBoxAreaRect = availableRect;

                // SSP 5/31/02
                // Use the CachedCaptionHeight property instead which returns a cached height of the caption
                // to avoid exceptions.
                //
                captionAreaSize.Height = layout.CachedCaptionHeight;
                
                if (null == this.captionArea || this.captionArea.Disposed)
                    this.captionArea = new CaptionAreaUIElement(this);

                //MRS NAS v8.3 - Unit Totals
                if (null == this.addNewBoxArea || this.addNewBoxArea.Disposed)
                {
					// SSP 8/2/07
					// 
					if ( !this.Layout.AddNewBox.Hidden )
					{
						// The add-new box is created only when it is not hidden. Every later use
						// of addNewBoxArea is also guarded by AddNewBox.Hidden.
						this.addNewBoxArea = new AddNewBoxUIElement(this);
						this.addNewBoxArea.InitializeAddNewBox(this.Layout.AddNewBox);
					}
                }

                //MRS 5/3/04
                if (null == this.groupByBoxArea || this.groupByBoxArea.Disposed)
                {
                    if (!this.Layout.GroupByBox.HiddenResolved)
                    {
                        // SSP 5/5/06 - App Styling
                        //
                        // --------------------------------------------------------------------------
                        this.groupByBoxArea = new GroupByBoxUIElement(this);

                        // The group-by box is created only when it is not hidden. The positioning
                        // block below uses the same HiddenResolved check before it touches
                        // groupByBoxArea.
                        this.groupByBoxArea.InitializeGroupByBox(this.Layout.GroupByBox);
                        // --------------------------------------------------------------------------
                    }
                }

				// MBS 3/24/09
				if (grid.DesignMode && this.CreateDesignerPromptArea())
					this.designerPromptAreaElement = new DesignerPromptAreaUIElement( this );
				// END MBS 3/24/09

                // SSP 5/31/02
                // Only show the caption if it's visible.
                //
                if (grid.HasCaption)
                {
                    // The caption height is removed from the top only when the grid shows a
                    // caption. Otherwise the caption area is neither sized nor added.
                    availableRect.Height -= captionAreaSize.Height;
                    availableRect.Offset(0, captionAreaSize.Height);
                }

				// The empty message takes the area below the caption, including the space the
				// group-by box would use. This is why that box is left out below when the message
				// shows.
				if ( showEmptyMessage )
					emptyMessageRect = availableRect;

                //MRS 5/3/04
                if (!this.Layout.GroupByBox.HiddenResolved)
                {
                    Rectangle groupByAreaRect = availableRect;

                    // The group-by box never takes more than half the remaining height. For
                    // example, with 300 available and an ideal height of 40 it gets 40, and with
                    // 60 available it gets 30.
                    groupByAreaRect.Height = System.Math.Min(availableRect.Height / 2, 
                        this.Layout.GroupByBox.IdealHeight );
                    this.groupByBoxArea.Rect = groupByAreaRect;

                    availableRect.Y += groupByAreaRect.Height;
                    availableRect.Height -= groupByAreaRect.Height;

					// MBS 3/24/09
					// We ARE in design mode OR we are not going to show the empty message (which takes its place)
					if (grid.DesignMode || !showEmptyMessage)
	                    this.ChildElements.Add(this.groupByBoxArea);
                }

				// MBS 3/24/09
				// Reserve the room below the data area for the designer prompt and the add-new box.
				int reservedHeight = 0;
				// Both reserved strips come off the bottom of the area before the data area is
				// sized. The designer prompt is a fixed 32 pixels, and the add-new box gets its
				// maximum height.
				Rectangle designerPromptAreaRect = availableRect;

				if (grid.DesignMode && this.CreateDesignerPromptArea())
					reservedHeight += 32;

                if (!this.Layout.AddNewBox.Hidden)
					reservedHeight += this.layout.AddNewBoxMaxHeight;

                availableRect.Height -= reservedHeight;

                //MRS NAS v8.3 - Unit Totals
                if (!this.Layout.AddNewBox.Hidden)
                {
                    addNewBoxAreaRect = availableRect;
                    addNewBoxAreaRect.Height = this.layout.AddNewBoxMaxHeight;
                    // The add-new box starts right where the shrunken data area ends.
                    addNewBoxAreaRect.Offset(0, availableRect.Height);
                }

				// MBS 3/24/09
				if (grid.DesignMode && this.CreateDesignerPromptArea())
				{
					designerPromptAreaRect = availableRect;
					designerPromptAreaRect.Height = 32;
					designerPromptAreaRect.Offset(0, availableRect.Height);
					//MBS 3/30/09
					if (!this.Layout.AddNewBox.Hidden)
					{
						// When the add-new box is also shown, the prompt goes below it, so the
						// prompt is always the lowest strip.
						designerPromptAreaRect.Offset(0, addNewBoxAreaRect.Height);
					}
				}
				
                if (grid.HasCaption)
				{
                    // SSP 7/29/01
					// Grow the caption area if borders are being merged.
					//
					// ------------------------------------------------------------------------
					if ( this.Layout.CanMergeAdjacentBorders( this.Layout.BorderStyleCaptionResolved ) )
					{
						// MRS 01/18/2007 - Refactoring
						if ( !this.Layout.Grid.UseOsThemesResolved || this.Layout.IsPrintLayout  )
						{
							// Move the y origin of the caption area up by 1 and grow its height
							// so that the caption area's borders are merged with the rest of 
							// the grid borders.
							//
							captionAreaOrigin.Y--;
							// With merged borders, the caption grows 1 pixel up and 1 pixel on
							// each side. For example, a caption at (0,0) that is 200 wide becomes
							// (-1,-1) and 202 wide, so its border overlaps the grid's border.
							captionAreaSize.Height++;

							// Grow the caption area horizontally by 1 on each side.
							//
							captionAreaOrigin.X--;
							captionAreaSize.Width  = captionAreaSize.Width  + 2;
						}
						
					}

					this.ChildElements.Add(this.captionArea);
					this.captionArea.Rect = new Rectangle(captionAreaOrigin, captionAreaSize);
					// ------------------------------------------------------------------------
				}
					
				//MRS NAS v8.3 - Unit Totals
				// SSP 6/10/05 - NAS 5.2 Empty Rows
				// Empty rows feature. Don't show the add-new box when displaying the empty message.
				//
				// --------------------------------------------------------------------------------
                if (!this.Layout.AddNewBox.Hidden)
                {
					// In design mode the add-new box stays visible even when the empty message
					// would otherwise hide it.
					if ( grid.DesignMode || !showEmptyMessage )
					{
						this.ChildElements.Add( this.addNewBoxArea );
						this.addNewBoxArea.Rect = addNewBoxAreaRect;
					}
                }
				// --------------------------------------------------------------------------------

				// MBS 3/24/09
				if (grid.DesignMode && this.CreateDesignerPromptArea())
				{
					this.ChildElements.Add(this.designerPromptAreaElement);
					this.designerPromptAreaElement.Rect = designerPromptAreaRect;
				}
            }
            // SSP 7/5/02
            // Position the designer prompt element for UltraDropDowns at bottom. Dropdowns
            // don't have caption area, footer area and group by area, so the above block
            // never gets executed for either of them.
            //
            else if ( this.Grid.DesignMode && this.CreateDesignerPromptArea( ) )
            {
                // This branch is reached only when the grid is not an UltraGrid, so only
                // UltraDropDown gets a bottom prompt here. Other grid types get no prompt.
                UltraDropDown ultraDropDown = this.Grid as UltraDropDown;

                if ( null != ultraDropDown  )
                {
                    this.designerPromptAreaElement = new DesignerPromptAreaUIElement( this );
                    // The dropdown prompt takes the bottom 32 pixels of the remaining area, and
                    // the data area below uses what is left.
                    availableRect.Height -= 32;
                    
                    Rectangle designPromptRect = availableRect;
                    designPromptRect.Height = 32;
                    designPromptRect.Offset( 0, availableRect.Height );

                    this.designerPromptAreaElement.Rect = designPromptRect;
                    this.ChildElements.Add( this.designerPromptAreaElement );
                }
            }

            // SSP 6/10/05 - NAS 5.2 Empty Rows
            // Empty rows feature. Added support for displaying a message in the display area.
            //
            // ----------------------------------------------------------------------------------
            if ( !showEmptyMessage )
            {
                // The data area and the empty message are mutually exclusive. Whichever one is
                // shown takes the area that is left.
                this.ChildElements.Add( this.dataArea );
                this.dataArea.Rect = availableRect;
            }
            else
            {
                this.AddEmptyMessage( emptyMessageRect ); 
            }
            // ----------------------------------------------------------------------------------
        }

		//MBS 3/24/09
		private bool ShouldDisplayEmptyMessage(UltraGrid grid)
		{
			// If it's a dropdown, we don't want to do anything
			if (grid == null || grid.DesignMode)
				return false;
			
            // The empty message is shown only when it is enabled and there is no data source, no
            // bands, or no columns in the first band. Checks run in that order, so Bands[0] is
            // read only when a band exists.
            bool showMessage = layout.NoDataSourceMessageEnabledResolved;
			
			// If the message is supposed to be enabled, do our checks.
			if (showMessage)
			{
				// If we don't have a DataSource, we don't have any bands or any columns
				// in the first band, tell it to show the message.  Otherwise the grid
				// will show the blank lines that it always used to.
				if (this.Grid.DataSource == null || 
						this.layout.Bands.Count == 0 ||
						this.layout.Bands[0].Columns.Count == 0)
				{
					return true;
				}
                return false;
			}

			return false;
		}
		
		private void AddEmptyMessage( Rectangle emptyMessageRect )
		{
			// The element is re-created if it was disposed, so the message can show again after
			// earlier elements are torn down.
			this.ChildElements.Add( this.EmptyMessageElement );
			this.EmptyMessageElement.Rect = emptyMessageRect;
		}

        //MBS 7/3/08 - NA2008V3	
        internal EmptyMessageUIElement EmptyMessageElement
        {
            get
            {
                if (null == this.emptyMessageElement || this.emptyMessageElement.Disposed)
                {
                    this.emptyMessageElement =
                        new EmptyMessageUIElement(this, EmptyMessageUIElement.EmptyMessageType.NoDataSource, null);
                }
				
                return this.emptyMessageElement;
            }
        }

        /// <summary>
        /// Returns the grid if it has been set on the layout.
        /// </summary>
        public UltraGridBase Grid
        {
            get
            {
                    return this.Layout.Grid;
            }
        }

        /// <summary>
        /// Overridden. 
        /// </summary>
        /// <param name="msgInfo"></param>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
			// This element is its own containing element for hit testing. A containing element can
			// call the internal overload with itself instead.
			return this.OnPreMouseDownInternal(ref msgInfo, this);
        }

		// SSP 9/30/04
		// Added OnPreMouseDownInternal method so we can call it off of a containing
		// element. This is mainly for row-layout editing issue where we can be
		// in edit mode and we click on the containing element and the row scroll
		// window we are in is active gets deactivated and editing is terminated. Also
		// while terminating the editing, the button panel's visibility changes which
		// causes the width of the dropdown to change and shows the click on a button
		// which should not exist if the row scroll window had remained active and 
		// we hadn't exited edit mode.
		//
        // SSP 5/26/05 - NAS 5.2 Empty Rows
        // Made the containingElement a regular parameter instead of an optional one.
        //
		internal bool OnPreMouseDownInternal( ref MouseMessageInfo msgInfo, UIElement containingElement )
		{
			// SSP 7/30/02
			// Check if it's a grid before returning true; otherwise dropdowns won't
			// be able to receive clicks because we are letting the activation logic fall
			// through to the base class' OnPreMouseDown which returns true. We were doing
			// this so the grid would get focus but in the case of dropdowns, this is not
			// needed since dropdowns' control is always the same instance.
			//
			if ( !( this.Grid is UltraGrid ) )
				return false;

			// SSP 6/20/02
			// Set the RowScrollRegion and/or ColScrollRegion on the grid. Otherwise,
			// auto-activation might never set them if you have more than one row 
			// or col scroll window. Added the code below.
			//
			// ------------------------------------------------------------------------
			// SSP 5/26/05 - NAS 5.2 Empty Rows
			// Call it off of the containingElement instead of hard-casting to this element.
			//
			UIElement element = containingElement.ElementFromPoint( new Point( msgInfo.X, msgInfo.Y ) );
			// The active row and column scroll regions change only for clicks that land inside a
			// row/column region intersection or one of its descendants.
			if ( null != element )
			{
				if ( element is RowColRegionIntersectionUIElement || null != element.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) )
				{
					RowScrollRegion rowScrollRegion = (RowScrollRegion)element.GetContext( typeof( RowScrollRegion ) );
					ColScrollRegion colScrollRegion = (ColScrollRegion)element.GetContext( typeof( ColScrollRegion ) );

					// SSP 10/2/02
					// Don't set active scroll regions if we are in edit mode and
					// fail to exit edit mode.
					//
					bool setActiveScrollRegions = true;

					UltraGrid ultraGrid = this.Grid as UltraGrid;
					// Edit mode ends only when the click is in a different scroll region pair than
					// the one being edited, and the clicked cell is the active cell.
					if ( null != colScrollRegion && null != rowScrollRegion && null != ultraGrid )
					{
						// SSP 7/29/04
						// When the scroll regions differ from those of the element being edited,
						// give the cell in edit mode a chance to exit edit mode.
						//
						// ------------------------------------------------------------------------
						if ( colScrollRegion != ultraGrid.DisplayLayout.EmbeddableElementBeingEdited_ColScrollRegion ||
							rowScrollRegion != ultraGrid.DisplayLayout.EmbeddableElementBeingEdited_RowScrollRegion )
						{
							UltraGridCell activeCell = ultraGrid.ActiveCell;
							if ( null != activeCell && activeCell.IsInEditMode )
							{
								UltraGridCell rcrCell = (UltraGridCell)element.GetContext( typeof( UltraGridCell ), true );

								if ( activeCell == rcrCell )
								{
									activeCell.ExitEditMode( false, false );

									// If the cell is still in edit mode after the exit attempt,
									// the exit failed. The active regions then stay as they are.
									if ( activeCell.IsInEditMode )
										// If we are not able to exit the cell edit mode, then we mustn't
										// attempt to set the scroll regions since that might cause exceptions
										// in certain row layout use cases. In such cases we want to make
										// the cell remain in edit mode because of an invalid value or
										// because the value hasn't committed yet.
										//
										// ----------------------------------------------------------------
										setActiveScrollRegions = false;
										// ----------------------------------------------------------------
								}
							}
						}
						// ------------------------------------------------------------------------
					}
	
					if ( setActiveScrollRegions )
					{
						if ( null != rowScrollRegion )
							this.Grid.ActiveRowScrollRegion = rowScrollRegion;
						if ( null != colScrollRegion )
							this.Grid.ActiveColScrollRegion = colScrollRegion;
					}
				}
				// ------------------------------------------------------------------------

				// When the mouse clicked anywhere on the grid, we need to give the grid focus so that
				// it become the active selection strategy. Don't do this if the grid is in design mode.
				//
				Control grid = this.Grid.ControlForGridDisplay;
				// Right clicks and disabled or already-focused grids skip the focus step.
				if ( MouseButtons.Right != msgInfo.Buttons && grid.Enabled && !grid.ContainsFocus )
				{
					// SSP 6/10/02
					// Restore the design mode check since it appears that the Properties Window tries
					// to put the grid in focus which causes random exceptions.
					// 
					bool isInDesignMode = ( null != grid.Site ) ? grid.Site.DesignMode : false ;

					// Focus is never forced while the control is sited in design mode.
					if ( !isInDesignMode )
					{
						// Any exception from focusing is swallowed, so a failed focus never stops
						// mouse-down processing.
						try
						{
							// MRS 1/12/05
							// Use the static accessor so the focus will work For CF 
							if (DisposableObject.HasSamePublicKey(grid.GetType()))
							{
								GridUtils.FocusControl(grid);
							}
							else
								grid.Focus();
						}
						catch { }
					}

					// SSP 6/10/02
					// If the grid didn't get focus, don't return true, but call on the base
					// class so it can do hit testing first before answering the mouse down.
					//
					if ( !grid.ContainsFocus && !isInDesignMode )
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Draws the element
		/// </summary>
		/// <param name="graphics">The graphics context</param>
		/// <param name="invalidRectangle">The invalid rectangle</param>
		/// <param name="doubleBuffer">Flag indicating whether or not the context calling the method is double buffered.</param>
        /// <param name="alphaBlendMode">Specifies how to deal with alpha transparency</param>
        public override void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
        {
			// SSP 6/7/04
			// Check whether the size of the scroll regions has changed.
			//
			this.Layout.ColScrollRegions.CheckIfSizeChanged();

			// Scroll region sizes are checked right before drawing, so any size change is picked
			// up before the children paint.
			this.Layout.RowScrollRegions.CheckIfSizeChanged();
            
            base.Draw (graphics, invalidRectangle, doubleBuffer,alphaBlendMode );
        }

        #region KeyActionMappings
        /// <summary>
        /// Returns the KeyActionMapping object that the element will use
        /// </summary>
        protected override KeyActionMappingsBase KeyActionMappings
        {
            get
            {
                return this.Grid.GetKeyActionMappings();
            }
        }

        /// <summary>
        /// Returns a long which is one or more OR'd UltraGridState (UIState) flags that represent the current state
        /// of the element.
        /// </summary>
        protected override long CurrentState
        {
            get
            {
                return this.Grid.GetCurrentState();
            }
        }

        /// <summary>
        /// Called by the PerformAction to handle the KeyActionMapping.
        /// </summary>
        /// <param name="actionCode">The enumerated action code. This will be type cast to the correct enumerator</param>
        /// <param name="shiftKeyDown">True if the shift key is down</param>
        /// <param name="ctlKeyDown">True if the control key is down</param>
        /// <returns></returns>
        protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
        {
            return this.Grid.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
        }
        #endregion //KeyActionMappings
		
		/// <summary>
		/// Draws the background image for the element
		/// </summary>
		/// <param name="drawParams">Paramaters for drawing the element</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Custom background drawing happens only for print layouts with one of the three
			// listed origins; all other cases use the base drawing.
			if (this.Layout == null || !this.Layout.IsPrintLayout)
			{
				base.DrawImageBackground( ref drawParams );
				return;
			}
			// SSP 5/22/06
			// If ImageBackgroundOrigin is not set to grid, then don't draw the image background 
			// which the base class would do.
			//
			else if ( (ImageBackgroundOrigin.UIElementOnly != drawParams.AppearanceData.ImageBackgroundOrigin )
				&& ( ImageBackgroundOrigin.EntireUltraGrid != drawParams.AppearanceData.ImageBackgroundOrigin )
				&& ( ImageBackgroundOrigin.DisplayArea != drawParams.AppearanceData.ImageBackgroundOrigin ) )
			{
				base.DrawImageBackground( ref drawParams );
				return;
			}
			else
			{
				// Nothing is drawn without an image or when the area inside the borders misses the
				// invalid rectangle.
				if (drawParams.AppearanceData.ImageBackground == null)
					return;
				Rectangle rectWithoutBorders = drawParams.ElementDrawingRectInsideBorders;
				if (rectWithoutBorders.IntersectsWith(drawParams.InvalidRect) == false)
					return;
				Rectangle clipping = rectWithoutBorders;
                Rectangle drawRect = new Rectangle(0, 0, 0, 0);

				// SSP 9/5/06
				// ImageBackground should always start in top-left corner
				// 
				// --------------------------------------------------------------
				switch (drawParams.AppearanceData.ImageBackgroundOrigin)
				{
					case ImageBackgroundOrigin.UIElementOnly:
					case ImageBackgroundOrigin.EntireUltraGrid:
					case ImageBackgroundOrigin.DisplayArea:
						// All three handled origins anchor the image at the top-left corner of the
						// area inside this element's borders.
						drawRect = rectWithoutBorders;
						break;
				}
				// --------------------------------------------------------------

				Region oldClip = drawParams.Graphics.Clip;

				// SSP 9/5/06
				Region newClip = new Region( clipping );
				// The clip is narrowed to the inside-borders area, so tiles and stretched images
				// cannot paint over the borders. The previous clip is put back afterwards.
				drawParams.Graphics.IntersectClip( newClip );
				newClip.Dispose();
                
                // SSP 9/5/06
                // ImageBackground should always start in top-left corner
                // ------------------------------------------------------------
				switch ( drawParams.AppearanceData.ImageBackgroundStyle )
				{
					case ImageBackgroundStyle.Tiled:
						Rectangle imgRect = new Rectangle( 0, 0,
							drawParams.AppearanceData.ImageBackground.Width,
							drawParams.AppearanceData.ImageBackground.Height );
						// Tiles start at the area's top-left corner and step by the image size.
						// Rows and columns fully outside the clip are skipped, and drawing stops
						// once a tile starts past the clip edge. For example, a 50 pixel tile over
						// a 120 pixel area draws at offsets 0, 50 and 100, and the clip trims the
						// last one.
						for (int y = drawRect.Top; y < drawRect.Bottom; y += imgRect.Height )
						{
							if ( y > clipping.Bottom ) break;
							if ( y + imgRect.Height < clipping.Top ) continue;

							for ( int x = drawRect.Left; x < drawRect.Right; x += imgRect.Width )
							{
								if (x > clipping.Right) break;
								if (x + imgRect.Width < clipping.Left) continue;
								drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground,
									x, y, imgRect.Width, imgRect.Height );
							}
						}
						break;

					case ImageBackgroundStyle.Centered:
						Rectangle rect = new Rectangle( 0, 0,
							drawParams.AppearanceData.ImageBackground.Width,
							drawParams.AppearanceData.ImageBackground.Height );
						// The image keeps its own size and is centered both ways in the draw
						// rectangle.
						DrawUtility.AdjustHAlign( HAlign.Center, ref rect, drawRect );
						DrawUtility.AdjustVAlign( VAlign.Middle, ref rect, drawRect );
						if ( rect.IntersectsWith( drawParams.InvalidRect ) )
							drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, rect );
						break;

					case ImageBackgroundStyle.Stretched:
						drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, drawRect );
						break;

					default:
						// Any other style is drawn stretched, the same as Stretched.
						drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, drawRect );
						break;
				}
				// ------------------------------------------------------------
				
				if (oldClip != null)
				{
					// The saved clip is restored and then disposed, since the Clip getter hands
					// back a Region this method owns.
					drawParams.Graphics.Clip = oldClip;
					oldClip.Dispose();
				}		  
			}
		}

        // MD 8/2/07 - 23170
        // Exposed for test purposes
        internal void InternalSuspendSyncMouseEnter()
        {
            this.SuspendSyncMouseEnter();
        }

        // MD 8/2/07 - 23170
        // Exposed for test purposes
        internal void InternalResumeSyncMouseEnter()
        {
            this.ResumeSyncMouseEnter();
        }

        // MD 8/2/07 - 23170
        // Exposed for test purposes
        internal bool InternalIsSyncMouseEnterSuspended
        {
            get { return this.IsSyncMouseEnterSuspended; }
        }

        // MBS 3/30/09
        // MBS 4/2/09
        private bool CreateDesignerPromptArea()
        {
            // Outside design mode no prompt is created, and the registry is not read.
            if (!this.Grid.DesignMode)
                return false;

            Microsoft.Win32.RegistryKey key = null;
            try
            {
                System.Security.Permissions.RegistryPermission regPermission =
                    new System.Security.Permissions.RegistryPermission(
                        System.Security.Permissions.RegistryPermissionAccess.AllAccess,
                        Microsoft.Win32.Registry.CurrentUser.Name);

                if (Utilities.CanAssert)
                    regPermission.Assert();

                // CreateSubKey opens the key, or creates it if it does not exist. A missing
                // ShowStartButton value reads as true, so the prompt shows by default.
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Infragistics\UltraWinGrid\DesignerDialog");

                if (key != null)
                {
                    object value = key.GetValue("ShowStartButton", true);

                    return Convert.ToBoolean(value);
                }

                return true;
            }
            catch
            {
                // Any registry or permission failure also defaults to showing the prompt.
                return true;
            }
            finally
            {
                if (key != null)
                    key.Close();
            }
        }
        
        // MRS 2/5/04
        // Call the base and then push the key up to the UltraGrid
        //
        /// <summary>
        /// Called when the user has pressed a key that we want to handle.
        /// </summary>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // SSP 3/24/05
            // Moved this code below before the base class' ProcessKeyDown. This
            // was done because the totals feature had shortcuts for showing the
            // dropdown towards the right of the cell.
            //
            UltraGrid grid = this.Grid as UltraGrid;
            // The value-list helper sees the key first, so its shortcuts win over the base
            // element's key handling.
            if (grid != null)
                grid.ForwardToValueListHelper(e);

            // SSP 6/24/05
            // Pass the key down of control keys to the edit control before base.ProcessKeyDown 
            // since the base can handle ctrl keys such as ctrl+C and such.
            // 
            if (!e.Handled)
                base.ProcessKeyDown(e);

            // SSP 6/24/05
            // 
            if (!e.Handled && grid != null)
                grid.ForwardKeyToEditorHelper(e);
        }

		// SSP 4/2/09 - UIRole Support
		// 
		/// <summary>
		/// Returns the UI role that's used by this element. This gets used to
		/// to get the Appaearnce for this element from the style.
		/// </summary>
		/// <returns>Returns the UI role used by this element to resolve appearance.
		/// This method can return null. If UI role is not being used then return
		/// null.</returns>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.layout, StyleUtils.GetControlAreaRole( this.layout ) );
			}
		}
        
        // MRS 8/25/2009
        /// <summary>
        /// Gets a value indicating whether touch metrics should be used as a result of the TouchManager.TouchScrollMetricsDefaultState.
        /// </summary>
        public override bool AreTouchMetricsEnabled
        {
            get
            {
                UltraGridLayout layout = this.Layout;

                // A layout that is not the display layout never uses touch metrics.
                if (layout != null && !layout.IsDisplayLayout)
                    return false;

                // For the ComboDropDownControl, we want to use the metrics used by the grid.
                if (this.Control is ComboDropDownControl && layout != null)
                    return Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(layout.Grid);

                return base.AreTouchMetricsEnabled;
            }
        }

		// MRS - NAS 9.1 - Right-To-Left
		/// <summary>
		/// Returns the RightToLeft setting of the containing control.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get { return this.Control.RightToLeft; }
		}

        // JM 11-02-09
        /// <summary>
        /// Returns whether the mouse down should be deferred to check for a double click.
        /// </summary>
        protected override bool ShouldDeferMouseDownForDoubleClick(UIElement element, MouseEventArgs e)
        {
            // This method has been introduced to prevent the 
            // mouse down from being deferred in places where we want to preserve 
            // previous behavior. We do not want to defer it if there is a header element at the Point
            // that allows mousedown edit entry (AllowEditing = onmousedown). 

            // Get the point.
            Point point = new Point(e.X, e.Y);

            // If the source element is an adjustable element (e.g. colheader splitter), 
            // we do want the base behavior.
            UIElement adjustableElement = this.AdjustableElementFromPoint(point);
            // Adjustable elements such as splitters always use the base deferral rule.
            if (adjustableElement != null)
                return base.ShouldDeferMouseDownForDoubleClick(element, e);

            // If the source element is not an embeddable (e.g. border areas of the control), 
            // we want the base behavior. 
            EmbeddableUIElementBase embeddableElement = element.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
            if (embeddableElement == null)
                return base.ShouldDeferMouseDownForDoubleClick(element, e);

            // If the Point points to the editors or other action elements that want to handle 
            // the mouse down immediately, we want the base behavior. 
            if (embeddableElement.HasImmediateMouseActionAtPoint(e.Location))
                return base.ShouldDeferMouseDownForDoubleClick(element, e);

            // Deferral is decided here only for header editing. Every other case falls back to the
            // base rule.
            HeaderUIElement headerElement = embeddableElement.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
            
            // If there is no header element and if the source element is not a header, 
            // we want the base behavior. 
            if (headerElement == null)
                return base.ShouldDeferMouseDownForDoubleClick(element, e);

            // If the header can't enter edit mode, then we want the default behavior. 
            if (!headerElement.Header.CanEnterEditMode)
                return base.ShouldDeferMouseDownForDoubleClick(element, e);

            // Return whether we should defer the mousedown based on the header element's AllowEditing property
            return AllowHeaderEditing.OnDoubleClick == headerElement.Header.AllowEditingResolved;
        }
	}
}
