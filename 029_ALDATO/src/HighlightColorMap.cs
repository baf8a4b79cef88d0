/*
 * A dictionary from machine nodes to colors that batches its change notifications. Add, the
 * indexer setter, a Remove that finds its item and Clear all call OnChanged, which restarts a
 * one-shot timer. Once 500 ms pass with no further change, the timer callback runs the Changed
 * handlers once, on a timer thread rather than the caller's thread. Reads and enumeration go
 * straight to the inner dictionary and raise nothing. Handlers are added and removed without
 * locks, through compare-and-swap loops on a shared delegate field.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace ALDATO
  {
    /// <summary>
    /// Every member forwards to the private dictionary, so keys compare by the node type's own
    /// equality.
    /// </summary>
    public class HighlightColorMap : IDictionary<MachineNodeBase, SColor>
      {
        /// <summary>
        /// Dictionary containing mappings.
        /// </summary>
        private readonly Dictionary<MachineNodeBase, SColor> dict = new Dictionary<MachineNodeBase, SColor>();

        /// <summary>
        /// Timer.
        /// </summary>
        private readonly Timer _t;

        /// <summary>
        /// List of event handlers.
        /// </summary>
        private EventHandler _changedHandlers;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HighlightColorMap()
          {
            // Infinite due time and period create the timer disarmed until the first change; the
            // map is passed as state because the callback is static.
            _t = new Timer(FireChanged, this, Timeout.Infinite, Timeout.Infinite);
          }

        /// <summary>
        /// Triggered by the timer.
        /// </summary>
        /// <param name="state"></param>
        private static void FireChanged(object state)
          {
            // The state is always the map given at construction; the null check only covers some
            // other object.
            HighlightColorMap t = state as HighlightColorMap;
            if (t == null)
                return;

            // Disable the timer first, so a change made while the handlers run arms it again
            t._t.Change(Timeout.Infinite, Timeout.Infinite);

            // Copying the field into a local means a concurrent remove cannot make it null between
            // the check and the call.
            EventHandler h = t._changedHandlers;
            if (h != null)
                h(t, EventArgs.Empty);
          }

        /// <summary>
        /// The Changed event is fired whenever the dictionary is modified.
        /// </summary>
        public event EventHandler Changed
          {
            add
              {
                EventHandler h = this._changedHandlers;
                EventHandler assumed;
                do
                  {
                    assumed = h;
                    // Delegates are immutable, so Combine builds a new invocation list and the
                    // field is never edited in place.
                    EventHandler val2 = (EventHandler) Delegate.Combine(assumed, value);
                    // The swap succeeds only if the field still holds the value read. If another
                    // thread changed it first, h receives that newer value and the loop combines
                    // again.
                    h = Interlocked.CompareExchange<EventHandler>(ref this._changedHandlers, val2, assumed);
                  }
                while (!ReferenceEquals(h, assumed));
              }
            remove
              {
                EventHandler h = this._changedHandlers;
                EventHandler assumed;
                do
                  {
                    assumed = h;
                    // Remove drops the last occurrence of the handler and yields null once the
                    // list is empty, so FireChanged then calls nothing.
                    EventHandler val2 = (EventHandler) Delegate.Remove(assumed, value);
                    h = Interlocked.CompareExchange<EventHandler>(ref this._changedHandlers, val2, assumed);
                  }
                while (!ReferenceEquals(h, assumed));
              }
          }

        /// <summary>
        /// Each call pushes the deadline back. For example, changes at 0, 200 and 400 ms raise a
        /// single event at about 900 ms.
        /// </summary>
        private void OnChanged()
          {
            // Start the timer which waits 500msec and then fires the Changed event.
            _t.Change(500, Timeout.Infinite);
          }

        public void Add(MachineNodeBase key, SColor value)
          {
            // On a duplicate key, Add throws before OnChanged runs, so a failed add raises no
            // event.
            dict.Add(key, value);
            OnChanged();
          }

        public bool ContainsKey(MachineNodeBase key)
          {
            return dict.ContainsKey(key);
          }

        /// <summary>
        /// Keys and Values are live views that reflect later changes to the map.
        /// </summary>
        public ICollection<MachineNodeBase> Keys
          {
            get { return dict.Keys; }
          }

        public bool Remove(MachineNodeBase key)
          {
            // Removing an absent key returns false and arms no timer.
            bool haveValue = dict.Remove(key);
            if (haveValue)
                OnChanged();
            return haveValue;
          }

        public bool TryGetValue(MachineNodeBase key, out SColor value)
          {
            return dict.TryGetValue(key, out value);
          }

        public ICollection<SColor> Values
          {
            get { return dict.Values; }
          }

        public SColor this[MachineNodeBase key]
          {
            get
            {
              return dict[key];
            }
            set
            {
              // The setter adds or replaces, and it notifies even when the color is unchanged.
              dict[key] = value;
              OnChanged();
            }
          }

        void ICollection<KeyValuePair<MachineNodeBase, SColor>>.Add(KeyValuePair<MachineNodeBase, SColor> item)
          {
            dict.Add(item.Key, item.Value);
            OnChanged();
          }

        public void Clear()
          {
            dict.Clear();
            // Clear notifies even when the map is already empty.
            OnChanged();
          }

        bool ICollection<KeyValuePair<MachineNodeBase, SColor>>.Contains(KeyValuePair<MachineNodeBase, SColor> item)
          {
            // The pair form matches only when both key and value are equal.
            return ((ICollection<KeyValuePair<MachineNodeBase, SColor>>) dict).Contains(item);
          }

        void ICollection<KeyValuePair<MachineNodeBase, SColor>>.CopyTo(KeyValuePair<MachineNodeBase, SColor>[] array, int arrayIndex)
          {
            ((ICollection<KeyValuePair<MachineNodeBase, SColor>>) dict).CopyTo(array, arrayIndex);
          }

        public int Count
          {
            get { return dict.Count; }
          }

        public bool IsReadOnly
          {
            get { return false; }
          }

        bool ICollection<KeyValuePair<MachineNodeBase, SColor>>.Remove(KeyValuePair<MachineNodeBase, SColor> item)
          {
            // The item is removed only if key and value both match; a mismatch raises no event.
            bool haveItem = ((ICollection<KeyValuePair<MachineNodeBase, SColor>>) dict).Remove(item);
            if (haveItem)
                OnChanged();
            return haveItem;
          }

        IEnumerator<KeyValuePair<MachineNodeBase, SColor>> IEnumerable<KeyValuePair<MachineNodeBase, SColor>>.GetEnumerator()
          {
            return ((IEnumerable<KeyValuePair<MachineNodeBase, SColor>>) dict).GetEnumerator();
          }

        IEnumerator IEnumerable.GetEnumerator()
          {
            return ((IEnumerable) dict).GetEnumerator();
          }
      }
  }
