namespace Infragistics.Win
{
    using System.Drawing;

	/// <summary>
	/// Represents a button element with an optional text element as a child.
	/// </summary>
	public class ButtonUIElement : ButtonWithTextUIElementBase
	{
		/// <summary>
		/// Returns the rectangle to be occupied by the text element within this ButtonUIElement
		/// </summary>
		public override System.Drawing.Rectangle TextRect
		{
			get
			{
				// The text is shifted by a state-dependent offset, so a pressed button can nudge
				// its caption relative to the area inside the borders.
				UIElementButtonStyle style = DrawUtility.AdjustedButtonStyle( this.ButtonStyle, this );
				
				// get the text location offset
				Size textOffset = DrawCache.GetButtonTextOffset( this.ButtonState, style, this.ButtonType );
				Rectangle rect = this.RectInsideButtonBorders;
				
				// apply the text offset
				rect.Offset( textOffset.Width, textOffset.Height );
				
				return rect;
			}
		}
		
		/// <summary>
		/// Initializes a new <see cref="ButtonUIElement"/>
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
        public ButtonUIElement( UIElement parent ) : base( parent )
        {
        }

		/// <summary>
		/// Invalidates the dirty flag for the child elements causing them to be recalculated
		/// </summary>
		protected override void InvalidateBtnStateArea()
		{
			// Button-state changes rebuild the children so TextRect is re-read with the new
			// offset.
			this.DirtyChildElements( true );
		}
	}
}
