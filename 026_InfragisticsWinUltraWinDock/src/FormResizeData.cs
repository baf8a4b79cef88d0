using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Shared;
namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// This is an internal class which used by the UltraDockManager to track the properties when performing a resize.
	/// </summary>
	class FormResizeData
	{
		#region Private Members

		private BorderEdge edge;
		private Rectangle rectOriginalRect = Rectangle.Empty;

		private Point lastPoint = Point.Empty;
		private Point previousPoint = Point.Empty;

		private Rectangle lastRect = Rectangle.Empty;
		private Form frm = null;
		private bool resizeInProgress = false;
		/// <summary>
		/// These defaults apply only until StartResize, which replaces all three with values for
		/// that drag.
		/// </summary>
		private bool resizeWhileDragging = SystemInformation.DragFullWindows;
		private Size		minSize				= SystemInformation.MinWindowTrackSize;
		private Size		maxSize				= SystemInformation.MaxWindowTrackSize;
		
		private IAsyncResult lastAsyncResult = null;

		#endregion Private Members

		#region Constructor
		internal FormResizeData(Form frm)
		{
			if (frm == null) throw new ArgumentNullException(SR.GetString("LE_V2_Exception_30"));
			this.frm = frm;
		}
		#endregion Constructor

		#region Methods

		#region private methods

		private void DrawReversibleFrame(Rectangle oldRect, Rectangle newRect)
		{
			// When the system shows full window contents while dragging, the form itself is moved
			// and no outline frame is drawn.
			if (this.resizeWhileDragging)
				return;

			// This is a reversible frame, so drawing the same rectangle twice erases it. Passing
			// Rectangle.Empty as the old or new rectangle only draws or only erases.
			NativeWindowMethods.DrawReversibleFrame(newRect, 4, oldRect);
		}

		private Rectangle CalculateNewRect(Point pt)
		{
			// A point equal to the previous one returns the last rectangle unchanged and steps
			// previousPoint back, so a repeated position does not add its difference twice.
			if (this.previousPoint == pt)
			{
				this.previousPoint = this.lastPoint;
				return this.lastRect;
			}

			// Differences are measured from lastPoint, which is stored after clamping. Movement
			// past a size limit therefore has to be undone before the window grows or shrinks
			// again.
			int horzDiff = pt.X - lastPoint.X;
			int vertDiff = pt.Y - lastPoint.Y;
			Rectangle rect = lastRect;
			bool fBottomSideResize = false;
			bool fRightSideResize = false;

			if ( horzDiff == 0 && vertDiff == 0 )
				return this.lastRect;

			// Vertical and horizontal are handled separately, so the corner edges fall into both
			// switches.
			switch (edge)
			{
				case BorderEdge.Bottom:
				case BorderEdge.BottomLeft:
				case BorderEdge.BottomRight:
					fBottomSideResize = true;
					rect.Height += vertDiff;

					break;
				case BorderEdge.Top:
				case BorderEdge.TopLeft:
				case BorderEdge.TopRight:
					// Moving the top edge shifts Y and shrinks Height by the same amount, so the
					// bottom edge stays fixed.
					rect.Y += vertDiff;
					rect.Height -= vertDiff;

					break;
			}

			switch (edge)
			{
				case BorderEdge.Left:
				case BorderEdge.TopLeft:
				case BorderEdge.BottomLeft:
					rect.X += horzDiff;
					rect.Width -= horzDiff;

					break;
				case BorderEdge.Right:
				case BorderEdge.TopRight:
				case BorderEdge.BottomRight:
					fRightSideResize = true;
					rect.Width += horzDiff;

					break;
			}

			// The effective minimum is the larger of the passed limit and the form's MinimumSize.
			// The form's MaximumSize lowers the maximum only when it is non-zero.
			Size adjustedMin = this.minSize;
			Size adjustedMax = this.maxSize;

			if (adjustedMin.Width < this.frm.MinimumSize.Width)
				adjustedMin.Width = this.frm.MinimumSize.Width;

			if (adjustedMin.Height < this.frm.MinimumSize.Height)
				adjustedMin.Height = this.frm.MinimumSize.Height;

			if (adjustedMax.Height > this.frm.MaximumSize.Height)
			{
				if (this.frm.MaximumSize.Height > 0)
					adjustedMax.Height = this.frm.MaximumSize.Height;
			}

			if (adjustedMax.Width > this.frm.MaximumSize.Width)
			{
				if (this.frm.MaximumSize.Width > 0)
					adjustedMax.Width = this.frm.MaximumSize.Width;
			}

			// Fixed problem calulcating the restricted size for floating windows.
			//
			// In cases where the min and max sizes are the same (which can be caused when
			// the Size property is set on a FloatingWindow), we don't fully account for the 
			// caption, margins, and border around the window. The call to BeginInvoke is what 
			// resizes the form. If the borders and caption account for the width of the minimum
			// width, then we end up resizing the the window to an invalid size. For example,
			// setting the Size property to 100x100 resulting in a non-resizable window that is
			// something less 100 pixels in each dimension.
			//
			if ( adjustedMax.Width < adjustedMin.Width && adjustedMax.Width > 0 )
				adjustedMax.Width = adjustedMin.Width;

			if ( adjustedMax.Height < adjustedMin.Height && adjustedMax.Height > 0 )
				adjustedMax.Height = adjustedMin.Height;

			// When clamping, pt is corrected as well as rect, so the next difference starts from
			// the clamped edge. For example, with a minimum height of 100 and a bottom drag down
			// to 90, pt.Y moves down by 10 and the height becomes 100. A top drag moves rect.Y up
			// by 10 instead, so the bottom stays put.
			if (rect.Height < adjustedMin.Height)
			{
				if (fBottomSideResize)
					pt.Y += adjustedMin.Height - rect.Height;
				else
				{
					pt.Y -= adjustedMin.Height - rect.Height;
					rect.Y -= adjustedMin.Height - rect.Height;
				}

				rect.Height = adjustedMin.Height;
			}
			else if (rect.Height > adjustedMax.Height && adjustedMax.Height > 0)
			{
				if (fBottomSideResize)
					pt.Y += adjustedMax.Height - rect.Height;
				else
				{
					pt.Y -= adjustedMax.Height - rect.Height;
					rect.Y -= adjustedMax.Height - rect.Height;
				}

				rect.Height = adjustedMax.Height;
			}

			// Width clamping follows the same rule: a right-edge drag corrects only pt.X, while a
			// left-edge drag also moves rect.X so the right edge stays fixed.
			if (rect.Width < adjustedMin.Width)
			{
				if (fRightSideResize)
					pt.X += adjustedMin.Width - rect.Width;
				else
				{
					pt.X -= adjustedMin.Width - rect.Width;
					rect.X -= adjustedMin.Width - rect.Width;
				}

				rect.Width = adjustedMin.Width;
			}
			else if (rect.Width > adjustedMax.Width && adjustedMax.Width > 0)
			{
				if (fRightSideResize)
					pt.X += adjustedMax.Width - rect.Width;
				else
				{
					pt.X -= adjustedMax.Width - rect.Width;
					rect.X -= adjustedMax.Width - rect.Width;
				}

				rect.Width = adjustedMax.Width;
			}

			// These two points are updated only on a real change, which the repeated-point check
			// above relies on.
			this.previousPoint = this.lastPoint;
			this.lastPoint = pt;
			return rect;
		}

		#endregion private methods

		#region public methods

		/********************************************
		 *	These methods allow the implementing
		 *	Form to handle the Window messages and
		 *	determine whether a resize is in the 
		 *	correct direction.
		 ********************************************/
 
		internal bool StartResize(Point pt, BorderEdge edge, Size minSize, Size maxSize)
		{
			// Starting a new resize while one is running cancels the old one first, returning the
			// form to its original bounds.
			if (this.resizeInProgress)
				this.EndResize(pt, true);

			// We cannot resize without a border
			//
			if (edge == BorderEdge.None)
				return false;

			this.resizeInProgress = true;

			this.edge = edge;
			
			// The starting bounds are kept so a canceled resize can restore them exactly.
			this.lastRect = this.rectOriginalRect = frm.Bounds;
			this.previousPoint = this.lastPoint = pt;
			this.maxSize = maxSize;
			this.minSize = minSize;
			this.resizeWhileDragging = SystemInformation.DragFullWindows;
			
			// If the form is resized while dragging then the frame was
			// bring drawn at the original location until the drag resize
			// is complete.
			//
			// Draw the original location interms of the new size.
			this.DrawReversibleFrame( Rectangle.Empty, this.rectOriginalRect );
			
			
			return true;
		}

		internal void ProcessMouseMove(Point pt)
		{
			if (!this.resizeInProgress)
				return;

			Rectangle rect = this.CalculateNewRect(pt);

			this.DrawReversibleFrame(this.lastRect, rect);
			this.lastRect = rect;
			if (this.resizeWhileDragging)
			{
				// At most one bounds update is queued at a time. Moves that arrive while one is
				// pending only update lastRect, and the next update picks that up.
				if (this.lastAsyncResult == null || this.lastAsyncResult.IsCompleted)
					this.lastAsyncResult = this.frm.BeginInvoke(new MethodInvoker(this.UpdateBounds));
			}
		}

		private void UpdateBounds()
		{
			// A queued update that runs after the resize has ended does nothing, so it cannot
			// overwrite the final or restored bounds.
			if (this.frm == null || !this.resizeInProgress)
			{
				return;
			}

			this.frm.Bounds = this.lastRect;
			this.frm.Update();
			// DoEvents processes pending messages, so mouse messages can re-enter ProcessMouseMove
			// during this call.
			Application.DoEvents();
		}

		internal void EndResize(Point pt, bool canceled)
		{
			// Undo the last drawing
			if (this.resizeInProgress)
			{
				// The last frame is erased and the in-progress flag is cleared before the bounds
				// change, so any queued UpdateBounds call is skipped.
				this.DrawReversibleFrame(this.lastRect, Rectangle.Empty);

				this.resizeInProgress = false;

				if (!canceled)
				{
					// The final rectangle is clamped the same way as during the drag. The point is
					// used only when the resize is not canceled, which is why callers pass
					// Point.Empty when they cancel.
					Rectangle rect = this.CalculateNewRect(pt);
					this.frm.Bounds = rect;
					this.frm.Update();
				}
				else
				{
					this.frm.Bounds = this.rectOriginalRect;
					this.frm.Update();
				}
			}
		}

		/// <summary>
		/// Calls to this method are compiled only when OUTPUT_RESIZE_DATA is defined; otherwise the
		/// compiler removes them, arguments included.
		/// </summary>
		[Conditional("OUTPUT_RESIZE_DATA")]
		private void Output(string message, params object[] variables)
		{
		}
		#endregion public methods

		#endregion Methods
	}

}
