/*
 * Wraps a stub as a COM-visible IRawElementProviderFragment and routes each UI Automation call to
 * it. The call goes directly to the stub, or through Control.Invoke on the stub's
 * MarshallingControl when the caller is on another thread. Nearly every member has the same shape:
 * check InvokeRequired, wrap the stub method in a matching private delegate, and cast the boxed
 * result back. GetPatternProvider differs, because it re-enters itself on the control thread. It
 * then walks down through delegating first children to find a stub to ask, and climbs parent stubs
 * while delegating stubs return no pattern.
 */
using System;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Stubs;
using System.Runtime.InteropServices;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation;
using System.Windows.Forms;

namespace Infragistics.Win.UIAutomation.Proxies
{
    [ComVisible(true)]
    public class FragmentUIAProviderProxy : IRawElementProviderFragment
    {
        #region Nested Types

        /// <summary>
        /// These delegates give Control.Invoke a typed Delegate whose signature matches each stub
        /// method, so arguments and return values pass through the marshalled call.
        /// </summary>
        private delegate object GetPatternProviderDelegate(int patternId);
        private delegate object GetPropertyValueDelegate(AutomationPropertyIds propertyId);
        private delegate int[] IntArrayDelegate();
        private delegate IRawElementProviderFragment NavigateDelegate(NavigateDirection direction);
        private delegate ProviderOptions ProviderOptionsDelegate();
        /// <summary>
        /// Internal rather than private because the fragment-root proxy reuses it for GetFocus.
        /// </summary>
        internal delegate IRawElementProviderFragment RawElementProviderFragmentDelegate();
        private delegate IRawElementProviderFragmentRoot RawElementProviderFragmentRootDelegate();
        private delegate IRawElementProviderSimple[] RawElementProviderSimpleArrayDelegate();
        private delegate IRawElementProviderSimple RawElementProviderSimpleDelegate();
        private delegate System.Windows.Rect RectDelegate();

        #endregion //Nested Types

        #region Member Variables

        private FragmentUIAProviderStub stub;

        #endregion //Member Variables

        #region Constructor

        public FragmentUIAProviderProxy(FragmentUIAProviderStub stub)
        {
            this.stub = stub;
        }

        #endregion //Constructor

        #region Properties

        #region InvokeRequired

        /// <summary>
        /// This is false when the stub has no marshalling control, so every member then calls the
        /// stub directly on the caller's thread.
        /// </summary>
        protected bool InvokeRequired
        {
            get
            {
                Control marshallingControl = this.stub.MarshallingControl;

                return null != marshallingControl && marshallingControl.InvokeRequired;
            }
        }

        #endregion //InvokeRequired

        #region IsDelegatingProvider

        public bool IsDelegatingProvider
        {
            get
            {
                FragmentUIAProviderStub stub = this.Stub;
                return null != stub && stub.IsDelegatingProvider;
            }
        }

        #endregion //IsDelegatingProvider

        #region Stub

        protected internal FragmentUIAProviderStub Stub
        {
            get
            {
                return this.stub;
            }
        }

        #endregion //Stub
        #endregion //Properties

        #region DelegatingProvider Methods
        #region Invoke

        /// <summary>
        /// Both overloads dereference MarshallingControl without a check. Members call them only
        /// after InvokeRequired returned true, which requires that control to exist. Control.Invoke
        /// blocks until the delegate has run on the control's thread and returns its result boxed.
        /// </summary>
        protected object Invoke(Delegate method)
        {
            return this.stub.MarshallingControl.Invoke(method);
        }


        protected object Invoke(Delegate method, params object[] args)
        {
            return this.stub.MarshallingControl.Invoke(method, args);
        }
        #endregion Invoke

        #region GetResolvedStub

        /// <summary>
        /// Descends while the current stub's first child is a proxy whose own stub is delegating.
        /// For example, stub A's first child is delegating proxy B, and B's stub's first child is
        /// non-delegating proxy C. The result is B's stub. The result is null only if this proxy's
        /// stub is null.
        /// </summary>
        internal virtual FragmentUIAProviderStub GetResolvedStub()
        {
            FragmentUIAProviderStub currentStub = this.Stub;

            while (null != currentStub)
            {
                FragmentUIAProviderProxy firstChildProvider = currentStub.GetFirstChild() as FragmentUIAProviderProxy;

                if (null == firstChildProvider || !firstChildProvider.IsDelegatingProvider)
                    break;

                currentStub = firstChildProvider.Stub;
            }

            return currentStub;
        }
        #endregion //GetResolvedStub
        #endregion //DelegatingProvider Methods
        #region IRawElementProviderSimple<IRawElementProviderFragment>
        public object GetPatternProvider(int patternId)
        {
            // The marshalled call re-enters this method, so the delegating lookup only happens on
            // the control's thread.
            if (this.InvokeRequired)
            {
                return this.Invoke(new GetPatternProviderDelegate(this.GetPatternProvider), patternId);
            }

            // The first query goes to the deepest stub reached by the descent. The loop below then
            // moves upward only through delegating stubs, stopping at the first non-null provider.
            FragmentUIAProviderStub resolvedStub = this.GetResolvedStub();
            object provider = resolvedStub.GetPatternProvider(patternId);

            while (null == provider && null != resolvedStub && resolvedStub.IsDelegatingProvider)
            {
                // GetParentStub may return null; the lookup is then skipped and the loop ends.
                resolvedStub = resolvedStub.GetParentStub();
                provider = null != resolvedStub ? resolvedStub.GetPatternProvider(patternId) : null;
            }

            return provider;
        }

        /// <summary>
        /// The cast does not validate the value, so an id outside the enum's range still reaches
        /// the stub as-is. Casting before the marshalled call lets the delegate's enum-typed
        /// parameter accept the boxed argument.
        /// </summary>
        public object GetPropertyValue(int propertyId)
        {
            AutomationPropertyIds propType = (AutomationPropertyIds)propertyId;

            if (this.InvokeRequired)
            {
                return this.Invoke(new GetPropertyValueDelegate(this.stub.GetPropertyValue), propType);
            }

            return this.stub.GetPropertyValue(propType);
        }

        #region HostRawElementProvider

        public IRawElementProviderSimple HostRawElementProvider
        {
            get
            {
                if (this.InvokeRequired)
                {
                    return this.Invoke(new RawElementProviderSimpleDelegate(this.stub.GetHostRawElementProvider)) as IRawElementProviderSimple;
                }

                return this.stub.GetHostRawElementProvider();
            }
        }
        #endregion //HostRawElementProvider

        #region ProviderOptions

        public ProviderOptions ProviderOptions
        {
            get
            {
                if (this.InvokeRequired)
                {
                    // ProviderOptions is a value type, so the boxed Invoke result is unboxed with
                    // a direct cast instead of as.
                    return (ProviderOptions)this.Invoke(new ProviderOptionsDelegate(this.stub.GetProviderOptions));
                }

                return this.stub.GetProviderOptions();
            }
        }
        #endregion //ProviderOptions


        public int[] GetRuntimeId()
        {
            if (this.InvokeRequired)
            {
                return this.Invoke(new IntArrayDelegate(this.Stub.GetRuntimeId)) as int[];
            }

            return this.Stub.GetRuntimeId();
        }
        #endregion //IRawElementProviderSimple<IRawElementProviderFragment>

        #region IRawElementProviderFragment

        #region BoundingRectangle

        public System.Windows.Rect BoundingRectangle
        {
            get
            {
                if (this.InvokeRequired)
                {
                    // Rect is a struct, so as with ProviderOptions, the marshalled result is
                    // unboxed by a direct cast.
                    return (System.Windows.Rect)this.Invoke(new RectDelegate(this.Stub.GetBoundingRect));
                }

                return this.Stub.GetBoundingRect();
            }
        }
        #endregion //BoundingRectangle

        #region GetEmbeddedFragmentRoots

        public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
        {
            if (this.InvokeRequired)
            {
                return this.Invoke(new RawElementProviderSimpleArrayDelegate(this.Stub.GetEmbeddedFragmentRoots)) as IRawElementProviderSimple[];
            }

            return this.Stub.GetEmbeddedFragmentRoots();
        }
        #endregion //GetEmbeddedFragmentRoots


        #region SetFocus

        /// <summary>
        /// MethodInvoker serves as the void, parameterless delegate. The return after the
        /// marshalled call keeps SetFocus from running a second time on the caller's thread.
        /// </summary>
        public void SetFocus()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.Stub.SetFocus));
                return;
            }

            this.Stub.SetFocus();
        }
        #endregion //SetFocus

        #region FragmentRoot

        public IRawElementProviderFragmentRoot FragmentRoot
        {
            get
            {
                if (this.InvokeRequired)
                {
                    return this.Invoke(new RawElementProviderFragmentRootDelegate(this.Stub.GetFragmentRoot)) as IRawElementProviderFragmentRoot;
                }

                return this.Stub.GetFragmentRoot();
            }
        }
        #endregion //FragmentRoot

        #region Navigate

        /// <summary>
        /// The direction is passed as the single Invoke argument and reaches the stub's Navigate
        /// unchanged on the control thread.
        /// </summary>
        public IRawElementProviderFragment Navigate(NavigateDirection direction)
        {
            if (this.InvokeRequired)
            {
                return this.Invoke(new NavigateDelegate(this.Stub.Navigate), direction) as IRawElementProviderFragment;
            }

            return this.Stub.Navigate(direction);
        }
        #endregion //Navigate
        #endregion //IRawElementProviderFragment
    }
}
