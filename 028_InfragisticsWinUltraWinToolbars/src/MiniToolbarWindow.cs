/*
 * Shows a mini toolbar in a borderless form that fades with the cursor's distance and closes
 * itself. The constructor hosts the toolbar in a floating dock area padded inside its border. For
 * top-level windows, OnLoad shows a shadow and starts a 50 ms timer; its ticks and mouse entry
 * drive UpdateWindow. UpdateWindow keeps the window opaque while a modal loop, open popup, tool
 * edit or tool click involves it. Otherwise it sets opacity from the distance between the cursor
 * and the window's bounds, and closes the window once the cursor moves far enough beyond the
 * nearest distance seen. MiniToolbarWindowTrusted adds an application message filter that closes
 * the window on clicks or keys aimed outside it or its associated popup, and Create picks that
 * subclass when its permission checks pass.
 */
#region Using directives

using System;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using ComponentModel = System.ComponentModel;

#endregion // Using directives
namespace Infragistics.Win.UltraWinToolbars
{
    #region MiniToolbarWindow Class

    public class MiniToolbarWindow : System.Windows.Forms.Form, IUltraControlElement, IOwnedForm
    {
        #region Private Members

        private MiniToolbar miniToolbar;
        private MiniToolbarControlElement element;
        /// <summary>
        /// Smallest cursor-to-bounds distance seen so far, the baseline for both fading and
        /// closing. It is lowered as the cursor approaches and reset after a tool click, when the
        /// last modal loop ends, or through ZeroDistance.
        /// </summary>
        private int zeroDistance;
        /// <summary>
        /// Set on the first mouse enter and never cleared; from then on both thresholds use their
        /// larger After constants.
        /// </summary>
        private bool hasMouseGoneOverMiniToolbar;
        private System.Windows.Forms.Timer transparencyTimer;
        /// <summary>
        /// Cursor position at the last full evaluation in UpdateWindow; an unchanged position skips
        /// the rest of that method.
        /// </summary>
        private Point lastCursorPosition;
        private ShadowManager shadowManager;
        private UltraToolbarsDockArea dockArea;
        private PopupControlBase associatedPopup;
        private bool isTopLevel;
        /// <summary>
        /// True only while base.OnClosed runs, which makes UpdateWindow return at once.
        /// </summary>
        private bool isFiringClosedEvent;
        /// <summary>
        /// Depth of nested thread-modal loops since OnLoad; while it is above zero the window is
        /// kept fully opaque.
        /// </summary>
        private int modalCounter;

        /// <summary>
        /// Pixel distances at 96 DPI. The Before pair applies until the mouse first enters the
        /// window; the After pair widens both the fade band and the close distance.
        /// </summary>
        private const int BeforeMouseOverTransparencyThreshold = 17;
        private const int AfterMouseOverTransparencyThreshold = 84;
        private const int BeforeMouseOverCloseThreshold = 117;
        private const int AfterMouseOverCloseThreshold = 184;

        #endregion // Private Members

        #region Constructor

        internal MiniToolbarWindow(MiniToolbar miniToolbar)
          : this(miniToolbar, true)
        {
        }

        /// <summary>
        /// A window built with isTopLevel false gets no owner, shadow, opacity start value or
        /// fading, and UpdateWindow always shows it opaque, which lets it sit inside another
        /// control.
        /// </summary>
        internal MiniToolbarWindow(MiniToolbar miniToolbar, bool isTopLevel)
        {
            this.miniToolbar = miniToolbar;
            this.isTopLevel = isTopLevel;

            this.TopLevel = isTopLevel;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1, 1);
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.HelpButton = false;
            this.ShowInTaskbar = false;

            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.FixedWidth, true);
            this.SetStyle(ControlStyles.Selectable, false);

            UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

            if (this.isTopLevel)
            {
                // Shadow window won't work if the opacity isn't 0.
                this.Opacity = 0d;

                if (null != manager)
                {
                    // The owner is the MDI parent of the manager's form if there is one, else that
                    // form; without a form, the manager's DockWithinContainer is set as owner
                    // through WPF interop.
                    Form form = manager.FindForm();

                    if (null != form)
                    {
                        Form mdiParent = ToolbarsManagerUtilities.GetMdiParent(form);

                        if (null != mdiParent)
                            this.Owner = mdiParent;
                        else
                            this.Owner = form;
                    }
                    else
                        WPFInteropUtilities.SetWindowAsOwner(manager.DockWithinContainer, this);
                }

                // The shadow also starts invisible, and every later opacity change in
                // UpdateOpacity is copied to it.
                this.shadowManager = new ShadowManager(this, Rectangle.Empty);
                this.shadowManager.Opacity = 0d;
            }

            this.SuspendLayout();

            if (null != manager)
            {
                // Padding by the border widths of the toolbar's BorderStyle keeps the docked
                // toolbar inside that border.
                UIElementBorderWidths borderWidths =
                  this.miniToolbar.ToolbarsManager.CalculateBorderWidths(this.miniToolbar.BorderStyle);
                this.DockPadding.Bottom = borderWidths.Bottom;
                this.DockPadding.Top = borderWidths.Top;
                this.DockPadding.Left = borderWidths.Left;
                this.DockPadding.Right = borderWidths.Right;
            }

            // A floating dock area holds the mini toolbar at position 0, 0 and is the window's
            // only child control.
            this.dockArea = new UltraToolbarsDockArea(DockedPosition.Floating);
            this.dockArea.ToolbarsManager = miniToolbar.ToolbarsManager;
            this.dockArea.Name = "DockArea";
            this.dockArea.AddToolbar(miniToolbar, 0, 0);
            this.Controls.Add(this.dockArea);

            this.ResumeLayout(false);
        }

        #endregion // Constructor

        #region IUltraControlElement Members

        ControlUIElementBase IUltraControlElement.MainUIElement
        {
            get { return this.UIElement; }
        }

        #endregion // IUltraControlElement Members

        #region IOwnedForm Members

        Control IOwnedForm.Owner
        {
            get
            {
                // Null when there is no dock area or it has no toolbars manager; otherwise the
                // manager's DockWithinContainer.
                return (null != this.dockArea && null != this.dockArea.ToolbarsManager) ?
                  this.dockArea.ToolbarsManager.DockWithinContainer : null;
            }
        }

        #endregion // IOwnedForm Members

        #region Base Class Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != this.element)
                {
                    (this.element as IDisposable).Dispose();
                    this.element = null;
                }

                if (null != this.transparencyTimer)
                {
                    this.transparencyTimer.Dispose();
                    this.transparencyTimer = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnClosed(EventArgs e)
        {
            // While this flag is set, Closed handlers that trigger UpdateWindow cannot change
            // opacity or call Close again.
            this.isFiringClosedEvent = true;

            base.OnClosed(e);

            this.isFiringClosedEvent = false;

            // Undoes the subscriptions made in OnLoad so a closed window no longer counts modal
            // loops.
            Application.EnterThreadModal -= new EventHandler(OnApplicationEnterThreadModal);
            Application.LeaveThreadModal -= new EventHandler(OnApplicationLeaveThreadModal);

            UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

            if (null != manager)
            {
                // AfterMiniToolbarHidden is fired after base.OnClosed, so Closed handlers have
                // already run.
                AfterMiniToolbarHiddenEventArgs eventArgs = new AfterMiniToolbarHiddenEventArgs();
                manager.FireEvent(ToolbarEventIds.AfterMiniToolbarHidden, eventArgs);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Only top-level windows have a shadow manager and fade; the timer is created on first
            // use here.
            if (this.isTopLevel)
            {
                this.shadowManager.Show();
                this.TransparencyTimer.Start();
            }

            // Apply the BorderStyle to the Region.
            try
            {
                // Clips the window to the shape of the border style; a SecurityException leaves
                // the window rectangular.
                this.Region = DrawUtility.CreateBorderRegion(this.ClientRectangle, this.miniToolbar.BorderStyle);
            }
            catch (SecurityException)
            { }

            // Reset on each load, because the modal handlers are subscribed anew here and removed
            // in OnClosed.
            this.modalCounter = 0;
            Application.EnterThreadModal += new EventHandler(OnApplicationEnterThreadModal);
            Application.LeaveThreadModal += new EventHandler(OnApplicationLeaveThreadModal);

            base.OnLoad(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.isTopLevel)
            {
                // Once the mouse has been over the window, both thresholds switch to the After
                // constants. The timer stops while the cursor is inside, and one update runs right
                // away.
                this.hasMouseGoneOverMiniToolbar = true;
                this.TransparencyTimer.Stop();
                this.UpdateWindow();
            }

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.isTopLevel)
            {
                // Restarting the timer resumes fading and close checks as the cursor moves away.
                this.TransparencyTimer.Start();
            }

            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

            // Drawing is skipped while the manager is updating; the base paint still runs.
            if (null != this.UIElement && manager != null && !manager.IsUpdating)
            {
                UIElement.Draw(
                  pe.Graphics,
                  pe.ClipRectangle,
                  !GetStyle(ControlStyles.OptimizedDoubleBuffer),
                  manager.AlphaBlendMode);
            }
        }

        #endregion // Base Class Overrides

        #region Methods

        #region CreateMiniToolbarWindow

        /// <summary>
        /// If the UIPermission check throws a SecurityException, the plain window without the
        /// message filter is returned.
        /// </summary>
        internal static MiniToolbarWindow Create(MiniToolbar miniToolbar)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                ToolbarsManagerUtilities.VerifyPermission(permission);

                return MiniToolbarWindow.CreateUnsafe(miniToolbar);
            }
            catch (SecurityException)
            {
                return new MiniToolbarWindow(miniToolbar);
            }
        }

        /// <summary>
        /// A SecurityException while constructing MiniToolbarWindowTrusted also falls back to the
        /// plain window.
        /// </summary>
        private static MiniToolbarWindow CreateUnsafe(MiniToolbar miniToolbar)
        {
            try
            {
                return new MiniToolbarWindowTrusted(miniToolbar);
            }
            catch (SecurityException)
            {
                return new MiniToolbarWindow(miniToolbar);
            }
        }

        #endregion // CreateMiniToolbarWindow

        #region UpdateOpacity

        private void UpdateOpacity(double newOpacity)
        {
            // Windows Forms drops the layered-window style when Opacity is exactly 1.0. Keeping
            // the value just under 1 leaves the window layered, which the shadow and fading rely
            // on.
            if (1.0d == newOpacity)
                newOpacity = 0.99999d;

            this.Opacity = newOpacity;
            if (null != this.shadowManager)
                this.shadowManager.Opacity = newOpacity;
        }

        #endregion // UpdateOpacity

        #region UpdateWindow

        /// <summary>
        /// The checks run in a fixed order: the closing flag, then the modal loop and non-top-level
        /// cases, which set full opacity before the cursor is read. Next come the unchanged-cursor
        /// skip and the popup, edit and click cases, which also force full opacity. Ribbon hover
        /// closes the window, and only then does distance decide between closing and fading.
        /// </summary>
        private void UpdateWindow()
        {
            if (this.isFiringClosedEvent)
                return;

            if (0 < this.modalCounter)
            {
                this.UpdateOpacity(1.0d);
                return;
            }

            if (!this.isTopLevel)
            {
                this.UpdateOpacity(1.0d);
                return;
            }

            Point cursorPosition = Cursor.Position;

            // No need to calculate the alpha etc... if the new 
            // cursor position is same as the previous.
            // 
            if (cursorPosition == this.lastCursorPosition)
                return;

            this.lastCursorPosition = cursorPosition;

            // While the associated popup's menu is open, the window stays fully visible.
            if (null != this.associatedPopup && this.associatedPopup.MenuAgent.IsOpen)
            {
                this.UpdateOpacity(1.0d);
                return;
            }

            UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

            if (null != manager)
            {
                ToolBase toolBeingEdited = manager.ToolBeingEdited;

                // A tool of this mini toolbar in edit mode keeps the window opaque.
                if (null != toolBeingEdited && toolBeingEdited.Owner == this.MiniToolbar)
                {
                    this.UpdateOpacity(1.0d);
                    return;
                }

                PopupControlBase popupControl = manager.CurrentPopupControl;
                if (null != popupControl)
                {
                    PopupToolBase popup = popupControl.MenuAgent.PopupTool;
                    // Any open popup whose ultimate owner is this mini toolbar keeps it opaque
                    // too.
                    if (null != popup && null != popup.UltimateOwner && popup.UltimateOwner == this.MiniToolbar)
                    {
                        this.UpdateOpacity(1.0d);
                        return;
                    }
                }

                // Don't close the mini toolbar if a tool click is being processed.
                // 
                if (manager.EventManager.InProgress(ToolbarEventIds.ToolClick))
                {
                    Control ctl = manager.DockWithinContainer;

                    if (ctl != null && !ctl.Disposing && !ctl.IsDisposed && ctl.Visible)
                    {
                        // Update our internal/private ZeroDistance member.
                        //
                        this.zeroDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect(this.Bounds, cursorPosition);

                        this.UpdateOpacity(1.0d);
                        return;
                    }
                }

                // Close the mini toolbar if hovering over a ribbon.
                //
                UIElement elem = manager.UIElementFromPoint(cursorPosition);
                // Hovering any element inside a ribbon area closes the window at once.
                if (null != elem && null != elem.GetAncestor(typeof(RibbonAreaUIElement)))
                {
                    this.Close();
                    return;
                }
            }

            int currentDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect(this.Bounds, cursorPosition);

            // Example: before the mouse has entered and with a CloseThreshold of 117, a
            // zeroDistance of 10 closes the window once the cursor is 127 pixels away. If the
            // cursor first comes back to 5 pixels, 5 becomes the baseline and closing needs 122.
            if (currentDistance - this.zeroDistance >= this.CloseThreshold)
            {
                this.Close();
                return;
            }

            // The baseline only ever moves down here, so moving toward the window tightens both
            // the fade band and the close distance.
            if (currentDistance < this.zeroDistance)
                this.zeroDistance = currentDistance;

            // currentDistance is placed within the band from zeroDistance to zeroDistance plus
            // TransparencyThreshold and mapped, inverted, onto 0 to 255, with the last argument
            // clamping the result. An alpha of 255 gives opacity 1.0, which UpdateOpacity turns
            // into 0.99999.
            int alpha = ToolbarsManagerUtilities.InterpolateValueInverted(
              this.zeroDistance,
              this.zeroDistance + this.TransparencyThreshold,
              currentDistance,
              0,
              255,
              true);

            this.UpdateOpacity(alpha / 255.0d);
        }

        #endregion // UpdateWindow

        #endregion // Methods

        #region Properties

        [ComponentModel.Browsable(false)]
        [ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)]
        public MiniToolbar MiniToolbar
        {
            get { return this.miniToolbar; }
        }

        [ComponentModel.Browsable(false)]
        [ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)]
        public MiniToolbarControlElement UIElement
        {
            get
            {
                if (null == this.element)
                {
                    this.element = new MiniToolbarControlElement(this);
                    // Created lazily, with its rectangle covering the whole window at its size on
                    // first access.
                    this.element.Rect = new Rectangle(Point.Empty, this.Size);
                }

                return this.element;
            }
        }

        internal PopupControlBase AssociatedPopup
        {
            get { return this.associatedPopup; }
            set
            {
                this.associatedPopup = value;

                if (this.IsHandleCreated)
                {
                    // An impossible cursor position defeats the unchanged-cursor skip, so the new
                    // popup is taken into account immediately.
                    this.lastCursorPosition = new Point(int.MinValue, int.MinValue);
                    this.UpdateWindow();
                }
            }
        }

        internal UltraToolbarsDockArea DockArea
        {
            get { return this.dockArea; }
        }

        internal int ZeroDistance
        {
            get { return this.zeroDistance; }
            set
            {
                // An update runs only when the value actually changes.
                if (this.zeroDistance != value)
                {
                    this.zeroDistance = value;
                    this.UpdateWindow();
                }
            }
        }

        private int CloseThreshold
        {
            get
            {
                int threshold;
                if (this.hasMouseGoneOverMiniToolbar)
                    threshold = AfterMouseOverCloseThreshold;
                else
                    threshold = BeforeMouseOverCloseThreshold;

                // The constant is paired with the 0 to 96 range against SystemDpi, so the distance
                // follows the system DPI rather than staying a fixed pixel count.
                return ToolbarsManagerUtilities.InterpolateValue(0, 96, this.miniToolbar.SystemDpi, 0, threshold, false);
            }
        }

        private int TransparencyThreshold
        {
            get
            {
                int threshold;
                if (this.hasMouseGoneOverMiniToolbar)
                    threshold = AfterMouseOverTransparencyThreshold;
                else
                    threshold = BeforeMouseOverTransparencyThreshold;

                return ToolbarsManagerUtilities.InterpolateValue(0, 96, this.miniToolbar.SystemDpi, 0, threshold, false);
            }
        }

        private System.Windows.Forms.Timer TransparencyTimer
        {
            get
            {
                if (null == this.transparencyTimer)
                {
                    this.transparencyTimer = new System.Windows.Forms.Timer();
                    // Each tick, every 50 ms, runs UpdateWindow while the cursor is outside the
                    // window.
                    this.transparencyTimer.Interval = 50;
                    this.transparencyTimer.Tick += new EventHandler(this.OnTransparancyTimerTick);
                }

                return this.transparencyTimer;
            }
        }

        #endregion // Properties

        #region Event handlers

        private void OnApplicationEnterThreadModal(object sender, EventArgs e)
        {
            this.modalCounter++;
        }

        private void OnApplicationLeaveThreadModal(object sender, EventArgs e)
        {
            this.modalCounter--;

            // When the outermost modal loop ends, the current distance becomes the baseline, so
            // cursor movement during the dialog does not close the window.
            if (0 == this.modalCounter)
                this.zeroDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect(this.Bounds, Cursor.Position);
        }

        private void OnTransparancyTimerTick(object sender, EventArgs e)
        {
            this.UpdateWindow();
        }

        #endregion // Event handlers
    }

    #endregion // MiniToolbarWindow Class

    #region MiniToolbarWindowTrusted Class

    /// <summary>
    /// Adds an application-wide message filter, so input anywhere in the application can close the
    /// window, and keeps the window from taking activation.
    /// </summary>
    public sealed class MiniToolbarWindowTrusted : MiniToolbarWindow, IMessageFilter
    {
        #region Constructor

        internal MiniToolbarWindowTrusted(MiniToolbar miniToolbar)
          : base(miniToolbar)
        {
            try
            {
                // The UnmanagedCode assert is made only when Utilities.CanAssert allows it; a
                // SecurityException just leaves the filter uninstalled.
                SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if (Utilities.CanAssert)
                    permission.Assert();

                Utilities.AddMessageFilter(this);
            }
            catch (SecurityException)
            {
            }
        }

        #endregion // Constructor

        #region Base Class Overrides

        protected override void OnClosed(EventArgs e)
        {
            try
            {
                SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if (Utilities.CanAssert)
                    permission.Assert();

                // Removes the filter before the base close logic runs, so no further messages
                // reach a closed window.
                Utilities.RemoveMessageFilter(this);

                System.Security.CodeAccessPermission.RevertAssert();
            }
            catch (SecurityException)
            {
            }

            base.OnClosed(e);
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Any change in application activation closes the window; the message still
                // reaches the base handler.
                case (int)Win32.WM.ACTIVATEAPP:
                    this.Close();
                    break;

                // Answers no-activate and skips the base handler, so clicking the toolbar does not
                // take activation from the owner form.
                case (int)Win32.WM.MOUSEACTIVATE:
                    m.Result = (IntPtr)Win32.MA.NOACTIVATE;
                    return;
            }

            base.WndProc(ref m);
        }

        #endregion // Base Class Overrides

        #region IMessageFilter Members

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // Always returns false, so every message is still dispatched normally after
            // inspection.
            switch (m.Msg)
            {
                // Handle the escape key specifically. When the escape key is pressed while
                // the focus is on the designer document and the designer document has the
                // focus, it doesn't close the mini toolbar.
                // 
                case (int)Win32.WM.KEYUP:
                    {
                        // Escape closes the window on key release, whichever window has focus.
                        if ((int)m.WParam == (int)Keys.Escape)
                            this.Close();

                        break;
                    }

                case (int)Win32.WM.NCLBUTTONDOWN:
                case (int)Win32.WM.NCLBUTTONUP:
                case (int)Win32.WM.NCLBUTTONDBLCLK:
                case (int)Win32.WM.NCRBUTTONDOWN:
                case (int)Win32.WM.NCRBUTTONUP:
                case (int)Win32.WM.NCRBUTTONDBLCLK:
                case (int)Win32.WM.NCMBUTTONDOWN:
                case (int)Win32.WM.NCMBUTTONUP:
                case (int)Win32.WM.NCMBUTTONDBLCLK:
                case (int)Win32.WM.KEYDOWN:
                case (int)Win32.WM.SYSKEYDOWN:
                case (int)Win32.WM.LBUTTONDOWN:
                case (int)Win32.WM.LBUTTONUP:
                case (int)Win32.WM.LBUTTONDBLCLK:
                case (int)Win32.WM.RBUTTONDOWN:
                case (int)Win32.WM.RBUTTONUP:
                case (int)Win32.WM.RBUTTONDBLCLK:
                case (int)Win32.WM.MBUTTONDOWN:
                case (int)Win32.WM.MBUTTONUP:
                case (int)Win32.WM.MBUTTONDBLCLK:
                case (int)Win32.WM.MOUSEWHEEL:

                    // Don't close when only the control or shift key is pressed.
                    // 
                    int vkey = (int)m.WParam.ToInt64();
                    if (17 != vkey && 16 != vkey)
                    {
                        // The target window handle decides whether the click or key belongs to
                        // this window or its popup.
                        this.CloseIfControlIsNotOwned(m.HWnd);
                    }

                    break;

                // Character messages are left alone and never close the window.
                case (int)Win32.WM.CHAR:
                    break;
                case (int)Win32.WM.DEADCHAR:
                    break;
            }

            // Let others have the message.
            //
            return false;
        }

        #endregion // IMessageFilter Members

        #region Methods

        /// <summary>
        /// Decides ownership from the target handle: a handle with no managed control is checked
        /// through native parent and owner links, a managed control through its form's owner chain.
        /// </summary>
        private void CloseIfControlIsNotOwned(IntPtr hwnd)
        {
            if (this.IsDisposed || this.Disposing)
                return;

            Control control = ToolbarsManagerUtilities.ControlFromChildHandle(hwnd);

            // Enumerate the parents of the specified window handle up untill we can find our
            // window handle.
            // 
            if (null == control)
            {
                try
                {
                    // Reading Handle creates this window's handle if it does not exist yet.
                    IntPtr hwndThis = this.Handle;
                    IntPtr hwndAssociatedPopup = IntPtr.Zero;

                    if (null != this.AssociatedPopup)
                    {
                        // A message aimed straight at the associated popup keeps the window open.
                        if (this.AssociatedPopup.Handle == hwnd)
                            return;

                        Form form = UltraToolbarsManager.FindFormHelper(this.AssociatedPopup);
                        if (null != form)
                            hwndAssociatedPopup = form.Handle;
                    }

                    while (true)
                    {
                        if (hwnd == hwndThis || hwnd == hwndAssociatedPopup)
                            return;

                        // Parent links are followed first and the owner link only at the top of a
                        // parent chain, so child windows of owned dialogs are matched too.
                        IntPtr parent = NativeWindowMethods.GetParentApi(hwnd);
                        IntPtr owner = NativeWindowMethods.GetWindowLong(hwnd, (int)Win32.GWL.HWNDPARENT);

                        if (parent != IntPtr.Zero)
                            hwnd = parent;
                        else if (owner != IntPtr.Zero)
                            hwnd = owner;
                        else
                            break;
                    }
                }
                catch (SecurityException)
                {
                }

                // Reached when the chain ends without meeting this window or the popup's form, or
                // when a SecurityException stops the walk.
                this.Close();
                return;
            }

            // If it's this mini toolbar window then don't close.
            //
            if (control == this)
                return;

            // If the control is in the associated popup then don't close.
            // 
            // We need to ensure that the Form of the control is not the same
            // as the Form of the associatedPopup. We need to determine which Form
            // the associatedPopup actually gets placed on - do not just assume the 
            // MainForm.
            Form formTmp = null;
            if (null != this.AssociatedPopup)
            {
                if (control == this.AssociatedPopup)
                    return;

                formTmp = UltraToolbarsManager.FindFormHelper(this.AssociatedPopup);
                // The popup's form is kept in formTmp so the owner walk below can match it as
                // well.
                if (formTmp == control)
                    return;
            }

            // Starting at the control's form and following owners, a dropdown form owned by this
            // window or by the popup's form keeps the window open.
            for (Form form = control as Form ?? UltraToolbarsManager.FindFormHelper(control); null != form; form = ToolbarsManagerUtilities.GetOwner(form))
                if (form == this || form == formTmp)
                    return;

            this.Close();
        }

        #endregion // Methods
    }

    #endregion // MiniToolbarWindowTrusted Class
}
