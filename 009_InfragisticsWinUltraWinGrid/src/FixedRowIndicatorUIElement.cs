using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The indicator in a row selector that fixes the row at the top or bottom of its collection,
	/// or unfixes it, when it is clicked.
	/// </summary>
	public class FixedRowIndicatorUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public FixedRowIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The row of the row selector this indicator is in.
		/// </summary>
		public UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true ); }
		}

		/// <summary>
		/// Draws the pin: filled while the row is fixed, hollow while it is not.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraGridRow row = this.Row;
			DrawPin( ref drawParams, this.RectInsideBorders, null != row && row.FixedResolved );
		}

		/// <summary>
		/// Draws a pin in the middle of the rect, its head filled when fixed.
		/// </summary>
		internal static void DrawPin( ref UIElementDrawParams drawParams, Rectangle rect, bool isFixed )
		{
			int size = Math.Min( 8, Math.Min( rect.Width, rect.Height ) - 1 );
			if ( size < 4 )
				return;

			Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor;
			Rectangle head = new Rectangle( rect.X + ( rect.Width - size ) / 2, rect.Y + ( rect.Height - size ) / 2, size, size / 2 );
			int middle = head.X + head.Width / 2;

			Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, color );
			if ( isFixed )
			{
				using ( SolidBrush brush = new SolidBrush( color ) )
					drawParams.Graphics.FillRectangle( brush, head );
			}
			else
				drawParams.Graphics.DrawRectangle( pen, head );

			drawParams.Graphics.DrawLine( pen, head.Left - 1, head.Bottom, head.Right + 1, head.Bottom );
			drawParams.Graphics.DrawLine( pen, middle, head.Bottom, middle, head.Top + size );
		}

		/// <summary>
		/// Fixes the row when it is not fixed and unfixes it when it is.
		/// </summary>
		protected internal override void OnClick( )
		{
			UltraGridRow row = this.Row;
			RowsCollection rows = null != row ? row.ParentCollection : null;

			if ( null == rows || !rows.SupportsFixedRows )
				return;

			row.Layout.ExitEditModeHelper( true, true );

			if ( row.FixedResolved )
				rows.FixedRows.Remove( row );
			else
				rows.FixedRows.Add( row );

			row.Layout.RowScrollRegions.DirtyAllVisibleRows( false );
			row.Layout.DirtyGridElement( );
		}
	}
}
