using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace Infragistics.Win.UltraImageEditor
{
    /// <summary>
    /// Draws instance SelectedForeColor and SelectedBackColor properties on top of
    /// eachother in swatches along with an arrow which lets the user switch the
    /// SelectedForeColor and SelectedBackColor.
    /// </summary>
    [ToolboxItem(false)]
    public class SelectedColorIndicator : Control
    {
        private const int MinOverlap = 3;
        private const int MinArrowExtent = 8;
        private const int MinColorBoxBorderExtent = 8;

        private const int InnerRectPadding = 4;

        private int maximumBoxSize;
        private int maximumArrowExtent;

        private Color selectedBackColor = Color.White;
        private Color selectedForeColor = Color.Black;

        private bool autoSize = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedColorIndicator"/> class.
        /// </summary>
        public SelectedColorIndicator()
        {
            // ResizeRedraw is needed because every rectangle is derived from ClientSize.
            SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
            // The control never takes focus, so clicking it does not pull focus from the editor.
            SetStyle( ControlStyles.Selectable, false );
        }
        /// <summary>
        /// Initializes and gets or sets the background color of the selected element
        /// displayed in the color indicator.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public Color SelectedBackColor
        {
            get { return this.selectedBackColor; }
            set
            {
                if (this.selectedBackColor == value)
                    return;

                this.selectedBackColor = value;
                // Before the handle exists there is nothing to repaint, but the change event is
                // still raised.
                if (this.IsHandleCreated)
                    this.Invalidate();

                this.OnSelectedBackColorChanged( EventArgs.Empty );
            }
        }
        /// <summary>
        /// Initializes and gets or sets the color of the selected object displayed
        /// in the color indicator.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color SelectedForeColor
        {
            get { return this.selectedForeColor; }
            set
            {
                if (this.selectedForeColor == value)
                    return;

                this.selectedForeColor = value;
                if (this.IsHandleCreated)
                    this.Invalidate();

                this.OnSelectedForeColorChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Initializes and gets or sets the maximum size that color indicator displays
        /// for the selected object and background color. The size of the colors displayed 
        /// in the indicator is determined by the <see cref="Control.Size"/> property 
        /// unless that property returns a value larger than the value specified for the 
        /// MaximumBoxSize. If the MaximumBoxSize equals 0, the color indicator displays
        /// color swatches of size proportional to the its width and height.
        /// </summary>
        [DefaultValue(0)]
        public int MaximumBoxSize
        {
            get { return this.maximumBoxSize; }
            set
            {
                if (this.maximumBoxSize == value)
                    return;

                this.maximumBoxSize = value;
                if (this.IsHandleCreated)
                    this.Invalidate();
            }

        }
        /// <summary>
        /// Initializes and gets or sets the maximum extent of the square arrow displayed by
        /// the color indicator to let you switch between the background and instance color.
        /// The arrow is not displayed when there is not enough room for an arrow of at
        /// least the minimum extent.
        /// 
        /// If the MaximumArrowExtent equals 0, a default maximum extent of 13 is used.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">When setting MaximumArrowExtent smaller than
        /// the MinArrowExtent which is 8.
        /// </exception>
        [DefaultValue(0)]
        public int MaximumArrowExtent
        {
            get { return this.maximumArrowExtent; }
            set
            {
                if (this.maximumArrowExtent == value)
                    return;

                // The equality check runs first, so assigning 0 is accepted only while the value
                // is already 0. Once set, the default of 13 cannot be restored.
                if (value < MinArrowExtent)
                    throw new ArgumentOutOfRangeException();

                this.maximumArrowExtent = value;
                if (this.IsHandleCreated)
                    this.Invalidate();

            }
        }
        /// <summary>
        /// Specifies whether the color indicator keeps itself square when it is resized.
        /// </summary>
        /// <remarks>
        /// <p class="body">If set to <b>True</b>, the width and height are both set to the larger of the two.
        /// <seealso cref="AutoSize"/>
        /// </p>
        /// </remarks>
        [DefaultValue(true), Browsable( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public override bool AutoSize
        {
            get { return this.autoSize; }
            set
            {
                // A square control is enforced in SetBoundsCore
                // if this property is changed.
                //
                if (value == this.autoSize)
                    return;
            
                this.autoSize = value;
                //Should only call SetBoundsCore if created
                if ( this.Created )
                    SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size);

                this.OnAutoSizeChanged( EventArgs.Empty );
            }
        }

        private Rectangle ForeColorRect
        {
            get
            {
                // The formula here follows the general formula of
                // the function that calculates the rectangle location 
                // of the background color square tile(BackColorRect).

                // Calculate the color box's size first.
                Rectangle innerRect = this.InnerDisplayRect;
				Size boxSize = this.ColorBoxSize;

				if (boxSize.IsEmpty)
                    return Rectangle.Empty;

                // Given the desired width and height of the square color
                // box, and the size of the inner rectangle, calculate its
                // left and top coordinates by aligning it to the top-left
                // corner of the inner rectangle.
                Rectangle boxRect = new Rectangle(innerRect.Location, boxSize);

                // Adjust to the location of the center of the 
                // inner rectangle. Align left.
                if (innerRect.Width/2 + innerRect.Left > boxRect.Right - MinOverlap)
                    boxRect.X = innerRect.Width / 2 + innerRect.Left - (boxSize.Height - MinOverlap);

                // Adjust to the location of the center of the
                // inner rectangle. Align top.
                if (innerRect.Height/2 + innerRect.Top > boxRect.Bottom - MinOverlap)
                    boxRect.Y = innerRect.Height / 2 + innerRect.Top - (boxSize.Height - MinOverlap);

                return boxRect;
			}
		}
        private Rectangle BackColorRect
		{
			get
			{
                // Calculate the color box's size first.
                Rectangle innerRect = this.InnerDisplayRect;
                Size boxSize = this.ColorBoxSize;

				if (boxSize.IsEmpty)
					return Rectangle.Empty;


                // Given the desired width and height of the square color
                // box, and the size of the inner rectangle, calculate its
                // left and top coordinates by aligning it to the bottom-right
                // corner of the inner rectangle.
                Rectangle boxRect = new Rectangle(innerRect.Location, boxSize);
				DrawUtility.AdjustHAlign(HAlign.Right, ref boxRect, innerRect);
                DrawUtility.AdjustVAlign(VAlign.Bottom, ref boxRect, innerRect);
                    
                // Adjust to the location of the center of the 
                // inner rectangle. Align right.
                if (innerRect.Width / 2 + innerRect.Left < boxRect.Left + MinOverlap)
                    boxRect.X = innerRect.Width / 2 + innerRect.Left - MinOverlap;

                // Adjust to the location of the center of the 
                // inner rectangle. Align bottom.
                if (innerRect.Height / 2 + innerRect.Top < boxRect.Top + MinOverlap)
                    boxRect.Y = innerRect.Height / 2 + innerRect.Top - MinOverlap;

                return boxRect;
			}
		}

		private Rectangle InnerDisplayRect
		{
			get
			{
                Rectangle innerRect = new Rectangle(Point.Empty, this.ClientSize);

                // Inflate a little bit to get "InnerDisplayRect".
                innerRect.Inflate(-InnerRectPadding, -InnerRectPadding);

                return innerRect;
			}
		}
		private Size ColorBoxSize
		{
			get
			{
                // Calculate the color box size here.
                Rectangle innerRect = this.InnerDisplayRect;

				// Guarantee squares.
				// Arbitrarily chosen percentage, bigger than 60% but not too big.
				int w = (int)(innerRect.Width * 0.7f);
				// Seventy percent of the shorter inner side is then capped at 66% of each side, so
				// the 66% cap sets the final size unless MaximumBoxSize is smaller. For example, a
				// 40x40 client has a 32x32 inner rect, giving 22 and then 21.
				int h = (int)(innerRect.Height * 0.7f);
				
                if (h > w)
					h = w;
				else
					w = h;

				// Negative size, return Empty.
				if (w <= 0)
					return Size.Empty;

                // Conpensate maximumBoxSize.
                if (w > this.maximumBoxSize && this.maximumBoxSize > 0)
					w = h = this.maximumBoxSize;

				// Make sure that the color box does not exceed more than 66% off the innerDisplayRect.
				if (w > (int)(innerRect.Width * 0.66f))
					w = h = (int)(innerRect.Width * 0.66f);
				
                if (h > (int)(innerRect.Height * 0.66f))
					w = h = (int)(innerRect.Height * 0.66f);
				
                return new Size(w, h);
			}
		}


		private Rectangle ArrowRect
		{
            get
			{
                // Calculate the rectangle to draw into.
                // Reuse the logic with previous coding to
                // get the rectangle which fills the space
                // between instance color box and the  
                // background color box.

                Rectangle foreRect = this.ForeColorRect;
                Rectangle backRect = this.BackColorRect;

                // This is the strip right of the fore box and above the back box, widened by the
                // padding. With a 40x40 client, fore is (4,4,21,21) and back is (15,15,21,21), so
                // this is (25,0,15,15). When both boxes are Empty it becomes 4x4, below
                // MinArrowExtent, so the arrow is hidden along with them.
                Rectangle rect = new Rectangle
                    (
                        foreRect.Right,
                        foreRect.Top - InnerRectPadding,
                        backRect.Right - foreRect.Right + InnerRectPadding,
                        backRect.Top - foreRect.Top + InnerRectPadding
                    );

				// Always packing square, and guarentee even numbers.
				int rectWidth = rect.Width;
                int rectHeight = rect.Height;
				// Arrow shape does not allow wide rectangles.
				if (rectWidth > rectHeight)
					rectWidth = rectHeight;

                // Compensate maximum arrow extent.
                int maxArrowExtent = this.maximumArrowExtent == 0 ? 13 : this.maximumArrowExtent;

                // The extent is the least of the configured maximum, the rect width, and
                // two-thirds of the rect's shorter side, but never below MinArrowExtent. With a
                // 40x40 client the rect is 15x15, so this gives min(13, 15, max(8, 10)) = 10.
                int minMaxArrowExtent = Math.Min( Math.Min( maxArrowExtent, rect.Width ), Math.Max( MinArrowExtent, (int)( Math.Min( rect.Width, rect.Height ) / 1.5f ) ) );

                if (rectWidth > minMaxArrowExtent)
                    rectWidth = rectHeight = minMaxArrowExtent;

                // Don't draw the arrow at all if the extent is below the minimum.
                if (rectWidth < MinArrowExtent)
                    return Rectangle.Empty;

                // The new rect is anchored to the bottom-left of the strip, then positioned inside
                // it by the two align calls.
                Rectangle newRect = new Rectangle( rect.Left, rect.Bottom - rectHeight, rectWidth, rectHeight );

                DrawUtility.AdjustHAlign( HAlign.Center, ref newRect, rect );
                DrawUtility.AdjustVAlign( VAlign.Middle, ref newRect, rect );

                return newRect;
			}
		}

        /// <summary>
        /// Occurs when the SelectedBackColor property value has changed.
        /// </summary>
        public event EventHandler SelectedBackColorChanged;

        /// <summary>
        /// Occurs when the SelectedForeColor property value has changed.
        /// </summary>
        public event EventHandler SelectedForeColorChanged;

        /// <summary>
        /// Occurs when the colors have been switched.
        /// </summary>
        public event EventHandler ColorsSwitched;
        #region Protected Methods
        /// <summary>
        /// Raises the <see cref="E:Infragistics.Win.UltraImageEditor.SelectedColorIndicator.SelectedBackColorChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected virtual void OnSelectedBackColorChanged(EventArgs e)
        {
            if (this.SelectedBackColorChanged != null)
                this.SelectedBackColorChanged(this, e);
        }
        /// <summary>
        /// Raises the <see cref="E:Infragistics.Win.UltraImageEditor.SelectedColorIndicator.SelectedForeColorChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected virtual void OnSelectedForeColorChanged(EventArgs e)
        {
            if (this.SelectedForeColorChanged != null)
                this.SelectedForeColorChanged(this, e);
        }
        /// <summary>
        /// Raises the <see cref="E:Infragistics.Win.UltraImageEditor.SelectedColorIndicator.ColorsSwitched"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected virtual void OnColorsSwitched(EventArgs e)
        {
            if (this.ColorsSwitched != null)
                this.ColorsSwitched(this, e);
        }

        /// <summary>
        /// Overrides the Paint method of <see cref="Control"/> to paint the color boxes and switch arrow.
        /// </summary>
        /// <param name="e">PaintEventArgs e that are passed to the Paint method.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The back box is painted first so the fore box covers it where they overlap. The
            // arrow is painted last.
            this.DrawColorBox(e.Graphics, e.ClipRectangle, false );
            this.DrawColorBox(e.Graphics, e.ClipRectangle, true);
            this.DrawSwitchArrow(e.Graphics, e.ClipRectangle);

            base.OnPaint(e);
        }
        /// <summary>
        /// Ensures that square is maintained if that autosize property is true
        /// </summary>
        /// <param name="left">Left Edge</param>
        /// <param name="top">Top Edge</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="specified">Bondsspecifed object</param>
        protected override void SetBoundsCore(int left, int top, int width, int height, BoundsSpecified specified)
        {
            // Enforce a square control while AutoSize is true.
            //
            if ( this.Created && this.AutoSize && ( specified & BoundsSpecified.Size ) != 0 && height != width )
                    width = height = Math.Max(width, height);

            base.SetBoundsCore(left, top, width, height, specified);
        }
        /// <summary>
        /// Raises the <see cref="E:Control.MouseDown"/> event to allow for
        /// the user to execute actions related to the mouse being pressed.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // MouseDown handlers run before any dialog opens or the colours swap.
            base.OnMouseDown(e);
            this.ProcessMouseDown(e);
        }

        /// <summary>
        /// This method is called when the control is actually created.
        /// </summary>
        protected override void OnCreateControl()
        {
            //Adjust the size of the control via the AutoSize property
            if (this.AutoSize)
            	this.SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size);

            base.OnCreateControl();
        }

        #endregion // Protected Methods
        #region Private Methods
        private void DrawColorBox(Graphics g, Rectangle clipRect, bool foreColor)
		{
			// Calculate the color box indicated by the boolean foreColor.
            Rectangle boxRect = foreColor ? this.ForeColorRect : this.BackColorRect;

			// No color boxes are to be drawn.
			if (boxRect.IsEmpty)
				return;

			// This particular color box does not need to be drawn.
			if (!boxRect.IntersectsWith(clipRect))
				return;

			// Draw a twotone rectangle if the rectangle is wide enough.
            if (boxRect.Width > MinColorBoxBorderExtent)
			{
                // GDI+ outlines cover Width + 1 pixels, hence the -1. Each ring shrinks the fill
                // by one pixel per side, so a framed box fills 4 px less in each dimension.
                g.DrawRectangle(Pens.Black, boxRect.X, boxRect.Y, boxRect.Width - 1, boxRect.Height - 1);
                boxRect.Inflate(-1, -1);

                g.DrawRectangle(Pens.White, boxRect.X, boxRect.Y, boxRect.Width - 1, boxRect.Height - 1);
                boxRect.Inflate(-1, -1);
            }

			// Calculate the color to fill this particular box with.
			Color selectedColor = foreColor ? this.SelectedForeColor : this.SelectedBackColor;

            // Color hasn't been set.
			if (selectedColor.IsEmpty)
				return;

            // Check for transparency, make the color as hatched brush if so.
            if (selectedColor.A == 0)
            {
                // Fully transparent colours would leave the box looking blank, so they are shown
                // as a green and white hatch instead.
                using (Brush hatchBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Green, Color.White ))
                {
                    g.FillRectangle( hatchBrush, boxRect );
                }
            }
            else
			// Get the brush from the color and fill it.
				using (Brush brush = new SolidBrush(selectedColor))
					g.FillRectangle(brush, boxRect);
		}
		private void DrawSwitchArrow(Graphics g, Rectangle clipRect)
		{
			Rectangle arrowRect = this.ArrowRect;

			// We've calculated before that the arrow does not need to be drawn.
			if (arrowRect.IsEmpty || arrowRect.Width < MinArrowExtent)
				return;

			// This particular arrow does not need to be drawn.
			if (!arrowRect.IntersectsWith(clipRect))
				return;

            // With the minimum width of 8 the shaft is 3 px. For width 10, the first line runs 5
            // px right at Y+2, a 2x2 diagonal steps to (X+7, Y+4), and the second line runs down
            // to Y+9.
            int shaftLength = arrowRect.Width - 5;
            int offset = 2;
            // Calculate points.
            // Arrow from top-left extending to Bottom-right.
            int startX = arrowRect.X;
            int endX = (shaftLength + startX + offset);
			int startY = (offset + arrowRect.Y);
			int endY = (offset + startY);

			float lineWidth = 1.5f;

			// Construct a pen.
			Pen arrowPen = new Pen(Brushes.Black, 1.0f);

            // Construct custom arrow caps.
            AdjustableArrowCap headCap = new AdjustableArrowCap(3.0f, lineWidth, true);
            AdjustableArrowCap waistCap = new AdjustableArrowCap(2.5f, lineWidth, true);            
                
            // Draw first line with head cap and waist cap..
            arrowPen.StartCap = LineCap.Custom;
            // The cap sits at the start point, so the first arrowhead points left and the second,
            // at the end point, points down.
            arrowPen.CustomStartCap = headCap;

            g.DrawLine(arrowPen, new Point(startX, startY), new Point(startX + shaftLength, startY));
            g.DrawLine(Pens.Black, new Point(startX + shaftLength, startY), new Point(endX, endY)); 

            // Reset startCap and configure pen.         
            arrowPen.StartCap = LineCap.Flat;
            arrowPen.EndCap = LineCap.Custom;
            arrowPen.CustomEndCap = waistCap;

            // Draw second line with head cap and waist cap..
            g.DrawLine(arrowPen, new Point(endX, endY), new Point(endX, endY + shaftLength));

            headCap.Dispose();
            waistCap.Dispose();
            arrowPen.Dispose();													
		}

        private void ProcessMouseDown(MouseEventArgs e)
        {
            // selecting Instance color
            if (this.ForeColorRect.Contains(e.X, e.Y))
            {
                this.ShowCustomColorBox(true);
            }

            // selecting background color
            else if (this.BackColorRect.Contains(e.X, e.Y))
            {
                this.ShowCustomColorBox(false);
            }

            // OnColorSwitched.
            else if (this.ArrowRect.Contains(e.X, e.Y))
            {
                // The swap goes through the public setters, so each one raises its own changed
                // event before ColorsSwitched. While SelectedBackColorChanged handlers run, both
                // colours are still equal. If the two colours already match, neither setter raises
                // anything, but ColorsSwitched still fires.
                Color temp = this.selectedBackColor;

                this.SelectedBackColor = this.selectedForeColor;
                this.SelectedForeColor = temp;

                this.Invalidate();
                this.OnColorsSwitched(e);
            }

            return;
        }

        private void ShowCustomColorBox(bool foreColor)
        {
            using (ColorChooser colorBox = new ColorChooser())
            {
                colorBox.Color = foreColor ? this.SelectedForeColor : this.SelectedBackColor;

                // The colour is assigned only on OK, and through the setter, so the change event
                // fires only when the colour actually differs.
                if (colorBox.ShowDialog(this) == DialogResult.OK)
                {
                    if (foreColor)
                        this.SelectedForeColor = colorBox.Color;
                    else
                        this.SelectedBackColor = colorBox.Color;
                }
            }
        }
        #endregion // Private Methods			

    }
}
