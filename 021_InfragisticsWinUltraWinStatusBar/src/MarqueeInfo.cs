/*
 * Animates the text of a marquee status panel on a Windows Forms timer. Scrolling, Sliding and
 * Bouncing move an offset, Typing reveals the panel text one character at a time, and Flashing
 * toggles visibility. Start sets up the state for the chosen style and starts the timer, and each
 * tick runs Step, which advances that state and dirties the panel's child elements. Painting code
 * reads GetDisplayRectangle, CurrentText and IsItemVisible to pick up the result. Property setters
 * validate their input and, while the marquee is active, restart it through ResetMarquee. Stop and
 * OnDispose dispose the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region MarqueeInfo Class

	/// <summary>
	/// Determines how the text of a marquee panel scrolls or animates within the panel.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MarqueeInfo : SubObjectBase
	{
		#region Constants

		private const MarqueeStyle StyleDefault = MarqueeStyle.Scrolling;
		private const Direction DirectionDefault = Direction.RightToLeft;
		private const bool IsActiveDefault = false;
		private const int ScrollAmountDefault = 1;
		/// <summary>
		/// The Delay setter raises smaller values to this one, so the timer interval never drops
		/// below 1 ms.
		/// </summary>
		private const int DelayMinimum = 1;
		private const int DelayDefault = 100;

		#endregion Constants

		#region Member Variables

		private MarqueeStyle marqueeStyle;
		/// <summary>
		/// This is the raw flag. The IsActive getter also requires IsValidObject, while Start, Stop
		/// and the setter write the field directly.
		/// </summary>
		private bool isActive;
		/// <summary>
		/// StartTimer creates the timer lazily, and StopTimer disposes it and sets it back to null,
		/// so it is null whenever the animation is stopped.
		/// </summary>
		private System.Windows.Forms.Timer timer;
		private UltraStatusPanel panel;
		/// <summary>
		/// Holds the prefix of the panel text shown so far in Typing style; it grows by one
		/// character per Step.
		/// </summary>
		private string currentDisplayText;
		/// <summary>
		/// The panel text captured at Start. CurrentText compares the live text with it to detect a
		/// change and restart typing.
		/// </summary>
		private string originalPanelText;
		/// <summary>
		/// A single cached delegate, used both to subscribe to the timer's Tick and to unsubscribe
		/// from it.
		/// </summary>
		private EventHandler tickEventHandler;
		private Direction direction = DirectionDefault;
		private int scrollAmount = ScrollAmountDefault;
		private int delay = DelayDefault;
		/// <summary>
		/// The content's position relative to the panel's inner rectangle, moved by scrollAmount on
		/// each step of the moving styles.
		/// </summary>
		private Point offset = Point.Empty;
		/// <summary>
		/// Toggled on each step in Flashing style and read through IsItemVisible.
		/// </summary>
		private bool isItemVisible = true;
		/// <summary>
		/// The current direction in Bouncing style; it is reversed at each edge, and
		/// InitializeOffset sets it back to MarqueeDirection.
		/// </summary>
		private Direction bounceDirection = DirectionDefault;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a MarqueeInfo for the specified panel.
		/// </summary>
		/// <param name="parentPanel">The panel whose text is animated.</param>
		public MarqueeInfo(UltraStatusPanel parentPanel)
		{
			if (parentPanel == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_11"));

			this.panel = parentPanel;
		}

		#endregion Constructor

		#region Properties

		#region MarqueeStyle

		/// <summary>
		/// Gets or sets the way the text of the panel is animated.
		/// </summary>
		[LocalizedDescription("LD_MarqueeInfo_P_MarqueeStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(StyleDefault)]
		public MarqueeStyle MarqueeStyle
		{
			get
			{
				return this.marqueeStyle;
			}
			set
			{
				// Returning early on an unchanged value keeps a running animation from restarting.
				if (this.marqueeStyle == value)
					return;

				if (!Enum.IsDefined(typeof(MarqueeStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(MarqueeStyle));

				this.marqueeStyle = value;
				// Restarts from the beginning with the new style, but only when the marquee is
				// active.
				this.ResetMarquee();
				this.NotifyPropChange(StatusBarPropertyIds.MarqueeStyle);
			}
		}

		#endregion MarqueeStyle

		#region MarqueeDirection

		/// <summary>
		/// Gets or sets the direction in which the text moves.
		/// </summary>
		[LocalizedDescription("LD_MarqueeInfo_P_MarqueeDirection")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DirectionDefault)]
		public Direction MarqueeDirection
		{
			get
			{
				return this.direction;
			}
			set
			{
				if (this.direction == value)
					return;

				if (!Enum.IsDefined(typeof(Direction), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(Direction));

				this.direction = value;
				this.ResetMarquee();
				this.NotifyPropChange(StatusBarPropertyIds.Direction);
			}
		}

		#endregion MarqueeDirection

		#region IsActive

		/// <summary>
		/// Gets or sets whether the marquee animation is running.
		/// </summary>
		[LocalizedDescription("LD_MarqueeInfo_P_IsActive")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(IsActiveDefault)]
		public bool IsActive
		{
			get
			{
				// Reports false whenever the object is invalid, even if the field is still true.
				return this.IsValidObject && this.isActive;
			}
			set
			{
				if (this.isActive == value)
					return;

				this.isActive = value;
				this.ResetMarquee();

				// When turning on, ResetMarquee has already stopped and restarted the marquee, and
				// Start restarts it once more from the initial state. When turning off,
				// ResetMarquee returns at once and Stop disposes the timer.
				if (value)
					this.Start();
				else
					this.Stop();
			}
		}

		#endregion IsActive

		#region MarqueeScrollAmount

		/// <summary>
		/// Gets or sets the number of pixels the text moves on each step.
		/// </summary>
		[LocalizedDescription("LD_MarqueeInfo_P_MarqueeScrollAmount")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ScrollAmountDefault)]
		public int MarqueeScrollAmount
		{
			get
			{
				return this.scrollAmount;
			}
			set
			{
				if (this.scrollAmount == value)
					return;

				if (value < 1)
					throw new ArgumentOutOfRangeException();

				// No restart is done, so the new amount applies from the next step.
				this.scrollAmount = value;
				this.NotifyPropChange(StatusBarPropertyIds.ScrollAmount);
			}
		}

		#endregion MarqueeScrollAmount

		#region Delay

		/// <summary>
		/// Gets or sets the time, in milliseconds, between two steps of the animation.
		/// </summary>
		[LocalizedDescription("LD_MarqueeInfo_P_Delay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DelayDefault)]
		public int Delay
		{
			get
			{
				return this.delay;
			}
			set
			{
				if (this.delay == value)
					return;

				// Values below the minimum are clamped, not rejected, so setting 0 or -50 gives 1.
				// The second comparison skips the notification when clamping yields the current
				// value, for example setting 0 while Delay is already 1.
				int newDelay = Math.Max(value, DelayMinimum);
				if (this.delay == newDelay)
					return;

				this.delay = newDelay;

				// A running timer takes the new interval at once, without restarting the
				// animation.
				if (this.timer != null)
					this.timer.Interval = this.delay;

				this.NotifyPropChange(StatusBarPropertyIds.Delay);
			}
		}

		#endregion Delay

		#region CurrentText

		/// <summary>
		/// Returns the text that is currently displayed in the panel.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CurrentText
		{
			get
			{
				if (!this.IsValidObject)
					return string.Empty;

				// Outside an active Typing marquee, the whole panel text is shown.
				if (this.MarqueeStyle != MarqueeStyle.Typing || !this.IsActive)
					return this.panel.Text;

				// The text of the panel changed since typing began.
				if (this.originalPanelText != this.panel.Text)
				{
					// Because of this reset, the next Step types the new text starting from its
					// first character.
					this.originalPanelText = this.panel.Text;
					this.currentDisplayText = string.Empty;
				}

				return this.currentDisplayText;
			}
		}

		#endregion CurrentText

		#region CurrentScrollDirection

		private Direction CurrentScrollDirection
		{
			get
			{
				// Bouncing alternates its direction; every other style always moves in
				// MarqueeDirection.
				if (this.MarqueeStyle == MarqueeStyle.Bouncing)
					return this.bounceDirection;

				return this.MarqueeDirection;
			}
		}

		#endregion CurrentScrollDirection

		#region IsValidObject

		private bool IsValidObject
		{
			get
			{
				// Changing the panel style away from Marquee, or disposing either object, makes
				// IsActive false, and the next tick then stops the timer.
				return this.panel != null &&
					!this.panel.Disposed &&
					!this.Disposed &&
					this.panel.Style == PanelStyle.Marquee;
			}
		}

		#endregion IsValidObject

		#region IsItemVisible

		internal bool IsItemVisible
		{
			get
			{
				// Only Flashing can hide the item; every other style reports it as visible.
				if (this.MarqueeStyle != MarqueeStyle.Flashing)
					return true;

				return this.isItemVisible;
			}
		}

		#endregion IsItemVisible

		#region TickEventHandler

		private EventHandler TickEventHandler
		{
			get
			{
				if (this.tickEventHandler == null)
					this.tickEventHandler = new EventHandler(this.OnTimerTick);

				return this.tickEventHandler;
			}
		}

		#endregion TickEventHandler

		#endregion Properties

		#region Methods

		#region Timer

		private void OnTimerTick(object sender, EventArgs e)
		{
			// A tick that arrives after the object became invalid disposes the timer instead of
			// stepping.
			if (!this.IsActive)
			{
				this.Stop();
				return;
			}

			this.Step();
		}

		private void StartTimer()
		{
			if (this.timer == null)
			{
				// The timer is created and subscribed to only on the first start after a stop.
				this.timer = Utilities.CreateTimer();
				this.timer.Tick += this.TickEventHandler;
			}

			// Keeps the interval in step with Delay on every start.
			if (this.timer.Interval != this.Delay)
				this.timer.Interval = this.Delay;

			if (!this.timer.Enabled)
				this.timer.Start();
		}

		private void StopTimer()
		{
			if (this.timer == null)
				return;

			// The timer is stopped, unsubscribed and disposed. Setting it to null makes the next
			// StartTimer build a fresh one.
			this.timer.Stop();
			this.timer.Tick -= this.TickEventHandler;
			this.timer.Dispose();
			this.timer = null;
		}

		#endregion Timer

		#region Start

		/// <summary>
		/// Starts the marquee animation from the beginning.
		/// </summary>
		public void Start()
		{
			// Without a valid panel that sits on a status bar, nothing changes, including the
			// isActive flag.
			if (!this.IsValidObject || this.panel.UltraStatusBar == null)
				return;

			// Stopping first discards any running timer, so each Start begins from the style's
			// initial state.
			this.Stop();
			this.isActive = true;
			this.originalPanelText = this.panel.Text;

			switch (this.MarqueeStyle)
			{
				case MarqueeStyle.Scrolling:
				case MarqueeStyle.Sliding:
				case MarqueeStyle.Bouncing:
					this.InitializeOffset();
					break;

				case MarqueeStyle.Typing:
					this.currentDisplayText = string.Empty;
					break;

				case MarqueeStyle.Flashing:
					this.isItemVisible = true;
					break;
			}

			this.StartTimer();
		}

		#endregion Start

		#region Stop

		/// <summary>
		/// Stops the marquee animation.
		/// </summary>
		public void Stop()
		{
			// Once the flag is false, GetDisplayRectangle and CurrentText fall back to the plain
			// client rectangle and the full panel text.
			this.StopTimer();
			this.isActive = false;
		}

		#endregion Stop

		#region GetDisplayRectangle

		/// <summary>
		/// For horizontal movement the rectangle is as wide as the content and as tall as the
		/// panel, and for vertical movement the reverse; either way it is shifted by offset.
		/// Example: a client rectangle of (10,5,200,20), content width 80 and offset (150,0) give
		/// (160,5,80,20).
		/// </summary>
		internal Rectangle GetDisplayRectangle(Rectangle clientRect)
		{
			if (!this.IsActive)
				return clientRect;

			if (this.MarqueeStyle == MarqueeStyle.Typing || this.MarqueeStyle == MarqueeStyle.Flashing)
				return clientRect;

			Size contentSize = this.panel.ImageAndTextSize;
			Direction scrollDirection = this.CurrentScrollDirection;

			if (scrollDirection == Direction.LeftToRight || scrollDirection == Direction.RightToLeft)
				return new Rectangle(clientRect.X + this.offset.X, clientRect.Y + this.offset.Y, contentSize.Width, clientRect.Height);

			return new Rectangle(clientRect.X + this.offset.X, clientRect.Y + this.offset.Y, clientRect.Width, contentSize.Height);
		}

		#endregion GetDisplayRectangle

		#region ResetMarquee

		/// <summary>
		/// An inactive marquee stays stopped when its properties change.
		/// </summary>
		internal void ResetMarquee()
		{
			if (!this.IsActive)
				return;

			this.Stop();
			this.Start();
		}

		#endregion ResetMarquee

		#region OnDispose

		/// <summary>
		/// Stops the animation when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Stopping before the base disposal removes the Tick handler and disposes the timer.
			this.Stop();
			base.OnDispose();
		}

		#endregion OnDispose

		#region InitializeOffset

		/// <summary>
		/// Sets the starting offset for the moving styles. Content that is bouncing and fits inside
		/// the panel starts flush against the edge it leaves from, and all other content starts
		/// just outside the panel.
		/// </summary>
		private void InitializeOffset()
		{
			if (!this.IsValidObject)
				return;

			if (this.MarqueeStyle == MarqueeStyle.Flashing || this.MarqueeStyle == MarqueeStyle.Typing)
				return;

			Direction startDirection = this.MarqueeDirection;
			bool bouncing = this.MarqueeStyle == MarqueeStyle.Bouncing;

			// The bounce direction is reset even when no UI element exists yet.
			if (bouncing)
				this.bounceDirection = startDirection;

			UIElement element = this.panel.UIElement;
			// Without an element there is no size to measure, so the offset keeps its previous
			// value.
			if (element == null)
				return;

			Size available = element.RectInsideBorders.Size;
			Size content = this.panel.ImageAndTextSize;

			// Text that fits is bounced from inside the panel, all else enters from outside.
			switch (startDirection)
			{
				// Example: with an available width of 200 and content 80 wide, bouncing starts at
				// (120,0) and the other styles start at (200,0). Content 250 wide starts at
				// (200,0) even when bouncing.
				case Direction.RightToLeft:
					this.offset = bouncing && content.Width < available.Width
						? new Point(available.Width - content.Width, 0)
						: new Point(available.Width, 0);
					break;

				case Direction.LeftToRight:
					// Non-bouncing or oversized content starts fully to the left, for example at
					// (-80,0) for content 80 wide.
					this.offset = bouncing && content.Width < available.Width
						? new Point(0, 0)
						: new Point(-content.Width, 0);
					break;

				case Direction.TopToBottom:
					this.offset = bouncing && content.Height < available.Height
						? new Point(0, 0)
						: new Point(0, -content.Height);
					break;

				case Direction.BottomToTop:
					this.offset = bouncing && content.Height < available.Height
						? new Point(0, available.Height - content.Height)
						: new Point(0, available.Height);
					break;
			}
		}

		#endregion InitializeOffset

		#region UpdateOffset

		/// <summary>
		/// Moves the offset by scrollAmount in the current direction, then applies the style's rule
		/// for the end of a pass.
		/// </summary>
		private void UpdateOffset()
		{
			if (!this.IsValidObject)
				return;

			if (this.MarqueeStyle == MarqueeStyle.Flashing || this.MarqueeStyle == MarqueeStyle.Typing)
				return;

			UIElement element = this.panel.UIElement;
			Direction scrollDirection = this.CurrentScrollDirection;

			if (element == null)
				return;

			switch (scrollDirection)
			{
				case Direction.RightToLeft:
					// Because offset is a field and not a property, Offset changes the stored
					// point in place.
					this.offset.Offset(-this.scrollAmount, 0);
					break;

				case Direction.LeftToRight:
					this.offset.Offset(this.scrollAmount, 0);
					break;

				case Direction.TopToBottom:
					this.offset.Offset(0, this.scrollAmount);
					break;

				case Direction.BottomToTop:
					this.offset.Offset(0, -this.scrollAmount);
					break;
			}

			Rectangle clientRect = element.RectInsideBorders;
			Rectangle displayRect = this.GetDisplayRectangle(clientRect);

			switch (this.MarqueeStyle)
			{
				case MarqueeStyle.Scrolling:
					Rectangle inflatedClientRect = clientRect;
					// Widening the rectangle by one pixel on each side keeps content that merely
					// touches the panel edge counted as intersecting. Example: with a client
					// rectangle at X=0, content 80 wide moving left still intersects at offset -80
					// and restarts at -81.
					inflatedClientRect.Inflate(1, 1);

					// Once the text has left the panel, start over.
					if (!inflatedClientRect.IntersectsWith(displayRect))
						this.InitializeOffset();
					break;

				case MarqueeStyle.Sliding:
					// Sliding ends its animation at the edge. Stop clears isActive, so from then
					// on the plain client rectangle is used.
					if (HasReachedEdge(scrollDirection, displayRect, clientRect))
						this.Stop();
					break;

				case MarqueeStyle.Bouncing:
					// Bouncing reverses its direction at each edge and keeps running.
					if (HasReachedEdge(scrollDirection, displayRect, clientRect))
						this.bounceDirection = GetOppositeDirection(scrollDirection);
					break;
			}
		}

		#endregion UpdateOffset

		#region HasReachedEdge

		/// <summary>
		/// Content larger than the panel along the axis reaches the edge when its trailing side
		/// enters the panel. Smaller content reaches it when its leading side touches the matching
		/// panel side. Example: with a client area spanning 0 to 200 and content 80 wide moving
		/// left, the edge is reached once Left is 0 or less.
		/// </summary>
		private static bool HasReachedEdge(Direction scrollDirection, Rectangle displayRect, Rectangle clientRect)
		{
			bool wider = displayRect.Width > clientRect.Width;
			bool taller = displayRect.Height > clientRect.Height;

			switch (scrollDirection)
			{
				case Direction.RightToLeft:
					return wider
						? displayRect.Right <= clientRect.Right
						: displayRect.Left <= clientRect.Left;

				case Direction.LeftToRight:
					return wider
						? displayRect.Left >= clientRect.Left
						: displayRect.Right >= clientRect.Right;

				case Direction.TopToBottom:
					return taller
						? displayRect.Top >= clientRect.Top
						: displayRect.Bottom >= clientRect.Bottom;

				case Direction.BottomToTop:
					return taller
						? displayRect.Bottom <= clientRect.Bottom
						: displayRect.Top <= clientRect.Top;

				default:
					return false;
			}
		}

		#endregion HasReachedEdge

		#region GetOppositeDirection

		/// <summary>
		/// A direction outside the four listed is returned unchanged.
		/// </summary>
		private static Direction GetOppositeDirection(Direction scrollDirection)
		{
			switch (scrollDirection)
			{
				case Direction.RightToLeft:
					return Direction.LeftToRight;

				case Direction.LeftToRight:
					return Direction.RightToLeft;

				case Direction.TopToBottom:
					return Direction.BottomToTop;

				case Direction.BottomToTop:
					return Direction.TopToBottom;

				default:
					return scrollDirection;
			}
		}

		#endregion GetOppositeDirection

		#region Step

		/// <summary>
		/// Runs on every timer tick, advancing the style's state by one frame.
		/// </summary>
		private void Step()
		{
			if (!this.IsValidObject)
				return;

			switch (this.MarqueeStyle)
			{
				case MarqueeStyle.Scrolling:
				case MarqueeStyle.Sliding:
				case MarqueeStyle.Bouncing:
					this.UpdateOffset();
					break;

				case MarqueeStyle.Typing:
					string text = this.panel.Text;
					if (text == null || text.Length == 0)
					{
						this.currentDisplayText = string.Empty;
					}
					else
					{
						// Reading CurrentText, and not the field, first resets the typed prefix
						// when the panel text changed since Start.
						string shownText = this.CurrentText;
						int shownLength = shownText == null ? 0 : shownText.Length;

						// Type one more character, and start over once all of it is shown.
						int nextLength = shownLength >= text.Length ? 0 : shownLength + 1;
						// Example with the text "abc": the display goes "", "a", "ab", "abc", then
						// back to "" and round again.
						this.currentDisplayText = text.Substring(0, nextLength);
					}
					break;

				case MarqueeStyle.Flashing:
					this.isItemVisible = !this.isItemVisible;
					break;
			}

			UIElement element = this.panel.UIElement;
			// Marking the child elements dirty lets them pick up the new offset, text or
			// visibility.
			if (element != null)
				element.DirtyChildElements();
		}

		#endregion Step

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any property has been set to a non-default value.
		/// </summary>
		/// <returns>True if the object should be serialized.</returns>
		public bool ShouldSerialize()
		{
			// IsActive is read through the property, so an invalid object reports it as false.
			return this.MarqueeStyle != StyleDefault ||
				this.Delay != DelayDefault ||
				this.MarqueeDirection != DirectionDefault ||
				this.MarqueeScrollAmount != ScrollAmountDefault ||
				this.IsActive != IsActiveDefault;
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			// IsActive is reset first, so the later setters find the marquee inactive and do not
			// restart it one after another.
			this.IsActive = IsActiveDefault;
			this.MarqueeStyle = StyleDefault;
			this.Delay = DelayDefault;
			this.MarqueeDirection = DirectionDefault;
			this.MarqueeScrollAmount = ScrollAmountDefault;
		}

		#endregion Reset

		#region ToString

		/// <summary>
		/// Returns a description of the object.
		/// </summary>
		/// <returns>Description of the object.</returns>
		public override string ToString()
		{
			return string.Format("MarqueeInfo [{0}], Direction = {1}", this.MarqueeStyle, this.MarqueeDirection);
		}

		#endregion ToString

		#endregion Methods
	}

	#endregion MarqueeInfo Class
}
