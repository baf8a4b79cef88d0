/*
 * Marks where a dragged item will be dropped, relative to one item element in the inner item area.
 * Initialize reads the drop position from the explorer bar's ItemDragDropInfo and places a
 * DROP_HIGHLIGHT_HEIGHT-tall strip along the item's top or bottom edge, or straddling one of those
 * edges. DrawForeground then paints ControlText triangles and lines whose shape depends on that
 * same stored position. Initialize runs from the constructor and again whenever the parent reuses
 * this element, so the rect and position always come from the latest call that got past its null
 * checks. The background is left to the parent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement that shows where a dragged item will be dropped.
	/// </summary>
    public class ItemDropHighlightUIElement : UIElement
    {
		#region Private Vars

		/// <summary>
		/// Stays at Next if Initialize returns early because the item element or the drop item is
		/// null.
		/// </summary>
		private ItemPosition itemPosition = ItemPosition.Next;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Constructor. Creates a new instance of the ItemDropHighlightUIElement class.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		/// <param name="itemElement">The element of the drop highlight item.</param>
		public ItemDropHighlightUIElement( ItemAreaInnerUIElement parent, ItemUIElement itemElement )
			: base( parent )
        {
			this.Initialize( itemElement );
        }
        #endregion

		#region SubClassed Methods

		#region DrawForeground
		
		/// <summary>
		/// Draws the foreground of this element.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// A brush and a pen are created on each paint and disposed at the end of the method.
			Brush brush = Utilities.CreateSolidBrush( SystemColors.ControlText );
            Pen pen = Utilities.CreatePen( SystemColors.ControlText );
            Point[] p = new Point[3];

            // Previous and Next use 4; First and Last override it to 7.
            int triangleSize = 4;
			Rectangle r = drawParams.ElementDrawingRect;
			#region EVO2-13217 - Align visuals with themes better
			// Previous and Next share one drawing; only the strip placement chosen in Initialize
			// differs between them.
			switch (itemPosition)
			{
				case ItemPosition.Previous:
				case ItemPosition.Next:
					{						

						//// draw the bottom triangles and the line
						p[0] = new Point( (r.Left), (r.Bottom));
						p[1] = new Point( (r.Left), r.Bottom - triangleSize );
						p[2] = new Point( r.Left + (triangleSize * 2), r.Bottom - triangleSize - 1);
						drawParams.Graphics.FillPolygon( brush, p );

						p[0] = new Point(r.Right, (r.Bottom));
						p[1] = new Point(((r.Right)),  r.Bottom - triangleSize );
						p[2] = new Point( r.Right - (triangleSize * 2),  r.Bottom - triangleSize - 1);
						drawParams.Graphics.FillPolygon( brush, p );

						// With a 9-high strip at Top 100, the line runs at y 104 and the bottom
						// triangles rise from y 109 to about 104, so the marker is centred in the
						// strip.
						drawParams.Graphics.DrawLine(pen, (r.Left), (r.Top + triangleSize), r.Right - 1 , r.Top + triangleSize);

						//// draw the top triangles and the line
						p[0] = new Point( (r.Left), (r.Top));
						p[1] = new Point( (r.Left), r.Top + triangleSize);
						p[2] = new Point(  r.Left + (triangleSize * 2), r.Top + triangleSize);
						drawParams.Graphics.FillPolygon( brush, p );

						p[0] = new Point(r.Right,  r.Top);
						p[1] = new Point(r.Right,  r.Top + triangleSize);
						p[2] = new Point(r.Right - (triangleSize * 2),  r.Top + triangleSize);
						drawParams.Graphics.FillPolygon( brush, p );

						drawParams.Graphics.DrawLine(pen, r.Left, r.Top + triangleSize, r.Right - 1 , r.Top + triangleSize);
                       
						break;
					}
				
				case ItemPosition.First:
					{
						// First: triangles hang 7 px down from the top edge at both ends, joined
						// by a line along the top.
						triangleSize = 7;

						//// draw the  triangles on first item position
						p[0] = new Point( (r.Left), (r.Top));
						p[1] = new Point( (r.Left), r.Top + triangleSize );
						p[2] = new Point( r.Left + ( triangleSize + 1), r.Top );
						drawParams.Graphics.FillPolygon( brush, p );

						p[0] = new Point(( r.Right - 1), r.Top);
						p[1] = new Point((r.Right - 1),  r.Top + triangleSize );
						p[2] = new Point( r.Right - triangleSize - 1,  r.Top );
						drawParams.Graphics.FillPolygon( brush, p );

						drawParams.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1 ,r.Top + (triangleSize - 1));
						drawParams.Graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1 , r.Top);
                        
						break;
					}
				case ItemPosition.Last:
					{
						triangleSize = 7;
							
						// Last mirrors First at the bottom, using Bottom - 1 as the last pixel row
						// inside the rect.
						p[0] = new Point((r.Left), (r.Bottom - 1));
						p[1] = new Point((r.Left),  r.Bottom - triangleSize - 1);
						p[2] = new Point( r.Left + ( triangleSize + 1), r.Bottom - 1);
						drawParams.Graphics.FillPolygon( brush, p );

						p[0] = new Point((r.Right - 1), (r.Bottom - 1));
						p[1] = new Point((r.Right - 1),  r.Bottom - triangleSize - 1);
						p[2] = new Point( r.Right - triangleSize - 1,  r.Bottom - 1);
						drawParams.Graphics.FillPolygon( brush, p );

						drawParams.Graphics.DrawLine(pen, r.Right - 1, r.Bottom - 1, r.Right - 1 ,r.Bottom - triangleSize);
						drawParams.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1 , r.Bottom - 1);
						break;
					}
				// Any other position draws nothing, although the brush and pen are still disposed.
				default:
					{
					break;
					}
			}

			#endregion EVO2-13217 - Align visuals with themes better
			brush.Dispose();
            pen.Dispose();
        }
		#endregion DrawForeground

		#region DrawBackColor

		/// <summary>
		/// Draws the back color.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The entire background (back color and image background) are drawn by the parent UIElement,
			// do not draw it again.
		}
		#endregion

		#endregion //SubClassed Methods

		#region Initialize
		/// <summary>
		/// The parameter named parent is the item element that the strip is placed against, not
		/// this element's UIElement parent.
		/// </summary>
		internal void Initialize( ItemUIElement parent )
		{
			if ( null == parent )
				return;

			// With no drop item, both the rect and the stored position keep their previous values.
			if ( null == parent.Item.ExplorerBar.ItemDragDropInfo.DropItem )
				return;

			this.itemPosition = parent.Item.ExplorerBar.ItemDragDropInfo.DropPosition;
			switch( this.itemPosition )
			{
				case ItemPosition.First :
				{
					this.Rect = new Rectangle( parent.Rect.Left, parent.Rect.Top, parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				}
				case ItemPosition.Last :
				{
					// Example: an item Bottom of 150 with height 9 gives a top of 140, so the
					// strip covers rows 140 to 148.
					this.Rect = new Rectangle( parent.Rect.Left,
						parent.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT,
						parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				}
				case ItemPosition.Previous :
				{
					// 9 / 2 is 4 in integer division, so the top is Rect.Top - 5; an item top of
					// 100 gives a strip covering rows 95 to 103.
					this.Rect = new Rectangle( parent.Rect.Left,
						parent.Rect.Top - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2 - 1,
						parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				}
				case ItemPosition.Next :
				{
					// Straddles the bottom edge: an item Bottom of 150 gives a top of 146, so the
					// strip covers rows 146 to 154.
					this.Rect = new Rectangle( parent.Rect.Left,
						parent.Rect.Bottom - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2,
						parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				}
			}
		}
		#endregion // Initialize
    }
}
