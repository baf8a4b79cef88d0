/*
 * Keeps a lazily rebuilt, read-only view of the checked items of a ValueListItemsCollection, keyed
 * by each item's DataValue. The constructor subscribes to the source collection's change event.
 * Add, remove, clear and add-range changes mark both caches stale, while a check-state change
 * marks only the checked cache stale. Most reads go through VerifyCollection, which refills the
 * all-items dictionary, the checked-items dictionary and the base List as needed before answering.
 * ToString turns the checked values, or any given list of values, into a separator-joined string
 * of display strings looked up in the all-items dictionary.
 */
using System;
using System.Collections;
using Infragistics.Shared;
using System.Text;
using System.Collections.Generic;


namespace Infragistics.Win
{

    /// <summary>
    /// Summary description for CheckedValueListItemsCollection.
    /// </summary>
    public class CheckedValueListItemsCollection : SubObjectsCollectionBase, IEnumerable<ValueListItem>
    {
        /// <summary>
        /// Maps each non-null DataValue to the first source item carrying it, whatever its check
        /// state. ToString uses it to find display strings, and a full rebuild reads check states
        /// from it before clearing it.
        /// </summary>
        private Dictionary<object, ValueListItem> allItems = null;
        /// <summary>
        /// Uses the same keying, limited to items whose CheckState is Checked. The base List holds
        /// the same items in source order.
        /// </summary>
        private Dictionary<object, ValueListItem> checkedItems = null;
        private ValueListItemsCollection itemsCollection = null;
        /// <summary>
        /// Both flags start true, so the first read builds the caches. isDirty rebuilds both
        /// dictionaries, while isCheckedItemsDirty rebuilds only the checked one.
        /// </summary>
        private bool isDirty = true;
        private bool isCheckedItemsDirty = true;

        /// <summary>
        /// The subscription made here is removed only in Dispose. Until then, each structural or
        /// check-state change in the source marks the caches stale.
        /// </summary>
        internal CheckedValueListItemsCollection( ValueListItemsCollection itemsCollection )
        {
            this.itemsCollection = itemsCollection;
            this.itemsCollection.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnValueListItemsSubObjectPropChanged);
        }

        private Dictionary<object, ValueListItem> AllItems
        {
            get
            {
                this.VerifyCollection();
                return allItems;
            }
        }

        private Dictionary<object, ValueListItem> CheckedItems
        {
            get
            {
                this.VerifyCollection();
                return checkedItems;
            }
        }

        /// <summary>
        /// The ValueListItem at the specified index.
        /// </summary>
        public ValueListItem this[ int index ]
        {
            // Reads the base List directly, which only VerifyCollection fills, so it reflects the
            // last rebuild rather than triggering one.
            get
            {
                return this.List[ index ] as ValueListItem;
            }
        }

        /// <summary>
        /// The ValueListItem for the specified DataValue
        /// </summary>
        public ValueListItem this[ object dataValue ]
        {
            // Returns null when no checked item has this value, including values held only by
            // unchecked items. A null dataValue makes Dictionary.TryGetValue throw
            // ArgumentNullException.
            get
            {
                this.VerifyCollection();

                ValueListItem item = null;

                this.CheckedItems.TryGetValue(dataValue, out item);

                return item;
            }
        }

        /// <summary>
        /// The total number of ValueListItems in the collection.
        /// </summary>
        public override int Count
        {
            // Counts distinct checked DataValues, so two checked items sharing one value count
            // once, and items with a null DataValue never count.
            get
            {
                this.VerifyCollection();

                return this.CheckedItems.Count;
            }
        }

        private void OnValueListItemsSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropChangeInfo trigger = propChange.FindTrigger( null );

            if ( trigger != null && trigger.PropId is ValueListPropIds )
            {
                ValueListPropIds id = (ValueListPropIds)trigger.PropId;

                switch (id)
                {
                    // Structural changes invalidate both caches, because the set of keys and the
                    // item owning each key may change.
                    case ValueListPropIds.Add:
                    case ValueListPropIds.Clear:
                    case ValueListPropIds.Remove:
                    case ValueListPropIds.AddRange:
                        
                        this.isCheckedItemsDirty = true;
                        this.isDirty = true;
                        break;

                    // A check toggle leaves the key-to-item mapping intact, so only the checked
                    // subset needs rebuilding. Other ids are ignored.
                    case ValueListPropIds.CheckState:

                        this.isCheckedItemsDirty = true;
                        break;
                }
            }

        }

        /// <summary>
        /// Rebuilds only when a flag is set. For example, after a CheckState change only
        /// isCheckedItemsDirty is true, so allItems is kept, checkedItems and List are cleared and
        /// refilled from the source, and no check states are restored.
        /// </summary>
        private void VerifyCollection()
        {
            if (this.isDirty || this.isCheckedItemsDirty)
            {
                if (this.allItems == null)
                {
                    this.allItems = new Dictionary<object, ValueListItem>();
                }

                if (this.checkedItems == null)
                {
                    this.checkedItems = new Dictionary<object, ValueListItem>(); 
                }

                // isDirty implies a checked rebuild too, because the checked subset is derived
                // from the same source items.
                bool recreateItemsDict = this.isDirty;
                bool recreateCheckedItems = recreateItemsDict || this.isCheckedItemsDirty;

                // Flags are cleared before the rebuild, so a change notification raised while the
                // loop runs leaves its flag set and causes another rebuild on the next read.
                if (recreateItemsDict)
                {
                    this.isDirty = false;
                }
                if (recreateCheckedItems)
                {
                    this.isCheckedItemsDirty = false;
                }

                Dictionary<object, System.Windows.Forms.CheckState> checkState = null;

                if (recreateItemsDict)
                {
                    // copy checkstate so we can retain the check state when the collection has changed
                    checkState = new Dictionary<object, System.Windows.Forms.CheckState>(this.allItems.Count);

                    // The snapshot is keyed by DataValue, so an item added with the same value as
                    // an earlier one takes over that earlier item's check state.
                    foreach (object key in this.allItems.Keys)
                    {
                        ValueListItem item = this.allItems[key];

                        checkState[key] = item.CheckState;
                    }

                    // starting with a clean collection
                    this.allItems.Clear();
                }

                if (recreateCheckedItems)
                {
                    // starting with a clean collection
                    this.checkedItems.Clear();
                    this.List.Clear();
                }                

                // Loop through all items, adding only the ones that are checked
                foreach( ValueListItem item in this.itemsCollection )
                {
                    object dataValue = item.DataValue;

                    // A null DataValue can't be a dictionary key, so such items never appear in
                    // either dictionary or in List.
                    if ( dataValue == null )
                        continue;

                    if (recreateItemsDict)
                    {
                        // When several items share a DataValue, the first one in source order owns
                        // the key.
                        if (!this.allItems.ContainsKey(dataValue))
                        {
                            this.allItems.Add(dataValue, item);
                        }
                    }

                    if (recreateCheckedItems)
                    {
                        if (!this.checkedItems.ContainsKey(dataValue))
                        {
                            // add checked items to the checkedItems
                            if (item.CheckState == System.Windows.Forms.CheckState.Checked)
                            {
                                this.checkedItems.Add(dataValue, item);
                                this.List.Add(item);
                            }
                        }

                        // Only a full rebuild has a snapshot. After the current state is tested
                        // above, the snapshot state is written back to every item carrying that
                        // value, not just the first one, and a value restored as Checked is added
                        // if it isn't present yet.
                        if (checkState != null)
                        {
                            System.Windows.Forms.CheckState itemCheckedState;

                            if (checkState.TryGetValue(dataValue, out itemCheckedState))
                            {
                                item.SetCheckState(itemCheckedState, false);

                                if (itemCheckedState == System.Windows.Forms.CheckState.Checked)
                                {
                                    if (!this.checkedItems.ContainsKey(dataValue))
                                    {
                                        this.checkedItems.Add(dataValue, item);
                                        this.List.Add(item);
                                    }
                                }
                            }
                        }

                    }
                }

            }
        }


        /// <summary>
        /// Joins the display strings of the checked values, and returns an empty string when
        /// nothing is checked.
        /// </summary>
        public string ToString(string listSeparator)
        {
            this.VerifyCollection();

            Dictionary<object, ValueListItem> checkedItems = this.CheckedItems;

            if ( checkedItems.Count == 0 )
                return string.Empty;

            List<object> values = new List<object>(checkedItems.Count);

            foreach (KeyValuePair<object, ValueListItem> kvp in checkedItems)
            {
                values.Add(kvp.Key);
            }

            return this.ToString(values, listSeparator);

        }

        /// <summary>
        /// Looks each value up in allItems, so check state doesn't matter here, and values with no
        /// matching item are skipped. Example: values {1, 2, 3}, where only 1 and 3 map to items
        /// shown as "A" and "C", with separator ", ", give "A, C".
        /// </summary>
        internal string ToString(IList values, string listSeparator)
        {
            // Returns before VerifyCollection, so an empty request triggers no rebuild.
            if ( values == null || values.Count == 0 )
                return string.Empty;

            this.VerifyCollection();

            Dictionary<object, ValueListItem> allItems = this.AllItems;

            if ( allItems.Count == 0 )
                return string.Empty;

            List<string>  itemStrings = new List<string>( values.Count );

            

            // loop through the dbValues and see which ones match values
            for ( int i = 0, count = values.Count; i < count; i++ )
            {
                ValueListItem item = null;

                object value = values[i];

                if (allItems.TryGetValue(value, out item))
                {
                    itemStrings.Add( item.DisplayString );
                }
            }
            
            // don't include the "unknown" prefix if no value list items matched.
            //
            if ( itemStrings.Count == 0 )
                return string.Empty;

            // add the items and seperations
            StringBuilder itemsString = new StringBuilder();

            for (int i = 0, count = itemStrings.Count; i < count; i++)
            {
                itemsString.Append(itemStrings[i]);

                // The separator goes only between entries, never after the last one.
                if (i < count - 1)
                {                    
                    itemsString.Append(listSeparator);
                }
            }

            return itemsString.ToString();
        }
    			

        /// <summary>
        /// Disposes the collection.
        /// </summary>
        public override void Dispose()
        {
            // Unsubscribing stops later source changes from reaching this view.
            if (this.itemsCollection != null)
            {
                this.itemsCollection.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnValueListItemsSubObjectPropChanged);
            }

            if (this.allItems != null)
            {
                this.allItems = null;
            }

            if (this.checkedItems != null)
            {
                this.checkedItems = null;
            }

            base.Dispose();
        }
        #region Globalization Powertoys

        /// <summary>
        /// Forces a full rebuild on the next read, and the check-state snapshot carries existing
        /// check states across it.
        /// </summary>
        internal void DirtyAll()
        {
            this.isDirty = true;
        }

        /// <summary>
        /// Forces only the checked dictionary and List to be rebuilt on the next read.
        /// </summary>
        internal void DirtyCheckedItems()
        {
            this.isCheckedItemsDirty = true;
        }

        #endregion //Globalization Powertoys

        #region BaseOverrides

        /// <summary>
        /// Gets/Sets all the ValueListItems in the collection as an array. 
        /// </summary>

        public override object[] All
        {
            // Order follows the checked dictionary's value enumeration rather than List. The
            // setter throws because this view is read-only.
            get
            {
                // NOTE - the base returned elements not in the collection for 
                //        out of range indexes. 
                Dictionary<object, ValueListItem>.ValueCollection valueCollection = this.CheckedItems.Values;
                ValueListItem[] allItems = new ValueListItem[valueCollection.Count];
                valueCollection.CopyTo(allItems, 0);

                return allItems;
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the initial capacity the List should use.
        /// </summary>
        protected override int InitialCapacity
        {
            // Starting capacity of the base List.
            get { return 5; }
        }

        #endregion //BaseOverrides
        #region IsReadOnly


        /// <summary>
        /// Returns true if the collection is read-only.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property always returns true because the collection is always read-only.</p>
        /// </remarks>
        public override bool IsReadOnly
        {
            get { return true; }
        }
        #endregion //IsReadOnly

        #region IEnumerable<ValueListItem> Members

        /// <summary>
        /// As an iterator, this runs VerifyCollection on the first MoveNext, not when GetEnumerator
        /// is called. A rebuild during enumeration clears the dictionary being enumerated, which
        /// can make its enumerator throw InvalidOperationException.
        /// </summary>
        IEnumerator<ValueListItem> IEnumerable<ValueListItem>.GetEnumerator()
        {

            this.VerifyCollection();

            Dictionary<object, ValueListItem>.ValueCollection items = this.CheckedItems.Values;

            foreach (ValueListItem item in items)
	        {
                yield return item;
	        }
        }

        #endregion
    }
}
