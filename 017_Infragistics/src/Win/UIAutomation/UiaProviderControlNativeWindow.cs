using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using Infragistics.Shared;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// Callers and subclasses must hold unmanaged code permission.
    /// </summary>
    [
    SecurityPermissionAttribute(SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.UnmanagedCode),
    SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)
    ]
    internal class UiaProviderControlNativeWindow : System.Windows.Forms.NativeWindow
    {
		/// <summary>
		/// Listens on the provider control's window so that WM_GETOBJECT requests for the UI
		/// Automation root are answered with the provider.
		/// </summary>
		private const int WM_GETOBJECT = 0x3D; 

		/// <summary>
		/// A reference to the UI Automation provider.
		/// </summary>
		IProvideUIAutomation uiaProvider;

        /// <summary>
        /// uiaProvider must also be a Control. Otherwise the Control property returns null and the
        /// constructor throws on the handle check.
        /// </summary>
        public UiaProviderControlNativeWindow(IProvideUIAutomation uiaProvider)
            :base()
		{
            this.uiaProvider = uiaProvider;

            // Get the underlying control from the provider.
            Control control = this.Control;

            // If it's already created, then assign the window explicitly.
            if(control.IsHandleCreated)
            {
                this.AssignHandle(control.Handle);
            }

            // Otherwise, wait for the HandleCreated event for the control and we'll assign the window there;
            // a recreated handle is assigned there too. Assignment waits until the handle exists, because
            // AssignHandle needs a real window handle.
            control.HandleCreated += new EventHandler(this.control_HandleCreated);
        }

        /// <summary>
        /// Returns the Control that the window corresponds to.
        /// </summary>
        Control Control
        {
            get
            {
                return this.uiaProvider as Control;
            }
        }
		
		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="msg">Windows Message Object.</param>
        protected override void WndProc(ref Message msg)
		{
			// -25 is the UI Automation root object id carried in lParam; other ids take the
			// default handling. Only the low 32 bits of lParam are compared so the negative id
			// matches in both 32- and 64-bit processes.
			const long UiaRootObjectId = -25;

            int message = msg.Msg;

            if (message == WM_GETOBJECT &&
                unchecked((int)msg.LParam.ToInt64()) == UiaRootObjectId &&
                this.uiaProvider.UIAutomationProvider != null)
            {
                Utilities.VerifyAutomationCache();

                msg.Result = AutomationInteropProvider.ReturnRawElementProvider(
                    msg.HWnd,
                    msg.WParam,
                    msg.LParam,
                    (IRawElementProviderSimple)this.uiaProvider.UIAutomationProvider);
            }
            else
            {
                base.WndProc(ref msg);
            }
		}

        /// <summary>
        /// Called when the underlying control gets a handle, so we can assign the UiaProviderControlNativeWindow to handle
        /// windows messages for that window.
        /// </summary>
        private void control_HandleCreated(object sender, EventArgs e)
        {
            // The subscription stays, so a recreated handle is assigned in place of the destroyed
            // one, which the runtime may not have released.
            if (this.Handle != this.Control.Handle)
            {
                this.ReleaseHandle();
                AssignHandle(this.Control.Handle);
            }
        }
    }
}
