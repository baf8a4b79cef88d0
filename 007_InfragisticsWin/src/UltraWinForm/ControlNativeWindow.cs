using System;
using System.Windows;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// Abstract NativeWindow derivative that allows us to destroy
    /// and recreate controls but reassocite the NativeWindow
    /// after the control is recreated.
    /// </summary>
    internal abstract class ControlNativeWindow : NativeWindow
    {
        /// <summary>
        /// Window whose handle is subclassed; if the handle is recreated, it is attached again.
        /// </summary>
        private System.Windows.Forms.Control    control;
        private bool                            active;
        /// <summary>
        /// True until a handle has been assigned, and true again once the control's handle is
        /// destroyed.
        /// </summary>
        private bool                            assignHandleNeeded = true;

        /// <summary>
        /// Initializes a new ControlNativeWindow instance.
        /// </summary>
        /// <param name="control">The control owning this window.</param>
        protected ControlNativeWindow(System.Windows.Forms.Control control)
        {
            this.control = control;
            // Activates at once, so construction either attaches the current handle or waits for
            // one.
            this.Activate();
        }

        /// <summary>
        /// Returns the associated control.
        /// </summary>
        public Control Control
        {
            get { return this.control; }
        }

        /// <summary>
        /// Hooks events for the specified control.
        /// </summary>
        private void HookControlEvents()
        {
            // Callers must unhook before they hook again, or the handlers run twice.
            this.control.HandleCreated += new EventHandler(this.OnControlHandleCreated);
            this.control.Disposed += new EventHandler(this.OnControlDisposed);
        }

        /// <summary>
        /// Unhooks events for the specified control.
        /// </summary>
        private void UnhookControlEvents()
        {
            // Removing a handler that was never added does nothing, so this can be called more
            // than once.
            this.control.HandleCreated -= new EventHandler(this.OnControlHandleCreated);
            this.control.Disposed -= new EventHandler(this.OnControlDisposed);
        }

        /// <summary>
        /// Invoked when the associated control is disposed. 
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnControlDisposed(object sender, EventArgs e)
        {
            this.UnhookControlEvents();
        }

        /// <summary>
        /// Invoked when the control's handle object is created.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnControlHandleCreated(object sender, EventArgs e)
        {
            // Unhooks before assigning, since AssignHandle can raise OnHandleChange, which may
            // hook again.
            this.UnhookControlEvents();
            this.assignHandleNeeded = false;
            this.AssignHandle(this.control.Handle);
        }

        /// <summary>
        /// Activates the NativeWindow instance.
        /// </summary>
        public virtual void Activate()
        {
            this.active = true;

            if (this.assignHandleNeeded)
            {
                // If the handle already exists, it is attached now with no events; otherwise the
                // handle is attached when HandleCreated fires.
                if (this.control.IsHandleCreated)
                {
                    this.assignHandleNeeded = false;
                    this.AssignHandle(this.Control.Handle);
                    return;
                }
                else
                {
                    this.UnhookControlEvents();
                    this.HookControlEvents();
                }
            }
        }

        /// <summary>
        /// Deactivates the NativeWindow instance.
        /// </summary>
        public virtual void Deactivate()
        {
            this.active = false;
            // Stops reattaching to future handles; a handle already assigned stays assigned.
            this.UnhookControlEvents();
        }

        /// <summary>
        /// Off Windows the runtime gives the control's messages to this window only after the
        /// control has processed them, default processing included; a second default processing
        /// here would validate what the control's painting invalidated again, so it is skipped.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!NativeWindowMethods.IsWin32Available)
                return;

            base.WndProc(ref m);
        }

        /// <summary>
        /// Invoked when a HandleChanged event occurs.
        /// </summary>
        protected override void OnHandleChange()
        {
            // Fires when the control's handle is destroyed. A disposed control is never hooked
            // again, which avoids events on a dead control.
            if (this.control != null &&
                !this.control.IsDisposed &&
                !this.control.IsHandleCreated)
            {
                this.assignHandleNeeded = true;
                if (this.active)
                    this.HookControlEvents();
            }

            base.OnHandleChange();
        }
    }
}
