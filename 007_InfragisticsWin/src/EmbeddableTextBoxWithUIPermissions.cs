using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Diagnostics;

using Infragistics.Win;

namespace Infragistics.Win
{
	#region EmbeddableTextBoxWithUIPermissions
	/// <summary>
	/// A class of the <see cref="EmbeddableTextBox"/> that inherits UI Permission.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// By default the editors are set to exclude UI Permissions to prevent
	/// bad guys from sending Windows messages from malicious content when a partial
	/// trust situation occurs. Partial trust commonly occurs when running inside the
	/// browser.
	/// </para>
	/// <para class="body">
	/// However there is an issue that in some cases need UI Permission to work.
	/// If you need that feature, you can try this class.
	/// </para>
	/// </remarks>
	[ToolboxItem( false )]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class EmbeddableTextBoxWithUIPermissions : EmbeddableTextBox, IProvideUIAutomation
	{
		#region Win32 Constants

		private const int WM_CANCELMODE = 0x001F;
		private const int WM_GETOBJECT = 0x003D;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CHAR = 0x0102;
		private const int WM_IME_STARTCOMPOSITION = 0x010D;
		private const int WM_IME_ENDCOMPOSITION = 0x010E;
		private const int WM_IME_COMPOSITION = 0x010F;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_RBUTTONDBLCLK = 0x0206;
		private const int WM_CUT = 0x0300;
		private const int WM_PASTE = 0x0302;
		private const int WM_SIMULATE_LBUTTONDOWN = 0x0500;
		private const int WM_SIMULATE_RBUTTONDOWN = 0x0600;

		private const int VK_TAB = 9;
		private const int VK_RETURN = 13;
		private const int VK_ESCAPE = 27;
		private const int VK_SPACE = 32;

		private const long OBJID_UIAROOT = -25L;

		#endregion //Win32 Constants

		#region Member Variables

		private EmbeddableTextBoxUIAProviderStub uiAutomationProviderStub;
		private char lastProcessedDialogKeyChar;
		private bool inSimulateMouseDown;
		private bool ignoreTextChanged;
		private bool isInIMEComposition;
		private int cutMessageCount;

		private static DateTime last_UWM_SIMULATE_LBUTTONDOWN_message = DateTime.MinValue;
		private static DateTime last_UWM_SIMULATE_RBUTTONDOWN_message = DateTime.MinValue;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new EmbeddableTextBox object.
		/// </summary>
		public EmbeddableTextBoxWithUIPermissions()
			:
			base()
		{
		}


		/// <summary>
		/// Creates a new EmbeddableTextBox object.
		/// </summary>
		/// <param name="owningEditor"></param>
		public EmbeddableTextBoxWithUIPermissions( EditorWithText owningEditor )
			:
			base( owningEditor )
		{
		}

		#endregion //Constructor

		#region UI Automation

		/// <summary>
		/// Returns the UI automation provider for this text box, or null when UI automation for coded UI testing is disabled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// Disabling coded UI automation returns null even when a stub already exists, and
				// WM_GETOBJECT then falls back to the default handling.
				if (!UltraControlBase.UIAutomationForCodedUITestingEnabled)
					return null;

				if (this.uiAutomationProviderStub == null)
					this.uiAutomationProviderStub = this.CreateUIAutomationProvider(this);

				return this.uiAutomationProviderStub.Provider;
			}
		}

		/// <summary>
		/// Creates the stub that provides the UI automation implementation for this text box.
		/// </summary>
		/// <param name="context">The context object.</param>
		/// <returns>A new <see cref="EmbeddableTextBoxUIAProviderStub"/>.</returns>
		public virtual EmbeddableTextBoxUIAProviderStub CreateUIAutomationProvider(object context)
		{
			// The context argument is not used; the stub is always built for this text box.
			return new EmbeddableTextBoxUIAProviderStub(this);
		}

		#endregion //UI Automation

		#region Base Class Overrides

		/// <summary>
		/// Overridden. Names the text box after its new parent.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// Renaming after the parent gives automation a stable name; a parent with an empty
			// Name produces "_EmbeddableTextBox".
			if (this.Parent != null)
				this.Name = string.Format("{0}_EmbeddableTextBox", this.Parent.Name);
		}

		/// <summary>
		/// Overridden. Used to pre-process keystrokes.
		/// </summary>
		/// <param name="msg">Keystroke message</param>
		/// <returns>True if keystroke was processed.</returns>
		/// <remarks>
		/// <para class="note">
		/// <b>Note: </b>Regardless of the reults of this method, we are handling 
		/// all key messages. However, if this method returns 'true', then we 
		/// know that we already forwarded these messages to the native control.
		/// </para>
		/// </remarks>
		protected override bool ProcessKeyMessage(ref Message msg) 
		{
			bool preProcessed = false;

			switch ( msg.Msg )
			{
				case WM_KEYDOWN:
				case WM_KEYUP:
				case WM_CHAR:
				{
					if (WM_KEYDOWN == msg.Msg)
					{
						// reset the last key char that we processed
						this.lastProcessedDialogKeyChar = '\0';

						// if this is the ENTER key and we are processing it as a character
						// then just pass the message to the base implementation
						if ((new IntPtr(VK_RETURN) == msg.WParam) && this.ProcessEnterKeyAsChar)
							return base.ProcessKeyMessage(ref msg);

						// if this is the TAB key and we are processing it as a character
						// then just pass the message to the base implementation
						if ((new IntPtr(VK_TAB) == msg.WParam) && this.ProcessTabKeyAsChar)
							return base.ProcessKeyMessage(ref msg);

						// try to get the key data for this key - if we cant, just return
						// false so the base class will process it
						System.Windows.Forms.Keys keyData = System.Windows.Forms.Keys.None;
						// Only TAB, ESCAPE and RETURN that the owner maps under the current
						// modifiers pass this check; every other key goes to the base
						// implementation.
						if (!this.GetKeyDataFromIntPtr(msg.WParam, out keyData))
							return base.ProcessKeyMessage(ref msg);

						// check to see if we should pre-process the dialog key
						if (this.ShouldProcessDialogKey(keyData))
						{
							// attempt to pre-process the message as a dialog key
							if (this.ProcessDialogKey(keyData))
							{
								// remember the keychar value for this message
								this.lastProcessedDialogKeyChar = (char)(int)msg.WParam;
								// The key was handled as a dialog key, so it is not previewed and
								// no KeyDown is raised.
								return true;
							}							
						}
					
						// pre-process the message
						preProcessed = this.ProcessKeyPreview(ref msg);

						// if this message wasn't forwarded to the native control
						if (!preProcessed)
							this.OnKeyDown(EmbeddableTextBoxWithUIPermissions.CreateKeyEventArgs(keyData));

						// Every key down that reaches this point is reported as handled, whether
						// or not it was forwarded to the native control.
						return true;
					}
					else if (WM_CHAR == msg.Msg)
					{
						// check to see if we have overriden this key
						if ( this.OwningElement is null )
							return true;

						// if this is the ENTER key and we are processing it as a character
						// then just pass the message to the base implementation
						if ((new IntPtr(VK_RETURN) == msg.WParam) && this.ProcessEnterKeyAsChar)
							return base.ProcessKeyMessage(ref msg);

						// if this is the TAB key and we are processing it as a character
						// then just pass the message to the base implementation
						if ((new IntPtr(VK_TAB) == msg.WParam) && this.ProcessTabKeyAsChar)
							return base.ProcessKeyMessage(ref msg);

						// Check to ignore Ctrl+Space in-case the Ctrl key is pressed
						if (new IntPtr(VK_SPACE) == msg.WParam && this.OwningElement != null)
						{
							// Combines Space with the modifiers held at this moment, so a mapping
							// such as Ctrl+Space suppresses the space character instead of letting
							// it be typed.
							System.Windows.Forms.Keys smallKeyDataWithModifiers = Keys.Space | Control.ModifierKeys;
							if (this.OwningElement.Owner.IsKeyMapped(smallKeyDataWithModifiers, OwningElement))
								return true;
						}

						// try to get the key char that is being pressed
						char keyChar = '\0';
						if (!EmbeddableTextBoxWithUIPermissions.GetCharFromIntPtr(msg.WParam, out keyChar))
							return base.ProcessKeyMessage(ref msg);

						// if we have already handled this message during a previous
						// call to ProcessDialogKey, then just return true here
						if (this.lastProcessedDialogKeyChar == keyChar)
						{
							// clear the last processed key char value and just
							// return true since we have handled this message
							this.lastProcessedDialogKeyChar = '\0';
							return true;
						}
						else
						{
							// clear the last processed key char value and
							// continue normal processing of this message
							this.lastProcessedDialogKeyChar = '\0';
						}

						// pre-process the message
						preProcessed = this.ProcessKeyPreview(ref msg);
					
						// if this message wasn't forwarded to the native control
						if (!preProcessed)
							this.OnKeyPress(new System.Windows.Forms.KeyPressEventArgs(keyChar));

						return true;
					}
					else
					{
						// reset the last processed char
						this.lastProcessedDialogKeyChar = '\0';

						// check to see if we have overriden this key
						if ( this.OwningElement is null )
							return true;

						// if this is the ENTER key and we are processing it as a character
						// then just pass the message to the base implementation
						if ((new IntPtr(VK_RETURN) == msg.WParam) && this.ProcessEnterKeyAsChar)
							return base.ProcessKeyMessage(ref msg);

						// if this is the TAB key and we are processing it as a character
						// then just pass the message to the base implementation
						if ((new IntPtr(VK_TAB) == msg.WParam) && this.ProcessTabKeyAsChar)
							return base.ProcessKeyMessage(ref msg);

						// try to get the key data for this key - if we cant, just return
						// false so the base class will process it
						System.Windows.Forms.Keys keyData = System.Windows.Forms.Keys.None;
						if (!this.GetKeyDataFromIntPtr(msg.WParam, out keyData))
							return base.ProcessKeyMessage(ref msg);

						// pre-process the message
						preProcessed = this.ProcessKeyPreview(ref msg);
					
						// if this message wasn't forwarded to the native control
						if (!preProcessed)
							this.OnKeyUp(EmbeddableTextBoxWithUIPermissions.CreateKeyEventArgs(keyData));

						return true;
					}
				}
			}

			return base.ProcessKeyMessage(ref msg);
		}

		/// <summary>
		/// Returns true if the specified virtual key code is TAB, ENTER or ESCAPE 
		/// and if a System.Windows.Forms.Keys object can be successfully returned
		/// for that key (based on the current modifier keys).
		/// </summary>
		/// <param name="val"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		private bool GetKeyDataFromIntPtr(IntPtr val, out System.Windows.Forms.Keys keyData)
		{
			// check to see if we have overriden this key
			if ( this.OwningElement is null )
			{
				keyData = Keys.None;
				return false;
			}

			// The current modifier keys are added before the lookup, so Shift+Tab and Tab are
			// separate mappings.
			if (new IntPtr(VK_TAB) == val)
			{
				keyData = Keys.Tab;
				keyData |= Control.ModifierKeys;
				return this.OwningElement.Owner.IsKeyMapped(keyData, OwningElement);
			}

			if (new IntPtr(VK_ESCAPE) == val)
			{
				keyData = Keys.Escape;
				keyData |= Control.ModifierKeys;
				return this.OwningElement.Owner.IsKeyMapped(keyData, OwningElement);
			}

			if (new IntPtr(VK_RETURN) == val)
			{
				keyData = Keys.Return;
				keyData |= Control.ModifierKeys;
				return this.OwningElement.Owner.IsKeyMapped(keyData, OwningElement);
			}
					
			keyData = Keys.None;
			return false;
		}

		/// <summary>
		/// Returns true if the specified virtual key code is TAB, ENTER or ESCAPE 
		/// and if a char can be successfully returned for that key (based on the 
		/// current modifier keys).
		/// </summary>
		/// <param name="val"></param>
		/// <param name="keyChar"></param>
		/// <returns></returns>
		private static bool GetCharFromIntPtr(IntPtr val, out char keyChar)
		{
			if (new IntPtr(VK_TAB) == val ||
				new IntPtr(VK_ESCAPE) == val ||
				new IntPtr(VK_RETURN) == val)
			{
				keyChar = (char)(int)val;
				return true;
			}

			keyChar = '\0';
			return false;
		}

		/// <summary>
		/// Returns true if dialog key pre-processing should occurr.
		/// </summary>
		/// <param name="keyData">The key being processed</param>
		/// <returns></returns>
		private bool ShouldProcessDialogKey(Keys keyData)
		{
			// check to see if we have overriden this key
			if ( this.OwningElement is null )
				return true;

			return !this.OwningElement.Owner.IsKeyMapped(keyData, OwningElement);
		}

		/// <summary>
		/// Creates a key event args object using the specified key data combined 
		/// with the current modifier keys.
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		internal static KeyEventArgs CreateKeyEventArgs(Keys keyData)
		{
			// add the modifiers
			keyData |= Control.ModifierKeys & Keys.Control;
			keyData |= Control.ModifierKeys & Keys.Shift;
			keyData |= Control.ModifierKeys & Keys.Alt;

			return new KeyEventArgs(keyData);
		}

		/// <summary>
		/// Checks if the owning form has an accept button.
		/// </summary>
		internal bool OwningFormHasAcceptButton
		{
			get
			{
				try
				{
					// distrust the requery of the owning form
					UIPermission uiPermission = 
						new UIPermission( UIPermissionWindow.AllWindows );

					// check to see if the application has permission to execute the code
					// this will throw a security exception if permission is denied
					uiPermission.Assert();

					Form form = this.FindForm();
					if (null != form && null != form.AcceptButton)
						return true;
				}
				catch
				{
				}

				return false;
			}
		}

		/// <summary>
		/// Returns true if we should simulate an ENTER key press.
		/// </summary>
		internal bool ProcessEnterKeyAsChar
		{
			get
			{
				if (!this.Multiline)
					return false;

				// A multiline box that does not accept returns leaves Enter to the form's accept
				// button, if there is one.
				if (!this.AcceptsReturn && 
					this.OwningFormHasAcceptButton)
					return false;

				if (this.OwningElement is null)
					return false;

				Keys keyData = Keys.Return;
				keyData |= Control.ModifierKeys;

				// A mapped Enter is left to the owner's key mapping instead of being typed as a
				// newline.
				if (this.OwningElement.Owner.IsKeyMapped(keyData, OwningElement))
					return false;

				return true;
			}
		}

		/// <summary>
		/// Returns true if we should simulate a TAB key press.
		/// </summary>
		internal bool ProcessTabKeyAsChar
		{
			get
			{
				if (!this.Multiline)
					return false;

				if (!this.AcceptsTab)
					return false;

				if (this.OwningElement is null)
					return false;

				Keys keyData = Keys.Tab;
				keyData |= Control.ModifierKeys;

				if (this.OwningElement.Owner.IsKeyMapped(keyData, OwningElement))
					return false;

				return true;
			}
		}

		internal override bool IsFullTrust
		{
			get
			{
				return true; 
			}
		}

		/// <summary>
		/// Returns true while the WM_CUT windows message is being processed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is primarily used to determine if an <see cref="EmbeddableEditorBase.EditAction"/>
		/// is being executed in response to a incoming WM_CUT message, preventing an
		/// infinite loop since the copy to clipboard and cut text functionality is also implemented by the EmbeddableEditorBase
		/// and calls this class to cut the selected text.</p>
		/// </remarks>
		internal override bool IsHandlingCutMessage
		{
			get
			{
				return this.cutMessageCount > 0;
			}
		}

		#endregion //Base Class Overrides

		#region Mouse Simulation

		/// <summary>
		/// Packs the coordinates of the specified point into an lParam value.
		/// </summary>
		/// <param name="pt">The point to convert</param>
		/// <returns>The lParam value.</returns>
		internal static long ConvertPointToLParam(Point pt)
		{
			// Packs X into the low 16 bits and Y into the high 16 bits, so (10, 20) becomes 10 |
			// 20<<16 = 1310730. A negative X sign-extends through the upper bits and a Y at or
			// above 32768 carries into bit 31, so only small non-negative client coordinates
			// round-trip cleanly.
			return pt.X | pt.Y << 16;
		}

		/// <summary>
		/// Sends a simulated mouse down message for the mouse button that is currently pressed.
		/// </summary>
		internal void SimulateLButtonDown()
		{
			// The previous flag is saved and restored in finally, so nested calls do not clear the
			// flag early and an exception cannot leave it stuck at true.
			bool wasSimulatingMouseDown = this.inSimulateMouseDown;
			this.inSimulateMouseDown = true;

			try
			{
				// Nothing is sent unless exactly one of the left or right buttons is down;
				// combinations of buttons send nothing.
				if (Control.MouseButtons == MouseButtons.Left || Control.MouseButtons == MouseButtons.Right)
				{
					Point point = Control.MousePosition;

					// The mouse position is in screen coordinates and is converted to client
					// coordinates only while an element is being edited; otherwise the screen
					// point is sent as it is. This dereferences OwningElement, so the call assumes
					// one is set.
					if (this.OwningElement.Editor.ElementBeingEdited != null)
						point = this.PointToClient(point);

					long lParam = EmbeddableTextBoxWithUIPermissions.ConvertPointToLParam(point);

					if (Control.MouseButtons == MouseButtons.Left)
						NativeWindowMethods.SendMessage(this.Handle, WM_SIMULATE_LBUTTONDOWN, IntPtr.Zero, new IntPtr(lParam));
					else if (Control.MouseButtons == MouseButtons.Right)
						NativeWindowMethods.SendMessage(this.Handle, WM_SIMULATE_RBUTTONDOWN, IntPtr.Zero, new IntPtr(lParam));
				}
			}
			catch
			{
			}
			finally
			{
				this.inSimulateMouseDown = wasSimulatingMouseDown;
			}
		}

		/// <summary>
		/// Sends a cancel mode message to the text box.
		/// </summary>
		internal void CancelMode()
		{
			try
			{
				NativeWindowMethods.SendMessage(this.Handle, WM_CANCELMODE, IntPtr.Zero, IntPtr.Zero);
			}
			catch
			{
			}
		}

		#endregion //Mouse Simulation

			#region Windows Procedure Interception and Override

		/// <summary>
		/// Message interception implementation.
		/// </summary>
		/// <param name="m"><see cref="Message"/> to process.</param>
		/// <remarks>
		/// <para class="body">
		/// When Windows receives a message to process, whether it be from the operating system
		/// or from some other process using SendMessage(), etc, it sends the message to the 
		/// window procedure (<see cref="ControlUIElementBase.WindowProcedure"/>) for the <see cref="Control"/> (this) that should handle the message.
		/// Messages are merely numeric code values that each have their own specific meaning. 
		/// </para>
		/// <para class="body">
		/// While processing a windows procedure, we typically pass the message through the
		/// <see cref="ControlUIElementBase.OnWndProc"/> override first which allows derived classes to
		/// perform special handling. OnWndProc ultimately calls back to the  
		/// default procedure for the control to continue processing.
		/// </para>
		/// </remarks>
		protected override void WndProc(ref Message m)
		{
			try
			{
				// A counter is used instead of a bool so that WM_CUT messages which re-enter
				// through the editor's cut action keep IsHandlingCutMessage true until the
				// outermost one returns. It is checked again in finally so the count stays
				// balanced even when processing throws.
				if (WM_CUT == m.Msg)
					++this.cutMessageCount;

				this.WndProcInternal(ref m);
			}
			finally
			{
				if (WM_CUT == m.Msg)
					--this.cutMessageCount;
			}
		}

		private void WndProcInternal(ref Message m)
		{
			int msg = m.Msg;
			switch (msg)
			{
				case WM_LBUTTONDOWN:
				{
					System.DateTime now = System.DateTime.Now;
					TimeSpan diff = now - last_UWM_SIMULATE_LBUTTONDOWN_message;
					// A real WM_LBUTTONDOWN that arrives within the system double-click time of a
					// simulated one is turned into a double click, so the user's first click,
					// which was consumed by the simulation, still counts; with a 500 ms
					// double-click time, a real click 300 ms after the simulated one becomes
					// WM_LBUTTONDBLCLK.
					if (diff.TotalMilliseconds <= SystemInformation.DoubleClickTime)
					{
						m.Msg = WM_LBUTTONDBLCLK;
					}
					// The timestamp is cleared after every real left down, so one simulated press
					// can promote at most one following click.
					EmbeddableTextBoxWithUIPermissions.last_UWM_SIMULATE_LBUTTONDOWN_message = DateTime.MinValue;
				}
					break;
				case WM_SIMULATE_LBUTTONDOWN:
					// The timestamp is static and therefore shared by all instances, so a
					// simulated press sent to one text box can turn a real click on another text
					// box into a double click.
					EmbeddableTextBoxWithUIPermissions.last_UWM_SIMULATE_LBUTTONDOWN_message  = System.DateTime.Now;					
					// The private message is rewritten to a plain left-button down before it
					// reaches the base procedure, so the native edit control sees an ordinary
					// click.
					m.Msg = WM_LBUTTONDOWN;
					break;

				case WM_RBUTTONDOWN:
					
					System.DateTime right_now = System.DateTime.Now;
					TimeSpan right_diff = right_now - last_UWM_SIMULATE_RBUTTONDOWN_message;
					// Same rule as the left button, kept on its own static timestamp so left and
					// right simulations never affect each other.
					if (right_diff.TotalMilliseconds <= SystemInformation.DoubleClickTime)						
						m.Msg = WM_RBUTTONDBLCLK;
					
					EmbeddableTextBoxWithUIPermissions.last_UWM_SIMULATE_RBUTTONDOWN_message  = DateTime.MinValue;
					break;
				case WM_SIMULATE_RBUTTONDOWN:
					EmbeddableTextBoxWithUIPermissions.last_UWM_SIMULATE_RBUTTONDOWN_message  = System.DateTime.Now;										
					m.Msg = WM_RBUTTONDOWN;
					break;

				case WM_IME_STARTCOMPOSITION:
					this.isInIMEComposition = true;
					break;
				case WM_IME_ENDCOMPOSITION:
					this.isInIMEComposition = false;
					break;
				case WM_IME_COMPOSITION:
					// process the message but set IgnoreTextChanged to true
					// during processing to prevent the call adding the the
					// stack of text changes made
					this.CallBaseWndProcWithIgnoreTextChanged(ref m);
					OnImeCompositionProcessed(ref m);
					return;
				case WM_PASTE:
					// Only a paste that has no plain text format is suppressed from text-change
					// tracking. Text pastes fall through to the normal path, where the editors
					// raise the change after completion.
					if (!System.Windows.Forms.Clipboard.ContainsData(System.Windows.Forms.DataFormats.Text))
					{
						// process the message but set IgnoreTextChanged to true
						// during processing to prevent the call adding the the
						// stack of text changes made
						this.CallBaseWndProcWithIgnoreTextChanged(ref m);
						return;
					}

					break;

				case WM_GETOBJECT:
					// Answers only the UI Automation root object request and only while coded UI
					// automation is enabled; other WM_GETOBJECT requests, such as MSAA, go to the
					// base procedure.
					if (OBJID_UIAROOT == (int)m.LParam.ToInt64() && this.UIAutomationProvider != null)
					{
						UIAutomation.Utilities.VerifyAutomationCache();

						m.Result = AutomationInteropProvider.ReturnRawElementProvider(
							m.HWnd, m.WParam, m.LParam, (IRawElementProviderSimple)this.UIAutomationProvider);
						return;
					}

					break;
			}

			base.WndProc(ref m);
		}

		protected override bool IsSimulatingMouseDown
		{
			get
			{
				return this.inSimulateMouseDown;
			}
		}

		internal override bool IgnoreTextChanged
		{
			get
			{
				return this.ignoreTextChanged;
			}
		}

		internal override bool IsInIMEComposition
		{
			get
			{
				return this.isInIMEComposition;
			}
		}

		/// <summary>
		/// Invokes the base message handler after setting <see cref="IgnoreTextChanged"/>
		/// to true. 
		/// </summary>
		/// <param name="m">Message to process</param>
		/// <remarks>
		/// <para class="note">
		/// <b>Note: </b>We use this method to prevent the <see cref="EmbeddableEditorBase.EditorTextChanged"/>
		/// event from being raised multiple times for editors that support IME since the event
		/// will be raise once at the end of the WM_IME_COMPOSITION message. The Paste implementation
		/// for the editors raises that event after completion so we need to prevent it from being
		/// raise during processing of the WM_PASTE message.
		/// </para>
		/// </remarks>
		private void CallBaseWndProcWithIgnoreTextChanged( ref Message m )
		{
			// The previous value is restored instead of false, so nested calls keep suppression on
			// until the outermost call ends.
			bool previousIgnoreTextChanged = this.ignoreTextChanged;
			this.ignoreTextChanged = true;

			try
			{
				base.WndProc( ref m );
			}
			finally
			{
				this.ignoreTextChanged = previousIgnoreTextChanged;
			}
		}

		#endregion Windows Procedure Interception and Override

		/// <summary>
		/// Process text that is being composed during IME processing.
		/// </summary>
		/// <param name="m"></param>
		private void OnImeCompositionProcessed( ref Message m )
		{
			EditorWithCombo editor = this.OwningEditor as EditorWithCombo;
			
			// dont process if there is not an editor or it is not an
			// editor with combo which supports auto-complete 
			if ( editor is null )
				return;

			using ( InputMethodContext context = new InputMethodContext( this ) )
			{
				// dont process if the context is not valid
				if ( !context.IsValid )
					return;

				// get the composition info
				int flags = (int)m.LParam.ToInt64();
				string resultReadStr = null;
				string compReadStr = null;
				string compStr = null;
				ClauseInfo[] clauseInfo;

				context.GetCompositionStrings( flags, out resultReadStr, out compReadStr, out compStr, out clauseInfo );

				// if we have a compositionStr 
				if ( compStr != null && clauseInfo.Length > 0 )
				{
					// get the current text
					string currentText = this.Text;

					// split the text to break it around the selection, on the left side of
					// the selection we take the match text and concat the composition string
					// on the middle, and put the text to the right on the end of that string
					// so when the two split strings are concated together they are in the
					// following order, string1 + compStr + string2
					string string1 = currentText.Substring( 0, this.SelectionStart );
					string string2 = currentText.Substring( this.SelectionStart + this.SelectionLength );
					string finalString = string.Format( "{0}{1}{2}", string1, compStr, string2 );

					editor.ProcessAutoComplete( finalString );
				}
			}
		}

		#region UIProviderStub

		/// <summary>
		/// Stub class for the <see cref="EmbeddableTextBoxWithUIPermissions"/> containing the UI automation provider implementation.
		/// </summary>
		public class EmbeddableTextBoxUIAProviderStub : FragmentRootUIAProviderStub, IValueProvider
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of <see cref="EmbeddableTextBoxUIAProviderStub"/>
			/// </summary>
			/// <param name="textBox">The <see cref="EmbeddableTextBoxWithUIPermissions"/> this stub is for.  If this value 
			/// is <see langword="null"/>, is a <see cref="ArgumentNullException"/> is thrown.
			/// </param>
			public EmbeddableTextBoxUIAProviderStub(EmbeddableTextBox textBox)
				: base(textBox)
			{
				// The base constructor receives textBox before this check, so a null argument may
				// already fail inside the base constructor.
				if (textBox == null)
					throw new ArgumentNullException("textBox");

				this.HookTextBoxEvents(true);
			}

			#endregion // Constructor

			#region Properties

			/// <summary>
			/// Returns the <see cref="EmbeddableTextBoxWithUIPermissions"/> that this stub provides access to.
			/// </summary>
			public EmbeddableTextBox TextBox
			{
				get { return this.Context as EmbeddableTextBox; }
			}

			#endregion // Properties

			#region Methods

			#region Public Methods

			/// <summary>
			/// Called to hook/unhook the events of the <see cref="TextBox"/>
			/// </summary>
			/// <param name="hook">True to hook, false to unhook.</param>
			private void HookTextBoxEvents(bool hook)
			{
				if (hook)
				{
					this.TextBox.TextChanged += new EventHandler(TextBox_TextChanged);
					this.TextBox.Disposed += new EventHandler(TextBox_Disposed);
				}
				else
				{
					this.TextBox.TextChanged -= new EventHandler(TextBox_TextChanged);
					this.TextBox.Disposed -= new EventHandler(TextBox_Disposed);
				}
			}

			#endregion // Public Methods

			#region Base class overrides

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.ElementProviderFromPoint"/> for more information.
			/// </summary>
			public override IRawElementProviderFragment ElementProviderFromPoint(System.Drawing.Point clientPoint)
			{
				return null;
			}

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.GetBoundingRectangle"/> for more information.
			/// </summary>
			public override Rectangle GetBoundingRectangle()
			{
				Control textBox = this.TextBox;
				if (textBox != null && !textBox.Disposing && !textBox.IsDisposed)
					return textBox.Parent.RectangleToScreen(textBox.Bounds);

				return Rectangle.Empty;
			}

			/// <summary>
			/// Returns <see cref="ControlType.Edit"/>.
			/// </summary>
			/// <returns></returns>
			public override ControlType GetControlType()
			{
				return ControlType.Edit;
			}

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.GetFragmentRoot"/> for more information.
			/// </summary>
			/// <returns></returns>
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				// The text box is its own fragment root, and it reports no parent and no child at
				// any point.
				return (IRawElementProviderFragmentRoot)this.Provider;
			}

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.GetIsContentElement"/> for more information.
			/// </summary>
			/// <returns></returns>
			protected override bool GetIsContentElement()
			{
				return true;
			}

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.GetIsControlElement"/> for more information.
			/// </summary>
			/// <returns></returns>
			protected override bool GetIsControlElement()
			{
				return true;
			}

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.GetIsEnabled"/> for more information.
			/// </summary>
			/// <returns></returns>
			protected override bool GetIsEnabled()
			{
				return this.TextBox.Enabled;
			}

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.GetIsKeyboardFocusable"/> for more information.
			/// </summary>
			/// <returns></returns>
			protected override bool GetIsKeyboardFocusable()
			{
				return this.TextBox.CanFocus;
			}

			/// <summary>
			/// Returns true if the TextBox has its <see cref="TextBox.PasswordChar"/> property set to TRUE
			/// </summary>
			/// <returns>True if the <see cref="TextBox"/> is a password field (i.e. has the <see cref="TextBox.PasswordChar"/> property set).</returns>
			public override bool GetIsPassword()
			{
				// Any password char other than '\0' marks the field as a password field.
				return this.TextBox.PasswordChar != '\x0000';
			}

			/// <summary>
			/// Returns the TextBox.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return this.TextBox;
			}

			/// <summary>
			/// See <see cref="ControlUIAProviderStub.GetParent"/> for more information.
			/// </summary>
			/// <returns></returns>
			public override IRawElementProviderFragment GetParent()
			{
				return null;
			}
			#endregion // Base class overrides

			#region Event handlers

			/// <summary>
			/// Called when the <see cref="TextBox"/> is disposed.
			/// </summary>
			/// <param name="sender">The <see cref="TextBox"/> that raised the event.</param>
			/// <param name="e">Arguments of that event.</param>
			private void TextBox_Disposed(object sender, EventArgs e)
			{
				// We must unhook eveything.                
				this.HookTextBoxEvents(false);
			}

			/// <summary>
			/// Called when the <see cref="TextBox.Text"/> property has changed.
			/// </summary>
			/// <param name="sender">The <see cref="TextBox"/> that raised the event.</param>
			/// <param name="e">Arguments for that event.</param>
			private void TextBox_TextChanged(object sender, EventArgs e)
			{
				// Raised on every TextChanged, including changes made through SetValue, so clients
				// see each new value; the old value is not tracked and is passed as null.
				UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent(
					 this.Provider,
					 AutomationPropertyIds.ValuePatternValuePropertyId,
					 null,
					 this.TextBox.Text);
			}

			#endregion // Event handlers

			#endregion // Methods

			#region IValueProvider implementation

			bool IValueProvider.IsReadOnly
			{
				get { return this.TextBox.ReadOnly; }
			}

			void IValueProvider.SetValue(string value)
			{
				this.TextBox.Text = value;
			}

			string IValueProvider.Value
			{
				get { return this.TextBox.Text; }
			}

			#endregion // IValueProvider implementation
		} 

		#endregion // UIProviderStub
	}

	#endregion //EmbeddableTextBoxWithUIPermissions
}
