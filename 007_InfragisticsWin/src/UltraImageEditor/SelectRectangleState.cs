/*
 * Implements rectangle selection for an image editor whose pixels are ARGB ints in int[x, y]
 * arrays. Dragging on the image marks an outline in the owner's ReversePixel grid; on mouse up the
 * selected pixels are lifted into copyImage, and workingImage becomes a copy of the image with
 * that area filled with the drawing back colour. Moving, resizing, flipping, rotating and
 * recolouring change copyImage or selectRect, and DrawCopyOnEditImage rebuilds the owner's
 * EditImage by laying copyImage over workingImage. CommitChanges records each finished step and
 * snapshots the original* fields, which Escape, Undo and the undo records use to restore the last
 * committed state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Edit state that runs the selection through the SelectionMode steps; mouse and key events
	/// arrive through the EditStateBase overrides.
	/// </summary>
	internal class SelectRectangleState : EditStateBase
	{
		#region SRSEditInfo Nested Class

		/// <summary>
		/// Undo record placed in EditInfo.AdditionInfo by PopulateEditInfo and read back by
		/// AfterEditInfoApplied; it holds the array references it is given, not copies.
		/// </summary>
		protected class SRSEditInfo
		{
			private int[,] copyImage;
			private int[,] workingImage;
			private Rectangle selectRect;

			public SRSEditInfo(int[,] copyImage, int[,] workingImage, Rectangle selectRect)
			{
				this.copyImage = copyImage;
				this.workingImage = workingImage;
				this.selectRect = selectRect;
			}

			public int[,] CopyImage
			{
				get { return this.copyImage; }
			}

			public int[,] WorkingImage
			{
				get { return this.workingImage; }
			}

			public Rectangle SelectRect
			{
				get { return this.selectRect; }
			}
		}

		#endregion //SRSEditInfo Nested Class

		#region Enums

		/// <summary>
		/// Mode of the selection. MouseDown, MouseUp and ShowMousedOverPixel switch on it, and
		/// DraggingSelection, MoveSelection and ResizeSelection last only while a mouse button is
		/// held.
		/// </summary>
		protected enum SelectionMode
		{
			NoSelection,
			DraggingSelection,
			Selection,
			MoveSelection,
			ResizeSelection
		}

		/// <summary>
		/// Where a point falls relative to the selection outline, as returned by GetPositionType;
		/// MouseDown maps it to a resize type and MouseMovePerRealPixel maps it to a cursor.
		/// </summary>
		internal enum PositionType
		{
			NewSelect,
			Move,
			SizeNSTop,
			SizeNSBottom,
			SizeWELeft,
			SizeWERight,
			SizeNWSETopLeft,
			SizeNWSEBottomRight,
			SizeNESWTopRight,
			SizeNESWBottomLeft
		}

		#endregion //Enums

		#region Private Vars

		/// <summary>
		/// Committed copy of workingImage, restored by Escape and Undo while a move or resize is in
		/// progress.
		/// </summary>
		protected int[,] originalWorkingImage = null;
		/// <summary>
		/// Image shown outside the selection, which DrawCopyOnEditImage copies into every pixel not
		/// covered by copyImage.
		/// </summary>
		protected int[,] workingImage = null;
		/// <summary>
		/// Selected pixels, sized to selectRect, except during a resize, where they keep their old
		/// size and are stretched on every draw.
		/// </summary>
		protected int[,] copyImage = null;
		/// <summary>
		/// Committed copy of copyImage; RotateLeft and RotateRight read from it rather than from
		/// copyImage.
		/// </summary>
		protected int[,] originalCopyImage = null;
		
		/// <summary>
		/// Committed selection rectangle; resize drags measure every edge from it rather than from
		/// the live rectangle.
		/// </summary>
		protected Rectangle originalSelectRect = Rectangle.Empty;
		protected Rectangle selectRect = Rectangle.Empty;

		private Cursor currentCursor = null;

		/// <summary>
		/// Edge or corner chosen in MouseDown and used by ShowMousedOverPixel while resizing.
		/// </summary>
		private UltraImageEditor.ResizeType resizeType;
		/// <summary>
		/// True while an OffsetSelection call has put off its commit until the next KeyUp.
		/// </summary>
		private bool isShifting = false;
		
		protected SelectionMode mode = SelectionMode.NoSelection;

		#endregion //Private Vars

		#region Constructor

		public SelectRectangleState( UltraImageEditor owner ) 
			: base ( owner )
		{
			this.isShifting = false;
			this.mode = SelectionMode.NoSelection;

			this.currentCursor = Cursors.Arrow;
		}

		#endregion //Constructor

		#region Base Class Overrides

		public override Cursor Cursor
		{
			get { return this.currentCursor; }
		}

		public override ImageEditMode EditMode
		{
			get { return ImageEditMode.SelectRectangle; }
		}


		/// <summary>
		/// Sets the current and committed fields to the restored snapshot together, so a later
		/// Escape or Undo goes back to this state and no further. The mode follows from whether the
		/// restored rectangle is empty.
		/// </summary>
		public override void AfterEditInfoApplied( EditInfo ei )
		{
			SRSEditInfo additionInfo = ei.AdditionInfo as SRSEditInfo;
			
			if (additionInfo != null)
			{
				this.originalCopyImage = this.copyImage = additionInfo.CopyImage;
				this.originalWorkingImage = this.workingImage = additionInfo.WorkingImage;
				this.originalSelectRect = this.selectRect = additionInfo.SelectRect;

				if ( this.selectRect != Rectangle.Empty )
					this.mode = SelectionMode.Selection;
				else
					this.mode = SelectionMode.NoSelection;
			}
		}

		/// <summary>
		/// Stores the current values as committed before the owner applies an edit record.
		/// </summary>
		public override void BeforeEditInfoApplied()
		{
			this.originalCopyImage = this.copyImage;
			this.originalWorkingImage = this.workingImage;
			this.originalSelectRect = this.selectRect;
		}

		/// <summary>
		/// With a button held, a drag in progress is dropped without a commit. Any other mode goes
		/// back to the committed copy, rectangle and working image and redraws them. isCancelled
		/// makes the next MouseUp skip its work and clear the flag. With no button held, the
		/// selection is dropped and committed.
		/// </summary>
		protected override void EscapeKeyPressed()
		{
			// mouse button is down, so cancel current action
			//
			if ( Control.MouseButtons != MouseButtons.None )
			{
				if ( mode == SelectionMode.DraggingSelection )
				{
					this.ResetSelection( false );
				}
				else
				{
					this.copyImage = this.originalCopyImage;
					this.selectRect = this.originalSelectRect;
					this.workingImage = this.originalWorkingImage;
					this.DrawCopyOnEditImage();
					
					this.mode = SelectionMode.Selection;
					this.owner.DarkRect = Rectangle.Empty;
				}

				this.isCancelled = true;
				this.owner.RepaintMagView();
			}
			// mouse button is not down, so just deselect selection
			//
			else
			{
				this.ResetSelection();
			}
		}

		/// <summary>
		/// Delete removes the floating selection, and every other key goes to the base state.
		/// </summary>
		public override void KeyDown( KeyEventArgs e )
		{
			Keys keyData = e.KeyData;

			if ( keyData == Keys.Delete )
				this.DeleteSelection();
			else
				base.KeyDown( e );
		}

		/// <summary>
		/// The release of any key commits an offset held back by OffsetSelection.
		/// </summary>
		public override void KeyUp( KeyEventArgs e )
		{
			if ( this.isShifting )
			{
				this.isShifting = false;
				this.CommitChanges();
			}
		}

		/// <summary>
		/// Only records the press point unless a selection exists. A new drag begins in
		/// ShowMousedOverPixel once the mouse moves with the button down in NoSelection mode.
		/// </summary>
		public override void MouseDown( Point virtualPosition )
		{
			this.mouseDownPosition = virtualPosition;
			
			// check if there is selection
			//
			if (this.mode == SelectionMode.Selection)
			{
				// make sure point is inside 
				//
				PositionType p = this.GetPositionType( this.owner.PointToClient( Control.MousePosition ) );

				if ( p == PositionType.NewSelect )
				{
					// A click outside the selection drops it without committing, and the mode
					// becomes NoSelection, so the next drag starts a new rectangle.
					this.ResetSelection(false);
				}
				// moving selection
				//
				else if (p == PositionType.Move)
				{
					this.mode = SelectionMode.MoveSelection;
					this.owner.DarkRect = this.selectRect;

					// if control key is down, make a backup of the image
					//
					if ( ( Control.ModifierKeys & Keys.Control ) != 0 )
						this.workingImage = (int[,]) this.owner.EditImage.Clone();
				}
				// sizing selection
				//
                else
                {
					// The resize type only records which handle was grabbed; ShowMousedOverPixel
					// does the geometry.
					this.mode = SelectionMode.ResizeSelection;

					switch( p ) 
					{
						case PositionType.SizeNESWBottomLeft:
							this.resizeType = UltraImageEditor.ResizeType.BottomLeftCorner;
							break;
						case PositionType.SizeNESWTopRight:
							this.resizeType = UltraImageEditor.ResizeType.TopRightCorner;
							break;
						case PositionType.SizeNSBottom:
							this.resizeType = UltraImageEditor.ResizeType.BottomCenter;
							break;
						case PositionType.SizeNSTop:
							this.resizeType = UltraImageEditor.ResizeType.TopCenter;
							break;
						case PositionType.SizeNWSEBottomRight:
							this.resizeType = UltraImageEditor.ResizeType.BottomRightCorner;
							break;
						case PositionType.SizeNWSETopLeft:
							this.resizeType = UltraImageEditor.ResizeType.TopLeftCorner;
							break;
						case PositionType.SizeWELeft:
							this.resizeType = UltraImageEditor.ResizeType.LeftCenter;
							break;
						case PositionType.SizeWERight:
							this.resizeType = UltraImageEditor.ResizeType.RightCenter;
							break;
					}
					
					// if control key is down, make a backup of the image
					//
					if ( ( Control.ModifierKeys & Keys.Control ) != 0 )
						this.workingImage = (int[,]) this.owner.EditImage.Clone();
				}
			}
		}

		/// <summary>
		/// Runs only when the gesture was not cancelled and every button has been released;
		/// otherwise it clears the cancel flag.
		/// </summary>
		public override void MouseUp( Point virtualPosition )
		{
			if ( this.isCancelled == false && Control.MouseButtons == MouseButtons.None )
			{
				// if moving, change the selectRect's location
				//
				if (this.mode == SelectionMode.MoveSelection) 
				{
					this.mode = SelectionMode.Selection;
					// During the drag the rectangle was only previewed through an offset, so the
					// full distance from the press point is applied here.
					this.selectRect.Offset(virtualPosition.X - this.mouseDownPosition.X,
						virtualPosition.Y - this.mouseDownPosition.Y);

					// If the moved selection no longer overlaps the image bounds, it is dropped,
					// and that commits.
					Rectangle visibleRect = new Rectangle(
						new Point(0, 0), 
						new Size(this.owner.EditImage.GetLength(0), this.owner.EditImage.GetLength(1)));
				
					// if selection rect is not visible anymore, reset selection rectangle
					//
					if (!visibleRect.IntersectsWith(this.selectRect))
						this.ResetSelection();

					// Commits only if the rectangle differs from the committed one, so a click on
					// the selection with no movement adds no step.
					this.CommitChangesIfSelectionMoved();
					this.owner.DarkRect = Rectangle.Empty;
				} 
				// if repositioning, stretch copyImage
				//
				else if (this.mode == SelectionMode.ResizeSelection)
				{
					this.mode = SelectionMode.Selection;
					// Makes copyImage the final size, so later draws outside ResizeSelection can
					// index it by selectRect directly.
					this.copyImage = StretchImage(this.selectRect.Size, this.copyImage);
					this.CommitChangesIfSelectionMoved();
				}
				// if dragging, change selectRect and make a copy of the image area selected
				//
				else if (this.mode == SelectionMode.DraggingSelection && 
					this.mouseDownPosition.X >= 0 && this.mouseDownPosition.X < this.owner.EditImage.GetLength(0) &&
					this.mouseDownPosition.Y >= 0 && this.mouseDownPosition.Y < this.owner.EditImage.GetLength(1))
				{
					// if drag has made a difference, 
					// make a copy of the working image and area selected and 
					// fill in the area selected with back color.
					//
					if (this.selectRect != Rectangle.Empty) 
					{
						// The rectangle was built from a press point inside the image and clamped
						// to it in SelectionDragged.
						this.mode = SelectionMode.Selection;

						// The pixels under the selection are copied out, and the same area of the
						// base image is filled with the back colour, so moving the selection
						// leaves background behind. For example, selectRect (2, 3, 4, 5) fills x
						// 2..5 and y 3..7.
						this.workingImage = (int[,]) this.owner.EditImage.Clone();
						this.copyImage = this.GetImagePortion(this.selectRect);
						// The fill loop is clamped to RealImage's dimensions as well as to zero.
						int right = Math.Min(this.selectRect.Right, this.owner.RealImage.GetLength(0));
						int bottom = Math.Min(this.selectRect.Bottom, this.owner.RealImage.GetLength(1));

						for (int x = Math.Max(0, this.selectRect.X); x < right; x++)
							for (int y = Math.Max(0, this.selectRect.Y); y < bottom; y++)
								this.workingImage[x, y] = this.owner.DrawingBackColor.ToArgb();
					} 
					// if select rect is empty, change selection mode to NO_SELECTION
					//
					else
						this.mode = SelectionMode.NoSelection;
					
					// Commits whether or not a rectangle was made, and then the outline marks in
					// ReversePixel are cleared.
					this.CommitChanges();

					// clear the set of flipped pixels
					//
					for (int i = 0; i < this.owner.ReversePixel.GetLength(0); i++)
						for (int j = 0; j < this.owner.ReversePixel.GetLength(1); j++)
							this.owner.ReversePixel[i, j] = false;
				}

				this.owner.RepaintMagView();
			}
			else
				this.isCancelled = false;
		}

		/// <summary>
		/// Records the committed state, not the live one, and sets ChangeState on the record.
		/// </summary>
		public override void PopulateEditInfo( EditInfo ei )
		{
			ei.AdditionInfo = new SRSEditInfo( this.originalCopyImage, this.originalWorkingImage, this.originalSelectRect );
			ei.ChangeState = true;
		}

		/// <summary>
		/// Cancels a gesture in progress and returns true; with no drag, move or resize under way
		/// it changes nothing and returns false.
		/// </summary>
		public override bool Undo()
		{
			if (this.mode == SelectionMode.DraggingSelection)
			{
				this.ResetSelection(false);
				
				// clear the set of flipped pixels
				//
				for (int i = 0; i < this.owner.EditImage.GetLength(0); i++)
					for (int j = 0; j < this.owner.EditImage.GetLength(1); j++)
						this.owner.ReversePixel[i, j] = false;
								
				// Keeps the MouseUp that ends this gesture from acting on it.
				this.isCancelled = true;
				
				return true;
			}
			else if (this.mode == SelectionMode.MoveSelection || this.mode == SelectionMode.ResizeSelection)
			{
				this.mode = SelectionMode.Selection;
				this.selectRect = this.originalSelectRect;
				this.copyImage = this.originalCopyImage;
				this.workingImage = this.originalWorkingImage;
				
				this.owner.DarkRect = Rectangle.Empty;
				
				this.DrawCopyOnEditImage();
				
				this.isCancelled = true;

				return true;
			}
			else
				return false;
		}

		public override void ShowMousedOverPixel( Point oldVirtualPosition, Point virtualPosition )
		{
			// mouse button is pressed
			//
			if ( Control.MouseButtons != MouseButtons.None )
			{
				if (this.isCancelled == false)
				{
					// if moving, 
					//
					if (this.mode == SelectionMode.MoveSelection)
					{
						// Both offsets are measured from the press point. Press at (10, 10),
						// previous point (12, 10) and current point (15, 11) give old (2, 0) and
						// new (5, 1). selectRect itself is only moved at MouseUp.
						Point totalMoveOldVP = new Point( 
							oldVirtualPosition.X - this.mouseDownPosition.X, 
							oldVirtualPosition.Y - this.mouseDownPosition.Y );

						Point totalMoveNewVP = new Point(
							virtualPosition.X - this.mouseDownPosition.X, 
							virtualPosition.Y - this.mouseDownPosition.Y);

						Rectangle newSelectRect = this.selectRect;
						newSelectRect.Offset( totalMoveNewVP );

						this.owner.DarkRect = newSelectRect;
						// Redraws the whole image with the copy shifted by the new offset over the
						// base image.
						this.DrawCopyOnEditImage( totalMoveNewVP );

						// repaint the old and new selection areas
						//
						this.RepaintVirtualRectangle( 
							Rectangle.FromLTRB( 
							this.selectRect.Left + totalMoveOldVP.X - 1, 
							this.selectRect.Top + totalMoveOldVP.Y - 1,
							this.selectRect.Right + totalMoveOldVP.X + 1, 
							this.selectRect.Bottom + totalMoveOldVP.Y + 1 ),
							true );

						this.RepaintVirtualRectangle( 
							Rectangle.FromLTRB( 
							this.selectRect.Left + totalMoveNewVP.X, 
							this.selectRect.Top + totalMoveNewVP.Y,
							this.selectRect.Right + totalMoveNewVP.X, 
							this.selectRect.Bottom + totalMoveNewVP.Y ),
							true );
			
						// notify owner that scribble has occured
						//
						this.owner.FireDuringImageEdit();
					}
						// if repositioning, set new select rect
						//
					else if (this.mode == SelectionMode.ResizeSelection)
					{
						// Each edge is computed from the committed rectangle plus the total
						// distance from the press point. Width and height stay at least 1, and a
						// moving left or top edge stops one pixel short of the opposite edge.
						// TopLeftCorner with original (10, 10, 20, 20) and a move of (25, -5)
						// gives X = min(35, 29) = 29, Y = 5, W = max(1, -5) = 1, H = 25.
						Point totalMove = new Point(
							virtualPosition.X - this.mouseDownPosition.X,
							virtualPosition.Y - this.mouseDownPosition.Y);

						switch( this.resizeType ) 
						{
							case UltraImageEditor.ResizeType.BottomCenter:
								this.selectRect.Height = Math.Max( 1, this.originalSelectRect.Height + totalMove.Y );	
								break;

							case UltraImageEditor.ResizeType.BottomLeftCorner:
								this.selectRect = new Rectangle( 
									Math.Min( this.originalSelectRect.X + totalMove.X, this.originalSelectRect.Right - 1 ),
									this.originalSelectRect.Y,
									Math.Max( 1, this.originalSelectRect.Width - totalMove.X ),
									Math.Max( 1, this.originalSelectRect.Height + totalMove.Y ) );
								break;

							case UltraImageEditor.ResizeType.BottomRightCorner:
								this.selectRect.Width = Math.Max( 1, this.originalSelectRect.Width + totalMove.X );
								this.selectRect.Height = Math.Max( 1, this.originalSelectRect.Height + totalMove.Y );	
								break;

							case UltraImageEditor.ResizeType.LeftCenter:
								this.selectRect = new Rectangle( 
									Math.Min( this.originalSelectRect.X + totalMove.X, this.originalSelectRect.Right - 1 ),
									this.originalSelectRect.Y, 
									Math.Max( 1, this.originalSelectRect.Width - totalMove.X ),
									this.originalSelectRect.Height );
								break;
							
							case UltraImageEditor.ResizeType.RightCenter:
								this.selectRect.Width = Math.Max( 1, this.originalSelectRect.Width + totalMove.X );
								break;

							case UltraImageEditor.ResizeType.TopCenter:
								this.selectRect = new Rectangle(
									this.originalSelectRect.X, 
									Math.Min( this.originalSelectRect.Y + totalMove.Y, this.originalSelectRect.Bottom - 1 ),
									this.originalSelectRect.Width, 
									Math.Max( 1, this.originalSelectRect.Height - totalMove.Y ) ); 
								break;

							case UltraImageEditor.ResizeType.TopLeftCorner:
								this.selectRect = new Rectangle( 
									Math.Min( this.originalSelectRect.X + totalMove.X, this.originalSelectRect.Right - 1 ), 
									Math.Min( this.originalSelectRect.Y + totalMove.Y, this.originalSelectRect.Bottom - 1 ), 
									Math.Max( 1, this.originalSelectRect.Width - totalMove.X ), 
									Math.Max( 1, this.originalSelectRect.Height - totalMove.Y ) );
								break;

							case UltraImageEditor.ResizeType.TopRightCorner:
								this.selectRect = new Rectangle( 
									this.originalSelectRect.X,
									Math.Min( this.originalSelectRect.Y + totalMove.Y, this.originalSelectRect.Bottom - 1 ),
									Math.Max( 1, this.originalSelectRect.Width + totalMove.X ),
									Math.Max( 1, this.originalSelectRect.Height - totalMove.Y ) );
								break;
						}

						// In ResizeSelection mode this stretches copyImage to the new size on each
						// move.
						this.DrawCopyOnEditImage();

						this.owner.RepaintMagView();
						
						// notify owner that scribble has occured
						//
						this.owner.FireDuringImageEdit();
					}
					// if dragging, 
					//
					else if (this.mouseDownPosition.X >= 0 && this.mouseDownPosition.X < this.owner.EditImage.GetLength(0) &&
						this.mouseDownPosition.Y >= 0 && this.mouseDownPosition.Y < this.owner.EditImage.GetLength(1))
					{
						// if set of flipped pixels was empty,
						// start the dragging rectangle sequence
						//
						if (this.mode == SelectionMode.NoSelection) 
						{
							// The first move with the button down after a press inside the image
							// starts the drag. It repaints a horizontal and a vertical line
							// through the point and the outline around the whole image.
							this.mode = SelectionMode.DraggingSelection;	

							// repaint the vertical and horizontal lines through the point
							//
							this.RepaintVirtualRectangle(
								Rectangle.FromLTRB(virtualPosition.X, 0, virtualPosition.X + 1, this.owner.EditImage.GetLength(1)), false);
							this.RepaintVirtualRectangle(
								Rectangle.FromLTRB(0, virtualPosition.Y, this.owner.EditImage.GetLength(0), virtualPosition.Y + 1), false);

							// repaint the outline around the whole image
							//
							this.RepaintVirtualRectangleOutline(
								Rectangle.FromLTRB(-1, -1, this.owner.EditImage.GetLength(0) + 1, this.owner.EditImage.GetLength(1) + 1));
						}
							// if a selection is already being dragged,
							// update the selection rectangle outline
							//
						else if (this.mode == SelectionMode.DraggingSelection)
						{
							// Later moves grow the rectangle from the press point.
							this.SelectionDragged(virtualPosition);
						}
					}
				}
			} 
			// mouse button is not pressed
			//
			else
			{
				// inflate the rect to ease comparison of mouse positition to selRect
				//
				Rectangle tSelectRect = Rectangle.Inflate(this.selectRect, 1, 1);
				
				// Without a button, pixels along the path are flipped while the cursor is outside
				// the selection widened by one pixel, or when nothing is selected. Moving from
				// outside into that area repaints the view.
				if (this.mode == SelectionMode.NoSelection || !tSelectRect.Contains(virtualPosition) ) 
				{
					this.ReversePixelsInLine(oldVirtualPosition, virtualPosition);
				} 
				else if (!tSelectRect.Contains(oldVirtualPosition))
				{
					this.owner.RepaintMagView();
				}
			}	
		}

		#endregion //Base Class Overrides

		#region Private/Internal Methods 

		/// <summary>
		/// Draws the copy at selectRect with no offset.
		/// </summary>
		private void DrawCopyOnEditImage()
		{
			this.DrawCopyOnEditImage(new Point(0, 0));
		}

		/// <summary>
		/// Clips the selection to the image before the hit test, so the handles of a rectangle that
		/// is partly off the image sit at its visible edges. On a 32×32 image, (-4, 5, 10, 10)
		/// becomes LTRB(0, 5, 6, 15).
		/// </summary>
		private PositionType GetPositionType( Point realPosition )
		{
			return this.GetPositionType(
				realPosition, 
				Rectangle.FromLTRB( 
					Math.Max( 0, this.selectRect.Left ),  
					Math.Max( 0, this.selectRect.Top ),
					Math.Min( this.owner.EditImage.GetLength(0), this.selectRect.Right ),
					Math.Min( this.owner.EditImage.GetLength(1), this.selectRect.Bottom ) ));
		}
		
		/// <summary>
		/// r gives only the size; the source offset is always selectRect's location, and the one
		/// caller passes selectRect. The rectangle's range depends on SelectionDragged having
		/// clamped it to the image.
		/// </summary>
		protected int[,] GetImagePortion(Rectangle r)
		{
			int[,] temp = new int[r.Width, r.Height];

			for (int i = 0; i < r.Width; i++)
				for (int j = 0; j < r.Height; j++)
					temp[i, j] = this.owner.EditImage[i + this.selectRect.X, j + this.selectRect.Y];

			return temp;
		}

		/// <summary>
		/// Rebuilds every pixel of EditImage, taking copyImage where selectRect shifted by the
		/// offset covers the pixel and workingImage elsewhere. With selectRect (4, 4, 3, 3) and
		/// offset (2, 0), pixel (7, 5) reads copyImage[1, 1]. Parts of the shifted copy outside the
		/// image are not drawn.
		/// </summary>
		protected virtual void DrawCopyOnEditImage(Point offsetFromSelectRect)
		{
			// stretch the copy image to the size of the selection rect
			//
			if (this.mode == SelectionMode.ResizeSelection)
			{
				// While resizing, copyImage keeps its pre-resize size until MouseUp, so it is
				// stretched to the current rectangle on every draw.
				int[,] newCopyImage = StretchImage(this.selectRect.Size, this.copyImage);
				
				for (int i = 0; i < this.workingImage.GetLength(0); i++)
				{
					for (int j = 0; j < this.workingImage.GetLength(1); j++)
					{
						if (this.selectRect.Contains(i - offsetFromSelectRect.X, j - offsetFromSelectRect.Y))
							this.owner.EditImage[i, j] = newCopyImage[(i - this.selectRect.X) - offsetFromSelectRect.X, 
								(j - this.selectRect.Y) - offsetFromSelectRect.Y];
						else
							this.owner.EditImage[i, j] = this.workingImage[i, j];
					}
				}
			}
			// apply selection to image
			//
			else
			{
				for (int i = 0; i < this.workingImage.GetLength(0); i++)
				{
					for (int j = 0; j < this.workingImage.GetLength(1); j++)
					{
						if (this.selectRect.Contains(i - offsetFromSelectRect.X, j - offsetFromSelectRect.Y))
							this.owner.EditImage[i, j] = 
								this.copyImage[(i - this.selectRect.X) - offsetFromSelectRect.X, 
								(j - this.selectRect.Y) - offsetFromSelectRect.Y];
						else
							this.owner.EditImage[i, j] = this.workingImage[i, j];
					}
				}
			}
		}
		
		/// <summary>
		/// Spans the press point and the current point with both included, clamped to the image. A
		/// press at (5, 8) and the current point (2, 3) give LTRB(2, 3, 6, 9), a 4×6 rectangle.
		/// </summary>
		protected virtual void SelectionDragged(Point virtualPosition)
		{
			// Since the mouse down position and mouse up position are so far away "VirtualPosition" & "mouseDownPosition",
			// get the smaller left and top, and the bigger right and bottom.
			// if at the top, left of the screen, limit the value to 0.

			//						    (right, top)
			//				(left,top)    _____
			//				      |      /  
			//					  |_____/
			//				(left, bottom)   (right, bottom)
			//
			int left	= Math.Max( 0, Math.Min(virtualPosition.X, mouseDownPosition.X) );
			int top		= Math.Max( 0, Math.Min(virtualPosition.Y, mouseDownPosition.Y) );
			int right	= Math.Min( this.owner.EditImage.GetLength(0), Math.Max(virtualPosition.X, mouseDownPosition.X) + 1 );
			int bottom	= Math.Min( this.owner.EditImage.GetLength(1), Math.Max(virtualPosition.Y, mouseDownPosition.Y) + 1 );

			// Kept so that the previous outline can be repainted.
			Rectangle prevSelectRect = this.selectRect;

			// create a new Rectangle that gets bigger as mouse is dragged
			//
			this.selectRect = Rectangle.FromLTRB(left, top, right, bottom);

			// add new flipped pixels to the set
			//
			for (int i = selectRect.Left; i < selectRect.Right; i++) 
			{
				// Marks the top and bottom rows, and below that the left and right columns, of the
				// new outline in ReversePixel. Marks from the earlier outline are cleared only
				// when the drag ends.
				this.owner.ReversePixel[i, selectRect.Top] = true;
				this.owner.ReversePixel[i, selectRect.Bottom - 1] = true;
			}

			for (int i = selectRect.Top; i < selectRect.Bottom; i++) 
			{
				this.owner.ReversePixel[selectRect.Left , i] = true;
				this.owner.ReversePixel[selectRect.Right - 1, i] = true;
			}

			// repaint the outlines of the new and previous selection rects
			this.RepaintVirtualRectangleOutline(selectRect);
			this.RepaintVirtualRectangleOutline(prevSelectRect);
		}

		/// <summary>
		/// Nearest-neighbour sampling at pixel centres, so the index always stays below the source
		/// size. Shrinking width 4 to 2 samples columns 1 and 3, and growing 2 to 4 samples 0, 0,
		/// 1, 1.
		/// </summary>
		protected static int[,] StretchImage(Size newSize, int[,] originalImage)
		{
			float w1 = originalImage.GetLength(0);
			float h1 = originalImage.GetLength(1);

			int[,] newImage = new int[newSize.Width, newSize.Height];

			// nearest neighbor sampling
			//
			for (int i = 0; i < newSize.Width; i++)
				for (int j = 0; j < newSize.Height; j++)
					newImage[i, j] = originalImage[(int)(w1 * (i + 0.5) / newSize.Width), (int)(h1 * (j + 0.5) / newSize.Height)];

			return newImage;
		}
		
		#endregion //Private/Internal Methods 

		#region Public Methods

		/// <summary>
		/// Replaces only exact ARGB matches, alpha included. copyImage is cloned first because
		/// after a commit originalCopyImage refers to the same array, and editing it in place would
		/// change the committed copy as well.
		/// </summary>
		public void ChangeColor(Color existingColor, Color newColor)
		{
			int existingColorInt = existingColor.ToArgb();
			int newColorInt = newColor.ToArgb();
			this.copyImage = (int[,]) this.copyImage.Clone();

			for (int i = 0; i < this.copyImage.GetLength(0); i++)
				for (int j = 0; j < this.copyImage.GetLength(1); j++)
					if (this.copyImage[i, j] == existingColorInt)
						this.copyImage[i, j] = newColorInt;

			this.DrawCopyOnEditImage();
			
			this.CommitChanges();
			
			this.RepaintVirtualRectangle(selectRect, false);
		}
	
		/// <summary>
		/// Has the owner record the step, then makes the current values the committed ones. Undo,
		/// Escape and the rotations read those committed values.
		/// </summary>
		public virtual void CommitChanges()
		{
			this.owner.CommitChanges();

			this.originalSelectRect = this.selectRect;
			this.originalWorkingImage = this.workingImage;
			this.originalCopyImage = this.copyImage;
		}

		/// <summary>
		/// Avoids recording a step when a move or resize ended where it began.
		/// </summary>
		public void CommitChangesIfSelectionMoved()
		{
			if (this.originalSelectRect != this.selectRect)
				this.CommitChanges();
		}
		
		/// <summary>
		/// The image returns to the base image, which holds the back-colour fill where a dragged
		/// selection came from, and the reset commits that.
		/// </summary>
		public void DeleteSelection()
		{
			if ( this.mode == SelectionMode.NoSelection )
				return;

			this.owner.EditImage = (int[,]) this.workingImage.Clone();

			this.ResetSelection();
		}

		/// <summary>
		/// temp is a clone only to get an array of the same size; every element is overwritten.
		/// With width 5, column 0 goes to column 4.
		/// </summary>
		public void FlipHorizontally()
		{
			int[,] temp = (int[,]) this.copyImage.Clone();

			for (int i = 0; i < this.copyImage.GetLength(0); i++)
				for (int j = 0; j < this.copyImage.GetLength(1); j++)
					temp[this.copyImage.GetLength(0) - 1 - i, j] = this.copyImage[i, j];

			this.copyImage = temp;
			
			this.DrawCopyOnEditImage();
			
			this.CommitChanges();
			this.RepaintVirtualRectangle(selectRect, false);
		}
		
		/// <summary>
		/// Mirrors the rows; with height 5, row 0 goes to row 4.
		/// </summary>
		public void FlipVertically()
		{
			int[,] temp = (int[,]) this.copyImage.Clone();
			
			for (int i = 0; i < this.copyImage.GetLength(0); i++)
				for (int j = 0; j < this.copyImage.GetLength(1); j++)
					temp[i, copyImage.GetLength(1) - 1 - j] = this.copyImage[i, j];
			
			this.copyImage = temp;
			
			this.DrawCopyOnEditImage();

			this.CommitChanges();
			
			this.RepaintVirtualRectangle(selectRect, false);
		}

		/// <summary>
		/// The outline lies one virtual pixel outside the rectangle, so the corner and side handles
		/// are tested at Left - 1, Right, Top - 1 and Bottom. A point on an outline but away from a
		/// handle, or anything inside, gives Move. Anything beyond the widened rectangle gives
		/// NewSelect.
		/// </summary>
		public PositionType GetPositionType(Point realPosition, Rectangle visibleSelectRect)
		{
			Point virtualPosition = this.owner.GetVirtualPosition( realPosition );

			// inflate rectangle to include selRect's outline
			//
			Rectangle tSelectRect = visibleSelectRect;
			tSelectRect.Inflate(1, 1);
					
			// see if mouse was pressed inside selection area.
			//
			if ( tSelectRect.Contains( virtualPosition ) )
			{
				// if pressed on line
				//
				if (virtualPosition.X == visibleSelectRect.Left - 1)
				{
					if (virtualPosition.Y == visibleSelectRect.Top - 1)
						return PositionType.SizeNWSETopLeft;
					else if (virtualPosition.Y == visibleSelectRect.Bottom)
						return PositionType.SizeNESWBottomLeft;
					else if ( realPosition.Y >= this.owner.GetRealYPixel( ( (float) visibleSelectRect.Top + (float) visibleSelectRect.Bottom - 1f ) / 2f ) + this.owner.PMagView.Location.Y &&
						      realPosition.Y < this.owner.GetRealYPixel( ( (float) visibleSelectRect.Top + (float) visibleSelectRect.Bottom + 1f ) / 2f ) + this.owner.PMagView.Location.Y )
						return PositionType.SizeWELeft;
				} 
				else if (virtualPosition.X == visibleSelectRect.Right)
				{
					if (virtualPosition.Y == visibleSelectRect.Top - 1)
						return PositionType.SizeNESWTopRight;
					else if (virtualPosition.Y == visibleSelectRect.Bottom)
						return PositionType.SizeNWSEBottomRight;
					else if ( realPosition.Y >= this.owner.GetRealYPixel( ( (float) visibleSelectRect.Top + (float) visibleSelectRect.Bottom - 1f ) / 2f ) + this.owner.PMagView.Location.Y &&
						realPosition.Y < this.owner.GetRealYPixel( ( (float) visibleSelectRect.Top + (float) visibleSelectRect.Bottom + 1f ) / 2f ) + this.owner.PMagView.Location.Y )
						return PositionType.SizeWERight;
				}
				else if ( virtualPosition.Y == visibleSelectRect.Top - 1 || virtualPosition.Y == visibleSelectRect.Bottom )
				{
					// The top and bottom handles use the same centre band across x, in real
					// pixels.
					if ( realPosition.X >= this.owner.GetRealXPixel( ( (float) visibleSelectRect.Left + (float) visibleSelectRect.Right - 1f ) / 2f ) + this.owner.PMagView.Location.X &&
						realPosition.X < this.owner.GetRealXPixel( ( (float) visibleSelectRect.Left + (float) visibleSelectRect.Right + 1f ) / 2f ) + this.owner.PMagView.Location.X  )
					{
						if (virtualPosition.Y == visibleSelectRect.Top - 1)
							return PositionType.SizeNSTop;
						else
							return PositionType.SizeNSBottom;
					}
				}

				// if not pressed on line, move selRect
				//
				return PositionType.Move;
			}

			return PositionType.NewSelect;
		}

		/// <summary>
		/// Keeps alpha and inverts each colour channel, so (255, 10, 20, 30) becomes (255, 245,
		/// 235, 225). The clone keeps the committed copy unchanged.
		/// </summary>
		public virtual void InvertColors()
		{
			this.copyImage = (int[,]) this.copyImage.Clone();
			for (int i = 0; i < copyImage.GetLength(0); i++)
			{
				for (int j = 0; j < copyImage.GetLength(1); j++)
				{
					Color col = Color.FromArgb( copyImage[i, j] );
					this.copyImage[i, j] = Color.FromArgb(col.A, 255 - col.R, 255 - col.G, 255 - col.B).ToArgb();
				}
			}

			this.DrawCopyOnEditImage();
			
			this.RepaintVirtualRectangle(selectRect, false);

			this.CommitChanges();
		}
		
		/// <summary>
		/// Updates the cursor only while no button is held, keeping it fixed during a gesture.
		/// Because the handle bands are in real pixels, this runs per real pixel rather than per
		/// virtual pixel.
		/// </summary>
		public void MouseMovePerRealPixel(Point virtualPosition, Point realPosition)
		{
			// check whether mouse button is down
			//
			if ( Control.MouseButtons == MouseButtons.None )
			{
				// if the selection is made, set cursor shaep
				//
				if (this.mode != SelectionMode.NoSelection)
				{
					switch ( this.GetPositionType( realPosition ) )
					{
						case PositionType.NewSelect:
							this.currentCursor = Cursors.Arrow;
							break;
							
						case PositionType.Move:
							this.currentCursor = Cursors.SizeAll;
							break;

						case PositionType.SizeWELeft:
						case PositionType.SizeWERight:
							this.currentCursor = Cursors.SizeWE;
							break;

						case PositionType.SizeNSTop:
						case PositionType.SizeNSBottom:
							this.currentCursor = Cursors.SizeNS;
							break;

						case PositionType.SizeNESWTopRight:
						case PositionType.SizeNESWBottomLeft:
							this.currentCursor = Cursors.SizeNESW;
							break;
							
						case PositionType.SizeNWSETopLeft:
						case PositionType.SizeNWSEBottomRight:
							this.currentCursor = Cursors.SizeNWSE;
							break;
					}

					return;
				}

				this.currentCursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Moves the selection and repaints the union of the committed and new rectangles, widened
		/// by one. With waitForKeyUp, originalSelectRect stays at the last committed place until
		/// KeyUp commits, so that union covers the whole offset since then.
		/// </summary>
		public void OffsetSelection(Point offset, bool waitForKeyUp)
		{
			this.selectRect.Offset( offset );

			this.DrawCopyOnEditImage();

			// make a rectangle in which drawing has to be done.
			//
			this.RepaintVirtualRectangle( 
				Rectangle.Inflate( Rectangle.Union( this.originalSelectRect, this.selectRect ), 1, 1 ), 
				false );

			if ( waitForKeyUp )
				this.isShifting = true;
			else
				this.CommitChanges();
		}

		public void ResetSelection()
		{
			this.ResetSelection( true );
		}
		
		/// <summary>
		/// Clears the selection but leaves EditImage as it is, so any floating pixels stay drawn
		/// where they were. Escape, drag cancels and clicks outside the selection pass false.
		/// </summary>
		public virtual void ResetSelection(bool commitChanges)
		{
			this.mode = SelectionMode.NoSelection;
			this.selectRect = Rectangle.Empty;
			this.copyImage = null;

			this.currentCursor = Cursors.Arrow;

			if ( commitChanges )
				this.CommitChanges();
			
			this.owner.RepaintMagView();
		}

		/// <summary>
		/// Rotates the committed copy anti-clockwise: a W×H copy becomes H×W, and source (i, j)
		/// goes to (j, W - 1 - i). The rectangle keeps its top-left corner and swaps width and
		/// height.
		/// </summary>
		public virtual void RotateLeft()
		{
			// rotate the copy image
			//
			this.copyImage = new int[this.originalCopyImage.GetLength(1), this.originalCopyImage.GetLength(0)];
			
			for (int i = 0; i < this.originalCopyImage.GetLength(0); i++)
				for (int j = 0; j < this.originalCopyImage.GetLength(1); j++)
					this.copyImage[j, this.originalCopyImage.GetLength(0) - 1  - i] = this.originalCopyImage[i, j];

			this.selectRect = new Rectangle( selectRect.Location, new Size( selectRect.Height, selectRect.Width ) );
			
			this.DrawCopyOnEditImage();

			// rotate the selection rect
			//
			this.RepaintVirtualRectangle(
				Rectangle.Inflate(this.originalSelectRect, 1, 1), false);

			this.CommitChanges();

			this.RepaintVirtualRectangle(
				Rectangle.Inflate(this.selectRect, 1, 1), false);
		}
		
		/// <summary>
		/// Rotates clockwise: source (i, j) goes to (H - 1 - j, i). The repaint order is the same
		/// as in RotateLeft.
		/// </summary>
		public virtual void RotateRight()
		{
			// rotate the copy image
			//
			this.copyImage = new int[this.originalCopyImage.GetLength(1), this.originalCopyImage.GetLength(0)];
			
			for (int i = 0; i < this.originalCopyImage.GetLength(0); i++)
				for (int j = 0; j < this.originalCopyImage.GetLength(1); j++)
					this.copyImage[this.originalCopyImage.GetLength(1) - 1  - j, i] = this.originalCopyImage[i, j];

			this.selectRect = new Rectangle( selectRect.Location, new Size( selectRect.Height, selectRect.Width ) );

			this.DrawCopyOnEditImage();

			// rotate the selection rect
			//
			this.RepaintVirtualRectangle(
				Rectangle.Inflate(this.originalSelectRect, 1, 1), false);

			this.CommitChanges();
			
			this.RepaintVirtualRectangle(
				Rectangle.Inflate(this.selectRect, 1, 1), false);
		}

		/// <summary>
		/// The pasted bitmap is placed at the origin, at its own size, over an unchanged copy of
		/// the current image, and is committed right away as a selection.
		/// </summary>
		public void SetPasteImage(Bitmap image)
		{
			this.workingImage = (int[,]) this.owner.EditImage.Clone();
			this.copyImage = UltraImageEditor.ConvertBitmapToIntMatrix(image);

			this.selectRect = new Rectangle(new Point(0,0), image.Size);
			this.mode = SelectionMode.Selection;

			this.DrawCopyOnEditImage();

			this.CommitChanges();

			this.RepaintVirtualRectangle(selectRect, false);
		}

		#endregion //Public Methods

		#region Properties

		/// <summary>
		/// Returns null when there is no selection rectangle, even if the copy array is still set.
		/// </summary>
		public int[,] CopyImage
		{
			get 
			{ 
				if (this.selectRect == Rectangle.Empty)
					return null;
				
				return this.copyImage; 
			}

			set { this.copyImage = value; }
		}

		public bool IsSelectionMade
		{
			get { return this.mode != SelectionMode.NoSelection; }
		}

		/// <summary>
		/// Setting the rectangle also sets the mode: Selection, or NoSelection for Rectangle.Empty.
		/// </summary>
		public Rectangle SelectRect
		{
			get { return this.selectRect; }
			set 
			{ 
				this.selectRect = value; 
				
				if ( this.selectRect == Rectangle.Empty )
					this.mode = SelectionMode.NoSelection;
				else
					this.mode = SelectionMode.Selection;
			}
		}

		/// <summary>
		/// False while dragging or moving; during a move the owner's DarkRect marks the selection
		/// instead.
		/// </summary>
		public bool ShouldDrawSelectRect
		{
			get { return mode == SelectionMode.Selection || mode == SelectionMode.ResizeSelection; }
		}

		#endregion //Properties
	} 
}
