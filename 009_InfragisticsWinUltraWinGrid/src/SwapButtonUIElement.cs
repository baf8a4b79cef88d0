using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The drop-down button in a header that lists the columns or groups the header can swap
	/// places with.
	/// </summary>
	public class SwapButtonUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public SwapButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The header this button is in.
		/// </summary>
		public HeaderBase Header
		{
			get { return (HeaderBase)this.GetContext( typeof( HeaderBase ), true ); }
		}

		/// <summary>
		/// Draws the drop-down arrow centered in the element.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			int width = Math.Min( rect.Width - 2, 7 );
			if ( width < 3 )
				return;

			int height = ( width + 1 ) / 2;
			int left = rect.X + ( rect.Width - width ) / 2;
			int top = rect.Y + ( rect.Height - height ) / 2;

			Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor;
			using ( SolidBrush brush = new SolidBrush( color ) )
				drawParams.Graphics.FillPolygon( brush, new Point[] { new Point( left, top ), new Point( left + width, top ), new Point( left + width / 2, top + height ) } );
		}

		/// <summary>
		/// The left button drops down (or closes) the header's swap list under the header.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			HeaderBase header = this.Header;

			if ( MouseButtons.Left != e.Button || null == header )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			header.OnClickSwapButton( null != this.Parent ? this.Parent.Rect : this.Rect );
			return true;
		}
	}
}
