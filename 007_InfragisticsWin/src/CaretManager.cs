/*
 * Manages a single Win32 caret for one WinForms control at a time, through the native caret calls
 * in NativeWindowMethods. Activate hooks the control's handle, focus and dispose events, and
 * Deactivate unhooks them and forgets the control and position. CaretRect stores the requested
 * rectangle and, when possible, creates or moves the caret to match it. Focus and handle events
 * replay the stored rectangle so the caret comes back after focus returns. EditorCaretManager ties
 * Activate and Deactivate to an editor's edit-mode events.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
namespace Infragistics.Win
{
    internal class CaretManager : DisposableObject
    {
        internal CaretManager() { }

        /// <summary>
        /// Setting this is ignored while no control is active, so a rectangle assigned before
        /// Activate is dropped rather than remembered.
        /// </summary>
        internal Rectangle CaretRect
        {
            get
            {
                return this.caretPos;
            }
            set
            {
                if (this.control == null)
                    return;

                this.CreateCaret(value);
            }
        }

        internal Control CurrentControl
        {
            get
            {
                return this.control;
            }
        }

        /// <summary>
        /// Deactivate runs first so the previous control is unhooked and its caret destroyed; it
        /// also resets caretPos to InvalidRect, so no visible caret appears until CaretRect is set.
        /// </summary>
        internal void Activate(Control control)
        {
            base.VerifyNotDisposed();

            this.Deactivate();
            this.HookControl(control);
            this.CreateCaret(this.caretPos);
        }

        /// <summary>
        /// Unhooking happens before DestroyCaret, and control is nulled only afterwards, because
        /// DestroyCaret still needs the control's handle.
        /// </summary>
        internal void Deactivate()
        {
            this.UnhookControl();
            this.DestroyCaret();

            this.control = null;
            this.caretPos = CaretManager.InvalidRect;
        }

        protected override void OnDispose()
        {
            this.Deactivate();
        }

        internal bool ShowCursor
        {
            get
            {
                return this.showCursor;
            }

            set
            {
                if (this.showCursor == value)
                    return;

                // The new value is stored before the rebuild because CreateCaret reads ShowCursor
                // to decide whether to hide or show.
                this.showCursor = value;

                // If the caret has been created then we need to hide/show it
                // appropriately
                if (this.isCaretCreated)
                {
                    // Destroy and re-create the caret since we can't explicitly
                    // hide the caret. We only hide/show it because of different
                    // dead / active appearances and in order to force the Windows
                    // app to receive the keyboard.
                    //
                    this.DestroyCaret();
                    this.CreateCaret(this.caretPos);
                }
            }
        }

        /// <summary>
        /// For example, after Activate on a focused control caretPos is InvalidRect; setting
        /// CaretRect to (5, 2, 1, 14) changes the size from (-1, -1) to (1, 14), so any existing
        /// caret is destroyed, a 1x14 caret is created, then moved to (5, 2) and shown if
        /// ShowCursor is true.
        /// </summary>
        private void CreateCaret(Rectangle rect)
        {
            if (this.control == null)
                return;

            if (this.isCaretCreated && rect == this.caretPos)
                return;

            Rectangle oldCaretPos = this.caretPos;
            // The rectangle is saved before the handle and focus check, so GotFocus or
            // HandleCreated can later build the caret at the position last requested.
            this.caretPos = rect;

            // If the control doesn't have a handle or isn't focused then
            // there's no need to create a caret...
            //
            if (!this.control.IsHandleCreated || !this.control.Focused)
                return;

            try
            {
                // If the size has changed, or a caret hasn't been created,
                // then create a new caret...
                //
                if (oldCaretPos.Size != rect.Size || !this.isCaretCreated)
                {
                    // A changed size needs a new native caret, because the size is fixed when the
                    // caret is created.
                    if (this.isCaretCreated)
                        this.DestroyCaret();

                    // If the size is zero, there's nothing left to do here...
                    if (rect.Width <= 0 || rect.Height <= 0)
                        return;

                    NativeWindowMethods.CreateCaretApi(this.control.Handle, rect.Width, rect.Height);

                    // Explicitly hide the caret if necessary, since I can't seem to
                    // tell it not to show when the API is called...
                    //
                    if (!this.ShowCursor)
                        NativeWindowMethods.HideCaretApi(this.control.Handle);
                }
                else
                {
                    // With the same size the caret is only moved; it is hidden first and shown
                    // again below.
                    if (this.ShowCursor)
                        NativeWindowMethods.HideCaretApi(this.control.Handle);
                }

                NativeWindowMethods.SetCaretPosApi(rect.X, rect.Y);

                // If the ShowCursor property is set to true, then show
                // the caret...otherwise, leave it hidden.
                //
                if (this.ShowCursor)
                    NativeWindowMethods.ShowCaretApi(this.control.Handle);
            }
            catch (System.Security.SecurityException)
            {
            }
            finally
            {
                // The flag is set on every path past the focus check, including the zero-size
                // return and a caught SecurityException.
                this.isCaretCreated = true;
            }
        }

        private void DestroyCaret()
        {
            // Nothing to do if we didn't create it already...
            //
            if (!this.isCaretCreated)
                return;

            try
            {
                // Both calls use the control's handle or thread caret, so control must still be
                // set when this runs.
                NativeWindowMethods.HideCaretApi(this.control.Handle);
                NativeWindowMethods.DestroyCaretApi();
            }
            catch (System.Security.SecurityException)
            {
            }
            finally
            {
                this.isCaretCreated = false;
            }
        }

        private void HookControl(Control control)
        {
            this.control = control;

            if (this.control == null)
                return;

            // A control that is disposed or being disposed is not hooked; control stays null and
            // the manager remains inactive.
            if (this.control.IsDisposed || this.control.Disposing)
            {
                this.control = null;
                return;
            }

            control.HandleCreated += new EventHandler(this.OnControlHandleCreated);
            control.Disposed += new EventHandler(this.OnControlDisposed);
            control.GotFocus += new EventHandler(this.OnControlGotFocus);
            control.LostFocus += new EventHandler(this.OnControlLostFocus);
            control.HandleDestroyed += new EventHandler(this.OnControlHandleDestroyed);
        }

        private void UnhookControl()
        {
            if (this.control == null)
                return;

            this.control.HandleCreated -= new EventHandler(this.OnControlHandleCreated);
            this.control.Disposed -= new EventHandler(this.OnControlDisposed);
            this.control.GotFocus -= new EventHandler(this.OnControlGotFocus);
            this.control.LostFocus -= new EventHandler(this.OnControlLostFocus);
            this.control.HandleDestroyed -= new EventHandler(this.OnControlHandleDestroyed);
        }

        /// <summary>
        /// Its negative width and height make CreateCaret return before calling CreateCaretApi, so
        /// this value means "no caret position requested".
        /// </summary>
        private static readonly Rectangle InvalidRect = new Rectangle(-1, -1, -1, -1);

        private void OnControlDisposed(object sender, EventArgs e)
        {
            this.Deactivate();
        }

        private void OnControlGotFocus(object sender, EventArgs e)
        {
            this.CreateCaret(this.caretPos);
        }

        private void OnControlLostFocus(object sender, EventArgs e)
        {
            this.DestroyCaret();
        }

        private void OnControlHandleCreated(object sender, EventArgs e)
        {
            this.CreateCaret(this.caretPos);
        }

        /// <summary>
        /// Only the flag is cleared, so a later HandleCreated makes CreateCaret build a fresh caret
        /// instead of calling the native functions on the old handle.
        /// </summary>
        private void OnControlHandleDestroyed(object sender, EventArgs e)
        {
            this.isCaretCreated = false;
        }

        private Control control;
        private bool isCaretCreated;
        private bool showCursor;
        private Rectangle caretPos = CaretManager.InvalidRect;
    }

    #region EditorCaretManager
    /// <summary>
    /// Subscribes to the editor's edit-mode events for its whole lifetime; OnDispose removes the
    /// handlers before the base class deactivates.
    /// </summary>
    internal class EditorCaretManager : CaretManager
    {
        private EmbeddableEditorBase editor;

        internal EditorCaretManager(EmbeddableEditorBase editor)
        {
            this.editor = editor;

            editor.AfterEnterEditMode += new EventHandler(this.OnAfterEditorEnterEditMode);
            editor.AfterExitEditMode += new EventHandler(this.OnAfterEditorExitEditMode);
        }

        protected override void OnDispose()
        {
            this.editor.AfterEnterEditMode -= new EventHandler(this.OnAfterEditorEnterEditMode);
            this.editor.AfterExitEditMode -= new EventHandler(this.OnAfterEditorExitEditMode);

            base.OnDispose();
        }

        private void OnAfterEditorEnterEditMode(object sender, EventArgs e)
        {
            Control c = this.editor.ElementBeingEdited.Control;
            // Editors whose element does not support selectable text never activate a caret,
            // though exiting edit mode still calls Deactivate.
            if (this.editor.SupportsSelectableText)
                this.Activate(c);
        }

        private void OnAfterEditorExitEditMode(object sender, EventArgs e)
        {
            this.Deactivate();
        }
    }
    #endregion // EditorCaretManager
}
