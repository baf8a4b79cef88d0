#region Using directives

using Infragistics.Shared;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;

#endregion

namespace Infragistics.Win.UltraWinStatusBar
{
	#region KeyStateInfo
	/// <summary>
	/// Settings for one lock-key indicator. Every change to a setting is raised through
	/// NotifyPropChange.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class KeyStateInfo : SubObjectBase
	{
		#region Private Variables

		private KeyStateDisplayStyle displayStyle = KeyStateDisplayStyle.ChangeText;
		private string onText = string.Empty;
		private string offText = string.Empty;
		private KeyState key = KeyState.NumLock;
		private bool toggled;

		#endregion // Private Variables

		#region Constants

		/// <summary>
		/// These are the default indicator texts, used when OnText or OffText is left empty.
		/// </summary>
		internal const string ScrollLockEnabled = "SCRL";
		internal const string CapsLockEnabled = "CAPS";
		internal const string InsertLockEnabled = "INS";
		internal const string NumLockEnabled = "NUM";
		internal const string InsertLockDisabled = "OVR";
		internal const string KanaEnabled = "KANA";

		private const KeyStateDisplayStyle KeyStateDisplayStyleDefault = KeyStateDisplayStyle.ChangeText;
		private const KeyState KeyDefault = KeyState.NumLock;

		#endregion // Constants

		#region Constructor

		public KeyStateInfo()
			: base()
		{
		}

		#endregion // Constructor

		#region Display Style

		/// <summary>
		/// Determines if the text should be changed when toggled.
		/// </summary>
		[LocalizedDescription("LD_KeyStateInfo_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(KeyStateDisplayStyle.ChangeText)]
        public KeyStateDisplayStyle DisplayStyle
		{
			get
			{
				return displayStyle;
			}
			set
			{
				// The value is compared before validation, so setting the current value again
				// never throws and never notifies.
				if (this.displayStyle == value)
					return;

				if ( !Enum.IsDefined( typeof( KeyStateDisplayStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( KeyStateDisplayStyle ) );

				this.displayStyle = value;
				this.NotifyPropChange( (Enum)StatusBarPropertyIds.DisplayStyle );
			}
		}

		#endregion // Display Style

		#region Toggled

		/// <summary>
		/// Indicates if the key is checked.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Toggled
		{
			get
			{
				return this.toggled;
			}
			set
			{
				if (this.toggled == value)
					return;

				this.toggled = value;
				this.NotifyPropChange((Enum)StatusBarPropertyIds.KeyStateToggled);
			}
		}

		#endregion // Toggled

		#region Key

		/// <summary>
		/// Indicates what key is being checked.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid key types are: NumLock, ScrollLock, CapsLock, InsertMode and Kana.</p>
		/// </remarks>
		/// <seealso cref="DisplayStyle"/>
		/// <seealso cref="OnText"/>
		/// <seealso cref="OffText"/>
		[LocalizedDescription("LD_KeyStateInfo_P_Key")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(KeyState.NumLock)]
        public KeyState Key
		{
			get
			{
				return this.key;
			}
			set
			{
				if (this.key == value)
					return;
        
				// Only defined KeyState values are accepted. An undefined cast value throws
				// InvalidEnumArgumentException.
				if ( !Enum.IsDefined( typeof( KeyState ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( KeyState ) );

				this.key = value;
				this.NotifyPropChange((Enum)StatusBarPropertyIds.Key);
			}
		}

		#endregion // Key

		#region OnText

		/// <summary>
		/// Indicates the text in the "on" state.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string OnTextResolved
		{
			// An empty OnText falls back to a default text chosen by the key. NumLock and any
			// unlisted key give "NUM".
			get
			{
				if ( this.onText.Length > 0 )
					return this.onText;
				else
				{
					switch ( this.key )
					{
						case KeyState.InsertMode: return InsertLockEnabled;
						case KeyState.CapsLock: return CapsLockEnabled;
						case KeyState.ScrollLock: return ScrollLockEnabled;
						case KeyState.Kana: return KeyStateInfo.KanaEnabled;
						case KeyState.NumLock:
						default: return NumLockEnabled;
					}
				}
			}
		}
		/// <summary>
		/// Indicates the text in the "on" state.
		/// </summary>
		[LocalizedDescription("LD_KeyStateInfo_P_OnText")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
        public string OnText
		{
			get
			{
				return this.onText;
			}
			set
			{
				// Null is stored as an empty string, so onText is never null and the Length and
				// Equals calls cannot fail.
				value = (null == value) ? string.Empty : value;

				if (this.onText.Equals(value))
					return;

				this.onText = value;
				this.NotifyPropChange((Enum)StatusBarPropertyIds.OnText);
			}
		}

		#endregion // OnText

		#region OffText

		/// <summary>
		/// Indicates the text in the "off" state.
		/// </summary>
		[LocalizedDescription("LD_KeyStateInfo_P_OffText")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
        public string OffText
		{
			get
			{
				return this.offText;
			}
			set
			{
				// Null is normalised to an empty string in the same way as for OnText.
				value = (null == value) ? string.Empty : value;

				if (this.offText.Equals(value))
					return;

				this.offText = value;
				this.NotifyPropChange((Enum)StatusBarPropertyIds.OffText);
			}
		}
		/// <summary>
		/// Indicates the text in the "Off" state.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string OffTextResolved
		{
			// When OffText is empty, only InsertMode has a fallback, which is "OVR". Every other
			// key gives an empty string, so its indicator shows no text when off.
			get
			{
				if (this.offText.Length > 0)
					return this.offText;
				else
				{
					switch (this.key)
					{
						case KeyState.CapsLock:
						case KeyState.Kana:
						case KeyState.NumLock:
						case KeyState.ScrollLock:
							return string.Empty;
						case KeyState.InsertMode: return InsertLockDisabled;
					}
				}

				return string.Empty;
			}
		}

		#endregion // OffText

		#region Methods

		/// <summary>
		/// Returns true if any property is non-default.
		/// </summary>
		public bool ShouldSerialize()
		{
			// These checks must match the defaults that Reset restores and the DefaultValue
			// attributes; otherwise designer serialization and reset will disagree.
			return DisplayStyle != KeyStateDisplayStyle.ChangeText ||
				Key != KeyState.NumLock ||
				!"".Equals(OnText) ||
				!"".Equals(OffText);

		}

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void Reset()
		{
			// Each setter skips properties that already hold the default. Only properties that
			// actually change raise a notification.
			this.DisplayStyle = KeyStateDisplayStyle.ChangeText;
			this.Key = KeyState.NumLock;
			this.OnText = string.Empty;
			this.OffText = string.Empty;
		}

		/// <summary>
		/// Returns a string representation of the key state object.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			return string.Format("KeyStateInfo [{0}], Display Style = {1}", this.Key, this.DisplayStyle);
		}

		#endregion // Methods
	}

	#endregion // KeyStateInfo

	#region KeyStateManager
	/// <summary>
	/// Keeps track of key state info.
	/// </summary>
    internal class KeyStateManager : DisposableObject, IMessageFilter
    {
		#region Private Variables

		/// <summary>
		/// A process-wide singleton. It exists only while at least one KeyStateChanged handler is
		/// attached.
		/// </summary>
		private	static	KeyStateManager		keyManager;
		private	static	KeyStateChangedEventHandler	keyStateChanged;
		private			byte[]				oldState;
		private			byte[]				newState;
		private			EventHandler		timeElapsedHandler;

		#endregion // Private Variables

		#region Constants

		private const int WM_KEYDOWN = 0x0100;

		private const int WM_ACTIVATEAPP = 0x001C;

		#endregion // Constants

		#region GetKeyState

		// Operations on the keyboard state are synchronized.
		/// <summary>
		/// Returns key state information from the underlying Windows subsystem.
		/// </summary>
		/// <param name="vKey">Key identifier</param>
		/// <returns>True/False depending on the current state of the key</returns>
		public static bool GetKeyState(KeyState vKey)
		{
			// The lock uses the type object, the same one taken by the handler add and remove
			// paths and the state refresh, so all of them are serialized.
			lock(typeof(KeyStateManager))
			{
				try
				{
					return KeyStateManager.InternalGetKeyState(vKey);
				}
				catch
				{
					
					// Any failure while querying the key is reported as "not toggled" instead of
					// being thrown.
					return false;
				}
			}
		}

		private static bool InternalGetKeyState(KeyState key)
		{
			short state = NativeWindowMethods.GetKeyState((int)key);

			// Bit 0 of the returned value is the toggle state, which is set when the lock is on.
			// For example, a return value of 1 means on, and 0 means off.
			bool result = (state & 1) == 1;

			return result;
		}

		#endregion // GetKeyState
	
		#region Constructor/Destructor

		/// <summary>
		/// The two 256-byte buffers hold one byte per virtual-key code. They are compared to detect
		/// changes in the lock keys.
		/// </summary>
		private KeyStateManager() : base()
		{
			this.oldState = new byte[256];
			this.oldState.Initialize();

			this.newState = new byte[256];
			this.newState.Initialize();

			// A failure while hooking up is swallowed, so the manager can exist without receiving
			// messages or timer polls.
			try 
			{
				this.GetKeyboardState();

				// The key state only needs to be polled on the timer when
				// there is no active form, so don't attach the handler until
				// it is needed.
				//
				if (Form.ActiveForm == null)
					TimerManager.TimeElapsed += this.TimeElapsedHandler;

				Application.AddMessageFilter(this);
				DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler(this.OnApplicationActivationChanged);
			}
			catch 
			{
				
			}
		}

		/// <summary>
		/// The finalizer calls Dispose, and OnDispose suppresses finalization so the cleanup runs
		/// only once.
		/// </summary>
		~KeyStateManager()
		{
            this.Dispose();
		}

		protected override void OnDispose()
		{
			GC.SuppressFinalize( this );

			// The timer handler is detached only if it was ever created, because
			// TimeElapsedHandler creates it lazily.
			if ( this.timeElapsedHandler != null )
			{
				TimerManager.TimeElapsed -= this.timeElapsedHandler;
				this.timeElapsedHandler = null;
			}

			try
			{
				DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler(this.OnApplicationActivationChanged);
				Application.RemoveMessageFilter(this);
			}
			catch
			{
			}

			base.Dispose();
		}

		#endregion // Constructor/Destructor

		#region Events

		#region KeyStateChanged

		/// <summary>
		/// Event fired when a keystate has changed
		/// </summary>
		internal static event KeyStateChangedEventHandler KeyStateChanged
		{
			add			
			{
				AddEventHandler( value );
			}

			remove		
			{
				RemoveEventHandler( value );
			}
		}

		#endregion // KeyStateChanged

		#region AddEventHandler

		/// <summary>
		/// The first handler creates the manager, and it does so under the same lock that guards
		/// the delegate field.
		/// </summary>
		private static void AddEventHandler( KeyStateChangedEventHandler handler )
		{
			lock(typeof(KeyStateManager))
			{
				if ( null == keyStateChanged )
				{
					keyStateChanged = handler;
					keyManager = new KeyStateManager();
				}
				else
					keyStateChanged += handler;
			}
		}

		#endregion // AddEventHandler
        
		#region RemoveEventHandler

		private static void RemoveEventHandler( KeyStateChangedEventHandler handler )
		{
			lock(typeof(KeyStateManager))
			{
				if ( null != keyStateChanged )
				{
					keyStateChanged -= handler;
				}

				// Removing the last handler disposes the singleton, which unhooks the message
				// filter and the timer. A later add then builds a fresh manager.
				if ( null == keyStateChanged && null != keyManager  )
				{
					keyManager.Dispose();
					keyManager = null;
				}
			}
		}

		#endregion // RemoveEventHandler

		#endregion //Events

		#region Methods

		#region PreFilterMessage

		bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message msg)
		{
            // We don't need this event to fire all the time, only when specific keys are pressed
			if (msg.Msg == KeyStateManager.WM_KEYDOWN)
			{
				int param = (int)msg.WParam;
                
				// Only the low 16 bits of wParam are used to get the key code.
				switch (unchecked((Keys)(0x0000FFFF & param)))
				{
					case Keys.Capital:
                    case Keys.Insert:
					case Keys.KanaMode:
					case Keys.NumLock:
					case Keys.Scroll:
						// A refresh runs only for the five lock or mode keys. Other keys pass
						// through without touching the state.
						GetKeyboardState();
						break;
				}
			}

			// Returning false passes the message along to further filters,
			// true discards it.
			return false;
		}

		#endregion // PreFilterMessage

		#region OnApplicationActivationChanged

		private void OnApplicationActivationChanged(object sender, DropDownManager.ActivationChangedEventArgs e)
		{
			// When the application loses activation (HwndActivated is zero), the manager starts
			// timer polling, because key messages no longer reach this filter. When it is
			// activated again, polling stops.
			if (KeyStateManager.WM_ACTIVATEAPP == e.HookCode && !this.Disposed)
			{
				if (e.HwndActivated == IntPtr.Zero)
					TimerManager.TimeElapsed += this.TimeElapsedHandler;
				else
					TimerManager.TimeElapsed -= this.TimeElapsedHandler;
			}
		}

		#endregion // OnApplicationActivationChanged

		#region TimeElapsedHandler

		private EventHandler TimeElapsedHandler
		{
			get
			{
				if (this.timeElapsedHandler == null)
					this.timeElapsedHandler = new EventHandler(this.OnTimeElapsed);

				return this.timeElapsedHandler;
			}
		}

		#endregion // TimeElapsedHandler

		#region OnTimeElapsed

		private void OnTimeElapsed(object sender, EventArgs e)
		{
			try
			{
				// GetKeyboardState requires unmanaged code permission
				// so assert it first.
				//
				SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				// The assert is made only when permitted. GetKeyboardState is still attempted
				// either way, and failures are swallowed.
				if (Utilities.CanAssert)
					securityPermission.Assert();

				this.GetKeyboardState();

				CodeAccessPermission.RevertAssert();
			}
			catch {}
		}

		#endregion // OnTimeElapsed

		#region GetKeyboardState

		/// <summary>
		/// The buffers are swapped before each read, so oldState always holds the previous sample.
		/// Change events are raised while the lock is held.
		/// </summary>
		private void GetKeyboardState()
		{
			// We need to lock our static cache objects against the call from multiple threads
			lock(typeof(KeyStateManager))
			{
				// cache the existing oldState
				this.newState.CopyTo(this.oldState, 0);

                // We don't need to call GetKeyboardState unless there is an active
                // form. We can just call the GetKeyState on the key to return all
                // that information.
                //
                if (Form.ActiveForm != null)
                {
                    //set new state
                    int temp = NativeWindowMethods.GetKeyboardState(this.newState);
                }
                else
                {
                    // With no active form, only the five tracked keys are refreshed one at a time.
                    // The indexes 20, 45, 21, 144 and 145 match Keys.Capital, Insert, KanaMode,
                    // NumLock and Scroll.
                    this.newState[20] = (byte)NativeWindowMethods.GetKeyState(20);
                    this.newState[45] = (byte)NativeWindowMethods.GetKeyState(45);
                    this.newState[21] = (byte)NativeWindowMethods.GetKeyState(21);
                    this.newState[144] = (byte)NativeWindowMethods.GetKeyState(144);
                    this.newState[145] = (byte)NativeWindowMethods.GetKeyState(145);
                }

				// compare each interesting key state to the old
				if (keyStateChanged != null)
				{
					//Capital (Caps Lock)
					if (this.newState[20] != this.oldState[20])
						keyStateChanged(null, new KeyStateChangedEventArgs(Keys.Capital, this.IsKeyDown(Keys.Capital)));

					//Insert mode
					if (this.newState[45] != this.oldState[45])
						keyStateChanged(null, new KeyStateChangedEventArgs(Keys.Insert, this.IsKeyDown(Keys.Insert)));

					//Kana
					if (this.newState[21] != this.oldState[21])
						keyStateChanged(null, new KeyStateChangedEventArgs(Keys.KanaMode, this.IsKeyDown(Keys.KanaMode)));

					//NumLock
					if (this.newState[144] != this.oldState[144])
						keyStateChanged(null, new KeyStateChangedEventArgs(Keys.NumLock, this.IsKeyDown(Keys.NumLock)));

					//Scroll Lock
					if (this.newState[145] != this.oldState[145])
						keyStateChanged(null, new KeyStateChangedEventArgs(Keys.Scroll, this.IsKeyDown(Keys.Scroll)));
				}
			}
		}

		#endregion // GetKeyboardState

		#region IsKeyDown

		/// <summary>
		/// Tests the toggle bit, bit 0, and not the pressed bit. The key cast to int must be within
		/// 0 to 255.
		/// </summary>
		private bool IsKeyDown(Keys key)
		{
			return (this.newState[(int)key] & 0x1) != 0;
		}

		#endregion // IsKeyDown

		#endregion // Methods
    }
	#endregion // KeyStateManager

	#region KeyStateChangedEventArgs
    internal class KeyStateChangedEventArgs : KeyEventArgs
	{
		private bool isKeyDown;

		public KeyStateChangedEventArgs(Keys key, bool down) : base(key)
		{
			this.isKeyDown = down;
		}

		public bool IsKeyDown
		{
			get
			{
				return this.isKeyDown;
			}
		}
	}
	#endregion // KeyStateChangedEventArgs
}
