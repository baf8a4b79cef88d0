using System;
using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A UIElment-derived class used to display a resize handle for a navigation pane flyout.
	/// </summary>
	public class FlyoutResizeHandleUIElement : DropDownResizeHandleUIElement
	{
		/// <summary>
		/// The fixed dimensions of the resize handle.
		/// </summary>
		public static readonly Size elementSize = new Size(12, 12);

		/// <summary>
		/// Initializes a new <see cref="FlyoutResizeHandleUIElement"/> instance.
		/// </summary>
		/// <param name="parent"></param>
		public FlyoutResizeHandleUIElement(UIElement parent)
			: base(parent)
		{
		}

		#region Base Class Overrides

		#region Initialize

		/// <summary>
		/// Invoked by the framework to allow the element to initialize itself any additional properties 
		/// that might not have been set when Position was invoked but may affect the size of the element.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			ControlUIElementBase controlElement = this.ControlElement;
			// Either the control element or its control may be missing. In that case the handle
			// keeps whatever size limits the base class set.
			UltraExplorerBar explorerBar = null == controlElement ? null : controlElement.UltraControl as UltraExplorerBar;

			if (null != explorerBar)
			{
				Size minSize = explorerBar.NavigationPaneFlyoutMinimumSizeResolved;
				Size maxSize = explorerBar.NavigationPaneFlyoutMaximumSizeResolved;

				// Because we're using the MinimumSize/MaximumSize properties to size the 
				// resize handle, we first need to verify that the minimum size is LE
				// the maximum size and vice-versa.
				//
				int elementMinWidth = minSize.Width;
				int elementMaxWidth = maxSize.Width;
				int elementMinHeight = minSize.Height;
				int elementMaxHeight = maxSize.Height;

				// Clamps min to max so the handle never gets a minimum above its maximum. Example:
				// min 300x200 and max 250x400 give min 250x200 and max 250x400.
				elementMinWidth = Math.Min(elementMinWidth, elementMaxWidth);
				elementMinHeight = Math.Min(elementMinHeight, elementMaxHeight);

				elementMaxWidth = Math.Max(elementMaxWidth, elementMinWidth);
				elementMaxHeight = Math.Max(elementMaxHeight, elementMinHeight);

				this.MaximumSize = new Size(elementMaxWidth, elementMaxHeight);
				this.MinimumSize = new Size(elementMinWidth, elementMinHeight);
			}
		}
		#endregion // Initialize

		#region Class-Specific Overrides

		/// <summary>
		/// Called to draw the element's foreground.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle imgRect = drawParams.ElementDrawingRectInsideBorders;
			Graphics g = drawParams.Graphics;

			Point ptBegin = Point.Empty;
			Point ptEnd = Point.Empty;

			int width;

			// Left to right, each line runs from bottom-left to top-right with a +4 step. Right to
			// left mirrors the lines and uses a -4 step. Example: with a 12x12 rect at (0,0), the
			// lines start at x = 0, 4 and 8.
			if (!drawParams.RightToLeft)
			{
				ptBegin = new Point(imgRect.Left, imgRect.Bottom);
				ptEnd = new Point(imgRect.Right, imgRect.Top);
				width = 4;
			}
			else
			{
				ptBegin = new Point(imgRect.Right, imgRect.Bottom);
				ptEnd = new Point(imgRect.Left, imgRect.Top);
				width = -4;
			}

			// Draw three diagonal lines in the grab handle
			//
			g.DrawLine(SystemPens.WindowText, ptBegin, ptEnd);
			ptBegin.Offset(width, 0);
			ptEnd.Offset(width, 0);
			g.DrawLine(SystemPens.WindowText, ptBegin, ptEnd);
			ptBegin.Offset(width, 0);
			ptEnd.Offset(width, 0);
			g.DrawLine(SystemPens.WindowText, ptBegin, ptEnd);
		}

		/// <summary>
		/// Called to draw a solid BackColor background
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Called to draw an image background for the element
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion // Class Specific Overrides

		#region Adjustment-Related Overrides

		/// <summary>
		/// Returns true if the specified point is within the adjustable
		/// area of a uielement
		/// </summary>
		/// <param name="point">Point to test</param>
		/// <returns>True if the point is within the adjustable area of the UI element</returns>
		public override bool PointInAdjustableArea(Point point)
		{
			Rectangle drawingRectInsideBorders = this.DrawingRectInsideBorders;

			// grabHandleRect is refreshed before the containment test, so it tracks the current
			// rect even when false is returned.
			this.grabHandleRect = drawingRectInsideBorders;

			// No genuine adjustable area if the point isn't even in this element's drawing rectangle.
			//
			if (!drawingRectInsideBorders.Contains(point))
				return false;

			// Translate the point into coordinates within the drawing rectangle:
			//		1) the left edge at 0, 
			//		2) the bottom edge at 0 and 
			//		3) grow as we move upwards, rightwards
			//
			Point relPoint = point;
			// The point is made relative to the left edge, with Y measured upward from the bottom
			// edge.
			relPoint.X -= drawingRectInsideBorders.Left;
			// The point counts as adjustable only below the diagonal, where rise/run < 1. Example:
			// 9 right and 3 up gives 0.33, so it is adjustable; 3 right and 9 up gives 3.0, so it
			// is not. When X <= 0 the slope is 1.0, which is never adjustable.
			relPoint.Y = drawingRectInsideBorders.Bottom - relPoint.Y;

			if (this.RightToLeftResolved)
				relPoint.X = drawingRectInsideBorders.Right - relPoint.X;

			// Calculate the slope of the line we'll test against.
			//
			double slope = relPoint.X > 0 
				? (double)relPoint.Y / (double)relPoint.X 
				: 1.0;

			// If the slope is less than 1, then this point is within the area we'll
			// treat as an adjustable area.
			//
			return slope < 1.0;
		}

		/// <summary>
		/// Called after the resize operation has completed. If not overridden, nothing is done with this notification.
		/// </summary>
		/// <param name="delta">Represents the number of pixels that the coordinates of the UI element have changed due to the adjustment.</param>
		public override void OnElementAdjusted(Point delta)
		{
			base.OnElementAdjusted(delta);

			UltraExplorerBar explorerBar = this.ExplorerBar;

			// The drop shadow is refreshed to fit the flyout's new size once the resize is done.
			if (null != explorerBar)
				explorerBar.NavigationPaneExpansionManager.UpdateDropShadow();
		}

		/// <summary>
		/// Called when the start of an element adjustment is detected.
		/// </summary>
		/// <param name="isUpDownAdjustment">True if this is an Up/Down (i.e., Y-axis) adjustment.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">True if the initial Up/Down adjustment position was inside the bottom border of the adjusted element.</param>
		/// <param name="isLeftRightAdjustment">True if this is an Left/Right (i.e., X-axis) adjustment.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">True if the initial Left/Right adjustment position was inside the right border of the adjusted element.</param>
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
			base.OnElementAdjustmentStart(isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder);

			UltraExplorerBar explorerBar = this.ExplorerBar;

			// The start of a resize passes true. The completed and aborted paths use the
			// parameterless call.
			if (null != explorerBar)
				explorerBar.NavigationPaneExpansionManager.UpdateDropShadow(true);
		}

		/// <summary>
		/// Called when the element adjustment is interrupted due to the resize process
		/// encountering a control whose <see cref="ElementSizingSupport"/> property is set to SizingSupport.ExcludeFromResizeOperations.
		/// </summary>
		public override void OnElementAdjustmentAborted()
		{
			base.OnElementAdjustmentAborted();

			UltraExplorerBar explorerBar = this.ExplorerBar;

			// An aborted resize refreshes the shadow the same way a completed one does.
			if (null != explorerBar)
				explorerBar.NavigationPaneExpansionManager.UpdateDropShadow();
		}

		#endregion // Adjustment-Related Overrides

		#endregion // Base Class Overrides

		#region Properties

		/// <summary>
		/// Gets the <see cref="UltraExplorerBar"/> control with which the element is associated.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get 
			{ 
				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}

		#endregion // Properties
	}
}
