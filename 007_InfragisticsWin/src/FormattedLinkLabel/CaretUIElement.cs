using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Caret element: draws in the inverse of the parent background and blinks on a timer while the
	/// editor has focus.
	/// </summary>
	public class CaretUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="CaretUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element of this element instance.</param>
		public CaretUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion //Constructor

		#region Initialize Drawing Parameters

		/// <summary>
		/// Initializes the drawing appearance for this element.
		/// </summary>
		/// <param name="appData">The appearance data object used to initialize appearance drawing parameters.</param>
		/// <param name="flags">The flags identifying the appearance properties to initialize.</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Only the parent's back colour is resolved, because that is the only value used to
			// compute the caret colour.
			AppearanceData parentAppData = new AppearanceData();
			AppearancePropFlags parentFlags = AppearancePropFlags.BackColor;
			((FormattedTextUIElement)parentElement).ResolveParentAppearance( ref parentAppData, ref parentFlags );

			// Each channel is inverted to keep the caret visible on any background; for example,
			// white (255,255,255) gives black (0,0,0).
			appData.BackColor = Color.FromArgb(		255 - parentAppData.BackColor.R, 
												255 - parentAppData.BackColor.G, 
												255 - parentAppData.BackColor.B );
		}
		#endregion // Initialize Drawing Parameters

		#region Private/Internal Methods
		#region CaretTimerInterval

		private static int CaretTimerInterval
		{
			get
			{
				return NativeWindowMethods.CaretBlinkTime;
			}
		}

		#endregion // CaretTimerInterval

		#region Timer

		private System.Windows.Forms.Timer Timer
		{
			get
			{
				// The timer is created on first use, and Stop disposes it, so each Start after a
				// Stop builds a new timer.
				if ( this.timer == null )
				{
					this.timer = Utilities.CreateTimer();
					this.timer.Tick += new EventHandler( this.OnTimerTick );

					int interval = CaretTimerInterval;

					// A blink time of zero or less falls back to the editor's default caret
					// interval.
					if ( interval <= 0 )
						interval = EditorWithMask.DEFAULT_CARET_INTERVAL;

					this.timer.Interval = interval;
				}

				return this.timer;
			}
		}

		#endregion // Timer

		#region EditInfo

		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				FormattedLinkEmbeddableUIElement embeddableUIElement = this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) ) as FormattedLinkEmbeddableUIElement;

				if ( embeddableUIElement == null )
					return null;

				return embeddableUIElement.EditInfo;
			}
		}

		#endregion // EditInfo

		#region IsElementDrawn

		/// <summary>
		/// Used by UIElement's post phase to determine if it should draw itself.
		/// </summary>
		/// <returns>
		/// Returns true if UIElement should draw itself, false if not. Returns false by default.
		/// </returns>
		public override bool IsElementDrawn
		{
			get
			{
                // The caret draws only during the visible half of a blink, and only while the
                // editor is focused and asks for the caret.
                if ( this.caretVisible )
                {
					FormattedTextEditInfo editInfo = this.EditInfo;

                    if ( editInfo != null && editInfo.IsFocused && editInfo.ShouldDrawCaretUIElement )
						return true;
				}

				return false;
			}
		}

		#endregion // IsElementDrawn

		#region OnTimerTick

		private void OnTimerTick( object sender, EventArgs e )
		{
			// A pending override wins over the normal toggle for exactly one tick, after which the
			// caret goes back to blinking by toggling.
			if ( DefaultableBoolean.Default != this.timerTickCaretVisibleOverride )
			{
				this.CaretVisible = ( DefaultableBoolean.True == this.timerTickCaretVisibleOverride );
				this.timerTickCaretVisibleOverride = DefaultableBoolean.Default;
			}
			else
				this.CaretVisible = !this.CaretVisible;
		}

		#endregion // OnTimerTick

		#region CaretVisible

		private bool CaretVisible
		{
			get
			{
				return this.caretVisible;
			}
			set
			{
				if ( this.caretVisible != value )
				{
					this.caretVisible = value;

					// If the caret is no longer visible, we need to invalidate it so it 
					// gets repainted.  If it IS visible, the timer calc's its rect because
					// it will get drawn next time the timer ticks.  If this is being
					// shown because the ReDisplay was called, then the caller will be invalidating
					// as well.  We cannot invalidate here because if the caret is shown, the timer
					// would have to stop in order to prevent a BrushX OutOfMemoryException
					if ( !this.caretVisible )
						this.Invalidate();
				}
			}
		}

		#endregion // CaretVisible

		#region ReDisplay

		/// <summary>
		/// Forces the caret visible right away, and makes the next tick keep it visible, so it does
		/// not vanish immediately after a redraw.
		/// </summary>
		internal void ReDisplay()
		{
			this.CaretVisible = true;
            this.timerTickCaretVisibleOverride = DefaultableBoolean.True;
            this.Invalidate();
		}

		#endregion // ReDisplay

		#region Start

		internal void Start()
		{
			this.CaretVisible = true;
            this.timerTickCaretVisibleOverride = DefaultableBoolean.True;
			this.Invalidate();

			// With a blink time of zero or less the timer is never started, so the caret stays
			// visible without blinking.
			if ( CaretTimerInterval > 0 )
				this.Timer.Start();
		}

		#endregion // Start

		#region Stop

		internal void Stop()
		{
			this.CaretVisible = false;
            // If a tick is already queued, this override keeps that tick from showing the caret
            // again.
            this.timerTickCaretVisibleOverride = DefaultableBoolean.False;

			if ( this.timer != null )
			{
				this.timer.Stop();
				// Disposing here, rather than just stopping the timer, means no timer or tick
				// handler is left running while the caret is hidden.
				this.timer.Dispose();
				this.timer = null;
			}

			this.Invalidate();
		}
		#endregion // Stop

		#region LineNumber

		/// <summary>
		/// Gets/sets the line that the caret is within or just after.
		/// </summary>
		internal int LineNumber
		{
			get { return this.lineNumber; }
			set { this.lineNumber = value; }
		}
		#endregion //LineNumber
		#endregion Private/Internal Methods

		#region Base Members
		#region OnDispose

		/// <summary>
		/// Called when the element is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.timer != null )
			{
				// The handler is detached before disposal so that no tick can reach an element
				// that has already been disposed.
				this.timer.Tick -= new EventHandler( this.OnTimerTick );
				this.timer.Dispose();
				this.timer = null;
			}

			base.OnDispose();
		}

		#endregion OnDispose
		#region WantsInputNotification
		/// <summary>
		/// Determines if an element wants notification of certain types of input
		/// </summary>
		/// <param name="inputType">Type of the input that is being checked for</param>
		/// <param name="point">Location of the mouse, in client coordinates</param>
		/// <returns>True if the element wants the input notification</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
			// Never takes input, so mouse events go to the text underneath the caret.
			return false;
		}
		#endregion WantsInputNotification
		#endregion Base Members

		private System.Windows.Forms.Timer	timer;
		private bool						caretVisible;
        private DefaultableBoolean			timerTickCaretVisibleOverride;
		/// <summary>
		/// The value -1 means no line has been assigned yet.
		/// </summary>
		private int							lineNumber = -1;
	}
}
