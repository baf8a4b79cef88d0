using System;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// UI Element to represent the fill area of an UltraProgressBar
	/// </summary>
	public class ProgressBarFillUIElement : UIElement
	{
        /// <summary>
        /// Created lazily by TextElement and then reused, so its text, alignment and rotation
        /// persist between layout passes and only change when the values differ.
        /// </summary>
        private TextUIElement textElement;

		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarFillUIElement"/> class.
        /// </summary>
        /// <param name="parent"></param>
        public ProgressBarFillUIElement( ProgressBarUIElement parent )
            : base(parent)
        {
        }

		#endregion //Constructor

		#region Properties

		#region TextElement
		
		private TextUIElement TextElement
		{
			get
			{
				if(this.textElement == null)
				{
					this.textElement = new ProgressFillTextUIElement(this, string.Empty);
				}
				return this.textElement;
			}
		}

		#endregion //TextElement

		
		#endregion // Properties

		#region Base Class Overrides

        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            ProgressBarUIElement progressBarElem = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
			if (progressBarElem == null)
				return;

			bool isTextHAlignRequested = (requestedProps & AppearancePropFlags.TextHAlign) != 0;
			bool isTextVAlignRequested = (requestedProps & AppearancePropFlags.TextVAlign) != 0;

			if (progressBarElem.ProgressInfo != null)
				progressBarElem.ProgressInfo.ResolveFillAppearance( ref appearance, ref requestedProps );			

			// Only apply the appearance values if requested
            if (isTextHAlignRequested)
                this.TextElement.TextHAlign = appearance.TextHAlign;

            if (isTextVAlignRequested)
                this.TextElement.TextVAlign = appearance.TextVAlign;

			if (string.Compare(progressBarElem.Text, this.TextElement.Text, false, System.Globalization.CultureInfo.CurrentCulture) != 0)
                this.TextElement.Text = progressBarElem.Text;

			bool vertical = progressBarElem.ProgressInfo.Orientation == Orientation.Vertical;
			if (vertical != this.TextElement.Vertical )
				this.TextElement.Vertical = vertical;

			if( vertical != this.TextElement.Rotated )
				this.TextElement.Rotated = vertical;
		}

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

			this.TextElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(this.TextElement);
		}

		// When a theme is enabled, we need to use the theme to paint the fill area.
		//
        /// <summary>
        /// Draws the theme.
        /// </summary>
        /// <param name="drawParams"></param>
        /// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams) 
		{
            ProgressBarUIElement progressBarElem = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
			if (progressBarElem == null)
				return false;

			return XPThemes.ProgressBar.DrawProgressBarFill(progressBarElem.ProgressInfo.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect, progressBarElem.Percent, true);
		}

		private Rectangle[] GetProgressAreaRects(Rectangle rect)
		{
			IProgressBarInfo progInfo = this.ProgressInfo;
			if (progInfo == null)
				return null;

			return GetProgressAreaRects(progInfo.Orientation, rect, progInfo.Style, progInfo);
		}

		/// <summary>
		/// Returns null for a zero-width or zero-height rect, a single rect for continuous styles,
		/// and otherwise fixed-size segments laid out from the start of the fill (bottom when
		/// vertical, left when horizontal), each inset by 1 pixel on every side.
		/// </summary>
		private Rectangle[] GetProgressAreaRects(Orientation orientation, Rectangle rect, ProgressBarStyle style, IProgressBarInfo progInfo)
		{
			if (rect.Width == 0 || rect.Height == 0)
				return null;

			if (style == ProgressBarStyle.Default || style == ProgressBarStyle.Office2007Continuous)
				return new Rectangle[] { rect };

			Rectangle[] progressRects;

			if (orientation == Orientation.Vertical)
			{
				int segWidth = rect.Width;
				// Default segment height is two thirds of the width, capped at a fifth of the
				// inner height; e.g. width 15 and inner height 100 give min(20, 10) = 10.
				int segHeight = (int)(segWidth * 2 / 3);
				segHeight = Math.Min(Math.Max(this.RectInsideBorders.Height / 5, 1), segHeight);

				if (progInfo != null && progInfo.SegmentWidth != -1)
				{
					segHeight = progInfo.SegmentWidth;
					// Don't allow a segment width of 0, which would be infinite segments
					segHeight = Math.Max(segHeight, 3);
				}
				else
				{
					// Ensure the segment width is always at least 3 so the XP theme can apply itself
					// to it when it requests the chunk width.
					// Furthermore, we need to ensure the segment height is not larger than the rect 
					// height (and avoid 0 width segments).
					//
					segHeight = Math.Min(Math.Max(segHeight, 3), segWidth);
				}

				// Integer division drops the remainder; e.g. height 100 with segHeight 7 gives 14
				// whole segments and a remainder of 2.
				int count = rect.Height / segHeight;
				int difference = rect.Height % segHeight;

				// We can fit an extra segment if it's doing a partial segment, but we always need an extra segment
				// if it's a segmented partial type
                bool hasExtraSegment = difference > 2 && (rect.Height == this.Parent.RectInsideBorders.Height || style == ProgressBarStyle.SegmentedPartial);
				if (hasExtraSegment)
					progressRects = new Rectangle[count + 1];
				else
					progressRects = new Rectangle[count];

				for (int i = 0; i < count; i++)
					progressRects[i] = new Rectangle(rect.X + 1, rect.Bottom - (i + 1) * segHeight + 1, segWidth - 2, segHeight - 2);

				if (hasExtraSegment)
					progressRects[count] = new Rectangle(rect.X + 1, rect.Top + 1, segWidth - 2, difference - 2);
			}
			else
			{
				int segHeight = rect.Height;
				// Default segment width is two thirds of the height, capped at a fifth of the
				// inner width; e.g. height 15 and inner width 200 give min(40, 10) = 10.
				int segWidth = (int)(segHeight * 2 / 3);
				segWidth = Math.Min(Math.Max(this.RectInsideBorders.Width / 5, 1), segWidth);

				if (progInfo != null && progInfo.SegmentWidth != -1)
				{
					segWidth = progInfo.SegmentWidth;
					// Don't allow a segment width of 0, which would be infinite segments
					segWidth = Math.Max(segWidth, 3);
				}
				else
				{
					// Ensure the segment width is always at least 3 so the XP theme can apply itself
					// to it when it requests the chunk width.
					// Furthermore, we need to ensure the segment width is not larger than the rect 
					// height (and avoid 0 width segments).
					//
					segWidth = Math.Min(Math.Max(segWidth, 3), segHeight);
				}

				int count = rect.Width / segWidth;
				int difference = rect.Width % segWidth;

				// We can fit an extra segment if it's doing a partial segment, but we always need an extra segment
				// if it's a segmented partial type
                bool hasExtraSegment = difference > 2 && (rect.Width == this.Parent.RectInsideBorders.Width || style == ProgressBarStyle.SegmentedPartial);
				if (hasExtraSegment)
					progressRects = new Rectangle[count + 1];
				else
					progressRects = new Rectangle[count];

				for (int i = 0; i < count; i++)
					progressRects[i] = new Rectangle(rect.X + i * segWidth + 1, rect.Y + 1, segWidth - 2, segHeight - 2);

				if (hasExtraSegment)
					progressRects[count] = new Rectangle(rect.X + count * segWidth + 1, rect.Y + 1, difference - 2, segHeight - 2);
			}

			return progressRects;
		}

		/// <summary>
		/// Returns the parts of the full segment layout that the current fill does not cover, or
		/// null when the full layout has no segments.
		/// </summary>
		internal Rectangle[] GetUnfilledAreaRects()
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle[] rects = this.GetProgressAreaRects(rectInsideBorders);

			// Also check for a zero length, since we don't want that
			if (rects == null || rects.Length == 0)
				return null;

			IProgressBarInfo progInfo = this.ProgressInfo;
			bool vertical = progInfo != null && progInfo.Orientation == Orientation.Vertical;

			// The filled layout is computed from the clip rect so that its segments line up index
			// by index with the full layout's segments.
			Rectangle[] filledRects = this.GetProgressAreaRects(this.ClipRectChildren);

			// Also check for a zero length, since we don't want that
			if (filledRects == null || filledRects.Length == 0)
				return rects;

			List<Rectangle> list = new List<Rectangle>();

			for (int i = 0; i < rects.Length; i++)
			{
				if (i < filledRects.Length)
				{
					// A filled segment that differs from its full counterpart is partly filled;
					// only the uncovered part is kept.
					if (filledRects[i] != rects[i])
					{
						Rectangle unfilled = rects[i];

						if (vertical)
						{
							// Vertical fill grows from the bottom, so the segment keeps its top
							// edge and only its height shrinks.
							unfilled.Height = unfilled.Height - filledRects[i].Height;
						}
						else
						{
							unfilled.Width = unfilled.Width - filledRects[i].Width;
							// Horizontal fill grows from the left, so the unfilled part is moved
							// to the right end of the segment.
							unfilled.X = rects[i].Right - unfilled.Width;
						}

						list.Add(unfilled);
					}
				}
				else
				{
					// Segments beyond the filled count are entirely unfilled.
					list.Add(rects[i]);
				}
			}

			return list.ToArray();
		}

        /// <summary>
        /// Returns true if the element should be clipped to its rectangle when drawn
        /// </summary>
        protected override bool ClipSelf
        {
            get { return true; }
        }


        /// <summary>
        /// Region property.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                ProgressBarUIElement progressBarElem = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
                if (progressBarElem == null)
                    return base.Region;

				// The region follows the filled portion only, so painting outside the current
				// percent is clipped away.
				Rectangle fillRect = this.ClipRectChildren;

				if (progressBarElem.ProgressInfo.Style == ProgressBarStyle.Default || progressBarElem.ProgressInfo.Style == ProgressBarStyle.Office2007Continuous)
					return new Region( fillRect );

				Rectangle[] progressRects = this.GetProgressAreaRects(progressBarElem.ProgressInfo.Orientation, fillRect, progressBarElem.ProgressInfo.Style, progressBarElem.ProgressInfo);
				if (progressRects == null || progressRects.Length == 0 || progressRects[0].Width == 0 || progressRects[0].Height == 0)
					return new Region(Rectangle.Empty);

				Region region = new Region(progressRects[0]);
				for (int i = 1; i < progressRects.Length; i++)
				{
					// The segment rects do not overlap, so Xor produces the same result as Union
					// here.
					region.Xor(progressRects[i]);
				}
				return region;
			}
        }

        
        /// <summary>
        /// Indicates if the element's children are to be clipped
        /// </summary>
        protected override bool ClipChildren
        {
            get { return true; }
        }

        private IProgressBarInfo ProgressInfo
        {
            get
            {
                ProgressBarUIElement progressBarElem = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
                if (progressBarElem == null)
                    return null;

                return progressBarElem.ProgressInfo;
            }
        }

		/// <summary>
		/// Returns the clip rect for the children
		/// </summary>
		protected override Rectangle ClipRectChildren
		{
			// Shrinks the inner rect to the filled fraction. Segmented style rounds down to whole
			// segments so a segment is never drawn half-filled; e.g. width 100, segWidth 10 and
			// 57% give 5 chunks and a width of 50.
			get
			{
				ProgressBarUIElement progressBarElem = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
				if (progressBarElem == null || progressBarElem.ProgressInfo == null)
					return base.ClipRectChildren;

				// If we're at 100 percent, just return the rect inside the borders			
				Rectangle rect = this.RectInsideBorders;
				if (progressBarElem.Percent == 100)
					return rect;

				// Otherwise, we need to use the percent filled to determine where the fill should end
				float percentComplete = progressBarElem.Percent / 100f;
				IProgressBarInfo progInfo = progressBarElem.ProgressInfo;

				if (progressBarElem.ProgressInfo.Orientation == Orientation.Horizontal)
				{
					if (progressBarElem.ProgressInfo.Style == ProgressBarStyle.Segmented && percentComplete < 1.0f)
					{
						int segHeight = rect.Height;
						int segWidth = (int)(segHeight * 2 / 3);
						segWidth = Math.Min(Math.Max(rect.Width / 5, 1), segWidth);

						if (progInfo != null && progInfo.SegmentWidth != -1)
							segWidth = progInfo.SegmentWidth;
						// Guards against division by zero below; this path allows 1, whereas
						// layout enforces at least 3.
						segWidth = Math.Max(segWidth, 1);

						int chunks = (int)(rect.Width * percentComplete) / segWidth;
						rect.Width = chunks * segWidth;
					}
					else
					{
						rect.Width = (int)(rect.Width * percentComplete);
					}
				}
				else
				{
					if (progressBarElem.ProgressInfo.Style == ProgressBarStyle.Segmented && percentComplete < 1.0f)
					{
						int segWidth = rect.Width;
						int segHeight = (int)(segWidth * 2 / 3);
						segHeight = Math.Min(Math.Max(rect.Height / 5, 1), segHeight);

						if (progInfo != null && progInfo.SegmentWidth != -1)
							segHeight = progInfo.SegmentWidth;
						segHeight = Math.Max(segHeight, 1);

						int segments = (int)(rect.Height * percentComplete) / segHeight;

						segHeight *= segments;
						// Vertical fill is anchored to the bottom edge and grows upward.
						rect.Y = rect.Bottom - segHeight;
						rect.Height = segHeight;
					}
					else
					{
						int len = (int)(rect.Height * percentComplete);
						rect.Y = rect.Bottom - len;
						rect.Height = len;
					}
				}

				// If we have no progress to fill, just return an empty rect
				if (rect.Width <= 0 || rect.Height <= 0)
					return Rectangle.Empty;

				return rect;
			}
		}
        /// <summary>
        /// Gets the UIRole for the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                ProgressBarUIElement progressBarElem = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
                if (progressBarElem == null || progressBarElem.ProgressInfo == null)
                    return null;
                return progressBarElem.ProgressInfo.UIRoleFillArea;
            }
        }

		/// <summary>
		/// Returns true if a given point is located within the element.
		/// </summary>
		/// <param name="point">Point coordinates relative to the control</param>
		/// <param name="ignoreClipping">If true then any clipping areas withing the element's parent will not be used</param>
		/// <returns>True if the mouse is over the element</returns>
		public override bool Contains(Point point, bool ignoreClipping)
		{
			// Hit testing covers only the filled area, not the whole element rect.
			return this.ClipRectChildren.Contains(point);
		}

        #endregion
	}

    #region ProgressFillTextUIElement Class

    /// <summary>
    /// ProgressFillTextUIElement Class.
    /// </summary>
    public class ProgressFillTextUIElement : TextUIElement
    {
		#region Constructor
        
	    /// <summary>
	    /// Initializes a new instance of the <see cref="ProgressFillTextUIElement"/> class.
	    /// </summary>
	    /// <param name="parent">Parent Element</param>
	    /// <param name="text">Text of the Element.</param>
        public ProgressFillTextUIElement(ProgressBarFillUIElement parent, string text)
            : base(parent, text)
	    {
	    }
	    #endregion Constructor

        #region Base Implementation

        #region DrawForeground

        /// <summary>
        /// Draws the content.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            ProgressBarUIElement progressBarElem = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
            if (progressBarElem != null && 
                progressBarElem.ProgressInfo.Style != ProgressBarStyle.Default && 
                progressBarElem.ProgressInfo.Style != ProgressBarStyle.Office2007Continuous)
            {
                System.Drawing.Graphics graphics = drawParams.Graphics;
                System.Drawing.Region oldClip = graphics.Clip;
                // Resets the clip to its rectangular bounds so the text is not cut by a segmented
                // region, then restores the old clip after drawing.
                System.Drawing.Region intersectedClip = new Region(graphics.ClipBounds);
                if (null != intersectedClip)
                {
                    graphics.Clip = intersectedClip;
                    intersectedClip.Dispose();
                }
                base.DrawForeground(ref drawParams);

                if (null != oldClip)
                {
                    graphics.Clip = oldClip;
                    oldClip.Dispose();
                }
            }
            else
                base.DrawForeground(ref drawParams);
        }
        #endregion  //DrawForeground

        #endregion //Base Implementation

    }//End Class
    #endregion //ProgressFillTextUIElement Class
}
