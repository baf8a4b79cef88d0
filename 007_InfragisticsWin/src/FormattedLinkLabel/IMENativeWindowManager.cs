/*
 * Routes input method messages of a FormattedLinkEditor's host control into the editor, so
 * composition text appears inline with per-clause styles and the caret, candidate window and
 * reconversion queries follow the editor. One shared manager maps each control to its editor and
 * back, and keeps one subclassing NativeWindow per control. OnEnterEditMode records the pair and
 * subclasses the control at once, or once its handle is created; OnExitEditMode drops the pair and
 * detaches the window from the editor. A destroyed handle drops the subclasser and waits for a new
 * handle, and disposal removes the control's entries and handlers.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	internal class IMENativeWindowManager
	{
		/// <summary>
		/// Created on first use by Instance; every static entry point goes through this one object,
		/// so the maps below are shared by all editors and controls.
		/// </summary>
		private static IMENativeWindowManager instance = null;

		/// <summary>
		/// Maps an editor to the control it is editing in; ExitEditMode reads it to find which
		/// control entries to remove.
		/// </summary>
		private ListDictionary controlList = null;
		/// <summary>
		/// Maps a control to the editor currently editing in it; CreateSubclasser uses it to hand a
		/// newly made window to that editor.
		/// </summary>
		private ListDictionary editorList = null;
		/// <summary>
		/// Maps a control to its subclassing window; lookups here keep a control from being
		/// subclassed a second time while its entry exists.
		/// </summary>
		private ListDictionary subclassList = null;
		/// <summary>
		/// Controls that have an OnControlHandleCreated handler attached and are waiting for a
		/// handle; EnterEditMode checks it so it does not start a second wait for the same control.
		/// </summary>
		private ListDictionary pendingHandleCreationList = null;

		#region Sub-Classes

		/// <summary>
		/// Subclasses one control's window. While no editor is set it only forwards
		/// WM_IME_STARTCOMPOSITION to an IIMEHostControl and passes every message on; with an
		/// editor it handles composition, reconversion and character-position queries, focus loss
		/// and mouse input over the composition.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		private sealed class IMENativeWindow : NativeWindow, IIMENativeWindow
		{
			#region Class Constructors

			public IMENativeWindow(Control control)
			{
				this.control = control;
			}

			#endregion Class Constructors
			#region Window Message Pump related

			protected override void WndProc(ref Message m)
			{
				// The host control is told of the start even without an editor; the message still
				// reaches the base procedure below.
				if (null == editor && m.Msg == NativeWindowMethods.WM_IME_STARTCOMPOSITION)
				{
					IIMEHostControl hostControl = this.control as IIMEHostControl;
					if (hostControl != null)
						hostControl.OnRequestImeStartComposition();
				}

				if (null == editor)
				{
					base.WndProc(ref m);
					return;
				}

				// With in-place IME editing turned off, messages get default handling, except
				// while a composition started here is still running, so that composition can be
				// finished by these handlers.
				if (!FormattedLinkEditor.EnableInPlaceIMEEditing &&
					!editor.CurrentIMEInfo.IsInComposition)
				{
					base.WndProc(ref m);
					return;
				}

				// Each handler returns true only when it has fully handled the message; false lets
				// the base window procedure run as well.
				bool processed = false;
				switch (m.Msg)
				{
					case NativeWindowMethods.WM_IME_COMPOSITION:
						processed = this.ProcessWM_IME_COMPOSITION(ref m);
						break;
					case NativeWindowMethods.WM_IME_ENDCOMPOSITION:
						processed = this.ProcessWM_IME_ENDCOMPOSITION(ref m);
						break;
					case NativeWindowMethods.WM_IME_REQUEST:
						processed = this.ProcessWM_IME_REQUEST(ref m);
						break;
					case NativeWindowMethods.WM_IME_SETCONTEXT:
						processed = this.ProcessWM_IME_SETCONTEXT(ref m);
						break;
					case NativeWindowMethods.WM_IME_STARTCOMPOSITION:
						processed = this.ProcessWM_IME_STARTCOMPOSITION(ref m);
						break;
					case NativeWindowMethods.WM_KILLFOCUS:
						processed = this.ProcessWM_KILLFOCUS(ref m);
						break;
					case NativeWindowMethods.WM_LBUTTONDOWN:
						processed = this.ProcessWM_LBUTTONDOWN(ref m);
						break;
					case NativeWindowMethods.WM_LBUTTONUP:
					case NativeWindowMethods.WM_RBUTTONUP:
					case NativeWindowMethods.WM_MBUTTONUP:
						processed = this.ProcessMouseUpMessage(ref m);
						break;
					case NativeWindowMethods.WM_RBUTTONDOWN:
					case NativeWindowMethods.WM_MBUTTONDOWN:
						processed = this.ProcessMouseDownMessage(ref m);
						break;
					case NativeWindowMethods.WM_MOUSEMOVE:
						processed = this.ProcessWM_MOUSEMOVE(ref m);
						break;
				}

				if (!processed)
					base.WndProc(ref m);
			}

			#endregion Window Message Pump related
			#region Public Methods

			/// <summary>
			/// Asks the input context to complete the composition with cancellation; returns false
			/// when no valid input context exists.
			/// </summary>
			public bool CancelComposition()
			{
				using (FormattedTextInputMethodContext context = new FormattedTextInputMethodContext(this))
				{
					if (!context.IsValid)
						return false;

					return context.CompleteComposition(true);
				}
			}

			/// <summary>
			/// Removes the composition text inserted earlier, from CompositionStartIndex for
			/// compositionLength characters; does nothing when the length is zero.
			/// </summary>
			private void ClearCompositionInEditor()
			{
				if (compositionLength > 0)
				{
					this.editor.EditInfo.Delete(new FormattedTextEditInfo.Range(this.CompositionStartIndex, this.compositionLength));
				}
			}

			public bool CompleteComposition()
			{
				using (FormattedTextInputMethodContext context = new FormattedTextInputMethodContext(this))
				{
					if (!context.IsValid)
						return false;

					return context.CompleteComposition(false);
				}
			}

			#endregion Public Methods
			#region Private Methods

			/// <summary>
			/// Bytes a RECONVERTSTRING needs: the struct size plus the UTF-16 text and a
			/// terminating character at two bytes each, so "abc" needs the struct size plus 8. Null
			/// or empty text gives 0.
			/// </summary>
			private static int GetRECONVERTSTRINGSize(string controlText)
			{
				if (string.IsNullOrEmpty(controlText))
					return 0;

				int dwSize = Marshal.SizeOf(typeof(NativeWindowMethods.RECONVERTSTRING));
				dwSize += (controlText.Length + 1) * 2;

				return dwSize;
			}

			/// <summary>
			/// False when no element is being edited, so clicks are then never treated as inside
			/// the editor.
			/// </summary>
			private bool IsLocationWithinEditor(Point clientLocation)
			{
				if (null != this.editor.ElementBeingEdited)
					return this.editor.ElementBeingEdited.Rect.Contains(clientLocation);

				return false;
			}

			/// <summary>
			/// Splits an lParam into a client point with the low word as X and the high word as Y;
			/// 0x00280064 gives (100, 40).
			/// </summary>
			private static Point PointFromLParam(System.IntPtr lParam)
			{
				long lp = (long)lParam;
				int x = (int)((lp >> 16) & 0xFFFF),
					y = (int)(lp & 0xFFFF);

				return new Point(y, x);
			}

			/// <summary>
			/// Handles right or middle button down, and left via ProcessWM_LBUTTONDOWN, during a
			/// composition inside the edited element. A click on the composition is forwarded to
			/// the IME; a click outside the composition range commits it. Every path returns false,
			/// so the control still receives the click.
			/// </summary>
			private bool ProcessMouseDownMessage(ref Message m)
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return false;

				Point clientLocation = PointFromLParam(m.LParam);
				if (!this.IsLocationWithinEditor(clientLocation))
					return false;

				if (this.SendMSMSIMEMouseOperation(m.WParam, m.LParam))
					return false;

				FormattedTextEditInfo editInfo = this.editor.EditInfo;
				int pos = editInfo.GetCaretPositionFromPoint(clientLocation, false);

				// The range is inclusive at both ends, so a click just after the last composed
				// character still counts as inside.
				if (pos < CompositionStartIndex || CompositionStartIndex + this.compositionLength < pos)
				{
					this.CompleteComposition();
				}

				return false;
			}

			/// <summary>
			/// Forwards button-up to the IME during a composition and never consumes the message.
			/// </summary>
			private bool ProcessMouseUpMessage(ref Message m)
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return false;

				this.SendMSMSIMEMouseOperation(m.WParam, m.LParam);
				return false;
			}

			/// <summary>
			/// Applies the IME's current composition: reinserts the composition text with clause
			/// styles, moves the recorded start and length, and places the caret. Ignored while a
			/// composition that already existed on activation is active, so default handling deals
			/// with it.
			/// </summary>
			private bool ProcessWM_IME_COMPOSITION(ref Message m)
			{
				if (this.isPreExistingCompositionActive)
					return false;

				using (FormattedTextInputMethodContext context = new FormattedTextInputMethodContext(this))
				{
					if (!context.IsValid)
						return false;

					FormattedTextEditInfo editInfo = this.editor.EditInfo;

					// The lParam carries the GCS_ flags telling which parts of the composition
					// changed.
					int dwIndex = (int)m.LParam.ToInt64();
					// Cleared here and set again by UpdateCompositionInEditor when any clause is
					// still unconverted.
					this.editor.CurrentIMEInfo.IsConversionPending = false;

					// Update the composition string.
					string compReadStr,
						compStr,
						compString;
					ClauseInfo[] compClauses;

					context.GetCompositionStrings(dwIndex, out compReadStr, out compStr, out compString, out compClauses);
					this.UpdateCompositionInEditor(compString, compClauses);

					// Update the length of the composition string.
					int compositionEndIndex = this.CompositionStartIndex;

					// The end is taken as the start plus the length of the reading string.
					if (compReadStr != null)
						compositionEndIndex += compReadStr.Length;

					// Only when a start has been recorded does it move to the end computed above,
					// with the length taken from the composition string; while no start is
					// recorded CompositionStartIndex keeps following the selection.
					if (this.compositionStartIndex != -1)
					{
						this.compositionStartIndex = compositionEndIndex;
						this.compositionLength = compStr != null ? compStr.Length : 0;
					}

					// Update the cursor position
					bool setCaretPos = false;
					int cursorPos;

					// Move the cursor position if needed.
					if ((dwIndex & NativeWindowMethods.GCS_CURSORPOS) != 0)
					{
						// The IME cursor is relative to the composition, so it is offset by the
						// start: start 10 and cursor 2 put the selection at 12, and a negative
						// cursor puts it at 10.
						cursorPos = context.GetCursorPosition();
						// A negative cursor position clamps to the composition start.
						if (cursorPos < 0)
							cursorPos = this.CompositionStartIndex;
						else
							cursorPos += this.CompositionStartIndex;

						editInfo.SelectionStart = cursorPos;
						setCaretPos = true;
					}

					// Caret goes after the inserted characters, or one back when the no-move flag
					// is set: a three-character string starting at 10 gives 13, or 12 with that
					// flag.
					if ((dwIndex & 0x2000) != 0)		// CS_INSERTCHAR
					{
						cursorPos = compStr != null ? compStr.Length : 0;
						if (0 < cursorPos && ((dwIndex & 0x4000) != 0))		// CS_NOMOVECARET
							cursorPos--;

						editInfo.SelectionStart = cursorPos + this.CompositionStartIndex;
						setCaretPos = true;
					}

					if (!setCaretPos)
					{
						// Force the selection to the end of the current compositon so the user
						// continues to "type" at the same place.
						editInfo.SelectionStart = compositionEndIndex;
					}
				}

				// Returning true keeps this message from the base window procedure.
				return true;
			}

			/// <summary>
			/// Ends the composition: clears the pre-existing flag, removes the temporary
			/// composition text, resets the start to -1 so CompositionStartIndex follows the
			/// selection again, and moves the candidate window to the caret.
			/// </summary>
			private bool ProcessWM_IME_ENDCOMPOSITION(ref Message m)
			{
				this.isPreExistingCompositionActive = false;

				using (FormattedTextInputMethodContext context = new FormattedTextInputMethodContext(this))
				{
					if (!context.IsValid)
						return false;

					this.ClearCompositionInEditor();

					this.editor.CurrentIMEInfo.IsInComposition = false;
					this.compositionStartIndex = -1;
					this.compositionLength = 0;
					context.SetCandidateWindowPosition();
					return true;
				}
			}

			
			/// <summary>
			/// Answers IME requests that need the editor's text or caret geometry; other requests
			/// return false and go to the base procedure.
			/// </summary>
			private bool ProcessWM_IME_REQUEST(ref Message m)
			{
				FormattedTextEditInfo editInfo = this.editor.EditInfo;

				switch ((long)m.WParam)
				{
					case 7:		// IMR_DOCUMENTFEED
						// The result is always the required buffer size; when lParam is zero only
						// that size is returned, otherwise the text is written just after the
						// struct and the struct fields are filled in.
						string w = control.Text;
						m.Result = (IntPtr)GetRECONVERTSTRINGSize(w);
						if (m.LParam != IntPtr.Zero)
						{
							NativeWindowMethods.RECONVERTSTRING reconv = (NativeWindowMethods.RECONVERTSTRING)m.GetLParam(typeof(NativeWindowMethods.RECONVERTSTRING));
							reconv.dwStrOffset = Marshal.SizeOf(typeof(NativeWindowMethods.RECONVERTSTRING));
							byte[] bytes = Encoding.Unicode.GetBytes(w);
							for (int i = 0; i < bytes.Length; i++)
							{
								byte b = bytes[i];
								Marshal.WriteByte(m.LParam, reconv.dwStrOffset + i, b);
							}

							reconv.dwStrLen = w.Length;
							int start = editInfo.SelectionStart,
								end = editInfo.SelectionLength;
							// Offsets are in bytes, two per character, while lengths are in
							// characters; composition and target both cover the current selection.
							reconv.dwCompStrOffset = start * 2;
							reconv.dwCompStrLen = end;
							reconv.dwTargetStrOffset = start * 2;
							reconv.dwTargetStrLen = end;
							Marshal.StructureToPtr(reconv, m.LParam, false);
						}

						return true;

					case NativeWindowMethods.IMR_QUERYCHARPOSITION:
						// Fills in the screen position and line height of the requested
						// composition character and the edited element's rectangle in screen
						// coordinates, then reports success through Result.
						NativeWindowMethods.IMECHARPOSITION charPos = (NativeWindowMethods.IMECHARPOSITION)m.GetLParam(typeof(NativeWindowMethods.IMECHARPOSITION));
						Rectangle r = editInfo.GetCaretLocation(this.CompositionStartIndex + charPos.dwCharPos);
						charPos.cLineHeight = (uint)r.Height;
						charPos.pt = new NativeWindowMethods.POINT(this.control.PointToScreen(r.Location));
						charPos.rcDocument = new NativeWindowMethods.RECT(this.control.RectangleToScreen(editInfo.FormattedTextElem.Rect));
						Marshal.StructureToPtr(charPos, m.LParam, false);
						m.Result = (System.IntPtr)1;        // Result = true
						return true;
				}

				return false;
			}

			/// <summary>
			/// On activation, notes whether the context already holds composition text, so later
			/// WM_IME_COMPOSITION messages are left to default handling; always returns false so
			/// the base procedure still sees the message.
			/// </summary>
			private bool ProcessWM_IME_SETCONTEXT(ref Message m)
			{
				using (FormattedTextInputMethodContext context = new FormattedTextInputMethodContext(this))
				{
					if (!context.IsValid)
						return false;

					bool setting = (long)m.WParam != 0;		// m.WParam != 0

					if (setting)
					{
						string str = context.GetCompositionString(CompositionType.CompositionString);
						if (!string.IsNullOrEmpty(str))
						{
							this.isPreExistingCompositionActive = true;
						}
					}

					return false;
				}
			}

			/// <summary>
			/// Starts a composition: deletes any selected text so the composition replaces it,
			/// records the selection start as the composition start, and gives the IME the font
			/// resolved for the current style.
			/// </summary>
			private bool ProcessWM_IME_STARTCOMPOSITION(ref Message m)
			{
				using (FormattedTextInputMethodContext context = new FormattedTextInputMethodContext(this))
				{
					if (!context.IsValid)
						return false;

					FormattedTextEditInfo editInfo = this.editor.EditInfo;
					// Entering composition here also clears any pending-conversion flag left in
					// IMEInfo, unless a composition was already running.
					this.editor.CurrentIMEInfo.IsInComposition = true;

					if (editInfo.SelectionLength > 0)
					{
						editInfo.PerformAction(FormattedLinkEditorAction.Delete);
					}

					this.compositionStartIndex = editInfo.SelectionStart;

					StyleInfo style = editInfo.GetCurrentStyle();
					AppearanceData appearance = new AppearanceData();
					ResolveAppearanceContext context1 = new ResolveAppearanceContext(editInfo.FormattedTextElem);
					style.ResolveAppearance(ref appearance, ref context1);

					bool fontCreatedFromAppData = true;
					System.Drawing.Font font = appearance.CreateFont(this.control.Font);

					// Falls back to the control's font when the appearance yields none; only a
					// font created here is disposed in the finally block, never the control's own.
					if (font == null)
					{
						fontCreatedFromAppData = false;
						font = this.control.Font;
					}

					try
					{
						// set the font of the editor control for composition elements
						context.SetCompositionFont(font);
					}
					finally
					{
						if (fontCreatedFromAppData)
							font.Dispose();
					}
				}

				return true;
			}

			/// <summary>
			/// Commits a running composition when focus leaves; the message still goes on to the
			/// base procedure.
			/// </summary>
			private bool ProcessWM_KILLFOCUS(ref Message m)
			{
				// end the composition if there is one in progress

				if (this.editor.CurrentIMEInfo.IsInComposition)
					this.CompleteComposition();

				return false;
			}

			/// <summary>
			/// While a composition has unconverted clauses, a left click inside the edited element
			/// is consumed instead of reaching the control; otherwise it passes through.
			/// </summary>
			private bool ProcessWM_LBUTTONDOWN(ref Message m)
			{
				if (this.ProcessMouseDownMessage(ref m))
					return true;

				Point clientLocation = PointFromLParam(m.LParam);

				if (!this.IsLocationWithinEditor(clientLocation))
					return false;

				return this.editor.CurrentIMEInfo.IsConversionPending;
			}

			private bool ProcessWM_MOUSEMOVE(ref Message m)
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return false;

				this.SendMSMSIMEMouseOperation(m.WParam, m.LParam);
				return false;
			}

			/// <summary>
			/// Converts a mouse message over the composition into the IME's format: the high word
			/// holds the character index within the composition and the low word the button bits 1,
			/// 2 and 4. With the composition starting at 10, a click at 12 with the left button
			/// down gives 0x20001. Returns false when the point is outside the composition or no
			/// context exists.
			/// </summary>
			private bool SendMSMSIMEMouseOperation(System.IntPtr mouseMessageWParam, System.IntPtr mouseMessageLParam)
			{
				using (FormattedTextInputMethodContext imCtx = new FormattedTextInputMethodContext(this))
				{
					if (!imCtx.IsValid)
						return false;

					FormattedTextEditInfo editInfo = this.editor.EditInfo;

					// Calculate index in editor text from mouse cursor.
					Point clientLocation = PointFromLParam(mouseMessageLParam);

					int pos = editInfo.GetCaretPositionFromPoint(clientLocation, false);

					if (pos < CompositionStartIndex || CompositionStartIndex + this.compositionLength < pos)
						return false;

					// Calculate index in composition string from editor text index.
					int index = pos - CompositionStartIndex;

					// Convert key state values.
					// MS IME use high word as character index in composition string and low word as key state.
					// IMM does not have character index in its wparam, so switch value between them.
					int wP_ = (index << 16);
					int wP = mouseMessageWParam.ToInt32();

					if ((wP & NativeWindowMethods.MK_LBUTTON) != 0)
						wP_ |= 1;
					if ((wP & NativeWindowMethods.MK_RBUTTON) != 0)
						wP_ |= 2;
					if ((wP & NativeWindowMethods.MK_MBUTTON) != 0)
						wP_ |= 4;

					imCtx.SendMouseMessageToIMEWindow(new System.IntPtr(wP_));
					return true;
				}
			}

			/// <summary>
			/// With a null editor WndProc passes every message through untouched.
			/// </summary>
			public void SetEditor(FormattedLinkEditor editor)
			{
				this.editor = editor;
			}

			/// <summary>
			/// Replaces the composition text in the editor. Adjacent clauses with the same style
			/// are merged and inserted as one run with that IME style; with no clauses the whole
			/// string is inserted as converted. Clauses converted, unconverted, unconverted give
			/// two inserts, the second holding both unconverted clauses. The selection start is
			/// restored afterwards.
			/// </summary>
			private void UpdateCompositionInEditor(string finalCompString, ClauseInfo[] finalCompClauses)
			{
				FormattedTextEditInfo editInfo = this.editor.EditInfo;
				int oldSelStart = editInfo.SelectionStart;

				StyleInfo attribute = new StyleInfo();

				// remove any pre-existing composition
				this.ClearCompositionInEditor();

				if (finalCompClauses.Length > 0)
				{
					int ichunkInsert = this.CompositionStartIndex;
					for (int i = 0; i < finalCompClauses.Length; i++)
					{
						ClauseInfo info1 = finalCompClauses[i];
						
						if (info1.TextStyle == IMETextStyle.IMENotConverted)
							this.editor.CurrentIMEInfo.IsConversionPending = true;

						string str1 = info1.ClauseText;
						attribute.IMETextStyle = info1.TextStyle;

						// combine adjacent clause pieces which have the same style
						for (; i < finalCompClauses.Length - 1; i++)
						{
							ClauseInfo info2 = finalCompClauses[i + 1];
							if (info2.TextStyle != info1.TextStyle)
								break;
							str1 += info2.ClauseText;
						}

						editInfo.InsertText(ichunkInsert, str1, attribute, false);
						ichunkInsert += str1.Length;
					}
				}
				else if (finalCompString.Length > 0)
				{
					// no clause information, just insert the current composition string (after a conversion) as a one node...
					attribute.IMETextStyle = IMETextStyle.IMEConverted;
					editInfo.InsertText(this.CompositionStartIndex, finalCompString, attribute, false);
				}

				editInfo.SelectionStart = oldSelStart;
				editInfo.ScrollCaretIntoView();
			}

			/// <summary>
			/// Commits the composition when the selection has moved outside the composition range;
			/// a selection touching either end still counts as inside.
			/// </summary>
			public void VerifySelectionIsInComposition()
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return;

				FormattedTextEditInfo editInfo = this.editor.EditInfo;
				if (CompositionStartIndex <= editInfo.SelectionStart &&
					editInfo.SelectionStart + editInfo.SelectionLength <= CompositionStartIndex + compositionLength)
				{
					return;
				}

				this.CompleteComposition();
			}

			#endregion Private Methods
			#region Properties

			/// <summary>
			/// -1 means no start is recorded, and the current selection start is used instead.
			/// </summary>
			private int CompositionStartIndex
			{
				get
				{
					if (compositionStartIndex == -1)
						return this.editor.EditInfo.SelectionStart;

					return compositionStartIndex;
				}
			}

			#endregion Properties
			#region Member Variables

			/// <summary>
			/// -1 until WM_IME_STARTCOMPOSITION records a start, and set back to -1 when the
			/// composition ends.
			/// </summary>
			private int compositionStartIndex = -1;
			private int compositionLength = 0;

			private Control control;
			private FormattedLinkEditor editor;
			private bool isPreExistingCompositionActive = false;

			private const int IMEMouseLButton = 0x0001;
			private const int IMEMouseRButton = 0x0002;
			private const int IMEMouseMButton = 0x0004;

			#endregion Member Variables
			#region FormattedTextInputMethodContext sub-class

			/// <summary>
			/// Input context for this window; each handler opens one in a using block and checks
			/// IsValid before relying on it.
			/// </summary>
			private class FormattedTextInputMethodContext : InputMethodContext
			{
				private IMENativeWindow window;

				public FormattedTextInputMethodContext(IMENativeWindow window) : base(window)
				{
					this.window = window;
				}

				/// <summary>
				/// Places the candidate window at the caret for the current selection start, using
				/// client coordinates.
				/// </summary>
				public void SetCandidateWindowPosition()
				{
					FormattedTextEditInfo editInfo = window.editor.EditInfo;
					Rectangle r = editInfo.GetCaretLocation(editInfo.SelectionStart);
					NativeWindowMethods.CANDIDATEFORM candform = new NativeWindowMethods.CANDIDATEFORM(); 
					candform.dwIndex = 0;
					candform.dwStyle = NativeWindowMethods.CFS_CANDIDATEPOS;
					candform.ptCurrentPos = new NativeWindowMethods.POINT(r.Location);
					NativeWindowMethods.ImmSetCandidateWindow(HIMC, ref candform);
				}
			}

			#endregion FormattedTextInputMethodContext sub-class
		}

		#endregion Sub-Classes
		#region Private/Internal Methods

		/// <summary>
		/// Subscribes to HandleCreated and records the control as waiting;
		/// RemoveWaitForHandleCreated undoes both.
		/// </summary>
		private void AddWaitForHandleCreated(Control control)
		{
			control.HandleCreated += new System.EventHandler(this.OnControlHandleCreated);
			PendingHandleCreationList[control] = control;
		}

		/// <summary>
		/// Creates and stores a subclasser for the control if none exists, then hands it to the
		/// editor mapped to that control, if any. A refused UnmanagedCode permission is swallowed,
		/// which leaves that editor with a null window.
		/// </summary>
		private void CreateSubclasser(Control control)
		{
			IIMENativeWindow window = (IIMENativeWindow)this.SubclassList[control];
			if (null == window)
			{
				try
				{
					// The constructor for the window requires UnmanagedCode permission. So we need to make sure 
					// we have permission before creating it.
					SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

					if (Utilities.CanAssert)
						perm.Assert();

					window = this.CreateSubclasserUnsafe(control);
					control.HandleDestroyed += new System.EventHandler(this.OnControlHandleDestroyed);
				}
				catch (SecurityException)
				{
					// ignore
				}
			}

			FormattedLinkEditor editor = (FormattedLinkEditor)this.EditorList[control];
			if (null != editor)
				editor.IMENativeWindow = window;
		}

		/// <summary>
		/// The window is stored in SubclassList before the handle is assigned.
		/// </summary>
		private IIMENativeWindow CreateSubclasserUnsafe(Control control)
		{
			IMENativeWindow window = new IMENativeWindow(control);
			this.SubclassList[control] = window;
			window.AssignHandle(control.Handle);
			return window;
		}

		/// <summary>
		/// Acts only while the editor is in edit mode and its element has a control. Records both
		/// mappings, then reuses an existing subclasser, or creates one now or once the handle
		/// exists; Disposed is subscribed only in that creating case.
		/// </summary>
		private void EnterEditMode(FormattedLinkEditor editor)
		{
			if (!editor.IsInEditMode)
				return;

			Control control = editor.ElementBeingEdited.Owner.GetControl(editor.ElementBeingEdited.OwnerContext);
			if (null == control)
				return;

			// Both directions are kept: CreateSubclasser looks up the editor by control,
			// ExitEditMode looks up the control by editor.
			this.EditorList[control] = editor;
			this.ControlList[editor] = control;

			IIMENativeWindow window = (IIMENativeWindow)this.SubclassList[control];

			if (null != window)
			{
				editor.IMENativeWindow = window;
			}
			else
			{
				if (!control.IsHandleCreated)
				{
					if (this.PendingHandleCreationList[control] != null)
					{
						// Shouldn't happen! Can't get two messages, can we?
						return;
					}

					this.AddWaitForHandleCreated(control);
				}
				else
				{
					CreateSubclasser(control);
				}

				control.Disposed += new System.EventHandler(this.OnControlDisposed);
			}
		}

		/// <summary>
		/// Undoes EnterEditMode's mappings and any pending handle wait; the subclasser stays on the
		/// control, so a later EnterEditMode reuses it.
		/// </summary>
		private void ExitEditMode(FormattedLinkEditor editor)
		{
			Control control = this.ControlList[editor] as Control;

			if (null == control)
			{ 
				return;
			}

			if (null != control && this.EditorList.Contains(control))
				this.EditorList.Remove(control);

			if (null != editor && this.ControlList.Contains(editor))
				this.ControlList.Remove(editor);

			editor.IMENativeWindow = null;

			if (null != this.PendingHandleCreationList[control])
				this.RemoveWaitForHandleCreated(control);
		}

		/// <summary>
		/// Drops every record of a disposed control: its pending wait, its subclasser and both
		/// event handlers.
		/// </summary>
		private void OnControlDisposed(object sender, System.EventArgs e)
		{
			this.RemoveWaitForHandleCreated(sender as Control);
			this.SubclassList.Remove(sender);

			Control control = sender as Control;

			if (control != null)
			{
				control.Disposed -= new System.EventHandler(this.OnControlDisposed);
				control.HandleDestroyed -= new System.EventHandler(this.OnControlHandleDestroyed);
			}
		}

		/// <summary>
		/// The handle now exists, so waiting stops and the control is subclassed.
		/// </summary>
		private void OnControlHandleCreated(object sender, System.EventArgs e)
		{
			this.RemoveWaitForHandleCreated(sender as Control);
			this.CreateSubclasser(sender as Control);
		}

		/// <summary>
		/// Forgets the subclasser for the old handle and waits for the control to get a new one,
		/// keeping the editor mapping.
		/// </summary>
		private void OnControlHandleDestroyed(object sender, System.EventArgs e)
		{
			this.SubclassList.Remove(sender);

			Control control = sender as Control;

			if (null == control)
				return;

			// We should release all references to the NativeWindow when the associated handle is destroyed.
			control.HandleDestroyed -= new System.EventHandler(this.OnControlHandleDestroyed);

			// there can be a case where the control is getting re-used so don't remove the target mapping
			SubclassList.Remove(control);

			// wait for the new handle to get created again ...
			this.AddWaitForHandleCreated(control);
		}

		/// <summary>
		/// Static entry points that forward to the shared manager.
		/// </summary>
		internal static void OnEnterEditMode(FormattedLinkEditor editor)
		{
			IMENativeWindowManager.Instance.EnterEditMode(editor);
		}

		internal static void OnExitEditMode(FormattedLinkEditor editor)
		{
			IMENativeWindowManager.Instance.ExitEditMode(editor);
		}

		private void RemoveWaitForHandleCreated(Control control)
		{
			control.HandleCreated -= new System.EventHandler(this.OnControlHandleCreated);

			if (this.PendingHandleCreationList.Contains(control))
				this.PendingHandleCreationList.Remove(control);
		}

		/// <summary>
		/// Subclasses a control whose handle already exists, without adding an editor mapping; does
		/// nothing before the handle is created.
		/// </summary>
		internal static void VerifyNativeWindowWasCreated(Control control)
		{
			if (!control.IsHandleCreated)
				return;

			// The constructor for the window requires UnmanagedCode permission. So we need to make sure 
			// we have permission before creating it.
			try
			{
				SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				if (Utilities.CanAssert)
					perm.Assert();

				IMENativeWindowManager.Instance.CreateSubclasser(control);
				control.Disposed += new System.EventHandler(IMENativeWindowManager.Instance.OnControlDisposed);
			}
			catch (SecurityException)
			{
				// ignore
			}
		}

		#endregion Private/Internal Methods
		#region Properties

		/// <summary>
		/// Each map is created on first access.
		/// </summary>
		private ListDictionary ControlList
		{
			get
			{
				if (null == this.controlList)
					this.controlList = new ListDictionary();

				return this.controlList;
			}
		}

		private ListDictionary EditorList
		{
			get
			{
				if (null == this.editorList)
					this.editorList = new ListDictionary();

				return this.editorList;
			}
		}

		/// <summary>
		/// Creates the shared manager on first access.
		/// </summary>
		private static IMENativeWindowManager Instance
		{
			get
			{
				if (null == IMENativeWindowManager.instance)
					IMENativeWindowManager.instance = new IMENativeWindowManager();

				return IMENativeWindowManager.instance;
			}
		}

		private ListDictionary SubclassList
		{
			get
			{
				if (null == this.subclassList)
					this.subclassList = new ListDictionary();

				return this.subclassList;
			}
		}

		private ListDictionary PendingHandleCreationList
		{
			get
			{
				if (null == this.pendingHandleCreationList)
					this.pendingHandleCreationList = new ListDictionary();

				return this.pendingHandleCreationList;
			}
		}

		#endregion Properties
	}
}
