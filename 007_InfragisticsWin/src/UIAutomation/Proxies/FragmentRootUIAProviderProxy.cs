/*
 * Exposes a fragment root to UI Automation clients by passing hit-testing and focus queries to its
 * stub. When the caller is on a different thread from the stub's marshalling control, each call is
 * marshalled onto that control's thread. It reuses the base proxy's InvokeRequired check and
 * Invoke helpers, and reads the stub through a typed property.
 */
using System;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Runtime.InteropServices;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UIAutomation.Proxies
{
    [ComVisible(true)]
    public class FragmentRootUIAProviderProxy : FragmentUIAProviderProxy, IRawElementProviderFragmentRoot
    {
        private delegate IRawElementProviderFragment ElementProviderFromPointDelegate(double x, double y);
        private delegate IRawElementProviderSimple GetOverrideProviderForHwndDelegate(IntPtr hwnd);

        /// <summary>
        /// The constructor accepts only a FragmentRootUIAProviderStub, so this cast yields the same
        /// stub and is null only when a null stub was passed in.
        /// </summary>
        private FragmentRootUIAProviderStub Stub
        {
            get { return base.Stub as FragmentRootUIAProviderStub; }
        }

        #region Constructor
        public FragmentRootUIAProviderProxy(FragmentRootUIAProviderStub stub) : base(stub)
        {}
        #endregion //Constructor

        #region ElementProviderFromPoint

        /// <summary>
        /// The coordinates go unchanged to ElementProviderFromPointInternal. On the marshalled
        /// path, the boxed result is cast with as, so a result that is not a fragment becomes null.
        /// </summary>
        public IRawElementProviderFragment ElementProviderFromPoint(double x, double y)
        {
            if (this.InvokeRequired)
            {
                return this.Invoke(new ElementProviderFromPointDelegate(this.Stub.ElementProviderFromPointInternal), x, y) as IRawElementProviderFragment;
            }

            return this.Stub.ElementProviderFromPointInternal(x, y);
        }
        #endregion //ElementProviderFromPoint

        #region GetFocus

        /// <summary>
        /// Reuses the base class's internal parameterless fragment delegate to marshal the stub's
        /// GetFocus.
        /// </summary>
        public IRawElementProviderFragment GetFocus()
        {
            if (this.InvokeRequired)
            {
                return this.Invoke(new RawElementProviderFragmentDelegate(this.Stub.GetFocus)) as IRawElementProviderFragment;
            }

            return this.Stub.GetFocus();
        }
        #endregion //GetFocus
    }
}
