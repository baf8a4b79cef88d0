using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The triangle in a header or group-by button that shows the direction a column is sorted
	/// in: pointing up when ascending, down when descending.
	/// </summary>
	public class SortIndicatorUIElement : UIElement
	{
		/// <summary>
		/// The width the indicator takes, with its gap, beside a header's caption.
		/// </summary>
		internal const int SORTIND_WIDTH = 10;

		private bool ascending;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="ascending">True when the column is sorted ascending.</param>
		public SortIndicatorUIElement( UIElement parent, bool ascending ) : base( parent )
		{
			this.ascending = ascending;
		}

		internal void InitAscending( bool ascending )
		{
			if ( this.ascending != ascending )
			{
				this.ascending = ascending;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// True when the indicator shows an ascending sort.
		/// </summary>
		public bool Ascending
		{
			get { return this.ascending; }
		}

		/// <summary>
		/// Draws the triangle centered in the element.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			int width = Math.Min( rect.Width, 9 );
			int height = Math.Min( rect.Height, ( width + 1 ) / 2 );
			if ( width < 3 || height < 2 )
				return;

			int left = rect.X + ( rect.Width - width ) / 2;
			int top = rect.Y + ( rect.Height - height ) / 2;
			int middle = left + width / 2;

			Point[] points = this.ascending
				? new Point[] { new Point( middle, top ), new Point( left + width - 1, top + height - 1 ), new Point( left, top + height - 1 ) }
				: new Point[] { new Point( left, top ), new Point( left + width - 1, top ), new Point( middle, top + height - 1 ) };

			Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlDark : drawParams.AppearanceData.ForeColor;
			using ( SolidBrush brush = new SolidBrush( color ) )
				drawParams.Graphics.FillPolygon( brush, points );
		}
	}
}
