#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An element whose width or height the user changes by dragging one of its borders. A
	/// drag starts on a mouse down in the adjustable area of a border, draws an adjustment bar
	/// that follows the mouse within the range the element gives, and ends by applying the
	/// distance moved.
	/// </summary>
	public abstract class AdjustableUIElement : UIElement
	{
		#region Private Members

		private const int DefaultAdjustableExtent = 3;

		private readonly bool supportsLeftRightAdjustments;
		private readonly bool supportsUpDownAdjustments;

		private bool isAdjusting;
		private bool isUpDownAdjustment;
		private bool isLeftRightAdjustment;
		private Point startPoint;
		private Point currentDelta;
		private UIElementAdjustmentRangeParams range;
		private Rectangle drawnUpDownBar = Rectangle.Empty;
		private Rectangle drawnLeftRightBar = Rectangle.Empty;

		/// <summary>
		/// True if the height is dragged by its bottom border, false by its top. Hit testing
		/// sets it; the drag is measured from that border.
		/// </summary>
		protected bool initialUpDownAdjustmentPointInBottomBorder = true;

		/// <summary>
		/// True if the width is dragged by its right border, false by its left. Hit testing
		/// sets it; the drag is measured from that border.
		/// </summary>
		protected bool initialLeftRightAdjustmentPointInRightBorder = true;

		#endregion Private Members

		#region Events

		/// <summary>
		/// Raised after a drag of the element has been applied.
		/// </summary>
		public event UIElementAdjustedEventHandler ElementAdjusted;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="supportsLeftRightAdjustments">True if the width can be dragged.</param>
		/// <param name="supportsUpDownAdjustments">True if the height can be dragged.</param>
		protected AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ) : base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns true if the width can be dragged.
		/// </summary>
		protected virtual bool SupportsLeftRightAdjustments
		{
			get { return this.supportsLeftRightAdjustments; }
		}

		/// <summary>
		/// Returns true if the height can be dragged.
		/// </summary>
		protected virtual bool SupportsUpDownAdjustments
		{
			get { return this.supportsUpDownAdjustments; }
		}

		/// <summary>
		/// Returns true if the element can be dragged at all.
		/// </summary>
		public override bool Adjustable
		{
			get { return this.SupportsLeftRightAdjustments || this.SupportsUpDownAdjustments; }
		}

		/// <summary>
		/// The width of the band along a border in which a drag starts.
		/// </summary>
		protected virtual int AdjustableExtent
		{
			get { return DefaultAdjustableExtent; }
		}

		/// <summary>Returns true if the height is dragged from the top border.</summary>
		protected virtual bool SupportsUpDownAdjustmentsFromTopBorder
		{
			get { return false; }
		}

		/// <summary>Returns true if the height is dragged from the bottom border.</summary>
		protected virtual bool SupportsUpDownAdjustmentsFromBottomBorder
		{
			get { return true; }
		}

		/// <summary>Returns true if the width is dragged from the left border.</summary>
		protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			get { return false; }
		}

		/// <summary>Returns true if the width is dragged from the right border.</summary>
		protected virtual bool SupportsLeftRightAdjustmentsFromRightBorder
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the adjustment bars are drawn during the drag. Elements that resize
		/// live as the mouse moves return false and follow <see cref="OnNewDeltaX"/> and
		/// <see cref="OnNewDeltaY"/>.
		/// </summary>
		protected virtual bool DrawAdjustmentBarWhileSizing
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the distance is measured on the screen, for elements whose control
		/// moves while it is sized.
		/// </summary>
		protected virtual bool AdjustForControlPosition
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true while a drag is in progress.
		/// </summary>
		public bool IsAdjusting
		{
			get { return this.isAdjusting; }
		}

		#endregion Properties

		#region Hit testing

		/// <summary>
		/// Returns true if a drag may start at the point.
		/// </summary>
		public override bool PointInAdjustableArea( Point point )
		{
			bool upDown = this.SupportsUpDownAdjustmentsFromPoint( point );
			bool leftRight = this.SupportsLeftRightAdjustmentsFromPoint( point );
			Rectangle rect = this.Rect;

			if ( upDown )
				this.initialUpDownAdjustmentPointInBottomBorder = point.Y >= rect.Bottom - this.AdjustableExtent;
			if ( leftRight )
				this.initialLeftRightAdjustmentPointInRightBorder = point.X >= rect.Right - this.AdjustableExtent;

			return upDown || leftRight;
		}

		/// <summary>
		/// Returns true if the height can be dragged from the point.
		/// </summary>
		public virtual bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			if ( !this.SupportsUpDownAdjustments )
				return false;

			Rectangle rect = this.Rect;
			int extent = this.AdjustableExtent;

			if ( point.X < rect.Left || point.X >= rect.Right )
				return false;

			return ( this.SupportsUpDownAdjustmentsFromBottomBorder && point.Y >= rect.Bottom - extent && point.Y < rect.Bottom )
				|| ( this.SupportsUpDownAdjustmentsFromTopBorder && point.Y >= rect.Top && point.Y < rect.Top + extent );
		}

		/// <summary>
		/// Returns true if the width can be dragged from the point.
		/// </summary>
		public virtual bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			if ( !this.SupportsLeftRightAdjustments )
				return false;

			Rectangle rect = this.Rect;
			int extent = this.AdjustableExtent;

			if ( point.Y < rect.Top || point.Y >= rect.Bottom )
				return false;

			return ( this.SupportsLeftRightAdjustmentsFromRightBorder && point.X >= rect.Right - extent && point.X < rect.Right )
				|| ( this.SupportsLeftRightAdjustmentsFromLeftBorder && point.X >= rect.Left && point.X < rect.Left + extent );
		}

		/// <summary>
		/// Returns the sizing cursor for the point.
		/// </summary>
		public override Cursor GetAdjustableCursor( Point point )
		{
			bool upDown = this.SupportsUpDownAdjustmentsFromPoint( point );
			bool leftRight = this.SupportsLeftRightAdjustmentsFromPoint( point );

			if ( upDown && leftRight )
				return Cursors.SizeNWSE;
			if ( upDown )
				return Cursors.SizeNS;
			if ( leftRight )
				return Cursors.SizeWE;

			return null;
		}

		/// <summary>
		/// Returns the range of the drag: by default up to the edges of the control, with bars
		/// along the border being dragged.
		/// </summary>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();

			Rectangle rect = this.Rect;
			Control control = this.Control;
			Rectangle bounds = control != null ? control.ClientRectangle : rect;

			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				bool fromBottom = this.initialUpDownAdjustmentPointInBottomBorder;
				int edge = fromBottom ? rect.Bottom : rect.Top;

				// The opposite border stays: the dragged one may not cross it.
				range.maxDeltaUp = ( fromBottom ? rect.Top : bounds.Top ) - edge;
				range.maxDeltaDown = ( fromBottom ? bounds.Bottom : rect.Bottom ) - edge;
				range.upDownAdjustmentBar = new Rectangle( rect.Left, edge - 1, rect.Width, 2 );
			}

			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				bool fromRight = this.initialLeftRightAdjustmentPointInRightBorder;
				int edge = fromRight ? rect.Right : rect.Left;

				range.maxDeltaLeft = ( fromRight ? rect.Left : bounds.Left ) - edge;
				range.maxDeltaRight = ( fromRight ? bounds.Right : rect.Right ) - edge;
				range.leftRightAdjustmentBar = new Rectangle( edge - 1, rect.Top, 2, rect.Height );
			}
		}

		#endregion Hit testing

		#region Adjustment notifications

		/// <summary>
		/// Returns true if the mouse down starts a drag.
		/// </summary>
		protected virtual bool CanStartAdjustment( MouseEventArgs e )
		{
			return e.Button == MouseButtons.Left;
		}

		/// <summary>
		/// Called when a drag starts.
		/// </summary>
		protected virtual void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
		}

		/// <summary>
		/// Called when the horizontal distance of the drag changes.
		/// </summary>
		protected virtual void OnNewDeltaX( int newDeltaX )
		{
		}

		/// <summary>
		/// Called when the vertical distance of the drag changes.
		/// </summary>
		protected virtual void OnNewDeltaY( int newDeltaY )
		{
		}

		/// <summary>
		/// Applies the distance the border was dragged.
		/// </summary>
		public virtual void ApplyAdjustment( Point delta )
		{
		}

		/// <summary>
		/// Called after a drag has been applied.
		/// </summary>
		public virtual void OnElementAdjusted( Point delta )
		{
			UIElementAdjustedEventHandler handler = this.ElementAdjusted;

			if ( handler != null )
				handler( this, new UIElementAdjustedEventArgs( this, delta ) );
		}

		/// <summary>
		/// Called when a drag is aborted.
		/// </summary>
		public virtual void OnElementAdjustmentAborted()
		{
		}

		#endregion Adjustment notifications

		#region Mouse handling

		/// <summary>
		/// Starts a drag on a mouse down in the adjustable area.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			Point point = new Point( e.X, e.Y );

			if ( !adjustableArea || this.isAdjusting || !this.CanStartAdjustment( e ) || !this.PointInAdjustableArea( point ) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			this.isUpDownAdjustment = this.SupportsUpDownAdjustmentsFromPoint( point );
			this.isLeftRightAdjustment = this.SupportsLeftRightAdjustmentsFromPoint( point );
			this.GetAdjustmentRange( point, out this.range );

			this.startPoint = this.GetDragPoint( point );
			this.currentDelta = Point.Empty;
			this.isAdjusting = true;

			this.OnElementAdjustmentStart(
				this.isUpDownAdjustment, this.initialUpDownAdjustmentPointInBottomBorder,
				this.isLeftRightAdjustment, this.initialLeftRightAdjustmentPointInRightBorder );

			this.DrawBars();

			captureMouseForElement = this;
			return true;
		}

		/// <summary>
		/// Follows the mouse during a drag.
		/// </summary>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			if ( !this.isAdjusting )
			{
				base.OnMouseMove( e );
				return;
			}

			Point point = this.GetDragPoint( new Point( e.X, e.Y ) );
			Point delta = this.currentDelta;

			if ( this.isLeftRightAdjustment )
				delta.X = Clamp( point.X - this.startPoint.X, this.range.maxDeltaLeft, this.range.maxDeltaRight );

			if ( this.isUpDownAdjustment )
				delta.Y = Clamp( point.Y - this.startPoint.Y, this.range.maxDeltaUp, this.range.maxDeltaDown );

			if ( delta == this.currentDelta )
				return;

			this.EraseBars();

			bool xChanged = delta.X != this.currentDelta.X;
			bool yChanged = delta.Y != this.currentDelta.Y;

			this.currentDelta = delta;

			if ( xChanged )
				this.OnNewDeltaX( delta.X );
			if ( yChanged )
				this.OnNewDeltaY( delta.Y );

			this.DrawBars();
		}

		/// <summary>
		/// Applies the drag when the button is released.
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.isAdjusting )
				return base.OnMouseUp( e );

			this.EraseBars();
			this.isAdjusting = false;

			Point delta = this.currentDelta;

			if ( delta != Point.Empty )
				this.ApplyAdjustment( delta );

			this.OnElementAdjusted( delta );
			return true;
		}

		/// <summary>
		/// Aborts the drag when the capture is lost.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			if ( this.isAdjusting )
			{
				this.EraseBars();
				this.isAdjusting = false;
				this.OnElementAdjustmentAborted();
			}

			base.OnCaptureAborted();
		}

		#endregion Mouse handling

		#region Private helpers

		private Point GetDragPoint( Point clientPoint )
		{
			if ( !this.AdjustForControlPosition )
				return clientPoint;

			// The control moves while it is sized, so the distance is measured on the screen.
			return Control.MousePosition;
		}

		private static int Clamp( int value, int min, int max )
		{
			// The up and left limits may be given either as negative distances or as magnitudes.
			if ( min > 0 )
				min = -min;

			return Math.Max( min, Math.Min( max, value ) );
		}

		private void DrawBars()
		{
			if ( !this.DrawAdjustmentBarWhileSizing )
				return;

			if ( this.isUpDownAdjustment && !this.range.upDownAdjustmentBar.IsEmpty )
			{
				this.drawnUpDownBar = this.range.upDownAdjustmentBar;
				this.drawnUpDownBar.Offset( 0, this.currentDelta.Y );
				this.ReverseBar( this.drawnUpDownBar );
			}

			if ( this.isLeftRightAdjustment && !this.range.leftRightAdjustmentBar.IsEmpty )
			{
				this.drawnLeftRightBar = this.range.leftRightAdjustmentBar;
				this.drawnLeftRightBar.Offset( this.currentDelta.X, 0 );
				this.ReverseBar( this.drawnLeftRightBar );
			}
		}

		private void EraseBars()
		{
			// Reversing the same rectangle again restores what was under it.
			if ( !this.drawnUpDownBar.IsEmpty )
				this.ReverseBar( this.drawnUpDownBar );
			if ( !this.drawnLeftRightBar.IsEmpty )
				this.ReverseBar( this.drawnLeftRightBar );

			this.drawnUpDownBar = Rectangle.Empty;
			this.drawnLeftRightBar = Rectangle.Empty;
		}

		private void ReverseBar( Rectangle clientRect )
		{
			Control control = this.Control;

			if ( control == null || !control.IsHandleCreated )
				return;

			try
			{
				ControlPaint.FillReversibleRectangle( control.RectangleToScreen( clientRect ), Color.Black );
			}
			catch ( Exception )
			{
				// Drawing on the screen is not available everywhere; the drag works without the bar.
			}
		}

		#endregion Private helpers
	}
}
