#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// The element at the root of a control's element tree. It fills the control's client area,
	/// takes the control's mouse, keyboard and focus events and routes them to the elements:
	/// mouse capture, enter and leave, clicks, adjustments, key action mappings and transitions.
	/// </summary>
	public abstract partial class ControlUIElementBase : UIElement
	{
		#region ProcessEvent

		/// <summary>
		/// The control events that <see cref="ProcessControlEvent"/> routes to the control element.
		/// </summary>
		[Flags]
		public enum ProcessEvent
		{
			/// <summary>The control was clicked.</summary>
			Click = 0x1,
			/// <summary>The control was double clicked.</summary>
			DoubleClick = 0x2,
			/// <summary>The control's font changed.</summary>
			FontChanged = 0x4,
			/// <summary>The control got the focus.</summary>
			GotFocus = 0x8,
			/// <summary>The control lost the focus.</summary>
			LostFocus = 0x10,
			/// <summary>A key was pressed.</summary>
			KeyDown = 0x20,
			/// <summary>A mouse button was pressed.</summary>
			MouseDown = 0x40,
			/// <summary>The mouse entered the control.</summary>
			MouseEnter = 0x80,
			/// <summary>The mouse rested over the control.</summary>
			MouseHover = 0x100,
			/// <summary>The mouse left the control.</summary>
			MouseLeave = 0x200,
			/// <summary>The mouse moved.</summary>
			MouseMove = 0x400,
			/// <summary>A mouse button was released.</summary>
			MouseUp = 0x800,
			/// <summary>The control's parent changed.</summary>
			ParentChanged = 0x1000,
			/// <summary>The control was resized.</summary>
			Resize = 0x2000,
			/// <summary>The control's visibility changed.</summary>
			VisibleChanged = 0x4000,
			/// <summary>The control was disposed.</summary>
			Disposed = 0x8000,
		}

		#endregion ProcessEvent

		#region Private Members

		private static ControlUIElementBase controlElementWithMouseCapture;

		private readonly Control control;
		private readonly IUltraControl ultraControl;

		private UIElement elementWithMouseCapture;
		private UIElement lastElementEntered;
		private int syncMouseEnterSuspendCount;
		private UIElement lastElementWithFocus;
		private UIElement mouseUpElement;
		private ISelectionStrategy selectionStrategy;
		private Cursor currentCursor;
		private float zoomFactor = 1.0f;
		private int drawingVersion;
		private int verifyChildElementsCount;
		private bool isUsingXPStylesOfParentage = true;

		private List<TransitionInfo> transitions;
		private Timer transitionTimer;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance for the control.
		/// </summary>
		/// <param name="control">The control the element fills.</param>
		/// <param name="ultraControl">The control's settings: filters, themes, role.</param>
		protected ControlUIElementBase( Control control, IUltraControl ultraControl ) : base( null )
		{
			this.control = control;
			this.ultraControl = ultraControl;

			if ( control != null )
				this.Rect = control.ClientRectangle;
		}

		/// <summary>
		/// Initializes a new instance for the control; with <paramref name="hookEvents"/> the
		/// element subscribes to all the control's events itself, so the control need not forward
		/// them with <see cref="ProcessControlEvent"/>.
		/// </summary>
		protected ControlUIElementBase( Control control, IUltraControl ultraControl, bool hookEvents )
			: this( control, ultraControl, hookEvents ? AllEvents : (ProcessEvent)0 )
		{
		}

		/// <summary>
		/// Initializes a new instance for the control that subscribes to the control events in
		/// <paramref name="eventsToHook"/> itself.
		/// </summary>
		protected ControlUIElementBase( Control control, IUltraControl ultraControl, ProcessEvent eventsToHook )
			: this( control, ultraControl )
		{
			if ( control != null && eventsToHook != 0 )
				this.HookEvents( eventsToHook );
		}

		private const ProcessEvent AllEvents = ProcessEvent.Click | ProcessEvent.DoubleClick | ProcessEvent.FontChanged |
			ProcessEvent.GotFocus | ProcessEvent.LostFocus | ProcessEvent.KeyDown | ProcessEvent.MouseDown |
			ProcessEvent.MouseEnter | ProcessEvent.MouseHover | ProcessEvent.MouseLeave | ProcessEvent.MouseMove |
			ProcessEvent.MouseUp | ProcessEvent.ParentChanged | ProcessEvent.Resize | ProcessEvent.VisibleChanged |
			ProcessEvent.Disposed;

		private ProcessEvent hookedEvents;

		/// <summary>
		/// Subscribes to the control events in <paramref name="events"/>.
		/// </summary>
		private void HookEvents( ProcessEvent events )
		{
			Control c = this.control;
			this.hookedEvents = events;

			if ( ( events & ProcessEvent.Click ) != 0 ) c.Click += this.OnHookedClick;
			if ( ( events & ProcessEvent.DoubleClick ) != 0 ) c.DoubleClick += this.OnHookedDoubleClick;
			if ( ( events & ProcessEvent.FontChanged ) != 0 ) c.FontChanged += this.OnHookedFontChanged;
			if ( ( events & ProcessEvent.GotFocus ) != 0 ) c.GotFocus += this.OnHookedGotFocus;
			if ( ( events & ProcessEvent.LostFocus ) != 0 ) c.LostFocus += this.OnHookedLostFocus;
			if ( ( events & ProcessEvent.KeyDown ) != 0 ) c.KeyDown += this.OnHookedKeyDown;
			if ( ( events & ProcessEvent.MouseDown ) != 0 ) c.MouseDown += this.OnHookedMouseDown;
			if ( ( events & ProcessEvent.MouseEnter ) != 0 ) c.MouseEnter += this.OnHookedMouseEnter;
			if ( ( events & ProcessEvent.MouseHover ) != 0 ) c.MouseHover += this.OnHookedMouseHover;
			if ( ( events & ProcessEvent.MouseLeave ) != 0 ) c.MouseLeave += this.OnHookedMouseLeave;
			if ( ( events & ProcessEvent.MouseMove ) != 0 ) c.MouseMove += this.OnHookedMouseMove;
			if ( ( events & ProcessEvent.MouseUp ) != 0 ) c.MouseUp += this.OnHookedMouseUp;
			if ( ( events & ProcessEvent.ParentChanged ) != 0 ) c.ParentChanged += this.OnHookedParentChanged;
			if ( ( events & ProcessEvent.Resize ) != 0 ) c.Resize += this.OnHookedResize;
			if ( ( events & ProcessEvent.VisibleChanged ) != 0 ) c.VisibleChanged += this.OnHookedVisibleChanged;

			// The element always lets go of the control when the control goes away.
			c.Disposed += this.OnHookedDisposed;
		}

		private void UnhookEvents()
		{
			Control c = this.control;
			ProcessEvent events = this.hookedEvents;

			if ( c == null || events == 0 )
				return;

			this.hookedEvents = 0;

			c.Click -= this.OnHookedClick;
			c.DoubleClick -= this.OnHookedDoubleClick;
			c.FontChanged -= this.OnHookedFontChanged;
			c.GotFocus -= this.OnHookedGotFocus;
			c.LostFocus -= this.OnHookedLostFocus;
			c.KeyDown -= this.OnHookedKeyDown;
			c.MouseDown -= this.OnHookedMouseDown;
			c.MouseEnter -= this.OnHookedMouseEnter;
			c.MouseHover -= this.OnHookedMouseHover;
			c.MouseLeave -= this.OnHookedMouseLeave;
			c.MouseMove -= this.OnHookedMouseMove;
			c.MouseUp -= this.OnHookedMouseUp;
			c.ParentChanged -= this.OnHookedParentChanged;
			c.Resize -= this.OnHookedResize;
			c.VisibleChanged -= this.OnHookedVisibleChanged;
			c.Disposed -= this.OnHookedDisposed;
		}

		private void OnHookedClick( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.Click, e ); }
		private void OnHookedDoubleClick( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.DoubleClick, e ); }
		private void OnHookedFontChanged( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.FontChanged, e ); }
		private void OnHookedGotFocus( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.GotFocus, e ); }
		private void OnHookedLostFocus( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.LostFocus, e ); }
		private void OnHookedKeyDown( object sender, KeyEventArgs e ) { this.OnControlEvent( ProcessEvent.KeyDown, e ); }
		private void OnHookedMouseDown( object sender, MouseEventArgs e ) { this.OnControlEvent( ProcessEvent.MouseDown, e ); }
		private void OnHookedMouseEnter( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.MouseEnter, e ); }
		private void OnHookedMouseHover( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.MouseHover, e ); }
		private void OnHookedMouseLeave( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.MouseLeave, e ); }
		private void OnHookedMouseMove( object sender, MouseEventArgs e ) { this.OnControlEvent( ProcessEvent.MouseMove, e ); }
		private void OnHookedMouseUp( object sender, MouseEventArgs e ) { this.OnControlEvent( ProcessEvent.MouseUp, e ); }
		private void OnHookedParentChanged( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.ParentChanged, e ); }
		private void OnHookedResize( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.Resize, e ); }
		private void OnHookedVisibleChanged( object sender, EventArgs e ) { this.OnControlEvent( ProcessEvent.VisibleChanged, e ); }

		private void OnHookedDisposed( object sender, EventArgs e )
		{
			if ( ( this.hookedEvents & ProcessEvent.Disposed ) != 0 )
				this.OnControlEvent( ProcessEvent.Disposed, e );

			this.UnhookEvents();
		}

		/// <summary>
		/// Lets go of the control's events when the element is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.UnhookEvents();
			this.StopTransitions();
			base.OnDispose();
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The control the element fills.
		/// </summary>
		public override Control Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// The settings of the control: filters, themes and role.
		/// </summary>
		public IUltraControl UltraControl
		{
			get { return this.ultraControl; }
		}

		/// <summary>
		/// The zoom factor the elements are drawn at.
		/// </summary>
		public float ZoomFactor
		{
			get { return this.zoomFactor; }
			set
			{
				if ( value <= 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.zoomFactor != value )
				{
					this.zoomFactor = value;

					if ( this.ControlElementScalingDirtiesChildElements )
						this.DirtyChildElements();
					else
						this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns true if a change of the zoom factor positions the child elements anew.
		/// </summary>
		protected virtual bool ControlElementScalingDirtiesChildElements
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the element's rectangle is the control's client area scaled down by a
		/// zoom factor, so its sizes are already in unzoomed units.
		/// </summary>
		protected bool RectangleIsScaledDown
		{
			get
			{
				return this.zoomFactor != 1.0f && null != this.control
					&& this.Rect.Size != this.control.ClientSize;
			}
		}

		/// <summary>
		/// The control element whose element holds the mouse capture, or null.
		/// </summary>
		public static ControlUIElementBase ControlElementWithMouseCapture
		{
			get { return controlElementWithMouseCapture; }
		}

		/// <summary>
		/// The element that holds the mouse capture, or null.
		/// </summary>
		public UIElement ElementWithMouseCapture
		{
			get { return this.elementWithMouseCapture; }
		}

		/// <summary>
		/// The element the mouse was last over, or null.
		/// </summary>
		public UIElement LastElementEntered
		{
			get { return this.lastElementEntered; }
		}

		/// <summary>
		/// The element that last drew itself focused, or null.
		/// </summary>
		public UIElement LastElementWithFocus
		{
			get { return this.lastElementWithFocus; }
			set { this.lastElementWithFocus = value; }
		}

		/// <summary>
		/// The mouse position in client coordinates of the control.
		/// </summary>
		public Point CurrentMousePosition
		{
			get
			{
				if ( this.control == null || !this.control.IsHandleCreated )
					return new Point( -1, -1 );

				return this.AdjustMousePosition( this.control.PointToClient( Control.MousePosition ) );
			}
		}

		/// <summary>
		/// The cursor of the element under the mouse, or null for the control's own.
		/// </summary>
		public Cursor CurrentCursor
		{
			get { return this.currentCursor; }
		}

		/// <summary>
		/// Counts the drawing passes, so elements can tell a new pass from the current one.
		/// </summary>
		public int DrawingVersion
		{
			get { return this.drawingVersion; }
		}

		/// <summary>
		/// The way text is rendered: the control's setting, else the default.
		/// </summary>
		internal virtual TextRenderingMode TextRenderingMode
		{
			get
			{
				UltraControlBase ultraControlBase = this.control as UltraControlBase;

				return ultraControlBase != null ? ultraControlBase.TextRenderingMode : TextRenderingMode.Default;
			}
		}

		/// <summary>
		/// The application styling role of the control, or null.
		/// </summary>
		public AppStyling.ComponentRole ComponentRole
		{
			get { return this.ultraControl != null ? this.ultraControl.ComponentRole : null; }
		}

		/// <summary>
		/// Returns true while the element is being printed rather than drawn on screen.
		/// </summary>
		public virtual bool IsPrint
		{
			get { return false; }
		}

		/// <summary>
		/// The colors used when printing.
		/// </summary>
		public virtual ColorRenderMode PrintColorMode
		{
			get { return ColorRenderMode.Normal; }
		}

		/// <summary>
		/// False while the element is drawn into a context where the themes of its parents do
		/// not apply.
		/// </summary>
		internal bool IsUsingXPStyles_OfParentage
		{
			get { return this.isUsingXPStylesOfParentage; }
			set { this.isUsingXPStylesOfParentage = value; }
		}

		/// <summary>
		/// Returns true if the capture ends when the button that took it is released.
		/// </summary>
		internal virtual bool TerminateCaptureOnMouseUp
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the capture ends when the control loses the focus.
		/// </summary>
		internal virtual bool TerminateCaptureOnLostFocus
		{
			get { return true; }
		}

		/// <summary>
		/// The key action mappings of the control, or null.
		/// </summary>
		protected virtual KeyActionMappingsBase KeyActionMappings
		{
			get { return null; }
		}

		/// <summary>
		/// The state flags the key action mappings are matched against.
		/// </summary>
		protected virtual long CurrentState
		{
			get { return 0; }
		}

		/// <summary>
		/// The tooltip style of the elements when their owner does not set one.
		/// </summary>
		protected virtual ToolTipDisplayStyle DefaultToolTipDisplayStyle
		{
			get { return ToolTipDisplayStyle.Default; }
		}

		/// <summary>
		/// The number of transitions in progress.
		/// </summary>
		internal int ElementTransitionCount
		{
			get { return this.transitions != null ? this.transitions.Count : 0; }
		}

		#endregion Properties

		#region Event routing

		/// <summary>
		/// Routes a control event to the control's element and to the other control elements
		/// that process its events.
		/// </summary>
		internal static void ProcessControlEvent( Control control, ProcessEvent eventToProcess, EventArgs e )
		{
			if ( control == null )
				return;

			IUltraControlElement controlElementOwner = control as IUltraControlElement;
			ControlUIElementBase mainElement = controlElementOwner != null ? controlElementOwner.MainUIElement : null;

			if ( mainElement != null )
				mainElement.OnControlEvent( eventToProcess, e );

			IControlElementEventProcessor processor = control as IControlElementEventProcessor;

			if ( processor == null || !processor.HasControlUIElements )
				return;

			List<WeakReference> elements = processor.ControlUIElements;

			for ( int i = elements.Count - 1; i >= 0; i-- )
			{
				ControlUIElementBase element = elements[i].Target as ControlUIElementBase;

				if ( element == null )
					elements.RemoveAt( i );
				else if ( element != mainElement )
					element.OnControlEvent( eventToProcess, e );
			}
		}

		/// <summary>
		/// Handles one control event.
		/// </summary>
		internal void OnControlEvent( ProcessEvent eventToProcess, EventArgs e )
		{
			switch ( eventToProcess )
			{
				case ProcessEvent.MouseDown:
					this.ProcessMouseDown( (MouseEventArgs)e );
					break;
				case ProcessEvent.MouseMove:
					this.ProcessMouseMove( (MouseEventArgs)e );
					break;
				case ProcessEvent.MouseUp:
					this.ProcessMouseUp( (MouseEventArgs)e );
					break;
				case ProcessEvent.Click:
					this.ProcessClick();
					break;
				case ProcessEvent.DoubleClick:
					this.ProcessDoubleClick();
					break;
				case ProcessEvent.MouseHover:
					if ( this.lastElementEntered != null )
						this.lastElementEntered.OnMouseHover();
					break;
				case ProcessEvent.MouseEnter:
					break;
				case ProcessEvent.MouseLeave:
					if ( this.elementWithMouseCapture == null )
						this.SetLastElementEntered( null );
					break;
				case ProcessEvent.GotFocus:
					this.OnGotFocus();
					break;
				case ProcessEvent.LostFocus:
					if ( this.TerminateCaptureOnLostFocus )
						this.TerminateCapture();
					this.OnLostFocus();
					break;
				case ProcessEvent.KeyDown:
					this.ProcessKeyDown( (KeyEventArgs)e );
					break;
				case ProcessEvent.Resize:
					if ( this.control != null )
						this.Rect = this.control.ClientRectangle;
					this.DirtyChildElements();
					break;
				case ProcessEvent.FontChanged:
				case ProcessEvent.ParentChanged:
				case ProcessEvent.VisibleChanged:
					this.DirtyChildElements();
					break;
				case ProcessEvent.Disposed:
					this.TerminateCaptureInternal( false );
					this.StopTransitions();
					this.lastElementEntered = null;
					this.selectionStrategy = null;
					break;
			}
		}

		/// <summary>
		/// Called before a mouse down is routed to the elements. Returns true to stop the routing.
		/// </summary>
		protected virtual bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			return false;
		}

		/// <summary>
		/// Maps a point in client coordinates of the control to the coordinates of the elements.
		/// </summary>
		protected virtual Point AdjustMousePosition( Point clientPt )
		{
			return clientPt;
		}

		/// <summary>
		/// Returns true if the mouse down on the element waits for a possible double click.
		/// </summary>
		protected virtual bool ShouldDeferMouseDownForDoubleClick( UIElement element, MouseEventArgs e )
		{
			return false;
		}

		/// <summary>
		/// Returns true if a mouse down on the element may start a selection.
		/// </summary>
		protected virtual bool SupportsSelection( UIElement element, MouseEventArgs mouseDownEventArgs )
		{
			return true;
		}

		/// <summary>
		/// Routes a mouse down of the control to the elements; shaped as an event handler so it
		/// can be attached to the control's MouseDown.
		/// </summary>
		protected void ProcessMouseDown( object sender, MouseEventArgs e )
		{
			this.ProcessMouseDown( e );
		}

		/// <summary>
		/// Routes a mouse move of the control to the elements.
		/// </summary>
		protected void ProcessMouseMove( object sender, MouseEventArgs e )
		{
			this.ProcessMouseMove( e );
		}

		/// <summary>
		/// Routes a mouse up of the control to the elements.
		/// </summary>
		protected void ProcessMouseUp( object sender, MouseEventArgs e )
		{
			this.ProcessMouseUp( e );
		}

		private void ProcessMouseDown( MouseEventArgs e )
		{
			Point pt = this.AdjustMousePosition( new Point( e.X, e.Y ) );
			MouseMessageInfo msgInfo = new MouseMessageInfo( e.Button, MouseMessageType.Down, pt.X, pt.Y );

			if ( this.OnPreMouseDown( ref msgInfo ) )
				return;

			this.VerifyChildElements( true );

			UIElement adjustable = this.AdjustableElementFromPoint( pt );
			UIElement element = adjustable ?? this.ElementFromPoint( pt );

			this.mouseUpElement = null;

			if ( element == null )
				return;

			this.SetLastElementEntered( element );

			MouseEventArgs args = pt.X == e.X && pt.Y == e.Y ? e : new MouseEventArgs( e.Button, e.Clicks, pt.X, pt.Y, e.Delta );
			UIElement captureElement = null;

			bool handled = element.OnMouseDown( args, adjustable != null, ref captureElement );

			if ( captureElement != null )
				this.CaptureMouseForElement( captureElement );
			else if ( !handled && adjustable == null && this.SupportsSelection( element, args ) )
			{
				// A press that no element takes goes to the strategy that the selection manager
				// gives for the item under the mouse; the moves and the release of the gesture follow.
				ISelectableItem item = element.SelectableItem;
				ISelectionManager manager = item != null && this.ultraControl != null ? this.ultraControl.SelectionManager : null;

				this.selectionStrategy = manager != null ? manager.GetSelectionStrategy( item ) : null;

				if ( this.selectionStrategy != null )
					this.selectionStrategy.OnMouseMessage( item, ref msgInfo );
			}
		}

		private void SelectionMouseMessage( MouseMessageType type, MouseButtons buttons, Point pt )
		{
			UIElement element = this.ElementFromPoint( pt );
			MouseMessageInfo msgInfo = new MouseMessageInfo( buttons, type, pt.X, pt.Y );

			this.selectionStrategy.OnMouseMessage( element != null ? element.SelectableItem : null, ref msgInfo );
		}

		private void ProcessMouseMove( MouseEventArgs e )
		{
			Point pt = this.AdjustMousePosition( new Point( e.X, e.Y ) );
			MouseEventArgs args = pt.X == e.X && pt.Y == e.Y ? e : new MouseEventArgs( e.Button, e.Clicks, pt.X, pt.Y, e.Delta );

			if ( this.selectionStrategy != null )
				this.SelectionMouseMessage( MouseMessageType.Move, e.Button, pt );

			if ( this.elementWithMouseCapture != null )
			{
				this.elementWithMouseCapture.OnMouseMove( args );
				return;
			}

			this.VerifyChildElements( true );

			UIElement adjustable = this.AdjustableElementFromPoint( pt );
			UIElement element = this.ElementFromPoint( pt );

			this.SetLastElementEntered( element );

			Cursor cursor = adjustable != null ? adjustable.GetAdjustableCursor( pt ) : null;

			for ( UIElement el = element; cursor == null && el != null; el = el.Parent )
				cursor = el.Cursor;

			this.currentCursor = cursor;

			if ( this.control != null )
			{
				Cursor wanted = cursor ?? Cursors.Default;

				if ( this.control.Cursor != wanted )
					this.control.Cursor = wanted;
			}

			if ( element != null )
				element.OnMouseMove( args );
		}

		private void ProcessMouseUp( MouseEventArgs e )
		{
			Point pt = this.AdjustMousePosition( new Point( e.X, e.Y ) );
			MouseEventArgs args = pt.X == e.X && pt.Y == e.Y ? e : new MouseEventArgs( e.Button, e.Clicks, pt.X, pt.Y, e.Delta );

			if ( this.selectionStrategy != null )
			{
				this.SelectionMouseMessage( MouseMessageType.Up, e.Button, pt );
				this.selectionStrategy = null;
			}

			UIElement captureElement = this.elementWithMouseCapture;

			if ( captureElement != null )
			{
				this.mouseUpElement = captureElement;

				if ( this.TerminateCaptureOnMouseUp )
					this.TerminateCaptureInternal( false );

				captureElement.OnMouseUp( args );
				return;
			}

			UIElement element = this.ElementFromPoint( pt );

			this.mouseUpElement = element;

			if ( element != null )
				element.OnMouseUp( args );
		}

		private void ProcessClick()
		{
			UIElement element = this.mouseUpElement ?? this.ElementFromPoint( this.CurrentMousePosition );

			this.mouseUpElement = null;

			if ( element != null && element.ControlElement == this )
				element.OnClick();
		}

		private void ProcessDoubleClick()
		{
			Point pt = this.CurrentMousePosition;
			UIElement adjustable = this.AdjustableElementFromPoint( pt );
			UIElement element = adjustable ?? this.ElementFromPoint( pt );

			if ( element != null )
				element.OnDoubleClick( adjustable != null );
		}

		/// <summary>
		/// Called when the control gets the focus.
		/// </summary>
		protected virtual void OnGotFocus()
		{
		}

		/// <summary>
		/// Called when the control loses the focus.
		/// </summary>
		protected virtual void OnLostFocus()
		{
		}

		/// <summary>
		/// Performs the actions that the key action mappings assign to the key.
		/// </summary>
		public virtual void ProcessKeyDown( KeyEventArgs e )
		{
			if ( e.Handled )
				return;

			SpecialKeys specialKeys = KeyActionMappingsBase.GetCurrentSpecialKeyState();
			KeyActionMappingBase[] mappings = this.GetKeyActionMappingsForKeyCode( e.KeyCode, specialKeys );

			if ( mappings == null )
				return;

			foreach ( KeyActionMappingBase mapping in mappings )
			{
				// An action can change the state, so each mapping is matched against the state
				// the previous ones left.
				if ( !mapping.DoesMappingApply( e.KeyCode, this.CurrentState, specialKeys ) )
					continue;

				if ( this.PerformKeyAction( mapping.ActionCode, e.Shift, e.Control ) )
				{
					e.Handled = true;

					if ( mapping.SuppressKeyPressWhenHandled == DefaultableBoolean.True )
						e.SuppressKeyPress = true;

					if ( mapping.ByPassTrailingActions )
						break;
				}
			}
		}

		/// <summary>
		/// Returns the mappings for the key that apply in the current state, or null.
		/// </summary>
		public KeyActionMappingBase[] GetKeyActionMappingsForKeyCode( Keys keyCode, SpecialKeys specialKeys )
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;

			if ( mappings == null )
				return null;

			return mappings.GetActionMappings( keyCode, this.CurrentState, specialKeys );
		}

		/// <summary>
		/// Performs a key action. Returns true if it was performed.
		/// </summary>
		protected virtual bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			return false;
		}

		#endregion Event routing

		#region Mouse capture

		/// <summary>
		/// Gives the mouse capture to the element: it receives the mouse moves and the release
		/// wherever the mouse is.
		/// </summary>
		public void CaptureMouseForElement( UIElement element )
		{
			if ( element == null )
			{
				this.TerminateCapture();
				return;
			}

			if ( this.elementWithMouseCapture == element )
				return;

			if ( controlElementWithMouseCapture != null && controlElementWithMouseCapture != this )
				controlElementWithMouseCapture.TerminateCapture();
			else if ( this.elementWithMouseCapture != null )
				this.TerminateCapture();

			this.elementWithMouseCapture = element;
			controlElementWithMouseCapture = this;

			if ( this.control != null && this.control.IsHandleCreated )
				this.control.Capture = true;

			element.OnGotCapture();
		}

		/// <summary>
		/// Ends the mouse capture; the element that held it is told that it was aborted.
		/// </summary>
		public void TerminateCapture()
		{
			this.TerminateCaptureInternal( true );
		}

		internal void TerminateCaptureInternal( bool notifyElement )
		{
			UIElement element = this.elementWithMouseCapture;

			if ( element == null )
				return;

			this.elementWithMouseCapture = null;

			if ( controlElementWithMouseCapture == this )
				controlElementWithMouseCapture = null;

			if ( this.control != null && this.control.IsHandleCreated && this.control.Capture )
				this.control.Capture = false;

			if ( notifyElement )
				element.OnCaptureAborted();
		}

		#endregion Mouse capture

		#region Enter / leave

		private void SetLastElementEntered( UIElement element )
		{
			UIElement old = this.lastElementEntered;

			if ( old == element )
				return;

			this.lastElementEntered = element;

			// Leave the old elements up to the first one that also holds the new element, then
			// enter the new ones below it, outermost first; the control hears of each one.
			List<UIElement> entered = new List<UIElement>();

			for ( UIElement el = element; el != null; el = el.Parent )
				entered.Add( el );

			for ( UIElement el = old; el != null; el = el.Parent )
			{
				if ( entered.Contains( el ) )
					break;

				el.OnMouseLeave();

				if ( this.ultraControl != null )
					this.ultraControl.FireMouseLeaveElement( new UIElementEventArgs( el ) );
			}

			for ( int i = entered.Count - 1; i >= 0; i-- )
			{
				UIElement el = entered[i];

				if ( old != null && ( el == old || old.HasAncestor( el ) ) )
					continue;

				el.OnMouseEnter();

				if ( this.ultraControl != null )
					this.ultraControl.FireMouseEnterElement( new UIElementEventArgs( el ) );
			}
		}

		/// <summary>
		/// Forgets the element last entered when it is no longer part of this element tree.
		/// </summary>
		public void ValidateLastElementEntered()
		{
			UIElement element = this.lastElementEntered;

			if ( element != null && element != this && !element.HasAncestor( this ) )
				this.lastElementEntered = null;
		}

		/// <summary>
		/// Takes the element under the mouse anew, sending leave and enter as needed.
		/// </summary>
		public void RefreshLastElementEntered()
		{
			if ( this.IsSyncMouseEnterSuspended )
				return;

			this.ValidateLastElementEntered();

			Point pt = this.CurrentMousePosition;

			this.SetLastElementEntered( this.Rect.Contains( pt ) ? this.ElementFromPoint( pt ) : null );
		}

		/// <summary>
		/// Stops <see cref="RefreshLastElementEntered"/> from taking the element under the mouse
		/// anew until as many <see cref="ResumeSyncMouseEnter"/> calls follow.
		/// </summary>
		protected void SuspendSyncMouseEnter()
		{
			this.syncMouseEnterSuspendCount++;
		}

		/// <summary>
		/// Ends one <see cref="SuspendSyncMouseEnter"/>.
		/// </summary>
		protected void ResumeSyncMouseEnter()
		{
			if ( this.syncMouseEnterSuspendCount > 0 )
				this.syncMouseEnterSuspendCount--;
		}

		/// <summary>
		/// True while the entered element is not synchronised with the mouse position.
		/// </summary>
		protected bool IsSyncMouseEnterSuspended
		{
			get { return this.syncMouseEnterSuspendCount > 0; }
		}

		#endregion Enter / leave

		#region Verify / draw

		/// <summary>
		/// Marks the start of a pass over the child elements.
		/// </summary>
		public void BeginVerifyChildElements()
		{
			this.verifyChildElementsCount++;
		}

		/// <summary>
		/// Marks the end of a pass over the child elements of the element.
		/// </summary>
		public void EndVerifyChildElements( UIElement element, bool recursive )
		{
			if ( this.verifyChildElementsCount > 0 )
				this.verifyChildElementsCount--;

			if ( this.verifyChildElementsCount == 0 )
				this.ValidateLastElementEntered();
		}

		/// <summary>
		/// The defaults under what the control resolves first: text that nothing else colours takes
		/// the control's fore color, which the elements below inherit.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.control.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Starts a new drawing pass.
		/// </summary>
		public void BumpDrawingVersion()
		{
			this.drawingVersion++;
		}

		/// <summary>
		/// Returns the glyph the control draws for the glyph type, if it has its own.
		/// </summary>
		public virtual bool GetGlyphInfo( GlyphType glyphType, out GlyphInfoBase glyphInfo )
		{
			glyphInfo = null;
			return false;
		}

		/// <summary>
		/// Returns the ink provider of the control, or null.
		/// </summary>
		public IInkProvider GetInkProvider()
		{
			return this.control as IInkProvider;
		}

		/// <summary>
		/// Returns true if the element shows its own tooltip, so its parents show none.
		/// </summary>
		public static bool WillDisplayTooltipViaToolTipItem( UIElement element )
		{
			return element != null && element.ToolTipItem != null;
		}

		/// <summary>
		/// Whether the control's touch provider has enabled touch metrics for it.
		/// </summary>
		public override bool AreTouchMetricsEnabled
		{
			get { return Touch.TouchProviderManager.AreTouchMetricsEnabled( this.Control ); }
		}

		/// <summary>
		/// Called when a touch provider is registered for the control or unregistered.
		/// </summary>
		protected internal virtual void OnTouchProviderRegistrationChanged()
		{
		}

		/// <summary>
		/// Called when the state of the control's touch provider changes.
		/// </summary>
		protected internal virtual void OnTouchProviderStateChange()
		{
		}

		/// <summary>
		/// Called when the state of the ink provider of the control's form changes.
		/// </summary>
		protected internal virtual void OnInkProviderStateChange( bool invalidate )
		{
			this.DirtyChildElements( invalidate );
		}

		/// <summary>
		/// Called when an ink provider is registered on the control's form or unregistered.
		/// </summary>
		protected internal virtual void OnInkProviderRegistrationChanged( IInkProvider inkProvider, int inkProviderListVersion )
		{
			this.DirtyChildElements();
		}

		#endregion Verify / draw

		#region Transitions

		internal void InitiateTransition( TransitionSettings settings, Transition transition, UIElement element )
		{
			if ( element == null || transition == null || this.control == null || !this.control.IsHandleCreated || !this.control.Visible )
				return;

			Rectangle rect = element.Rect;

			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			// The image of the old state is taken now; the frames blend it into the new one.
			Bitmap original = new Bitmap( rect.Width, rect.Height );

			using ( Graphics g = Graphics.FromImage( original ) )
			{
				g.TranslateTransform( -rect.X, -rect.Y );
				element.Draw( g, rect, false, AlphaBlendMode.Standard );
			}

			if ( this.transitions == null )
				this.transitions = new List<TransitionInfo>();

			this.RemoveTransition( element );
			this.transitions.Add( new TransitionInfo( element, transition, settings, original ) );

			if ( this.transitionTimer == null )
			{
				this.transitionTimer = new Timer();
				this.transitionTimer.Interval = 15;
				this.transitionTimer.Tick += this.OnTransitionTimerTick;
			}

			this.transitionTimer.Start();
		}

		internal TransitionInfo GetTransitionInfo( UIElement element )
		{
			if ( this.transitions == null )
				return null;

			for ( int i = 0; i < this.transitions.Count; i++ )
			{
				if ( this.transitions[i].Element == element )
					return this.transitions[i];
			}

			return null;
		}

		private void RemoveTransition( UIElement element )
		{
			for ( int i = this.transitions.Count - 1; i >= 0; i-- )
			{
				if ( this.transitions[i].Element == element )
				{
					this.transitions[i].Dispose();
					this.transitions.RemoveAt( i );
				}
			}
		}

		private void OnTransitionTimerTick( object sender, EventArgs e )
		{
			for ( int i = this.transitions.Count - 1; i >= 0; i-- )
			{
				TransitionInfo info = this.transitions[i];

				if ( info.IsComplete || info.Element.ControlElement != this )
				{
					info.Dispose();
					this.transitions.RemoveAt( i );
				}

				info.Element.Invalidate();
			}

			if ( this.transitions.Count == 0 )
				this.transitionTimer.Stop();
		}

		private void StopTransitions()
		{
			if ( this.transitionTimer != null )
			{
				this.transitionTimer.Stop();
				this.transitionTimer.Dispose();
				this.transitionTimer = null;
			}

			if ( this.transitions != null )
			{
				foreach ( TransitionInfo info in this.transitions )
					info.Dispose();

				this.transitions.Clear();
			}
		}

		#endregion Transitions
	}
}
