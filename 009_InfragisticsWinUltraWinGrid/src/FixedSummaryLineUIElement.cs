namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Drawing;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.Layout;

	#region FixedSummaryLineUIElement

	/// <summary>
	/// Specifies a UI Element used for a line in the fixed summary display area: the summaries
	/// shown under their columns, laid out with the band's summary layout so each one lines up
	/// with its column.
	/// </summary>
	public class FixedSummaryLineUIElement : UIElement
	{
		#region Private vars

		/// <summary>
		/// -1 marks that no level has been set yet. Initialize replaces it for every constructed
		/// element.
		/// </summary>
		private int level = -1;

		#endregion Private vars

		internal FixedSummaryLineUIElement( UIElement parent, int level ) : base( parent )
		{
			this.Initialize( level );
		}

		internal void Initialize( int level )
		{
			// Levels are zero-based indexes into the fixed lines.
			if ( level < 0 )
				throw new ArgumentOutOfRangeException( "level", level, null );

			this.level = level;
		}

		#region Rows

		private RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			}
		}

		#endregion Rows

		#region SummaryDisplayAreaContext

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				return (SummaryDisplayAreaContext)this.GetContext( typeof( SummaryDisplayAreaContext ) );
			}
		}

		#endregion SummaryDisplayAreaContext

		#region InitAppearance
		/// <summary>
		/// Returns the FixedSummaryLineUIElement's appearance
		/// </summary>
		/// <param name="appearance">The initialized appearance to be returned</param>
		/// <param name="requestedProps">The requested appearance props.</param>
		protected override void InitAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
		}

		#endregion InitAppearance

		#region BorderStyle

		/// <summary>
		/// Specifies the border style for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Override this to draw the background color.
		/// </summary>
		/// <param name="drawParams">Parameters that can be used when drawing the element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Do nothing because the borders are drawn entirely by summary value elements
			// and we do not want any background drawn behind that.
		}

		#endregion DrawBackColor

		#region InternalGetSummaryValueUIElement

		// Returns the element of the old elements that showed the summary value, or another
		// summary value element of them, or a new one; it is initialized with the value.
		internal SummaryValueUIElement InternalGetSummaryValueUIElement( UIElementsCollection oldElements, SummaryValue summaryValue )
		{
			SummaryValueUIElement element = null;

			if ( null != oldElements )
			{
				for ( int i = 0; i < oldElements.Count; i++ )
				{
					SummaryValueUIElement candidate = oldElements[i] as SummaryValueUIElement;
					if ( null != candidate && candidate.SummaryValue == summaryValue )
					{
						element = candidate;
						oldElements.RemoveAt( i );
						break;
					}
				}
			}

			if ( null == element )
				element = (SummaryValueUIElement)LayoutContainerHelper.ExtractUIElement( oldElements, typeof( SummaryValueUIElement ) );

			if ( null == element )
				return new SummaryValueUIElement( this, summaryValue );

			element.Initialize( summaryValue );
			element.InternalSetClipSelfRegion( Rectangle.Empty );

			return element;
		}

		#endregion InternalGetSummaryValueUIElement

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements: the band's summary layout places each summary value
		/// under its column.
		/// </summary>
		protected override void PositionChildElements( )
		{
			var existingChildElements = this.childElementsCollection;
			this.childElementsCollection = null;

			var rows = this.Rows;
			if ( null == rows || 0 != this.level )
				return;

			UltraGridBand band = rows.Band;
			if ( !band.HasSummaries )
				return;

			LayoutManagerBase layoutManager = band.GetSummaryLayoutManager( this.SummaryDisplayAreaContext );
			if ( null == layoutManager )
				return;

			// In a group-by row the summaries that lie under the description are clipped at its
			// right edge.
			GroupByRowUIElement groupByRowElement = (GroupByRowUIElement)this.GetAncestor( typeof( GroupByRowUIElement ) );
			int clipLeft = null != groupByRowElement ? groupByRowElement.groupByRowSummaryFooter_ClipLeft : int.MinValue;

			LayoutContainerSummaryArea container = new LayoutContainerSummaryArea( this, existingChildElements, clipLeft );
			layoutManager.LayoutContainer( container, null );

			if ( null != existingChildElements )
				existingChildElements.Clear( );
		}

		#endregion PositionChildElements
	}

	#endregion FixedSummaryLineUIElement
}
