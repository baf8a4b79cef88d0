using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region KeyEventType

	/// <summary>
	/// Distinguishes down from up in a key hook notification.
	/// </summary>
	internal enum KeyEventType
	{
		KeyDown,
		KeyUp
	}

	#endregion KeyEventType

	#region KeyHookEventHandler

	/// <summary>
	/// Signature for key hook notifications, carrying KeyHookEventArgs.
	/// </summary>
	internal delegate void KeyHookEventHandler( object sender, KeyHookEventArgs e );

	#endregion KeyHookEventHandler

	#region KeyHookEventArgs

	/// <summary>
	/// The data of a keyboard hook notification: the key with its modifiers, whether it went down or up, and whether a listener handled it.
	/// </summary>
	internal class KeyHookEventArgs : KeyEventArgs
	{
		private KeyEventType eventType;
		private int hookCode;

		internal KeyHookEventArgs( int hookCode, Keys keyData, KeyEventType eventType ) : base( keyData )
		{
			this.hookCode = hookCode;
			this.eventType = eventType;
		}

		internal KeyEventType EventType
		{
			get { return this.eventType; }
		}

		internal int HookCode
		{
			get { return this.hookCode; }
		}
	}

	#endregion KeyHookEventArgs

	#region KeyboardHookManager

	/// <summary>
	/// Installs one keyboard hook on the UI thread while anyone listens to <see cref="KeyHook"/>, and raises the event for each key.
	/// </summary>
	internal static class KeyboardHookManager
	{
		private const int WH_KEYBOARD = 2;

		private static KeyHookEventHandler keyHook;
		private static IntPtr hookHandle = IntPtr.Zero;

		// Held so the collector leaves the callback alone while the hook is installed.
		private static NativeWindowMethods.HookProc hookProc;

		/// <summary>
		/// Raised for each key pressed or released on the thread; a listener that sets Handled keeps the key from its window.
		/// </summary>
		internal static event KeyHookEventHandler KeyHook
		{
			add
			{
				keyHook = (KeyHookEventHandler)Delegate.Combine( keyHook, value );

				if ( null != keyHook && IntPtr.Zero == hookHandle )
				{
					hookProc = new NativeWindowMethods.HookProc( OnHook );
					hookHandle = NativeWindowMethods.SetWindowsHookEx( WH_KEYBOARD, hookProc, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi() );
				}
			}
			remove
			{
				keyHook = (KeyHookEventHandler)Delegate.Remove( keyHook, value );

				if ( null == keyHook && IntPtr.Zero != hookHandle )
				{
					NativeWindowMethods.UnhookWindowsHookEx( hookHandle );
					hookHandle = IntPtr.Zero;
					hookProc = null;
				}
			}
		}

		/// <summary>
		/// Raises <see cref="KeyHook"/> for a key; returns true when a listener handled it.
		/// </summary>
		internal static bool OnKey( int hookCode, Keys keyData, KeyEventType eventType )
		{
			KeyHookEventHandler handler = keyHook;

			if ( null == handler )
				return false;

			KeyHookEventArgs e = new KeyHookEventArgs( hookCode, keyData, eventType );
			handler( null, e );
			return e.Handled;
		}

		private static IntPtr OnHook( int code, IntPtr wParam, IntPtr lParam )
		{
			if ( code >= 0 )
			{
				// Bit 31 of the key data is set while the key is being released.
				KeyEventType eventType = ( lParam.ToInt64() & 0x80000000L ) != 0 ? KeyEventType.KeyUp : KeyEventType.KeyDown;
				Keys keyData = (Keys)wParam.ToInt32() | Control.ModifierKeys;

				if ( OnKey( WH_KEYBOARD, keyData, eventType ) )
					return new IntPtr( 1 );
			}

			return NativeWindowMethods.CallNextHookEx( hookHandle, code, wParam, lParam );
		}
	}

	#endregion KeyboardHookManager
}
