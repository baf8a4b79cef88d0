using System;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Security.Permissions;
using System.Windows.Automation;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// This control native window base class will expose an UIA provider implementation thru the NativeWindow base class. This enables a control that exposes an UIA provider implementation to be introspected by an UIA client.
    /// </summary>
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	[SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    internal class UiaProviderControlNativeWindow : NativeWindow
    {
        #region Const Members

        /// <summary>
        /// This is the window message that UI Automation and accessibility clients send to ask a
        /// window for its provider.
        /// </summary>
        private const int WM_GETOBJECT = 0x003D;

        #endregion

        #region Private Members

        private IProvideUIAutomation uiaProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a native window.
        /// </summary>
        /// <param name="uiaProvider">The control that exposes the UIA provider.</param>
        public UiaProviderControlNativeWindow(IProvideUIAutomation uiaProvider)
        {
            // The provider must also be a Control. If it is not, Control is null and the next line
            // throws.
            this.uiaProvider = uiaProvider;
            Control control = this.Control;
            if (control.IsHandleCreated)
            {
                // A handle that already exists is assigned right away. Otherwise the assignment
                // waits for HandleCreated, because WndProc receives nothing until a handle is
                // assigned.
                AssignHandle(control.Handle);
            }

            // A recreated handle is assigned on its HandleCreated too.
            control.HandleCreated += new EventHandler(this.control_HandleCreated);
        }

        #endregion

        #region Properties

        private Control Control
        {
            get { return this.uiaProvider as Control; }
        }
        #endregion

        #region Methods

        #region Protected WndProc

		/// <summary>
		/// This is the override of the WndProc and it will intercept any WM_GETOBJECT windows messages. 
		/// 
		/// Note that the underlying NativeWindow needs to have its Handle assigned before this method will
		/// notice anything.  This is typically done when the Handle of the associated Control is created and
		/// assigned.
		/// </summary>
		/// <param name="msg">Message being dispatched.</param>
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case WM_GETOBJECT:
                    // Only requests for the UIA root object id are answered here. Other
                    // WM_GETOBJECT ids, and the case with no provider, fall through to the default
                    // handling.
                    if ((int)msg.LParam.ToInt64() == AutomationInteropProvider.RootObjectId && this.uiaProvider.UIAutomationProvider != null)
                    {
                        // verify the automation instance is the same as the AutomationElement.RootElement
                        Utilities.VerifyAutomationCache();

                        msg.Result = AutomationInteropProvider.ReturnRawElementProvider(msg.HWnd, msg.WParam, msg.LParam, (IRawElementProviderSimple)this.uiaProvider.UIAutomationProvider);
                        
                        // The message is not passed on to the base window procedure once a
                        // provider has been returned.
                        return;
                    }
                    break;
            }

            // Off Windows the runtime gives the control's messages to this window only after the
            // control has processed them, default processing included; a second default processing
            // would validate what the control's painting invalidated again.
            if (NativeWindowMethods.IsWin32Available)
                base.WndProc(ref msg);
        }

        #endregion

        #region control_HandleCreated

        private void control_HandleCreated(object sender, EventArgs e)
        {
            // The handler stays subscribed, so a recreated handle is assigned in place of the
            // destroyed one, which the runtime may not have released.
            if (this.Handle != this.Control.Handle)
            {
                this.ReleaseHandle();
                this.AssignHandle(this.Control.Handle);
            }
        }

        #endregion //control_HandleCreated

        #endregion
    }
}
