/*
 * Exposes the visible tabs of a tab control as a non-generic IList by wrapping a
 * VisibleTabsCollection that the wrapper creates for the owning control and keeps for its
 * lifetime. Reads such as IndexOf, Contains, CopyTo and SyncRoot go to the inner collection's
 * List, while Count and the indexer getter go through the collection itself. Add, Clear, Insert,
 * Remove and RemoveAt also raise an AccessibleEvents.Reorder notification on the collection's
 * TabControl so accessibility clients see the new order.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    internal class VisibleTabsCollectionWrapper : System.Collections.IList
    {
        VisibleTabsCollection visibleTabsCollection;

        internal VisibleTabsCollectionWrapper(UltraTabControlBase owningControl)
        {
            // Each wrapper builds its own VisibleTabsCollection, so two wrappers for the same
            // control do not share an inner collection.
            this.visibleTabsCollection = new VisibleTabsCollection(owningControl);
        }		

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.visibleTabsCollection.GetEnumerator();
		}

		#endregion

		#region ICollection Members

		int System.Collections.ICollection.Count
		{
			get
			{
				return this.visibleTabsCollection.Count;
			}
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			this.visibleTabsCollection.List.CopyTo(array, index);
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return this.visibleTabsCollection.List.IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return this.visibleTabsCollection.List.SyncRoot;
			}
		}

		#endregion

		#region IList Members

		public int Add(object value)
		{
			int returnValue = this.visibleTabsCollection.List.Add(value);
			// Unlike Clear, Insert, Remove and RemoveAt, Add raises the Reorder notification after
			// the item is in the list, and the index the inner List returns is passed back
			// unchanged.
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
			return returnValue;
		}

		void System.Collections.IList.Clear()
		{
			// When the tabs collection is cleared, we need to notify the accessibility object.
			// 
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
			this.visibleTabsCollection.List.Clear();
		}

		bool System.Collections.IList.Contains(object value)
		{
			return this.visibleTabsCollection.List.Contains(value);
		}

		object System.Collections.IList.this[int index]
		{
			get
			{
				// Reads through the collection's own indexer, while the setter below writes to its
				// List.
				return this.visibleTabsCollection[index];
			}
			set
			{
                // The != here compares object references, so assigning the instance already at
                // that index skips the write to List.
                if (this.visibleTabsCollection[index] != value)
                    this.visibleTabsCollection.List[index] = value;
			}
		}

		int System.Collections.IList.IndexOf(object value)
		{
			return this.visibleTabsCollection.List.IndexOf(value);
		}

		public void Insert(int index, object value)
		{
			// When the tabs collection is changed, we need to notify the accessibility object.
			// 
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
			this.visibleTabsCollection.List.Insert(index, value);
		}

		/// <summary>
		/// Both flags are constant false and do not consult the inner list.
		/// </summary>
		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return false;
			}
		}

		void System.Collections.IList.Remove(object value)
		{
			// When the tabs collection is changed, we need to notify the accessibility object.
			// 
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
			this.visibleTabsCollection.List.Remove(value);
		}

		public void RemoveAt(int index)
		{
			// When the tabs collection is changed, we need to notify the accessibility object.
			// 
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);

			// Perform the bounds check since Infragistics.Win.UltraWinTabControl.SortedTabCollection expects
			// the incoming index to be valid.
			//
			if (index >= 0 && index < this.visibleTabsCollection.List.Count)
			{	
				this.visibleTabsCollection.List.RemoveAt(index);
			}
		}

		#endregion

		#region Internal Methods/Properties

        internal VisibleTabsCollection VisibleTabsCollection
        {
            get { return this.visibleTabsCollection; }
        }

		#endregion Internal Methods/Properties
    }
}
