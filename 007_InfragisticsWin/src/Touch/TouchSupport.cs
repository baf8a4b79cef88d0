using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	#region TouchSupport

	/// <summary>
	/// The Windows touch declarations: gesture information, flicks, and whether the machine has a
	/// touch digitizer. Off Windows there is no touch input, IsTouchSupported is false and no
	/// gesture manager is made.
	/// </summary>
	internal static class TouchSupport
	{
		internal const int WM_GESTURE = 0x0119;
		internal const int WM_GESTURENOTIFY = 0x011A;
		internal const int WM_TABLET_FLICK = 0x02CB;

		private const int SM_DIGITIZER = 94;
		private const int NID_READY = 0x80;

		internal delegate void ProcessGestureDelegate( GESTUREINFO info );

		internal delegate void ProcessGestureQueryStatusDelegate( Point touchPointClientPos );

		/// <summary>
		/// Gesture ids (GID_*).
		/// </summary>
		internal enum GID
		{
			BEGIN = 1,
			END = 2,
			ZOOM = 3,
			PAN = 4,
			ROTATE = 5,
			TWOFINGERTAP = 6,
			PRESSANDTAP = 7,
		}

		/// <summary>
		/// Gesture flags (GF_*).
		/// </summary>
		[Flags]
		internal enum GF
		{
			BEGIN = 0x1,
			INERTIA = 0x2,
			END = 0x4,
		}

		/// <summary>
		/// What a flick asks for.
		/// </summary>
		internal enum FlickAction
		{
			Other,
			ScrollUp,
			ScrollDown,
			ScrollLeft,
			ScrollRight,
		}

		/// <summary>
		/// The eight directions of a flick, counterclockwise from right.
		/// </summary>
		internal enum FlickDirection
		{
			Right = 0,
			UpRight = 1,
			Up = 2,
			UpLeft = 3,
			Left = 4,
			DownLeft = 5,
			Down = 6,
			DownRight = 7,
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct POINTS
		{
			public short x;
			public short y;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct GESTUREINFO
		{
			public int cbSize;
			public int dwFlags;
			public int dwID;
			public IntPtr hwndTarget;
			public POINTS ptsLocation;
			public int dwInstanceID;
			public int dwSequenceID;
			public ulong ullArguments;
			public int cbExtraArgs;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct GESTURENOTIFYSTRUCT
		{
			public int cbSize;
			public int dwFlags;
			public IntPtr hwndTarget;
			public POINTS ptsLocation;
			public int dwInstanceID;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct GESTURECONFIG
		{
			public int dwID;
			public int dwWant;
			public int dwBlock;
		}

		/// <summary>
		/// A flick, read from the WM_TABLET_FLICK parameters.
		/// </summary>
		internal struct FlickData
		{
			public FlickAction Action;
			public FlickDirection Direction;
			public Point Location;

			internal static FlickData FromMessage( IntPtr wParam, IntPtr lParam )
			{
				int data = (int)wParam.ToInt64();
				int commandCode = data & 0x1F;
				FlickData flick = new FlickData();

				flick.Direction = (FlickDirection)( ( data >> 5 ) & 0x7 );
				flick.Location = new Point( (short)( lParam.ToInt64() & 0xFFFF ), (short)( ( lParam.ToInt64() >> 16 ) & 0xFFFF ) );

				// Only the scroll command (1) in a straight direction scrolls.
				flick.Action = FlickAction.Other;

				if ( commandCode == 1 )
				{
					switch ( flick.Direction )
					{
						case FlickDirection.Up:		flick.Action = FlickAction.ScrollUp; break;
						case FlickDirection.Down:	flick.Action = FlickAction.ScrollDown; break;
						case FlickDirection.Left:	flick.Action = FlickAction.ScrollLeft; break;
						case FlickDirection.Right:	flick.Action = FlickAction.ScrollRight; break;
					}
				}

				return flick;
			}
		}

		/// <summary>
		/// Whether a touch digitizer is ready (Windows 7 and later).
		/// </summary>
		internal static bool IsTouchSupported()
		{
			if ( !NativeWindowMethods.IsWin32Available || Environment.OSVersion.Version < new Version( 6, 1 ) )
				return false;

			try
			{
				return ( GetSystemMetrics( SM_DIGITIZER ) & NID_READY ) != 0;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		[DllImport( "user32.dll" )]
		private static extern int GetSystemMetrics( int index );

		[DllImport( "user32.dll" )]
		internal static extern bool GetGestureInfo( IntPtr hGestureInfo, ref GESTUREINFO info );

		[DllImport( "user32.dll" )]
		internal static extern bool CloseGestureInfoHandle( IntPtr hGestureInfo );

		[DllImport( "user32.dll" )]
		internal static extern bool SetGestureConfig( IntPtr hWnd, int reserved, int count, [In] GESTURECONFIG[] configs, int size );
	}

	#endregion // TouchSupport

	#region GestureNativeWindow

	/// <summary>
	/// Listens to the gesture and flick messages of a control's window and hands them to its
	/// gesture manager.
	/// </summary>
	internal class GestureNativeWindow : NativeWindow
	{
		private readonly GestureManagerUnsafe manager;
		private bool enabled = true;

		internal GestureNativeWindow( IntPtr handle, GestureManagerUnsafe manager )
		{
			this.manager = manager;
			this.AssignHandle( handle );
		}

		/// <summary>
		/// While false, the messages pass to the control untouched.
		/// </summary>
		internal bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		protected override void WndProc( ref Message m )
		{
			if ( this.enabled )
			{
				switch ( m.Msg )
				{
					case TouchSupport.WM_GESTURENOTIFY:
						this.OnGestureNotify( ref m );
						break;
					case TouchSupport.WM_GESTURE:
						if ( this.OnGesture( ref m ) )
							return;
						break;
					case TouchSupport.WM_TABLET_FLICK:
						TouchSupport.FlickData flick = TouchSupport.FlickData.FromMessage( m.WParam, m.LParam );

						if ( this.manager.ProcessFlick( ref flick ) )
						{
							m.Result = new IntPtr( 1 );	// FLICK_WM_HANDLED_MASK
							return;
						}
						break;
				}
			}

			base.WndProc( ref m );
		}

		// Asks the manager which gestures the point supports and configures the window for them.
		private void OnGestureNotify( ref Message m )
		{
			TouchSupport.GESTURENOTIFYSTRUCT notify = (TouchSupport.GESTURENOTIFYSTRUCT)m.GetLParam( typeof( TouchSupport.GESTURENOTIFYSTRUCT ) );
			GestureQueryStatusEventArgs args;

			if ( !this.manager.GestureQueryStatus( new Point( notify.ptsLocation.x, notify.ptsLocation.y ), out args ) || args == null )
				return;

			GestureModes modes = args.Mode;
			bool pan = ( modes & ( GestureModes.Pan | GestureModes.PanNoInertia ) ) != 0;
			const int GC_ALLGESTURES = 1;
			const int GC_PAN_SINGLE_FINGER = 0x2 | 0x4;
			const int GC_PAN_WITH_INERTIA = 0x10;
			const int GC_PAN_WITH_GUTTER = 0x8;

			TouchSupport.GESTURECONFIG[] configs = new TouchSupport.GESTURECONFIG[ 4 ];
			configs[ 0 ].dwID = (int)TouchSupport.GID.ZOOM;
			configs[ 1 ].dwID = (int)TouchSupport.GID.PAN;
			configs[ 2 ].dwID = (int)TouchSupport.GID.TWOFINGERTAP;
			configs[ 3 ].dwID = (int)TouchSupport.GID.PRESSANDTAP;

			SetConfig( ref configs[ 0 ], ( modes & GestureModes.Zoom ) != 0, GC_ALLGESTURES );
			SetConfig( ref configs[ 1 ], pan, GC_ALLGESTURES | GC_PAN_SINGLE_FINGER |
				( ( modes & GestureModes.PanNoInertia ) != 0 ? 0 : GC_PAN_WITH_INERTIA ) );
			configs[ 1 ].dwBlock |= GC_PAN_WITH_GUTTER;
			SetConfig( ref configs[ 2 ], ( modes & GestureModes.TwoFingerTap ) != 0, GC_ALLGESTURES );
			SetConfig( ref configs[ 3 ], ( modes & GestureModes.PressAndTap ) != 0, GC_ALLGESTURES );

			TouchSupport.SetGestureConfig( this.Handle, 0, configs.Length, configs, Marshal.SizeOf( typeof( TouchSupport.GESTURECONFIG ) ) );
		}

		private static void SetConfig( ref TouchSupport.GESTURECONFIG config, bool want, int flags )
		{
			if ( want )
				config.dwWant = flags;
			else
				config.dwBlock = flags;
		}

		// The begin message only opens the gesture in Windows; the others go to the manager.
		private bool OnGesture( ref Message m )
		{
			TouchSupport.GESTUREINFO info = new TouchSupport.GESTUREINFO();
			info.cbSize = Marshal.SizeOf( typeof( TouchSupport.GESTUREINFO ) );

			if ( !TouchSupport.GetGestureInfo( m.LParam, ref info ) || info.dwID == (int)TouchSupport.GID.BEGIN )
				return false;

			if ( !this.manager.ProcessGesture( ref info ) )
				return false;

			TouchSupport.CloseGestureInfoHandle( m.LParam );
			m.Result = IntPtr.Zero;
			return true;
		}
	}

	#endregion // GestureNativeWindow

	#region AsyncFlickScroller

	/// <summary>
	/// Scrolls a scroll bar after a flick, fast at first and slowing down, on the control's
	/// thread through a timer. The progress callback is asked after every step whether the flick
	/// was canceled, and told when the scrolling is complete.
	/// </summary>
	internal class AsyncFlickScroller
	{
		private const int Interval = 15;
		private const int Steps = 30;

		private readonly ScrollBarInfo scrollBar;
		private readonly int direction;
		private readonly Func<bool, bool> progress;
		private readonly Timer timer;
		private int step;

		internal AsyncFlickScroller( Control control, ScrollBarInfo scrollBar, TouchSupport.FlickDirection flickDirection, Func<bool, bool> progress )
		{
			this.scrollBar = scrollBar;
			this.progress = progress;

			// A flick up or left moves the content up or left, so the scroll value grows.
			this.direction = flickDirection == TouchSupport.FlickDirection.Up || flickDirection == TouchSupport.FlickDirection.Left ? 1 : -1;

			this.timer = new Timer();
			this.timer.Interval = Interval;
			this.timer.Tick += new EventHandler( this.OnTick );
			this.timer.Start();
		}

		private void OnTick( object sender, EventArgs e )
		{
			// The distance of a step falls from one page to nothing over the steps.
			int page = Math.Max( 1, this.scrollBar.LargeChange );
			int delta = this.direction * Math.Max( 1, page * ( Steps - this.step ) / Steps / 4 );
			int value = Math.Max( this.scrollBar.Minimum, Math.Min( this.scrollBar.MaximumDragValue, this.scrollBar.Value + delta ) );
			bool atEnd = value == this.scrollBar.Value;

			this.step++;

			if ( !atEnd && this.scrollBar.EnabledResolved )
				this.scrollBar.OnScrollHelper( delta < 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement, value );

			bool canceled = this.progress( false );

			if ( canceled || atEnd || this.step >= Steps )
			{
				this.timer.Stop();
				this.timer.Dispose();
				this.progress( true );
			}
		}
	}

	#endregion // AsyncFlickScroller

	#region TouchUtilities

	/// <summary>
	/// Sizes of elements for touch: the touch target sizes, and extents grown to them while touch
	/// metrics are enabled.
	/// </summary>
	public static class TouchUtilities
	{
		/// <summary>
		/// The size of a touch target for an element used as a command.
		/// </summary>
		public static Size GetTouchElementSize()
		{
			return GetTouchElementSize( TouchElementSizes.CommandControl );
		}

		/// <summary>
		/// The size of a touch target of the kind, in pixels at the screen's resolution (40 pixels
		/// for a command at 96 dpi, 23 for an element used now and then).
		/// </summary>
		public static Size GetTouchElementSize( TouchElementSizes size )
		{
			int pixels;

			switch ( size )
			{
				case TouchElementSizes.InfrequentUse:
					pixels = 23;
					break;
				case TouchElementSizes.MiddleToolbar:
					pixels = 32;
					break;
				default:
					pixels = 40;
					break;
			}

			float scale = DpiScale;
			return new Size( (int)Math.Round( pixels * scale ), (int)Math.Round( pixels * scale ) );
		}

		private static float? dpiScale;

		private static float DpiScale
		{
			get
			{
				if ( !dpiScale.HasValue )
				{
					using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
					using ( Graphics g = Graphics.FromImage( bitmap ) )
						dpiScale = g.DpiY / 96f;
				}

				return dpiScale.Value;
			}
		}

		/// <summary>
		/// The size grown to at least the command touch size while touch metrics are enabled.
		/// </summary>
		public static Size AdjustForTouchMode( bool touchMetricsEnabled, Size size )
		{
			if ( !touchMetricsEnabled )
				return size;

			Size touchSize = GetTouchElementSize();
			return new Size( Math.Max( size.Width, touchSize.Width ), Math.Max( size.Height, touchSize.Height ) );
		}

		/// <summary>
		/// The extent grown to at least the touch width (or height) while touch metrics are enabled.
		/// </summary>
		public static int AdjustForTouchMode( bool touchMetricsEnabled, int extent, bool adjustByWidth )
		{
			return AdjustForTouchMode( touchMetricsEnabled, extent, adjustByWidth, 0 );
		}

		/// <summary>
		/// The extent grown to at least the touch width (or height) plus the padding while touch
		/// metrics are enabled.
		/// </summary>
		public static int AdjustForTouchMode( bool touchMetricsEnabled, int extent, bool adjustByWidth, int padding )
		{
			if ( !touchMetricsEnabled )
				return extent;

			Size touchSize = GetTouchElementSize();
			return Math.Max( extent, ( adjustByWidth ? touchSize.Width : touchSize.Height ) + padding );
		}
	}

	#endregion // TouchUtilities

	#region TouchProviderManager

	/// <summary>
	/// Finds the touch provider that applies to a control. The program registers no touch
	/// provider, so no control has one and touch metrics stay off.
	/// </summary>
	public static class TouchProviderManager
	{
		/// <summary>
		/// The version of the list of registered providers; it changes when the list does.
		/// </summary>
		public static int TouchProviderListVersion
		{
			get { return 0; }
		}

		/// <summary>
		/// The provider whose scope holds the control, or null.
		/// </summary>
		public static ITouchProvider GetTouchProvider( Control control )
		{
			return null;
		}

		/// <summary>
		/// Whether a touch provider has enabled touch metrics for the control.
		/// </summary>
		public static bool AreTouchMetricsEnabled( Control control )
		{
			return GetTouchProvider( control ) != null;
		}

		/// <summary>
		/// Whether touch metrics are enabled for a control held in the container, for a component
		/// that is not a control itself.
		/// </summary>
		public static bool AreTouchMetricsEnabled( IContainer container )
		{
			if ( container != null )
			{
				foreach ( IComponent component in container.Components )
				{
					Control control = component as Control;
					if ( control != null && AreTouchMetricsEnabled( control ) )
						return true;
				}
			}

			return false;
		}
	}

	#endregion // TouchProviderManager
}
