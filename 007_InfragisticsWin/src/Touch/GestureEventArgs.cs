using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Touch
{
	#region GestureEventArgs

	/// <summary>
	/// Event arguments of a gesture: what gesture, where, and whether a handler dealt with it.
	/// </summary>
	public abstract class GestureEventArgs : EventArgs
	{
		private readonly Gesture gesture;
		private readonly Point location;
		private bool handled;

		/// <summary>
		/// Initializes the arguments of a gesture at a location in client coordinates.
		/// </summary>
		protected GestureEventArgs( Gesture gesture, Point location )
		{
			this.gesture = gesture;
			this.location = location;
		}

		/// <summary>The gesture.</summary>
		public Gesture Gesture
		{
			get { return this.gesture; }
		}

		/// <summary>The location of the gesture in client coordinates.</summary>
		public Point Location
		{
			get { return this.location; }
		}

		/// <summary>Set to true to keep the default action of the gesture from running.</summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		/// <summary>
		/// The gesture a Windows gesture message stands for.
		/// </summary>
		internal static Gesture GestureFromGestureInfo( ref TouchSupport.GESTUREINFO info )
		{
			switch ( (TouchSupport.GID)info.dwID )
			{
				case TouchSupport.GID.ZOOM:
					return Gesture.Zoom;
				case TouchSupport.GID.TWOFINGERTAP:
					return Gesture.TwoFingerTap;
				case TouchSupport.GID.PRESSANDTAP:
					return Gesture.PressAndTap;
			}

			// Pan, and the end message, which closes the gesture in progress.
			return Gesture.Pan;
		}

		/// <summary>
		/// The location of a gesture message in the control's client coordinates.
		/// </summary>
		internal static Point LocationFromGestureInfo( Control control, ref TouchSupport.GESTUREINFO info )
		{
			Point screenPos = new Point( info.ptsLocation.x, info.ptsLocation.y );
			return control != null ? control.PointToClient( screenPos ) : screenPos;
		}

		/// <summary>
		/// The event raised for a gesture.
		/// </summary>
		internal static GestureEventIds ToEventId( Gesture gesture )
		{
			switch ( gesture )
			{
				case Gesture.Pan:			return GestureEventIds.PanGesture;
				case Gesture.Zoom:			return GestureEventIds.ZoomGesture;
				case Gesture.TwoFingerTap:	return GestureEventIds.TwoFingerTapGesture;
				case Gesture.PressAndTap:	return GestureEventIds.PressAndTapGesture;
				case Gesture.PressAndHold:	return GestureEventIds.PressAndHoldGesture;
			}

			return GestureEventIds.GestureCompleted;
		}

		/// <summary>
		/// The arguments for a gesture message; origin is where the gesture began, in client
		/// coordinates. Null for a message that is no gesture of the suite.
		/// </summary>
		internal static GestureEventArgs Create( Control control, ref TouchSupport.GESTUREINFO info, Point origin )
		{
			Point location = LocationFromGestureInfo( control, ref info );
			int arguments = (int)( info.ullArguments & 0xFFFFFFFF );

			switch ( (TouchSupport.GID)info.dwID )
			{
				case TouchSupport.GID.PAN:
					{
						// With inertia, the high double word holds the inertia vector.
						bool inertial = ( info.dwFlags & (int)TouchSupport.GF.INERTIA ) != 0;
						int vector = (int)( info.ullArguments >> 32 );
						return new PanGestureEventArgs( location, inertial,
							inertial ? (short)( vector & 0xFFFF ) : 0, inertial ? (short)( ( vector >> 16 ) & 0xFFFF ) : 0 );
					}
				case TouchSupport.GID.ZOOM:
					return new ZoomGestureEventArgs( location, origin, arguments );
				case TouchSupport.GID.TWOFINGERTAP:
					return new TwoFingerTapGestureEventArgs( location, arguments );
				case TouchSupport.GID.PRESSANDTAP:
					return new PressAndTapGestureEventArgs( location, origin );
			}

			return null;
		}
	}

	#endregion // GestureEventArgs

	#region PanGestureEventArgs

	/// <summary>
	/// Event arguments of a pan: the finger's location and, once it let go, the inertia.
	/// </summary>
	public class PanGestureEventArgs : GestureEventArgs
	{
		private readonly bool isInertial;
		private readonly int horizontalInertia;
		private readonly int verticalInertia;

		internal PanGestureEventArgs( Point location, bool isInertial, int horizontalInertia, int verticalInertia )
			: base( Gesture.Pan, location )
		{
			this.isInertial = isInertial;
			this.horizontalInertia = horizontalInertia;
			this.verticalInertia = verticalInertia;
		}

		/// <summary>Whether the pan goes on by inertia after the finger let go.</summary>
		public bool IsInertial { get { return this.isInertial; } }

		/// <summary>The horizontal speed of the inertial pan.</summary>
		public int HorizontalInertia { get { return this.horizontalInertia; } }

		/// <summary>The vertical speed of the inertial pan.</summary>
		public int VerticalInertia { get { return this.verticalInertia; } }
	}

	#endregion // PanGestureEventArgs

	#region PressAndHoldGestureEventArgs

	/// <summary>
	/// Event arguments of a press and hold, raised when it starts and when it ends.
	/// </summary>
	public class PressAndHoldGestureEventArgs : GestureEventArgs
	{
		private readonly int elapsedTime;
		private readonly bool isStarting;
		private bool showIndicator = true;
		private bool sendMouseDown = true;
		private bool enablePanning;

		internal PressAndHoldGestureEventArgs( Point location, int elapsedTime, bool isStarting )
			: base( Gesture.PressAndHold, location )
		{
			this.elapsedTime = elapsedTime;
			this.isStarting = isStarting;
		}

		/// <summary>The milliseconds the finger was held down; 0 when the gesture starts.</summary>
		public int ElapsedTime { get { return this.elapsedTime; } }

		/// <summary>Whether the press and hold is starting (rather than ending).</summary>
		public bool IsStarting { get { return this.isStarting; } }

		/// <summary>Whether the press and hold indicator is shown.</summary>
		public bool ShowIndicator { get { return this.showIndicator; } set { this.showIndicator = value; } }

		/// <summary>Whether a mouse down is sent at the location.</summary>
		public bool SendMouseDown { get { return this.sendMouseDown; } set { this.sendMouseDown = value; } }

		/// <summary>Whether a pan may follow the press and hold.</summary>
		public bool EnablePanning { get { return this.enablePanning; } set { this.enablePanning = value; } }
	}

	#endregion // PressAndHoldGestureEventArgs

	#region PressAndTapGestureEventArgs

	/// <summary>
	/// Event arguments of a press and tap: one finger pressed, a second tapped.
	/// </summary>
	public class PressAndTapGestureEventArgs : GestureEventArgs
	{
		private readonly Point pressLocation;
		private bool sendMouseDown = true;

		internal PressAndTapGestureEventArgs( Point location, Point pressLocation )
			: base( Gesture.PressAndTap, location )
		{
			this.pressLocation = pressLocation;
		}

		/// <summary>Where the pressing finger is, in client coordinates.</summary>
		public Point PressLocation { get { return this.pressLocation; } }

		/// <summary>Whether a mouse down is sent at the press location.</summary>
		public bool SendMouseDown { get { return this.sendMouseDown; } set { this.sendMouseDown = value; } }
	}

	#endregion // PressAndTapGestureEventArgs

	#region ZoomGestureEventArgs

	/// <summary>
	/// Event arguments of a zoom: the center between the fingers, where it began, and the distance.
	/// </summary>
	public class ZoomGestureEventArgs : GestureEventArgs
	{
		private readonly Point origin;
		private readonly int distance;

		internal ZoomGestureEventArgs( Point center, Point origin, int distance )
			: base( Gesture.Zoom, center )
		{
			this.origin = origin;
			this.distance = distance;
		}

		/// <summary>The point between the fingers.</summary>
		public Point Center { get { return this.Location; } }

		/// <summary>Where the zoom began.</summary>
		public Point Origin { get { return this.origin; } }

		/// <summary>The distance between the fingers.</summary>
		public int Distance { get { return this.distance; } }
	}

	#endregion // ZoomGestureEventArgs

	#region TwoFingerTapGestureEventArgs

	/// <summary>
	/// Event arguments of a tap with two fingers.
	/// </summary>
	public class TwoFingerTapGestureEventArgs : GestureEventArgs
	{
		private readonly int distance;

		internal TwoFingerTapGestureEventArgs( Point location, int distance )
			: base( Gesture.TwoFingerTap, location )
		{
			this.distance = distance;
		}

		/// <summary>The distance between the fingers.</summary>
		public int Distance { get { return this.distance; } }
	}

	#endregion // TwoFingerTapGestureEventArgs

	#region RotateGestureEventArgs

	/// <summary>
	/// Event arguments of a rotation. Rotation is not among the gestures the suite asks Windows
	/// for, so it is only raised by code that makes these arguments itself.
	/// </summary>
	public class RotateGestureEventArgs : EventArgs
	{
		private readonly Point location;
		private bool handled;

		/// <summary>
		/// Initializes the arguments of a rotation at a location in client coordinates.
		/// </summary>
		public RotateGestureEventArgs( Point location )
		{
			this.location = location;
		}

		/// <summary>The center of the rotation in client coordinates.</summary>
		public Point Location { get { return this.location; } }

		/// <summary>Set to true to keep the default action from running.</summary>
		public bool Handled { get { return this.handled; } set { this.handled = value; } }
	}

	#endregion // RotateGestureEventArgs

	#region GestureStartingEventArgs

	/// <summary>
	/// Event arguments raised when a gesture starts; set Cancel to ignore the gesture.
	/// </summary>
	public class GestureStartingEventArgs : CancelEventArgs
	{
		private readonly Point location;
		private readonly Gesture gesture;

		internal GestureStartingEventArgs( Point location, Gesture gesture )
		{
			this.location = location;
			this.gesture = gesture;
		}

		/// <summary>Where the gesture starts, in client coordinates.</summary>
		public Point Location { get { return this.location; } }

		/// <summary>The gesture that starts.</summary>
		public Gesture Gesture { get { return this.gesture; } }
	}

	#endregion // GestureStartingEventArgs

	#region GestureCompletedEventArgs

	/// <summary>
	/// Event arguments raised when a gesture ends.
	/// </summary>
	public class GestureCompletedEventArgs : EventArgs
	{
		private readonly Point location;
		private readonly Gesture gesture;

		internal GestureCompletedEventArgs( Point location, Gesture gesture )
		{
			this.location = location;
			this.gesture = gesture;
		}

		/// <summary>Where the gesture ended, in client coordinates.</summary>
		public Point Location { get { return this.location; } }

		/// <summary>The gesture that ended.</summary>
		public Gesture Gesture { get { return this.gesture; } }
	}

	#endregion // GestureCompletedEventArgs

	#region GestureQueryStatusEventArgs

	/// <summary>
	/// Event arguments raised when a touch begins, asking which gestures the location supports.
	/// </summary>
	public class GestureQueryStatusEventArgs : EventArgs
	{
		private readonly Point location;
		private GestureModes mode;
		private int pressAndHoldDelay = SystemInformation.DoubleClickTime;

		internal GestureQueryStatusEventArgs( Point location, GestureModes mode )
		{
			this.location = location;
			this.mode = mode;
		}

		/// <summary>Where the touch began, in client coordinates.</summary>
		public Point Location { get { return this.location; } }

		/// <summary>The gestures supported at the location.</summary>
		public GestureModes Mode { get { return this.mode; } set { this.mode = value; } }

		/// <summary>The milliseconds a finger is held before a press and hold starts.</summary>
		public int PressAndHoldDelay { get { return this.pressAndHoldDelay; } set { this.pressAndHoldDelay = value; } }
	}

	#endregion // GestureQueryStatusEventArgs
}
