using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowUIElement

	/// <summary>
	/// The element of a data row: its pre-row area, row selector and cell area.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>RowUIElement</b> is a part of the User Interface element tree and is supplied by the grid's internals.
	/// </p>
	/// </remarks>
	public class RowUIElement : RowUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the element under the parent; the row is given by InitializeRow.
		/// </summary>
		public RowUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Creates the element of the row under the parent.
		/// </summary>
		public RowUIElement( UIElement parent, UltraGridRow row ) : base( parent )
		{
			this.InitializeRow( row );
		}

		#endregion // Constructor

		#region CreateRowCellAreaUIElement

		/// <summary>
		/// Returns the element of the area holding the cells, reusing the old one.
		/// </summary>
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			RowCellAreaUIElement uie = (RowCellAreaUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( RowCellAreaUIElement ), true );

			if ( null == uie )
				uie = new RowCellAreaUIElement( this );

			return uie;
		}

		#endregion // CreateRowCellAreaUIElement

		#region CreateRowSelectorUIElement

		/// <summary>
		/// Returns the element of the row selector, reusing the old one.
		/// </summary>
		protected override RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			RowSelectorUIElement uie = (RowSelectorUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( RowSelectorUIElement ), true );

			if ( null == uie )
				uie = new RowSelectorUIElement( this );

			return uie;
		}

		#endregion // CreateRowSelectorUIElement

		#region CreatePreRowAreaUIElement

		/// <summary>
		/// Returns the element of the area before the row, reusing the old one.
		/// </summary>
		protected override PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			PreRowAreaUIElement uie = (PreRowAreaUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( PreRowAreaUIElement ), true );

			if ( null == uie )
				uie = new PreRowAreaUIElement( this );

			return uie;
		}

		#endregion // CreatePreRowAreaUIElement
	}

	#endregion // RowUIElement
}
