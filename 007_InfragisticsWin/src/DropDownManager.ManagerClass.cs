#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Static class that displays a control so it spans multiple applications, and translates messages appropriately.
	/// </summary>
	[ComVisible(false)]
	public sealed class DropDownManager : IMessageFilter
	{
		#region ActivationChangeType

		/// <summary>
		/// Specifies the type of the activation change passed in through ActivationChangedEventArgs.Type.
		/// </summary>
		public enum ActivationChangeType
		{ 
			/// <summary>
			/// A window has been activated or deactivated.
			/// </summary>
			Activate = 0,

			/// <summary>
			/// A window belonging to another application has been activated or deactivated.
			/// </summary>
			ActivateApp = 1,

			/// <summary>
			/// An MDI child window has been activated.
			/// </summary>
			MDIActivate = 2
		}

		#endregion // ActivationChangeType

		#region ActivationChangedEventArgs

		/// <summary>
		/// Arguments for ActivationChanged event.
		/// </summary>
		/// <remarks>
		/// <para class="body">For more detailed information please study ActivationChangedEventHandler.</para>
		/// </remarks>
		public sealed class ActivationChangedEventArgs : System.EventArgs
		{
			private int hookCode;
            private ActivationChangeType type;
			private IntPtr hwndActivated;
			private IntPtr hwndDeactivated;

			/// <summary>
			/// Creates a new instance of ActivationChangedEventArgs.
			/// </summary>
			/// <param name="hookCode">The hook code passed in to the hook procedure.</param>
			/// <param name="type">The type of the activation.</param>
			/// <param name="hwndActivated">The handle of the window that has been activated.</param>
			/// <param name="hwndDeactivated">The handle of the window that has been deactivated.</param>
			public ActivationChangedEventArgs( int hookCode, ActivationChangeType type, IntPtr hwndActivated, IntPtr hwndDeactivated )
			{
				this.hookCode = hookCode;
				this.type = type;
				this.hwndActivated = hwndActivated;
				this.hwndDeactivated = hwndDeactivated;
			}

			/// <summary>
			/// The hook code passed in to the hook procedure.
			/// </summary>
			public int HookCode
			{
				get { return this.hookCode; }
			}

			/// <summary>
			/// The type of the activation.
			/// </summary>
			public ActivationChangeType Type
			{
				get { return this.type; }
			}

			/// <summary>
			/// The handle of the window that has been activated.
			/// </summary>
			public IntPtr HwndActivated
			{
				get { return this.hwndActivated; }
			}

			/// <summary>
			/// The handle of the window that has been deactivated.
			/// </summary>
			public IntPtr HwndDeactivated
			{
				get { return this.hwndDeactivated; }
			}
		}

		#endregion // ActivationChangedEventArgs

		#region ActivationChangedEventHandler
		
		/// <summary>
		/// Delegate for receiving notifications for global window activation changes.
		/// For example, such a notification can be received when a user activates an MDI
		/// window of an MDI application or activates a window of another application. 
		/// </summary>
		/// <remarks>
		/// <para class="body">Note that this is a static event and should be accessed
		/// as DropDownManager.ActivationChanged.</para>
		/// </remarks> 
		public delegate void ActivationChangedEventHandler( object sender, ActivationChangedEventArgs e );

		#endregion // ActivationChangedEventHandler

		#region TypeDefinition

		/// <summary>
		/// Delegate invoked when the dropdown is about to be closed automatically by a mouse click.
		/// </summary>
		/// <param name="info">Information about the mouse message causing the close up.</param>
		public delegate void AutoCloseUpDelegate(AutoCloseUpInfo info);

		#endregion  // TypeDefinition

		#region AutoCloseUpInfo

		/// <summary>
		/// Information passed to the AutoCloseUpDelegate when the dropdown is closed automatically.
		/// </summary>
		public class AutoCloseUpInfo
		{
			private Control control;
			private bool eatMouseMessage;
			private bool isNonClientAreaMessage;
			private MouseButtons button;

			internal AutoCloseUpInfo( Control control, bool isNonClientAreaMessage, MouseButtons button )
			{
				this.control = control;
				this.isNonClientAreaMessage = isNonClientAreaMessage;
				this.button = button;
			}

			/// <summary>
			/// The control that received the mouse message.
			/// </summary>
			public Control Control
			{
				get { return this.control; }
			}

			/// <summary>
			/// Indicates whether the mouse message was a non-client area message.
			/// </summary>
			public bool IsNonClientAreaMessage
			{
				get { return this.isNonClientAreaMessage; }
			}

			/// <summary>
			/// Gets or sets whether the mouse message should be consumed.
			/// </summary>
			public bool EatMouseMessage
			{
				get { return this.eatMouseMessage; }
				set { this.eatMouseMessage = value; }
			}

			/// <summary>
			/// The mouse button that was pressed.
			/// </summary>
			public MouseButtons Button
			{
				get { return this.button; }
			}
		}

		#endregion // AutoCloseUpInfo

		#region ActivationChangeHookManager

		private class ActivationChangeHookManager
		{
			private bool hookfailed;
            private NativeWindowMethods.HookProc hookProc;
			private IntPtr hookHandle = IntPtr.Zero;

			internal ActivationChangeHookManager()
			{
                // The delegate is kept in a field for the lifetime of the manager. Native code
                // holds the callback pointer, and a delegate that was only local could be
                // collected while the hook is still installed.
                this.hookProc = new NativeWindowMethods.HookProc( this.HookProc );
			}

			internal void SetHook()
			{
				// Once installing the hook has failed, it is never attempted again. Calling this
				// again while a hook is already installed does nothing, so repeated subscriptions
				// share one hook.
				if ( this.hookfailed || IntPtr.Zero != this.hookHandle )
					return;

				try
				{
					// WH_CALLWNDPROC hook on the current thread
					//
                    this.hookHandle = NativeWindowMethods.SetWindowsHookEx( 4, this.hookProc, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi( ) );
				}
				catch ( Exception )
				{
					// Never throw exceptions from any callback and any method in the start-up
					// path. Instead if an exception/error occurs, hook manager is expected to
					// set the hookfailed flag and remain inactive.
					// 
					this.hookfailed = true;
				}
			}

			internal void ReleaseHook( )
			{
				// After a failed install, or when no hook is installed, releasing is a no-op. The
				// handle is cleared only after the unhook call returns, so a later SetHook can
				// install a new hook.
				if ( this.hookfailed || IntPtr.Zero == this.hookHandle )
					return;

				try
				{
                    NativeWindowMethods.UnhookWindowsHookEx( this.hookHandle );
					this.hookHandle = IntPtr.Zero;
				}
				catch ( Exception ) 
				{
				}
			}

            private IntPtr HookProc( int ncode, IntPtr wParam, IntPtr lParam )
            {
                NativeWindowMethods.CWPSTRUCT cwpStruct = (NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure( lParam, typeof( NativeWindowMethods.CWPSTRUCT ) );

                switch ( cwpStruct.message )
                {
                    case 0x0006: // WM_ACTIVATE
						IntPtr hwndActivated = IntPtr.Zero, hwndDeactivated = IntPtr.Zero;
						// The low word of wParam holds the activation state: 1 and 2 mean this
						// window is being activated, and 0 means it is being deactivated. For an
						// activation, lParam is the window losing activation; for a deactivation,
						// lParam is the window gaining it. The pair is swapped here so that the
						// event arguments always read activated and deactivated in that order.
						int activationState = ( (IntPtr)cwpStruct.wParam ).ToInt32( ) & 0xFFFF;
                        if ( 1 == activationState || 2 == activationState )
                        {
                            hwndActivated = cwpStruct.hwnd;
                            hwndDeactivated = cwpStruct.lParam;
                        }
                        else
                        {
                            hwndActivated = cwpStruct.lParam;
                            hwndDeactivated = cwpStruct.hwnd;
                        }
						DropDownManager.RaiseActivationChangedEvent(
							new ActivationChangedEventArgs( ncode, ActivationChangeType.Activate, hwndActivated, hwndDeactivated ) );
                        break;

                    case 0x001C: // WM_ACTIVATEAPP
                        IntPtr activatedApp = IntPtr.Zero, deactivatedApp = IntPtr.Zero;
                        // A zero wParam means the application owning this window is losing
                        // activation. Only one of the two handles is set, and the other stays
                        // IntPtr.Zero.
                        if ( cwpStruct.wParam == IntPtr.Zero )
                            deactivatedApp = cwpStruct.hwnd;
                        else
                            activatedApp = cwpStruct.hwnd;
						DropDownManager.RaiseActivationChangedEvent(
							new ActivationChangedEventArgs( ncode, ActivationChangeType.ActivateApp, activatedApp, deactivatedApp ) );
                        break;

                    case 0x0222: // WM_MDIACTIVATE
						DropDownManager.RaiseActivationChangedEvent(
							new ActivationChangedEventArgs( ncode, ActivationChangeType.MDIActivate, cwpStruct.lParam, cwpStruct.wParam ) );
						break;
                }

                // The next hook is always called, whichever message arrived, so other hooks in the
                // chain still see every message.
                return NativeWindowMethods.CallNextHookEx( this.hookHandle, ncode, wParam, lParam );
            }
		}

		#endregion // ActivationChangeHookManager

		#region MessageFilterProxy 

		// Custom message filtering implementation as a work around for the .Net
		// framework bug whereby calling RemoveMessageFilter from with-in
		// IMessageFilter.PreFilterMessage causes Application.FilterMessage
		// to throw IndexOutOfRange and InvalidOp exceptions because the message
		// filter being processed got removed.
		//
		private class MessageFilterProxy : System.IDisposable, IMessageFilter
		{
			#region Member Variables

			/// <summary>
			/// The filter is held through a weak reference, so the application's filter list does
			/// not keep a DropDownManager alive. Once the target has been collected, every message
			/// passes through unfiltered until Dispose removes the proxy.
			/// </summary>
			private System.WeakReference messageFilter;
			private bool isPriority;

			#endregion // Member Variables

            #region Constructor

			internal MessageFilterProxy( IMessageFilter messageFilter, bool isPriority )
			{
				if ( null == messageFilter )
					throw new System.ArgumentNullException( );

				this.messageFilter = new WeakReference( messageFilter );
				this.isPriority = isPriority;

				// Priority and normal filters go into different lists, and Dispose must remove the
				// proxy from the same list it was added to. For that reason isPriority is fixed at
				// construction.
				if ( !this.isPriority )
					Utilities.AddMessageFilter( this );
				else
					Utilities.AddPreFilterMessageFilter( this );
			}

            #endregion // Constructor

			#region IDisposable Interface

			/// <summary>
			/// Disposes this instance and removes the message filter.
			/// </summary>
			public void Dispose( )
			{
				if ( !this.isPriority )
					Utilities.RemoveMessageFilter( this );
				else
					Utilities.RemovePreFilterMessageFilter( this );
			}

			#endregion // IDisposable Interface

			#region IMessageFilter interface

			// Perform filtering
			bool IMessageFilter.PreFilterMessage(ref Message msg)
			{
				IMessageFilter mf = Utilities.GetWeakReferenceTarget( this.messageFilter ) as IMessageFilter;

				if ( null == mf )
					return false;

				return mf.PreFilterMessage( ref msg );
			}

			#endregion // IMessageFilter interface
		}	

		#endregion // MessageFilterProxy
		
		#region Member Variables

		// Static delegate so users of this class can hook global activation change events.
		//
		private static ActivationChangedEventHandler activationChangedDelegate = null;
		private static ActivationChangeHookManager activationChangeHookManager = null;

		/// <summary>
		/// The chain of open dropdowns is kept per UI thread, so each thread has its own
		/// currentManager.
		/// </summary>
		[ThreadStatic]
		private static DropDownManager currentManager = null;

        private Form form;
		private Control owner, dropdownControl, editControl;
		private Control originalParent;
		private EventHandler closeUpHandler;
		private bool droppedDown;
		private bool messageFilterActive;
		private readonly DropDownManager previousManager;
		// Used to store the control of the parented form
		// in case the form was needed.
		private Control ownerform;
		// Use to store the container of the dropdown
		// control
		private Control parentform;
		private Rectangle droprect;
		private Rectangle exclusionArea;
		private bool alignRight;
		private Rectangle requestedRect;
		// The requested dropdown position. When the dropdown can't fit in the
		// requested position, the dropdown manager has to re-position it, so
		// the original position is saved here.
		//
		private DropDownPosition dropDownPosition;
		private DropDownPosition actualDropDownPosition;
		private bool ignoreClicksInExclusionArea;
		private MessageFilterProxy msgFilterProxy;
		private bool ignoreMessageFilterMessages;
		private bool eatMouseMessageOnAutoCloseup = true;

		[ThreadStatic]
		private static bool autoCloseUp = true;
		[ThreadStatic]
		private static bool autoCloseUpSuspended = false;
		[ThreadStatic]
		private static Point pendingCloseUpLocation = Point.Empty;
		[ThreadStatic]
		private static InvokeHelperForm beginInvokeHelperForm = null;
		[ThreadStatic]
		private static bool suspendCloseOnDeactivate = false;

		private Corners roundedCorners;

		private AutoCloseUpDelegate autoCloseUpHandler;

		// Reposition info such as how to reposition the dropdown if it can't fit
		// on the specified monitor.
		// 
		private DropDownRepositionInfo repositionInfo;
		[ThreadStatic]
		private static bool applicationExitHooked = false;

		// Priority message filtering gets messages before the regular message
		// filters registered earlier.
		//
		private bool usePriorityMessageFilter;

		// Tracks if the hosting form is unmanaged.
		//
		private bool ownersFormIsUnmanaged;

		// BeforeCloseUp event gets fired before the dropdown closes up and CloseUp
		// event gets fired after the dropdown closes up.
		//
		private EventHandler beforeCloseUpHandler;

		// Keep track of any closings of the dropdowns we might be doing.
		//
		private static bool isProcessingCloseDropDown;

		// Support for dropdown resize handle control which allows you to resize
		// the dropdown manually while it's dropped down.
		//
		private IDropDownResizeHandleOwner dropDownResizeHandleOwner;
		private DropDownResizeControl dropDownResizeControl;
		private static DropDownResizeHandleStyle dropDownResizeHandleDefaultStyle = DropDownResizeHandleStyle.None;
		/// <summary>
		/// The height, in pixels, of the DropDown resize handle which allows you to resize the dropdown while it's dropped down.
		/// </summary>
		public const int DROPDOWN_RESIZE_HANDLE_HEIGHT = 11;
		private Image dropDownHandleThumbImage;

		// Determines if the dropdown should fade when it is closed.
		private bool shouldFadeOnClose;

		// Identifies the dropdown form.
		private string dropDownFormIdentifier;

        #endregion Member Variables

		#region Constructor

		private DropDownManager( Control owner, Control dropdownControl, Control editControl, 
			EventHandler closeUpHandler, DropDownManager previousDropDownManager, Rectangle exclusionArea, 
			Size dropDownSize, Point location, bool alignRight, bool ignoreClicksInExclusionArea, 
			DropDownPosition dropDownPosition, bool eatMouseMessageOnAutoCloseup, Corners roundedCorners, 
			AutoCloseUpDelegate autoCloseUpHandler, DropDownRepositionInfo repositionInfo, 
			bool usePriorityMessageFilter, EventHandler beforeCloseUpHandler, bool shouldFadeOnClose, 
			string dropDownFormIdentifier )
		{
			// The owner and the dropdown control are required, while the edit control and the
			// handlers may be null.
			if ( null == owner )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_67" ) );

			if ( null == dropdownControl )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_12" ) );

			this.owner = owner;
			this.dropdownControl = dropdownControl;
			this.editControl = editControl;
			this.closeUpHandler = closeUpHandler;
			this.roundedCorners = roundedCorners;
			this.exclusionArea = exclusionArea;
			this.alignRight = alignRight;
			this.dropDownPosition = dropDownPosition;
			this.requestedRect = new Rectangle( location, dropDownSize );
			this.ignoreClicksInExclusionArea = ignoreClicksInExclusionArea;
			this.usePriorityMessageFilter = usePriorityMessageFilter;
			this.eatMouseMessageOnAutoCloseup = eatMouseMessageOnAutoCloseup;
			this.autoCloseUpHandler = autoCloseUpHandler;
			this.repositionInfo = repositionInfo;
			this.beforeCloseUpHandler = beforeCloseUpHandler;

			if ( null != this.beforeCloseUpHandler )
				this.BeforeCloseUp += this.beforeCloseUpHandler;

			this.previousManager = previousDropDownManager;

			// Only the topmost manager filters messages.
			//
			if ( null != this.previousManager )
				this.previousManager.RemoveMessageFilter( );

			if ( null != this.closeUpHandler )
				this.CloseUp += this.closeUpHandler;

			this.shouldFadeOnClose = shouldFadeOnClose;
			this.dropDownFormIdentifier = dropDownFormIdentifier;

			// The form is created last, after ownership and positioning data are in place. If
			// creating it fails, form stays null.
			this.CreateForm( );
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs when the application active window is about to be changed.
		/// See ActivationChangedEventHandler for details.
		/// </summary>
		public static event ActivationChangedEventHandler ActivationChanged
		{
			add
			{
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				perm.Demand( );

				// Just to be safe.
				// 
				lock ( typeof( DropDownManager ) )
				{
					// Adding a handler demands unmanaged code permission before anything is
					// changed. The first subscriber creates the hook manager, and every subscriber
					// makes sure the hook is installed.
					if ( null == activationChangedDelegate )
						activationChangedDelegate = value;
					else
						activationChangedDelegate += value;

					if ( null == activationChangeHookManager )
						activationChangeHookManager = new ActivationChangeHookManager( );

					activationChangeHookManager.SetHook( );
				}
			}
			remove
			{
				// Just to be safe.
				// 
				lock ( typeof( DropDownManager ) )
				{
					if ( null != activationChangedDelegate )
						activationChangedDelegate -= value;

					// The hook is released only when the last handler has been removed. The hook
					// manager object itself is kept and reused by the next subscription.
					if ( null == activationChangedDelegate 
						&& null != activationChangeHookManager )
						activationChangeHookManager.ReleaseHook( );
				}
			}
		}

		internal static void RaiseActivationChangedEvent( ActivationChangedEventArgs e )
		{
			// The event is raised with a null sender because ActivationChanged is a static event.
			if ( null != activationChangedDelegate )
				activationChangedDelegate( null, e );
		}

		private event System.EventHandler CloseUp;

		private event System.EventHandler BeforeCloseUp;

		// Invoked right before the DropDown is displayed.
		private static WeakReferenceMulticastDelegate<System.EventArgs> dropDownDisplaying
			= new WeakReferenceMulticastDelegate<System.EventArgs>(typeof(System.EventHandler));
		internal static event System.EventHandler DropDownDisplaying
		{
			add
			{
				dropDownDisplaying.AddHandler(value);
			}
			remove
			{
				dropDownDisplaying.RemoveHandler(value);
			}
		}
		internal static void RaiseDropDownDisplaying(DropDownManager sender)
		{
			if (dropDownDisplaying != null)
			{
				dropDownDisplaying.Invoke(sender, EventArgs.Empty);
			}
		}

		#endregion // Events

		#region Static methods

		/// <summary>
		/// Method to calculate the position of a drop down relative to the specified parameters and the current settings.
		/// </summary>
		/// <param name="exclusionArea">Screen rectangle to avoid.</param>
		/// <param name="requestedRect">Screen rectangle of the requested drop down</param>
		/// <param name="owningControl">The control that is responsible for the current drop down</param>
		/// <param name="alignRight">Indicates that the drop down should be aligned with the far right for LTR languages.</param>
		/// <param name="dropDownPosition">Indicates where the drop down should be positioned relative to the exclusion area</param>
		/// <param name="repositionInfo">Information about how to reposition the dropdown to fit it on the monitor.</param>
		/// <returns></returns>
		public static Rectangle CalculateDropRect( Rectangle exclusionArea, Rectangle requestedRect, 
			Control owningControl, bool alignRight, DropDownPosition dropDownPosition, DropDownRepositionInfo repositionInfo )
		{
			Rectangle restrictToRect;
			DropDownPosition ddPosition;
			Size alignmentAdjustment = Size.Empty;

			return DropDownManager.CalculateDropRect( exclusionArea, requestedRect, 
				owningControl, alignRight, dropDownPosition, repositionInfo, out ddPosition, 
				out restrictToRect, out alignmentAdjustment );
		}

		/// <summary>
		/// Method to calculate the position of a drop down relative to the specified parameters and the current settings.
		/// </summary>
		/// <param name="exclusionArea">Screen rectangle to avoid.</param>
		/// <param name="requestedRect">Screen rectangle of the requested drop down</param>
		/// <param name="owningControl">The control that is responsible for the current drop down</param>
		/// <param name="alignRight">Indicates that the drop down should be aligned with the far right for LTR languages.</param>
		/// <param name="dropDownPosition">Indicates where the drop down should be positioned relative to the exclusion area</param>
		/// <param name="repositionInfo">Information about how to reposition the dropdown to fit it on the monitor.</param>
		/// <param name="actualDropDownPosition">On return, specifies the position at which the drop down was displayed.</param>
		/// <returns></returns>
		public static Rectangle CalculateDropRect( Rectangle exclusionArea, Rectangle requestedRect, 
			Control owningControl, bool alignRight, DropDownPosition dropDownPosition, DropDownRepositionInfo repositionInfo, out DropDownPosition actualDropDownPosition )
		{
			Rectangle restrictToRect;
			Size alignmentAdjustment;

			return DropDownManager.CalculateDropRect( exclusionArea, requestedRect, 
				owningControl, alignRight, dropDownPosition, repositionInfo, out actualDropDownPosition, 
				out restrictToRect, out alignmentAdjustment );
		}

		private static Rectangle CalculateDropRect( Rectangle exclusionArea, Rectangle requestedRect, 
			Control owningControl, bool alignRight, DropDownPosition dropDownPosition, DropDownRepositionInfo repositionInfo,
			out DropDownPosition actualDropDownPosition, out Rectangle restrictToRect, out Size alignmentAdjustment )
		{
			alignmentAdjustment = Size.Empty;

			Rectangle clientAreaRestrictToRect = Rectangle.Empty;
			Point clientAreaScreenOffset = Point.Empty;
			SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try
			{
				Utilities.VerifyPermission( sp );
			}
			catch
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				try
				{
					Utilities.VerifyPermission( uiPerm );
				}
				catch
				{
					// Without the permissions, the dropdown is restricted to the owning
					// form's client area rather than the current working area.
					// 
					Form frm = Utilities.FindForm( owningControl );

					if ( null != frm )
					{
						clientAreaRestrictToRect = frm.ClientRectangle;
						clientAreaScreenOffset = frm.PointToScreen( Point.Empty );
					}
				}
			}

			return DropDownManager.CalculateDropRect( owningControl, exclusionArea, requestedRect, 
				clientAreaRestrictToRect, clientAreaScreenOffset, alignRight, dropDownPosition, repositionInfo, 
				false, out actualDropDownPosition, out restrictToRect, out alignmentAdjustment );
		}

		private static Rectangle CalculateDropRect( Control owningControl, Rectangle exclusionArea, Rectangle requestedRect, 
			Rectangle clientAreaRestrictToRect, Point clientAreaScreenOffset, bool alignRight, DropDownPosition dropDownPosition, 
			DropDownRepositionInfo repositionInfo, bool preventLocationChangeIfDroppedDown,
			out DropDownPosition actualDropDownPosition,
			out Rectangle restrictToRect, out Size alignmentAdjustment )
		{
			alignmentAdjustment = Size.Empty;

            // Initialize the actualDropDownPosition to the requested dropdown position.
            // It may change within this function below.
            //
            actualDropDownPosition = dropDownPosition;

			Rectangle effis;
			if ( exclusionArea.IsEmpty )
				effis = new Rectangle( requestedRect.Location, new Size( 2, 2 ) );
			else
				effis = exclusionArea;

			// Determine the monitor area on which the dropdown is to be displayed.
			// 
			switch ( repositionInfo.SplitMonitorAction )
			{
				case SplitMonitorAction.None:
					// With no split monitor action, the dropdown is still placed against the
					// exclusion area, but the restrict rectangle spans the whole short coordinate
					// range, so no monitor limits it.
					restrictToRect = Rectangle.FromLTRB( short.MinValue, short.MinValue, short.MaxValue, short.MaxValue );
					break;
				case SplitMonitorAction.ShiftToMonitorWithCursor:
					Screen screen = Utilities.ScreenFromPoint( Cursor.Position );
					if ( requestedRect.IntersectsWith( screen.WorkingArea ) )
					{
						restrictToRect = screen.WorkingArea;
						break;
					}
					goto default; // If it falls outside of the monitor that the cursor is on.
				case SplitMonitorAction.ShiftToMonitorWithExclusionRect:
				default:
					Screen scrn = Utilities.ScreenFromRectangle( effis );

					// The working area is used only when it contains the anchor, meaning the
					// location or the whole exclusion area. Otherwise the monitor's full bounds
					// are used.
					if ( ( exclusionArea.IsEmpty && scrn.WorkingArea.Contains( requestedRect.Location ) ) ||
							( ! exclusionArea.IsEmpty && scrn.WorkingArea.Contains( exclusionArea ) ) )
						restrictToRect = scrn.WorkingArea;
					else
						restrictToRect = scrn.Bounds;
					break;
				case SplitMonitorAction.UseMonitorWithCursor:
					Screen mnitor = Utilities.ScreenFromPoint( Cursor.Position );
					if ( requestedRect.IntersectsWith( mnitor.WorkingArea ) )
					{
						restrictToRect = mnitor.WorkingArea;
						DropDownManager.ConfineRequestedRect( ref requestedRect, restrictToRect, mnitor, dropDownPosition, repositionInfo );
						break;
					}
					goto case SplitMonitorAction.UseMonitorWithLargerDropRectPortion; // If it falls outside of the monitor that the cursor is on.
				case SplitMonitorAction.UseMonitorWithLargerDropRectPortion:
					Screen newScreen = Utilities.ScreenFromRectangle( requestedRect, exclusionArea );
					restrictToRect = newScreen.WorkingArea;
					DropDownManager.ConfineRequestedRect( ref requestedRect, restrictToRect, newScreen, dropDownPosition, repositionInfo );
					break;
			}

			if ( repositionInfo.LeaveRoomForShadows )
			{
				int shadowDepth = ShadowManager.ShadowDepth;
				// The shadow depth is taken off the right and bottom edges only, so the shadow
				// drawn there stays on the monitor.
				restrictToRect.Width -= shadowDepth;
				restrictToRect.Height -= shadowDepth;
			}

			Rectangle dropRect = requestedRect;

			// When the dropdown position is set to LeftOfExclusionRect, then
			// the dropdown will be displayed to the left of the exclusion rect.
			// 
			if ( ( DropDownPosition.LeftOfExclusionRect == dropDownPosition )
				 || ( alignRight && DropDownPosition.RightOfExclusionRect != dropDownPosition ) )
			{
				// For a left or right aligned dropdown, the box is moved left by its own width, so
				// the requested location becomes its right edge. The shift is recorded for the
				// grab handle calculation.
				dropRect.X -= requestedRect.Width;
				alignmentAdjustment.Width = requestedRect.Width;
			}

			if ( DropDownPosition.AboveExclusionRect == dropDownPosition )
			{
				dropRect.Y -= requestedRect.Height;
                alignmentAdjustment.Height = requestedRect.Height;
			}

			Rectangle iExclusionArea = exclusionArea;

			if ( ! clientAreaRestrictToRect.IsEmpty )
			{
				// Under client area restriction, every rectangle is moved into screen coordinates,
				// and the monitor area is intersected with the form's client area.
				dropRect.Offset( clientAreaScreenOffset );
				iExclusionArea.Offset( clientAreaScreenOffset );
				restrictToRect.Offset( clientAreaScreenOffset );
				restrictToRect.Intersect( clientAreaRestrictToRect );
			}

            // A dropdown overlapping the exclusion area is pushed clear of it, toward the side
            // that was requested.
            if ( ! iExclusionArea.IsEmpty && iExclusionArea.IntersectsWith( dropRect ) )
            {
                if ( DropDownPosition.AboveExclusionRect == dropDownPosition )
                {
                    if ( iExclusionArea.Y < dropRect.Bottom )
                        dropRect.Y -= dropRect.Bottom - iExclusionArea.Y;
                }
                else if ( DropDownPosition.BelowExclusionRect == dropDownPosition )
                {
                    if ( iExclusionArea.Bottom > dropRect.Y )
                        dropRect.Y = iExclusionArea.Bottom;
                }
                else if ( DropDownPosition.LeftOfExclusionRect == dropDownPosition )
                {
                    if ( iExclusionArea.X < dropRect.Right )
                        dropRect.X -= dropRect.Right - iExclusionArea.X;
                }
                else if ( DropDownPosition.RightOfExclusionRect == dropDownPosition )
                {
                    if ( iExclusionArea.Right > dropRect.X )
                        dropRect.X = iExclusionArea.Right;
                }
            }

			bool isDroppedDown = false;

			// repositionInfo.GrabHandleLocation is only relevant when IsDroppedDown.
			//
			GrabHandleLocation grabHandleLocation = repositionInfo.GrabHandleLocation;
			if ( null != owningControl )
			{
				DropDownManager current = DropDownManager.GetManager( owningControl );
				isDroppedDown = null != current && current.droppedDown;
			}
			// For an open dropdown with preventLocationChangeIfDroppedDown set, the side is never
			// flipped. Overflow is handled by shrinking instead.
			bool testPositionChange = ! ( isDroppedDown && preventLocationChangeIfDroppedDown );

			if ( ! restrictToRect.Contains( dropRect ) )
			{
				// Each dimension is first limited to the restrict rectangle, so the box can always
				// fit without moving the anchor.
				dropRect.Height = Math.Min( dropRect.Height, restrictToRect.Height );
				dropRect.Width = Math.Min( dropRect.Width, restrictToRect.Width );

				if ( iExclusionArea.IsEmpty )
				{
					if ( dropRect.Bottom > restrictToRect.Bottom )
						dropRect.Y = restrictToRect.Bottom - dropRect.Height;
					else if ( dropRect.Top < restrictToRect.Top )
						dropRect.Y = restrictToRect.Top;
				}
				else if ( DropDownPosition.BelowExclusionRect == dropDownPosition )
				{
					if ( dropRect.Bottom > restrictToRect.Bottom )
					{
						// Below the anchor, the dropdown flips above only when there is more room
						// above than below. Otherwise its height is cut to the space below. For
						// example, with 300 pixels above and 100 below, a 250 pixel list flips
						// above.
						if ( ( iExclusionArea.Top - restrictToRect.Top )
							> ( restrictToRect.Bottom - iExclusionArea.Bottom ) && testPositionChange )
						{
							// Still set the dropRect.Height to full height since the popup list may
							// not fit in its client area, BUT since we are positioning it within the
							// given restrictToRect it will stay within the restrictToRect bounds.
							//
							dropRect.Height = Math.Min( dropRect.Height, iExclusionArea.Top - restrictToRect.Top );
							dropRect.Y = iExclusionArea.Top - dropRect.Height;

							actualDropDownPosition = DropDownPosition.AboveExclusionRect;
						}
						else
						{
							dropRect.Height = restrictToRect.Bottom - iExclusionArea.Bottom;
						}
					}
				}
				else if ( DropDownPosition.LeftOfExclusionRect == dropDownPosition )
				{
					if ( dropRect.Left < restrictToRect.Left )
					{
						if ( ( restrictToRect.Right - iExclusionArea.Right ) > 
							( iExclusionArea.Left - restrictToRect.Left ) && testPositionChange )
						{
							dropRect.X = iExclusionArea.Right;
							actualDropDownPosition = DropDownPosition.RightOfExclusionRect;
						}
						else
							dropRect.Width = iExclusionArea.Left - restrictToRect.Left;
					}
				}
				else if ( DropDownPosition.RightOfExclusionRect == dropDownPosition )
				{
					if ( dropRect.Right > restrictToRect.Right )
					{
						if ( ( iExclusionArea.Left - restrictToRect.Left ) > 
							( restrictToRect.Right - iExclusionArea.Right ) && testPositionChange )
						{
							dropRect.X = iExclusionArea.Left - dropRect.Width;
							actualDropDownPosition = DropDownPosition.LeftOfExclusionRect;
						}
						else
							dropRect.Width = restrictToRect.Right - iExclusionArea.Right;
					}
				}
				else if ( DropDownPosition.AboveExclusionRect == dropDownPosition )
				{
					if ( dropRect.Top < restrictToRect.Top )
					{
						// This branch never checks testPositionChange, so a dropdown placed above
						// may flip below even while it is open.
						if ( ( restrictToRect.Bottom - iExclusionArea.Bottom ) >
							( iExclusionArea.Top - restrictToRect.Top ) )
						{
							// Still set the dropRect.Height to full height since the popup list may
							// not fit in its client area, BUT since we are positioning it within the
							// given restrictToRect it will stay within the restrictToRect bounds.
							//
							dropRect.Height = Math.Min( dropRect.Height, restrictToRect.Bottom - iExclusionArea.Bottom );
							dropRect.Y = iExclusionArea.Bottom;
							
							actualDropDownPosition = DropDownPosition.BelowExclusionRect;
						}
						else
						{
							int diff = restrictToRect.Y - dropRect.Y;
							dropRect.Y += diff;
							dropRect.Height = iExclusionArea.Top - restrictToRect.Top;
						}
					}
				}

				if ( ( DropDownPosition.BelowExclusionRect == dropDownPosition
					|| DropDownPosition.AboveExclusionRect == dropDownPosition ) )
				{
					if ( dropRect.Right > restrictToRect.Right )
					{
						// While an open dropdown is being resized from a right grip, it shrinks at
						// the right edge instead of moving. Otherwise the whole box slides left to
						// fit.
						if ( ! testPositionChange &&
							( GrabHandleLocation.Right == grabHandleLocation ||
							  GrabHandleLocation.TopRight == grabHandleLocation ||
							  GrabHandleLocation.BottomRight == grabHandleLocation ) )
						{
							dropRect.Width -= dropRect.Right - restrictToRect.Right;
						}
						else
						{
							dropRect.X       = restrictToRect.Right - dropRect.Width;
						}
					}
					else if ( dropRect.Left < restrictToRect.Left )
					{
						// A left edge equal to short.MinValue is excluded from the shrink. The
						// width is cut only if it stays positive, and the left edge is always
						// clamped.
						if ( short.MinValue != dropRect.Left
							&& ! testPositionChange
							&& ( GrabHandleLocation.Left == grabHandleLocation 
							      || GrabHandleLocation.BottomLeft == grabHandleLocation 
							      || GrabHandleLocation.TopLeft == grabHandleLocation ) )
						{
							int newWidth = dropRect.Width - ( restrictToRect.Left - dropRect.Left );
							if ( 0 < newWidth )
								dropRect.Width = newWidth;
						}
						dropRect.X = restrictToRect.Left;
					}
				}

				if ( DropDownPosition.LeftOfExclusionRect == dropDownPosition 
					|| DropDownPosition.RightOfExclusionRect == dropDownPosition )
				{
					if ( dropRect.Bottom > restrictToRect.Bottom )
					{
						int diff = dropRect.Bottom - restrictToRect.Bottom;
						// When placed left or right of the anchor, the box moves up to fit. It
						// never moves above the top of the restrict rectangle.
						dropRect.Y = Math.Max( restrictToRect.Y, dropRect.Y - diff );
					}
				}
			}

			return dropRect;
		}

		/// <summary>
		/// Method to calculate the restrict to screen area for dropping down a dropdown to fit
		/// on one monitor if possible. 
		/// </summary>
		/// <param name="exclusionArea">Screen rectangle to avoid.</param>
		/// <param name="requestedRect">Screen rectangle of the requested drop down</param>
		/// <param name="owningControl">The control that is responsible for the current drop down</param>
		/// <param name="alignRight">Indicates that the drop down should be aligned with the far right for LTR languages.</param>
		/// <param name="dropDownPosition">Indicates where the drop down should be positioned relative to the exclusion area</param>
		/// <param name="repositionInfo">Information about how to reposition the dropdown to fit it on the monitor.</param>
		/// <returns></returns>
		public static Rectangle CalculateRestrictToRect( Rectangle exclusionArea, Rectangle requestedRect, 
			Control owningControl, bool alignRight, DropDownPosition dropDownPosition, DropDownRepositionInfo repositionInfo )
		{
			Rectangle restrictToRect;
            DropDownPosition actualDropDownPosition;
			Size alignmentAdjustment = Size.Empty;

            CalculateDropRect( exclusionArea, requestedRect, owningControl, alignRight, 
                dropDownPosition, repositionInfo, out actualDropDownPosition, out restrictToRect, 
                out alignmentAdjustment );

			return restrictToRect;
		}

		private static void ConfineRequestedRect( ref Rectangle requestedRect, Rectangle restrictToRect, Screen screen, DropDownPosition dropDownPosition, DropDownRepositionInfo repositionInfo )
		{
			if ( DropDownPosition.AboveExclusionRect == dropDownPosition || DropDownPosition.BelowExclusionRect == dropDownPosition )
			{
				// A box that starts left of the monitor is trimmed at its left edge. It is then
				// given at least the minimum width from repositionInfo, moving left if needed so
				// it ends at the monitor's right edge.
				if ( requestedRect.X < restrictToRect.X )
				{
					requestedRect.Width -= restrictToRect.X - requestedRect.X;
					requestedRect.X = restrictToRect.X;
				}

				// Make sure the drop rect lives on the monitor that the exclusion rect is over.
				// 
				int restrictToRectRight = restrictToRect.Right;
						
				// Also if there is space for shadow, then we need to leave some for shadow.
				// 
				if ( repositionInfo.LeaveRoomForShadows )
					restrictToRectRight -= ShadowManager.ShadowDepth;

				if ( restrictToRectRight - requestedRect.X < repositionInfo.MinimumSize.Width )
				{
					requestedRect.X = restrictToRectRight - repositionInfo.MinimumSize.Width;
					requestedRect.Width = restrictToRectRight - requestedRect.X;
				}
				else
				{
					// Just to be safe, resize if the requested width is too big.
					// 
					requestedRect.Width = Math.Max( Math.Min( requestedRect.Right, restrictToRectRight ) - requestedRect.X, 
						repositionInfo.MinimumSize.Width );
				}
			}
			else
			{
				if ( requestedRect.Y < restrictToRect.Y )
				{
					requestedRect.Height -= restrictToRect.Y - requestedRect.Y;
					requestedRect.Y = restrictToRect.Y;
				}

				// Make sure the drop rect lives on the monitor that the exclusion rect is over.
				// 
				int restrictToRectBottom = restrictToRect.Bottom;
						
				// Also if there is space for shadow, then we need to leave some for shadow.
				// 
				if ( repositionInfo.LeaveRoomForShadows )
					restrictToRectBottom -= ShadowManager.ShadowDepth;

				// The same limits apply vertically: at least the minimum height, ending no lower
				// than the bottom edge less any shadow depth.
				if ( restrictToRectBottom - requestedRect.Y < repositionInfo.MinimumSize.Height )
				{
					requestedRect.Y = restrictToRectBottom - repositionInfo.MinimumSize.Height;
					requestedRect.Height = restrictToRectBottom - requestedRect.Y;
				}
				else
				{
					// Just to be safe, resize if the requested height is too big.
					// 
					requestedRect.Height = Math.Max( Math.Min( requestedRect.Bottom, restrictToRectBottom ) - requestedRect.Y, 
						repositionInfo.MinimumSize.Height );
				}
			}
		}

		/// <summary>
		/// Method to determine if a specific control is the drop down control of the currently open drop down.
		/// </summary>
		/// <param name="control">The control to test for.</param>
		/// <returns></returns>
		public static bool IsDropDownControl( System.Windows.Forms.Control control )
		{
			// Use manager chain to see if any of the current managers 
			// has the control as a dropdown control
			//
			DropDownManager current = DropDownManager.currentManager;

			while (current != null)
			{
				if (control == current.dropdownControl)
					return true;
				
				current = current.previousManager;
			}


			return false;
		}

		/// <summary>
		/// Method to determine if the drop down is displayed for the specified control.
		/// </summary>
		/// <param name="owner">Control that owns the drop down.</param>
		/// <returns></returns>
		public static bool IsDroppedDown(System.Windows.Forms.Control owner)
		{
			DropDownManager current = DropDownManager.GetManager(owner);

			return current != null && current.droppedDown == true;
		}

		/// <summary>
		/// Returns the position at which the dropdown associated with the specified owner opened.
		/// </summary>
		/// <param name="owner">The control that owns the popup.</param>
		public static DropDownPosition GetActualDropDownPosition(System.Windows.Forms.Control owner)
		{
			DropDownManager dropDownManager = DropDownManager.GetManager(owner);

			if ( null != dropDownManager )			
				return dropDownManager.actualDropDownPosition;

			return DropDownPosition.BelowExclusionRect;
		}

		/// <summary>
		/// Returns the right alignment of the dropdown.
		/// </summary>
		/// <param name="owner">The owner of the dropdown.</param>
		/// <returns>Indicates if the dropdown is right aligned.</returns>
		public static bool GetAlignRight(System.Windows.Forms.Control owner)
		{
			DropDownManager current = DropDownManager.GetManager(owner);

			return current != null && current.alignRight == true;
		}

		/// <summary>
		/// Method to return the control that is currently dropped down for the specified owner.
		/// </summary>
		/// <returns></returns>
		public static System.Windows.Forms.Control GetCurrentDropDownControl(System.Windows.Forms.Control owner)
		{
			DropDownManager current = DropDownManager.GetManager(owner);

			if (current != null)
			{
				return current.dropdownControl;
			}

			return null;
		}


		/// <summary>
		/// Method to return the position of the current drop down.
		/// </summary>
		/// <returns></returns>
		public static DropDownPosition GetDropDownPosition(Control owner)
		{
			DropDownManager current = GetManager(owner);

			if ( null != current )
				return current.dropDownPosition;

			return DropDownPosition.BelowExclusionRect;
		}

		/// <summary>
		/// Gets the screen rectangle of the dropdown associated with the specified owner control.
		/// </summary>
		/// <param name="owner">The control the dropdown is associated with.</param>
		/// <returns></returns>
		public static Rectangle GetDropDownScreenRect( Control owner )
		{
			DropDownManager current = GetManager( owner );
			return null != current ? current.GetDropDownRect( ) : Rectangle.Empty;
		}
		
		/// <summary>
		/// Gets the exclusion screen rectangle of the dropdown associated with the specified owner control.
		/// </summary>
		/// <param name="owner">The control the dropdown is associated with.</param>
		/// <returns></returns>
		public static Rectangle GetExclusionScreenRect( Control owner )
		{
			DropDownManager current = GetManager( owner );
			return null != current ? current.GetExclusionRect( ) : Rectangle.Empty;
		}

		private static DropDownManager GetManager(System.Windows.Forms.Control owner)
		{
			DropDownManager current = null;

			if (DropDownManager.currentManager != null)
			{
				if (owner == null || owner == DropDownManager.currentManager.owner)
					current = DropDownManager.currentManager;
				else
				{
					DropDownManager manager = DropDownManager.currentManager;

					// The head is compared first, then each earlier manager. A null owner returns
					// the head.
					while (manager.previousManager != null)
					{
						manager = manager.previousManager;
						if (owner == manager.owner)
						{
							current = manager;
							break;
						}
					}
				}
			}

			return current;
		}

		/// <summary>
		/// Sets the exclusion screen rectangle of the dropdown associated with the specified owner control.
		/// </summary>
		/// <param name="owner">The control the dropdown is associated with.</param>
		/// <param name="newExclusionRect">Specifies the new exclusion rect for the dropdown manager.</param>
		/// <returns></returns>
		public static void SetExclusionScreenRect( Control owner, Rectangle newExclusionRect )
		{
			DropDownManager current = GetManager( owner );
			if ( null != current )
				current.SetExclusionRect( newExclusionRect );
		}

		/// <summary>
		/// Gets the requested rectangle of the dropdown passed in through DropDown method.
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		public static Rectangle GetOriginalRequestedScreenRect( Control owner )
		{
			DropDownManager current = GetManager( owner );
			return null != current ? current.GetOriginalRequestedRect( ) : Rectangle.Empty;
		}

		/// <summary>
		/// Returns drop down reposition info of the current dropdown associated with the specified owner.
		/// </summary>
		/// <param name="owner">The owner of the dropdown.</param>
		/// <returns></returns>
		public static DropDownRepositionInfo GetRepositionInfo( Control owner )
		{
			DropDownManager current = GetManager( owner );
			return null != current ? current.repositionInfo : new DropDownRepositionInfo( );
		}

		/// <summary>
		/// If another drop down is active, this method repositions and resizes the active drop down to the specified rect.
		/// </summary>
		/// <param name="owner">Control specifying the drop down to re-position.</param>
		/// <param name="newDropDownRect">The the screen rectangle of the drop down that needs to be resized and re-positioned.</param>
		/// <param name="newExclusionRect">The screen rectangle to always keep clear regardless of what size the drop down gets.</param>
		/// <returns>The screen rect of the active drop down after the call or Rectangle.Empty if there was no current active drop down.</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner,
			Rectangle newDropDownRect, Rectangle newExclusionRect )
		{
			return DropDownManager.ResetDropDownPositionAndSize( owner, newDropDownRect, newExclusionRect, false );
		}

		/// <summary>
		/// If another drop down is active, this method repositions and resizes the active drop down to the specified rect.
		/// </summary>
		/// <param name="owner">Control specifying the drop down to re-position.</param>
		/// <param name="newDropDownRect">The the screen rectangle of the drop down that needs to be resized and re-positioned.</param>
		/// <param name="newExclusionRect">The screen rectangle to always keep clear regardless of what size the drop down gets.</param>
		/// <param name="maintainActualDropDownPosition">Specifies if the newDropDownRect is from DropDown or CalculateDropRect method and since
		/// those methods may have switched the dropdown position for purposes of the monitors it may be to display it on, pass true if they have
		/// actually switched them.</param>
		/// <returns>The screen rect of the active drop down after the call or Rectangle.Empty if there was no current active drop down.</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner, Rectangle newDropDownRect, 
			Rectangle newExclusionRect, bool maintainActualDropDownPosition )
		{			
			if ( null == DropDownManager.currentManager )
				return Rectangle.Empty;

			DropDownManager managerToResize = DropDownManager.GetManager( owner );

			if(managerToResize == null)
				return Rectangle.Empty;

			return DropDownManager.ResetDropDownPositionAndSize( managerToResize, newDropDownRect, 
				newExclusionRect, maintainActualDropDownPosition, false, managerToResize.repositionInfo );
		}


		/// <summary>
		/// If another drop down is active, this method repositions and resizes the active drop down to the specified rect.
		/// </summary>
		/// <param name="owner">Control specifying the drop down to re-position.</param>
		/// <param name="newDropDownRect">The the screen rectangle of the drop down that needs to be resized and re-positioned.</param>
		/// <param name="newExclusionRect">The screen rectangle to always keep clear regardless of what size the drop down gets.</param>
		/// <param name="maintainActualDropDownPosition">Specifies if the newDropDownRect is from DropDown or CalculateDropRect method and since
		/// those methods may have switched the dropdown position for purposes of the monitors it may be to display it on, pass true if they have
		/// actually switched them.</param>
		/// <param name="repositionInfo">Reposition info to be taken into account when positioning the dropdown.</param>
		/// <returns>The screen rect of the active drop down after the call or Rectangle.Empty if there was no current active drop down.</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner, Rectangle newDropDownRect, 
			Rectangle newExclusionRect, bool maintainActualDropDownPosition, DropDownRepositionInfo repositionInfo )
		{
			return DropDownManager.ResetDropDownPositionAndSize( owner, 
				newDropDownRect, newExclusionRect, maintainActualDropDownPosition, false, repositionInfo );
		}

		/// <summary>
		/// If another drop down is active, this method repositions and resizes the active drop down to the specified rect.
		/// </summary>
		/// <param name="owner">Control specifying the drop down to re-position.</param>
		/// <param name="newDropDownRect">The the screen rectangle of the drop down that needs to be resized and re-positioned.</param>
		/// <param name="newExclusionRect">The screen rectangle to always keep clear regardless of what size the drop down gets.</param>
		/// <param name="maintainActualDropDownPosition">Specifies if the newDropDownRect is from DropDown or CalculateDropRect method and since
		/// those methods may have switched the dropdown position for purposes of the monitors it may be to display it on, pass true if they have
		/// actually switched them.</param>
		/// <param name="preventLocationChangeIfDroppedDown">Pass in true if newDropDownRect location should not be modified if the dropdown
		/// is already droppe down.</param>
		/// <param name="repositionInfo">Reposition info to be taken into account when positioning the dropdown.</param>
		/// <returns>The screen rect of the active drop down after the call or Rectangle.Empty if there was no current active drop down.</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner, Rectangle newDropDownRect, 
			Rectangle newExclusionRect, bool maintainActualDropDownPosition, 
			bool preventLocationChangeIfDroppedDown, DropDownRepositionInfo repositionInfo )
		{
			if ( null == DropDownManager.currentManager )
				return Rectangle.Empty;

			return DropDownManager.ResetDropDownPositionAndSize(
				DropDownManager.GetManager( owner ), newDropDownRect, newExclusionRect,
				maintainActualDropDownPosition, preventLocationChangeIfDroppedDown, repositionInfo );
		}

		private static Rectangle ResetDropDownPositionAndSize( DropDownManager managerToResize, Rectangle newDropDownRect,
			Rectangle newExclusionRect, bool maintainActualDropDownPosition, 
			bool preventLocationChangeIfDroppedDown, DropDownRepositionInfo repositionInfo )
		{
			if ( null == managerToResize )
				return Rectangle.Empty;

			// Save the reposition info.
			// 
			managerToResize.repositionInfo = repositionInfo;

			bool resized = false;
			bool exclusionRectChanged = false;
			// An empty rectangle leaves the corresponding value unchanged. The dropdown is placed
			// again only when something actually changed.
			if ( !newDropDownRect.Equals(Rectangle.Empty) && !newDropDownRect.Equals( managerToResize.requestedRect ) )
			{
                Size dropDownSize = newDropDownRect.Size;
                // The new size gets the same resize handle adjustment as the original size.
                dropDownSize = DropDownManager.AdjustDropDownRectForResizeHandle( managerToResize.dropDownResizeHandleOwner, dropDownSize );

                newDropDownRect = new Rectangle( newDropDownRect.Location, dropDownSize );
				managerToResize.requestedRect = newDropDownRect;
				resized = true;
			}

			if ( !newExclusionRect.Equals(Rectangle.Empty) && !newExclusionRect.Equals( managerToResize.exclusionArea ) )
			{
				managerToResize.exclusionArea = newExclusionRect;
				exclusionRectChanged = true;
			}

			if ( resized || exclusionRectChanged )
				managerToResize.PositionAndSizeDropDown( maintainActualDropDownPosition, preventLocationChangeIfDroppedDown );

			return managerToResize.GetDropDownRect();
		}

		/// <summary>
		/// Closes the current drop down if it is associated with the specified owner.
		/// </summary>
		/// <param name="owner">The control to use to determine whether to close the drop down.</param>
		public static void CloseDropDown(Control owner)
		{
			if ( null != currentManager )
			{
				if ( null == owner )
				{
					InternalCloseDropDown( null );
					return;
				}
				else
				{
					DropDownManager manager = currentManager;

					while (manager != null)
					{
						if (owner == manager.owner)
						{
							InternalCloseDropDown( owner );
							break;
						}
						manager = manager.previousManager;
					}				
				}
			}
		}

		// Internal version of CloseDropDown. This just closes the dropdowns.
		//
		// ------------------------------------------------------------------------------
		private static void InternalCloseDropDown( Control owner )
		{
			if ( null == currentManager )
				return;

			// The chain is first walked and unlinked, and the managers are closed only afterwards.
			// BeforeCloseUp handlers run during the walk, while isProcessingCloseDropDown is set,
			// so DropDown throws if one of them tries to open another dropdown.
			Queue managersToClose = new Queue( );
			DropDownManager manager = DropDownManager.currentManager;

			bool prevVal = DropDownManager.isProcessingCloseDropDown;
			try
			{
				DropDownManager.isProcessingCloseDropDown = true;

				// There is a bug in .Net framework regarding removing and iterating over
				// windows hooks that breaks the hook chain. Work around that by first
				// iterating over the DropDownManagers to close and closing them only after
				// iterating over all the managers.
				//
				while ( manager != null )
				{
					// Call BeforeCloseup
					// 
					if ( null != manager.BeforeCloseUp )
						manager.BeforeCloseUp( manager, EventArgs.Empty );

					managersToClose.Enqueue(manager);

					// currentManager moves down the chain one step per manager. When the walk
					// stops at the manager whose owner matches, that manager's parent becomes
					// current. With a null owner the walk never matches and closes the whole
					// chain.
					DropDownManager.currentManager = manager.previousManager;

					if (owner == manager.owner)
						break;

					manager = manager.previousManager;
				}
			}
			finally
			{
				// The previous value is restored rather than cleared, so a nested close leaves the
				// outer close still marked as in progress.
				DropDownManager.isProcessingCloseDropDown = prevVal;
			}

			// Close each manager individually. This prevents possible modifications
			// to the manager chain from breaking the chain.
			//
			DropDownManager currentManagerNow = DropDownManager.currentManager;
			// The count is read once before the loop, so each queued manager is closed exactly
			// once.
			for ( int i = 0, count = managersToClose.Count; i < count; i++ )
			{
				DropDownManager next = (DropDownManager)managersToClose.Dequeue( );
				next.Close( );
			}

			// Re-add the message filter for the manager that is now current.
			//
			if ( null != currentManagerNow && DropDownManager.currentManager == currentManagerNow )
				currentManagerNow.AddMessageFilter( );
		}
		// ------------------------------------------------------------------------------

		/// <summary>
		/// Method to display a control so it appears above other "windows" offscreen
		/// to avoid flicker. When the control is first shown, the focus will shift to it.
		/// </summary>
		/// <param name="owner">The creator of the control.</param>
		/// <param name="dropdownControl">The control to display. The manager will set its parent.</param>
		/// <param name="editControl">The control for which to test that the MouseDown is not over.</param>
		/// <param name="closeUpHandler">The handler to call back when the drop down is closed.</param>
		/// <param name="exclusionArea">The area to avoid (typically the owner's bounds).</param>
		/// <param name="dropDownSize">The requested size for the drop down.</param>
		/// <param name="location">The requested location for the drop down.</param>
		/// <param name="alignRight">Indicates whether the drop down should be aligned to the right of the exclusionArea.</param>
		public static void DropDown(System.Windows.Forms.Control owner,
			System.Windows.Forms.Control dropdownControl, 
			System.Windows.Forms.Control editControl, 
			System.EventHandler closeUpHandler, 
			Rectangle exclusionArea, 
			Size dropDownSize,
			Point location,
			bool alignRight)
		{
			DropDownManager.DropDown(owner, dropdownControl, editControl, closeUpHandler,
				exclusionArea, dropDownSize, location, alignRight, true, true, false, DropDownPosition.BelowExclusionRect );
		}

		/// <summary>
		/// Method to display a control so it appears above other "windows" offscreen
		/// to avoid flicker. When the control is first shown, the focus will shift to it.
		/// </summary>
		/// <param name="owner">The creator of the control.</param>
		/// <param name="dropdownControl">The control to display. The manager will set its parent.</param>
		/// <param name="editControl">The control for which to test that the MouseDown is not over.</param>
		/// <param name="closeUpHandler">The handler to call back when the drop down is closed.</param>
		/// <param name="exclusionArea">The area to avoid (typically the owner's bounds).</param>
		/// <param name="dropDownSize">The requested size for the drop down.</param>
		/// <param name="location">The requested location for the drop down.</param>
		/// <param name="alignRight">Indicates whether the drop down should be aligned to the right of the exclusionArea.</param>
		/// <param name="clearExisting">Indicates whether to close any existing drop downs.</param>
		/// <param name="autoCloseUp">Indicates whether any MouseDown outside the client area should automatically close the drop down.</param>
		/// <param name="ignoreClicksInExclusionArea">Determines whether clicks in the exclusion area will close up the dropdown the way clicks outside the exclusion area do.</param>
		/// <param name="dropDownPosition">Determines whether the drop down should be placed below or above the exclusion area. dropDownPosition is only valid when exclusionArea is specified.</param>
		public static void DropDown(System.Windows.Forms.Control owner,
			System.Windows.Forms.Control dropdownControl, 
			System.Windows.Forms.Control editControl, 
			System.EventHandler closeUpHandler, 
			Rectangle exclusionArea, 
			Size dropDownSize,
			Point location,
			bool alignRight,
			bool clearExisting,
			bool autoCloseUp,
			bool ignoreClicksInExclusionArea,
			DropDownPosition dropDownPosition)
		{
			DropDownManager.DropDown( owner, dropdownControl, editControl, closeUpHandler, exclusionArea,
				dropDownSize, location, alignRight, clearExisting, autoCloseUp, ignoreClicksInExclusionArea, 
				dropDownPosition, true );
		}

		/// <summary>
		/// Method to display a control so it appears above other "windows" offscreen
		/// to avoid flicker. When the control is first shown, the focus will shift to it.
		/// </summary>
		/// <param name="owner">The creator of the control.</param>
		/// <param name="dropdownControl">The control to display. The manager will set its parent.</param>
		/// <param name="editControl">The control for which to test that the MouseDown is not over.</param>
		/// <param name="closeUpHandler">The handler to call back when the drop down is closed.</param>
		/// <param name="exclusionArea">The area to avoid (typically the owner's bounds).</param>
		/// <param name="dropDownSize">The requested size for the drop down.</param>
		/// <param name="location">The requested location for the drop down.</param>
		/// <param name="alignRight">Indicates whether the drop down should be aligned to the right of the exclusionArea.</param>
		/// <param name="clearExisting">Indicates whether to close any existing drop downs.</param>
		/// <param name="autoCloseUp">Indicates whether any MouseDown outside the client area should automatically close the drop down.</param>
		/// <param name="ignoreClicksInExclusionArea">Determines whether clicks in the exclusion area will close up the dropdown the way clicks outside the exclusion area do.</param>
		/// <param name="dropDownPosition">Determines whether the drop down should be placed below or above the exclusion area. dropDownPosition is only valid when exclusionArea is specified.</param>
		/// <param name="eatMouseMessageOnAutoCloseup">true to consume the the mouse message causing the AutoCloseUp.</param>
		public static void DropDown(System.Windows.Forms.Control owner,
			System.Windows.Forms.Control dropdownControl, 
			System.Windows.Forms.Control editControl, 
			System.EventHandler closeUpHandler, 
			Rectangle exclusionArea, 
			Size dropDownSize,
			Point location,
			bool alignRight,
			bool clearExisting,
			bool autoCloseUp,
			bool ignoreClicksInExclusionArea,
			DropDownPosition dropDownPosition,
			bool eatMouseMessageOnAutoCloseup )
		{
			DropDownManager.DropDown( new DropDownManagerParameters( owner, dropdownControl, editControl, closeUpHandler, exclusionArea, dropDownSize, location, alignRight )
				{ 
					ClearExisting = clearExisting, 
					AutoCloseUp = autoCloseUp, 
					IgnoreClicksInExclusionArea = ignoreClicksInExclusionArea, 
					DropDownPosition = dropDownPosition, 
					EatMouseMessageOnAutoCloseup = eatMouseMessageOnAutoCloseup
				} );
		}

		/// <summary>
		/// Method to display a control so it appears above other "windows" offscreen
		/// to avoid flicker. When the control is first shown, the focus will shift to it.
		/// </summary>
		/// <param name="dropDownManagerParameters"></param>
		public static void DropDown( DropDownManagerParameters dropDownManagerParameters )
		{
			// Opening a dropdown from inside a close-up pass is rejected, because the chain is
			// being unlinked at that moment.
			if ( DropDownManager.isProcessingCloseDropDown )
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_DropDownManager_OpenWhileClosing" ) );
			}

			// With ClearExisting, existing dropdowns are kept when the new owner belongs to the
			// current dropdown's form, which allows nested dropdowns. Otherwise all of them are
			// closed before the new manager is pushed.
			if( DropDownManager.currentManager != null && dropDownManagerParameters.ClearExisting )
				DropDownManager.HandleClosingOfOpenDropDowns( dropDownManagerParameters.Owner );

			DropDownManager.autoCloseUp = dropDownManagerParameters.AutoCloseUp;

			IDropDownResizeHandleOwner dropDownResizeHandleOwner = dropDownManagerParameters.DropDownResizeHandleOwner;
            Size dropDownSize = dropDownManagerParameters.DropDownSize;

            dropDownSize = DropDownManager.AdjustDropDownRectForResizeHandle( dropDownResizeHandleOwner, dropDownSize );

            // The new manager becomes the head of a singly linked chain through previousManager.
            // Its constructor removes the previous manager's message filter, so only the head
            // filters messages.
            DropDownManager.currentManager = new DropDownManager(
				dropDownManagerParameters.Owner, dropDownManagerParameters.DropDownControl,
				dropDownManagerParameters.EditControl, dropDownManagerParameters.CloseUpHandler,
				DropDownManager.currentManager, dropDownManagerParameters.ExclusionArea, dropDownSize,
				dropDownManagerParameters.Location, dropDownManagerParameters.AlignRight, 
				dropDownManagerParameters.IgnoreClicksInExclusionArea, dropDownManagerParameters.DropDownPosition, 
				dropDownManagerParameters.EatMouseMessageOnAutoCloseup, dropDownManagerParameters.RoundedCorners,
				dropDownManagerParameters.AutoCloseUpHandler, dropDownManagerParameters.RepositionInfo, 
				dropDownManagerParameters.UsePriorityMessageFilter, dropDownManagerParameters.BeforeCloseUpHandler,
				dropDownManagerParameters.ShouldFadeOnClose, dropDownManagerParameters.DropDownFormIdentifier );

            // Handles the scenario when the DropDownManager creates a form and puts in the 
            // resize control on the form rather than the control itself.
            //
            DropDownManager.currentManager.dropDownResizeHandleOwner = dropDownResizeHandleOwner;

            // The resize grip control is created only when a resize handle owner is given and its
            // resolved style is not None.
            if ( null != DropDownManager.currentManager.dropDownResizeHandleOwner
				&& DropDownResizeHandleStyle.None != DropDownManager.currentManager.dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved )
			{
				DropDownManager.currentManager.dropDownResizeControl = new DropDownResizeControl( DROPDOWN_RESIZE_HANDLE_HEIGHT, DropDownManager.currentManager.dropDownResizeHandleOwner );
			}

			RaiseDropDownDisplaying(DropDownManager.currentManager);

			// Display the drop down
			//
			DropDownManager.currentManager.ShowDropDown();

			// ApplicationExit is subscribed at most once per thread, because the flag is
			// thread-static. Its handler disposes the thread's helper form.
			if ( ! applicationExitHooked )
			{
				applicationExitHooked = true;

				Application.ApplicationExit += 
					new EventHandler( DropDownManager.OnApplicationExit );
			}
		}

		private static void OnApplicationExit( object sender, EventArgs e )
		{
			if ( null != DropDownManager.beginInvokeHelperForm )
			{
				DropDownManager.beginInvokeHelperForm.Dispose( );
				DropDownManager.beginInvokeHelperForm = null;
			}
		}

		/// <summary>
		/// Returns the grab handle location for the current drop down.
		/// </summary>
		/// <param name="exclusionArea">Screen rectangle to avoid.</param>
		/// <param name="requestedRect">Screen rectangle of the requested drop down</param>
		/// <param name="owningControl">The control that is responsible for the current drop down</param>
		/// <param name="alignRight">Indicates that the drop down should be aligned with the far right for LTR languages.</param>
		/// <param name="dropDownPosition">Indicates where the drop down should be positioned relative to the exclusion area</param>
		/// <param name="repositionInfo">Information about how to reposition the dropdown to fit it on the monitor.</param>
		/// <returns></returns>
		public static GrabHandleLocation GetRequiredGrabHandleLocation( Rectangle exclusionArea, Rectangle requestedRect, 
			Control owningControl, bool alignRight, DropDownPosition dropDownPosition, DropDownRepositionInfo repositionInfo )
		{
			Rectangle restrictToRect;
            DropDownPosition actualDropDownPosition;
			Size alignmentAdjustment = Size.Empty;

			Rectangle dropDownRect = DropDownManager.CalculateDropRect( exclusionArea, requestedRect, 
				owningControl, alignRight, dropDownPosition, repositionInfo, out actualDropDownPosition, 
				out restrictToRect, out alignmentAdjustment );
			
			// A horizontal shift equal to the alignment adjustment counts as plain right
			// alignment, not as a move caused by the monitor edge.
			bool rightShifted = Math.Abs( dropDownRect.X - requestedRect.X ) == alignmentAdjustment.Width;
			if ( dropDownRect.X != requestedRect.X && ! rightShifted
				&& dropDownRect.Left != restrictToRect.Left 
				// Only use the opposite grab handle alignment when the dropdown is right aligned
				// or was moved left because it hit the right edge.
				//
				&& ( alignRight || dropDownRect.Right == restrictToRect.Right ) )
			{
				// A dropdown whose position changed so that its bottom meets the exclusion area's
				// top was flipped above, so its grip goes on top.
				if ( dropDownRect.Y != requestedRect.Y && dropDownRect.Bottom == exclusionArea.Top )
					return GrabHandleLocation.TopLeft;

				return GrabHandleLocation.BottomLeft;
			}
			else
			{
				if ( dropDownRect.Y != requestedRect.Y && dropDownRect.Bottom == exclusionArea.Top )
					return GrabHandleLocation.TopRight;

				return GrabHandleLocation.BottomRight;
			}
		}

		/// <summary>
		/// Hides the drop down associated with the specified owner without closing it.
		/// </summary>
		/// <param name="owner">The owner of the dropdown.</param>
		public static void HideDropDown( Control owner )
		{
			DropDownManager current = GetManager( owner );
			if ( null != current )
				current.HideDropDown( );
		}

		/// <summary>
		/// Shows the drop down associated with the specified owner after it has been hidden.
		/// </summary>
		/// <param name="owner">The owner of the dropdown.</param>
		public static void UnHideDropDown( Control owner )
		{
			DropDownManager current = GetManager( owner );
			if ( null != current )
				current.UnHideDropDown( );
		}

		/// <summary>
		/// Resumes the automatic closing of the drop down.
		/// </summary>
		/// <returns>The mouse location of a close up that was requested while suspended, or Point.Empty.</returns>
		public static Point ResumeAutoCloseUp( )
		{
			DropDownManager.autoCloseUpSuspended = false;
			Point location = DropDownManager.pendingCloseUpLocation;
			DropDownManager.pendingCloseUpLocation = Point.Empty;
			return location;
		}

		/// <summary>
		/// Suspends the automatic closing of the drop down.
		/// </summary>
		public static void SuspendAutoCloseUp( )
		{
			DropDownManager.pendingCloseUpLocation = Point.Empty;
			DropDownManager.autoCloseUpSuspended = true;
		}

		internal static void SuspendCloseOnDeactivate( )
		{
			DropDownManager.suspendCloseOnDeactivate = true;
		}

		internal static void ResumeCloseOnDeactivate( )
		{
			DropDownManager.suspendCloseOnDeactivate = false;
		}

		#endregion // Static methods

        #region DropDown Hooking and Positioning

        #region HandleClosingOfOpenDropDowns

        /// <summary>
		/// Closes any existing drop downs.
		/// </summary>
		/// <param name="owner">Control for which to close the drop down. This is used to determine if the dropdown is opend for another form.</param>
		private static void HandleClosingOfOpenDropDowns( Control owner )
		{
			// Only close dropdown if the new current control is not owned by the
			// current dropdown.
			//
			try
			{
				UIPermission uiAllWindowsPermission = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					uiAllWindowsPermission.Assert();

                Form newParent = owner.FindForm();

				System.Security.CodeAccessPermission.RevertAssert();


				// A new owner inside a hosted DropDownForm or owned by the current dropdown means
				// a child dropdown is opening, so the existing chain is left open.
				if ((newParent is DropDownForm) == false &&
					DropDownManager.currentManager.OwnsControl(owner) == false)
				{
					DropDownManager.InternalCloseDropDown( null );
				}
			}
			catch
			{
				// When finding the form fails, the DropDownForm test cannot be made, and only
				// OwnsControl decides whether to close.
				if (DropDownManager.currentManager.OwnsControl(owner) == false)
					DropDownManager.InternalCloseDropDown( null );
			}
		}

        #endregion HandleClosingOfOpenDropDowns

		#region CloseChildManagers

		internal void CloseChildManagers( )
		{
			bool isInChain = false;
			DropDownManager manager;

			// The first pass only confirms that this manager is still in the chain. If it is not,
			// nothing is closed, because closing from the current head would close unrelated
			// dropdowns.
			for ( manager = DropDownManager.currentManager; null != manager; manager = manager.previousManager )
			{
				if ( manager == this )
				{
					isInChain = true;
					break;
				}
			}

			if ( ! isInChain )
				return;

			// Every manager above this one, from the head down, is closed. This manager itself
			// stays open.
			for ( manager = DropDownManager.currentManager; null != manager; manager = manager.previousManager )
			{
				if ( manager == this )
					break;

				DropDownManager.currentManager = manager.previousManager;
				manager.Close( );
			}

			// Re-add the message filter now that this manager is current again.
			//
			if ( DropDownManager.currentManager == this )
				this.AddMessageFilter( );
		}

		#endregion // CloseChildManagers

		#region GetManagerFromDropDownForm

		internal static DropDownManager GetManagerFromDropDownForm( DropDownFormBase dropDownForm )
		{
			for ( DropDownManager manager = DropDownManager.currentManager; null != manager; manager = manager.previousManager )
			{
				if ( manager.form == dropDownForm )
					return manager;
			}

			return null;
		}

		#endregion // GetManagerFromDropDownForm

        #region ShowDropDown
        private void ShowDropDown()
		{
			// Controls whose type has the same public key as this library may have UI permissions
			// asserted for them. Any other control must pass a full demand.
			bool calledByDelegated = (this.dropdownControl != null &&
				Infragistics.Shared.DisposableObject.HasSamePublicKey( this.dropdownControl.GetType()));

			try
			{
				UIPermission uiAllWindowsPermission = new UIPermission(UIPermissionWindow.AllWindows);

				if (calledByDelegated)
					uiAllWindowsPermission.Assert();
				else
					uiAllWindowsPermission.Demand();

				// Store the owning control's form
				//
				DropDownManager baseManager = this;

				// The owning form is taken from the bottom of the chain, so nested dropdowns are
				// all tied to the form that opened the first one.
				while (baseManager.previousManager != null)
					baseManager = baseManager.previousManager;
				
				this.ownerform = DropDownManager.FindContainer(baseManager.owner);
				
				// Throwing here sends control to the catch block, which closes every dropdown
				// rather than showing one without an owner form.
				if (this.ownerform == null)
					throw new System.NullReferenceException();
				
				if (calledByDelegated)
					System.Security.CodeAccessPermission.RevertAssert();	
			}
			catch
			{
				// Any failure in this block, including a failed permission demand, closes all
				// dropdowns and shows nothing.
				CloseDropDown(null);
				return;
			}
			
			// Store a preset container, otherwise use the form
			//
			this.parentform = this.form;

			// Without a dropdown form, which happens when no permission allowed creating one, the
			// control is hosted directly inside the owner's top-level container.
			if (this.parentform == null)
				this.parentform = this.ownerform;
			else
				this.parentform.RightToLeft = this.ownerform.RightToLeft;


			// Positioning must run after parentform is set, because PositionAndSizeDropDown clips
			// to the parentform client area when there is no dropdown form.
			this.PositionAndSizeDropDown( false );

            try
            {
                UIPermission uiAllWindowsPermission = new UIPermission(UIPermissionWindow.AllWindows);
                uiAllWindowsPermission.Assert();

				// The original parent is recorded so that Close can put the control back. If
				// reading it fails, it stays null and Close sets the parent to null.
				this.originalParent = this.dropdownControl.Parent;

				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch
			{
			}

			// The control is hidden before it is reparented, so it is not drawn at its old
			// position inside the new parent.
			this.dropdownControl.Visible = false;

			this.parentform.Font = this.dropdownControl.Font;

			// Set the new owner and control
			this.dropdownControl.Parent = this.parentform;

			if ( null != this.dropDownResizeControl )
				this.dropDownResizeControl.Parent = this.parentform;

			// Check for the need to familiarize the parent about
			// the control's properties
			//
			DropDownManager.OnAfterControlReparented(this.dropdownControl);

			// Show the drop down if there is a form
			//
			if (this.form != null)
			{
				this.form.Text = this.dropDownFormIdentifier;

				// Docked before it is shown: Mono lays out a docked child as it becomes visible,
				// but not when only its Dock changes after a close up undocked it to its first size.
				this.dropdownControl.Dock = DockStyle.Fill;

				this.dropdownControl.Visible = true;

				if ( null != this.dropDownResizeHandleOwner
					&& DropDownResizeHandleStyle.None != this.dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved )
				{
					// Determine what grab handle alignment to use.
					// 
					GrabHandleLocation grabHandleLocation = DropDownManager.GetRequiredGrabHandleLocation( this.exclusionArea, this.requestedRect
						, this.owner, this.alignRight, this.actualDropDownPosition, this.repositionInfo );

					bool verticalStyle = this.dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved == DropDownResizeHandleStyle.VerticalResize;

					// Fix the grab handle location if the style is vertical.
					// 
					if ( grabHandleLocation == GrabHandleLocation.BottomLeft || grabHandleLocation == GrabHandleLocation.BottomRight )
					{
						if ( verticalStyle )
							grabHandleLocation = GrabHandleLocation.Bottom;

						// A bottom grip docks at the bottom and a top grip docks at the top. The
						// grip location is reduced to Top or Bottom only for the vertical resize
						// style.
						this.dropDownResizeControl.Dock = DockStyle.Bottom;
					}
					else if ( grabHandleLocation == GrabHandleLocation.TopLeft || grabHandleLocation == GrabHandleLocation.TopRight )
					{
						if ( verticalStyle )
							grabHandleLocation = GrabHandleLocation.Top;

						this.dropDownResizeControl.Dock = DockStyle.Top;
					}

					this.dropDownResizeControl.HandleLocation = grabHandleLocation;
					this.dropDownResizeControl.Width = this.dropdownControl.Width;

					if ( null != this.dropDownResizeControl )
						this.dropDownResizeControl.Visible = true;
				}

				// Perform the layout so that the dropdown gets adjusted to its
				// min size before making it visible.
				//
				this.form.PerformLayout( );

				try
				{
                    SecurityPermission s = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

					if ( calledByDelegated )
						s.Assert( );
					else
						s.Demand( );

                    bool ssp_TopMost = this.ShouldBeTopMost;

					// The form is shown without taking activation, so focus stays in the owner
					// control.
					this.ShowNoActivate( this.form, this.droprect.Location, ssp_TopMost );

                    if ( calledByDelegated )
                        System.Security.CodeAccessPermission.RevertAssert();
                }
                catch (System.Exception)
                {
                    if ( calledByDelegated )
                        System.Security.CodeAccessPermission.RevertAssert();

					if ( this.ShouldBeTopMost )
						this.form.TopMost = true;

					// Immediately show the form so that we don't loose any events
					// but prevent it from closing when it deactivates
					//
					this.form.Visible = true;

					// Make sure we are not already suspended
					//
					bool wasSuspended = DropDownManager.autoCloseUpSuspended;
					// If the no-activate show failed, the form is shown normally, which activates
					// it. Auto close-up is suspended while focus is given back to the owner form,
					// so that the deactivation this causes does not close the new dropdown.
					if (wasSuspended == false)
						DropDownManager.autoCloseUpSuspended = true;

					try 
					{
						if (calledByDelegated)
						{
							UIPermission uiAllWindowsPermission = null;
							uiAllWindowsPermission = new UIPermission(UIPermissionWindow.AllWindows);
							uiAllWindowsPermission.Assert();
						}

						this.ownerform.Focus();
					}
					catch
					{
					}	

					// reset the flags as necessary
					//
					if (wasSuspended == false)
						DropDownManager.autoCloseUpSuspended = false;
				}
			}
			else
			{
				// if there was no form then show the control since they 
				// are managing the container in which the control gets displayed.
				//
				this.dropdownControl.Visible = true;

				// Bring the drop down to front
				//
				this.dropdownControl.BringToFront();
			}

			if (this.messageFilterActive == false)
			{
				try
				{
					if ( calledByDelegated )
					{
						PermissionSet permissionSet = new PermissionSet(null); 

						permissionSet.AddPermission(new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ));
						permissionSet.AddPermission(new UIPermission( UIPermissionWindow.AllWindows ));
						permissionSet.Assert();   	
					}
					else
					{
						SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
						perm.Assert( );
					}

					this.AddMessageFilter();

					System.Security.CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			}

			// Close the dropdown when the owning form is deactivated, closed, moved or resized.
			//
			Form owner = this.ownerform as Form;

			if ( null != owner )
			{
				// Closed, Deactivate, moves and resizes of the owning form all close the dropdown.
				// Close removes these handlers with the same methods, which must stay in step with
				// this list.
				owner.Deactivate += new EventHandler( this.OnOwnerFormDeactivated );
				owner.Closed += new EventHandler( this.OnOwnerFormDeactivated );
				owner.LocationChanged += new EventHandler( this.OnOwnerMovedSized );
				owner.Resize += new EventHandler( this.OnOwnerMovedSized );

				Form mdiOwner = Utilities.GetMdiParent( owner );
				if ( null != mdiOwner )
				{
					mdiOwner.Deactivate += new EventHandler( this.OnOwnerFormDeactivated );
					mdiOwner.Closed += new EventHandler( this.OnOwnerFormDeactivated );
					mdiOwner.MdiChildActivate += new EventHandler( this.OnOwnerFormDeactivated );
				}
			}

			// droppedDown is set last. Close returns early while it is false, so a failure earlier
			// in this method leaves nothing to undo through Close.
			this.droppedDown = true;
		}
		#endregion // ShowDropDown

        #region PositionAndSizeDropDown
        private void PositionAndSizeDropDown( bool maintainActualDropDownPosition )
		{
			PositionAndSizeDropDown( maintainActualDropDownPosition, false );
		}

		private void PositionAndSizeDropDown( bool maintainActualDropDownPosition, 
			bool preventLocationChangeIfDroppedDown )
		{
			// Calculate the drop rect
			//
			Rectangle clientAreaRestrictToRect = Rectangle.Empty;
			Point clientAreaScreenOffset = Point.Empty;

			if ( null == this.form )
			{
				clientAreaRestrictToRect = this.parentform.ClientRectangle;
				clientAreaScreenOffset = this.parentform.PointToScreen( Point.Empty );
			}

			Rectangle request = this.requestedRect;
			Rectangle restrictToRect;
            Size alignmentAdjustment;
			this.droprect = CalculateDropRect( this.owner, this.exclusionArea
                , request, clientAreaRestrictToRect, clientAreaScreenOffset
                , this.alignRight, maintainActualDropDownPosition ? this.actualDropDownPosition : this.dropDownPosition
                , this.repositionInfo, preventLocationChangeIfDroppedDown
                , out this.actualDropDownPosition, out restrictToRect, out alignmentAdjustment );

			// Size the drop down
			//
			if ( null != this.form )
			{
				this.InitializeMinimumSize( );

				// The size is set before the location, and layout runs afterwards, so docked
				// children match the new size.
				this.form.Size = this.droprect.Size;
				this.form.Location = this.droprect.Location;

				this.form.PerformLayout( );
			}
			else
			{
				this.dropdownControl.Location = this.droprect.Location;

				this.dropdownControl.Size = this.droprect.Size;
			}
		}

		private void InitializeMinimumSize( )
		{
			DropDownFormBase frm = this.form as DropDownFormBase;

			// Only do it in the partial trust case.
			//
			if ( null == frm || frm.IsFullTrust )
				return;

			Size minSize = SystemInformation.MinimizedWindowSize;
			Size dropDownSize = this.droprect.Size;
			if ( minSize.Width > dropDownSize.Width || minSize.Height > dropDownSize.Height )
				frm.MinimumSize = new Size( 1, 1 );
		}

        #endregion PositionAndSizeDropDown

        #region ShowNoActivate
        /// <summary>
		/// Used instead of form.Show() to avoid capturing the focus
		/// </summary>
		/// <param name="form"></param>
		/// <param name="location"></param>
		/// <param name="topMost"></param>
		private void ShowNoActivate(Form form, Point location, bool topMost)
		{
			// HWND_TOPMOST or HWND_TOP
			IntPtr newIndex = topMost ? NativeWindowMethods.HWND_TOPMOST : IntPtr.Zero; 
            
			// SWP_NOSIZE | SWP_NOACTIVATE
            NativeWindowMethods.SetWindowPos(form.Handle, newIndex, location.X, location.Y, 0, 0, 0x0001 | 0x0010);

			// SW_SHOWNA
			NativeWindowMethods.ShowWindow(form.Handle , 8);		

			// The native owner can only be set after the handle exists, which is why this call
			// follows the show.
			this.SetUnmanagedFormOwner( form );
		}
		#endregion // ShowNoActivate

        #region CreateForm
        private void CreateForm()
		{
			try
			{
				// form it
				//
				this.form = this.CreateDropDownForm();

				// If the CreateDropDownForm() fails we just need to skip the rest of this.
				if (null == this.form)
					return;

				// Make sure the form is initially invisible
				//
				this.form.Visible = false;
					
				// Mark the owner form
				//
				System.Windows.Forms.Form ownerForm = DropDownManager.FindContainer(this.owner)
					as System.Windows.Forms.Form;

                // MUST set this flag BEFORE setting the Owner
                this.ownersFormIsUnmanaged = ownerForm == null;

				this.form.Owner = ownerForm;
	
				// turn off casual UI elements
				//
				this.form.MaximizeBox = false;
				this.form.MinimizeBox = false;
				this.form.ControlBox = false;
				this.form.FormBorderStyle = FormBorderStyle.None;

				// Keep the form out of the taskbar.
				//
				this.form.ShowInTaskbar = false;

				// Make sure the form get positioned manually
				//
				this.form.StartPosition = FormStartPosition.Manual;

				// When the form gets disposed, the dropdown should close up.
				//
				this.form.Disposed += new EventHandler( this.OnFormDisposed );
			}
			catch (System.Exception)
			{
				// Any failure while setting up the form leaves form null, and the dropdown is then
				// hosted inside the owner's container instead.
				if ( null != this.form )
				{
					this.form.Dispose( );
					this.form = null;
				}
			}
		}
		#endregion // CreateForm

        #region CreateDropDownForm
        /// <summary>
		/// Method to create the form that will wrap the control
		/// if the form is not preset.
		/// </summary>
		/// <returns></returns>
		public Form CreateDropDownForm()
		{
			// Unmanaged code permission selects the full trust DropDownForm. UI-only permission
			// selects the base form, and having neither returns null, which means no form is used.
			SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try
			{
				// Create the appropriate form type based on permissions
				Utilities.VerifyPermission(sp);
			}
			catch
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				try
				{
					Utilities.VerifyPermission( uiPerm );
				}
				catch
				{
					return null;
				}
				return new DropDownFormBase(this);
			}

			return this.CreateUnmanagedDropDownForm( );
		}
		#endregion //CreateDropDownForm

        #region CreateUnmanagedDropDownForm

        private Form CreateUnmanagedDropDownForm()
		{
			return new DropDownForm( this );
		}

        #endregion // CreateUnmanagedDropDownForm

        #region Close

        /// <summary>
		/// Method to revert the drop down
		/// </summary>
		private void Close()
		{
			// Make sure we haven't already gone through the procedure
			//
			if (this.droppedDown == false)
				return;

			// The BeforeCloseUp handler is removed first, so a second close cannot raise it again.
			if ( null != this.BeforeCloseUp )
				this.BeforeCloseUp -= this.beforeCloseUpHandler;

			// Reset the flags and events
			//
			this.droppedDown = false;

			Control owningParent = null;

			// The filter is removed before any other close-up step, and the removal itself is
			// deferred.
			this.RemoveMessageFilter();

			try
			{
				UIPermission uiAllWindowsPermission = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					uiAllWindowsPermission.Assert();

				// Get the owning form
				//
				DropDownManager baseManager = this;

				// The owner form is found from the bottom of the chain again, matching the
				// subscriptions made in ShowDropDown, so the same handlers are removed.
				while (baseManager.previousManager != null)
					baseManager = baseManager.previousManager;
				
				owningParent = DropDownManager.FindContainer(baseManager.owner);

				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch
			{
			}

			if ( null != owningParent )
			{
				Form owner = owningParent as Form;
				if ( null != owner )
				{
					owner.Deactivate -= new EventHandler( this.OnOwnerFormDeactivated );
					owner.Closed -= new EventHandler( this.OnOwnerFormDeactivated );
					owner.LocationChanged -= new EventHandler( this.OnOwnerMovedSized );
					owner.Resize -= new EventHandler( this.OnOwnerMovedSized );

					Form mdiOwner = Utilities.GetMdiParent( owner );
					if ( null != mdiOwner )
					{
						mdiOwner.Deactivate -= new EventHandler( this.OnOwnerFormDeactivated );
						mdiOwner.Closed -= new EventHandler( this.OnOwnerFormDeactivated );
						mdiOwner.MdiChildActivate -= new EventHandler( this.OnOwnerFormDeactivated );
					}
				}
			}

			// Move focus back to the owner control before we close the dropdown.
			//
			if ( null != this.owner && null != this.form && this.form.ContainsFocus )
			{
				// Search through the container for any IContainerControl in which to set the focus.
				//
				Control tmpOwner = this.owner;
				// The loop walks active controls down from the owner, but only the owner itself
				// receives focus, and only if the innermost active control can take focus. This
				// runs only when the dropdown form contained focus.
				while( true )
				{
					IContainerControl cont = tmpOwner as IContainerControl;

					if ( null == cont )
						break;

					Control activeControl = cont.ActiveControl;

					// if the control does not have an ActiveControl then break.
					if ( null == activeControl )
						break;

					// if the active control is actually a child of the container the set the focus to that child in the next iteration.
					tmpOwner = activeControl;
				}

				if ( tmpOwner.CanFocus )
				{
					Utilities.FocusControl( this.owner );
				}
			}
			
			// Fade out the dropdown when hiding.
			// 
			if ( this.shouldFadeOnClose && null != this.form && SystemInformation.IsMenuAnimationEnabled )
			{
				try
				{
					// The fade lasts 200 milliseconds and runs only when the system has menu
					// animation enabled.
					NativeWindowMethods.AnimateWindowApi( this.form.Handle, 200, NativeWindowMethods.AnimateWindowFlags.Fade_HiddenWindow );
				}
				catch ( SecurityException ) { }
			}

			if ( null != this.form )
			{
				// The Disposed handler is removed before the form is disposed below, so disposing
				// the form does not call CloseDropDown again.
				this.form.Disposed -= new EventHandler( this.OnFormDisposed );

				this.form.Hide( );

				this.dropdownControl.Dock = DockStyle.None;

				if ( null != this.dropDownResizeControl )
					this.dropDownResizeControl.Dock = DockStyle.None;
			}

			this.dropdownControl.Visible = false;

			// Move the dropdown control back into original parent.
			//
			try
			{
				// The control goes back to its original parent before the form is disposed.
				// Otherwise disposing the form would also dispose the dropdown control.
				this.dropdownControl.Parent = this.originalParent;		

				if ( null != this.dropDownResizeControl )
				{
					this.dropDownResizeControl.Dispose( );
				}

				if ( null != this.DropDownHandleThumbImage )
					this.DropDownHandleThumbImage.Dispose();

				DropDownManager.OnAfterControlReparented( this.dropdownControl );
			}
			catch
			{
			}

			// The trust level must be read before the form is disposed and set to null.
			bool isHosted = this.form is DropDownFormBase 
				&& ( (DropDownFormBase)this.form ).IsFullTrust;

			if ( null != this.form )
			{
				this.form.Dispose( );
				this.form = null;
			}

			if ( null != owningParent )
			{
				// With a hosted full trust form, only the owner control is repainted, and only if
				// its handle exists. Otherwise the whole owning container is repainted.
				if ( ! isHosted )
					UltraControlBase.UpdateHelper( owningParent );
				else if ( null != this.owner && this.owner.IsHandleCreated )
					UltraControlBase.UpdateHelper( this.owner );
			}

			// Close it up
			//
			if (CloseUp != null)
			{
				try
				{
					CloseUp(this, System.EventArgs.Empty);
				}
				finally
				{
					// The close-up handler is unsubscribed even if it throws, so it runs at most
					// once per manager.
					this.CloseUp -= this.closeUpHandler;
				}
			}
		}

		internal static bool IsChildControl( Control control, IntPtr hWnd )
		{
			// A handle that does not map to a control directly is looked up as a child handle. An
			// unknown handle counts as not a child.
			Control childControl = Utilities.ControlFromHandle( hWnd );

			if ( null == childControl )
				childControl = Utilities.ControlFromChildHandle( hWnd );

			if ( null == childControl )
				return false;

			return DropDownManager.IsChildControl( control, childControl );
		}

		internal static bool IsChildControl( Control control, Control childControl )
		{
			// The search walks the whole control tree recursively, so its cost grows with the
			// number of descendants.
			for ( int i = 0; i < control.Controls.Count; i++ )
			{
				Control child = control.Controls[i];
				
				if ( childControl == child )
					return true;

				if ( IsChildControl( child, childControl ) )
					return true;
			}
			
			return false;
		}

        #endregion Close

        #region OnFormDisposed
        private void OnFormDisposed(object sender, EventArgs e)
		{
			// When the form gets disposed close up the dropdown.
			//
            DropDownManager.CloseDropDown( this.owner );
		}
        #endregion // OnFormDisposed

        #region OnOwnerFormDeactivated

		// If the owner form is closed or deactivated, make sure that the dropdown is closed.
		//
		private void OnOwnerFormDeactivated( object sender, EventArgs e )
		{
			try
			{
				PermissionSet ps = new PermissionSet( null );
				ps.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
				ps.AddPermission( new UIPermission( UIPermissionWindow.AllWindows ) );
				ps.Assert( );

				// This walks the owner windows upward from the owner's top-level window. If any of
				// them is in the foreground, activation stayed within the owner chain and the
				// dropdown stays open. A window with no owner falls back to its parent.
				IntPtr foregroundHwnd = NativeWindowMethods.GetForegroundWindowApi( );
				Control parent = DropDownManager.FindContainer( this.owner );
				parent = parent.TopLevelControl;
				IntPtr parentHwnd = null != parent && parent.IsHandleCreated ? parent.Handle : IntPtr.Zero;

				// GW_OWNER
				IntPtr ownerHwnd = IntPtr.Zero == parentHwnd ? IntPtr.Zero
					: NativeWindowMethods.GetWindowApi( parentHwnd, 4 );

				while ( IntPtr.Zero != ownerHwnd )
				{
					if ( parentHwnd == foregroundHwnd )
						return;

					parentHwnd = ownerHwnd;
					ownerHwnd = NativeWindowMethods.GetWindowApi( parentHwnd, 4 );

					// If the window has no owner, continue with its parent.
					//
					if ( IntPtr.Zero == ownerHwnd )
						ownerHwnd = NativeWindowMethods.GetParentApi( parentHwnd );
				}

				if ( null == this.form || this.form.IsDisposed )
					return;

				Form activeForm = Form.ActiveForm;
				// The dropdown also stays open when the dropdown form, its parent, the active MDI
				// child matching the parent, or the owner's container is active.
				if ( activeForm == this.form || this.form.Handle == foregroundHwnd
					|| parentHwnd == foregroundHwnd || ( null != activeForm
					&& activeForm.IsMdiContainer
					&& parent is Form
					&& activeForm.ActiveMdiChild == (Form)parent ) 
                    || ( activeForm == FindContainer( this.owner ) ) )
				{
					return;
				}

				CodeAccessPermission.RevertAssert( );
			}
			catch
			{
				try
				{
					CodeAccessPermission.RevertAssert( );

					UIPermission uiAllWindowsPermission = new UIPermission( UIPermissionWindow.AllWindows );
					uiAllWindowsPermission.Assert( );
					
					Form activeForm = Form.ActiveForm;
					Form parent = FindContainer( this.owner ) as Form;

					if ( activeForm == this.form || activeForm == parent )
						return;
				
					// Activated form could be some child form of the drop down form. So go all the 
					// way up the owners to find the dropdown form or the parent form.
					// 
                    Form tmpActiveForm = activeForm;
					while ( null != tmpActiveForm )
					{
						if ( tmpActiveForm == this.form || tmpActiveForm == parent )
							return;

						tmpActiveForm = tmpActiveForm.Owner;
					}

					// The parent form may have owners themselves.
					//
					tmpActiveForm = Form.ActiveForm;
					while ( null != parent )
					{
						if ( tmpActiveForm == parent )
							return;

						parent = parent.Owner;	
					}

					CodeAccessPermission.RevertAssert( );
				}
				catch ( SecurityException )
				{
				}
			}

			// If the form is being disposed or if its handle is going away, then the deactivation 
			// may have occurred due to that in which case don't close up immediately and directly
			// because the deactivations seem to occur in nested messages leaving undesired state.
			//
			if ( null != this.form && this.form.IsHandleCreated 
				&& ! this.form.Disposing && ! this.form.IsDisposed )
			{
				// The close is posted rather than done directly, so it runs after the nested
				// activation messages have been processed.
				this.form.BeginInvoke( new MethodInvoker( this.DelayedCloseUp ) );
				return;
			}

			DropDownManager.CloseDropDown( this.owner );
		}

		private void DelayedCloseUp( )
		{
			if ( null != this.form && ! this.form.Disposing && ! this.form.IsDisposed )
				DropDownManager.CloseDropDown( this.owner );
		}

		private void OnOwnerMovedSized( object sender, EventArgs e )
		{
			// A move or resize closes the dropdown only while auto close-up is not suspended. It
			// also only closes when this manager's message filter is inactive.
			if ( DropDownManager.AutoCloseUpSuspended )
				return;

            if (!this.messageFilterActive)
			    DropDownManager.CloseDropDown( this.owner );
		}
        #endregion OnOwnerFormDeactivated

        #region Support Routines
        /// <summary>
		/// Returns the dropdown rect.
		/// </summary>
		private Rectangle GetDropDownRect()
		{
			// Without a form, droprect is relative to parentform's client area and is converted to
			// screen coordinates here. With a form, droprect is already in screen coordinates.
			if (this.form == null && this.parentform.IsDisposed == false)
				return this.parentform.RectangleToScreen(this.droprect);

			return this.droprect;
		}

		private Rectangle GetOriginalRequestedRect()
		{
			return this.requestedRect;
		}

		private Rectangle GetExclusionRect()
		{
			return this.exclusionArea;
		}

		private void SetExclusionRect( Rectangle newExclusionRect )
		{
			this.exclusionArea = newExclusionRect;
		}

		internal void AddMessageFilter()
		{
			if (this.messageFilterActive == false)
			{
				try
				{
					SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

					if (Utilities.CanAssert)
						securityPermission.Assert();

					// Adding a filter creates a new proxy each time. The messageFilterActive check
					// above prevents a second proxy for the same manager.
					this.msgFilterProxy = new MessageFilterProxy( this, this.usePriorityMessageFilter );
			
					this.messageFilterActive = true;
					this.ignoreMessageFilterMessages = false;

					// After all is said and done we need to revert
					// the assertion we did before.
					//
					System.Security.CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			}
		}

		internal void RemoveMessageFilter()
		{
            if (this.messageFilterActive)
            {
				// Removing the message filter from within the message filtering breaks
				// Application.FilterMessage, so ignore messages and remove it later.
				//
				this.ignoreMessageFilterMessages = true;
				// Only ignoreMessageFilterMessages is set here. The proxy is removed later on the
				// helper form's thread. Until then PreFilterMessage returns false for every
				// message, so a manager that is closing never eats input.
				DropDownManager.BeginInvokeHelperForm.BeginInvoke( 
					new MethodInvoker( this.RemoveMessageFilterHelper ) );
            } 
		}

		internal void RemoveMessageFilterHelper( )
		{
            // A queued removal may run after AddMessageFilter has already re-added the filter for
            // the same manager. This check only guards against removing a filter that is already
            // inactive.
            if (this.messageFilterActive)
            {
				try
				{
					SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					securityPermission.Assert();

					if ( null != this.msgFilterProxy )
					{
						this.msgFilterProxy.Dispose( );
						this.msgFilterProxy = null;
					}
				
					this.messageFilterActive = false;

					this.ignoreMessageFilterMessages = false;

					// After all is said and done we need to revert
					// the assertion we did before.
					//
					System.Security.CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			} 
		}

		#endregion // Support Routines

        #region HideDropDown
        /// <summary>
        /// Hiding keeps the manager, the filter and the event handlers in place. It only hides the
        /// window or the control.
        /// </summary>
        private void HideDropDown()
		{
			if ( null == this.form )
			{
				this.dropdownControl.Hide( );
				return;
			}

			this.form.Hide( );
		}
		#endregion HideDropDown

        #region UnHideDropDown
        private void UnHideDropDown( )
		{
			if ( null == this.form )
			{
				this.dropdownControl.Show( );
				return;
			}

			try
			{
                bool ssp_TopMost = this.ShouldBeTopMost;

                // The no-activate show keeps focus in the owner. If it fails, closing on
                // deactivation is suspended around a normal Show, which may activate the form.
                this.ShowNoActivate(this.form, this.droprect.Location, ssp_TopMost);
			}
			catch ( System.Exception)
			{
				// prevent it from closing when it deactivates
				//
				bool wasSuspended = DropDownManager.suspendCloseOnDeactivate;

				if ( ! wasSuspended )
					DropDownManager.SuspendCloseOnDeactivate( );

				this.form.Show();

				if ( ! wasSuspended )
					DropDownManager.ResumeCloseOnDeactivate( );
			}
		}
		#endregion //UnHideDropDown

        #region FindContainer

		// Finds the hosting form or the top-level container of the control.
		//
        private static Control FindContainer(System.Windows.Forms.Control control)
		{
			try
			{
				UIPermission uiAllWindowsPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiAllWindowsPermission.Assert();

				// A control inside a form returns that form. Otherwise the topmost control reached
				// by following parents is returned. Without permission the control itself is
				// returned.
				Control form = control.FindForm( );
				if ( null != form )
					return form;

				Control actualForm = control;

				while (actualForm.Parent != null)
				{
					if (actualForm.Parent.Parent == null)
					{
						actualForm = actualForm.Parent;
						break;
					}

					actualForm = actualForm.Parent;
				}

				return actualForm;
			}
			catch (System.Security.SecurityException)
			{
				return control;
			}
		}

		internal static bool IsTopMost( Form form )
		{
			if ( null == form )
				return false;

			// If the form is an mdi child and the mdi parent is top most,
			// then regardless of what the top most property is,
			// return true.
			// 
			if ( form.IsMdiChild )
			{
				Form mdiParent = form.MdiParent;
				if ( null != mdiParent && mdiParent != form && DropDownManager.IsTopMost( mdiParent ) )
					return true;
			}

			// The native extended style is preferred when a handle exists. The TopMost property is
			// used only when there is no handle or the native read is not permitted.
			if ( form.IsHandleCreated )
			{
				try
				{
					return DropDownManager.IsTopMostApi( form.Handle );
				}
				catch ( SecurityException )
				{
				}
			}

			return form.TopMost;
		}

		private static bool IsTopMostApi( IntPtr hwnd )
		{
			// GWL_EXSTYLE
			IntPtr hwndStyle = NativeWindowMethods.GetWindowLong( hwnd, -20 );

			// WS_EX_TOPMOST
			return NativeWindowMethods.AreBitsPresent( hwndStyle, 0x8 );
		}

        #endregion FindContainer

        #region Utility Methods

        /// <summary>
		/// Method to set what is necessary to control the familiarity of the parent
		/// with the control such as for right-to-left.
		/// </summary>
		/// <param name="control"></param>
		private static void OnAfterControlReparented(Control control)
		{
			// Some controls need their handle recreated after being re-parented so
			// that creation parameters such as RightToLeft are picked up.
			//
			if ( DropDownManager.IsHandleRecreationNeeded( control ) )
			{
				// Reflection is tried first. The property toggles below are used only when
				// RecreateHandle cannot be called.
				if ( ! DropDownManager.ForceRecreateHandle( control ) )
					DropDownManager.ForceRecreateHandleManually( control );
			}   
		}

		// Recreates the handle manually by toggling a property that requires
		// handle recreation.
		//
		private static void ForceRecreateHandleManually( Control control )
		{
			if ( control is TextBox )
			{
				TextBox editor = control as TextBox;
				if ( null != editor )
				{
                    ScrollBars ss = editor.ScrollBars;
                    // Each toggle sets a property to a different value and then back to the
                    // original. Both assignments recreate the handle, and the final value is the
                    // same as the starting one.
                    editor.ScrollBars = ScrollBars.None == ss ? ScrollBars.Both : ScrollBars.None;
                    editor.ScrollBars = ss;
				}
				return;
			}
			else if ( control is TreeView )
			{
				( (TreeView)control ).CheckBoxes = !( (TreeView)control ).CheckBoxes;
				( (TreeView)control ).CheckBoxes = !( (TreeView)control ).CheckBoxes;
				return;
			}
			else if ( control is TrackBar )
			{
				TickStyle ss = ( (TrackBar)control ).TickStyle;
				( (TrackBar)control ).TickStyle = TickStyle.None == ss ? TickStyle.Both : TickStyle.None;
				( (TrackBar)control ).TickStyle = ss;
				return;
			}
			else if ( control is MonthCalendar )
			{
				( (MonthCalendar)control ).MonthlyBoldedDates = ( (MonthCalendar)control ).MonthlyBoldedDates;
				return;
			}
			else if ( control is ListView )
			{
				( (ListView)control ).Scrollable = ! ( (ListView)control ).Scrollable;
				( (ListView)control ).Scrollable = ! ( (ListView)control ).Scrollable;
				return;
			}
			else if ( control is DateTimePicker )
			{
				( (DateTimePicker)control ).ShowCheckBox = ! ( (DateTimePicker)control ).ShowCheckBox;
				( (DateTimePicker)control ).ShowCheckBox = ! ( (DateTimePicker)control ).ShowCheckBox;
				return;
			}
			else if ( control is RichTextBox )
			{
				RichTextBox editor = control as RichTextBox;
				if ( null != editor )
				{
                    RichTextBoxScrollBars ss = editor.ScrollBars;
                    editor.ScrollBars = RichTextBoxScrollBars.None == ss
                        ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.None;
                    editor.ScrollBars = ss;
				}
				return;
			}
			else if ( control is ToolBar )
			{
				( (ToolBar)control ).Divider = ! ( (ToolBar)control ).Divider;
				( (ToolBar)control ).Divider = ! ( (ToolBar)control ).Divider;
				return;
			}
			else if ( control is StatusBar )
			{
				( (StatusBar)control ).SizingGrip = ! ( (StatusBar)control ).SizingGrip;
				( (StatusBar)control ).SizingGrip = ! ( (StatusBar)control ).SizingGrip;
				return;
			}
		}

		// Returns true if the control handle needs to be recreated when the control
		// is being re-parented.
		// 
		private static bool IsHandleRecreationNeeded( Control control )
		{
			// Only controls whose handle already exists and whose type is in this list are
			// recreated. Every other control keeps its handle when reparented.
			return null != control && control.IsHandleCreated && ( control is TextBox
				|| control is TrackBar || control is MonthCalendar || control is ListView
				|| control is RichTextBox || control is DateTimePicker
				|| control is StatusBar || control is ToolBar || control is TreeView );
		}

		// Tries to recreate the handle through the control's RecreateHandle method.
		//
		private static bool ForceRecreateHandle( Control control )
		{
			try
			{
				// Just invoke the non-public method RecreateHandle with reflection.
				// 
				BindingFlags flags = BindingFlags.Instance | 
					BindingFlags.NonPublic | BindingFlags.InvokeMethod;
				control.GetType( ).InvokeMember( "RecreateHandle", flags, null, control, null );
				return true;
			}
			catch ( SecurityException )
			{ }
			catch ( MissingMethodException )
			{ }
			
			return false;
		}

		private bool OwnsControl( Control control )
		{
			// Without a form, this manager owns nothing, so every new owner closes the existing
			// dropdowns.
			if ( null == this.form )
				return false;

			// go up the control chain until there is no parent
			// and check if the owning form is our form
			for ( Form owningForm = Utilities.FindForm( control ); null != owningForm; owningForm = Utilities.GetOwner( owningForm ) )
			{
				if ( owningForm == this.form )
					return true;
			}

			// Also check all the native parents and owners of the control.
			//
			try
			{
				IntPtr highestWindow = control.Handle;

				// GWL_HWNDPARENT
				for ( IntPtr parentWindow = control.Handle; parentWindow != IntPtr.Zero; parentWindow = NativeWindowMethods.GetWindowLong( parentWindow, -8 ) )
				{
					if ( this.dropdownControl.Handle == parentWindow || this.form.Handle == parentWindow 
						|| DropDownManager.IsChildControl( dropdownControl, parentWindow ) )
						return true;

					highestWindow = parentWindow;
				}

				// GW_OWNER
				for ( IntPtr ownerWindow = highestWindow; ownerWindow != IntPtr.Zero; ownerWindow = NativeWindowMethods.GetWindowApi( ownerWindow, 4 ) )
				{
					if ( this.dropdownControl.Handle == ownerWindow || this.form.Handle == ownerWindow 
						|| DropDownManager.IsChildControl( dropdownControl, ownerWindow ) )
						return true;
				}
			}
			catch ( SecurityException )
			{
			}

			// the control doesn't refers to our dropdown form so it isn't one of our child controls
			return false;
		}

		/// <summary>
		/// For .Net form owned by unmanaged window, sets the real owner of the dropdown. 
		/// </summary>
		/// <param name="form"></param>
		private void SetUnmanagedFormOwner( Form form )
		{
			if ( this.ownersFormIsUnmanaged )
			{
				// The root ancestor of the owner becomes the native owner of the dropdown form, so
				// the form stays above that window and is minimized with it.
				IntPtr hForm = this.UnmanagedOwnersForm;

				if ( hForm != IntPtr.Zero )
				{
					try
					{
						// set the owner of the dropdown form to the owning form that is unmanaged (GWL_HWNDPARENT)
						//
                        NativeWindowMethods.SetWindowLong( form.Handle, -8, hForm );
					}
					catch ( SecurityException )
					{
					}
				}
			}
		}

        #endregion // Utility Methods

        #endregion

		#region Properties

        #region AutoCloseUpSuspended

        /// <summary>
		/// Indicates if AutoCloseUp is currently suspended.
		/// </summary>
		public static bool AutoCloseUpSuspended { get{ return DropDownManager.autoCloseUpSuspended; } }
		
		#endregion // AutoCloseUpSuspended

        #region BeginInvokeHelperForm

		private static Form BeginInvokeHelperForm
		{
			get
			{
				if ( null == DropDownManager.beginInvokeHelperForm )
					DropDownManager.beginInvokeHelperForm = new InvokeHelperForm( );

				return DropDownManager.beginInvokeHelperForm;
			}
		}

		// Private nested class that represents the helper form for invoking delegates
		//
		private class InvokeHelperForm : Form
		{
			internal InvokeHelperForm( )
			{
				// Create the handle so we can invoke delegates on this control
				//
				this.CreateHandle( );
			}
		}

        #endregion // BeginInvokeHelperForm
		
		#region DropDownResizeHandleDefaultStyle

		/// <summary>
		/// Default style of the dropdown resize handle.
		/// </summary>
		public static DropDownResizeHandleStyle DropDownResizeHandleDefaultStyle
		{
			get
			{
				return DropDownManager.dropDownResizeHandleDefaultStyle;
			}
			set
			{
				// Default is stored as None, so the stored default never itself resolves to
				// Default.
				DropDownResizeHandleStyle newValue = DropDownResizeHandleStyle.Default == value
					? DropDownResizeHandleStyle.None : value;
				DropDownManager.dropDownResizeHandleDefaultStyle = newValue;
			}
		}

		/// <summary>
		/// Returns the resolved drop down resize handle style.
		/// </summary>
		/// <param name="currentDropDownHandleStyle"></param>
		/// <returns></returns>
		public static DropDownResizeHandleStyle GetResolvedDropDownHandleStyle( DropDownResizeHandleStyle currentDropDownHandleStyle )
		{
			// Any style other than Default is returned as given. Default resolves to the static
			// default, which is never Default.
			if ( DropDownResizeHandleStyle.Default != currentDropDownHandleStyle )
				return currentDropDownHandleStyle;

			return DropDownManager.dropDownResizeHandleDefaultStyle;
		}

		#endregion // DropDownResizeHandleDefaultStyle

		#region DropDownHandleThumbImage

		internal Image DropDownHandleThumbImage
		{
			get { return this.dropDownHandleThumbImage; }
			set { this.dropDownHandleThumbImage = value; }
		}

		#endregion // DropDownHandleThumbImage

		private bool ShouldBeTopMost
		{
			get
			{
				// If the owner form is an unmanaged window, then set the .Net
				// form as topmost when the unmanaged window is topmost.
				// 
				if ( this.ownersFormIsUnmanaged )
				{
					IntPtr owner = this.UnmanagedOwnersForm;

					if ( owner != IntPtr.Zero )
					{
						try
						{
							// GWL_EXSTYLE
							IntPtr value = NativeWindowMethods.GetWindowLong( owner, -20 );

							// WS_EX_TOPMOST
                            return NativeWindowMethods.AreBitsPresent( value, 0x8 );
						}
						catch ( SecurityException )
						{
						}
					}
				}
				else if ( this.form != null )
					return IsTopMost( Utilities.GetOwner( this.form ) );

				return false;
			}
		}

		// Root window of the owner, which hosts our dropdown form.
        //
		private IntPtr UnmanagedOwnersForm
		{
			get
			{
				if ( this.owner.IsHandleCreated )
				{
					try
					{
						IntPtr hwnd = this.owner.Handle;

						// GA_ROOT
						IntPtr hForm = NativeWindowMethods.GetAncestorApi( hwnd, 2 );
						return hForm;
					}
					catch ( SecurityException ) { }
				}

				return IntPtr.Zero;
			}
		}

        #endregion Properties

		#region IMessageFilter Interface

		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.UnmanagedCode)]
		bool IMessageFilter.PreFilterMessage(ref Message msg)
		{
			// While a removal is pending, every message passes through unchanged.
			if ( this.ignoreMessageFilterMessages )
				return false;

			if (this.form == null)
				return false;

			switch (msg.Msg)
			{
				case 0x001C: // WM_ACTIVATEAPP
				case 0x0222: // WM_MDIACTIVATE
				{
					// Any activation change of the application or of an MDI child closes the
					// dropdown. The message is never eaten, so the window still handles it.
					DropDownManager.CloseDropDown(this.owner);
					return false;
				}
			}

			if (DropDownManager.autoCloseUp == false)
				return false;

			if (this.dropdownControl.IsDisposed)
				return false;

			// Messages to the dropdown, the edit control or any descendant of the dropdown are
			// never treated as outside clicks.
			if (msg.HWnd == this.dropdownControl.Handle)
				return false;

			if ( this.editControl != null && msg.HWnd == this.editControl.Handle)
				return false;

			// Don't pass messages on if the dropdown is a child
			//
			if (!this.dropdownControl.IsDisposed && IsChildControl( this.dropdownControl, msg.HWnd ) )
				return false;

			bool eatMessage = false;
			bool closeDropdown = false;
			bool isMouseEvent = false;

			// Only handle mouse events in our container chain
			//
			switch (msg.Msg)
			{
				case 0x00A1: // WM_NCLBUTTONDOWN
				case 0x00A4: // WM_NCRBUTTONDOWN
				case 0x00A7: // WM_NCMBUTTONDOWN
				case 0x0201: // WM_LBUTTONDOWN
				case 0x0204: // WM_RBUTTONDOWN
				case 0x0207: // WM_MBUTTONDOWN
					// With ignoreClicksInExclusionArea, a button press inside the exclusion area
					// is passed through without closing, for example a click on the owner's own
					// button.
					if ( this.ignoreClicksInExclusionArea
						&& this.exclusionArea.Contains( Control.MousePosition ) )
					{
						return false;
					}

					if ( msg.HWnd == this.form.Handle )
						return false;

					try
					{
						SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
						sp.Assert( );
                        
						// Support for hosting drop down control in a child window.
						// Walk up the native parents (GWL_HWNDPARENT).
						//
						IntPtr windowsHandle = msg.HWnd;
						for ( IntPtr parentWindow = msg.HWnd; parentWindow != IntPtr.Zero; parentWindow = NativeWindowMethods.GetWindowLong( parentWindow, -8 ) )
						{
							if ( this.dropdownControl.Handle == parentWindow || this.form.Handle == parentWindow 
								|| DropDownManager.IsChildControl( dropdownControl, parentWindow ) )
								return false;

							windowsHandle = parentWindow;
						}

						// Check the owners of the top-most parent too (GW_OWNER).
						//
						for ( IntPtr ownerWindow = windowsHandle; ownerWindow != IntPtr.Zero; ownerWindow = NativeWindowMethods.GetWindowApi( ownerWindow, 4 ) )
						{
							if ( this.dropdownControl.Handle == ownerWindow || this.form.Handle == ownerWindow 
								|| DropDownManager.IsChildControl( dropdownControl, ownerWindow ) )
								return false;
						}

						// A window with no native parent and the class name ComboLBox is not
						// counted as an outside click. The buffer holds 40 characters.
						if ( windowsHandle == msg.HWnd )
						{
							StringBuilder sb = new StringBuilder( 40 );
							NativeWindowMethods.GetClassName( msg.HWnd, sb, sb.Capacity );
							string cname = sb.ToString( ).Trim( );
							if ( "ComboLBox" == cname )
								return false;
						}

						System.Security.CodeAccessPermission.RevertAssert();
					}
					catch ( SecurityException )
					{
					}

					// Reaching this point means the press was outside the dropdown, so it closes
					// the dropdown. Whether the message is eaten follows the manager's setting
					// unless a handler changes it.
					isMouseEvent = true;

					closeDropdown = true;

					eatMessage = this.eatMouseMessageOnAutoCloseup;
					break;

				case 0x0112: // WM_SYSCOMMAND
					// Only a close command counts. It closes the dropdown only when the window
					// receiving it is the owner form or one of its parent forms.
					if ( 0xF020 == (int)msg.WParam ) // SC_CLOSE
					{
						Form frmOwner = this.ownerform is Form 
							? (Form)this.ownerform 
							: null == this.ownerform ? null : this.ownerform.FindForm( );
						Control clickedControl = Control.FromHandle( msg.HWnd );

						// Find the chain of owners of which number one is the one on which
						// the sys command message came in.
						//
						for ( ; null != frmOwner && !closeDropdown; frmOwner = frmOwner.ParentForm )
						{
							if ( frmOwner == clickedControl )
								closeDropdown = true;
						}
					}
					break;
			}

			if ( closeDropdown )
			{
				if (DropDownManager.autoCloseUpSuspended == true)
				{
					// While suspended, the click does not close the dropdown. Only its screen
					// position is stored, for ResumeAutoCloseUp to return, and the message is
					// passed through.
					DropDownManager.pendingCloseUpLocation = Control.MousePosition;							
					eatMessage = false;
				}
				else
				{
					// We will use owner if we do not find a parent.
					Control closeOwner = this.owner;

					// Loop the previous managers to find all the dropdowns that are not
					// a parent of the current form containing the new drop down.
					//
					DropDownManager manager = this.previousManager;
					Point ddPoint = Control.MousePosition;
					bool eatsetting = this.eatMouseMessageOnAutoCloseup;
					Control containingContainer = null != DropDownManager.currentManager 
						? DropDownManager.FindContainer( DropDownManager.currentManager.owner ) : null;

					// Parent dropdowns are closed as well, going down the chain, until the click
					// falls inside one, inside an exclusion area that ignores clicks, or in a
					// different container chain. The lowest manager reached becomes the owner
					// passed to CloseDropDown.
					for ( ; manager != null; manager = manager.previousManager )
					{
						// If the controls don't belong to the same containers chain, then
						// we need to stop.
						//
						if ( null != containingContainer && containingContainer != manager.form )
							break;

						containingContainer = DropDownManager.FindContainer( manager.owner );

						if (manager.GetDropDownRect().Contains(ddPoint))
							break;

						if ( manager.GetExclusionRect( ).Contains( ddPoint ) && manager.ignoreClicksInExclusionArea )
							break;

						if ( null != manager.autoCloseUpHandler )
						{
							// An auto close-up handler on a parent manager replaces this manager's
							// handler and its eat setting. The replacement is stored in the field
							// and stays in effect afterwards.
							this.autoCloseUpHandler = manager.autoCloseUpHandler;
							eatsetting = manager.eatMouseMessageOnAutoCloseup;
						}
						
						closeOwner = manager.owner;
					}

					// Notify the auto-closeup handler.
					//
					if ( isMouseEvent && null != this.autoCloseUpHandler )
					{
						Control ctrl = Utilities.ControlFromHandle( msg.HWnd );
						if ( null == ctrl )
							ctrl = Utilities.ControlFromChildHandle( msg.HWnd );

						bool isNonClientAreaMessage = false;
						switch ( msg.Msg )
						{
							case 0x00A1: // WM_NCLBUTTONDOWN
							case 0x00A4: // WM_NCRBUTTONDOWN
							case 0x00A7: // WM_NCMBUTTONDOWN
								isNonClientAreaMessage = true;
								break;
						}

						MouseButtons mouseButton = MouseButtons.None;
						switch ( msg.Msg )
						{
							case 0x00A7: // WM_NCMBUTTONDOWN
							case 0x0207: // WM_MBUTTONDOWN
								mouseButton = MouseButtons.Middle;
								break;
							case 0x00A1: // WM_NCLBUTTONDOWN
							case 0x0201: // WM_LBUTTONDOWN
								mouseButton = MouseButtons.Left;
								break;
							case 0x00A4: // WM_NCRBUTTONDOWN
							case 0x0204: // WM_RBUTTONDOWN
								mouseButton = MouseButtons.Right;
								break;
						}

						AutoCloseUpInfo acuInfo = new AutoCloseUpInfo( ctrl, isNonClientAreaMessage, mouseButton );
						acuInfo.EatMouseMessage = eatsetting;
						this.autoCloseUpHandler( acuInfo );

						// The handler may change whether the click is eaten, and its choice is
						// what is returned.
						eatMessage = acuInfo.EatMouseMessage;
					}

					DropDownManager.CloseDropDown( closeOwner );
				}
			}

			return eatMessage;
		}

		// Adds the space for the dropdown resize handle to the dropdown size.
		//
		private static Size AdjustDropDownRectForResizeHandle( IDropDownResizeHandleOwner dropDownResizeHandleOwner, Size dropDownSizeWithoutResizeHandle )
		{
			if ( null == dropDownResizeHandleOwner )
				return dropDownSizeWithoutResizeHandle;

			Size retVal;

			// A preferred size replaces the requested size entirely after scaling, and no handle
			// height is added. Without one, 11 pixels are added for the grip, for example a height
			// of 200 becomes 211, unless the style is None.
			if ( dropDownResizeHandleOwner.PreferredDropDownSize.IsEmpty )
			{
				if ( DropDownResizeHandleStyle.None != dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved )
				{
					// Add some space for the drop down resize handle.
					// 
					retVal = dropDownSizeWithoutResizeHandle;
					retVal.Height += DropDownManager.DROPDOWN_RESIZE_HANDLE_HEIGHT;
				}
				else
				{
					return dropDownSizeWithoutResizeHandle;
				}
			}
			else
			{
				// Honor the size of the dropdown specified through PreferredDropDownSize.
				//
				Size scaledSize = dropDownResizeHandleOwner.GetScaledSize( dropDownResizeHandleOwner.PreferredDropDownSize, false );
				retVal = scaledSize;
			}

			return retVal;
		}

		#endregion //IMessageFilter Interface

		#region TopLevelControlCloseDropDown

		internal static bool ControlContainsCurrentOpenDropDownManager( Control control )
		{
			if ( null != DropDownManager.currentManager && DropDownManager.currentManager.droppedDown )
			{
				Control ctrl = DropDownManager.currentManager.owner;
				
				// The walk follows owners for owned forms and parents for everything else, up from
				// the current owner. It returns true when the given control is reached.
				while ( null != ctrl )
				{
					if ( ctrl == control )
						return true;

					IOwnedForm owned = ctrl as IOwnedForm;
					if ( null != owned )
						ctrl = owned.Owner;
					else
						ctrl = Utilities.GetParent( ctrl );
				}
			}

			return false;
		}

		#endregion // TopLevelControlCloseDropDown

		#region DropDownFormBase

		/// <summary>
		/// Used to create the form when the control isn't contained in a native form.
		/// </summary>
		public class DropDownFormBase : Form, IOwnedForm
		{
			#region Member Variables

			private DropDownManager dropDownManager;

			private Form formWithActivation;

			#endregion Member Variables
		
			#region Constructor

			/// <summary>
			/// Creates a new instance of DropDownFormBase
			/// </summary>
			/// <param name="dropDownManager"></param>
			public DropDownFormBase( DropDownManager dropDownManager )
			{
				this.dropDownManager = dropDownManager;
			}

			#endregion // Constructor

			#region Base Class Overrides

			#region Dispose

			/// <summary>
			/// Releases the resources used by the form.
			/// </summary>
			/// <param name="disposing"></param>
			protected override void Dispose( bool disposing )
			{
				// The activation handlers are unhooked before the base dispose. The manager
				// reference is cleared last, because IOwnedForm.Owner reads it.
				this.UnhookFormWithActivation( );

				base.Dispose( disposing );

				this.dropDownManager = null;
			}

			#endregion Dispose

			#region IOwnedForm.Owner

			Control IOwnedForm.Owner 
			{
				get
				{
					return this.dropDownManager.owner;
				}
			}

			#endregion IOwnedForm.Owner

			#region OnDeactivate

			/// <summary>
			/// Closes the dropdown after the form is deactivated.
			/// </summary>
			/// <param name="e"></param>
			protected override void OnDeactivate(EventArgs e)
			{
				base.OnDeactivate (e);

				// Don't close up the dropdown if the control is disposed or is in the process
				// of being disposed. Instead of immediately closing it up, delay the close up.
				// 
				if ( null != this.dropDownManager && ! this.TopMost 
					&& ! DropDownManager.AutoCloseUpSuspended && ! this.IsDisposed && ! this.Disposing && this.IsHandleCreated )
					this.BeginInvoke( new MethodInvoker( this.DelayedCloseOnDeactivate ) );
			}

			#endregion OnDeactivate

			#region ProcessDialogKey

			/// <summary>
			/// Ignores the Alt+F4 key and passes the rest onto the base implementation.
			/// </summary>
			/// <param name="keyData"></param>
			/// <returns></returns>
			[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
			protected override bool ProcessDialogKey(Keys keyData)
			{
				// If the Alt+F4 key combination is pressed, don't pass it along
				// to the base so it doesn't close the form.
				if(keyData == (Keys.Alt |Keys.F4))
					return true;

				// If the key isn't the Alt+F4, then go ahead with the base.
				return base.ProcessDialogKey(keyData);
			}

			#endregion //ProcessDialogKey

			#region OnResize

			/// <summary>
			/// Applies the rounded corners to the form's region.
			/// </summary>
			/// <param name="e"></param>
			protected override void OnResize(EventArgs e)
			{
				base.OnResize (e);

				// Check for RoundedCorners being None first. Otherwise creating a new region
				// is more expensive.
				//
				if ( null != this.dropDownManager && Corners.None != this.dropDownManager.roundedCorners )
				{
					Corners roundedCorners = this.dropDownManager.roundedCorners;
					Size pointSize = new Size(1, 1);

					Point offset = Point.Empty;

					// The region starts as the whole form, and one pixel is cut from each corner
					// selected in roundedCorners. For a 100x50 form, the bottom right cut is the
					// pixel at (99, 49).
					Region r = new Region( new Rectangle( offset, this.Size ) );

					int newPintY = offset.Y + this.Height;

					int newPoxX = offset.X + this.Width;

					// top left
					//
					if ((roundedCorners & Corners.TopLeft) == Corners.TopLeft)
						r.Exclude(new Rectangle( offset, pointSize ));

					// bottom left
					//
					if ((roundedCorners & Corners.BottomLeft) == Corners.BottomLeft)
					{
						Point clipOfs = new Point(offset.X, newPintY - 1);
						r.Exclude(new Rectangle( clipOfs, pointSize ));
					}

					// bottom right
					//
					if ((roundedCorners & Corners.BottomRight) == Corners.BottomRight)
					{
						Point clipOfs = new Point(newPoxX - 1, newPintY - 1);
						r.Exclude(new Rectangle( clipOfs, pointSize ));
					}

					// top right
					//
					if ((roundedCorners & Corners.TopRight) == Corners.TopRight)
					{
						Point clipOfs = new Point(newPoxX - 1, offset.Y);
						r.Exclude(new Rectangle( clipOfs, pointSize ));
					}

					// Finally, set the form's region.
					//
					try
					{
						// The region assignment may be denied in partial trust, and the form then
						// keeps square corners.
						this.Region = r;
					}
					catch ( System.Security.SecurityException ) { }
				}
			}

			#endregion OnResize

			#region IsFullTrust

			/// <summary>
			/// Indicates whether the form is used in full trust.
			/// </summary>
			protected internal virtual bool IsFullTrust
			{
				get
				{
					// Base forms report partial trust. Only DropDownForm overrides this to true,
					// and Close and InitializeMinimumSize branch on this value.
					return false;
				}
			}

			#endregion // IsFullTrust

			#endregion Base Class Overrides

			#region DropDownManager

			internal IDropDownResizeHandleOwner GetDropDownResizeHandleOwner( )
			{
				return this.dropDownManager.dropDownResizeHandleOwner;
			}

			/// <summary>
			/// Returns the dropdown manager that displays this form.
			/// </summary>
			protected DropDownManager DropDownManager
			{
				get
				{
					return this.dropDownManager;
				}
			}

			#endregion // DropDownManager

			// Don't close up the dropdown immediately upon getting deactivated. Some unmanaged
			// code is triggering WM_ACTIVATE messages. Rather close the dropdown delayed.
			//
			#region OnFormWithActivationEventHandlers

			/// <summary>
			/// Delayed close-up delegate.
			/// </summary>
			private void DelayedCloseOnDeactivate( )
			{
				if ( null == this.dropDownManager )
					return;

				if ( null == this.dropDownManager.form )
					return;

				if ( DropDownManager.suspendCloseOnDeactivate )
					return;

				try
				{
					// If this form or one of its child forms is the active one, close the
					// dropdown when that form gets deactivated instead.
					// 
					Form activeForm = Utilities.ActiveForm;
					Form tmpForm = activeForm;

					// If the newly active form is owned by this dropdown form, closing waits until
					// that form is deactivated instead. Only one such form is tracked at a time.
					for ( ; null != activeForm; activeForm = activeForm.Owner )
					{
						if ( activeForm == this )
						{
							this.formWithActivation = tmpForm;
							this.formWithActivation.Deactivate += new EventHandler( this.OnFormWithActivationDeactivate );
							this.formWithActivation.Disposed += new EventHandler( this.OnFormWithActivationDisposed );
							return;
						}
					}

					// Activation that moved to a form related to the dropdown control also keeps
					// the dropdown open.
					if ( Utilities.IsActiveFormRelated( this.dropDownManager.dropdownControl ) )
						return;
				}
				catch
				{
				}
				finally
				{
					System.Diagnostics.Debug.IndentLevel--;
				}

				DropDownManager.CloseDropDown( this.dropDownManager.owner );
			}

			private void OnFormWithActivationDeactivate( object sender, EventArgs e )
			{
				if ( null == this.formWithActivation )
					return;

				this.UnhookFormWithActivation( );

				// The tracked form is unhooked first, then the same delayed check runs again, so a
				// chain of owned forms is followed one step per deactivation.
				if ( null != this.dropDownManager && ! this.TopMost )
					this.BeginInvoke( new MethodInvoker( this.DelayedCloseOnDeactivate ) );
			}

			private void OnFormWithActivationDisposed( object sender, EventArgs e )
			{
				this.UnhookFormWithActivation( );
			}

			private void UnhookFormWithActivation( )
			{
				if ( null == this.formWithActivation )
					return;

				// Unhook the delegates used to perform close up action when the form gets deactivated.
				//
				this.formWithActivation.Deactivate -= new EventHandler( this.OnFormWithActivationDeactivate );
				this.formWithActivation.Disposed -= new EventHandler( this.OnFormWithActivationDisposed );
				this.formWithActivation = null;
			}

			#endregion // OnFormWithActivationEventHandlers
		}

		#endregion // DropDownFormBase

		#region DropDownForm

		/// <summary>
		/// Form used to wrap the dropdown
		/// </summary>
		public class DropDownForm : DropDownFormBase
		{
			#region Constructor

			/// <summary>
			/// Creates a new instance of DropDownForm
			/// </summary>
			/// <param name="dropDownManager"></param>
			public DropDownForm( DropDownManager dropDownManager ) : base( dropDownManager )
			{
			}

			#endregion // Constructor

			#region Base Class overrides

			#region WndProc

			/// <summary>
			/// Processes the window messages of the dropdown form.
			/// </summary>
			/// <param name="message"></param>
			[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
			protected override void WndProc(ref Message message) 
			{
				// The dropdown form answers a mouse activation with no-activate, so clicking
				// inside it never takes activation from the owner form. The owner's title bar
				// stays active and its Deactivate handler does not fire for clicks inside the
				// dropdown.
				if (0x0021 == message.Msg) // WM_MOUSEACTIVATE
				{
					// MA_NOACTIVATE
					message.Result = (System.IntPtr)3;
					return;
				}
				else if ( 0x0024 == message.Msg ) // WM_GETMINMAXINFO
				{
					// The base handler fills in the default tracking sizes first. Only the minimum
					// tracking size is then lowered to 1x1, so the form can be sized smaller than
					// the system minimum for a window, for example a dropdown only 20 pixels high.
					base.WndProc(ref message);

					NativeWindowMethods.MINMAXINFO info = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure( message.LParam, typeof(NativeWindowMethods.MINMAXINFO) );
					info.ptMinTrackSize = new NativeWindowMethods.POINT( 1, 1 );	
					Marshal.StructureToPtr( info, message.LParam, true );
					message.Result = IntPtr.Zero;

					return;
				}
				else if ( 0x0083 == message.Msg ) // WM_NCCALCSIZE
				{
					// stop things from being drawn off somewhere - easiest way
					//
					if (message.WParam.ToInt64() == 1 
						&& this.WindowState != FormWindowState.Minimized)
					{
						// The rectangles are copied before the base handler runs and written back
						// afterwards. Whatever non-client area the base computes is discarded, so
						// the client area stays equal to the whole window rectangle of the
						// borderless form.
						NativeWindowMethods.NCCALCSIZE_PARAMS p = (NativeWindowMethods.NCCALCSIZE_PARAMS)message.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
						base.WndProc( ref message );
						System.Runtime.InteropServices.Marshal.StructureToPtr(p, message.LParam, false);
						return;
					}
				}
				else if ( 0x020A == message.Msg ) // WM_MOUSEWHEEL
				{
					// Forward the mouse wheel to the owner of the dropdown.
					// 
					Control control = this.DropDownManager.owner;
					if ( null != control )
					{
						// Mouse wheel messages are sent to the owner control and not handled by
						// the dropdown form. The owner's result is returned as this message's
						// result.
						message.Result = NativeWindowMethods.SendMessageApi( control.Handle, message.Msg, message.WParam, message.LParam );
						return;
					}
				}
				else
					base.WndProc(ref message);
			}

			#endregion // WndProc

			#region CreateParams

			/// <summary>
			/// Returns the creation parameters of the dropdown form.
			/// </summary>
			protected override CreateParams CreateParams
			{
				[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
				get
				{
					CreateParams result = base.CreateParams;

					// The save-bits class style and the tool window extended style are added to
					// the base creation parameters. The tool window style keeps the window out of
					// the Alt+Tab list, in addition to ShowInTaskbar being false.
					result.ClassStyle |= 0x0800; // CS_SAVEBITS
					result.ExStyle |= 0x00000080; // WS_EX_TOOLWINDOW

					// The popup style makes the dropdown a popup window: under Mono's X11 driver a
					// popup without a caption is created override-redirect, so no window manager
					// frames it as a top-level window.
					result.Style |= unchecked( (int)NativeWindowMethods.WindowStyle.WS_POPUP );

					return result;    
				}
			}

			#endregion // CreateParams

			#endregion Base Class overrides

			#region IsFullTrust

			/// <summary>
			/// Indicates whether the form is used in full trust.
			/// </summary>
			internal protected override bool IsFullTrust
			{
				get
				{
					// This form is created only when unmanaged code permission was verified (see
					// CreateDropDownForm), so it reports full trust.
					return true;
				}
			}

			#endregion // IsFullTrust
		}

		#endregion // DropDownForm
	}
}
