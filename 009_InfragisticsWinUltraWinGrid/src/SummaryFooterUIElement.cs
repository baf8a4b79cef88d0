using System;
using System.Drawing;
using System.Text;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;

using Infragistics.Win.Printing;


namespace Infragistics.Win.UltraWinGrid
{
	#region UIElements

	#region SummaryFooterUIElement

	/// <summary>
	/// Summary area that may exist in the summary footer or group by row summary area
	/// elements. Contains additional elements for fixed and free form summary area.
	/// </summary>
	public class SummaryFooterUIElement : UIElement
	{
		/// <summary>
		/// Internal flag that keeps track of whether fixed headers are being used.
		/// </summary>
		internal bool usingFixedHeaders;

		private Rectangle clipSelfRect = Rectangle.Empty;

		internal Rectangle lastClipRect = Rectangle.Empty;

		private SummaryDisplayAreaContext summaryDisplayAreaContext;

		#region CreateUIAutomationProvider
		///	<summary>
		/// Returns a pointer to an implementation of the IRawElementProviderFragment interface if the element supports UI automation or null if it doesn't.
		///	</summary>
		///	<returns> A pointer to an implementation of the IRawElementProviderFragment interface if the element supports UI automation or null if it doesn't.</returns>
		///	<seealso cref="IRawElementProviderFragment"/>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// The provider belongs to the summary row's stub kept by the enclosing row/column
			// intersection element. Null is returned when that ancestor or stub is missing.
			RowColRegionIntersectionUIElement ctrl = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;
			if( ctrl != null )
			{
				
				UltraGridSummaryRow sumRow = this.GetSummaryRow();

				RowColRegionIntersectionUIElement.RowUiaProviderStubBase rowStub = ctrl.GetRowUiaProviderStub( sumRow );
				if( rowStub != null )
				{
					return rowStub.Provider;
				}
			}


			return null;
		}

		public override IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// The provider is created on every read and is not cached.
				return this.CreateUIAutomationProvider();
			}
		}

		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}
		#endregion //CreateUIAutomationProvider

		/// <summary>
		/// Initializes a new <b>SummaryFooterUIElement</b> instance.
		/// </summary>
		/// <param name="parent">UIElement that represents the Summary Row.</param>
		/// <param name="rows">Parent row collection</param>
		public SummaryFooterUIElement( UIElement parent, RowsCollection rows ) :
			this( parent, rows, SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed )
		{
		}
		internal SummaryFooterUIElement( UIElement parent, RowsCollection rows, SummaryDisplayAreaContext summaryDisplayAreaContext )
				: base( parent )
		{
			this.Initialize( rows, summaryDisplayAreaContext );
		}

		/// <summary>
		/// Initializes a new <b>SummaryFooterUIElement</b> instance.
		/// </summary>
		/// <param name="parent">UIElement that represents the Summary Row.</param>
		/// <param name="rows">Parent row collection</param>
		/// <param name="summaryDisplayArea">One or more SummaryDisplayAreas</param>
		public SummaryFooterUIElement( UIElement parent, RowsCollection rows, SummaryDisplayAreas summaryDisplayArea )
			: this( parent, rows, new SummaryDisplayAreaContext( summaryDisplayArea ) )
		{
		}

		/// <summary>
		/// Gets the summary row for this element to anchor it for DisplayArea.
		/// </summary>
		internal UltraGridSummaryRow GetSummaryRow()
		{
			// Group-by row summaries come from the group-by row context. Otherwise, the summary
			// row is the first summary row among the top or bottom special rows, depending on
			// which display area this footer is for. Null is returned when there is no context, no
			// rows, or no such row.
			SummaryDisplayAreaContext context = this.SummaryDisplayAreaContext;
			if ( context == null )
				return null;

			if ( context.IsGroupByRowSummaries )
			{
				UltraGridSummaryRow summaryRow;

				summaryRow = UltraGridSummaryRow.GetInGroupByRowSummaryContext( context.GroupByRowContext );
				return summaryRow;
			}

			RowsCollection rows = this.Rows;
			if ( rows == null )
				return null;

			bool top = this.SummaryDisplayAreaContext.IsDisplayAreaTop;
			UltraGridRow[] specialRows = top ? rows.GetTopSpecialRows() : rows.GetBottomSpecialRows();
			foreach ( UltraGridRow row in specialRows )
				if ( row.IsSummaryRow )
					return (UltraGridSummaryRow)row;

			return null;
		}

		/// <summary>
		/// Initializes the SummaryFooterUIElement with a new RowsCollection and a SummaryDisplayArea.
		/// </summary>
		/// <param name="rows">Parent row collection</param>
		/// <param name="summaryDisplayArea">One or more SummaryDisplayAreas</param>
		public void Initialize( RowsCollection rows, SummaryDisplayAreas summaryDisplayArea )
		{
			this.Initialize( rows, new SummaryDisplayAreaContext( summaryDisplayArea ) );
		}
		/// <summary>
		/// The rows collection is stored as the primary context, which Rows casts back. The clip
		/// rect is reset so a reused element does not keep the clipping from its previous row.
		/// </summary>
		internal void Initialize( RowsCollection rows, SummaryDisplayAreaContext summaryDisplayAreaContext )
		{
			if ( rows == null )
				throw new System.ArgumentNullException( SR.GetString( "LE_ArgumentNullException_342" ), SR.GetString( "LE_ArgumentNullException_343" ) ); //Infragistics Error: SummaryFooterContext must be set with a non-null RowsCollection...

			this.PrimaryContext = rows;

			GridUtils.ValidateNull( summaryDisplayAreaContext );
			this.summaryDisplayAreaContext = summaryDisplayAreaContext;

			this.clipSelfRect = Rectangle.Empty;
		}

		/// <summary>
		/// The parent RowsCollection for this element.
		/// </summary>
		public RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.PrimaryContext;
			}
		}

		internal SummaryValuesCollection SummaryValues
		{
			get
			{
				RowsCollection rows = this.Rows;
				if ( rows == null )
					return null;

				return rows.SummaryValues;
			}
		}

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				return this.summaryDisplayAreaContext;
			}
		}

		/// <summary>
		/// Retrieves a specific context from the current element or a parent element.
		/// </summary>
		/// <param name="type">The type of context to retrieve.</param>
		/// <param name="checkParentElementContexts">If false, then only look for the context on the current element. If true, then look for the context stored on a parent element as well if one is not found in the current element.</param>
		/// <returns>The requested context or null if the element does not contain the specified type of context.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( typeof( SummaryValuesCollection ) == type )
			{
				if ( this.Rows == null )
					return null;

				return this.Rows.SummaryValues;
			}
			else if ( typeof( SummaryDisplayAreaContext ) == type && this.SummaryDisplayAreaContext != null )
				return this.SummaryDisplayAreaContext;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Determines if the element descendant tree search for contexts (e.g. row or cell) 
		/// should continue or discontinue. If it discontinues, then the search for that specific
		/// context is not found in this branch of the tree, and that particular context may or may
		/// not be found elsewhere in the tree.
		/// </summary>
		/// <param name="type">The type being searched for.</param>
		/// <param name="contexts">The contexts to chec.</param>
		/// <returns>True to continue the search, false to discontinue the search.</returns>
		protected override bool ContinueDescendantSearch( Type type, Object[] contexts )
		{
			// The descendant search stops at any row or cell context, and at a summary values
			// collection or primary context of the same type that belongs to another footer. This
			// keeps a context lookup from matching elements of a different row collection.
			if ( contexts != null )
			{
				object primaryContext = this.PrimaryContext;
				Type priType = null != primaryContext ? primaryContext.GetType() : null;

				for ( int i = 0; i < contexts.Length; i++ )
				{
					object ctx = contexts[i];
					if ( ctx != null )
					{
						if ( ctx is UltraGridRow || ctx is UltraGridCell )
							return false;

						Type objType = ctx.GetType();
						if ( ( typeof( SummaryValuesCollection ) == objType ) &&
							( ctx != this.SummaryValues ) )
							return false;

						if ( ( priType == objType ) &&
							( ctx != primaryContext ) )
							return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">AppearanceData to initialize</param>
		/// <param name="requestedProps">Properties that should be resolved</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			SummaryValuesCollection values = this.SummaryValues;
			if ( values != null )
				values.ResolveSummaryFooterAppearance( this.SummaryDisplayAreaContext, ref appearance, ref requestedProps );

		}

		/// <summary>
		/// Returns the resolved border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Rows is not checked for null here, so this property needs the element to be
				// initialized.
				return this.Rows.Band.GetBorderStyleSummaryFooterResolved( this.SummaryDisplayAreaContext );
			}
		}

		/// <summary>
		/// Returns true if the element should clip its child elements. Certain elements (e.g.
		/// the scrollbar column element) must expand beyond the boundaries of the containing element
		/// in order to position its children. In order to allow this behavior, new elements can 
		/// set this property to false, or they can override this property and return true to enable
		/// the standard behavior of clipping the children.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// need to clip if in fixed headers
				if ( this.usingFixedHeaders )
					return true;

				return base.ClipChildren;
			}
		}

		/// <summary>
		/// Creates and positions the summary area and caption area UI elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// This has to be worked out before any early return, because ClipChildren reads
			// usingFixedHeaders, and a value left over from an earlier layout would clip wrongly.
			ColScrollRegion fixedRegion = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );
			this.usingFixedHeaders = fixedRegion != null && this.Rows != null && this.Rows.Band.UseFixedHeadersResolved( fixedRegion );

			// Get the elements collection from the child elements list.

			UIElementsCollection oldChildElements = childElementsCollection;
			// The child list is detached so the children are rebuilt from scratch. Every early
			// return below therefore leaves the footer with no children.
			childElementsCollection = null;

			RowsCollection rows = this.Rows;
			if ( rows == null )
				return;

			UltraGridBand band = rows.Band;
			if ( !band.HasSummaries )
				return;

			SummaryValuesCollection values = rows.SummaryValues;
			if ( values == null )
				return;

			SummarySettingsCollection summaries = band.Summaries;
			bool hasFixedSummaries = summaries.HasFixedSummaries( this.SummaryDisplayAreaContext );
			bool hasFreeFormSummaries = summaries.HasFreeFormSummaries( this.SummaryDisplayAreaContext );

			Rectangle allRectBorders = this.RectInsideBorders;
			int captionHeight = values.GetCaptionAreaHeight( this.SummaryDisplayAreaContext );
			bool requiresSummaryCaption = captionHeight > 0;

			// Create the caption UIElement.

			if ( requiresSummaryCaption )
			{
				int saveCaptionHeight = captionHeight;

				SummaryFooterCaptionUIElement captionUIElement = (SummaryFooterCaptionUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( SummaryFooterCaptionUIElement ), true );

				if ( captionUIElement == null )
					captionUIElement = new SummaryFooterCaptionUIElement( this );

				Rectangle rectCaption = allRectBorders;
				rectCaption.Height = captionHeight; // Will be recalculated if the borders can be merged.

				// When both the footer border and the caption border can merge, the caption is
				// pulled up by one border thickness and widened by one thickness on each side, so
				// its border lies on top of the footer's border instead of beside it. For example,
				// with a thickness of 1 and a footer rect of X=10, Width=100, the caption gets
				// X=9, Width=102.
				if ( band.Layout.CanMergeAdjacentBorders( this.BorderStyle ) &&
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryFooterCaptionResolved ) )
				{
					int borderThickness = band.Layout.GetBorderThickness( this.BorderStyle );

					allRectBorders.Y -= borderThickness;

					allRectBorders.Height += borderThickness;

					// If the caption is the only child, it takes the extra thickness at the bottom
					// as well, so its bottom border merges with the footer's bottom border.
					if ( !hasFixedSummaries && !hasFreeFormSummaries )
						saveCaptionHeight += borderThickness;

					rectCaption.Y = allRectBorders.Y;
					rectCaption.Height = saveCaptionHeight;

					rectCaption.X -= borderThickness;
					rectCaption.Width += 2 * borderThickness;
				}

				// Everything below the caption's bottom edge is what remains for the fixed and
				// free-form areas. If borders were merged, the caption may have grown upward and
				// outward, so the remainder is measured from the caption's adjusted bottom and not
				// from the original height.
				allRectBorders.Height = allRectBorders.Bottom - rectCaption.Bottom;
				allRectBorders.Y = rectCaption.Bottom;

				captionUIElement.Rect = rectCaption;

				// Add the element to the children element list.

				this.ChildElements.Add( captionUIElement );
			}

			// Summary value borders that merge with the footer border are widened by one thickness
			// on each side, and the bottom is extended, so the outer value cells share the
			// footer's edges. The top is raised only when there is no caption above. When there is
			// a caption, the caption block handles the top edge.
			if ( band.Layout.CanMergeAdjacentBorders( this.BorderStyle, band.BorderStyleSummaryValueResolved ) )
			{
				int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

				allRectBorders.X -= borderThickness;
				allRectBorders.Width += 2 * borderThickness;

				if ( !requiresSummaryCaption )
				{
					allRectBorders.Y -= borderThickness;
					allRectBorders.Height += borderThickness;
				}

				allRectBorders.Height += borderThickness;
			}

			// When the caption border and the value border can merge, the value area moves up by
			// the value border thickness, so the caption's bottom edge and the values' top edge
			// draw as a single line.
			if ( requiresSummaryCaption && band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryFooterCaptionResolved, band.BorderStyleSummaryValueResolved ) )
			{
				int summaryValueBorderWidth = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

				allRectBorders.Y -= summaryValueBorderWidth;
				allRectBorders.Height += summaryValueBorderWidth;
			}

			if ( hasFixedSummaries )
			{
				int fixedFooterAreaHeight = values.GetFixedFooterAreaHeight( this.SummaryDisplayAreaContext );

				// Create the fixed summary area UIElement.

				FixedSummaryAreaUIElement fixedSummaryArea = (FixedSummaryAreaUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( FixedSummaryAreaUIElement ), true );

				if ( fixedSummaryArea == null )
					fixedSummaryArea = new FixedSummaryAreaUIElement( this );

				Rectangle rectFixed = allRectBorders;
				// Without a free-form area, the fixed area takes all the remaining height instead
				// of its computed height, so no empty band is left at the bottom.
				if ( !hasFreeFormSummaries )
					fixedFooterAreaHeight = allRectBorders.Height;

				rectFixed.Height = fixedFooterAreaHeight;

				// The remaining rect moves below the fixed area. If the fixed area took the full
				// height, the remainder becomes zero height.
				allRectBorders.Height = allRectBorders.Bottom - rectFixed.Bottom;
				allRectBorders.Y = rectFixed.Bottom;

				fixedSummaryArea.Rect = rectFixed;

				this.ChildElements.Add( fixedSummaryArea );
			}

			// Create the free form summary area UIElement.

			if ( hasFreeFormSummaries )
			{
				FreeFormSummaryAreaUIElement freeFormSummaryArea = (FreeFormSummaryAreaUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( FreeFormSummaryAreaUIElement ), true );
				if ( freeFormSummaryArea == null )
					freeFormSummaryArea = new FreeFormSummaryAreaUIElement( this );

				// The free-form area overlaps the fixed area by one value border thickness, so
				// their shared border draws once.
				if ( hasFixedSummaries && band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved ) )
				{
					int fixedFooterBorderWidth = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

					allRectBorders.Y -= fixedFooterBorderWidth;
					allRectBorders.Height += fixedFooterBorderWidth;
				}

				freeFormSummaryArea.Rect = allRectBorders;

				this.ChildElements.Add( freeFormSummaryArea );
			}

			// Existing children are reused by type through ExtractExistingElement. Whatever was
			// not reused is cleared here, so stale caption or area elements do not remain after a
			// summary kind is switched off.
			if ( oldChildElements != null )
				oldChildElements.Clear();

			oldChildElements = null;
		}

		/// <summary>
		/// Draw the back color only if this is not the group by row summary area.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Group-by row summaries draw over the group-by row, so the footer's own back color is
			// skipped there.
			if ( !this.SummaryDisplayAreaContext.IsGroupByRowSummaries )
				base.DrawBackColor( ref drawParams );
		}

		/// <summary>
		/// Returns true when the element is being clipped. Size, Clip, Region and Rect are all in parent's coordinate space
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// An empty clip rect means no self-clipping. InternalSetClipSelfRegion with
				// Rectangle.Empty turns it off.
				return !this.clipSelfRect.IsEmpty;
			}
		}

		/// <summary>
		/// Returns the active region of the UIElement. This region could be clipping region. It is used to determine the true element path on a mouse location because the path is determined by checking the current element's and its siblings rect to determine if the position is contained. This hit testing can be overridden to use regions by overriding the Contains method on the UIElement. Without overriding this capability using ClipSelfRegion allows us to change the ElementFromPoint results transparently and scalable across the entire element collection (without needing to override each element and its sibling).
		/// </summary>
		public override Region Region
		{
			get
			{
				if ( this.clipSelfRect.IsEmpty )
					return base.Region;

				return new Region( this.clipSelfRect );
			}
		}

		/// <summary>
		/// Provides a method to intersect the specified zone UIElement invalidate Rectangle with a clipping region to determine if any parts of the element's need to be repainted. Necessary for complex layouts where a bounding rectangle will miss overlapping elements.
		/// </summary>
		protected override System.Drawing.Rectangle IntersectInvalidRect( System.Drawing.Rectangle invalidRect, int rightToLeftOffset, float zoomFactor )
		{
			if ( this.clipSelfRect.IsEmpty )
				return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );

			// The clip rect is mirrored for right-to-left layouts, shifted by the right-to-left
			// offset, and scaled for zoom before it is intersected, so it is in the same space as
			// invalidRect.
			Rectangle rcIntersect = this.clipSelfRect;

			// Account for right to left.
			//
			if ( base.RightToLeftResolved )
				UIElementDrawParams.MirrorRect( rectValue, ref rcIntersect, false );

			// account for rtl
			rcIntersect.Offset( rightToLeftOffset, 0 );

			return Rectangle.Intersect( Utilities.GetRectangleForZoomFactor( rcIntersect, zoomFactor, false ), invalidRect );
		}

		// Set the clipSelfRegion to the given region. This is an internal
		// method. To clear the region, set it to Empty.
		//
		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		/// <summary>
		/// Offsets the element by the specified amount, optionally recursively adjusting children as well.
		/// </summary>
		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			// The clip rect is stored in parent coordinates, so it has to move with the element,
			// or clipping and hit testing would lag behind after scrolling.
			if ( !this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
		}
		/// <summary>
		///	Gets the UIRole for this element.
		/// </summary>
		/// <seealso cref="ElementStateBulder.UIRole"/>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Rows.Band, StyleUtils.Role.SummaryFooter );
			}
		}
	}
	#endregion // SummaryFooterUIElement

	#region SummaryValueUIElement

	/// <summary>
	/// Summary value element in the summary footer and group by row summary area element.
	/// </summary>
	public class SummaryValueUIElement : UIElement
	{
		private SummaryValue summaryValue;

		#region CreateUIAutomationProvider
		///	<summary>
		/// Returns a pointer to an implementation of the IRawElementProviderFragment interface if the element supports UI automation or null if it doesn't.
		///	</summary>
		///	<returns> A pointer to an implementation of the IRawElementProviderFragment interface if the element supports UI automation or null if it doesn't.</returns>
		///	<seealso cref="IRawElementProviderFragment"/>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// we need to discover the summary row
			SummaryFooterUIElement summaryFooterElem =  this.GetAncestor( typeof( SummaryFooterUIElement ) ) as SummaryFooterUIElement;

			if( summaryFooterElem == null )
				return null;

			// get the summary row
			UltraGridSummaryRow sumRow = summaryFooterElem.GetSummaryRow();


			RowColRegionIntersectionUIElement ctrl = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;

			if( ctrl != null )
			{
				// get the Uia stub for the summary row
				RowColRegionIntersectionUIElement.SummaryRowUiaProviderStub rowStub = (RowColRegionIntersectionUIElement.SummaryRowUiaProviderStub)ctrl.GetRowUiaProviderStub( sumRow );

				if( rowStub != null )
				{
					// get the Uia stub for the summary value
					return rowStub.GetSummaryValueUiaProviderStub( this.SummaryValue ).Provider;
				}
			}


			return null;
		}

		public override IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				return this.CreateUIAutomationProvider();
			}
		}

		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}
		#endregion //CreateUIAutomationProvider

		/// <summary>
		/// Initializes a new instance of the <b>SummaryValueUIElement</b> class.
		/// </summary>
		/// <param name="parent">UIElement that represents the Summary Row.</param>
		/// <param name="summaryValue">SummaryValue that contains the summary value to display.</param>
		internal SummaryValueUIElement( UIElement parent, SummaryValue summaryValue )
			: base( parent )
		{
			this.Initialize( summaryValue );
		}

		/// <summary>
		/// Initializes the object with values.
		/// </summary>
		/// <param name="summaryValue"></param>
		internal void Initialize( SummaryValue summaryValue )
		{
			if ( summaryValue == null )
				throw new System.ArgumentNullException( SR.GetString( "LE_ArgumentNullException_345" ), SR.GetString( "LE_ArgumentNullException_346" ) ); //Infragistics Error: SummaryValueUIElement must be initialized with a non-null SummaryValue...

			// Store the SummaryValue.
			this.summaryValue = summaryValue;

			// The SummaryValue is also set as the primary context, so context searches from child
			// elements can find it.
			this.PrimaryContext = summaryValue;

			this.clipSelfRect = Rectangle.Empty;
		}
		/// <summary>
		/// The SummaryValue displayed by this element.
		/// </summary>
		public SummaryValue SummaryValue
		{
			get
			{
				return this.summaryValue;
			}
		}

		private RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			}
		}

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				// This looks up the context without the parent flag, so it relies on the base
				// overload's default search behavior.
				return (SummaryDisplayAreaContext)this.GetContext( typeof( SummaryDisplayAreaContext ) );
			}
		}

		private Rectangle clipSelfRect = Rectangle.Empty;
		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}
		internal Rectangle ClipSelfRect
		{
			get
			{
				return this.clipSelfRect;
			}
		}

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">AppearanceData to initialize</param>
		/// <param name="requestedProps">Properties that should be resolved</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.SummaryValue != null )
				this.SummaryValue.ResolveAppearance( ref appearance, ref requestedProps, this.SummaryDisplayAreaContext );
		}

		/// <summary>
		/// Returns the resolved border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.SummaryValue.BorderStyleResolved;
			}
		}

		/// <summary>
		/// Creates and positions the summary area and caption area UI elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			SummaryValue summaryValue = this.SummaryValue;

			bool multiLine = summaryValue.SummarySettings.Lines > 1;

			// Create the text UI element.

			bool wrapText = false; //false - change WrapText to false by default

			// The existing text element is taken out before Clear, so it is reused and only its
			// text is updated. The image element is always created again.
			TextUIElement textUI = (TextUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( TextUIElement ), true );

			this.ChildElements.Clear();

			if ( textUI == null )
				textUI = new TextUIElement( this, summaryValue.SummaryText );
			else
				textUI.Text = summaryValue.SummaryText;

			textUI.MultiLine = multiLine;
			textUI.WrapText = wrapText;

			SummarySettings settings = summaryValue.SummarySettings;
			// Cell padding is applied only when the summary is positioned under a column, so
			// free-standing summaries get no padding.
			UltraGridColumn column = settings.SummaryPosition == SummaryPosition.UseSummaryPositionColumn ? settings.SummaryPositionColumnResolved : null;

			if ( column != null )
			{
				int pad = column.Band.CellPaddingResolved;
				textUI.Padding = new Size( pad, pad );
			}

			textUI.Rect = this.RectInsideBorders;
			this.ChildElements.Add( textUI );

			// Create the image if necessary.

			ImageUIElement imageUIElement = null;
			Rectangle textRect = textUI.Rect;
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			if ( summaryValue != null )
				summaryValue.ResolveAppearance( ref appearance, ref flags );
			else
				this.InitAppearance( ref appearance, ref flags );

			if ( appearance.Image != null )
			{
				Image image = appearance.GetImage( ( (UltraGridBase)this.Control ).ImageList );

				if ( image != null )
				{
					if ( imageUIElement == null )
						imageUIElement = new ImageUIElement( this, image );
					else
						imageUIElement.Image = image;
					imageUIElement.Scaled = true;
					Size size = image.Size;

					// The image is scaled down to leave 1 pixel above and below the text rect,
					// keeping its aspect ratio. For example, a 32x32 image in a text rect 18 high
					// becomes 16x16.
					if ( textRect.Height > 2 && size.Height > textRect.Height - 2 )
					{
						size.Width = (int)( size.Width * ( (double)( textRect.Height - 2 ) / (double)size.Height ) );
						size.Height = textRect.Height - 2;
					}

					// Image shouldn't occupy the entire text space. It will then hide
					// text since it's drawn on top of the text. Set a limit that the
					// image can't occupy the entire text space.
					// 
					if ( textRect.Width > 2 && size.Width > textRect.Width - 2 )
						size.Width = textRect.Width - 2;

					Rectangle rectImage = textRect;
					rectImage.Width = size.Width;
					rectImage.Height = size.Height;
					DrawUtility.AdjustHAlign( appearance.ImageHAlign, ref rectImage, textRect );
					DrawUtility.AdjustVAlign( appearance.ImageVAlign, ref rectImage, textRect );

					// See if the image rect is along the top or bottom border, if so
					// offset or shrink it appropriately.
					// 
					if ( rectImage.Top == textRect.Top )
						rectImage.Y++;
					else if ( rectImage.Bottom == textRect.Bottom )
						rectImage.Y--;

					// A right-aligned image takes its width plus 1 pixel from the right of the
					// text. A left-aligned or default image takes the same from the left and
					// pushes the text right. A centered image leaves the text rect unchanged, so
					// it is drawn over the text.
					switch ( appearance.ImageHAlign )
					{
						case HAlign.Right:
							rectImage.X--;
							textRect.Width -= rectImage.Width + 1;
							break;
						case HAlign.Center:
							break;
						default:
							rectImage.X++;
							textRect.Width -= rectImage.Width + 1;
							textRect.X += rectImage.Width + 1;
							break;
					}

					imageUIElement.Rect = rectImage;

					// Add the imageUIElement.
					// 
					this.ChildElements.Add( imageUIElement );
				}
			}

			// Calculate the text rect.

			textUI.Rect = textRect;

			// The tooltip is set up on every layout pass, so changes to the summary's tooltip text
			// show up after the next positioning.
			GridUtils.SetupElementToolTip( this, summaryValue.ToolTipTextResolved, true );
		}

		/// <summary>
		/// Returns true when the element is being clipped. Size, Clip, Region and Rect are all in parent's coordinate space
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return !this.clipSelfRect.IsEmpty;
			}
		}
		/// <summary>
		/// Returns the active region of the UIElement. This region could be clipping region. It is used to determine the true element path on a mouse location because the path is determined by checking the current element's and its siblings rect to determine if the position is contained. This hit testing can be overridden to use regions by overriding the Contains method on the UIElement. Without overriding this capability using ClipSelfRegion allows us to change the ElementFromPoint results transparently and scalable across the entire element collection (without needing to override each element and its sibling).
		/// </summary>
		public override Region Region
		{
			get
			{
				if ( this.clipSelfRect.IsEmpty )
					return base.Region;

				return new Region( this.clipSelfRect );
			}
		}

		/// <summary>
		/// Returns true if the specified point is contained within the interactive area of the element. Coordinates are assumed to be in the element's owner 'Control' space, where (0,0) is the top left corner.
		/// </summary>
		/// <param name="point">Point Location</param>
		/// <param name="ignoreClipping">True to ignore the clip rectangle of this element as well as parents</param>
		/// <returns>True if the specified point is contained within the interactive area of the element. Coordinates are assumed to be in the element's owner 'Control' space, where (0,0) is the top left corner.</returns>
		public override bool Contains( System.Drawing.Point point, bool ignoreClipping )
		{
			// Also hit test on the rect of the clip self rect.
			//
			Rectangle rcClipSelf = this.clipSelfRect;
			// When a self clip is set, a point outside it is a miss even if it lies inside Rect.
			// The clip is mirrored for right-to-left first, because the point is in control space.
			if ( !rcClipSelf.IsEmpty )
			{
				rcClipSelf = this.AdjustRectForRightToLeft( rcClipSelf );
				if ( !rcClipSelf.Contains( point ) )
					return false;
			}

			return base.Contains( point, ignoreClipping );
		}

		/// <summary>
		/// Retrieves a specific context from the current element or a parent element.
		/// </summary>
		/// <param name="type">The type of context to retrieve.</param>
		/// <param name="checkParentElementContexts">If false, then only look for the context on the current element. If true, then look for the context stored on a parent element as well if one is not found in the current element.</param>
		/// <returns>The requested context or null if the element does not contain the specified type of context.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// The settings of this summary answer a SummarySettings lookup directly, so
			// descendants get them without searching the parents.
			if ( typeof( SummarySettings ) == type && this.SummaryValue != null )
				return this.SummaryValue.SummarySettings;		

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Offsets the element by the specified amount, optionally recursively adjusting children as well.
		/// </summary>
		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			if ( !this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
		}

		/// <summary>
		///	Gets the UIRole for this element.
		/// </summary>
		/// <seealso cref="ElementStateBulder.UIRole"/>
		public override UIRole UIRole
		{
			get
			{
				// Rows is found through the parent contexts. This throws if the element is not
				// inside a rows context.
				return StyleUtils.GetRole( this.Rows.Band, StyleUtils.Role.SummaryValue );
			}
		}
	}

	#endregion // SummaryValueUIElement

	#endregion //UIElements

}
