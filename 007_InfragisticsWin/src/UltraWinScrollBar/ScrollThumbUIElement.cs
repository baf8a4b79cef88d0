using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
    #region ScrollThumbUIElement

    /// <summary>
    /// <see cref="ButtonUIElementBase"/> that represents the scrolling thumb in a <see cref="ScrollBarUIElement"/>.
	/// It's the clickable area that can be dragged with the mouse to scroll the contents displayed.
    /// </summary>
	/// <remarks>
    /// <P>This inherits from <see cref="ButtonUIElementBase"/> and can be found in the <see cref="UIElement"/> tree.
    /// It can be found as a descendant of <see cref="ScrollBarUIElement"/> below the <see cref="ScrollTrackUIElement"/>.</P>
	/// <p class="body">Hierarchy:  <see cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>, then <see cref="ScrollBarUIElement"/>,  <see cref="ScrollTrackUIElement"/>, and last  <see cref="ScrollThumbUIElement"/> or one of the scroll track elements: <see cref="ScrollTrackSubAreaUIElement"/>.</p>
	/// <seealso cref="ScrollThumbUIElement"/>
	/// <seealso cref="ScrollTrackSubAreaUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// <seealso cref="ScrollBarUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// </remarks>
    public class ScrollThumbUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// inDrag is true only from an accepted left-button drag start until mouse up or capture
		/// loss. drawFocus flips on every timer tick to make the focus cue blink. focusTimer is
		/// created on demand and released by StopTimer or OnDispose.
		/// </summary>
		bool inDrag = false;
		bool drawFocus = false;
		System.Windows.Forms.Timer focusTimer = null;
		
		#region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The owning UIElement</param>
        public ScrollThumbUIElement ( ScrollTrackUIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// Sets initial appearance properties based on the current state of the element.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The style's thumb appearance is resolved first, and the base fills in only the
			// properties still requested.
			this.StyleInfo.ResolveAppearance( ScrollBarItem.Thumb, this.ButtonState, ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region InitializeDefaultAppearance

		/// <summary>
		/// Used to initialize the AppearanceData with defaults for ButtonUIElements.
		/// </summary>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData,	ref AppearancePropFlags requestedProps )
		{
			// A default is applied only when the property is requested and not already set.
			// Clearing the flag marks it as resolved, so later resolution leaves it alone.
			if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) 
				!= 0 && ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearanceData.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			// Only these button styles get the base class defaults. Every other style gets only
			// the two system-color defaults.
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010ScrollbarButton:
				case UIElementButtonStyle.Office2013ScrollbarButton:
					{
						// Initialize AppearanceData with defaults
						//
						base.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );

						break;
					}
			}
            // The BackColor fallback comes after the switch, so the listed styles first get the
            // base default, if it provides one.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && 
                !(appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
            {
                appearanceData.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

        }
		#endregion InitializeDefaultAppearance

		#region DrawBorders

		/// <summary>
		/// Overridden. Called to draw the borders of the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo info = this.ScrollInfo;

			// While the thumb is pressed, or when the scroll info forces it, the borders are drawn
			// in the mouse-over state rather than the pressed state.
			if ( info != null &&
				( info.ForceMouseOverBorders || ( this.ButtonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown ) )
			{
				drawParams.DrawButtonBorders( this.ButtonStyle, UIElementButtonState.MouseOver );
			}
			else
			{
				base.DrawBorders( ref drawParams );
			}
		}

		#endregion DrawBorders

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse button is pressed over the element.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				ScrollBarInfo scrollInfo = this.ScrollInfo;
				if ( scrollInfo != null )
				{
					// This is the grab offset inside the thumb. For example, a press at (105, 40)
					// on a thumb whose drawing rect starts at (100, 30) gives (5, 10).
					Rectangle drawingRect = this.DrawingRect;
					scrollInfo.StartThumbDrag( e.X - drawingRect.Left, e.Y - drawingRect.Top );

					// The scroll info may cancel the drag operation, in which case
					// the mouse down is considered handled.
					if (scrollInfo.IsThumbInDrag == false)
						return true;
				}

				// The flag is set only after the scroll info accepted the drag, so moves and
				// releases are routed as a drag only in that case.
				inDrag = true;

				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}
			else
			{
				// Other buttons never start a drag, and this clears any drag flag left over from
				// an earlier press.
				inDrag = false;

				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}
		}

		#endregion OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse moves over the element.
		/// </summary>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			// During a drag, every move goes to the scroll info together with the parent track,
			// and the base hot-tracking is skipped.
			if ( inDrag )
			{
                ScrollBarInfo info = this.ScrollInfo;
				if ( info != null )
				{
					info.ThumbDragMove( this.Parent as ScrollTrackUIElement, e.X, e.Y );
				}

				return;
			}
			else
				base.OnMouseMove( e );
		}

		#endregion OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse is released.
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( inDrag )
			{
				inDrag = false;

				ScrollBarInfo info = this.ScrollInfo;
				if ( info != null )
				{
					info.EndThumbDrag();
				}

				// We may have to redraw since thumb might have changed, even though we are not scrolling any more.
				//
				this.InvalidateBtnStateArea();
			}

			return base.OnMouseUp( e );
		}

		#endregion OnMouseUp

		#region OnCaptureAborted

		/// <summary>
		/// Called when the UIElement loses mouse capture prematurely.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// Capture loss ends the drag the same way a mouse up does. Button state and
			// leftButtonDown are then cleared, so a later release or click is not treated as the
			// end of the lost press.
			inDrag = false;

			ScrollBarInfo info = this.ScrollInfo;
			if ( info != null )
			{
				info.EndThumbDrag();
			}

			base.OnCaptureAborted();

			this.ResetButtonState();
			this.leftButtonDown = false;
		}

		#endregion OnCaptureAborted

		#region ButtonStyle

		/// <summary>
		/// Gets the ButtonStyle used to draw the control.
		/// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // The resolved style from the style info wins; the base style is used only when no
                // style info is found.
                ScrollBarStyleInfo bsInfo = this.StyleInfo;
                if (bsInfo != null)
                {
                    return bsInfo.ButtonStyleResolved;
                }
                return base.ButtonStyle;
            }
        }

		#endregion ButtonStyle

		#region DrawTheme

		/// <summary>
		/// Used to draw the element using UxTheme when the appearance 
		/// doesn't have a background image.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams instance</param>
		/// <returns>True if the element was drawn successfully, false if some other drawing routine should be employed</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo info = this.ScrollInfo;

			if ( info == null )
				return false;

			// Use InvalidRect.
			// 
			Rectangle rc;
			rc = drawParams.InvalidRect;

			return XPThemes.ScrollBar.DrawScrollThumb( info.Orientation,
				ref drawParams, this.Rect, rc, this.ButtonState );
		}

		#endregion DrawTheme

		#region DrawBackColor

		/// <summary>
		/// Renders a background color using the AppearanceData settings of the object
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The hatched focus cue is drawn only in the on phase of the blink, while the control
			// is focused, not dragging, and no element holds mouse capture. In every other case
			// the normal back color is drawn.
			if ( ! this.inDrag && this.drawFocus && Control.Focused && 
				null == this.ControlElement.ElementWithMouseCapture )
			{
                // Rather than assuming that the AppStyling's
                // back color is Color.White, calculate a contrast color, 
                // then draw the hatched brush with a contrast of the BackColor
                // prop.
				Color backColor = drawParams.AppearanceData.GetBackColor( this.Enabled );
				
                // Calculated contrast color.
                //
				int alpha = backColor.A;
				// Each channel is inverted and alpha is kept. For example, a back color with R
				// 200, G 100, B 0 gives a hatch color with R 55, G 155, B 255.
				int red = Math.Abs( backColor.R - 255 );
				int green = Math.Abs( backColor.G - 255 );
				int blue = Math.Abs( backColor.B - 255 );
				Color brushColor = Color.FromArgb( alpha, red, green, blue );
				HatchBrush brush = drawParams.CreateHatchBrush( HatchStyle.Percent50,
					brushColor, backColor );
				drawParams.Graphics.FillRectangle( brush, this.RectInsideBorders );
				// The brush is created on every paint, so it is released here.
				brush.Dispose();
			}
			else
				base.DrawBackColor ( ref drawParams );
		}

		#endregion DrawBackColor

		#region OnDispose

		/// <summary>
		/// Called when the element is about to be released.
		/// </summary>
		protected override void OnDispose()
		{
			// The Tick handler is removed before disposal, so a queued tick cannot reach a
			// released element.
			if ( this.focusTimer != null )
			{
				this.focusTimer.Tick -= new EventHandler( this.OnFocusTimerTick );
				this.focusTimer.Dispose();
				this.focusTimer = null;
			}
			
			base.OnDispose();
		}

		#endregion OnDispose

		#region OnControlFocus

		/// <summary>
		/// Overridden. Called when owner control receives focus.
		/// </summary>
		/// <param name="controlElement"></param>
		protected override void OnControlFocus(ref Infragistics.Win.ControlUIElementBase controlElement)
		{
			// If we set focus when mouse is down, scroll bar will then scroll all 
			// the way to the start or the end depending on which is closer to 
			// where mouse is engaged.
			// 
			if ( ! this.ScrollInfo.SetFocusOnClick )
				return;

			// The base focus handling runs only when the scroll info allows setting focus on
			// click.
			base.OnControlFocus( ref controlElement );
		}

		#endregion // OnControlFocus

        #region UIRole

		/// <summary>
		/// Returns this element's UIRole
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return this.StyleInfo.GetRole( ScrollBarItem.Thumb ); }
		}

		#endregion // UIRole

		#region DrawImage

		/// <summary>
		/// Overridden. Used to draw the foreground image.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams instance</param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image image = drawParams.AppearanceData.GetImage( null );
			if ( image != null )
			{
				AnimatedImageManager.AnimateImage( image, this );

				Rectangle rcImage = this.RectInsideButtonBorders;

				// An image larger than the area inside the button borders is not scaled; it is not
				// drawn at all. For example, a 16-pixel image in a 12-pixel-wide thumb is skipped.
				if ( image.Width <= rcImage.Width && image.Height <= rcImage.Height )
				{
					// Honor alpha for the image.
					drawParams.DrawImage( image, rcImage,
						false, null, true );
				}
			}
		}

		#endregion // DrawImage

        #region IsButtonStyleMouseActive

		/// <summary>
		/// Overriden. Returns a boolean whether ButtonStyle should be one of the
		/// mouse active styles, even when not in the ElementWithMouse.
        /// </summary>
		protected override bool IsButtonStyleMouseActive
        {
            get
            {
                bool retVal = base.IsButtonStyleMouseActive;

                if ( ! retVal )
                {
                    switch ( this.StyleInfo.ViewStyleResolved )
                    {
                        case ScrollBarViewStyle.Office2007:
                        case ScrollBarViewStyle.Outlook2007:
                        case ScrollBarViewStyle.WindowsVista:
                        case ScrollBarViewStyle.ScenicRibbon:
						case ScrollBarViewStyle.Office2010:
						case ScrollBarViewStyle.Office2013:
							retVal = true;
							break;
                    }
                }

                return retVal;
            }
        }

        #endregion // IsButtonStyleMouseActive

		#region OverlayOrientation

		// Overrided OverlayOrientation so that overlay scroll bar behaves as expected.
		//
		internal override Orientation OverlayOrientation
		{
			get
			{
				// This returns vertical for both horizontal and vertical scroll bars.
				return Orientation.Vertical;
			}
		}

		#endregion // OverlayOrientation

		#endregion Base Class Overrides

		#region Private/Internal Methods/Properties

        #region ScrollInfo

		/// <summary>
		/// Returns the ScrollBarInfo instance corresponding to the owner control.
		/// </summary>
		private ScrollBarInfo ScrollInfo
		{
			get
			{
				// ScrollInfo, ScrollLook and StyleInfo are looked up on every access through the
				// nearest ScrollBarUIElement ancestor. The element must be placed inside one.
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).ScrollInfo;
			}
		}

		#endregion ScrollInfo

        #region ScrollLook

		/// <summary>
		/// Returns ScrollBarLook instance corresponding to the owner control.
		/// </summary>
		private ScrollBarLook ScrollLook
		{
			get
			{
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).ScrollLook;
			}
		}

		#endregion ScrollLook

		#region FocusTimer

		// When scroll bar is focused and it has focus cues enabled, the scroll thumb should 
		// flash with a dithering pattern, just like it used to in version 4.
		// 
		private System.Windows.Forms.Timer FocusTimer
		{
			get
			{
				if ( null == this.focusTimer )
				{
					// The timer stays disabled until StartTimer. Its interval is read from the
					// caret blink time only when the timer is created.
					this.focusTimer = Utilities.CreateTimer();

					// Query the system for the blink rate
					int blinktime = NativeWindowMethods.CaretBlinkTime;

					// If the blink rate returned was invalid (it might have, on a low memory system),
					// use the standard blink rate
					this.focusTimer.Interval = blinktime > 0 ? blinktime : 500;	

					this.focusTimer.Enabled = false;
					this.focusTimer.Tick += new EventHandler( this.OnFocusTimerTick );
				}

				return this.focusTimer;
			}
		}
		
		private void OnFocusTimerTick( object sender, EventArgs e )
		{
			// A tick can still arrive after the element or its control is disposed; such ticks are
			// ignored.
			if ( this.Disposed )
				return;

			Control control = this.Control;

			if ( null == control || 
				control.Disposing || 
				control.IsDisposed )
				return;
			
			// Each tick flips the cue and repaints it, so a full on and off cycle lasts two
			// intervals. With a 500 ms interval that is 1 second.
			this.drawFocus = !this.drawFocus;
			this.Invalidate( );
		}

		internal void StartTimer( )
		{
			// When the caret blink time is not positive, no timer is started and the cue never
			// blinks.
			if ( NativeWindowMethods.CaretBlinkTime > 0 )
				this.FocusTimer.Start( );
		}

		/// <summary>
		/// The timer is disposed rather than just stopped, so the next StartTimer builds a new one
		/// and reads the blink time again.
		/// </summary>
		internal void StopTimer( )
		{
			if ( null == this.focusTimer )
				return;

			this.FocusTimer.Stop( );
			this.focusTimer.Tick -= new EventHandler( this.OnFocusTimerTick );
			this.focusTimer.Dispose( );
			this.focusTimer = null;
			// A repaint is needed only if the cue was showing, to erase it.
			if ( this.drawFocus )
			{
				this.drawFocus = false;
				this.Invalidate( );
			}
		}

		#endregion // FocusTimer

		#region StyleInfo

		private ScrollBarStyleInfo StyleInfo
		{
			get
			{
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).StyleInfo;
			}
		}
		
		#endregion // StyleInfo

		#endregion Private/Internal Methods
	}

	#endregion ScrollThumbUIElement

	#region ScrollTrackSubAreaUIElement

    /// <summary>
    /// <see cref="ButtonUIElementBase"/> that represents non-scrolling thumb portions of a <see cref="ScrollBarUIElement"/>.
	/// When that area is clicked, the window is scrolled a page in the direction of that area.
    /// </summary>
	/// <remarks>
    /// <P>This inherits from <see cref="ButtonUIElementBase"/> and can be found in the <see cref="UIElement"/> tree.
    /// It can be found as a descendant of <see cref="ScrollBarUIElement"/> under the <see cref="ScrollTrackUIElement"/>.</P>
	/// <p class="body">Hierarchy:  <see cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>, then <see cref="ScrollBarUIElement"/>,  <see cref="ScrollTrackUIElement"/>, and last  <see cref="ScrollThumbUIElement"/> or one of the scroll track elements: <see cref="ScrollTrackSubAreaUIElement"/>.</p>
	/// <seealso cref="ScrollThumbUIElement"/>
	/// <seealso cref="ScrollTrackSubAreaUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// <seealso cref="ScrollBarUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// </remarks>
    public class ScrollTrackSubAreaUIElement : ScrollButtonUIElement
	{
		#region Private Vars

		private ScrollButton direction;
		private bool leftTop = true;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The owning UIElement</param>
		/// <param name="direction">The direction for the button to face</param>
		/// <param name="topLeftTrack">True if it is the upper or left track element</param>
		public ScrollTrackSubAreaUIElement( UIElement parent, ScrollButton direction, bool topLeftTrack ) : base( parent, direction, 50, 200 )
		{
			this.direction = direction;
			this.leftTop = topLeftTrack;
		}

		/// <summary>
		/// Lets the track reuse this element across layouts; only the direction and the side
		/// change.
		/// </summary>
		internal void Reset( ScrollButton direction, bool topLeftTrack )
		{
			this.direction = direction;
			this.leftTop = topLeftTrack;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region ButtonStyle

		/// <summary>
		/// Gets the ButtonStyle used to draw the element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			// Always borderless, whatever the resolved scroll bar style is.
			get { return UIElementButtonStyle.Borderless; }
		}

		#endregion ButtonStyle

		#region InitAppearance

		/// <summary>
		/// Sets initial appearance properties based on the current state of the element.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.StyleInfo.ResolveAppearance( this.ScrollBarItem, this.ButtonState, ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse is released.
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// EndScroll runs only when a press was in progress, and only after the base has
			// handled the release.
			if ( ( this.ButtonState & UIElementButtonState.MouseDown ) != UIElementButtonState.MouseDown )
				return base.OnMouseUp( e );
			
			bool returnValue = base.OnMouseUp( e );
			
			ScrollBarInfo info = this.ScrollInfo;
			if ( info != null )
			{
				info.EndScroll();
			}
			
			return returnValue;
		}

		#endregion OnMouseUp

		#region OnCaptureAborted

		/// <summary>
		/// Called when the UIElement loses mouse capture prematurely.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			if ( ( this.ButtonState & UIElementButtonState.MouseDown ) != UIElementButtonState.MouseDown )
			{
				base.OnCaptureAborted();
			}
			else
			{
				// Capture loss during a press ends the scroll and clears the press state, so later
				// input does not continue the lost press.
				base.OnCaptureAborted();

				ScrollBarInfo info = this.ScrollInfo;
				if ( info != null )
				{
					info.EndScroll();
				}

				this.ResetButtonState();
				this.leftButtonDown = false;
			}
		}

		#endregion OnCaptureAborted

		#region OnClick

		/// <summary>
		/// Called when the UIElement is clicked.
		/// </summary>
		protected internal override void OnClick( )
		{
			if ( this.leftButtonDown ) // only do this if left button was down (not right click)
			{
				// The base click runs first, then the view moves one page toward this area's side
				// of the thumb.
				base.OnClick();
			
				ScrollBarInfo info = this.ScrollInfo;

				if ( info != null )
				{
					info.LargeIncrement( this.direction );
				}
			}
			else
				base.OnClick();
		}

		#endregion OnClick

		#region DrawForeground

		/// <summary>
		/// Used to draw the foreground of the element (text, picture, etc).
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams instance</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// get rid of the unwanted text
		}

		#endregion DrawForeground

		#region DrawTheme

		/// <summary>
		/// Used to draw the element using UxTheme when the appearance 
		/// doesn't have a background image.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams instance</param>
		/// <returns>True if the element was drawn successfully, false if some other drawing routine should be employed</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo info = this.ScrollInfo;

			if ( info == null )
				return false;

			// Use InvalidRect.
			// 
			Rectangle rc;
			rc = drawParams.InvalidRect;

			return XPThemes.ScrollBar.DrawScrollTrack( info.Orientation,
				! this.UpperTrack, 
				ref drawParams, this.Rect, rc, this.ButtonState );
		}

		#endregion DrawTheme

		#region DrawBackColor

		/// <summary>
		/// Renders a background color using the AppearanceData settings of the object
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor(ref drawParams);
        }

		#endregion DrawBackColor

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Overriden. Returns a boolean whether ButtonStyle should be one of the
		/// mouse active styles, even when not in the ElementWithMouse.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			// Always true, so the area keeps its mouse-active look even when the mouse is not over
			// it.
			get { return true; }
		}

		#endregion // IsButtonStyleMouseActive

		#region OnControlFocus

		/// <summary>
		/// Overridden. Called when owner control receives focus.
		/// </summary>
		/// <param name="controlElement"></param>
		protected override void OnControlFocus(ref Infragistics.Win.ControlUIElementBase controlElement)
		{
			// The base focus handling runs only when the scroll info allows setting focus on
			// click.
			if ( ! this.ScrollInfo.SetFocusOnClick )
				return;

			base.OnControlFocus( ref controlElement );
		}

		#endregion // OnControlFocus

		#region UIRole

		/// <summary>
		/// Returns this element's UIRole
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return this.StyleInfo.GetRole( this.ScrollBarItem ); }
		}

		#endregion // UIRole

		#endregion Base Class Overrides

		#region Public Properties

		/// <summary>
		/// The ScrollButton direction for this element: up, down, left, right.
		/// </summary>
		public ScrollButton Direction
		{
			get { return this.direction; }
		}

		/// <summary>
		/// True if it is the upper or left track element
		/// </summary>
		public bool UpperTrack
		{
			get { return this.leftTop; }
		}

		#endregion Public Properties

		#region Private Properties

		#region ScrollInfo

		/// <summary>
		/// Returns ScrollBarInfo instance corresponding to the owner control.
		/// </summary>
		private ScrollBarInfo ScrollInfo
		{
			get
			{
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).ScrollInfo;
			}
		}

		#endregion ScrollInfo

        #region DrawsImageBackground

        /// <summary>
        /// Returns whether the background color shouldn't be drawn 
        /// and that the background should only be filled in with the image 
        /// alone.
        /// </summary>
        protected override bool DrawsImageBackground
        {
            get { return true; }
        }

        #endregion // DrawsImageBackground

        #region ScrollBarItem

        private ScrollBarItem ScrollBarItem
        {
			get 
			{
				// Any direction not listed falls back to the up sub-track item.
				switch ( this.Direction )
				{
					case ScrollButton.Up:
						return ScrollBarItem.SubTrackUp;
					case ScrollButton.Down:
						return ScrollBarItem.SubTrackDown;
					case ScrollButton.Left:
						return ScrollBarItem.SubTrackLeft;
					case ScrollButton.Right:
						return ScrollBarItem.SubTrackRight;
					default:
						return ScrollBarItem.SubTrackUp;
				}
			}
		}

		#endregion // ScrollBarItem

		#region StyleInfo

		private ScrollBarStyleInfo StyleInfo
		{
			get
			{
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).StyleInfo;
			}
		}
		
		#endregion // StyleInfo

		#endregion Private Properties
	}

	#endregion ScrollTrackSubAreaUIElement
}
