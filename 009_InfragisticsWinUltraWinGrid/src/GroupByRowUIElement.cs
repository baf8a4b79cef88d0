using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Infragistics.Win;
using Infragistics.Win.Layout;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// GroupByRowUIElement object
	/// </summary>
	public class GroupByRowUIElement : UIElement
	{
		internal const int GROUP_BY_EXPANSION_INDICATOR_SPACING = 2;
		internal const int EXPANSION_INDICATOR_WIDTH= 11;

		#region UIA Provider

		/// <summary>
		/// Returns the Provider instance which will be used for Control's Accessibility. For internal use only. (but needs to be public because of general architecture).
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// Outside a row/column region intersection there is no row stub, so no provider is
			// returned.
			RowColRegionIntersectionUIElement parentElement = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;
			if ( null != parentElement )
			{
				//provider must be created via row's element
                return parentElement.GetRowUiaProviderStub( (UltraGridRow)this.GroupByRow ).Provider;
			}

			return null;
		}

		/// <summary>
		/// For internal use only (needs to be public because of general architecture).
		/// Returns the Accessibililty Provider instance which will be used for the Control's Accessibilidy - (Microsoft UIA).
		/// </summary>
		public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// No provider is stored; each read goes through the row stub lookup.
				return this.CreateUIAutomationProvider();
			}
		}

		/// <summary>
		/// For internal use only. <see cref="Infragistics.Win.UIElement.IsUiaElement"/>
		/// </summary>
		public override bool IsUiaElement
		{
			get { return true; }
		}

		#endregion //UIA Provider

		internal const int GROUP_BY_INDENT = 15;

		// Made internal to allow group by description elem to access it
		//
		internal int groupByRowSummaryFooter_ClipLeft = Int32.MinValue;

        private MouseButtons lastMouseDownButton = MouseButtons.None;

        internal System.Drawing.Rectangle lastClipRect = System.Drawing.Rectangle.Empty;

        internal bool isMouseOver = false;

		internal GroupByRowUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Constructs a new GroupByRowUIElement.
		/// </summary>
		public GroupByRowUIElement( UIElement parent, UltraGridGroupByRow row ) : this( parent )
		{
			this.InitializeRow (row);
		}

		internal void InitializeRow( UltraGridGroupByRow row )
		{
			this.PrimaryContext = row;
		}

		/// <summary>
		/// Called on a recursive basis when resolving an appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Pass in whether the row is hot-tracking.
			//
			this.GroupByRow.ResolveAppearance( ref appData, ref flags, this.IsHotTracking );
		}

		/// <summary>
		/// Returns the GroupByRow associated with the element.
		/// </summary>
		public UltraGridGroupByRow GroupByRow 
		{
			get { return (UltraGridGroupByRow)this.PrimaryContext; }
		}

		/// <summary>
		/// Called to decide if the search for contexts should be deepened
		/// </summary>
		protected override bool ContinueDescendantSearch( Type type, object [] contexts )
		{
			// If one of the contexts is a cell, then when we hit cell caller is only
			// going to return the row and doesn't know that it has hit a cell. We have to
			// return the correct replicate row and not any other row. Since group by row
			// contains columns, hitting the summaries will also hit the cell's as well as
			// group by rows. So return false if we hit a cell and the cell belongs to our
			// group by rows band.
			//
			if ( null != contexts )
			{
				UltraGridGroupByRow gbRow = this.GroupByRow;

				for ( int i = 0; i < contexts.Length; i++ )
				{
					object context = contexts[i];

					if ( null != context )
					{
						// A hit on a cell, on another group-by row, or on a header ends the
						// search, so the caller gets this row and not a row reached through the
						// summaries.
						if ( context is UltraGridCell )
							return false;

						if ( context is UltraGridGroupByRow && gbRow != context )
							return false;

						// Stop the search if we hit a header as well.
						//
						if ( context is HeaderBase )
							return false;
					}
				}
			}

			return true;
		}

		// Calculates the rects of the expansion indicator, the description and the summaries
		// of the group by row. Static so the same calculation can be shared by other callers.
		//
		internal static void PositionChildElementsHelper( UltraGridGroupByRow row, Rectangle rectInsideBorders, UIElement elementContext, 
			out Rectangle expansionIndicatorRect, out Rectangle groupByDescriptionRect, out Rectangle groupBySummariesRect, out bool summariesWrapped )
		{
			summariesWrapped = false;
			expansionIndicatorRect = groupByDescriptionRect = groupBySummariesRect = Rectangle.Empty;

			UltraGridBand band = row.BandInternal;
			UltraGridLayout layout = band.Layout;

			Rectangle indicatorRect;
			GroupByRowExpansionStyle exStyle = band.GroupByRowExpansionStyleResolved;
			bool hasExpansionIndicator = GroupByRowExpansionStyle.ExpansionIndicator == exStyle 
				|| GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick == exStyle;

			if ( hasExpansionIndicator )
			{
				indicatorRect = rectInsideBorders;

				// Indent the expansion indicator of nested group by rows.
				//
				if ( 0 != band.IndentationGroupByRow )
					indicatorRect.X += band.IndentationGroupByRowExpansionIndicatorResolved;
				else
					indicatorRect.X += band.IndentationGroupByRowExpansionIndicatorResolved * row.GroupByRowLevel;

				// Center the indicator vertically when the row is taller than the indicator width.
				// For example, a height of 21 with width 11 moves Y down by 5 and sets the height
				// to 11.
				if ( indicatorRect.Height > layout.GroupByRowExpansionIndicatorWidth )
				{
					indicatorRect.Y += ( indicatorRect.Height - layout.GroupByRowExpansionIndicatorWidth ) / 2;
					indicatorRect.Height = layout.GroupByRowExpansionIndicatorWidth;
				}

				// The indicator is square, using the possibly reduced height as its width.
				indicatorRect.Width = indicatorRect.Height;

				// In flat mode a full-size indicator loses one pixel on every side.
				if ( indicatorRect.Width >= layout.GroupByRowExpansionIndicatorWidth && layout.Grid.UseFlatModeResolved )
					indicatorRect.Inflate( -1, -1 );

				expansionIndicatorRect = indicatorRect;
			}
			else
				indicatorRect = new Rectangle( rectInsideBorders.Location, Size.Empty );

			// The description goes to the right of the expansion indicator.
			//
			Rectangle descriptionRect = rectInsideBorders;
			// The description starts after the indicator plus a fixed gap; with no indicator the
			// rect is empty at the inner left, so the gap still applies and the description sits 2
			// pixels in.
			descriptionRect.X = GROUP_BY_EXPANSION_INDICATOR_SPACING + indicatorRect.Right;
			descriptionRect.Width -= GROUP_BY_EXPANSION_INDICATOR_SPACING + indicatorRect.Width;

			int padding = band.GroupByRowPaddingResolved;
			// The same padding is later added to the summary top, so summaries line up with the
			// padded description.
			descriptionRect.Inflate( -padding, -padding );
			groupByDescriptionRect = descriptionRect;

			GroupBySummaryDisplayStyle summaryDisplayStyle = band.GroupBySummaryDisplayStyleResolved;

			if ( band.HasSummaries )
			{
				if ( GroupBySummaryDisplayStyle.SummaryCells == summaryDisplayStyle 
					|| GroupBySummaryDisplayStyle.SummaryCellsAlwaysBelowDescription == summaryDisplayStyle )
				{
					SummarySettingsCollection summaries = band.Summaries;
					SummaryValuesCollection summaryValues = row.Rows.SummaryValues;
					SummaryDisplayAreaContext context = SummaryDisplayAreaContext.GetInGroupByRowsSummariesContext( row );

					int summaryFooterHeight = summaryValues.GetSummaryFooterHeight( context );

					if ( summaryFooterHeight > 0 )
					{
						groupBySummariesRect = rectInsideBorders;
						groupBySummariesRect.Y += padding;
						groupBySummariesRect.Height = summaryFooterHeight;

						int summariesIndent = band.CalcGroupBySummariesIndent( row );
						groupBySummariesRect.X += summariesIndent;

						// With no element context there is no column scroll region, so the band
						// extent from the row selector sets the width.
						ColScrollRegion csr = null != elementContext ? GridUtils.GetColScrollRegion( elementContext ) : null;

						if ( null != csr && csr.IsExclusive )
							groupBySummariesRect.Width = csr.GetBandExtent( band );
						else
							groupBySummariesRect.Width = band.GetExtent( BandOrigin.RowSelector );

						if ( null != csr )
							groupBySummariesRect.Width -= band.GetFixedHeaders_ExtentDelta( csr );

						// Nested group-by rows also draw a left border, so the summaries move one
						// pixel left to line up with it.
						if ( null != row.ParentRow )
							groupBySummariesRect.X--;

						summariesWrapped = true;

						// A description height is always taken here; the row may end up too short
						// to show the summaries.
						Size descriptionSize = row.GetDescriptionSize( GroupBySummaryDisplayStyle.SummaryCells == summaryDisplayStyle );
						groupByDescriptionRect.Height = descriptionSize.Height;

						// Only wrap the summaries below the description if they would overlap it.
						//
						if ( GroupBySummaryDisplayStyle.SummaryCells == summaryDisplayStyle )
						{
							int leftOfSummaries = summaries.GetLeftOfLeftMostSummary( context );
							leftOfSummaries += summariesIndent;

							// Summaries wrap below the description only when the left edge of the
							// left-most summary, indent included, would land before the
							// description's right edge. For example, inner X 0, indent 15 and
							// left-most summary at 40 give 55; a description from X 20 that is 50
							// wide ends at 70, so the summaries wrap.
							summariesWrapped = rectInsideBorders.X + leftOfSummaries < groupByDescriptionRect.X + descriptionSize.Width;
						}

						// With a row layout whose labels sit with the cell data, the summaries
						// always go below the description, whatever the overlap test decided.
						if ( ! summariesWrapped && RowLayoutStyle.None != summaries.Band.RowLayoutStyle 
							&& RowLayoutLabelStyle.WithCellData == summaries.Band.RowLayoutLabelStyle )
							summariesWrapped = true;

						if ( summariesWrapped )
							groupBySummariesRect.Y = groupByDescriptionRect.Bottom;
						else
							groupByDescriptionRect.Width = descriptionSize.Width;

						// Clamp the summary height so a wrapped footer never reaches past the
						// bottom of the inner rect; the height can come out zero or negative when
						// the description fills the row.
						groupBySummariesRect.Height = Math.Min( groupBySummariesRect.Height, rectInsideBorders.Bottom - groupBySummariesRect.Y );
					}
				}
			}
		}

		/// <summary>
		/// Called to position a child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraGridGroupByRow row = this.GroupByRow;
            
			// Don't include the borders of this element since they're positioned by the parent
			//
			Rectangle rectInsideBorders = this.RectInsideBorders;

			bool summariesWrapped;
			Rectangle expansionIndicatorRect, groupByDescriptionRect, groupBySummariesRect;
			GroupByRowUIElement.PositionChildElementsHelper( row, rectInsideBorders, this, out expansionIndicatorRect, out groupByDescriptionRect, out groupBySummariesRect, out summariesWrapped );

			GroupByRowExpansionIndicatorUIElement gByExpansionElement = null;
			GroupByRowDescriptionUIElement gByDescElement    = null;
			SummaryFooterUIElement         gbySumFooterElement = null;

			if ( !expansionIndicatorRect.IsEmpty )
			{
				gByExpansionElement = (GroupByRowExpansionIndicatorUIElement)UIElement.ExtractExistingElement (
					(ArrayList)this.childElementsCollection, 
					typeof(GroupByRowExpansionIndicatorUIElement), true );

				if (gByExpansionElement == null)
					gByExpansionElement = new GroupByRowExpansionIndicatorUIElement (this);

				gByExpansionElement.Rect = expansionIndicatorRect;
			}

			if ( !groupByDescriptionRect.IsEmpty )
			{
				gByDescElement = (GroupByRowDescriptionUIElement)UIElement.ExtractExistingElement (
					(ArrayList)this.childElementsCollection, 
					typeof(GroupByRowDescriptionUIElement), true );
        
				if (gByDescElement == null)
					gByDescElement = new GroupByRowDescriptionUIElement (this);

				gByDescElement.Rect = groupByDescriptionRect;
			}

			// reset the clipping virtual edge
			this.groupByRowSummaryFooter_ClipLeft = Int32.MinValue;

			if ( !groupBySummariesRect.IsEmpty )
			{
				gbySumFooterElement = (SummaryFooterUIElement)UIElement.ExtractExistingElement (
					(ArrayList)this.childElementsCollection, 
					typeof(SummaryFooterUIElement), true );

				SummaryDisplayAreaContext context = SummaryDisplayAreaContext.GetInGroupByRowsSummariesContext( row );

				if (gbySumFooterElement == null)
				{
					gbySumFooterElement = new SummaryFooterUIElement (
						this, 
						row.Rows, 
						context );
				}
				else
					gbySumFooterElement.Initialize( 
						row.Rows, 
						context );

				gbySumFooterElement.Rect = groupBySummariesRect;

				// When the summaries sit beside the description and start left of its right edge,
				// record that edge so the footer can clip what lies under the description. The
				// value is reset to Int32.MinValue on every layout pass, which means no clipping.
				if ( !groupByDescriptionRect.IsEmpty && ! summariesWrapped && groupBySummariesRect.X < groupByDescriptionRect.Right )
					this.groupByRowSummaryFooter_ClipLeft = groupByDescriptionRect.Right;
				
			}
            
			// clear the childelement list
			//
			((ArrayList)this.ChildElements).Clear();


			// Add order sets the child order: description, then summaries, then the expansion
			// indicator last.
			if (gByDescElement != null)
				this.ChildElements.Add( gByDescElement );

			if (gbySumFooterElement != null)
				this.ChildElements.Add( gbySumFooterElement );

			// Add the expand/collapse indicator element for the group-by row.
			//
			if ( gByExpansionElement != null )
				this.ChildElements.Add( gByExpansionElement );


            GridUtils.SetupElementToolTip( this, row.ToolTipText, false );
		}

		/// <summary>
		/// Called when the mouse goes down on this object
		/// </summary>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, 
			bool adjustableArea, 
			ref UIElement captureMouseForElement )
		{
            // If the right button is clicked then update the row position.
            //
            this.lastMouseDownButton = e.Button;
            if ( MouseButtons.Right == e.Button )
                this.GroupByRow.ClickRight( );

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement );
		}
    
		/// <summary>
		/// Called when the user double-clicks on the element
		/// </summary>
		/// <param name="adjustableArea">
		/// True to indicate that the element clicked is a resize or split handle	
		/// </param>
		protected internal override void OnDoubleClick( bool adjustableArea ) 
		{
			UltraGridGroupByRow row = this.GroupByRow;

			// Only a double-click whose last mouse-down was the left button expands or collapses;
			// the row double-click event is raised for any button.
			if ( lastMouseDownButton == MouseButtons.Left )
			{
				bool expand = true;

				if ( null != row )
				{
					GroupByRowExpansionStyle exStyle = row.BandInternal.GroupByRowExpansionStyleResolved;
					expand = row.IsExpandable && ( GroupByRowExpansionStyle.DoubleClick == exStyle
						|| GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick == exStyle );
				}

				if ( expand )
				{
					// Exit the edit mode by the calling ExitEditModeHelper and passing to it
					// the true for the 2nd argument exitModeOnlyIfDataIsValid parameter. If the
					// data is invalid, then don't expand. Otherwise things like dupicate row
					// validation failures would allow expanding the rows and one can expand to
					// any number of level creating duplicate rows.
					// 
					if ( !row.Layout.ExitEditModeHelper( true, true ) )
						expand = false;

					if ( expand )
						row.Expanded = !row.ShowAsExpanded;
				}
            }

			// Fire the double-click event.
			// 
			if ( null != row.BandInternal && null != row.BandInternal.Layout )
			{
				UltraGrid grid = row.BandInternal.Layout.Grid as UltraGrid;
				if ( null != grid )
					grid.FireEvent( GridEventIds.DoubleClickRow, new DoubleClickRowEventArgs( row, RowArea.GroupByRowArea ) );
			}

			base.OnDoubleClick( adjustableArea );
		}


        /// <summary>
        /// Return the border style for the element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {				
                return this.GroupByRow.BorderStyleResolved;
            }
        }

        /// <summary> 
        /// Returns or sets the byte indicating which borders this element is responsible for drawing. The default is NoBorders. See Border3DSide. 
        /// </summary>
        public override Border3DSide BorderSides 
        {
            get
            {
				// Top-level group-by rows draw only their top border; nested ones also draw the
				// left border.
				if ( this.GroupByRow.ParentRow == null )
					return Border3DSide.Top;

                return Border3DSide.Left | Border3DSide.Top;
            }
        }

		/// <summary>
		/// Returns the UIRole of the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.GroupByRow.BandInternal, StyleUtils.Role.GroupByRow);
			}
		}

		internal bool IsHotTracking
		{ 
			get 
			{
                return GridUtils.IsGroupByRowHotTracking(this);
            }
		}
		
		#region IsMouseOver
		
		internal bool IsMouseOver
		{
			get{ return this.isMouseOver; }

			set
			{
				if( this.isMouseOver != value )
				{
					this.isMouseOver = value;
					// Child elements depend on hover state, so they are re-laid out only when the
					// state actually changes.
					this.DirtyChildElements();
				}
			}
		}

		#endregion // IsMouseOver
		
		internal static void OnMouseEnterLeaveHelper( UIElement elem, bool enter )
		{
			// A child element can pass itself in; the hover state is kept on the enclosing
			// group-by row element.
			GroupByRowUIElement rowElement = null != elem 
				? (GroupByRowUIElement)elem.GetAncestor( typeof(GroupByRowUIElement) ) : null;

			if ( null != rowElement )
			{
				rowElement.IsMouseOver = enter;
				// Repaint so the hot-tracking appearance follows the new hover state.
				rowElement.Invalidate();
			}
		}

		private void OnMouseEnterLeave( bool enter )
		{
			OnMouseEnterLeaveHelper( this, enter );
		}

		/// <summary>
		/// Overridden. Called when the mouse enters this UIElement while IElementManager.MouseTracking property is true,  
		/// <see cref="IElementManager"/> or between <see cref="BeginElementSelection"/> and 
		/// <see cref="EndElementSelection"/> methods, or when the default selection operation is enabled. 
		/// And the mouse didn't leave this UIElement or any of the child UIElement using Capture mechanism. The default implementation of this method raises
		/// the appropriate methods on the associated IUIElementCreationFilter, if any.
		/// </summary>
        protected internal override void OnMouseEnter()
		{
			OnMouseEnterLeave( true );
			base.OnMouseEnter();
		}

        /// <summary>
        /// Overridden. Called when the mouse leaves this UIElement when it has been entered
        /// by OnMouseEnter method. This method is not called when any of the child elements
        /// receives OnMouseEnter call. Note that implementing IElementManager themselves
        /// by classes derived from UIElement disables this functionality for the UIElement.
        /// Also if the mouse pointer has been captured by this element, then OnMouseEnter
        /// and OnMouseLeave methods are not called.
        /// </summary>
        protected internal override void OnMouseLeave()
		{
			OnMouseEnterLeave( false );
			base.OnMouseLeave();
		}


	}
}
