using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Base for the editor's tool states; the owner routes keyboard and mouse input here and each
	/// state decides when to preview, cancel and commit.
	/// </summary>
	internal abstract class EditStateBase
	{
		protected bool isCancelled;
		protected Point mouseDownPosition;
		protected UltraImageEditor owner;

		public EditStateBase(UltraImageEditor owner)
		{
			this.isCancelled = false;
			this.owner = owner;
		}

		public virtual void AfterEditInfoApplied(EditInfo ei)
		{
			
		}

		public virtual void BeforeEditInfoApplied()
		{
			
		}

		public virtual void KeyDown(KeyEventArgs e)
		{
			//if there is an active drawing, cancel it and reset the edit image
			if (e.KeyData == Keys.Escape)
			{
				// The edit image is reset before the state reacts, so any preview drawn since the
				// last commit is discarded even if the state itself does nothing.
				this.owner.ResetEditImage();
				this.EscapeKeyPressed();
				this.owner.UpdateCursor();
			}
		}

		public virtual void KeyUp(KeyEventArgs e)
		{
		
		}

		public virtual void MouseDown(Point virtualPosition)
		{
			
		}

		public virtual void MouseMove(Point virtualPosition)
		{
			
		}

		/// <summary>
		/// The commit waits until every button is up, so releasing one of two held buttons does not
		/// commit. isCancelled is cleared here so the next press starts fresh.
		/// </summary>
		public virtual void MouseUp(Point virtualPosition)
		{
			//if the left and right mouse buttons are up
			if (Control.MouseButtons == MouseButtons.None)
			{
                if (!this.isCancelled)
                {
                    this.owner.CommitChanges();
                }

				this.isCancelled = false;
			}
		}

		public virtual void PopulateEditInfo(EditInfo ei)
		{
			// Overrides that add their own data should call this last, as ChooseHotSpotState does.
			ei.ChangeState = true;
		}

		public abstract bool Undo();

		public virtual void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
		{
			
		}

		protected virtual void EscapeKeyPressed()
		{
			// Escape only cancels while a button is held; with no button down there is nothing to
			// cancel, and the reset in KeyDown is enough.
			if (Control.MouseButtons != MouseButtons.None)
			{
				this.isCancelled = true;
				this.owner.ResetEditImage();
				this.owner.RepaintMagView();
				this.owner.FireDuringImageEdit();
			}
		}

		protected void RepaintRealRectangle(System.Drawing.Rectangle r)
		{
			Rectangle intersectedRectangle = r;
        
			this.owner.PMagView.Invalidate(intersectedRectangle);
			this.owner.PMagView.Update();
		
		}

		/// <summary>
		/// Converts virtual image coordinates to screen coordinates at the rectangle's edges. For
		/// example, with padEdges true, a virtual rectangle whose corners map to screen
		/// (10,10)-(20,20) is invalidated as (9,9)-(21,21).
		/// </summary>
		protected void RepaintVirtualRectangle(System.Drawing.Rectangle r, bool padEdges)
		{
			//sometimes the built-in rounding of the GetRealXPixel and GetRealYPixel functions cause
			//static, so those functions are called at the 
			//extent of the rectangle in repaint and then the rectangle is padded if padEdges is true
			//if padEdges is false then the rectangle is not padded (this is for when small rectangles
			//are being repainted so that we can use XOR to hide the lines)
			
			
			int EdgePadding;
			
			//if padEdges is true, then the EdgePadding is one pixel tall
			if (padEdges)
			{
				EdgePadding = 1;
			}
			else 
			{
				EdgePadding = 0;
			}
				     
            this.RepaintRealRectangle( Rectangle.FromLTRB(this.owner.GetRealXPixel(r.Left) - EdgePadding, 
								this.owner.GetRealYPixel((float)r.Top) - EdgePadding, 
								this.owner.GetRealXPixel(r.Right) + EdgePadding, 
								this.owner.GetRealYPixel((float)r.Bottom) + EdgePadding) );
    	
		}

		protected void RepaintVirtualRectangleOutline(Rectangle r)
		{
			// Repaints the four one-pixel edges separately so the interior is not invalidated. The
			// top and bottom strips skip the corners already covered by the side strips.
			this.RepaintVirtualRectangle(Rectangle.FromLTRB(r.Left, r.Top, r.Left + 1, r.Bottom), false);
			this.RepaintVirtualRectangle(Rectangle.FromLTRB(r.Right - 1, r.Top, r.Right, r.Bottom), false);
			this.RepaintVirtualRectangle(Rectangle.FromLTRB(r.Left + 1, r.Top, r.Right - 1, r.Top + 1), false);
			this.RepaintVirtualRectangle(Rectangle.FromLTRB(r.Left + 1, r.Bottom - 1, r.Right - 1, r.Bottom), false);
		}

		protected void ReversePixelsInLine(Point oldVirtualPosition, Point virtualPosition)
		{
			if (this.owner.IsMouseOverBlowUp)
			{
				for (int x = 0; x < this.owner.ReversePixel.GetLength(0); x++)
				{
					for (int y = 0; y < this.owner.ReversePixel.GetLength(1); y++)
					{
						/*Has a value of true along the vertical and horizontal lines through
						 * virtualPosition (except at virtualPosition itself) - has a value of
						 * false everywhere else*/
                        this.owner.ReversePixel[x, y] = (x == virtualPosition.X) ^ (y == virtualPosition.Y);
					}
				}
			}

			/*Repaint the full-height columns between the old and the new mouse x-position,
				including the column directly under the mouse pointer*/
			this.RepaintVirtualRectangle(Rectangle.FromLTRB(Math.Min(virtualPosition.X, oldVirtualPosition.X), 0, Math.Max(virtualPosition.X, oldVirtualPosition.X) + 1, this.owner.EditImage.GetLength(1)), false);


			/*Repaint the full-width rows between the old and the new mouse y-position,
				including the row directly under the mouse pointer*/
            this.RepaintVirtualRectangle(Rectangle.FromLTRB(0, Math.Min(virtualPosition.Y, oldVirtualPosition.Y), this.owner.EditImage.GetLength(0), Math.Max(virtualPosition.Y, oldVirtualPosition.Y)+ 1), false);

		}

		public virtual Cursor Cursor
		{
			get
			{
				return Cursors.Arrow;
			}
		}

		public abstract ImageEditMode EditMode
		{
			get;
		}
	}
}
