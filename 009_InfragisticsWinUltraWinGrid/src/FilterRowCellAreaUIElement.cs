using System;
using System.Collections;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region FilterRowCellAreaUIElement

	/// <summary>
	/// The element of the area of a filter row that holds its filter cells.
	/// </summary>
	public class FilterRowCellAreaUIElement : RowCellAreaUIElementBase
	{
		/// <summary>
		/// Creates the element under the filter row element.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public FilterRowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Returns a filter cell element, reusing one of the old elements.
		/// </summary>
		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
			FilterCellUIElement uie = null != oldElems
				? (FilterCellUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( FilterCellUIElement ), true )
				: null;

			if ( null == uie )
				uie = new FilterCellUIElement( this );

			return uie;
		}
	}

	#endregion // FilterRowCellAreaUIElement

	#region FilterCellUIElement

	/// <summary>
	/// A cell of the filter row: the operand editor, with the operator beside or above it and the
	/// column's clear button at its right.
	/// </summary>
	public class FilterCellUIElement : CellUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public FilterCellUIElement( UIElement parent ) : base( parent, null )
		{
		}

		internal override void PositionChildElementsHelper( UltraGridColumn column, UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr )
		{
			FilterOperatorUIElement operatorElement = (FilterOperatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FilterOperatorUIElement ), true );
			FilterClearButtonUIElement clearButtonElement = (FilterClearButtonUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FilterClearButtonUIElement ), true );

			// The operand editor and the rest of the cell's elements.
			base.PositionChildElementsHelper( column, row, rsr, csr );

			UltraGridLayout layout = row.Layout;
			Rectangle rect = this.RectInsideBorders;
			Rectangle operandRect = rect;

			if ( FilterLocationHasClearButton( column ) )
			{
				Rectangle clearRect = operandRect;
				clearRect.Width = Math.Min( operandRect.Width, layout.GetIdealClearButtonSize( ).Width );
				clearRect.X = operandRect.Right - clearRect.Width;
				operandRect.Width -= clearRect.Width;

				if ( null == clearButtonElement )
					clearButtonElement = new FilterClearButtonUIElement( this );

				clearButtonElement.Rect = clearRect;
			}
			else
				clearButtonElement = null;

			Rectangle operatorRect = Rectangle.Empty;
			FilterOperatorLocation location = column.FilterOperatorLocationResolved;

			if ( FilterOperatorLocation.WithOperand == location )
			{
				operatorRect = operandRect;
				operatorRect.Width = Math.Min( operandRect.Width / 2, layout.GetIdealOperatorButtonSize( ).Width );
				operandRect.X += operatorRect.Width;
				operandRect.Width -= operatorRect.Width;
			}
			else if ( FilterOperatorLocation.AboveOperand == location )
			{
				operatorRect = operandRect;
				operatorRect.Height = Math.Min( operandRect.Height / 2, ( (UltraGridFilterRow)row ).GetIdealOpearatorCellHeight( column ) );
				operandRect.Y += operatorRect.Height;
				operandRect.Height -= operatorRect.Height;
			}

			// The operand's elements keep to what the operator and the clear button leave.
			foreach ( UIElement child in this.ChildElements )
			{
				Rectangle childRect = child.Rect;
				childRect.Intersect( operandRect );
				child.Rect = childRect;
			}

			if ( !operatorRect.IsEmpty )
			{
				if ( null == operatorElement )
					operatorElement = new FilterOperatorUIElement( this, column );
				else
					operatorElement.InitializeCell( column, row );

				operatorElement.Rect = operatorRect;
				this.ChildElements.Add( operatorElement );
			}

			if ( null != clearButtonElement )
				this.ChildElements.Add( clearButtonElement );
		}

		// The cell shows its column's clear button when the band puts clear buttons in the cells too.
		private static bool FilterLocationHasClearButton( UltraGridColumn column )
		{
			return column.FilterClearButtonVisibleResolved
				&& FilterClearButtonLocation.RowAndCell == column.Band.FilterClearButtonLocationResolved;
		}
	}

	#endregion // FilterCellUIElement
}
