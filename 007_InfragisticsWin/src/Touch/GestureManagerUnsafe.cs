using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using System.Collections.Generic;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// A derivation of <see cref="GestureManager"/> that processes Windows touch gestures using unmanaged code.
	/// </summary>
	[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode ) ]
	internal class GestureManagerUnsafe : GestureManager
	{
		#region Native Methods

		[ DllImport( "user32", EntryPoint = "SetMessageExtraInfo" ) ]
		private static extern IntPtr SetMessageExtraInfo( IntPtr lParam );

		#endregion Native Methods

		#region Constants

		private const int TIMER_INTERVAL = 250;

		internal const int PRESS_AND_HOLD_DEFAULT_LATENCY = 2000;
		private const int MOUSE_CLICK_LATENCY = 2000;

		#endregion Constants
        
		#region Enumerations

		internal enum FlickStatus 
		{
			Inactive,
			InProgress,
			Canceled
		}

		/// <summary>
		/// Enumerates the current panning mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The panning actions supported at a location are obtained from the
		/// <see cref="IGestureConsumer"/> via <see cref="IGestureConsumer.GetSupportedPanningActions"/>.
		/// </para>
		/// </remarks>
		internal enum Mode
		{
			/// <summary>
			/// Initial state - haven't determined which mode currently in.
			/// </summary>
			Undetermined,

			/// <summary>
			/// Non-scrolling element - something simple like a control or <see cref="Label"/>.
			/// </summary>
			None,

			/// <summary>
			/// Normal mode - in a scrolling element, but not started drag selection gesture.
			/// </summary>
			Panning,

			/// <summary>
			/// In a selectable scrolling element where panning can elicit drag selection as well as scrolling.
			/// </summary>
			DragSelectionHScroll,
			DragSelectionVScroll,

			/// <summary>
			/// Starting a press and hold.
			/// </summary>
			PressAndHold
		}

		#endregion Enumerations
        
		#region Delegates

		/// <summary>
		/// A delegate for notifying interested parties about pan gestures.
		/// </summary>
		internal event TouchSupport.ProcessGestureDelegate GestureProcessing;

		/// <summary>
		/// A delegate for notifying subscribers about request for gesture query status.
		/// </summary>
		internal event TouchSupport.ProcessGestureQueryStatusDelegate ProcessGestureQueryStatus;

		#endregion Delegates 
        
		#region Member Variables

		private GestureNativeWindow nativeWindow;
		private GestureInfo gestureInfo;

		private GestureModes supportedModes = GestureModes.None;
		private Point lastPos = Point.Empty;
		private TouchSupport.GESTUREINFO? firstInfo;
		private TouchSupport.GESTUREINFO? previousInfo;
		private Point origin = Point.Empty;

		private bool startEventCanceled;
		private int startTime;
		private Mode currentMode = Mode.Undetermined;
		private System.Windows.Forms.Timer timer;
		private EventHandler timerTickHandler;

		private int			pressAndHoldDelay = PRESS_AND_HOLD_DEFAULT_LATENCY;
		private Gesture?	currentGesture;

		private Rectangle?				pressAndHoldIndicatorRect;
		private Size					pressAndHoldIndicatorSize = Size.Empty;
		private PressAndHoldIndicatorUIElement pressAndHoldIndicatorElement;
		private AfterPositionChildElementsHandler afterPositionChildElementsHandler;

		private GestureInfo.PanDelta panDelta;
		private FlickStatus flickStatus;

		private _DragSelectionManager dragSelectionManager;
		private bool[] reachedMinOrMaxByInertia = new bool[2];
		private int? maxInertia;

		private bool? pressAndHoldPanningEnabled;

		#endregion Member Variables

		#region Constructors
		/// <summary>
		/// Prevents a default instance of the <see cref="GestureManagerUnsafe"/> class from being created.
		/// </summary>
		/// <param name="control">The associated Control for this manager.</param>
		private GestureManagerUnsafe( Control control )
			: base( control )
		{
			this.HookEvents( true );
		}

		/// <summary>
		/// Creates a manager for the specified control if unmanaged code may be used and touch is supported.
		/// </summary>
		/// <param name="control">The associated Control for this manager.</param>
		internal static GestureManagerUnsafe Create( Control control )
		{
			SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try
			{
				// If the assertion fails, for example under partial trust, no manager is created.
				permission.Assert();
			}
			catch
			{
				return null;
			}

			if ( !TouchSupport.IsTouchSupported() )
				return null;

			return new GestureManagerUnsafe( control );
		}

		/// <summary>
		/// Creates a manager for the specified control if unmanaged code may be used, optionally verifying that touch is supported.
		/// </summary>
		/// <param name="control">The associated Control for this manager.</param>
		/// <param name="verifyTouchSupport">True to return null when touch is not supported.</param>
		internal static GestureManagerUnsafe Create( Control control, bool verifyTouchSupport )
		{
			SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try
			{
				permission.Assert();
			}
			catch
			{
				return null;
			}

			if ( verifyTouchSupport && !TouchSupport.IsTouchSupported() )
				return null;

			return new GestureManagerUnsafe( control );
		}

		#endregion //Constructors

		#region Properties

			#region Private

		private GestureModes SupportedModes
		{
			get { return this.supportedModes; }
		}

		private bool SupportsPanning
		{
			get
			{
				return GestureModes.PanNoInertia == ( GestureModes.PanNoInertia & this.SupportedModes );
			}
		}

		private bool SupportsPressAndHold
		{
			get
			{
				return GestureModes.PressAndHold == ( GestureModes.PressAndHold & this.SupportedModes );
			}
		}

		private Rectangle DragRect
		{
			get
			{
				// Before the first gesture message there is no rectangle. Callers treat an empty
				// rectangle as "no drag area".
				if ( !this.firstInfo.HasValue )
					return Rectangle.Empty;

				// Allocate a new, temporary rect that we can modify.

				Size dragSize = GestureInfo.DragSize;
				// The drag rectangle is centered on the origin. With a DragSize of 4x4 and origin
				// (100, 50), it is (98, 48, 4, 4).
				Size dragSizeOffSet = new Size( dragSize.Width / 2, dragSize.Height / 2 );

				Point dragRectOrigin = new Point( this.origin.X - dragSizeOffSet.Width, this.origin.Y - dragSizeOffSet.Height );

				Rectangle dragRect = new Rectangle( dragRectOrigin, dragSize );

				return dragRect;
			}
		}

		private int PressAndHoldDelay
		{
			get { return this.pressAndHoldDelay; }
		}

		private Size PressAndHoldIndicatorSize
		{
			get
			{
				if ( this.Control != null && this.pressAndHoldIndicatorSize.IsEmpty )
				{
					using ( Graphics gr = this.Control.CreateGraphics() )
					{
						// The indicator is sized to one inch in pixels, for example 96x96 at 96
						// DPI. The size is cached and cleared only by Reset(true).
						this.pressAndHoldIndicatorSize = new Size(
							(int)gr.DpiX, (int)gr.DpiY );
					}
				}

				return this.pressAndHoldIndicatorSize;
			}
		}

		/// <summary>
		/// Returns the main <see cref="UIElement"/> for the associated control.
		/// </summary>
		/// <remarks>
		/// <see cref="GestureInfo.ContainerElement"/> will contain the UIElement that is gesturing
		/// whereas this property returns the main element for the control. These may be the same 
		/// UIElement or they may be different if the gesturing element is a descendant element of the
		/// main element.
		/// </remarks>
		/// <seealso cref="GestureInfo.ContainerElement"/>
		private UIElement ControlUIElement
		{
			get
			{
				IUltraControlElement control = this.Control as IUltraControlElement;

				if ( null == control )
					return null;

				UIElement mainElement = control.MainUIElement;
				return mainElement;
			}
		}

		/// <summary>
		/// Returns the <see cref="GestureInfo.ContainerElement"/> for the <see cref="GestureInfo"/> current
		/// used by the manager.
		/// </summary>
		/// <seealso cref="GestureInfo.ContainerElement"/>
		private UIElement ContainerUIElement
		{
			get
			{
				if ( null == this.gestureInfo )
					return null;

				UIElement gestureElement = this.gestureInfo.ContainerElement;
				return gestureElement;
			}
		}

		private AfterPositionChildElementsHandler AfterPositionChildElementsHandler
		{
			get
			{
				if (this.afterPositionChildElementsHandler == null)
					this.afterPositionChildElementsHandler = new AfterPositionChildElementsHandler(this.OnAfterPositionChildElements);

				return this.afterPositionChildElementsHandler;
			}
		}

		public bool BlockMouseDown
		{
			get { return this.currentGesture != null && this.currentGesture.Value == Gesture.PressAndHold; }
		}

		/// <summary>
		/// Returns the point at which the original touch started (in client coordinates)
		/// </summary>
		public Point Origin
		{
			get { return this.origin; }
		}
		#endregion //Private

			#region Internal

		/// <summary>
		/// Returns a <see cref="_DragSelectionManager"/> initializing it if necessary.
		/// </summary>
		public _DragSelectionManager DragSelectionManager
		{
			get
			{
				if (this.dragSelectionManager == null)
					this.dragSelectionManager = new _DragSelectionManager();

				return this.dragSelectionManager;
			}
		}
		#endregion //Internal

		#endregion Properties

		#region Methods

			#region Private

		private void Reset( bool disposing )
		{
			this.gestureInfo = null;
			this.supportedModes = GestureModes.None;
			this.lastPos = Point.Empty;
			this.firstInfo = null;
			this.previousInfo = null;
			this.origin = Point.Empty;
			this.startEventCanceled = false;
			this.startTime = 0;
			this.currentMode = Mode.Undetermined;
			this.pressAndHoldDelay = PRESS_AND_HOLD_DEFAULT_LATENCY;
			this.currentGesture = null;
			this.pressAndHoldIndicatorRect = null;
			this.pressAndHoldIndicatorElement = null;
			this.flickStatus = FlickStatus.Inactive;
			// A new array is created rather than cleared, so both flags start false.
			this.reachedMinOrMaxByInertia = new Boolean[2] { false, false };
			this.maxInertia = null;

			if (this.dragSelectionManager != null)
				this.dragSelectionManager.Reset();

			// The cached indicator size and the PanDelta instance survive normal resets and are
			// discarded only on dispose.
			if ( disposing )
			{
				this.pressAndHoldIndicatorSize = Size.Empty;
				this.panDelta = null;
			}

			// The timer is disposed on every reset, and StartTimer creates a new one for the next
			// gesture.
			if ( this.timer != null )
			{
				this.HookTimerTick( false );
				this.timer.Dispose();
				this.timer = null;
			}
		}

		private int StartTimer( int interval )
		{
			if ( this.SupportsPressAndHold)
			{
				if (null == this.timer)
					this.timer = new Timer();

				this.timer.Interval = interval;

				this.HookTimerTick( true );
				this.timer.Start();
			}

			// The tick count is returned even when press and hold is unsupported and no timer is
			// started. startTime being nonzero is what marks a gesture as started.
			return Environment.TickCount;
		}

		private void StopTimer()
		{
			if ( this.timer != null )
			{
				this.timer.Stop();
			}
		}

		private void HookTimerTick( bool hook )
		{
			if ( this.timer == null )
				return;

			// To ensure we don't listen twice.
			this.timer.Tick -= this.TimerTickHandler;

			if ( hook )
			{
				this.timer.Tick += this.TimerTickHandler;
			}
			else
			{
				// ensure timer isn't firing anymore.
				this.timer.Stop();
			}


		}

		private EventHandler TimerTickHandler
		{
			get
			{
				if (null == this.timerTickHandler)
					this.timerTickHandler = new EventHandler(this.OnTimerTick);

				return this.timerTickHandler;
			}
		}
		private void OnTimerTick( object sender, EventArgs e )
		{
			Timer t = sender as Timer;
			// A tick can arrive after Stop has already been called. A disabled timer means the
			// press and hold was abandoned.
			if ( null != t && !t.Enabled )
				return;

			// Once panning, drag selection or press and hold has been decided, the timer no longer
			// acts.
			if ( this.currentMode != Mode.Undetermined )
				return;

			// Calculate how much time has elapsed since the starting of the gesture.
			int elapsed = Environment.TickCount - startTime;

			// Environment.TickCount wraps around, but subtracting two int tick counts still gives
			// the right elapsed time as long as the interval is under about 24 days.
			if ( elapsed >= this.PressAndHoldDelay )
			{
				bool doAction = true;
				if ( this.previousInfo.HasValue )
				{
					TouchSupport.GESTUREINFO info = this.previousInfo.Value;
					Point screenPos = GestureEventArgs.LocationFromGestureInfo( this.Control, ref info );

					// If the finger has left the drag rectangle, the press and hold is not raised,
					// although the timer is still stopped.
					if ( !this.DragRect.Contains( screenPos ) )
						doAction = false;
				}

				if ( doAction )
					this.DoPressAndHold( true );

				this.StopTimer();
			}
		}

		private void DoPressAndHold(bool start)
		{
			// If the gestures aren't even supported then don't bother
			if ( !this.SupportsPressAndHold )
				return;

			IGestureConsumer consumer = this.Consumer;

			this.currentMode = Mode.PressAndHold;

			int elapsed = 0;
			PressAndHoldGestureEventArgs args = null;

			if ( start )
			{
				this.startTime = Environment.TickCount;
				GestureStartingEventArgs startArgs = this.StartGesture( Gesture.PressAndHold, this.origin );

				if ( !startArgs.Cancel )
				{
					args = new PressAndHoldGestureEventArgs( this.origin, 0, true );

					if ( consumer == null )
					{
						args.ShowIndicator = false;
						args.SendMouseDown = false;
					}

					UltraControlBase.RaiseGestureEvent( this.Control, consumer, GestureEventIds.PressAndHoldGesture, args );

					if ( !args.Handled )
					{
						if ( args.ShowIndicator )
							this.AddPressAndHoldIndicatorElement( args.Location );

						if ( args.SendMouseDown )
							this.SendMouseDown( args.Location );
					}

					// Cache the panning value here so it can be considered on subsequent pan gestures.
					//
					this.pressAndHoldPanningEnabled = args.EnablePanning;
				}
			}
			else
			{
				this.pressAndHoldPanningEnabled = null;

				// Stop the mode of the PH gesture
				elapsed = Environment.TickCount - this.startTime;
				args = new PressAndHoldGestureEventArgs( this.lastPos, elapsed, false );
				UltraControlBase.RaiseGestureEvent( this.Control, consumer, GestureEventIds.PressAndHoldGesture, args );

				GestureCompletedEventArgs completedArgs = new GestureCompletedEventArgs( this.lastPos, Gesture.PressAndHold );
				UltraControlBase.RaiseGestureEvent( this.Control, consumer, GestureEventIds.GestureCompleted, completedArgs );

				if ( !args.Handled )
					this.PerformDefaultAction( args );
			}
		}

		private void DoPressAndHoldAction( PressAndHoldGestureEventArgs args )
		{
			Point screenPos = args.Location;

			// At this point, show the right-click menu (if one exists)

			// First, remove the indicator though.
			this.RemovePressAndHoldIndicator();

			ShowContextMenu( this.Control, screenPos );
		}

		private void DoPressAndTapAction( PressAndTapGestureEventArgs args )
		{
			Point screenPos = args.PressLocation;

			if ( args.SendMouseDown )
				this.SendMouseDown( screenPos );

			ShowContextMenu( this.Control, screenPos );
		}

		private delegate void ShowContextMenuHandler( Control control, Point clientPos );
		private static void ShowContextMenu( Control control, Point clientPos )
		{
			ShowContextMenuHandler handler = new ShowContextMenuHandler( ShowContextMenu_Async );

			// The use of Invoke was interfering with the order of operation for the
			// MouseMove. For these internal mouse messages we should be using BeginInvoke.
			object[] args = new object[] { control, clientPos };
			// BeginInvoke defers the menu until the current message, including the synthesized
			// mouse down, has been processed.
			control.BeginInvoke( handler, args );
		}

		private static void ShowContextMenu_Async( Control control, Point clientPos )
		{
			ContextMenu legacyMenu = control.ContextMenu;

			// A legacy ContextMenu takes precedence, and ContextMenuStrip is used only when there
			// is no ContextMenu.
			if ( null != legacyMenu )
			{
				legacyMenu.Show( control, clientPos );
				return;
			}

			ContextMenuStrip menu = control.ContextMenuStrip;

			if ( null != menu )
				menu.Show( control, clientPos );
		}

		/// <summary>
		/// Sends a right mouse down message to the specified position.
		/// </summary>
		/// <param name="location">Location for message in client coordinates</param>
		private void SendMouseDown( Point location )
		{
			const int WM_RBUTTONDOWN = 0x0204;
			const int MK_RBUTTON = 0x0002;
			const int MK_SHIFT = 0x0004;
			const int MK_CONTROL = 0x0008;

			int wParam = 0;

			wParam = MK_RBUTTON;

			Keys keys = Control.ModifierKeys;

			if ((keys & Keys.Control) == Keys.Control)
				wParam |= MK_CONTROL;

			if ((keys & Keys.Shift) == Keys.Shift)
                wParam |= MK_SHIFT;
			
			IntPtr wPmnData = (System.IntPtr)wParam;

			short x16 = (short)location.X;
			short y16 = (short)location.Y;
			// The lParam packs x into the low 16 bits and y into the high 16 bits, as
			// WM_RBUTTONDOWN expects. For example, client point (10, 20) gives 0x0014000A.
			uint y = (uint)y16 << 16;
			int d = x16 | (int)y;

			IntPtr lParam = (IntPtr)d;

			// The native window is turned off for the duration of the send and turned back on in
			// the finally block, even if SendMessage throws. Without this, the synthesized right
			// button down would be routed back into gesture handling as if it were touch input.
			try
			{
				// Disable the native window so it doesn't intercept our mouse message as a result
				// of our sending the message
				if (this.nativeWindow != null)
					this.nativeWindow.Enabled = false;

				SendMessage(this.Control.Handle, WM_RBUTTONDOWN, wPmnData, lParam); 
			}
			finally
			{
				if (this.nativeWindow != null)
					this.nativeWindow.Enabled = true;
			}


		}

		/// <summary>
		/// Sends a window message with the option of specifying the extrainfo that will be
		/// associated with the message.
		/// </summary>
		public static IntPtr SendMessage( IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam, Int32? extraInfo = null )
		{
			IntPtr result = NativeWindowMethods.SendMessage( hwnd, wMsg, wParam, lParam );

			if( null != extraInfo )
				SetMessageExtraInfo((IntPtr)extraInfo.Value);

			return result;
		}

		private void HookEvents( bool hook )
		{
			Control control = this.Control;

			if (null == control)
				return;

			EventHandler handleCreatedHandler = this.OnHandleCreated;
			EventHandler handleDestroyedHandler = new EventHandler( this.OnHandleDestroyed );

			EventHandler dropDownDisplayingHandler = new EventHandler( this.OnDropDownDisplaying );
			
			if (hook)
			{
				control.HandleCreated += handleCreatedHandler;
				control.HandleDestroyed += handleDestroyedHandler;

				DropDownManager.DropDownDisplaying += dropDownDisplayingHandler;
			}
			else
			{
				control.HandleCreated -= handleCreatedHandler;
				control.HandleDestroyed -= handleDestroyedHandler;

				DropDownManager.DropDownDisplaying -= dropDownDisplayingHandler;
			}
		}

		private void OnDropDownDisplaying( object sender, EventArgs e )
		{
			this.StopTimer();
		}

		private void HookUIElementEvents( bool hook )
		{
			// Nothing is hooked until GestureQueryStatus has set up gestureInfo and started the
			// timer.
			if ( this.gestureInfo == null || this.startTime == 0 )
				return;

			UIElement container = this.ContainerUIElement;
			UIElement control = this.ControlUIElement;

			if ( container != null )
				container.AfterPositionChildElements -= this.AfterPositionChildElementsHandler;

			if ( control != null )
				control.AfterPositionChildElements -= this.AfterPositionChildElementsHandler;

			if ( hook )
			{
				if ( container != null )
					container.AfterPositionChildElements += this.AfterPositionChildElementsHandler;

				if ( control != null )
					control.AfterPositionChildElements += this.AfterPositionChildElementsHandler;
			}
		}

		private void OnAfterPositionChildElements( UIElement parent )
		{
			IGestureConsumer consumer = this.Consumer;

			if ( consumer == null || consumer.GesturesEnabled == false )
				return;

			UIElementsCollection childElements = parent.ChildElements;

			UIElement containerElement = this.gestureInfo != null ? this.gestureInfo.ContainerElement : null;

			if (null != containerElement)
			{
				Type elementType = containerElement.GetType();
				Type parentType = parent.GetType();

				// The selection rectangle is added only under elements of the same type as the
				// gesturing container, so it is drawn in that container's coordinates.
				if (elementType == parentType)
				{
					 SelectionRectangleUIElement rectElement = this.DragSelectionManager.GetSelectionRectElement( parent );

					 if (rectElement != null)
						 childElements.Add(rectElement);
				}
			}

			if ( this.pressAndHoldIndicatorElement != null &&
				this.pressAndHoldIndicatorRect.HasValue )
				childElements.Add( this.pressAndHoldIndicatorElement );
		}
		private void OnHandleCreated( object sender, EventArgs e )
		{
			System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
			// Each handle gets its own native window, because the window is bound to the handle
			// value.
			this.nativeWindow = new GestureNativeWindow( control.Handle, this );
		}
		private void OnHandleDestroyed( object sender, EventArgs e )
		{
			System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;

			if ( null != this.nativeWindow )
				this.nativeWindow = null;
		}
		
		#endregion //Private

			#region Internal

		internal GestureModes GestureQueryStatusPlayback( Point clientPos )
		{
			GestureQueryStatusEventArgs args = null;
			this.GestureQueryStatus( clientPos, out args, true );

			return args.Mode;
		}

		internal bool GestureQueryStatus( Point screenPos, out GestureQueryStatusEventArgs args, bool isPlayback = false )
		{
			args = null;

			// Every query status begins a new gesture, so all state from the previous gesture is
			// discarded here.
			this.Reset( false );

			IGestureConsumer consumer = this.Consumer;
			Control control = this.Control;

			Point controlPoint = isPlayback ? screenPos : control.PointToClient( screenPos );

			if (!isPlayback)
				this.RaiseProcessGestureQueryStatus( controlPoint );

			this.gestureInfo = consumer != null ? consumer.GetGestureInfo( controlPoint ) : null;

			// If the consumer doesn't have associated scrolling info
			// then we don't know anything about it. Default to supporting
			// everything.
			GestureModes supportedModes = this.gestureInfo != null
				? this.gestureInfo.SupportedModes
				: GestureModes.All;

			// Without a consumer there is nothing to show an indicator or context menu for, so
			// press and hold is removed from the modes.
			if ( null == consumer )
				supportedModes &= ~GestureModes.PressAndHold;

			// The manager just asks and Consumer determines the modes that
			// are supported.
			args = new GestureQueryStatusEventArgs( controlPoint, supportedModes );

			UltraControlBase.RaiseGestureEvent( control, consumer, GestureEventIds.GestureQueryStatus, args );

			this.supportedModes = args.Mode;
			this.origin = args.Location;
			this.lastPos = this.origin;

			// If the press and hold is not supported at this location then do clear the flag
			if ( consumer != null && !consumer.SupportsPressAndHold( this.origin ) )
				this.supportedModes &= ~GestureModes.PressAndHold;

            // Guard against a delay that is too small or negative.
            this.pressAndHoldDelay = Math.Max(args.PressAndHoldDelay, 50);

            // startTime is nonzero from this point, which enables HookUIElementEvents below.
            this.startTime = this.StartTimer( this.pressAndHoldDelay );

			this.HookUIElementEvents( true );

			return true;
		}

		internal GestureStartingEventArgs StartGesture( ref TouchSupport.GESTUREINFO info )
		{
			// Only begin gestures are handled here.
			if ( ( info.dwFlags & (int)TouchSupport.GF.BEGIN ) != (int)TouchSupport.GF.BEGIN )
				return null;

			Gesture gesture = GestureEventArgs.GestureFromGestureInfo( ref info );
			Point screenPos = GestureEventArgs.LocationFromGestureInfo( this.Control, ref info );

			return this.StartGesture( gesture, screenPos );
		}

		private GestureStartingEventArgs StartGesture( Gesture gesture, Point clientPos )
		{
			// Ensure the control has the focus before the gesture events are raised.
			// 
			System.Windows.Forms.Control control = this.Control;
			if ( null != control && control.CanSelect )
				control.Select( );

			IGestureConsumer consumer = this.Consumer;
			if ( null != consumer )
				consumer.StartGesture( gesture );

			this.lastPos = clientPos;
			GestureStartingEventArgs args = new GestureStartingEventArgs( clientPos, gesture );
			UltraControlBase.RaiseGestureEvent( this.Control, this.Consumer, GestureEventIds.GestureStarting, args );
			this.startEventCanceled = args.Cancel;

			this.currentGesture = gesture;

			if (gesture != Gesture.PressAndHold)
				StopTimer();

			return args;
		}

		internal GestureCompletedEventArgs EndGesture( ref TouchSupport.GESTUREINFO info )
		{
			// Only end gestures are handled here.
			if ( info.dwID != (int)TouchSupport.GID.END )
				return null;

			TouchSupport.GESTUREINFO begin = this.previousInfo.HasValue ? this.previousInfo.Value : info;

			Point screenPos = new Point( (int)begin.ptsLocation.x, (int)begin.ptsLocation.y );
			Point clientPos = this.Control.PointToClient( screenPos );

			Gesture gesture = GestureEventArgs.GestureFromGestureInfo(ref begin);

			return this.EndGesture( gesture, clientPos, false );
		}

		private GestureCompletedEventArgs EndGesture( Gesture gesture, Point clientPos, bool reset )
		{
			return this.EndGesture( gesture, clientPos, reset, true );
		}

		private GestureCompletedEventArgs EndGesture(Gesture gesture, Point clientPos, bool reset, bool fireEvent)
		{
			if ( this.dragSelectionManager != null && this.dragSelectionManager.IsActive )
				this.dragSelectionManager.End( this.Control );

			this.RemovePressAndHoldIndicator();

			GestureCompletedEventArgs completedArgs = new GestureCompletedEventArgs( clientPos, gesture );

			if ( fireEvent && !this.startEventCanceled )
				UltraControlBase.RaiseGestureEvent( this.Control, this.Consumer, GestureEventIds.GestureCompleted, completedArgs );

			if ( reset )
				this.Reset( false );

			return completedArgs;
		}

		#region GestureProcessing
		// These are for testing - allowing the outside world access to the gestures
		// being manipulated. These are internal because whatever the format is should
		// be dependent on Windows.
		private void RaiseGestureProcessing( ref TouchSupport.GESTUREINFO info )
		{
			if ( null != this.GestureProcessing )
				this.GestureProcessing( info );
		}

		// These are for testing - allowing the outside world access to the gestures
		// being manipulated. These are internal because whatever the format is should
		// be dependent on Windows.
		private void RaiseProcessGestureQueryStatus( Point touchPointClientPos )
		{
			if ( null != this.ProcessGestureQueryStatus )
				this.ProcessGestureQueryStatus( touchPointClientPos );
		}
		#endregion GestureProcessing

		internal void InitializeForPlayback(Point touchPointClientPos)
		{
			// This will setup things for us to process gestures.
			this.GestureQueryStatusPlayback( touchPointClientPos );
		}

		/// <summary>
		/// A public entry-point for forcing the gesture to process in certain scenarios, such as playback.
		/// </summary>
		internal bool ProcessGesture( ref TouchSupport.GESTUREINFO info, bool isPlayback = false )
		{
			const int GF_INERTIA = 0x0002;

			if (!isPlayback)
				this.RaiseGestureProcessing( ref info );

			IGestureConsumer consumer = this.Consumer;

			// A press and hold that allowed panning lets a following pan run even where the query
			// status reported no supported modes.
			bool isPanningOnPNH = this.pressAndHoldPanningEnabled.HasValue && this.pressAndHoldPanningEnabled.Value;
			if (isPanningOnPNH && this.SupportedModes == GestureModes.None)
				this.supportedModes = GestureModes.Pan;

			if ( this.SupportedModes == GestureModes.None || this.startEventCanceled )
				return false;

			Gesture gesture = GestureEventArgs.GestureFromGestureInfo( ref info );

			// The panning permission lasts only while the gesture stays a pan. Any other gesture
			// clears it.
			if (gesture != Gesture.Pan)
			{
				// Panning after a press and hold only applies to pan gestures.
				this.pressAndHoldPanningEnabled = null;
			}

			GestureEventArgs args;
			
			// If this is the final info (END), indicate as much, then finish up normally.
			if ( info.dwID == (int)TouchSupport.GID.END )
			{
				// An END message with no started gesture, or for a canceled start, is not handled.
				if ( this.startEventCanceled || this.firstInfo == null || this.currentGesture == null )
					return false;

				GestureCompletedEventArgs completedArgs = this.EndGesture(ref info);

				if ( completedArgs != null )
					return true;
			}

			// If the gesture changed then end the first.
			if ( this.currentGesture != null && gesture != this.currentGesture.Value )
			{
				Point screenPos = new Point((int)info.ptsLocation.x, (int)info.ptsLocation.y);
				Point clientPos = this.Control.PointToClient(screenPos);

				// This will just function to end the native gesture, and fire off the events.
				this.EndGesture(this.currentGesture.Value, clientPos, true);

				// If panning is enabled after a press and hold then start the subsequent pan
				// as a new gesture.
				if (isPanningOnPNH)
				{
					if (gesture == Gesture.Pan)
					{
						// After press and hold has ended, the first pan message is rewritten as a
						// BEGIN. EndGesture(..., true) has reset firstInfo to null, and the
						// StartGesture(ref info) overload accepts only messages flagged BEGIN, so
						// without this rewrite the pan would never start.
						info.dwID = (int)TouchSupport.GID.BEGIN;
						info.dwFlags = (int)TouchSupport.GF.BEGIN;
					}
				}
				else
				{
					return false;
				}
			}


			args = null;

			// The first message of a gesture only raises the starting event and records firstInfo.
			// No pan or scroll is performed for it.
			if ( this.firstInfo == null )
			{
				GestureStartingEventArgs startingArgs = this.StartGesture(ref info);

				if ( startingArgs != null )
				{
					this.firstInfo = info;
					this.SetPreviousInfo( ref info );

					if ( !startingArgs.Cancel )
					{
						// The differences between PressAndTap and PressAndHold are so subtle that we must have special
						// behavior here to ensure that PressAndTap events get fired for non-UIElement controls
						// (with the correct origin).
						if ( startingArgs.Gesture == Gesture.PressAndTap || startingArgs.Gesture == Gesture.TwoFingerTap )
						{
							UltraControlBase.RaiseGestureInternal(
								this.Control, consumer, ref info, this.startEventCanceled, this.origin, out args );

							this.PerformDefaultAction( args );
						}
					}
				}

				// we return true to indicate that we handled the gesture message
				return true;
			}

			// Drag selection ends once the inertial phase of the pan begins.
			//
			bool isDragSel = (this.currentMode == Mode.DragSelectionHScroll || this.currentMode == Mode.DragSelectionVScroll );
			
			// Once the pan enters its inertial phase, drag selection ends and the gesture is
			// completed. Inertia never drives the selection rectangle.
			if (isDragSel && GF_INERTIA == (info.dwFlags & GF_INERTIA))
			{
				Point location = GestureEventArgs.LocationFromGestureInfo( this.Control, ref info );
				EndDragSelection( location );
				return true;
			}

			Point processPoint = this.origin;

			// During an inertial pan, the last real finger location is used as the process point
			// instead of the original touch point.
			if (gesture == Gesture.Pan && 
				GF_INERTIA == (info.dwFlags & GF_INERTIA) &&
				this.previousInfo != null)
			{
				TouchSupport.GESTUREINFO panInfo = this.previousInfo.Value;
				processPoint = GestureEventArgs.LocationFromGestureInfo( this.Control, ref panInfo );
			}

			UltraControlBase.RaiseGestureInternal( 
				this.Control, this.Consumer, ref info, this.startEventCanceled, processPoint, out args );

			if ( null == args )
				return false;

			this.SetPreviousInfo( ref info );

			return this.PerformDefaultAction( args );
		}

		private bool PerformDefaultAction( GestureEventArgs args )
		{
			// Returning true reports the message as consumed when there is nothing to do or the
			// handler already dealt with it.
			if ( this.gestureInfo == null || args == null || args.Handled )
				return true;

			IGestureConsumer consumer = this.Consumer;

			if ( consumer == null || !consumer.GesturesEnabled )
				return true;

			// If the consumer performs the action itself, only the press and hold indicator is
			// cleaned up here.
			if (consumer.PerformDefaultAction(args))
			{
				if (args.Gesture == Gesture.PressAndHold || args.Gesture == Gesture.PressAndTap)
					this.RemovePressAndHoldIndicator();

				return true;
			}

			switch ( args.Gesture )
			{
				case Gesture.Pan:
					this.DoPanGestureAction( args as PanGestureEventArgs );
					break;
				case Gesture.PressAndHold:
					this.DoPressAndHoldAction( args as PressAndHoldGestureEventArgs );
					break;
				case Gesture.PressAndTap:
					this.DoPressAndTapAction( args as PressAndTapGestureEventArgs );
					break;
			}

			return args.Handled;
		}

		private void SetPreviousInfo( ref TouchSupport.GESTUREINFO info )
		{
			this.previousInfo = info;
		}

		private Mode DetermineCurrentMode( Point location )
		{
			if ( this.gestureInfo == null )
				return Mode.Undetermined;

			// The mode is decided once per gesture. Later moves reuse it until Reset.
			if ( this.currentMode != Mode.Undetermined )
				return this.currentMode;

			IGestureConsumer consumer = this.Consumer;

			// The element can identify which panning actions are supported by the
			// corresponding element.
			SupportedPanningActions actions = consumer != null
				? consumer.GetSupportedPanningActions( this.gestureInfo.ContainerElement, location )
				: SupportedPanningActions.None;

			// If nothing is supported then there's nothing to do here
			if ( SupportedPanningActions.None == actions )
			{
				this.currentMode = Mode.None;
				return this.currentMode;
			}

			Rectangle dragRect = this.DragRect;

			// If the location is in the drag area then we need to have additional information from
			// more mouse messages.
			if ( dragRect.Contains( location ) )
				return Mode.Undetermined;

			// If the point is not within the drag rect we may want to start panning or drag selection.
			// This is based on if the point is within the vertical or horizontal
			// range of the drag rect. Otherwise we are out of range.
			bool isLocationOutsideVerticalDragRange = location.Y < dragRect.Top || location.Y > dragRect.Bottom;
			bool isLocationOutsideHorizontalDragRange = location.X < dragRect.Left || location.X > dragRect.Right;

			bool canHScroll = SupportedPanningActions.HorizontalScrolling == ( actions & SupportedPanningActions.HorizontalScrolling );
			bool canVScroll = SupportedPanningActions.VerticalScrolling == ( actions & SupportedPanningActions.VerticalScrolling );

			bool canDragSelectW = SupportedPanningActions.DragSelection == ( actions & SupportedPanningActions.DragSelection );
			bool canDragSelectH = SupportedPanningActions.DragSelectionH == ( actions & SupportedPanningActions.DragSelectionH );
			bool canDragSelectV = SupportedPanningActions.DragSelectionV == ( actions & SupportedPanningActions.DragSelectionV );

			// Leaving the rectangle vertically takes precedence. Vertical movement prefers
			// vertical drag selection over scrolling, and falls back to general drag selection,
			// which selects horizontally.
			if ( isLocationOutsideVerticalDragRange )
			{
				if ( canDragSelectV )
					this.currentMode = Mode.DragSelectionVScroll;
				else if ( canVScroll )
					this.currentMode = Mode.Panning;
				else if ( canDragSelectW )
					this.currentMode = Mode.DragSelectionHScroll;
			}
			else if ( isLocationOutsideHorizontalDragRange )
			{
				if ( canDragSelectH )
					this.currentMode = Mode.DragSelectionHScroll;
				else if ( canHScroll && !canVScroll )
					this.currentMode = Mode.Panning;
				else if ( canDragSelectW )
					this.currentMode = Mode.DragSelectionVScroll;
				else if ( canHScroll )
					this.currentMode = Mode.Panning;
			}

			// Once the rectangle has been left without any matching action, the mode is fixed at
			// None, so the rest of the pan does nothing.
			if ( Mode.Undetermined == this.currentMode )
				this.currentMode = Mode.None;

			return this.currentMode;
		}

		private void DoPanGestureAction( PanGestureEventArgs args )
		{
			// If the manager doesn't support panning then return
			if ( false == this.SupportsPanning )
				return;

			// If the consumer handled the PanGesture then no further action is required.
			if ( args.Handled )
				return;

			// Otherwise. determine what our current mode is. Based on this mode, the direction, and the contents of
			// the GestureInfo we can determine what to do with the gesture.
			Mode mode = this.DetermineCurrentMode( args.Location );

			switch ( mode )
			{
				case Mode.Panning:
					this.DoScroll( args );
					break;
				case Mode.DragSelectionHScroll:
				case Mode.DragSelectionVScroll:
					this.DoDragSelection( args );
					break;
			}
		}

		/// <summary>
		/// Called when the mouse is released and drag selection resulted at the end of a pan gesture
		/// </summary>
		/// <param name="clientPos">The location in client coordinates.</param>
		private void EndDragSelection( Point clientPos )
		{
			this.DragSelectionManager.End( this.Control );

			this.EndGesture( Gesture.Pan, clientPos, true);
		}

		private bool DoDragSelection( PanGestureEventArgs args )
		{
			if ( this.gestureInfo == null || args.Handled )
				return false;

			// Reverse the panning mode since we want to treat a vertical adjustment as a horizontal selection (selection
			// moves in the horizontal direction).
			Orientation orientation = this.currentMode == Mode.DragSelectionHScroll ? Orientation.Horizontal : Orientation.Vertical;

			return this.DragSelectionManager.DoDragSelection(
				this.gestureInfo, this.Control as UltraControlBase, args.Location, orientation);
		}

		private void AddPressAndHoldIndicatorElement( Point clientPos )
		{
			UIElement parent = this.ControlUIElement;

			if ( null == parent )
				return;

			if ( null == this.pressAndHoldIndicatorElement )
				this.pressAndHoldIndicatorElement = new PressAndHoldIndicatorUIElement( parent );

			this.pressAndHoldIndicatorRect = PressAndHoldIndicatorUIElement.GetRect( clientPos, this.PressAndHoldIndicatorSize );
			this.pressAndHoldIndicatorElement.Rect = this.pressAndHoldIndicatorRect.Value;

			// Ensures that the new UIElement gets an opportunity to add itself
			// to the parent's child collection.
			GestureManagerUnsafe.DirtyAndVerifyElement( this.ControlUIElement );

			// Refresh forces an immediate repaint, so the indicator appears while the finger is
			// still down.
			parent.Control.Refresh();
		}

		private void RemovePressAndHoldIndicator()
		{
			// The rectangle is cleared before the null check, so OnAfterPositionChildElements
			// stops adding the indicator even when no relayout happens here.
			this.pressAndHoldIndicatorRect = null;

			if ( this.gestureInfo == null )
				return;

			GestureManagerUnsafe.DirtyAndVerifyElement( this.ControlUIElement );
		}
      
		// DO SCROLL
		private void DoScroll( PanGestureEventArgs args )
		{
			IGestureConsumer consumer = this.Consumer;

			if ( consumer == null || this.gestureInfo == null )
				return;

			Point location = args.Location;
			UIElement container = this.gestureInfo.ContainerElement;

			int hDelta = 0;
			int vDelta = 0;
			int hInertia = 0;
			int vInertia = 0;

			bool supportsHScroll = this.gestureInfo.HorizontalScrollBar != null && this.gestureInfo.HorizontalScrollBar.EnabledResolved;
			bool supportsVScroll = this.gestureInfo.VerticalScrollBar != null && this.gestureInfo.VerticalScrollBar.EnabledResolved;

			if ( false == args.IsInertial )
			{
				int delta = location.Y - this.lastPos.Y;
				vDelta = Math.Abs( delta );
				int dir = 0 == delta ? 0 : delta < 0 ? -1 : 1;

				delta = location.X - this.lastPos.X;
				hDelta = Math.Abs( delta );
				int direction = 0 == delta ? 0 : delta < 0 ? -1 : 1;

				// Scroll units are different than pixels. Scroll units may match pixels if the client isn't
				// using custom scrolling (i.e. if onscrolldrag is false)
				hDelta = supportsHScroll
					? consumer.ConvertPixelsToScrollUnits(container, Orientation.Horizontal, hDelta)
					: 0;
				vDelta = supportsVScroll
					? consumer.ConvertPixelsToScrollUnits( container, Orientation.Vertical, vDelta )
					: 0;

				// Set the direction
				hDelta *= direction * ( -1 );
				// A finger moving down (positive delta) decreases the scroll value, so the content
				// moves with the finger.
				vDelta *= dir * ( -1 );
			}
			else
			{
				// Get the inertia in both directions and scroll in the direction with the greater inertia.
				hInertia = args.HorizontalInertia;
				vInertia = args.VerticalInertia;

				if ( supportsHScroll && 0 != hInertia )
				{
					// Only one axis scrolls per inertial message. Horizontal needs strictly
					// greater inertia, while vertical accepts a tie (>=), so equal inertia scrolls
					// vertically.
					if ( !supportsVScroll || Math.Abs( hInertia ) > Math.Abs( vInertia ) )
					{
						// Inertia is converted to scroll units and then divided by 10 to damp each
						// step. For example, 57 units becomes 5, and anything under 10 becomes 0,
						// so no scroll happens. The sign is inverted so the content follows the
						// finger.
						hDelta = consumer.ConvertItemsToScrollUnits( container, Orientation.Horizontal, hInertia ) / 10;
						hDelta *= -1;
					}
				}

				if ( supportsVScroll && 0 != vInertia )
				{
					if ( !supportsHScroll || Math.Abs( vInertia ) >= Math.Abs( hInertia ) )
					{
						vDelta = consumer.ConvertItemsToScrollUnits( container, Orientation.Vertical, vInertia ) / 10;
						vDelta *= -1;
					}
				}
			}

			// Once inertia has pushed an axis to its minimum or maximum, that axis stops scrolling
			// for the rest of the gesture. The flag is cleared only by Reset.
			if ( hDelta != 0 && supportsHScroll && !this.reachedMinOrMaxByInertia[0] )
			{
				// lastPos advances only on an axis that actually scrolled. Movement too small to
				// produce a scroll unit keeps accumulating until it does.
				this.lastPos.X = location.X;

				ScrollBarInfo scrollBar = this.gestureInfo.HorizontalScrollBar;

				GestureManagerUnsafe.Scroll( scrollBar, this.CreateDelta( hDelta ) );

				if (hInertia != 0)
				{
					if ((hDelta > 0 && scrollBar.Value >= scrollBar.MaximumDragValue) ||
						(hDelta < 0 && scrollBar.Value <= scrollBar.Minimum) )
					{
						this.reachedMinOrMaxByInertia[0] = true;
					}
				}
			}

			if ( vDelta != 0 && supportsVScroll && !this.reachedMinOrMaxByInertia[1] )
			{
				this.lastPos.Y = location.Y;

				ScrollBarInfo scrollBar = this.gestureInfo.VerticalScrollBar;

				GestureManagerUnsafe.Scroll( scrollBar, this.CreateDelta( vDelta ) );

				if (vInertia != 0)
				{
					if ((vDelta > 0 && scrollBar.Value >= scrollBar.MaximumDragValue) ||
						(vDelta < 0 && scrollBar.Value <= scrollBar.Minimum))
					{
						this.reachedMinOrMaxByInertia[1] = true;
					}
				}
			}
		}

		/// <summary>
		/// Scrolls the scrollbar with the specified delta.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The scrollbar's Tag is temporarily set to the <see cref="GestureInfo.PanDelta"/> object
		/// so that the client can determine that the scroll was triggered as a result of a
		/// gesture.
		/// </para>
		/// </remarks>
		internal static void Scroll( ScrollBarInfo scrollBar, GestureInfo.PanDelta delta )
		{
			if ( scrollBar == null || scrollBar.EnabledResolved == false )
				return;

			int currentValue = scrollBar.Value;
			currentValue += delta.Delta;
			// The value is clamped to MaximumDragValue first and then to Minimum. With Value 95,
			// delta 10 and MaximumDragValue 100, the result is 100.
			currentValue = Math.Min( currentValue, scrollBar.MaximumDragValue );
			currentValue = Math.Max( currentValue, scrollBar.Minimum );

			ScrollEventType type = ( delta.Delta < 0 ) ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;

			object tag = scrollBar.Tag;

			// The Tag holds the PanDelta only during OnScrollHelper, so a handler can tell that
			// the scroll came from a gesture. The finally block restores the previous Tag even if
			// scrolling throws.
			try
			{
				scrollBar.Tag = delta;

				scrollBar.OnScrollHelper( type, currentValue );
			}
			finally
			{
				scrollBar.Tag = tag;
			}
		}

		internal bool OnSimulatedMouseDown( Point clientPos )
		{
			// While a gesture or mode is active, simulated mouse down is reported as handled.
			if ( this.currentGesture != null || this.currentMode != Mode.Undetermined )
			{
				return true;
			}

			if ( this.timer == null || this.timer.Enabled == false )
				return false;

			int elapsed = Environment.TickCount - this.startTime;

			// Give the timer sufficient time to perform before treating the
			// mouse message as part of the gesture.
			if ( elapsed < MOUSE_CLICK_LATENCY )
			    return false;

			return true;
		}

		internal bool OnSimulatedMouseUp( Point clientPos )
		{
			// Lifting the finger before press and hold begins only stops the timer. Lifting it
			// during press and hold completes the gesture and performs its default action.
			if (this.currentMode != Mode.PressAndHold)
			{
				this.StopTimer();
			}
			else
			{
				this.DoPressAndHold(false);
			}

			return false;
		}

		internal bool OnSimulatedMouseMove( Point clientPos )
		{
			if ( this.currentMode != Mode.PressAndHold )
			{
				Rectangle dragRect = this.DragRect;

				// Moving outside the drag rectangle cancels a pending press and hold. An empty
				// rectangle means no gesture message has arrived yet, and the timer is left
				// running.
				if ( dragRect.IsEmpty == false &&
					dragRect.Contains( clientPos ) == false )
				{
					this.StopTimer();
				}
			}
			else
			{
				// During press and hold, the latest point becomes the location reported when the
				// gesture ends, and the indicator is removed as soon as the finger moves.
				lastPos = clientPos;
				this.RemovePressAndHoldIndicator();
			}

			return false;
		}

		internal void OnLostFocus()
		{
			// A lost focus cancels only a pending press and hold, not a gesture already in
			// progress.
			if ( this.currentMode == Mode.Undetermined )
			{
				this.StopTimer();
			}
		}

		internal static void DirtyAndVerifyElement( UIElement element )
		{
			GestureManagerUnsafe.DirtyAndVerifyElement( element, true );
		}
		internal static void DirtyAndVerifyElement( UIElement element, bool recursive )
		{
			if ( null == element )
				return;

			element.DirtyChildElements();
			element.VerifyChildElements( recursive );
		}

		internal GestureInfo.PanDelta CreateDelta( int delta )
		{
			if ( null == this.panDelta )
				this.panDelta = new GestureInfo.PanDelta( delta );
			else
				this.panDelta.Initialize( delta );

			return this.panDelta;
		}

		internal bool ProcessFlick( ref TouchSupport.FlickData data )
		{
			// The status becomes InProgress even when the method returns early below, so a later
			// CancelFlick will still mark it Canceled.
			this.flickStatus = FlickStatus.InProgress;

			if ( data.Action == TouchSupport.FlickAction.Other )
				return false;

			IGestureConsumer consumer = this.Consumer;

			if ( consumer == null || !consumer.GesturesEnabled )
				return false;

			this.origin = data.Location;

			GestureInfo info = consumer.GetGestureInfo( data.Location );

			// If the UIElement doesn't specify any supported mode then there is nothing to do
			if ( info == null || info.SupportedModes == GestureModes.None )
				return false;

			SupportedPanningActions actions = consumer.GetSupportedPanningActions( info.ContainerElement, data.Location );

			bool canHorizontallyScroll = SupportedPanningActions.HorizontalScrolling == ( actions & SupportedPanningActions.HorizontalScrolling );
			bool canVerticallyScroll = SupportedPanningActions.VerticalScrolling == ( actions & SupportedPanningActions.VerticalScrolling );

			ScrollBarInfo scrollBar = null;

			switch ( data.Action )
			{
				case TouchSupport.FlickAction.ScrollUp:
				case TouchSupport.FlickAction.ScrollDown:
					if ( canVerticallyScroll )
						scrollBar = info.VerticalScrollBar;

					break;
				case TouchSupport.FlickAction.ScrollLeft:
				case TouchSupport.FlickAction.ScrollRight:
					if ( canHorizontallyScroll )
						scrollBar = info.HorizontalScrollBar;
					break;
			}

			if ( null != scrollBar )
			{
				AsyncFlickScroller scroller = new AsyncFlickScroller( this.Control, scrollBar, data.Direction, this.OnAsyncScrollProgress );
			}

			return scrollBar != null;
		}

		private bool OnAsyncScrollProgress( bool complete )
		{
			// The flick may periodically be updated by the user (async) - we will continue scrolling until the UI thread is
			// told to stop scrolling (by the GestureInfo that ends on mouse up).
			bool isInComplete = this.flickStatus == FlickStatus.Canceled;

			if ( complete )
				this.flickStatus = FlickStatus.Inactive;

			return isInComplete;
		}

		// This is being called from the UI thread.
		internal void CancelFlick()
		{
			if ( this.flickStatus == FlickStatus.Inactive )
				return;

			this.flickStatus = FlickStatus.Canceled;
		}

		internal int GetMaxInertia( int value )
		{
			// The magnitude of the speed provided in the message determines which maximum to use.
			// A larger value allows a fast flick to reach the end of the scrollbar.
			if (value == 0)
				return 0;
			
			// Since one direction will be negative, we need to use abs so we can get the max value.
			value = Math.Abs( value );

			// The maximum is latched on the first nonzero value and kept until Reset. A first
			// speed of 150 fixes it at 6000, and a first speed of 40 fixes it at 6, for the whole
			// gesture.
			if (!this.maxInertia.HasValue )
				this.maxInertia = value >= 100 ? 6000 : 6;

			return this.maxInertia.Value;
		}

		/// <summary>
		/// Clean-up
		/// </summary>
		public override void Dispose()
		{
			if ( this.nativeWindow != null )
				this.nativeWindow = null;

			if ( this.Control != null )
				this.HookEvents( false );

			// This must run before Reset. HookUIElementEvents returns early once gestureInfo is
			// null or startTime is zero, and Reset clears both, so calling it afterwards would
			// leave the AfterPositionChildElements handlers attached.
			this.HookUIElementEvents( false );

			// true also clears the cached indicator size and the PanDelta.
			this.Reset( true );

			base.Dispose();
		}
		#endregion //Internal

		#endregion Methods 
        
		#region _DragSelectionManager Wrapper Class

		internal class _DragSelectionManager
		{
			#region Constants

			private const int MAX_DRAG_SCROLL_TAPER = 16;

			#endregion Constants

			#region Member Variables

			/// <summary>
			/// Needed to paint selection rectangle during dragging.
			/// </summary>
			private SelectionRectangleUIElement selectionRectElement;

			private GestureInfo.PanDelta panDelta;

			/// <summary>Determines which selectable items are initially selected before the drag selection.</summary>
			/// <value>Those items that are selected when drag begins</value>
			/// <remarks>This Property is <see langword="null"/> before drag starts.
			/// This value is used as a starting point for the selection changes to the
			/// item selection in <see cref="GestureManagerUnsafe"/>.</remarks>
			public HashSet<ISelectableItem> InitialSelection { get; private set; }

			/// <summary>
			/// A list of selectable items that are currently selected as a result
			/// of performing drag selection. This list does not incorporate	previous
			/// selection states.
			/// </summary>
			/// <value>Those items that are selected as a result of performing drag selection</value>
			/// <remarks>This Property is <see langword="null"/> before drag starts.
			/// This value is used produce the result of the selection upon a drag selection.
			/// </remarks>
			public HashSet<ISelectableItem> CurrentSelection { get; private set; }

			/// <summary>
			/// Point where the drag selection originates.
			/// </summary>
			public Point Origin { get; private set; }
			public Point AdjustedOrigin { get; private set; }
			public Point CurrentLocation { get; private set; }

			public bool IsActive { get; private set; }

			private Type SelectableItemType { get; set; }

			private Dictionary<ISelectableItem, List<Rectangle>> PreviousItems { get; set; }

			private Orientation ScrollDirection = Orientation.Vertical;

			#endregion Member Variables

			#region Constructor

			public _DragSelectionManager()
			{
				Reset();
			}

			#endregion Constructor

			#region Methods
			
			public void Initialize( Orientation scrollDirection, UIElement containerElement, Point origin, IEnumerable<ISelectableItem> initialSelection, Type selectableItemType )
			{
				this.selectionRectElement = null;

				this.ScrollDirection = scrollDirection;

				this.Origin = origin;
				this.AdjustedOrigin = this.Origin;
				this.CurrentLocation = this.Origin;
				this.SelectableItemType = selectableItemType;
				// The initial selection is copied so that later clearing does not affect the
				// consumer's collection.
				this.InitialSelection = initialSelection != null ? new HashSet<ISelectableItem>( initialSelection ) : null;
				this.CurrentSelection = new HashSet<ISelectableItem>();
				this.IsActive = true;
			}

			public void Scroll( ScrollBarInfo scrollBar, int delta, UIElement containerElement )
			{
				if ( delta == 0 )
					return;

				// Only single-unit steps scroll. NeedsDragScroll produces -1, 0 or 1, and 0 is
				// rejected above.
				if (Math.Abs(delta) != 1)
					return;
				
				GestureManagerUnsafe.Scroll( scrollBar, this.CreateDelta( delta ) );

				GestureManagerUnsafe.DirtyAndVerifyElement( containerElement );
			}


			public void Reset()
			{
				this.InitialSelection = null;
				this.CurrentSelection = null;
				this.selectionRectElement = null;

				this.Origin = Point.Empty;
				this.IsActive = false;
				this.dragScrollCounter = 0;
				this.PreviousItems = null;
			}

			private Point GetAdjustedOrigin( Point origin, Dictionary<ISelectableItem, List<Rectangle>> previous, Dictionary<ISelectableItem, List<Rectangle>> current, Rectangle containerBounds )
			{
				if ( previous == null )
					return origin;

				// First determine the delta for the selectable items being dragged over previously. We want to offset the origin by that amount.
				Point delta = Point.Empty;

				foreach ( KeyValuePair<ISelectableItem, List<Rectangle>> kvp in previous )
				{
					List<Rectangle> values = null;

					if ( current.TryGetValue( kvp.Key, out values ) )
					{
						Rectangle priorRect = values[ 0 ];
						Rectangle currentRect = kvp.Value[ 0 ];

						// values comes from the current table and kvp.Value from the previous one,
						// so the offset is the item's current position minus its previous
						// position. If an item's top moved from 100 to 80 after a scroll, the
						// origin moves by -20 and stays anchored to the same content. Only the
						// first item found in both tables is used.
						delta = new Point( priorRect.Left - currentRect.Left, priorRect.Top - currentRect.Top );
						break;
					}
				}

				origin.Offset( delta );

				// This keeps the rect from being offset outside of the container.
				origin = ClipToBounds( origin, containerBounds );

				return origin;
			}

			private Rectangle GetSelectionBounds( Point currentLocation, Rectangle constrainTo )
			{
				Point selectionStart = this.AdjustedOrigin;

				// Lets clip against the bounds
				currentLocation = ClipToBounds( currentLocation, constrainTo );

				// The origin is relatively static since it won't change during a selection rect
				// The currentLocation will be the point where the selection rect is created from
				// These two points (selectionStart and currentLocation) define the bounding box.
				int left = currentLocation.X < selectionStart.X ? currentLocation.X : selectionStart.X;
				// For example, an origin of (50, 40) and a location of (20, 70) give the rectangle
				// (20, 40, 30, 30).
				int top = currentLocation.Y < selectionStart.Y ? currentLocation.Y : selectionStart.Y;

				int width = Math.Abs( currentLocation.X - selectionStart.X );
				int height = Math.Abs( currentLocation.Y - selectionStart.Y );

				return new Rectangle( left, top, width, height );
			}

			public SelectionRectangleUIElement GetSelectionRectElement( UIElement parent )
			{
				if (!this.IsActive)
					return null;

				// A new element is created on every layout pass. Its bounds follow
				// CurrentLocation, clipped to the parent's rectangle.
				this.selectionRectElement = new SelectionRectangleUIElement( parent );
				
				Rectangle bounds = parent.Rect;

				this.selectionRectElement.Rect = this.GetSelectionBounds( this.CurrentLocation, bounds );
				return this.selectionRectElement;
			}

			private static bool IsSelectableItemValid( ISelectableItem selectableItem, Type selectableItemType )
			{
				return null != selectableItem &&
					( selectableItemType == null || selectableItem.GetType() == selectableItemType );
			}

			private static void Select( HashSet<ISelectableItem> selection, ISelectableItem item )
			{
				// Select adds only items that are not already selected, and Deselect adds only
				// items that are selected. The sets therefore hold just the changes to apply.
				if ( selection == null || item == null || item.IsSelected )
					return;

				selection.Add( item );
			}
			private static void Deselect( HashSet<ISelectableItem> selection, ISelectableItem item )
			{
				if ( selection == null || item == null || item.IsSelected == false )
					return;

				selection.Add( item );
			}

			internal void SelectionBoundsChangedHelper( Control control, Rectangle containerBounds, Rectangle selectionBounds, Dictionary<ISelectableItem, List<Rectangle>> table, Keys modifierKeys )
			{
				IGestureConsumer consumer = control as IGestureConsumer;
				ISelectionManager selectionManager = control as ISelectionManager;

				if ( consumer == null || selectionManager == null )
					return;

				HashSet<ISelectableItem> currentChoices = new HashSet<ISelectableItem>();
				HashSet<ISelectableItem> toDeselectCandidates = new HashSet<ISelectableItem>();

				var initialSelection = this.InitialSelection ?? new HashSet<ISelectableItem>();

				bool ctrlPressed = ( ( modifierKeys & Keys.Control ) == Keys.Control );

				// If we aren't drag selecting with the ctrl key pressed then remove old selection
				if ( !ctrlPressed && initialSelection.Count > 0 )
				{
					// Reset list
					foreach ( ISelectableItem initial in initialSelection )
					{
						// Select this by default, which will cause it to get deselected if we fail to run into it
						Select( currentChoices, initial );
					}

					initialSelection.Clear();
				}

				// Find which items we've run into. Add them to the CurrentSelection if we hit them, otherwise
				// if it was previously selected (look in InitialSelection) then lets make sure that its removed.
				bool foundAtLeastOneElement = false;

				foreach ( KeyValuePair<ISelectableItem, List<Rectangle>> kvp in table )
				{
					bool hitFound = false;
					foreach ( Rectangle r in kvp.Value )
					{
						if ( r.IntersectsWith( selectionBounds ) )
						{
							foundAtLeastOneElement = hitFound = true;
							break;
						}
					}

					// If it was initially selected, indicate such.
					if ( initialSelection.Contains( kvp.Key ) )
					{
						// With Ctrl held, an item that was initially selected is inverted:
						// covering it deselects it, and leaving it uncovered keeps it.
						if ( ctrlPressed )
						{
							// this will invert the hitFound. meaning we just
							// toggled the selection of the drag.
							hitFound = !hitFound;
						}
					}

					if ( hitFound )
						Select( currentChoices, kvp.Key );
					else
						Deselect( toDeselectCandidates, kvp.Key );
				}

				// If we ran into anything then we must update our list
				if ( foundAtLeastOneElement )
				{
					// We want to check the previous selection as well, to ensure we mark it for removal properly
					// if its not in the drag area. This fixes bug where selection might expand and then not reduce accurately
					// on backward drag.
					HashSet<ISelectableItem> previousSelection = this.CurrentSelection;

					// Items selected on an earlier move that are no longer laid out, for example
					// scrolled out of view, are kept selected rather than dropped.
					foreach ( ISelectableItem choice in previousSelection )
					{
						if ( !table.ContainsKey( choice ) )
						{
							Select( currentChoices, choice );
						}
					}
				}

				// Select new items. The reason we do it here is because we dont want to select everything in the drag
				// and then not be able to select even though thats what the current selection strategy says is ok.
				foreach ( ISelectableItem item in currentChoices )
				{
					// If we can't select no mode what we're dragging over then we break out entirely. This is because
					// we want to match modal behavior to non modal behavior. Its common to have only 1 allowable selection in an app.
					// If we break out here thats the way we can guarantee our behavior is the same based on which mouse (or touch) operation
					// threw us in this mode.
					if ( selectionManager.IsMaxSelectedItemsExceeded( item ) )
						break;

					// We dont check against the initial selected items as we want them to be removed if we dont overlap it
					if ( selectionManager.IsItemSelectableWithCurrentSelection( item ) )
					{
						ISelectionStrategy activeStrategy = selectionManager.GetSelectionStrategy( item );

						if ( activeStrategy != null )
						{
							if ( activeStrategy.IsMultiSelect )
							{
								// Always remove from deselect so when we unselect we dont take out anything that we want to keep selected
								if ( toDeselectCandidates.Contains( item ) )
								{
									// A multi-select item that is chosen must not also be
									// unselected in the pass below.
									toDeselectCandidates.Remove( item );
								}

								// Select if we need to select
								if ( !item.IsSelected )
								{
									selectionManager.SelectItem( item, false );
								}
							}
						}
					}
				}
				// Deselection runs after selection, so it only touches items that the loop above
				// did not keep.
				foreach ( ISelectableItem item in toDeselectCandidates )
				{
					selectionManager.UnselectItem( item, false );
				}

				this.CurrentSelection = currentChoices;
			}

			public void End( Control control )
			{
				this.IsActive = false;
			}

			private int GetDistance( Point location, Rectangle bounds )
			{
				int distance = 0;

				switch ( this.ScrollDirection )
				{
					case Orientation.Horizontal:
						if ( location.X < bounds.Left )
						{
							distance = bounds.Left - location.X;
						}
						else if ( location.X > bounds.Right )
						{
							distance = location.X - bounds.Right;
						}

						break;
					case Orientation.Vertical:
						if ( location.Y < bounds.Top )
						{
							distance = bounds.Top - location.Y;
						}
						else if ( location.Y > bounds.Bottom )
						{
							distance = location.Y - bounds.Bottom;
						}

						break;
				}

				return distance;
			}

			// Semantically the name is off a bit, but we're referring to how far this point 
			// is from the bounds which indicates how slowly it should scroll.
			// Closer to the bounds should scroll faster.
			private int GetDragScrollTaper( int distance, int screenSize )
			{
				return GestureInfo.GetDragScrollTaper( distance, screenSize, MAX_DRAG_SCROLL_TAPER );
			}

			private static readonly Size DRAG_SCROLL_GUTTER = new Size( -2, -2 );
			private int dragScrollCounter;

			private void OnDragMove( GestureInfo gestureInfo, Point location, Control control, Orientation orientation )
			{
				if ( gestureInfo == null || control == null )
					return;

				UIElement container = gestureInfo.ContainerElement;

				Rectangle containerBounds = container.Rect;

				// Clip this value to the Rect for our anchor.
				this.CurrentLocation = ClipToBounds( location, containerBounds );

				// Lets start with 0 so we dont scroll accidentally.
				// If we need to scroll we have a way to tell which direction to scroll in. We can pass this into our scroll
				// operation, along with our delta which will be calculated as we scroll.
				int scrollH = 0, scrollV = 0;

				if ( NeedsDragScroll( container, location, out scrollH, out scrollV ) )
				{
					int distance = GetDistance( location, containerBounds );

					// We dont always scroll when mousemove happens. Sometimes we take distance into account.
					// The further outside of the drag region the greater the end taper.
					// This will slow down scrolling when its within some threshold of the edge
					// of the panning area.

					dragScrollCounter++;

					int screenSize = GetScreenSize( orientation );
					int taper = GetDragScrollTaper( distance, screenSize );

					// A taper of 0 never scrolls. Otherwise, while the point lies outside the
					// bounds, a scroll happens only every taper-th move. For example, a taper of 4
					// scrolls on the 4th call and then resets the counter. In between, only the
					// selection rectangle is repainted.
					if ( 0 == taper || ( 0 < distance && dragScrollCounter < taper ) )
					{
						GestureManagerUnsafe.DirtyAndVerifyElement( container, false );

						return;
					}
					else
					{
						dragScrollCounter = 0;
					}

					// Let's perform a single scroll naively.
					// Need to know whether to scroll up or down though.
					int scroll = orientation == Orientation.Horizontal ? scrollH : scrollV;
					ScrollBarInfo scrollbar = orientation == Orientation.Horizontal ? gestureInfo.HorizontalScrollBar : gestureInfo.VerticalScrollBar;

					this.Scroll( scrollbar, scroll, container );
				}

				Dictionary<ISelectableItem, List<Rectangle>> choices = GetSelectableItemElements( container, this.SelectableItemType );

				// First determine where the selectable items are that are being dragged over. The selection anchor needs to be offset
				// by the amount they are off.
				this.AdjustedOrigin = this.GetAdjustedOrigin( this.AdjustedOrigin, this.PreviousItems, choices, containerBounds );
				
				Rectangle selectionBounds = this.GetSelectionBounds( location, containerBounds );

				this.SelectionBoundsChangedHelper( control, containerBounds, selectionBounds, choices, Control.ModifierKeys );

				this.PreviousItems = choices;
			}

			public bool DoDragSelection( GestureInfo gestureInfo, UltraControlBase control, Point location, Orientation orientation )
			{
				if ( gestureInfo == null || control == null )
					return false;

				ISelectionManager manager = control as ISelectionManager;

				if ( manager == null )
					return false;

				IGestureConsumer consumer = control as IGestureConsumer;

				if ( consumer == null )
					return false;

				bool startDrag = false == this.IsActive;
				UIElement container = gestureInfo.ContainerElement;
				ScrollBarInfo scrollbar = orientation == Orientation.Horizontal ? gestureInfo.HorizontalScrollBar : gestureInfo.VerticalScrollBar;

				if ( startDrag )
				{
					IEnumerable<ISelectableItem> initialSelection;
					Type selectableItemType;
					bool supported = consumer.StartDragSelection( container, Control.ModifierKeys, out initialSelection, out selectableItemType );
					if ( false == supported )
						return false;

					int scroll = null != scrollbar ? scrollbar.Value : 0;

					this.Initialize( orientation, container, location, initialSelection, selectableItemType );

					control.Refresh();
				}
				else
				{
					this.OnDragMove( gestureInfo, location, control, orientation );
				}

				return true;
			}

			private static bool NeedsDragScroll( UIElement containerElement, Point location, out int hDelta, out int vDelta )
			{
				hDelta = vDelta = 0;

				Rectangle containerBounds = containerElement.Rect;

				// Buffer this region so we can accommodate idiosyncracies in mouse transitions.
				containerBounds.Inflate( DRAG_SCROLL_GUTTER );

				if ( location.Y < containerBounds.Top )
					vDelta = -1;
				else if ( location.Y > containerBounds.Bottom )
					vDelta = 1;

				if ( location.X < containerBounds.Left )
					hDelta = -1;
				else if ( location.X > containerBounds.Right )
					hDelta = 1;

				return hDelta != 0 || vDelta != 0;
			}

			internal static int GetScreenSize( Orientation orientation )
			{
				// Allow the user to change views prior to clicking on app
				// and dragging selecting immediately. This has the effect of accomodating
				// the drag and drop to cover the monitor for the app's view state.
				Screen primaryScreen = Screen.PrimaryScreen;
				// With no primary screen, the size is 0.
				Rectangle rect = primaryScreen == null ? Rectangle.Empty : primaryScreen.WorkingArea;

				return orientation == Orientation.Horizontal ? rect.Width : rect.Height;
			}

			internal GestureInfo.PanDelta CreateDelta( int delta )
			{
				if ( null == this.panDelta )
					this.panDelta = new GestureInfo.PanDelta( delta );
				else
					this.panDelta.Initialize( delta );

				return this.panDelta;
			}

			/// <summary>
			/// Enumerates the child elements of the specified element to find the
			/// subset that may be selected.
			/// </summary>
			private static Dictionary<ISelectableItem, List<Rectangle>> GetSelectableItemElements( UIElement container, Type filter )
			{
				if ( container == null || !container.HasChildElements )
					return null;

				Dictionary<ISelectableItem, List<Rectangle>> table = new Dictionary<ISelectableItem, List<Rectangle>>();
				GetSelectableItemElements( container.ChildElements, table, filter );

				return table;
			}

			/// <summary>
			/// Recursive function to enumerate all elements (and their descendants) for a subset that are selectable.
			/// </summary>
			private static void GetSelectableItemElements( UIElementsCollection elements, Dictionary<ISelectableItem, List<Rectangle>> table, Type filter )
			{
				// A single RowsCollection element may be a selectable item that
				// embodies all the Rows within the RowsCollection!
				foreach ( UIElement element in elements )
				{
					ISelectableItem selectableItem = element.SelectableItem;

					if ( IsSelectableItemValid( selectableItem, filter ) )
					{
						List<Rectangle> elementsList = null;

						// An item can own several elements, for example a fixed row drawn apart
						// from the rest, so every rectangle is kept and any of them can register a
						// hit.
						if ( table.TryGetValue( selectableItem, out elementsList ) )
						{
							// May have situations where the item is disjoint from the UI element side of things, so we need to support a list of rectangles.
							// For grid case, the GridRow may have a disjoint selectable rectange (for fixed rows) for which we need to account.
							elementsList.Add( element.Rect );
						}
						else
						{
							elementsList = new List<Rectangle>();
							elementsList.Add( element.Rect );
							table.Add( selectableItem, elementsList );
						}
					}

					if ( element.HasChildElements )
						GetSelectableItemElements( element.ChildElements, table, filter );
				}
			}

			private static Point ClipToBounds( Point point, Rectangle bounds )
			{
				// Right and Bottom are inclusive here, so a clipped point can lie on the edge.
				if ( point.X < bounds.Left )
					point.X = bounds.Left;
				else if ( point.X > bounds.Right )
					point.X = bounds.Right;

				if ( point.Y < bounds.Top )
					point.Y = bounds.Top;
				else if ( point.Y > bounds.Bottom )
					point.Y = bounds.Bottom;

				return point;
			}

			#endregion Methods
		}

		#endregion
	}
}
