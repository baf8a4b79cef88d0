#region Using directives

using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UI element class for representing the cell area of the <see cref="EmptyMessageRowUIElement"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This UI element hosts the <see cref="EmptyMessageUIElement"/> that displays the message of the <see cref="EmptyMessageRowUIElement"/>.</p>
	/// </remarks>
	public class EmptyMessageRowCellAreaUIElement : RowCellAreaUIElementBase
	{
		/// <summary>
		/// Initializes a new <b>EmptyMessageRowCellAreaUIElement</b> 
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public EmptyMessageRowCellAreaUIElement(UIElement parent)
			: base(parent)
		{
		}

		internal UltraGridEmptyMessageRow EmptyMessageRow
		{
			get
			{
				return base.Row as UltraGridEmptyMessageRow;
			}
		}

		#region BorderStyle
		/// <summary>
		/// Determines how the UIElement will be drawn.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Uses the same resolved border style as the row element, so the borders of the
				// row and its cell area agree.
				return this.EmptyMessageRow.Band.GetBorderStyleEmptyMessageRowResolved( this.EmptyMessageRow.EmptyMessageType );
			}
		}
		#endregion BorderStyle

		#region BaseCreateCellUIElement

		/// <summary>
		/// Overridden. Called by PositionChildElements. Returns null.
		/// </summary>
		/// <param name="oldElems">Old UIElements</param>
		/// <returns>A <see cref="CellUIElementBase"/></returns>
		/// <remarks>
		/// <p class="body">This method is overridden by derived classes to create an appropriate cell element.</p>
		/// </remarks>
		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
			// The message element is added in PositionChildElements, so no cell elements are
			// created.
			return null;
		}

		#endregion BaseCreateCellUIElement

		#region DrawBorders
		/// <summary>
		/// Draws the borders for the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders( ref drawParams );

			// Draws the resolved border style explicitly after the base borders, using this
			// element's border sides.
			drawParams.DrawBorders(this.BorderStyle, this.BorderSides);
		}

		#endregion DrawBorders

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements of the element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildElements = this.ChildElements;

			// Clearing the collection before extraction means only the reused or new message
			// element survives. Every other old child is dropped.
			this.childElementsCollection = null;

			if ( null != this.EmptyMessageRow )
			{
				EmptyMessageUIElement noDataSourceMessageElement = UIElement.ExtractExistingElement( oldChildElements, 
					typeof( EmptyMessageUIElement ),
					true ) as EmptyMessageUIElement;

                if ( null == noDataSourceMessageElement )
					noDataSourceMessageElement = new EmptyMessageUIElement( this, this.EmptyMessageRow.EmptyMessageType, this.EmptyMessageRow );
                else
                    noDataSourceMessageElement.Initialize( this.EmptyMessageRow.EmptyMessageType, this.EmptyMessageRow );

				this.ChildElements.Add( noDataSourceMessageElement );

				// The message fills the area inside the borders, so it never overdraws them.
				noDataSourceMessageElement.Rect = this.RectInsideBorders;

			}
		}
		#endregion PositionChildElements
	}
}
