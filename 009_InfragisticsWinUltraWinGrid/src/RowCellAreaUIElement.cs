using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowCellAreaUIElement

	/// <summary>
	/// The element of the area of a data row that holds its cells.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>RowCellAreaUIElement</b> is a part of the User Interface element tree and is supplied by the grid's internals.
	/// </p>
	/// </remarks>
	public class RowCellAreaUIElement : RowCellAreaUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the element under the row element.
		/// </summary>
		public RowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region CreateCellUIElement

		/// <summary>
		/// Returns a cell element, reusing one of the old elements.
		/// </summary>
		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
			CellUIElement uie = null != oldElems
				? (CellUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( CellUIElement ), true )
				: null;

			if ( null == uie )
				uie = new CellUIElement( this, null );

			return uie;
		}

		#endregion // CreateCellUIElement
	}

	#endregion // RowCellAreaUIElement
}
