using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The area of a card that shows the labels of the card's cells, laid out by the band's
	/// header layout.
	/// </summary>
	public class CardLabelAreaUIElement : UIElement
	{
		#region Private Members

		private bool inFirstCardAreaRow;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates the label area of the card element parent.
		/// </summary>
		public CardLabelAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the row (card) whose labels the area shows.
		/// </summary>
		internal UltraGridRow Row
		{
			get
			{
				RowUIElementBase rowElement = this.GetAncestor( typeof( RowUIElementBase ) ) as RowUIElementBase;
				return null != rowElement ? rowElement.Row : null;
			}
		}

		/// <summary>
		/// Returns or sets whether the card is in the first row of cards of the card area.
		/// </summary>
		internal bool InFirstCardAreaRow
		{
			get { return this.inFirstCardAreaRow; }
			set { this.inFirstCardAreaRow = value; }
		}

		#endregion // Properties

		#region PositionChildElements

		/// <summary>
		/// Lays the labels out with the band's header layout over the area.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraGridRow row = this.Row;
			UltraGridBand band = null != row ? row.Band : null;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			if ( null == band )
				return;

			LayoutContainerCardLabelArea container = band.GetCachedLayoutContainerCardLabelArea( );
			container.Initialize( band, this.Rect, this, oldElements );

			band.HeaderLayoutManager.LayoutContainer( container, null );
		}

		#endregion // PositionChildElements

		#region AddLabelElementHelper

		/// <summary>
		/// Adds the label element of the header at the rectangle, reusing one of the old elements.
		/// </summary>
		internal UIElement AddLabelElementHelper( UIElementsCollection oldElements, Rectangle rect, HeaderBase header,
			bool isRightFixedHeaderSeparator, bool firstItem, bool lastItem, bool skipIfNotVisible )
		{
			// A label outside the area is not shown.
			if ( skipIfNotVisible && ! rect.IntersectsWith( this.Rect ) )
				return null;

			CardLabelUIElement labelElement = (CardLabelUIElement)UIElement.ExtractExistingElement( oldElements, typeof( CardLabelUIElement ), true );

			if ( null == labelElement )
				labelElement = new CardLabelUIElement( this );

			labelElement.InitializeHeader( header, isRightFixedHeaderSeparator );
			labelElement.Rect = rect;

			header.FirstItem = firstItem;
			header.LastItem = lastItem;

			this.ChildElements.Add( labelElement );

			return labelElement;
		}

		#endregion // AddLabelElementHelper
	}

	/// <summary>
	/// The label of a cell of a card: the header of the cell's column (or group) shown inside
	/// the card.
	/// </summary>
	public class CardLabelUIElement : HeaderUIElement
	{
		/// <summary>
		/// Creates a label element in the parent (a card's label area or cell area).
		/// </summary>
		public CardLabelUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
