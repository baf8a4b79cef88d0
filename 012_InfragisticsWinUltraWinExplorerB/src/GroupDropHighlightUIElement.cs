/*
 * Draws the red marker showing where a dragged group will be dropped. The group area creates or
 * reuses this element for the group flagged as the drop highlight and calls Initialize. Initialize
 * reads the drop position from the explorer bar's drag-drop info and sizes the element as a thin
 * strip at that group's top, its bottom, or the boundary with a neighbour. DrawForeground then
 * paints arrows and a line into that strip, choosing the shape from the same stored position, so
 * Initialize must run before the element is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinExplorerBar;


using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement derived class that draws the group drop highlight.
	/// </summary>
	public class GroupDropHighlightUIElement : UIElement
	{
		/// <summary>
		/// Holds the drop position taken in Initialize; if Initialize returns early, the earlier
		/// value and Rect are left as they were.
		/// </summary>
		private ItemPosition GroupPosition = ItemPosition.Next;
		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of GroupDropHighlightUIElement.
		/// </summary>
		/// <param name="parent">The group area element that holds this element.</param>
		/// <param name="groupElement">The group element the drop highlight is positioned at.</param>
		public GroupDropHighlightUIElement( GroupAreaUIElement parent, GroupUIElement groupElement ) : base( parent ) 
		{
			// Sizing in the constructor gives the element its rect before the group area adds it
			// to its child elements.
			this.Initialize( groupElement );
		}
		#endregion //Constructor

		/// <summary>
		/// For drawing the foreground.
		/// Draws the red arrows and line marking the drop position.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// A new brush and pen are made on each paint and disposed after the switch.
			Brush b = new SolidBrush( Color.Red );
			Pen p = new Pen( Color.Red );
			Point[] points = new Point[3];
			// Previous and Next use 4; First and Last change it to 7. Example for Previous with
			// drawRect left 0 and top 10: the top-left triangle is (0,10), (0,14), (8,14), and the
			// line runs along y = 14.
			int arrowSize = 4;
			Rectangle drawRect = drawParams.ElementDrawingRect;
			switch( this.GroupPosition )
			{
				// Previous and Next share one shape because Initialize centres the strip on a
				// group edge, so the arrows point inward from both the top and bottom corners.
				case ItemPosition.Previous:
				case ItemPosition.Next:
					//Bottom 2 arrows and left one first
					points[0] = new Point( drawRect.Left, drawRect.Bottom );
					points[1] = new Point( drawRect.Left, drawRect.Bottom - arrowSize );
					points[2] = new Point( drawRect.Left + arrowSize*2, drawRect.Bottom - arrowSize - 1 );
					drawParams.Graphics.FillPolygon( b, points );
					points[0] = new Point( drawRect.Right, drawRect.Bottom );
					points[1] = new Point( drawRect.Right, drawRect.Bottom - arrowSize );
					points[2] = new Point( drawRect.Right - arrowSize*2, drawRect.Bottom - arrowSize - 1 );
					drawParams.Graphics.FillPolygon( b, points );
					//draw line between the first set of arrows
					drawParams.Graphics.DrawLine( p, drawRect.Left, drawRect.Top + arrowSize, drawRect.Right - 1, drawRect.Top + arrowSize );
					//Now do it all over again with the second set of arrows
					points[0] = new Point( drawRect.Left, drawRect.Top );
					points[1] = new Point( drawRect.Left, drawRect.Top + arrowSize );
					points[2] = new Point( drawRect.Left + arrowSize*2, drawRect.Top + arrowSize );
					drawParams.Graphics.FillPolygon( b, points );
					points[0] = new Point( drawRect.Right, drawRect.Top );
					points[1] = new Point( drawRect.Right, drawRect.Top + arrowSize );
					points[2] = new Point( drawRect.Right - arrowSize*2, drawRect.Top + arrowSize );
					drawParams.Graphics.FillPolygon( b, points );
					drawParams.Graphics.DrawLine( p, drawRect.Left, drawRect.Top + arrowSize, drawRect.Right - 1, drawRect.Top + arrowSize );
					break;
				// First marks the group's top edge, with triangles in both top corners and a line
				// along the top row.
				case ItemPosition.First:
					arrowSize = 7;
					//Top triangle set
					points[0] = new Point( drawRect.Left, drawRect.Top );
					points[1] = new Point( drawRect.Left, drawRect.Top + arrowSize );
					points[2] = new Point( drawRect.Left + arrowSize + 1, drawRect.Top );
					drawParams.Graphics.FillPolygon( b, points );
					points[0] = new Point( drawRect.Right - 1, drawRect.Top );
					points[1] = new Point( drawRect.Right - 1, drawRect.Top + arrowSize );
					points[2] = new Point( drawRect.Right - arrowSize - 1, drawRect.Top );
					drawParams.Graphics.FillPolygon( b, points );
					drawParams.Graphics.DrawLine( p, drawRect.Right - 1, drawRect.Top, drawRect.Right - 1, drawRect.Top + arrowSize - 1 );
					drawParams.Graphics.DrawLine( p, drawRect.Left, drawRect.Top, drawRect.Right - 1, drawRect.Top );
					break;
				// Last mirrors First at the bottom, using Bottom - 1 as the last painted row.
				case ItemPosition.Last:
					arrowSize = 7;
					//Bottom triangle set
					points[0] = new Point( drawRect.Left, drawRect.Bottom - 1 );
					points[1] = new Point( drawRect.Left, drawRect.Bottom - arrowSize - 1 );
					points[2] = new Point( drawRect.Left + arrowSize + 1, drawRect.Bottom - 1 );
					drawParams.Graphics.FillPolygon( b, points );
					points[0] = new Point( drawRect.Right - 1, drawRect.Bottom - 1 );
					points[1] = new Point( drawRect.Right - 1, drawRect.Bottom - arrowSize - 1 );
					points[2] = new Point( drawRect.Right - arrowSize - 1, drawRect.Bottom - 1 );
					drawParams.Graphics.FillPolygon( b, points );
					drawParams.Graphics.DrawLine( p, drawRect.Right - 1, drawRect.Bottom - 1, drawRect.Right - 1, drawRect.Bottom - arrowSize );
					drawParams.Graphics.DrawLine( p, drawRect.Left, drawRect.Bottom - 1, drawRect.Right - 1, drawRect.Bottom - 1 );
					break;
			}
			b.Dispose();
			p.Dispose();
		}

		internal void Initialize( GroupUIElement groupElement )
		{
			if ( null == groupElement )
				return;
			
			// Without a drop group there is nothing to mark, so Rect and position stay unchanged.
			if ( null == groupElement.Group.ExplorerBar.GroupDragDropInfo.DropGroup )
				return;	

			this.GroupPosition = groupElement.Group.ExplorerBar.GroupDragDropInfo.DropPosition;

			switch ( this.GroupPosition )
			{
				case ItemPosition.First:
					// First gives a strip of DROP_HIGHLIGHT_HEIGHT starting at the group's top.
					this.Rect = new Rectangle( groupElement.Rect.Left, groupElement.Rect.Top, 
						groupElement.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				case ItemPosition.Last:
					// Last makes the strip end on the group's last pixel row, Bottom - 1.
					this.Rect = new Rectangle( groupElement.Rect.Left, groupElement.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT, 
						groupElement.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				case ItemPosition.Previous:						
					// Previous centres the strip on the group's top edge. In explorer bar style
					// with spacing, it is moved up by half the spacing so it lies in the gap.
					// Example: top 100 and spacing 6 give 100 - DROP_HIGHLIGHT_HEIGHT / 2 - 3,
					// using integer division.
					this.Rect = new Rectangle( groupElement.Rect.Left, groupElement.Rect.Top - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2, 
						groupElement.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					if ( groupElement.ExplorerBar.IsExplorerBarStyle && groupElement.ExplorerBar.GroupSpacingResolved > 0 )
						this.Rect = new Rectangle( this.Rect.Left, this.Rect.Top - groupElement.ExplorerBar.GroupSpacingResolved / 2,
							this.Rect.Width, this.Rect.Height );
					break;
				case ItemPosition.Next:
					// Next centres the strip on the last pixel row and moves it down by half the
					// group spacing, so it lands in the gap below the group.
					this.Rect = new Rectangle( groupElement.Rect.Left, groupElement.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT /2, 
						groupElement.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					if ( groupElement.ExplorerBar.IsExplorerBarStyle && groupElement.ExplorerBar.GroupSpacingResolved > 0 )
						this.Rect = new Rectangle( this.Rect.Left, this.Rect.Top + groupElement.ExplorerBar.GroupSpacingResolved / 2,
							this.Rect.Width, this.Rect.Height );
					break;					
			}
		}

		#region DrawBackColor

		/// <summary>
		/// For drawing the back color. Don't need it since the items cover the entire area.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor
	}
}
