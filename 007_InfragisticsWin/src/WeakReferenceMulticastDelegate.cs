using System;
using System.Collections.Generic;
using System.Reflection;

namespace Infragistics.Win
{
    /// <summary>
    /// Provides a custom multicast delegate type that uses weak references to handlers that are instance methods 
    /// which prevents memory leaks if the client doesn't ever detach.
    /// </summary>
    internal class WeakReferenceMulticastDelegate<EventArgsType> where EventArgsType : System.EventArgs
    {
        /// <summary>
        /// Handlers are accepted only when their runtime type is exactly this type, and the same
        /// type is used to rebuild each handler when the event fires.
        /// </summary>
        private System.Type delegateType;
        /// <summary>
        /// Each entry keeps its instance target only through a weak reference, so a subscriber that
        /// never detaches can still be collected. The list is read and changed only under
        /// eventLock.
        /// </summary>
        private List<WeakReferenceProxyEventHandler> proxies = new List<WeakReferenceProxyEventHandler>();
        private object eventLock = new object();
        /// <summary>
        /// Counts every accepted add, so the dead-entry sweep below runs on the 50th, 100th, 150th
        /// add, and so on.
        /// </summary>
        private int addCounter;

        /// <summary>
        /// Creates a new custom multicast delegate
        /// </summary>
        /// <param name="delegateType">The specific type of event that can be handled by this instance e.g. EventHandler&lt;OutlookBarEventArgs&gt;</param>
        public WeakReferenceMulticastDelegate(System.Type delegateType)
        {
            this.delegateType = delegateType;
        }

        /// <summary>
        /// Invokes all the handlers associated with this instance
        /// </summary>
        /// <param name="sender">The sender to pass to the handlers</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public void Invoke(object sender, EventArgsType e)
        {
            // The lock stays held while handlers run. A handler on the same thread can re-enter
            // AddHandler or RemoveHandler, and a handler it adds is fired in this same pass
            // because the loop rereads Count.
            lock (this.eventLock)
            {
                // adjust the index after a removal so no entry is skipped
                for (int i = 0; i < this.proxies.Count; i++)
                {
                    WeakReferenceProxyEventHandler proxy = this.proxies[i];

                    // False means the instance target has been collected. An exception thrown by a
                    // handler leaves this loop, and the handlers after it are not called.
                    if (false == proxy.OnEventFired(sender, e, this.delegateType))
                    {
                        this.proxies.RemoveAt(i);
                        i--;
                    }
                    else if (i >= this.proxies.Count || this.proxies[i] != proxy)
                    {
                        // the handler changed the list, so continue after the current entry
                        int index = this.proxies.IndexOf(proxy);
                        i = index >= 0 ? index : i - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Aggregates the specific handler to the list of handlers
        /// </summary>
        /// <param name="handler">The handler to add</param>
        public void AddHandler(System.Delegate handler)
        {
            if (handler == null)
                return;

            // A null delegate, or one of a compatible but different type, is ignored without
            // error.
            if (handler.GetType() != this.delegateType)
                return;

            // add the handler to the list of proxies
            lock (this.eventLock)
            {
                // Target and Method are stored separately so the delegate, which holds its target
                // strongly, is not kept.
                WeakReferenceProxyEventHandler proxy = new WeakReferenceProxyEventHandler(handler.Target, handler.Method);

                this.proxies.Add(proxy);

                this.addCounter++;

                // walk the list occassionally and remove dead handlers
                if (this.addCounter % 50 == 0)
                {
                    // Only instance methods have handlers that get garbage collected.
                    //
                    // reverse walk the list so we can remove items in the loop
                    for (int i = this.proxies.Count - 1; i >= 0; i--)
                    {
                        proxy = this.proxies[i];

                        // Static handlers have no weak reference, so the sweep never removes them.
                        if (!proxy.IsInstanceMethod)
                            continue;

                        object target = proxy.Target;
                        if (target == null)
                            this.proxies.RemoveAt(i);
                    }
                }

            }
        }

        /// <summary>
        /// Removes the specified handler
        /// </summary>
        /// <param name="handler">The handler to remove</param>
        public void RemoveHandler(System.Delegate handler)
        {
            if (handler == null)
                return;

            if (handler.GetType() != this.delegateType)
                return;

            // find the matching handler and remove it from the list
            lock (this.eventLock)
            {
                object targetToRemove = handler.Target;
                System.Reflection.MethodInfo methodToRemove = handler.Method;
                // Only the first matching entry is removed, so a handler added twice must be
                // removed twice. Dead entries are still purged across the whole list.
                bool firstRemoval = true;

                // adjust the index after a removal so no entry is skipped
                for (int i = 0; i < this.proxies.Count; i++)
                {
                    WeakReferenceProxyEventHandler proxy = this.proxies[i];

                    object target = proxy.Target;
                    // The IsInstanceMethod test keeps static handlers from being purged as dead.
                    if (target == null && proxy.IsInstanceMethod)
                    {
                        // remove entries whose target was garbage collected
                        this.proxies.RemoveAt(i);
                        i--;

                        continue;
                    }

                    // if the handler is for the same target instance then remove it
                    if (firstRemoval && targetToRemove == target && methodToRemove == proxy.Method)
                    {
                        this.proxies.RemoveAt(i);
                        i--;
                        firstRemoval = false;
                    }
                }
            }
        }

        /// <summary>
        /// Provides proxy support for delegates where the handler is an instance method and is contained within a class that shouldn't be strongly referenced by sinks of the delegate. This is used to prevent memory leaks.
        /// </summary>
        private class WeakReferenceProxyEventHandler
        {
            private System.WeakReference targetRef;
            private System.Reflection.MethodInfo method;

            /// <summary>
            /// Creates a new instance of a WeakReferenceProxyEventHandler
            /// </summary>
            /// <param name="target">The original target of the delegate</param>
            /// <param name="method">The original method of the delegate</param>
            public WeakReferenceProxyEventHandler(object target, System.Reflection.MethodInfo method)
            {
                // A static method's delegate has no Target. No weak reference is then created, and
                // IsInstanceMethod reports false.
                if (target != null)
                    this.targetRef = new WeakReference(target);

                this.method = method;
            }

            /// <summary>
            /// Invoked when the event is fired
            /// </summary>
            /// <param name="sender">The sender of the event</param>
            /// <param name="e">The EventArgs associated with the event</param>
            /// <param name="delegateType">The specific event type delegate of the property (used to recreate a delegate)</param>
            /// <returns></returns>
            public bool OnEventFired(object sender, EventArgsType e, System.Type delegateType)
            {
                object target = null;

                if (this.IsInstanceMethod)
                {
                    // The local keeps the target alive from the null check through the call.
                    target = this.Target;

                    // check to see if the target was reclaimed by the gc
                    if (target == null)
                        return false;
                }

                // The delegate is rebuilt on every fire, so the target is strongly held only for
                // the duration of this call. The arguments are passed as sender, then e.
                System.Delegate handler = System.Delegate.CreateDelegate(delegateType, target, this.method);

                handler.DynamicInvoke(new object[] { sender, e });

                return true;
            }

            /// <summary>
            /// Indicates whether the original handler was an instance method
            /// </summary>
            public bool IsInstanceMethod { get { return this.targetRef != null; } }

            /// <summary>
            /// Returns the method of the original delegate
            /// </summary>
            public System.Reflection.MethodInfo Method { get { return this.method; } }

            /// <summary>
            /// Returns the target of the original delegate
            /// </summary>
            public object Target
            {
                get
                {
                    return Utilities.GetWeakReferenceTarget(this.targetRef);
                }
            }
        }
    }
}
