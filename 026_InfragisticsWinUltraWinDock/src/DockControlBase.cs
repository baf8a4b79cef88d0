/*
 * Provides the shared behavior of container controls owned by an UltraDockManager. While a drag is
 * pending or running, it routes keyboard, mouse, focus and click input to a DragManager. It
 * forwards OLE drag-drop events and mnemonics to the owning dock manager, and keeps its UI
 * element's child elements in step with its child controls. A drag begins with PotentialStartDrag,
 * which stores the DragManager and focuses the control; StartDrag or DelayedMouseCapture then
 * captures the mouse. EndDrag clears the manager, releases capture and makes the control
 * unselectable again. Layout, resize and child control changes mark child elements dirty and queue
 * at most one pending deferred verification through BeginInvoke.
 */
using System;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Represents a base class for controls that are containers.
    /// </summary>
    public abstract class DockControlBase : Infragistics.Win.ManagedContainerControlBase, IReceiveMouseMessage, IReceiveKeyMessage, Infragistics.Win.Touch.ISupportTouchMetrics
    {
        #region Base

        internal bool skipDestroyComponent;
        /// <summary>
        /// When true, OnFontChanged skips the base call, so the FontChanged event is not raised for
        /// that change.
        /// </summary>
        internal bool suspendOnFontChanged;
        #endregion Base

        #region Member Variables

        /// <summary>
        /// Drag manager of the drag this control takes part in. PotentialStartDrag sets it, and
        /// EndDrag or a failed PotentialStartDrag clears it. While it is non-null and reports a
        /// pending or active drag, IsInDrag is true and input is routed to it.
        /// </summary>
        private DragManager dragManager;
        /// <summary>
        /// True only when StartDrag actually obtained mouse capture; EndDrag uses it to decide
        /// whether capture must be released.
        /// </summary>
        private bool dragStarted;


        /// <summary>
        /// Result of the BeginInvoke queued by WaitToVerifyChildElements. While it has not
        /// completed, further requests are ignored, so only one deferred verification is waiting at
        /// a time.
        /// </summary>
        private IAsyncResult pendingVerifyChildElements;

        /// <summary>
        /// Last touch provider and list version passed to OnTouchProviderRegistrationChanged; the
        /// version stays -1 until the first such notification.
        /// </summary>
        private Infragistics.Win.Touch.ITouchProvider touchProvider;
        private int touchProviderListVersion = -1;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// The control starts as non-selectable so clicks do not move focus to it.
        /// PotentialStartDrag makes it selectable, outside design mode, only until EndDrag.
        /// </summary>
        protected DockControlBase()
        {
            this.SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.Selectable, false);
        }
        #endregion Constructor

        #region Methods

        #region Public

        /// <summary>
        /// Convenience overload that leaves pane selection on focus allowed.
        /// </summary>
        internal bool PotentialStartDrag(DragManager dragManager)
        {
            return this.PotentialStartDrag(dragManager, false);
        }

        // Designate whether a selection should be prevented when focusing this control. 
        // The value is set on the dockmanager to be used for the focus check and ignored 
        // by everything else. 
        // 
        internal bool PotentialStartDrag(DragManager dragManager, bool preventPaneSelectionOnFocus)
        {
            // The dock manager flag is saved here and restored in the finally block, so the
            // requested value only affects the focus change made inside this call.
            bool oldValue = DockManager.PreventPaneSelectionOnFocus;
            try
            {
                DockManager.PreventPaneSelectionOnFocus = preventPaneSelectionOnFocus;
                this.dragManager = dragManager;

                // In design mode the drag manager is recorded but the control is neither made
                // selectable nor focused.
                if (DockManager.IsDesignMode)
                    return true;

                // Focusing needs the Selectable style; EndDrag turns it off again.
                SetStyle(ControlStyles.Selectable, true);

                if (Utilities.IsClr1)
                    Utilities.SetActiveControl(this, null);

                // Taking focus lets key input such as Escape, accepted by IsInputKey, reach
                // OnKeyDown and so the drag manager.
                Utilities.FocusControl(this);
                return true;
            }
            catch
            {
                // Any failure leaves no drag manager set, so IsInDrag is false and no input is
                // routed.
                this.dragManager = null;
                return false;
            }
            finally
            {
                DockManager.PreventPaneSelectionOnFocus = oldValue;
            }
        }

        internal void DelayedMouseCapture()
        {
            // We need to do this delegate thing because the OS will not accept
            // having the capture set while a mouse button is pressed.
            this.BeginInvoke(
                new MethodInvoker( this.InternalCapture ) );
        }

        /// <summary>
        /// Runs later from the queued BeginInvoke. The drag may have ended in between, so capture
        /// is taken only if IsInDrag still holds.
        /// </summary>
        private void InternalCapture()
        {
            if (this.IsInDrag)
            {
                this.ControlUIElement.CaptureMouseForElement(this.ControlUIElement);
            }
        }

        /// <summary>
        /// Reads Capture back after asking the UI element to capture, so a capture the system did
        /// not grant yields false; an exception also yields false.
        /// </summary>
        internal bool StartDrag() 
        {
            try
            {
                this.ControlUIElement.CaptureMouseForElement(this.ControlUIElement);
                this.dragStarted = this.Capture;
                return this.dragStarted;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Clears the drag manager and releases capture only if StartDrag obtained it. Outside
        /// design mode it restores the non-selectable style. Any exception is swallowed.
        /// </summary>
        internal void EndDrag() 
        {
            try
            {
                this.dragManager = null;

                if ( this.dragStarted )
                {
                    this.ControlUIElement.TerminateCapture();
                }

                this.dragStarted = false;

                if (!DockManager.IsDesignMode)
                    SetStyle(ControlStyles.Selectable, false);
            }
            catch
            {
            }
        }

        #endregion Public

        #region Private

        /// <summary>
        /// True while this control's own drag manager has a drag pending or in progress; false when
        /// none is set.
        /// </summary>
        internal bool IsInDrag
        {
            get
            {
                DragManager dragMgr = this.DragManager;
                return dragMgr != null && (dragMgr.IsDragPending || dragMgr.IsDragging);
            }
        }

        /// <summary>
        /// Same test, but against the dock manager's drag manager, which OnMouseMove uses when this
        /// control's own manager is not dragging.
        /// </summary>
        private bool IsDockManagerInDrag
        {
            get
            {
                DragManager dragMgr = this.DockManager == null ? null : this.DockManager.DragManager;
                return dragMgr != null && (dragMgr.IsDragPending || dragMgr.IsDragging);
            }
        }

        /// <summary>
        /// Null when the owner is not an UltraDockManager.
        /// </summary>
        private UltraDockManager DockManager
        {
            get { return this.Owner as UltraDockManager; }
        }

        private DragManager DragManager
        {
            get { return this.dragManager; }
        }

        internal Infragistics.Win.ControlUIElementBase ControlElement
        {
            get { return this.ControlUIElement; }
        }

        /// <summary>
        /// True while a verification queued by WaitToVerifyChildElements has not run yet.
        /// </summary>
        internal bool IsVerifyChildElementsPending
        {
            get
            {
                return this.pendingVerifyChildElements != null &&
                    this.pendingVerifyChildElements.IsCompleted == false;
            }
        }

        #endregion Private

        #region Overrides

        /// <summary>
        /// During a drag the drag manager sees the key first; if it marks the event handled, the
        /// base handler and the KeyDown event are skipped.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.IsInDrag)
                this.DragManager.KeyDown(e);

            if (e.Handled)
                return;

            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.IsInDrag)
                this.DragManager.KeyUp(e);

            if (e.Handled)
                return;

            base.OnKeyUp(e);
        }

        /// <summary>
        /// Outside design mode, focus was taken in PotentialStartDrag, so its loss is passed to the
        /// drag manager before the base handler runs.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (this.IsInDrag && !DockManager.IsDesignMode)
                this.DragManager.LostFocus(e);

            base.OnLostFocus(e);
        }

        /// <summary>
        /// The drag manager sees the press before the base raises MouseDown.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.IsInDrag)
                this.DragManager.MouseDown(e);

            base.OnMouseDown(e);

            DragManager dragMgr = this.DragManager;
            // A pending drag is cancelled when the left button is not down. For example, after a
            // right-button press Control.MouseButtons is Right, the Left bit is 0 and CancelDrag
            // is called. The current focus state is passed along.
            if ( null != dragMgr && dragMgr.IsDragPending && ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left ) == 0 )
                dragMgr.CancelDrag( this.Focused );
        }

        /// <summary>
        /// A move goes to this control's drag manager when it is dragging. Otherwise, if the dock
        /// manager's drag manager is in a drag, that manager receives it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.IsInDrag)
            {
                this.DragManager.MouseMove(e);
            }
            else if ( this.IsDockManagerInDrag )
            {
                this.DockManager.DragManager.MouseMove( e );
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (this.IsInDrag)
            {
                this.DragManager.MouseUp(e);
            }
        }

        /// <summary>
        /// During a drag the control stays visible whatever value is requested. The fill pane is
        /// re-verified only when the requested value differs from the visibility before the call.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            bool visibilityChanged = value != this.Visible;

            if (this.IsInDrag)
                base.SetVisibleCore(true);
            else
                base.SetVisibleCore(value);

            if (visibilityChanged && this.DockManager != null)
                this.DockManager.VerifyFillPane(false);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }        

        /// <summary>
        /// The drag manager learns of the click before the Click event is raised.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.IsInDrag)
                this.DragManager.Click();

            base.OnClick(e);
        }        

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Returning false reports Tab as not processed here, leaving tab navigation to the
        /// containing controls.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            return false;
        }

        /// <summary>
        /// Mnemonics are resolved by the dock manager, with this control passed as the source. Base
        /// handling is used only without a dock manager.
        /// </summary>
        [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        protected override bool ProcessMnemonic(char charCode)
        {
            if (this.DockManager != null)
                return this.DockManager.ProcessMnemonic(charCode, this);

            return base.ProcessMnemonic(charCode);
        }

        /// <summary>
        /// Each OLE drag-drop event is passed to the dock manager with the matching DragDropAction
        /// before the base raises the event. DragLeave has no drag arguments, so null is passed
        /// there.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (this.DockManager != null)
                this.DockManager.ProcessDragDropAction(this, drgevent, DragDropAction.DragOver);

            base.OnDragOver(drgevent);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (this.DockManager != null)
                this.DockManager.ProcessDragDropAction(this, drgevent, DragDropAction.DragEnter);
            
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            if (this.DockManager != null)
                this.DockManager.ProcessDragDropAction(this, null, DragDropAction.DragLeave);
            
            base.OnDragLeave(e);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            if (this.DockManager != null)
                this.DockManager.ProcessDragDropAction(this, drgevent, DragDropAction.DragDrop);
            
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// Verification is queued only for a created control with a handle that is not being
        /// disposed, since BeginInvoke needs a window handle.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (this.Created == true &&
                this.IsHandleCreated == true &&
                this.Disposing == false &&
                this.IsDisposed == false)
            {
                this.WaitToVerifyChildElements();
            }
        }

        /// <summary>
        /// Runs later from BeginInvoke. By then the control may be disposed, without children or
        /// hidden, so each condition is checked again before the UI element rebuilds its child
        /// elements.
        /// </summary>
        private void DelayVerifyChildElements()
        {
            if ( this.Disposing || this.IsDisposed || ! this.IsHandleCreated )
                return;

            // If we don't have children, then we are done
            //
            if ( false == this.HasChildren )
                return;

            if (this.ControlUIElement == null)
                return;

            // If we have no child elements in need of verification, then we are done.
            //
            if (false == this.ControlUIElement.ChildElementsDirty)
                return;

            // If we are not visible, then we want to wait until the next time the 
            // OnControlAdded, OnControlRemoved, or OnResize is called. Those methods
            // will notify this control that this control might be visible.
            //
            if (false == this.Visible)
                return;

            this.ControlUIElement.VerifyChildElements();
        }

        /// <summary>
        /// Keeps the UI element's rectangle equal to the client area, assigning only when it
        /// differs, then queues child element verification.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            if (this.IsDisposed ||
                this.Disposing)
                return;

            if (this.HasControlUIElement)
            {
                if (this.ControlUIElement.Rect != this.ClientRectangle)
                    this.ControlUIElement.Rect = this.ClientRectangle;

                this.WaitToVerifyChildElements();
            }
        }

        /// <summary>
        /// Several layout or child changes in one burst lead to a single queued verification.
        /// Nothing is queued while one is pending, or while disposing. Nothing is queued without
        /// children, a handle or a dock manager, or while the dock manager's layout is suspended.
        /// </summary>
        internal void WaitToVerifyChildElements()
        {
            if (this.IsVerifyChildElementsPending)
                return;

            if (this.IsDisposed == false &&
                this.Disposing == false &&
                this.HasChildren == true &&
                this.IsHandleCreated == true &&
                this.DockManager != null &&
                false == this.DockManager.IsLayoutSuspended)
            {
                this.pendingVerifyChildElements = this.BeginInvoke(
                    new MethodInvoker(this.DelayVerifyChildElements));
            }
        }

        /// <summary>
        /// A new child marks child elements dirty and queues verification. The VisibleChanged
        /// handler attached to the child does the same whenever it is shown or hidden.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            if (this.IsDisposed == false &&
                this.Disposing == false &&
                this.HasControlUIElement)
            {
                this.ControlUIElement.DirtyChildElements(false);
                this.WaitToVerifyChildElements();
            }

            e.Control.VisibleChanged += new EventHandler(this.OnChildControlVisibleChanged);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            // Detaching the handler stops a removed child from dirtying this control's elements
            // afterwards.
            e.Control.VisibleChanged -= new EventHandler(this.OnChildControlVisibleChanged);

            if (this.IsDisposed == false &&
                this.Disposing == false &&
                this.HasControlUIElement)
            {
                this.ControlUIElement.DirtyChildElements(false);
                this.WaitToVerifyChildElements();
            }
        }

        void OnChildControlVisibleChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed == false &&
                this.Disposing == false &&
                this.HasControlUIElement)
            {
                this.ControlUIElement.DirtyChildElements(false);
                this.WaitToVerifyChildElements();
            }
        }

        /// <summary>
        /// During a drag, Escape is reported as an input key. It is then delivered to OnKeyDown,
        /// and so to the drag manager, instead of being processed as a dialog key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if ((keyData & Keys.Escape) == Keys.Escape && this.IsInDrag == true)
                return true;

            return base.IsInputKey(keyData);
        }
        

        #endregion Overrides        

        #region Virtual

        /// <summary>
        /// OwnerChanged also sets this style, so a later owner change overrides what is set here.
        /// </summary>
        internal void SetContainerControlState(bool setOn)
        {
            this.SetStyle(ControlStyles.ContainerControl, setOn);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            if (suspendOnFontChanged == false)
                base.OnFontChanged(e);
        }

        /// <summary>
        /// The control is a container control only when its owner is a dock manager in design mode.
        /// UpdateStyles applies the style before the base handles the new owner.
        /// </summary>
        protected override void OwnerChanged()
        {
            if (this.DockManager != null && DockManager.IsDesignMode)
                SetStyle(ControlStyles.ContainerControl, true);
            else
                SetStyle(ControlStyles.ContainerControl, false);

            UpdateStyles();
            base.OwnerChanged();
        }

        #region IReceiveMouseMessage Members

        /// <summary>
        /// Mouse and key messages delivered through these interfaces go through the same overrides,
        /// so drag routing applies to them as well; DoubleClick drops its mouse arguments.
        /// </summary>
        void IReceiveMouseMessage.MouseDown(MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        void IReceiveMouseMessage.MouseMove(MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        void IReceiveMouseMessage.MouseUp(MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        void IReceiveMouseMessage.DoubleClick(MouseEventArgs e)
        {
            this.OnDoubleClick(EventArgs.Empty);
        }

        #endregion

        #region IReceiveKeyMessage Members

        void IReceiveKeyMessage.KeyDown(KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        void IReceiveKeyMessage.KeyUp(KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }

        #endregion // IReceiveKeyMessage Members

        #endregion Virtual

        /// <summary>
        /// Removes this control from the design surface through the designer host, which the assert
        /// expects to be available.
        /// </summary>
        internal void DestroyComponent()
        {
            IDesignerHost dh = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            Debug.Assert(dh != null, "designerHost is null --- in DestroyComponent");
            dh.DestroyComponent(this);
        }

        #region ISupportTouchMetrics Members

        /// <summary>
        /// False when there is no owning dock manager; otherwise the dock manager's setting.
        /// </summary>
        internal bool AreTouchMetricsEnabled
        {
            get
            {
                UltraDockManager dockManager = this.DockManager;

                if (dockManager == null)
                    return false;

                return dockManager.AreTouchMetricsEnabled;
            }
        }

        /// <summary>
        /// The shorter overloads default to adjusting by width with zero padding.
        /// </summary>
        internal int AdjustForTouchMode(int extent)
        {
            return this.AdjustForTouchMode(extent, 0);
        }

        internal int AdjustForTouchMode(int extent, int padding)
        {
            return this.AdjustForTouchMode(extent, true, padding);
        }

        /// <summary>
        /// Delegates to TouchUtilities with the UI element's touch flag. Without a UI element the
        /// extent is returned unscaled plus padding; for example, extent 20 and padding 4 give 24.
        /// </summary>
        internal int AdjustForTouchMode(int extent, bool adjustByWidth = true, int padding = 0)
        {
            Infragistics.Win.ControlUIElementBase element = this.ControlUIElement;

            if (element != null)
                return Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode(element.AreTouchMetricsEnabled, extent, adjustByWidth, padding);

            return extent + padding;
        }

        /// <summary>
        /// Without a UI element the size is returned unchanged.
        /// </summary>
        internal Size AdjustForTouchMode(Size size)
        {
            Infragistics.Win.ControlUIElementBase element = this.ControlUIElement;

            if (element != null)
                return Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode(element.AreTouchMetricsEnabled, size);

            return size;
        }


        /// <summary>
        /// The explicit interface members forward to the protected virtual methods, so derived
        /// classes can override the handling.
        /// </summary>
        void Infragistics.Win.Touch.ISupportTouchMetrics.OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            this.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
        }

        void Infragistics.Win.Touch.ISupportTouchMetrics.OnTouchProviderStateChange(bool invalidate)
        {
            this.OnTouchProviderStateChange(invalidate);
        }

        /// <summary>
        /// Stores the provider and version, then has the dock manager react to the touch mode
        /// change.
        /// </summary>
        protected internal virtual void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            this.touchProvider = touchProvider;
            this.touchProviderListVersion = touchProviderListVersion;

            this.DockManager.OnTouchModeChanged();
        }

        protected internal virtual void OnTouchProviderStateChange(bool invalidate)
        {
            this.DockManager.OnTouchModeChanged();
        }
        #endregion ISupportTouchMetrics Members	


        #endregion Methods

        #region Abstract

        /// <summary>
        /// Derived classes report whether a UI element exists. The layout and child control
        /// handlers check it before touching ControlUIElement.
        /// </summary>
        protected internal abstract bool HasControlUIElement { get; }
        #endregion Abstract
    }
}
