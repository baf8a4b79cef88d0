#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// A button that repeats while it is held down: pressing it raises
	/// <see cref="ButtonUIElementBase.ElementClick"/> at once, and again every
	/// <see cref="AutoRepeatDelay"/> milliseconds after an initial delay, faster once the
	/// acceleration threshold is reached. Scroll arrows, spin buttons and track bar buttons
	/// derive from it.
	/// </summary>
	public abstract class ScrollButtonUIElement : ButtonUIElementBase
	{
		#region Private Members

		private ScrollButton scrollButtonType;
		private int autoRepeatDelay;
		private int initialAutoRepeatDelay;
		private bool autoScrollEnabled = true;
		private bool priorityScrolling;
		private bool accelerationEnabled;
		private int accelerationThreshold;
		private int acceleratedInterval;

		private Timer repeatTimer;
		private int repeatCount;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new button with the default delays.
		/// </summary>
		protected ScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType ) : this( parent, scrollButtonType, 50, 250 )
		{
		}

		/// <summary>
		/// Initializes a new button.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="scrollButtonType">The direction of the button.</param>
		/// <param name="autoRepeatDelay">The interval between repeated clicks, in milliseconds.</param>
		/// <param name="initialAutoRepeatDelay">The delay before repeating starts, in milliseconds.</param>
		protected ScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType, int autoRepeatDelay, int initialAutoRepeatDelay ) : base( parent )
		{
			this.Initialize( scrollButtonType, autoRepeatDelay, initialAutoRepeatDelay );
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The direction of the button.
		/// </summary>
		public ScrollButton ScrollButtonType
		{
			get { return this.scrollButtonType; }
		}

		/// <summary>
		/// The interval between repeated clicks, in milliseconds.
		/// </summary>
		public int AutoRepeatDelay
		{
			get { return this.autoRepeatDelay; }
			set { this.autoRepeatDelay = Math.Max( 1, value ); }
		}

		/// <summary>
		/// The delay before repeating starts, in milliseconds.
		/// </summary>
		public int InitialAutoRepeatDelay
		{
			get { return this.initialAutoRepeatDelay; }
			set { this.initialAutoRepeatDelay = Math.Max( 1, value ); }
		}

		/// <summary>
		/// Whether the button repeats while held down.
		/// </summary>
		public bool AutoScrollEnabled
		{
			get { return this.autoScrollEnabled; }
			set
			{
				this.autoScrollEnabled = value;

				if ( !value )
					this.StopRepeat();
			}
		}

		/// <summary>
		/// Whether each repeated click is drawn before the next one, rather than letting
		/// repeats pile up behind a slow repaint.
		/// </summary>
		public bool PriorityScrolling
		{
			get { return this.priorityScrolling; }
			set { this.priorityScrolling = value; }
		}

		/// <summary>
		/// Whether the repeat speeds up after <see cref="AccelerationThreshold"/> repeats.
		/// </summary>
		public bool AccelerationEnabled
		{
			get { return this.accelerationEnabled; }
			set { this.accelerationEnabled = value; }
		}

		/// <summary>
		/// The number of repeats after which the repeat speeds up.
		/// </summary>
		public int AccelerationThreshold
		{
			get { return this.accelerationThreshold; }
			set { this.accelerationThreshold = Math.Max( 0, value ); }
		}

		/// <summary>
		/// The interval between repeats once the repeat has sped up, in milliseconds.
		/// </summary>
		public int AcceleratedInterval
		{
			get { return this.acceleratedInterval; }
			set { this.acceleratedInterval = Math.Max( 0, value ); }
		}

		/// <summary>
		/// Returns true if the arrow is sized from the system scroll bar metrics.
		/// </summary>
		protected virtual bool BaseArrowSizeOnSystemSize
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the element draws the background image itself.
		/// </summary>
		protected virtual bool DrawsImageBackground
		{
			get { return false; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the direction and the delays of the button.
		/// </summary>
		public virtual void Initialize( ScrollButton scrollButtonType, int autoFireRepeatInterval, int initialAutoRepeatDelay )
		{
			this.scrollButtonType = scrollButtonType;
			this.AutoRepeatDelay = autoFireRepeatInterval;
			this.InitialAutoRepeatDelay = initialAutoRepeatDelay;
		}

		/// <summary>
		/// Clicks once when the button is pressed and starts the repeat.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool handled = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( handled && captureMouseForElement == this )
			{
				this.FireClickEvent();

				if ( this.autoScrollEnabled )
					this.StartRepeat();
			}

			return handled;
		}

		/// <summary>
		/// Stops the repeat when the button is released.
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			this.StopRepeat();
			return base.OnMouseUp( e );
		}

		/// <summary>
		/// Stops the repeat when the capture is lost.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			this.StopRepeat();
			base.OnCaptureAborted();
		}

		/// <summary>
		/// The click was raised on the press and by the repeat, so the release raises none.
		/// </summary>
		protected override bool ButtonClick()
		{
			return true;
		}

		private void StartRepeat()
		{
			if ( this.repeatTimer == null )
			{
				this.repeatTimer = new Timer();
				this.repeatTimer.Tick += this.OnRepeatTimerTick;
			}

			this.repeatCount = 0;
			this.repeatTimer.Interval = this.initialAutoRepeatDelay;
			this.repeatTimer.Start();
		}

		private void StopRepeat()
		{
			if ( this.repeatTimer != null )
				this.repeatTimer.Stop();
		}

		private void OnRepeatTimerTick( object sender, EventArgs e )
		{
			if ( this.Disposed || ( Control.MouseButtons & MouseButtons.Left ) == 0 || !this.IsMouseDown )
			{
				this.StopRepeat();
				return;
			}

			this.repeatCount++;

			int interval = this.accelerationEnabled && this.acceleratedInterval > 0 && this.repeatCount > this.accelerationThreshold
				? this.acceleratedInterval
				: this.autoRepeatDelay;

			if ( this.repeatTimer.Interval != interval )
				this.repeatTimer.Interval = interval;

			// Repeats count only while the mouse is over the pressed button.
			if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) != UIElementButtonState.MouseDownAndOver )
				return;

			this.FireClickEvent();

			if ( this.priorityScrolling )
			{
				Control control = this.Control;

				if ( control != null && control.IsHandleCreated )
					control.Update();
			}
		}

		/// <summary>
		/// Stops the repeat when the element is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.repeatTimer != null )
			{
				this.repeatTimer.Stop();
				this.repeatTimer.Tick -= this.OnRepeatTimerTick;
				this.repeatTimer.Dispose();
				this.repeatTimer = null;
			}

			base.OnDispose();
		}

		#endregion Methods
	}
}
