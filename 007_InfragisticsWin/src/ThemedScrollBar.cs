using System;
using System.Text;
using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;
using System.Windows.Forms;

using Infragistics.Shared;
using System.ComponentModel;


namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed scrollbar.
    /// </summary>
	public class ThemedScrollBar : ThemeItemBase
	{
		/// <summary>
		/// Thumb grips are drawn only when the thumb's length along the scrollbar is at least this
		/// many pixels; the value is always at least 1.
		/// </summary>
		private int minThumbGripSize = 17;

		/// <summary>
		/// Initializes a ThemedScrollBar.
		/// </summary>
		internal ThemedScrollBar()
            : base(@"SCROLLBAR")
        {
		}

		/// <summary>
		/// Gets or sets the minimum size in pixels for the thumb grip for vertical scrollbars. Must be larger than 0.
		/// </summary>
		[DefaultValue(17)]
		public int MinimumThumbGripSize
		{
			get { return this.minThumbGripSize; }
			set 
			{ 
				// Setting the current value returns early, so it is accepted even when it would
				// fail the range check below.
				if (value == this.minThumbGripSize)
					return;

				if ( value < 1 )
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_132"));

				this.minThumbGripSize = value; 
			}
		}

		/// <summary>
		/// Checks run in priority order: Inactive beats pressed, pressed beats hot. Pressed needs
		/// the full MouseDownAndOver mask, so mouse down while outside the button draws as hot or
		/// normal.
		/// </summary>
		private static int ScrollStateFromButtonState(UIElementButtonState buttonState)
		{
			int scrollState = 0;
			
			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_DISABLED;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_PRESSED;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_HOT;
			else
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_NORMAL;

			return scrollState;
		}

		/// <summary>
		/// Draws a themed scrollbar button.
		/// </summary>
		/// <param name="direction">the scrollbar button direction</param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the button.</param>
		public bool DrawScrollButton(ScrollButton direction, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)
		{
			int scrollState = 0;

			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_DISABLED;
			else if ( (buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_PRESSED;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_HOT;
			else
				scrollState = (int)Win32.SCROLLBARSTATES.SCRBS_NORMAL;

			// Arrow-button states come in four-state blocks per direction (normal, hot, pressed,
			// disabled), with Up first. The scroll state is 1-based, so adding the direction's
			// NORMAL value minus 1 picks the matching slot. Example: hot (2) on Down gives
			// ABS_DOWNNORMAL + 1. Up, or any other direction, adds nothing.
			if (direction == ScrollButton.Down)
				scrollState += (int)Win32.ARROWBTNSTATES.ABS_DOWNNORMAL - 1;
			else if (direction == ScrollButton.Left )
				scrollState += (int)Win32.ARROWBTNSTATES.ABS_LEFTNORMAL - 1;
			else if (direction == ScrollButton.Right)
				scrollState += (int)Win32.ARROWBTNSTATES.ABS_RIGHTNORMAL - 1;

			return this.DrawThemeBackground(ref drawParams, (int)Win32.SCROLLBARPARTS.SBP_ARROWBTN, scrollState, rect, clipRect);
		}

		/// <summary>
		/// Draws Thumb
		/// </summary>
		/// <param name="orientation">A System.Windows.Forms.Orientation value that specifies the orientation of the ScrollBar. Orientation is required for proper display.</param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the button.</param>
		public bool DrawScrollThumb(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)
		{
			return this.DrawScrollThumb(orientation, ref drawParams, rect, clipRect, buttonState, true);
		}

		/// <summary>
		/// Draws Thumb
		/// </summary>
		/// <param name="orientation">A System.Windows.Forms.Orientation value that specifies the orientation of the ScrollBar. Orientation is required for proper display.</param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the button.</param>
		/// <param name="drawThumbGrip">If true the thumb grip will be drawn in addition to the track.</param>
		public bool DrawScrollThumb(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState, bool drawThumbGrip)
		{
			int thumbState = 0;

			// Unlike the arrow buttons, the thumb shows as pressed on MouseDown alone, so it stays
			// pressed while dragged outside its bounds.
			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				thumbState = (int)Win32.SCROLLBARSTATES.SCRBS_DISABLED;
			else if ( (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
				thumbState = (int)Win32.SCROLLBARSTATES.SCRBS_PRESSED;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				thumbState = (int)Win32.SCROLLBARSTATES.SCRBS_HOT;
			else
				thumbState = (int)Win32.SCROLLBARSTATES.SCRBS_NORMAL;
			
			int themeThumbPart, themeThumbGripPart;
			
			bool vertical = orientation == Orientation.Vertical;

			if (vertical)
			{
				themeThumbGripPart = (int)Win32.SCROLLBARPARTS.SBP_GRIPPERVERT;
				themeThumbPart = (int)Win32.SCROLLBARPARTS.SBP_THUMBBTNVERT;
			}
			else
			{
				themeThumbGripPart = (int)Win32.SCROLLBARPARTS.SBP_GRIPPERHORZ;
				themeThumbPart = (int)Win32.SCROLLBARPARTS.SBP_THUMBBTNHORZ;
			}

			// The grip is drawn only after the thumb itself drew successfully. If the thumb fails,
			// the method returns false and the grip is skipped.
			if (this.DrawThemeBackground(ref drawParams, themeThumbPart, thumbState, rect, clipRect))
			{
				int dimension = vertical ? rect.Height : rect.Width;
				// Grips are skipped on thumbs shorter than MinimumThumbGripSize. For example, with
				// the default 17, a 12-pixel vertical thumb gets no grip.
				if ( drawThumbGrip && dimension >= this.MinimumThumbGripSize)
					this.DrawThemeBackground(ref drawParams, themeThumbGripPart, thumbState, rect, clipRect);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// DrawScrollTrack
		/// </summary>
		/// <param name="orientation">A System.Windows.Forms.Orientation value that specifies the orientation of the ScrollBar. Orientation is required for proper display.</param>
		/// <param name="topLeft">Specifies if this should draw the "top left" or "bottom right" portion of the track (see description for this method)</param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/> of the button.</param>
		/// <remarks>
		/// For a vertical scroll bar, if the topLeft parameter is true draws the part of the track above the thumb, else draws the part of the track below the thumb.
		/// For a horizontal scroll bar, if the topLeft parameter is true draws the part of the track left of the thumb, else draws the part of the track right of the thumb.
		/// </remarks>
		public bool DrawScrollTrack(Orientation orientation, bool topLeft, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)
		{
			int scrollState = ThemedScrollBar.ScrollStateFromButtonState(buttonState);
			int themePart;

			if (orientation == Orientation.Vertical)
			{
				if (topLeft)
					themePart = (int)Win32.SCROLLBARPARTS.SBP_UPPERTRACKVERT;
				else
					themePart = (int)Win32.SCROLLBARPARTS.SBP_LOWERTRACKVERT;
			}
			else
			{
				if (topLeft)
					themePart = (int)Win32.SCROLLBARPARTS.SBP_UPPERTRACKHORZ;
				else
					themePart = (int)Win32.SCROLLBARPARTS.SBP_LOWERTRACKHORZ;
			}

			return this.DrawThemeBackground(ref drawParams, themePart, scrollState, rect, clipRect);
		}

		/// <summary>
		/// DrawSizeBox
		/// </summary>
		/// <param name="left">if true draws a size grip for the left side of a control else draws a size grip for the right side of a control</param>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawSizeBox(bool left, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart = (int)Win32.SCROLLBARPARTS.SBP_SIZEBOX;
			// Left alignment mirrors the size grip for a control that is laid out from the right
			// to the left.
			int themeState = left ? (int)Win32.SCROLLSTATES_SIZEBOX.SZB_LEFTALIGN : (int)Win32.SCROLLSTATES_SIZEBOX.SZB_RIGHTALIGN;
			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}
	}
}
