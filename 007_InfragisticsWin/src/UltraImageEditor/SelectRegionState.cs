using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Summary description for SelectRegionState.
	/// </summary>
	internal class SelectRegionState : SelectRectangleState
	{
		/// <summary>
		/// One segment of the drag polygon, kept with its lower-Y end first so the scanline fill
		/// can start it at MinY and walk down to MaxY.
		/// </summary>
		private class Edge : System.IComparable
		{
			private int minY;
			private int maxY;
			private double xWithMinY;
			private double slope;
		
			public Edge( Point p1, Point p2 )
			{
				// For a horizontal edge the end with the smaller X is taken as the start, so
				// XWithMinY is its left end.
				if ( p1.Y < p2.Y || 
					( p1.Y == p2.Y && p1.X < p2.X ) )
				{
					this.minY = p1.Y;
					this.maxY = p2.Y;
					this.xWithMinY = p1.X;
				}
				else
				{
					this.minY = p2.Y;
					this.maxY = p1.Y;
					this.xWithMinY = p2.X;
				}

				// A vertical edge (equal X) divides by zero and gives an infinite slope, so 1 /
				// Slope is 0 and X stays fixed down the scanlines. A horizontal edge gives a slope
				// of 0.
				this.slope = 1.0 * ( p1.Y - p2.Y ) / ( p1.X - p2.X );
			}

			/// <summary>
			/// Edges sort by MinY first, then by the X at MinY. The X difference is truncated, so
			/// edges less than one pixel apart compare as equal.
			/// </summary>
			public int CompareTo( object obj )
			{
				Edge other = (Edge)obj;

				int result = this.minY - other.minY;
				if ( result == 0 )
					result = (int)( this.xWithMinY - other.xWithMinY );

				return result;
			}

			public int MaxY
			{
				get
				{
					return this.maxY;
				}
			}
			public int MinY
			{
				get
				{
					return this.minY;
				}
			}
			public double Slope
			{
				get
				{
					return this.slope;
				}
			}
			public double XWithMinY
			{
				get
				{
					return this.xWithMinY;
				}
				// The fill advances this value by 1 / Slope for each scanline, so after the first
				// row it holds the X at the current row and not at MinY.
				set
				{ 
					this.xWithMinY = value; 
				}
			}
		}

		/// <summary>
		/// One flag per pixel of the edit image. The fill and the outline loops index it with image
		/// coordinates, so it must be at least as large as EditImage.
		/// </summary>
		private bool[,] pixelSelected;
		private System.Collections.Generic.List<System.Drawing.Point> selectionDragPoints;
		
		/// <summary>
		/// Object referencing class with selection tool states
		/// </summary>
		public SelectRegionState( UltraImageEditor owner ) : base( owner )
		{
			this.pixelSelected = new bool[16, 16];

			this.selectionDragPoints = new System.Collections.Generic.List<Point>();
		}

		/// <summary>
		/// Draws the given image on the image depending on which pixels are selected
		/// </summary>
		/// <param name="offsetFromSelectRect"></param>
		protected override void DrawCopyOnEditImage( Point offsetFromSelectRect )
		{
			// Selected pixels take the copied content shifted by the selection origin and the drag
			// offset. For example, with selectRect.X = 3 and offset 2, pixel x = 7 reads copy
			// column 2.
			for ( int x = 0; x < this.workingImage.GetLength(0); ++x )
				for ( int y = 0; y < this.workingImage.GetLength(1); ++y )
				{
					if ( this.pixelSelected[x, y] )
						this.owner.EditImage[x, y] = this.copyImage[x - this.selectRect.X - offsetFromSelectRect.X,
																	y - this.selectRect.Y - offsetFromSelectRect.Y];
					else
						this.owner.EditImage[x, y] = this.workingImage[x, y];
				}
		}

		public override void ResetSelection( bool commitChanges )
		{
			for ( int x = 0; x < this.pixelSelected.GetLength(0); ++x )
				for ( int y = 0; y < this.pixelSelected.GetLength(1); ++y )
					this.pixelSelected[x, y] = false;

			base.ResetSelection( commitChanges );

		}

		public override void RotateLeft()
		{
			// Rotation maps from a snapshot, because writing in place would overwrite flags that
			// are still to be read.
			bool[,] oldData = (bool[,])this.pixelSelected.Clone();

			for ( int x = 0; x < this.pixelSelected.GetLength(0); ++x )
				for ( int y = 0; y < this.pixelSelected.GetLength(1); ++y )
					this.pixelSelected[x, y] = false;

			// Each selected column becomes a row within the same left/top origin. For example,
			// with a rect at (2,3) of width 4, pixel (5,3) moves to (2,3).
			for ( int x = this.selectRect.Left; x < this.selectRect.Right; ++x )
				for ( int y = this.selectRect.Top; y < this.selectRect.Bottom; ++y )
					this.pixelSelected[
						(y - this.selectRect.Top ) + this.selectRect.Left,
						(this.selectRect.Top   + this.selectRect.Right  - 1 - x)] = oldData[x, y];

			base.RotateLeft();
		}

		public override void RotateRight()
		{
			// This maps the whole array rather than only the selection rectangle, so it only stays
			// inside bounds when the array is square.
			bool[,] oldData = (bool[,])this.pixelSelected.Clone();

			for ( int x = 0; x < this.pixelSelected.GetLength(0); ++x )
				for ( int y = 0; y < this.pixelSelected.GetLength(1); ++y )
					this.pixelSelected[this.pixelSelected.GetLength(1) - 1 - y,x] = oldData[x,y];

			base.RotateRight();
		}
	
		/// <summary>
		/// Adds the given virtual position to the drag points and rebuilds the selected region from them
		/// </summary>
		#region SelectionDragged
		protected override void SelectionDragged(Point virtualPosition)
		{
			// clip the virtual points to the size of the bitmap
			this.selectionDragPoints.Add( 
				new Point(
					Math.Max(0,
					         Math.Min(virtualPosition.X,
					         this.owner.EditImage.GetLength(0) - 1)),
					Math.Max(0,
					         Math.Min(virtualPosition.Y,
					         this.owner.EditImage.GetLength(1) - 1)) ) );

			// The region is rebuilt from every stored point on each mouse move, so the cost grows
			// with the length of the drag.
			this.CreateSelectionAreaFromDragPoints();

			// The bounds come from the filled pixels, not from the raw points.
			this.selectRect = this.GetBoundingRectangle();
			this.owner.RepaintMagView();
		}

		/// <summary>
		/// Sets the bool value for each pixel in the reverseImage.  If the value for a given pixel is true, it should be painted "reversed"
		/// when painting the rubber band selection
		/// </summary>
		private void CreateSelectionAreaFromDragPoints()
		{
			// emtpy out the old pixels
			if ( this.pixelSelected.GetLength(0) != this.owner.EditImage.GetLength(0) ||
				 this.pixelSelected.GetLength(1) != this.owner.EditImage.GetLength(1) )
				this.pixelSelected = new bool[this.owner.EditImage.GetLength(0), this.owner.EditImage.GetLength(1)];
			for ( int x = 0; x < this.pixelSelected.GetLength(0); ++x )
				for ( int y = 0; y < this.pixelSelected.GetLength(1); ++y )
					this.pixelSelected[x, y] = false;

			// Consecutive points are joined and then the path is closed from the first point back
			// to the last. With one point, every segment is just that point.
			bool [,] outlinePoints = new bool[this.owner.EditImage.GetLength(0), this.owner.EditImage.GetLength(1)];
			for ( int pts = 0; pts < this.selectionDragPoints.Count - 1; ++pts )
			{
				SelectRegionState.SetOutlinePoints( 
							 this.selectionDragPoints[pts], 
							 this.selectionDragPoints[pts + 1],
							 ref outlinePoints );
			}

			SelectRegionState.SetOutlinePoints( 
						 this.selectionDragPoints[0], 
						 this.selectionDragPoints[this.selectionDragPoints.Count - 1],
						 ref outlinePoints );

			for ( int x = 0; x < outlinePoints.GetLength(0); ++x )
			{
				for ( int y = 0; y < outlinePoints.GetLength(1); ++y )
				{
					// The outline, not the filled area, is what is painted reversed as the rubber
					// band.
					this.owner.ReversePixel[x, y] = outlinePoints[x, y];
				}
			}

			this.SetSelectedPixels( outlinePoints );
		}

		/// <summary>
		/// Returns the bounding rectangle of the selectedPixels
		/// </summary>
		/// <returns></returns>
		private Rectangle GetBoundingRectangle()
		{
			// The starting values are beyond any real pixel. If nothing is selected, the result is
			// a rectangle with negative size starting at the array size.
			int left   = this.pixelSelected.GetLength(0),
				right  = 0, 
				top    = this.pixelSelected.GetLength(1), 
				bottom = 0;

			for ( int x = 0; x < this.pixelSelected.GetLength(0); ++x )
			{
				for ( int y = 0; y < this.pixelSelected.GetLength(1); ++y )
				{
					if ( this.pixelSelected[x,y] )
					{
						left   = Math.Min( left, x );
						right  = Math.Max( right, x );
						top    = Math.Min( top, y );
						bottom = Math.Max( bottom, y );
					}
				}
			}
			// Right and bottom are inclusive pixel indices, so 1 is added to each to get exclusive
			// rectangle edges.
			return Rectangle.FromLTRB( left, top, right + 1, bottom + 1 );
		}
	
		/// <summary>
		/// Determines which points should be drawn for a line drawn from firstPt to secondPt
		/// It draws the line on a bitmap to determine this information
		/// </summary>
		/// <param name="firstPt"></param>
		/// <param name="secondPt"></param>
		/// <param name="outlinePoints"></param>
		private static void SetOutlinePoints (Point firstPt, Point secondPt, ref bool[,] outlinePoints)
		{
			// lines whose delta.width and delta.height are at most 1 only need their end points set,
			// so we need to manually set the pixels that are changed
			if ( Math.Abs(firstPt.X - secondPt.X) > 1 || Math.Abs(firstPt.Y - secondPt.Y) > 1 )
			{
				// convert the line drawn into a bitmap
				Rectangle rect = Rectangle.FromLTRB( 
					Math.Min(firstPt.X, secondPt.X),
					Math.Min(firstPt.Y, secondPt.Y),
					Math.Max(firstPt.X, secondPt.X) + 1,
					Math.Max(firstPt.Y, secondPt.Y) + 1 );

				// The bitmap covers the line's bounding box inclusively. For example, a line from
				// (2,5) to (6,5) gives a 5x1 bitmap.
				Bitmap bitmap = new Bitmap( rect.Width, rect.Height );
				Graphics graphics = Graphics.FromImage( bitmap );

				// The background is cleared to white so that only pixels touched by the pen match
				// the black ARGB value tested below.
				graphics.Clear( Color.White );

				Point newFirstPt = firstPt;
				newFirstPt.Offset( -rect.Left, -rect.Top );

				Point newSecondPt = secondPt;
				newSecondPt.Offset( -rect.Left, -rect.Top );
				graphics.DrawLine( Pens.Black, newFirstPt, newSecondPt );

				graphics.Dispose();
				
				int [,] colorData = UltraImageEditor.ConvertBitmapToIntMatrix( bitmap );
				Size newSize = bitmap.Size;
 				bitmap.Dispose();
				bitmap = null;

				int blackColor = Color.Black.ToArgb();

				// go through the color data, looking for black pixels
				for ( int x = 0; x < newSize.Width; ++x )
				{
					for ( int y = 0; y < newSize.Height; ++y )
					{
						if ( colorData[x, y] == blackColor )
						{
							// Bitmap coordinates are shifted back to image coordinates by adding
							// the box origin.
							outlinePoints[x + rect.Left, y + rect.Top] = true;
						}
						
					}
				}
			}
			else
			{
				outlinePoints[firstPt.X, firstPt.Y] = true;
				outlinePoints[secondPt.X, secondPt.Y] = true;
			}
		}
	
		/// <summary>
		/// Determines which pixels are selected based on the given outlinePoints.  This method uses a polygon fill technique
		/// </summary>
		/// <param name="outlinePoints"></param>
		private void SetSelectedPixels( bool [,] outlinePoints )
		{
			System.Collections.Generic.List<Edge> allEdges = new System.Collections.Generic.List<Edge>();
	
			// we will use the active edge table algorithm
			// create a list of edges and place them in order of minY
			for ( int i = 0; i < this.selectionDragPoints.Count - 1; ++i )
				allEdges.Add( new Edge( this.selectionDragPoints[i],
										this.selectionDragPoints[i+1] ) );
			
			// don't forget to add the last edge!
			if ( this.selectionDragPoints[0] != this.selectionDragPoints[this.selectionDragPoints.Count - 1] )
				allEdges.Add( new Edge( this.selectionDragPoints[0],
										this.selectionDragPoints[this.selectionDragPoints.Count - 1] ) );


			// we need to take special consideration if only 1 or 2 points were inserted
			if ( allEdges.Count == 0 )
				allEdges.Add( new Edge( this.selectionDragPoints[0],
										this.selectionDragPoints[0] ) );

			allEdges.Sort( );

			// remove duplicate horizontal edges
			double lastMinY = -1;
			// After sorting, a horizontal edge that starts on the same row as an earlier edge is
			// dropped, so a horizontal run does not add extra crossings that break the pairing.
			for ( int i = 0; i < allEdges.Count; ++i )
			{
				Edge currentEdge = (Edge)allEdges[i];
				if ( currentEdge.MinY == lastMinY )
				{
					// remove duplicate horizontal edges
					if ( currentEdge.Slope == 0 )
					{
						allEdges.RemoveAt(i);
						--i;
					}
				}
				else
					lastMinY = currentEdge.MinY;
			}
		
			Edge smallestEdge = (Edge)allEdges[0];

			int scanLine = smallestEdge.MinY;

			// any edges that have been placed in this list will be placed in order of intersection with the current scanline
			List<Edge> activeEdgeTable = new List<Edge>();
			// The scanline is compared with the image's height dimension, as it indexes the Y
			// coordinate.
			while ( scanLine < this.owner.EditImage.GetLength(1) )
			{
				int counter;
				Edge currentEdge;

				// place all edges whose minY = scanLine in the ActiveEdgeTable
				for ( counter = 0; counter < allEdges.Count; --counter, ++counter )
				{
					currentEdge = (Edge)allEdges[counter];
					if ( currentEdge.MinY != scanLine )
						break;

					activeEdgeTable.Add( currentEdge );
					allEdges.RemoveAt( counter );
				}
			
				// resort by XwithMinY
				activeEdgeTable.Sort( delegate( Edge a, Edge b ) { return a.XWithMinY.CompareTo( b.XWithMinY ); } );

				currentEdge = null;
				counter = 0;

				// select pairs of pixels and everything between them until we cannot pair any more
				while ( counter < activeEdgeTable.Count )
				{
					Edge firstEdge = activeEdgeTable[counter++];

					if ( counter < activeEdgeTable.Count )
					{
						Edge secondEdge = activeEdgeTable[counter++];

						for ( int x = (int)Math.Round( firstEdge.XWithMinY );
							  x <= (int)Math.Round(secondEdge.XWithMinY);
							  ++x )
						{
							this.pixelSelected[x, scanLine] = true;
						}
					}
					else
						this.pixelSelected[(int)Math.Round( firstEdge.XWithMinY ), scanLine] = true;
				}

				++scanLine;
			
				// remove any edges whose maxY = scanLine and update the XWithMinY for all of the other edges
				for ( int i = 0; i < activeEdgeTable.Count; ++i )
				{
					Edge activeEdge = (Edge)activeEdgeTable[i];
					// An edge is kept through its MaxY row and dropped once the scanline passes
					// it.
					if ( activeEdge.MaxY < scanLine )
					{
						activeEdgeTable.RemoveAt( i );
						--i;
					}
					else
						activeEdge.XWithMinY += 1 / activeEdge.Slope;
				}
			}
		}

		/// <summary>
		/// Draws a dark line around the selected region
		/// </summary>
		/// <param name="grfx"></param>
		public void DrawDarkLinesAroundSelection( Graphics grfx )
		{
			Pen pen;
		
			// The outline is red while the selection is being dragged and black otherwise.
			if ( this.mode == SelectRectangleState.SelectionMode.DraggingSelection )
				pen = new Pen( Color.Red, 2 );
			else
				pen = new Pen( Color.Black, 2 );

			for ( int x = 0; x < this.owner.EditImage.GetLength(0); ++x )
			{
				for ( int y = 0; y < this.owner.EditImage.GetLength( 1 ); ++y )
				{
					int left = this.owner.GetRealXPixel( x );
					int right = this.owner.GetRealXPixel( x + 1 );
					int top = this.owner.GetRealYPixel( y );
					int bottom = this.owner.GetRealYPixel( y + 1 );


					if ( this.pixelSelected[x, y] )
					{
						// for each unselected surrounding pixel, we want to draw a line that encompasses the selected bounds
						if ( x == 0 || !this.pixelSelected[x-1, y] )
							grfx.DrawLine( pen, left, top, left, bottom ); // left vertical line

						if ( x == this.owner.EditImage.GetLength(0) - 1 || !this.pixelSelected[x+1, y] )
							grfx.DrawLine( pen, right, top, right, bottom ); // right vertical line

						if ( y == 0 || !this.pixelSelected[x, y-1] )
							grfx.DrawLine( pen, left, top, right, top ); // top horizontal line

						if ( y == this.owner.EditImage.GetLength(1) - 1 || !this.pixelSelected[x, y+1] )
							grfx.DrawLine( pen, left, bottom, right, bottom ); // bottom horizontal line
					
					}
				}
			}

			pen.Dispose();
		}
		#endregion //SelectionDragged
	}
}
