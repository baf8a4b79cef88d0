#region Using directives

using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UI element class for representing the empty message row.
	/// </summary>
	/// <remarks>
	/// <p class="body">This UI element displays the message shown when a band has no rows or no visible rows.</p>
	/// </remarks>
	public class EmptyMessageRowUIElement : RowUIElementBase
	{
		/// <summary>
		/// Initializes a new <b>EmptyMessageRowUIElement</b> with the specified parent UIElement and empty row.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		/// <param name="emptyMessageRow">The empty message row.</param>
		public EmptyMessageRowUIElement( UIElement parent, UltraGridEmptyMessageRow emptyMessageRow )
			: base( parent )
		{
			// The row must be assigned here, because BorderStyle and UIRole dereference
			// EmptyMessageRow without a null check.
			this.InitializeRow( emptyMessageRow );
		}
		
		#region BorderStyle
		/// <summary>
		/// Determines how the UIElement will be drawn.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Border style is resolved for each message type, so this agrees with the height
				// calculation in GetEmptyMessageRowHeight.
				return this.EmptyMessageRow.Band.GetBorderStyleEmptyMessageRowResolved( this.EmptyMessageRow.EmptyMessageType );
			}
		}
		#endregion BorderStyle

		#region CreatePreRowAreaUIElement
		
			/// <summary>
		/// Called by PositionChildElements. Creates an initializes a <see cref="PreRowAreaUIElement"/>
		/// </summary>
		/// <param name="oldElems">UIElementsCollection of existing elements</param>
		/// <returns>The new PreRowAreaUIElement.</returns>
		protected override PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			// Reuses the pre-row area from the previous layout pass when one exists, instead of
			// allocating a new element each time.
			PreRowAreaUIElement preRowAreaElem = 
				(PreRowAreaUIElement)UIElement.ExtractExistingElement( oldElems, typeof( PreRowAreaUIElement ), true );

			if ( preRowAreaElem == null )
				return new PreRowAreaUIElement( this );

			return preRowAreaElem;
		}
		
		#endregion CreatePreRowAreaUIElement 
	
		#region CreateRowCellAreaUIElement
		/// <summary>
		/// Called by PositionChildElements. Creates an initializes a <see cref="RowCellAreaUIElementBase"/>
		/// </summary>
		/// <param name="oldElems">UIElementsCollection of existing elements</param>
		/// <returns>The new RowCellAreaUIElementBase.</returns>
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			EmptyMessageRowCellAreaUIElement cellAreaElem =
				(EmptyMessageRowCellAreaUIElement)UIElement.ExtractExistingElement( oldElems, typeof( EmptyMessageRowCellAreaUIElement ), true );

			if ( cellAreaElem == null )
				return new EmptyMessageRowCellAreaUIElement( this );

			return cellAreaElem;
		}
		#endregion CreateRowCellAreaUIElement

		#region CreateRowSelectorUIElement
		/// <summary>
		/// Called by PositionChildElements. Creates an initializes a <see cref="RowSelectorUIElementBase"/>
		/// </summary>
		/// <param name="oldElems">UIElementsCollection of existing elements</param>
		/// <returns>The new RowSelectorUIElementBase.</returns>
		protected override RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			// The message row has no row selector. UltraGridEmptyMessageRow reports a selector
			// extent of 0 to match.
			return null;
		}
		#endregion CreateRowSelectorUIElement

		/// <summary>
		/// Returns the <see cref="UltraGridEmptyMessageRow"/> represented by this <see cref="EmptyMessageRowUIElement"/>
		/// </summary>
		public UltraGridEmptyMessageRow EmptyMessageRow
		{
			get
			{
				return base.Row as UltraGridEmptyMessageRow;
			}
		}

		internal UltraGridLayout Layout
		{
			get
			{
				UltraGridBase grid = GridUtils.GetGridFromUIElement( this );
				if ( null == grid )
					return null;

				return grid.DisplayLayout;
			}
		}

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> associated with this <see cref="UIElement"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// Any type other than NoRows or NoVisibleRows falls back to the no-data-source
				// role.
				if (EmptyMessageRow.EmptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoRows)
					return StyleUtils.GetRole(this.Layout, StyleUtils.Role.NoRowsMessage);
				else if (EmptyMessageRow.EmptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoVisibleRows)
					return StyleUtils.GetRole(this.Layout, StyleUtils.Role.NoVisibleRowsMessage);

				return StyleUtils.GetRole(this.Layout, StyleUtils.Role.NoDataSoureMessage);
			}
		}
		#endregion //UIRole
	}
}
