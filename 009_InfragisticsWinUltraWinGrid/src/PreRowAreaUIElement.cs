using Infragistics.Win.AppStyling;
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A UIElement subclass derived from UIElement that represents a row connector.
	/// </summary>
	public class PreRowAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element of this element.</param>
		public PreRowAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Used to initialize context values for an element
		/// </summary>
		/// <param name="row">The row</param>
		
		public void Initialize( UltraGridRow row )
		{
			// set our primary context value to the row that this element represents.
			//
			this.PrimaryContext = row;
		}
		#endregion Constructor

		#region InitAppearance

		/// <summary>
		/// Initialize the appearance. This method is called when the control
		/// needs to determine the various appearance properties.
		/// </summary>
		/// <param name="appearance">An AppearanceData structure that should be 
		/// initialized to contain the resolved values.</param>
		/// <param name="requestedProps">An AppearancePropFlags enum containing 
		/// the list of properties that should be resolved.</param>		
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Only the border colours are set, to the layout's connector colour; all other
            // requested properties are left unresolved.
            appearance.BorderColor = this.Row.Layout.RowConnectorColorResolved;
            appearance.BorderColor3DBase = appearance.BorderColor;
		} 
		#endregion 

        #region Row

        /// <summary>
        /// Returns the Row that this element is assigned to.
        /// </summary>
        public UltraGridRow Row
        {
            get
            {
                return this.GetContext( typeof( UltraGridRow ) ) as UltraGridRow;
            }
        }

        #endregion Row

		#region SelectableItem

		/// <summary>
		/// The selectable item associated with this ui element that will represent the same action as if this UiElement was clicked on.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				// this element is not a selectable item and does not represent a selectable item
				// so we're reurning null.
				return null;
			}

		}
		#endregion

		#region PositionChildElements

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Assumes a row context is always present; a null row throws below.
			UltraGridRow row = this.Row;

			if ( !row.HasExpansionIndicator )
			{
				// if this row does not have an expansion
				// indicator then clear anymore rowconnector
				// elements that we may have created
				//
				if ( null != this.childElementsCollection &&
					this.childElementsCollection.Count > 0 )
				{
					// Removes any indicator left from an earlier layout once the row no longer
					// shows one.
					this.childElementsCollection.Clear();
				}

				return;
			}
			
			ExpansionIndicatorUIElement indicatorUIElement = null;
			
			// attempt to find an existing tree element on
			// this element
			//
			if ( null != this.childElementsCollection &&
				this.childElementsCollection.Count > 0 )
			{
				// Reusing the existing indicator keeps its state between layout passes instead of
				// creating a new element each time.
				indicatorUIElement = 
					(ExpansionIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof(ExpansionIndicatorUIElement), false);
			}

			// if we found an existing one use it otherwise create
			// a new one
			//
			if ( null == indicatorUIElement )
			{
				indicatorUIElement = 
					new ExpansionIndicatorUIElement( this );

				// Add to child elements collection
				this.ChildElements.Add( indicatorUIElement );
			}

			UltraGridBand band = row.BandInternal;

			Rectangle rowRect = this.Rect;

			// The indicator is a square centred horizontally on the connector line and vertically
			// within the row, nudged down one pixel; e.g. offset 10 and width 9 put its left edge
			// at Left + 6.
			indicatorUIElement.Rect = new Rectangle(
				rowRect.Left + band.RowConnectorLineOffset - band.ExpansionIndicatorWidth / 2,
				rowRect.Top + 1 + (rowRect.Height - band.ExpansionIndicatorWidth) / 2,
				band.ExpansionIndicatorWidth,
				band.ExpansionIndicatorWidth
				);
		}

        #endregion PositionChildElements

        #region DrawBackColor

        /// <summary>
		/// Used to draw the background of the element.
		/// </summary>
		/// <param name="drawParams">An instance of the UIElementDrawParams structure that contains parameters used by elements to draw themselves</param>		
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{		
		}

		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Used to draw the image background of the element
		/// </summary>
		/// <param name="drawParams">An instance of the UIElementDrawParams structure that contains parameters used by elements to draw themselves</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// do nothing.
		}
		#endregion DrawImageBackground

		#region DrawForeground

		/// <summary>
		/// Used to draw the foreground of the element.
		/// </summary>
		/// <param name="drawParams">An instance of the UIElementDrawParams structure that contains parameters used by elements to draw themselves</param>		
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraGridRow row = this.Row;

			UltraGridRow parentRow = row.ParentRow;

            // Under a group-by row, an only child without an indicator gets no connector.
            if (parentRow is UltraGridGroupByRow )
            {
                // a row without an expansion indicator under a group by row gets no
                // connector when indicators are never shown or when it has no siblings
                if (!row.HasExpansionIndicator)
                    if (ShowExpansionIndicator.Never == row.BandInternal.ExpansionIndicatorResolved ||
                        (!row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows)
                        && !row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows)))
                        return;
            }

            Rectangle rect = this.rectValue;

            // Only the intersection test uses the mirrored rect; the line itself is computed from
            // the unmirrored rect.
            drawParams.AdjustForRightToLeft(ref rect);

			if ( !drawParams.InvalidRect.IntersectsWith( rect ) )
				return;
		
			Rectangle drawRect = this.rectValue;

			// The connector runs along the vertical middle of the element, rounding up for odd
			// heights.
			int yLineOffset = ( drawRect.Top + drawRect.Bottom + 1) / 2;
			int x;

			UltraGridBand band = row.BandInternal;

			UltraGridLayout layout = band.Layout;

			// resolve the expansion indicator flag because. if it is
			// set to default, then we need to resolve it to Always or never
			//
			bool multiBandDisplay = ( layout.ViewStyleImpl.IsMultiBandDisplay );

			// if we are not in multi-band display mode, check to see if the band
			// resolved overall ei setting is set to ShowExpansionIndicator.Always.
			if (layout.ViewStyleImpl.IsMultiBandDisplay == false &&
				band.ExpansionIndicatorResolved == ShowExpansionIndicator.Always)
			{
				multiBandDisplay = true;
			}

			// if the grid is not the parent control then the expansion indicator
			// is not drawn.
			//
			if ( !(layout.Grid is UltraGrid))
				multiBandDisplay = false;
			
			// if this is a root band and it doesn't have any
			// child bands, then we don't want to show
			// the expansion indicator.
			//
			if ( multiBandDisplay &&
				band.ParentBand == null && !band.HasChildBands() )
			{
				if ( band.ExpansionIndicatorResolved == ShowExpansionIndicator.Never ||
					band.ExpansionIndicatorResolved == ShowExpansionIndicator.Default  )
				{
					multiBandDisplay = false;
				}
			}

            if ( multiBandDisplay == false )
                return;

            ViewStyleBase viewStyleImpl = layout.ViewStyleImpl;

            bool hasMultiRowTiers = viewStyleImpl.HasMultiRowTiers;

            // In multi-row-tier views the first child with no earlier sibling starts its line at
            // the element's left edge, so it joins the parent's line.
            if (hasMultiRowTiers && parentRow != null && !row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) && !row.HasSiblingInPrevSiblingBand(true))
            {
                x = drawRect.Left;
            }
            else if ( parentRow != null ||
                row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) ||
				row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) ||
				row.HasSiblingInNextSiblingBand(true) ||
				row.HasSiblingInPrevSiblingBand(true) ||				
				row.HasChild(true, IncludeRowTypes.SpecialRows))
			{
				// Otherwise the line starts just right of the vertical connector line; a row with
				// no parent, siblings or children draws nothing.
				x = drawRect.Left + band.RowConnectorLineOffset + 1;
			}
			else
			{
			    return;
			}

            // If this row is group by row then make sure that we don't
            // draw the row connector lines towards the left of this group
            // by row.
            //
            if (row.ParentCollection.IsGroupByRows)
            {
                // Group by rows are separated by a space as opposed to a
                // connector line, so nothing is drawn here.
                // 
                return;
            }

			// In vertical band layout the line starts at the indicator's right half so it does not
			// cross the indicator.
			if ( row.HasExpansionIndicator && layout.ViewStyleBand == ViewStyleBand.Vertical )
				x = x + band.ExpansionIndicatorWidth / 2;
			
			drawRect.X = x;
			// The line extends to this element's right edge inclusive and is one pixel tall.
			drawRect.Width = 1 + this.Rect.Right - drawRect.Left;
			drawRect.Y	= yLineOffset;
			drawRect.Height = 1;

            Border3DSide borderSide = Border3DSide.Top;

            UIElementBorderStyle borderStyle = layout.RowConnectorBorderStyle;

            switch (borderStyle)
            {
                case UIElementBorderStyle.Dashed:
                case UIElementBorderStyle.Dotted:
                    // Shifting the start by the scroll region's pen origin keeps dash patterns
                    // aligned with the other connector lines during horizontal scrolling.
                    int dashPenOffset = Math.Abs(((ColScrollRegion)this.Parent.GetContext(typeof(ColScrollRegion))).PenOrigin);
                    drawRect.X += dashPenOffset;
                    drawRect.Width -= dashPenOffset;
                    break;

                case UIElementBorderStyle.InsetSoft:
                    // Soft 3D styles need a two-pixel band drawing top and bottom edges; raised
                    // also moves up one pixel to stay centred.
                    drawRect.Height++;
                    borderSide |= Border3DSide.Bottom;
                    break;

                case UIElementBorderStyle.RaisedSoft:
                    drawRect.Y--;
                    drawRect.Height++;
                    borderSide |= Border3DSide.Bottom;
                    break;
            }

            drawParams.DrawBorders(borderStyle, borderSide, drawParams.AppearanceData.BorderColor, drawRect, drawParams.InvalidRect);
		}
		#endregion DrawForeground

		#region BorderStyle

		/// <summary>
		/// Returns the border style associated with the preRowArea.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{  
				// The element draws only its connector line in DrawForeground, so no border is
				// drawn around it.
				return UIElementBorderStyle.None;
			}
		}
		#endregion

		#region BorderSides
		/// <summary>
		/// Specifies which borders to display when the border style supports
		/// rendering individual sides (e.g. solid, inset, outset, etched).
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return 0;
			}
		}
		#endregion
	}
}
