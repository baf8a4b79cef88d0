#region Using directives

using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;






#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// A collection of ValueListItems.
	/// </summary>
	/// <seealso cref="Infragistics.Win.ValueListItem"/>
	[Serializable()]
	[ListBindable(false)]
	public class ValueListItemsCollection : SubObjectsCollectionBase, IList, ISerializable
	{
		#region Member Variables

		private bool							alreadySorted;
		private int								initialCapacity = 10;
		private ValueList						valueList;
		private bool							internalReadOnly;

		// Cached number of NULL data values
		// 
		private int								nullDataValueItemCount;
		/// <summary>
		/// The two version counters start one apart so the first read of NullDataValueItemCount
		/// always recounts; BumpNullDataValueItemCount makes them differ again whenever items with
		/// a null or DBNull data value may have been added or removed.
		/// </summary>
		private int								nullDataValueItemCountVersion = Int32.MinValue + 1;
		private int								lastNullDataValueItemCountVersion = Int32.MinValue;

		// Collection of items that existed when the collection was last
		// unsorted.
		// 
		private List<ValueListItem>				unsortedItems;

		private string							lastFailedPartialMatch;
		private int								lastFailedPartialMatchVersion = Int32.MinValue;

		private string							lastFailedFullMatch;
		private int								lastFailedFullMatchVersion = Int32.MinValue;

	
	    private CheckedValueListItemsCollection checkedItems;


		#endregion Member Variables


		#region Constructors

		internal ValueListItemsCollection(ValueList valueList)
		{
			this.valueList = valueList;
		}

		#endregion Constructors

		#region Methods

		#region IList.Add(object value)

		[EditorBrowsable(EditorBrowsableState.Never)]
		int IList.Add(object value)
		{
			return this.AddValueListItemHelper(value, true);
		}

		#endregion // IList.Add(object value)

		#region AddValueListItemHelper(object value, bool notify)

		/// <summary>
		/// Shared path for adding a ValueListItem object. The checks run in this order: not bound,
		/// not null, of type ValueListItem, and not owned by another collection. The item then gets
		/// its ValueList, a counter bump if its data value is null, and the change handler, all
		/// before it is added. Notifications fire only when notify is true, so AddRange can raise a
		/// single ItemsAdded event instead of one per item.
		/// </summary>
		private int AddValueListItemHelper(object value, bool notify)
		{
			// check if the value list is bound before adding any values.
			//
			if ( this.valueList != null && this.valueList.IsBound )
				throw new InvalidOperationException( SR.GetString("LD_ValueListItemsCollection_Add_NotWhenBound"));

			if ( value == null )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_122"));

			ValueListItem newItem = value as ValueListItem;

			if ( newItem == null )
				throw new ArgumentException( SR.GetString("LER_ArgumentException_135", value.GetType().Name) );

			// an item can only belong to one collection
			//
			ValueListItemsCollection ownerCollection = newItem.ValueListItemsCollection;
			if ( ownerCollection != null && ownerCollection != this )
				throw new Exception( SR.GetString("ValueListItemsCollection_Exception_CannotAddItemFromDifferentCollection") );

			this.DirtySortFlag();

			newItem.InitValueList( this.valueList );
			if ( null == newItem.DataValue || newItem.DataValue == DBNull.Value )
				this.BumpNullDataValueItemCount();

			newItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int index = this.InternalAdd( newItem );

			// An item with neither a data value nor display text gets a generated data value built
			// from its index, for example "ValueListItem3" at index 3. This happens after the add
			// because the index is only known then.
			if ( null == newItem.DataValue && null == newItem.DisplayText )
				newItem.DataValue = "ValueListItem" + index.ToString();

			if ( notify )
			{
				this.NotifyPropChange( ValueListPropIds.Add );

				ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemAdded, newItem );
				this.valueList.OnListChanged( e );
			}

			return index;
		}

		#endregion // AddValueListItemHelper(object value, bool notify)

        #region ISerializable Members

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialized info.</param>
		/// <param name="context">The placed to store deserialized info.</param>
		protected ValueListItemsCollection(SerializationInfo info, StreamingContext context)
		{
			// Entries of type ValueListItem are treated as items; the others are read by name.
			// Items were written in sorted order, so the list is marked already sorted.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
                SerializationEntry current = enumerator.Current;

                if (current.ObjectType == typeof(ValueListItem) || current.ObjectType.IsSubclassOf(typeof(ValueListItem)))
                {
                    ValueListItem item = (ValueListItem)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                        current,
                        typeof(ValueListItem),
                        null);

                    if (item != null)
                    {
                        this.InternalAdd(item);
                        this.alreadySorted = true;
                    }
                }
                else
                {
                    switch (current.Name)
                    {
                        case "Count":
                            {
                                // The stored count only raises the initial capacity; it never
                                // lowers it below the default of 10.
                                this.initialCapacity = Math.Max(this.initialCapacity,
                                    (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                                        current,
                                        typeof(int),
                                        this.initialCapacity));
                                break;
                            }

                        case "Tag":
                            {
                                this.DeserializeTag(current);
                                break;
                            }
                    }
                }
			}


		}


		/// <summary>
		/// Stores the items of the collection in the specified <paramref name="info"/> object.
		/// </summary>
		/// <param name="info">The place to store serialized info.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that defines how the 
		/// information will be serialized by the formatter.</param>
        [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Count is written first and each item under its index as the key; the deserializing
			// constructor reads items by type, not by key.
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", this.Count);
			for (int i = 0, count = this.Count; i < count; i++)
			{
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, i.ToString(), this[i]);
			}

            this.SerializeTag(info);
            
			GetObjectData(info, context);
		}

		#endregion // ISerializable Members
		
		#region Contains

		/// <summary>
		/// Indicates if the collection contains the specified ValueListItem.
		/// </summary>
		/// <param name="item">Item we wish to determine if the collection contains.</param>
		/// <returns>True if the collection contains the specified item.</returns>
		public bool Contains(ValueListItem item)
		{
			return base.Contains(item);
		}

		#endregion Contains

		#region Add(ValueListItem item)

		/// <summary>
		/// Adds a value list item to the ValueListItemsCollection.
		/// </summary>
		/// <param name="item">The ValueListItem to add.</param>
		/// <returns>The index at which the new ValueListItem was added.</returns>
		public int Add(ValueListItem item)
		{
			return ((IList) this).Add(item);
		}

		#endregion Add(ValueListItem item)

		#region Insert(int index, ValueListItem item)

		/// <summary>
		/// Inserts a ValueListItem at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert the ValueListItem.</param>
		/// <param name="item">The ValueListItem to insert.</param>
		public void Insert(int index, ValueListItem item)
		{
			((IList) this).Insert(index, item);
		}

		#endregion Insert(int index, ValueListItem item)

		#region IList.Insert(int index, object value)

		void IList.Insert(int index, object value)
		{
			// check if the value list is bound before inserting
			// a value.
			//
			if ( this.valueList != null && this.valueList.IsBound )
				throw new InvalidOperationException( SR.GetString("LD_ValueListItemsCollection_Insert_NotWhenBound"));

			// make sure we can insert an item
			//
			if( value == null )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_173"));

			ValueListItem	newItem;

			newItem = value as ValueListItem;

			if( newItem == null )
				throw new ArgumentException( SR.GetString("LER_ArgumentException_137", value.GetType().Name) );
            
			// set the last sort value to dirty
			this.DirtySortFlag();

			// initialize the valuelist
			//
			newItem.InitValueList( this.valueList );
			object dataValue = newItem.DataValue;
			if ( null == dataValue || dataValue == DBNull.Value )
				this.BumpNullDataValueItemCount();

			// hook up the property change notifications
			//
			newItem.SubObjectPropChanged  += this.SubObjectPropChangeHandler;

			// insert the data value
			
			if( null == newItem.DataValue )
				newItem.DataValue = "ValueListItem" + index.ToString();

			this.InternalInsert( index, newItem );

			// notify that a list has been added
			//
			this.NotifyPropChange( ValueListPropIds.Add );

			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemAdded, newItem );
			this.valueList.OnListChanged( e );
		}

		#endregion // IList.Insert(int index, object value)

		internal void InitializeFrom( ValueListItemsCollection itemsSource ) 
		{
			this.Clear();

			ValueListItem clonedItem;
			for ( int i = 0, count = itemsSource.Count; i < count; i++ )
			
			{
				clonedItem = new ValueListItem( this.valueList );
				clonedItem.InitializeFrom( itemsSource[i] );
				this.AddValueListItemHelper( clonedItem );
			}

			// The sorted flag is copied after the items are added, because each add does not mark
			// the list dirty here; the clones arrive in the source's order.
			this.alreadySorted  = itemsSource.alreadySorted;

            if (itemsSource.ShouldSerializeTag())
            {
                base.tagValue = itemsSource.Tag;
            }
            
		}

		/// <summary>
		/// Overload used when copying from another collection. It only hooks the change handler and
		/// adds the item: it raises no notification and does not bump the null-value counter, which
		/// is still marked stale at this point by the Clear in InitializeFrom.
		/// </summary>
		private int AddValueListItemHelper(ValueListItem valueListItem)
		{
			// check if the value list is bound before adding any values.
			//
			if ( this.valueList != null && this.valueList.IsBound )
				throw new InvalidOperationException( SR.GetString("LD_ValueListItemsCollection_Add_NotWhenBound"));

			//Hook up event on the ValueListItem so that we can notify
			//the ValueListItemsCollection of any changes
			valueListItem.SubObjectPropChanged  += this.SubObjectPropChangeHandler;

			int index = this.InternalAdd(valueListItem);

			return index;
		}

		#region IsFixedSize

		/// <summary>
		/// Returns false.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		#endregion IsFixedSize

		#region Remove(object value)

		/// <summary>
		/// Removes the ValueList item specified from the collection.
		/// </summary>
		/// <param name="value">valueListItem to remove.</param>
		public void Remove(object value)
		{
			if (value == null)
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_124") );
			}
				
			ValueListItem valueListItem;

			valueListItem = value as ValueListItem;

			if (valueListItem == null)
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_125", value.GetType().Name) );
			}

			this.Remove(valueListItem);
		}
				
		#endregion Remove(object value)

		#region RemoveAt(int index)

		/// <summary>
		/// Removes the ValueList item at the specified index.
		/// </summary>
		/// <param name="index">Index of ValueList item to remove.</param>
		public void RemoveAt(int index)
		{
			// Indexes from 0 to Count-1 are valid; Count itself passes this check and then fails
			// in the indexer.
			if (index > this.Count || index < 0)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_126") );

			ValueListItem valueListItem = this[index];
			this.Remove(valueListItem);
		}


		#endregion RemoveAt(int index)

		#region InitValueList

		/// <summary>
		/// Handlers are attached only on the first assignment, when there was no previous
		/// ValueList, so reassigning never subscribes the same item twice.
		/// </summary>
		internal void InitValueList( ValueList newValueList )
		{
			// items only need to be hooked up the first time a value list is assigned
			//
			bool hookUpItems = this.valueList == null;

			this.valueList = newValueList;

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				this[i].InitValueList( this.valueList );

				if ( hookUpItems )
					this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion // InitValueList

		#region IList.this[int index]

		object IList.this[int index]
		{
			get
			{
				return this.GetItem(index);
			}
			set
			{
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_127") );
			}
		}

		#endregion // IList.this[int index]

		#region FindFirstPicture

		internal ValueListItem FindFirstPicture()
		{
			ValueListItem item = null;
			AppearanceBase appearance;

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				item = this[i];

				if ( item != null && item.HasAppearance )
				{
					appearance = item.Appearance;

					if ( appearance != null && appearance.Image != null )
						return item;
				}
			}

			return null;
		}

		#endregion // FindFirstPicture

		#region OnDispose

		/// <summary>
		/// Called when the collection is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Every item is unhooked and disposed before the list is cleared, so disposed items no
			// longer raise changes into this collection.
			ValueListItemEnumerator enumerator = this.GetEnumerator();

			try
			{
				while ( enumerator.MoveNext() )
				{
					ValueListItem valueListItem = enumerator.Current;

					valueListItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					valueListItem.Dispose();
				}
			}
			finally
			{
				System.IDisposable disposable = enumerator as System.IDisposable;

				if ( disposable != null )
					disposable.Dispose();
			}

			this.InternalClear();

			base.OnDispose();

			if ( this.checkedItems != null )
			{
				this.checkedItems.Dispose();
				this.checkedItems = null;
			}
		}

		#endregion // OnDispose

		#region AddRangeInternal

		/// <summary>
		/// Adds items straight into the inner list with no bound or owner checks and no
		/// notifications. It is used to restore UnsortedItems before a sort, and null entries are
		/// skipped when hooking handlers.
		/// </summary>
		internal void AddRangeInternal( List<ValueListItem> items )
		{
			if ( null == items )
				return;

			ValueListItem				valueListItem;

			

            this.List.AddRange( items );
			

			this.DirtySortFlag();

			for ( int i = 0; i < items.Count; i++ )
			{
				valueListItem = items[i];

                if (null != valueListItem)
                {
                    valueListItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    valueListItem.InitValueList(this.ValueList);
                    object dataValue = valueListItem.DataValue;
                    if (null == dataValue || dataValue == DBNull.Value)
                        this.BumpNullDataValueItemCount();
                }
			}
		}

		#endregion // AddRangeInternal
            		
        #region ClearInternal

		/// <summary>
		/// Unhooks and detaches every item without the read-only or bound checks or notifications
		/// that Clear performs; it is used when re-sorting a bound list.
		/// </summary>
		internal void ClearInternal()
		{
            
			for ( int i = 0; i < this.List.Count; i++ )
			{
				ValueListItem valueListItem = this.List[i] as ValueListItem;

                if (valueListItem != null)
                {
                    valueListItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    valueListItem.InitValueList(null);
                }
			}
			

            this.List.Clear();
			

			this.DirtySortFlag();
			this.BumpNullDataValueItemCount();
		}

		#endregion // ClearInternal

		#region RemoveInternal

		/// <summary>
		/// Only a plain null data value bumps the counter here, not DBNull.
		/// </summary>
		internal void RemoveInternal( ValueListItem item )
		{
			if ( null != item && item.DataValue == null )
			{
				this.BumpNullDataValueItemCount();
			}

            this.List.Remove(item);

		}

		#endregion // RemoveInternal

		#region UnsortedItems

		internal List<ValueListItem> UnsortedItems
		{
			get
			{
				if ( null == this.unsortedItems )
					this.unsortedItems = new List<ValueListItem>();

				return this.unsortedItems;
			}
		}

		#endregion // UnsortedItems

		#region DirtySortFlag
		internal void DirtySortFlag()
		{
			this.alreadySorted = false;
		}
		#endregion DirtySortFlag

		#region GetEnumerator

		/// <summary>
		/// Returns a ValueListItem enumerator.
		/// </summary>
		/// <returns>Returns a ValueListItem enumerator.</returns>
		public ValueListItemEnumerator GetEnumerator()
		{
			return new ValueListItemEnumerator(this);
		}

		#endregion GetEnumerator

		#region NullDataValueItemCount

		private int NullDataValueItemCount
		{
			get
			{
				this.VerifyNullDataValueItemCount();
				return this.nullDataValueItemCount;
			}
		}

		#endregion // NullDataValueItemCount

		#region VerifyNullDataValueItemCount

		private void VerifyNullDataValueItemCount()
		{
			// If it is dirty recalc it.
			// 
			if ( this.nullDataValueItemCountVersion != this.lastNullDataValueItemCountVersion )
			{
				this.nullDataValueItemCount = 0;

				ValueListItemEnumerator enumerator = this.GetEnumerator();

				try
				{
					while ( enumerator.MoveNext() )
					{
						ValueListItem valueListItem = enumerator.Current;
						object dataValue = valueListItem.DataValue;

						if ( null == dataValue || dataValue == DBNull.Value )
							this.nullDataValueItemCount++;
					}
				}
				finally
				{
					System.IDisposable disposable = enumerator as System.IDisposable;

					if ( disposable != null )
						disposable.Dispose();
				}

				this.lastNullDataValueItemCountVersion = this.nullDataValueItemCountVersion;
			}
		}

		#endregion // VerifyNullDataValueItemCount

		#region BumpNullDataValueItemCount

		private void BumpNullDataValueItemCount()
		{
			// The version wraps from Int32.MaxValue to Int32.MinValue instead of overflowing.
			// After the wrap it can briefly equal the last verified version only if exactly 2^32
			// bumps pass between two reads, which the counter accepts.
			if ( this.nullDataValueItemCountVersion < Int32.MaxValue )
				this.nullDataValueItemCountVersion++;
			else
				this.nullDataValueItemCountVersion = Int32.MinValue;
		}

		#endregion // BumpNullDataValueItemCount
        
		#region GetItemFromDisplayTextOnly

		// This overload of GetItemFromDisplayText doesn't share any looping
		// code so it was split off 
		// 
		internal ValueListItem GetItemFromDisplayTextOnly( ref int lastValueListIndex, string displayText )
		{
			// if we searched before, and failed to find a full match for this string,
			// and are now testing the same string then we can return null immediately.
			// this allows us to short-circuit pasting large amount of invalid text
			// in an editor
			//
			if ( this.lastFailedFullMatch != null &&
				this.lastFailedFullMatchVersion == this.ValueList.ContentsVersion &&
				displayText == this.lastFailedFullMatch )
			{
				lastValueListIndex = -1;
				return null;
			}
			this.lastFailedFullMatch = null;

			string formatString = this.valueList != null ? this.valueList.FormatString : null;
			IFormatProvider formatProvider = this.valueList != null ? this.valueList.FormatProvider : null;

			ValueListItemMatchingMode matchingMode = this.valueList != null ? this.valueList.ItemMatchingModeResolved : ValueListItemMatchingMode.Default;

			// The cached index is checked before the full scan. Index 0 is left to the scan, which
			// tests it first anyway.
			if ( lastValueListIndex > 0 && lastValueListIndex < this.Count )
			{
				ValueListItem item = this[lastValueListIndex] as ValueListItem;

				if ( Infragistics.Win.ValueList.DoesTextMatch(displayText, formatString, formatProvider, item, matchingMode) )
					return item;
			}

			int count = this.Count;

			for ( int i = 0; i < count; i++ )
			{
				ValueListItem item = this[i] as ValueListItem;

				if ( Infragistics.Win.ValueList.DoesTextMatch(displayText, formatString, formatProvider, item, matchingMode) )
				{
					lastValueListIndex = i;
					return item;
				}



			}
			
			// mark what we failed for (unless it was empty, in which case
			// we just reset)
			//
			if ( displayText != null && displayText.Length == 0 )
				this.lastFailedFullMatch = null;
			else
				this.lastFailedFullMatch = displayText;

			this.lastFailedFullMatchVersion = this.ValueList.ContentsVersion;

			lastValueListIndex = -1;

			return null;
		}

		#endregion // GetItemFromDisplayTextOnly
			
		#region GetItemFromDataValue

		internal ValueListItem GetItemFromDataValue( ref int lastValueListIndex, object dataValue )
		{
			// When no item holds a null or DBNull data value, a null lookup cannot match, so it
			// returns -1 without scanning the list.
			if ( NullDataValueItemCount == 0 &&
				( dataValue == DBNull.Value || dataValue == null ) )
			{
				lastValueListIndex = -1;
				return null;
			}
			
			// search the last item first, this is a big perf win in most cases whch don't
			// vary between styles (ie. not bound).
			//
			if ( lastValueListIndex > 0 && lastValueListIndex < this.Count )
			{
				ValueListItem item = this[lastValueListIndex] as ValueListItem;

				if ( item.DoesDataValueMatch( dataValue ) ) return item;
			}

			int count = this.Count;

			for ( int i = 0; i < count; i++ )
			{
				ValueListItem item = this[i];

				if ( item.DoesDataValueMatch( dataValue ) )
				{
					lastValueListIndex = i;
					return item;
				}
			}
			lastValueListIndex = -1;

			return null;
		}

		#endregion // GetItemFromDataValue

		#region GetItemFromDisplayText

		/// <summary>
		/// Finds the first item from beginAtIndex on whose text matches, either fully or as a
		/// prefix when partial is true. On success lastValueListIndex is updated; on failure it is
		/// set to -1.
		/// </summary>
		internal ValueListItem GetItemFromDisplayText( ref int lastValueListIndex, string displayText, int beginAtIndex, bool partial )
		{
			// Need to manually verify this in case we bypass the property.
			// 
			if ( beginAtIndex < 0 )
				beginAtIndex = 0;

			if ( beginAtIndex >= this.Count )
				return null;

			// if we searched before, and failed to find a full match for this string,
			// and are now testing a string that begins with the failed value then
			// we can return null immediately, since anything that begins with the
			// failed string will fail as well.  this allows us to short-circuit pasting
			// large amount of invalid text in an editor
			//
			// for example, if we fail to find "hello world" as an item in our valuelist,
			// we can fail immediately when we hit someone who tries to paste "hello world 1"
			// to the control.
			//
			if (this.lastFailedPartialMatch != null &&
				this.lastFailedPartialMatchVersion == this.ValueList.ContentsVersion &&
				displayText.StartsWith(this.lastFailedPartialMatch) )
			{
				lastValueListIndex = -1;
				return null;
			}
			this.lastFailedPartialMatch = null;

			// search the last item first, this is a big perf win in most cases
			// whch don't vary between styles (ie. not bound).
			//
			if ( lastValueListIndex > 0 && lastValueListIndex >= beginAtIndex &&
				 lastValueListIndex < this.Count )
			{
				ValueListItem item = this[lastValueListIndex] as ValueListItem;

				if ( item.DoesTextMatch( displayText, partial ) )
					return item;
			}

			int count = this.Count;

			for ( int i = beginAtIndex; i < count; i++ )
			{
				ValueListItem item = this[i];

				if ( item.DoesTextMatch( displayText, partial ) )
				{
					lastValueListIndex = i;
					return item;
				}
			}

			// A failure is only cached for a scan from index 0, because a search that began later
			// could have missed earlier items that would match. Empty text is never cached, since
			// every string starts with it and every later search would then be short-circuited.
			if ( partial && beginAtIndex == 0 )
			{
				// mark what we failed for (unless it was empty, in which case
				// we just reset)
				//
				if ( displayText != null && displayText.Length == 0 )
					this.lastFailedPartialMatch = null;
				else
					this.lastFailedPartialMatch = displayText;

				this.lastFailedPartialMatchVersion = this.ValueList.ContentsVersion;
			}


			lastValueListIndex = -1;

			return null;
		}

		#endregion // GetItemFromDisplayText
			
		#region SortItems

		/// <summary>
		/// Sorts in place only when the ValueList asks for sorting, the items are not already
		/// sorted, the display style is not Picture, and there are at least two items. The indexer
		/// calls this first, so reading an item by index can reorder the list.
		/// </summary>
		internal void SortItems()
		{
			// If we don't have a ValueList just return
			//
			if ( this.valueList == null )
				return;

			ValueListDisplayStyle displayStyle = this.valueList.DisplayStyle;

			if ( this.alreadySorted
				|| this.valueList.IsSorted == false
				|| displayStyle == ValueListDisplayStyle.Picture
				|| this.Count < 2 )
				return;

			// A bound list is rebuilt from UnsortedItems before sorting, so each sort starts from
			// the bound order and not from an earlier sorted order.
			if ( null != this.valueList && this.valueList.IsBound )
			{
				this.ClearInternal();
				this.AddRangeInternal(this.UnsortedItems );
			}

			this.List.Sort( new ValueListComparer( this.valueList, false, false ) );

			this.alreadySorted = true;

			// Sorting is actually a style changing event and needs to
			// cause rows to dirty so we bump the data cache version.
			//
			this.valueList.BumpContentsVersion();
		}

		#endregion // SortItems

		#region IndexOf( object valueListItem )

		/// <summary>
		/// Determines the index of a specific ValueListItem in the ValueListItemsCollection.
		/// </summary>
		/// <param name="valueListItem">ValueListItem to find within the collection</param>
		/// <returns>The zero-based index of the value if found; otherwise, -1.</returns>
		public int IndexOf(object valueListItem) 
		{
			// SortItems runs first so the binary search works on an ordered list. Items that
			// compare equal can make BinarySearch land on a different instance, so the hit is
			// accepted only when it is the same object; otherwise the linear IndexOf decides.
			this.SortItems();

			// If the value list is sorted we can call BinarySearch at the slight additional cost
			// of sorting. We don't need to sort again after BinarySearch
			if ( this.valueList.IsSorted )
			{
				int index = this.List.BinarySearch( valueListItem, 
					new ValueListItemsCollection.ValueListComparer( this.valueList, false, false ) );

				if ( index >= 0 && this[index] == valueListItem )
					return index;
			}

			return base.IndexOf(valueListItem);

		}

		#endregion IndexOf( object valueListItem )

		#region IndexOf( ValueListItem valueListItem )

		/// <summary>
		/// Determines the index of a specific ValueListItem in the ValueListItemsCollection.
		/// </summary>
		/// <param name="valueListItem">ValueListItem to find within the collection</param>
		/// <returns>The zero-based index of the value if found; otherwise, -1.</returns>
		public int IndexOf(ValueListItem valueListItem) 
		{
			this.SortItems();

			return base.IndexOf(valueListItem);

		}

		#endregion IndexOf( ValueListItem valueListItem )

		#region OnAddItem

		internal void OnAddItem( ValueListItem item, int index, object context )
		{
			if ( item != null && item.ValueList != null &&
				item.HasAppearance && item.Appearance.Image != null )
			{
				item.ValueList.recalcItemHasImages = true;
			}

			this.NotifyPropChange( ValueListPropIds.Add );
		}

		#endregion // OnAddItem

		#region OnClear

		internal void OnClear( bool isInternal, bool isInDestructor )
		{
			if ( !isInDestructor )
			{
				if ( this.valueList != null )
					this.valueList.recalcItemHasImages = true;

				this.NotifyPropChange( ValueListPropIds.Clear );
			}
		}

		#endregion // OnClear

		#region AddRange

		/// <summary>
		/// Adds the specified ValueListItems to the ValueListItemsCollection.
		/// </summary>
		/// <param name="valueListItems">The ValueListItems to add.</param>
		public void AddRange( ValueListItem[] valueListItems )
		{
			if ( valueListItems == null )
				throw new ArgumentNullException( "valueListItems" );

			for ( int i = 0, count = valueListItems.Length; i < count; i++ )
			{
				ValueListItem valueListItem = valueListItems[i];
				this.AddValueListItemHelper( valueListItem, false );
			}

			this.NotifyPropChange( ValueListPropIds.AddRange );

			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemsAdded, (ValueListItem)null );
			this.valueList.OnListChanged( e );
		}

		#endregion // AddRange

		#region IndexOf( ValueListItem item, int startIndex )

		/// <summary>
		/// The start index is clamped to the range 0 to Count-1, so an out-of-range start never
		/// throws. For example, a start of 9 with 5 items searches from 4.
		/// </summary>
		internal int IndexOf( ValueListItem item, int startIndex )
		{
			ArrayList ar = this.List;

			startIndex = Math.Min( startIndex, ar.Count - 1 );
			startIndex = Math.Max( startIndex, 0  );

			return ar.IndexOf( item, startIndex );
		}

		#endregion // IndexOf( ValueListItem item, int startIndex )

		#region InternalReadOnly

		internal bool InternalReadOnly
		{
			get { return this.internalReadOnly; }
			set
			{
				if ( value != this.internalReadOnly )
				{
					this.internalReadOnly = value;
				}
			}
		}

		#endregion // InternalReadOnly
			
		#region HasNullDataValues
		internal bool HasNullDataValues
		{
			get
			{
				return this.NullDataValueItemCount > 0;
			}
		}
		#endregion
		#region GetObjectData

		/// <summary>
		/// Method that gets called when this object is serialized.
		/// </summary>
		/// <param name="info">The serialization object.</param>
		/// <param name="context">The context for the serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		#endregion // GetObjectData

		#region ValueListComparer Class

		// Compares value list items either by their display text or by their data values.
		// 
		private class ValueListComparer : IComparer
		{
			private bool partial;
			private bool caseSensitive;
			private ValueList valueList;

			internal ValueListComparer(ValueList valueList, bool caseSensitive, bool partial)
			{
				if ( null == valueList )
					throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_128"), SR.GetString("LE_ArgumentNullException_129"));

				this.valueList = valueList;
				this.partial = partial;
				this.caseSensitive = caseSensitive;
			}

			/// <summary>
			/// Null sorts before DBNull, and DBNull sorts before any other value. Values of the
			/// same comparable type are compared directly. Otherwise one value is converted to the
			/// other's type; if that conversion throws, the values are compared as strings.
			/// </summary>
			private static int Compare( object o1, object o2, bool caseSensitive, bool partial )
			{
				if ( o1 == o2 )
					return 0;
				if ( null == o1 )
					return -1;
				if ( null == o2 )
					return 1;
				if ( o1 is DBNull && o2 is DBNull )
					return 0;
				if ( o1 is DBNull )
					return -1;
				if ( o2 is DBNull )
					return 1;

				if ( o1.GetType( ) == o2.GetType( ) && o1 is IComparable )
					return ( (IComparable)o1 ).CompareTo( o2 );

				try
				{
					if ( o1 is IComparable )
					{
						o2 = System.Convert.ChangeType( o2, o1.GetType( ) );
						return ( (IComparable)o1 ).CompareTo( o2 );
					}
					else if ( o2 is IComparable )
					{
						o1 = System.Convert.ChangeType( o1, o2.GetType( ) );
						return ( (IComparable)o1 ).CompareTo( o2 );
					}
				}
				catch ( Exception )
				{
				}

				return Compare( o1.ToString( ), o2.ToString( ), caseSensitive, partial );
			}

			/// <summary>
			/// When partial is false the strings are compared in full. When partial is true and the
			/// lengths differ, only the shared prefix is compared, ignoring case under the
			/// installed UI culture, so "ab" and "abc" compare as equal.
			/// </summary>
			private static int Compare( string s1, string s2, bool caseSensitive, bool partial )
			{
				int retValue = -1;

				if(!partial)
				{
					retValue = string.Compare(s1, s2, !caseSensitive, System.Globalization.CultureInfo.CurrentCulture );
				}
				else if( s1.Length == s2.Length)
				{
					retValue = Compare( s1, s2, !caseSensitive, false );
				}
				else
				{
					retValue = string.Compare( s1, 0, s2, 0, Math.Min( s1.Length, s2.Length ), true, System.Globalization.CultureInfo.InstalledUICulture );
				}

				return retValue;
			}

			public int Compare(object o1, Object o2)
			{
				ValueListItem vli1 = (ValueListItem)o1;
				ValueListItem vli2 = (ValueListItem)o2;

				ValueListSortStyle sortStyle = valueList != null ? valueList.SortStyle : ValueListSortStyle.Ascending;
				bool descending = ValueListSortStyle.Descending == sortStyle || ValueListSortStyle.DescendingByValue == sortStyle;
				bool sortByValues = ValueListSortStyle.AscendingByValue == sortStyle || ValueListSortStyle.DescendingByValue == sortStyle;

				int retValue = 0;

				if ( sortByValues )
				{
					object dataValue1 = vli1.DataValue;
					object dataValue2 = vli2.DataValue;

					retValue = Compare( dataValue1, dataValue2, caseSensitive, partial );
				}
				else
				{
					string s1 = vli1.DisplayString;
					string s2 = vli2.DisplayString;

					retValue = Compare( s1, s2, caseSensitive, partial );
				}

				// Descending order only flips the sign, so equal items stay equal.
				if ( 0 != retValue && descending )
					retValue = -retValue;

				return retValue;
			}
		}
		#endregion ValueListComparer Class

		#endregion Methods

		#region Properties

		#region ValueList
		/// <summary>
		/// Returns the ValueList object to which this collection object belongs.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValueList ValueList
		{
			get {return this.valueList;}
		}

		#endregion ValueList

        #region InitialCapacity

		/// <summary>
		/// Returns the intial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
        {
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion InitialCapacity

		#region All

		/// <summary>
		/// Returns as array of all items.
		/// </summary>
		public override object[] All 
		{
			get
			{
				return base.All;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion All

		#region IReadOnlyBased

		/// <summary>
		/// Determines whether the collection is based on a read-only source.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return this.internalReadOnly;
			}
		}

		#endregion IReadOnlyBased

		#region Item

		/// <summary>
		/// Gets the item at the specified index in the collection.
		/// </summary>
		public ValueListItem this[int index] 
		{
			get
			{
				this.SortItems();
				return (ValueListItem)this.GetItem(index);
			}
		}


		#endregion Item

		#endregion Properties

		#region new IList Members

        #region Collection
        #region Add(object dataValue, string displayText)
        /// <summary>
		/// Adds an item to the ValueListItemsCollection.
		/// </summary>
		/// <param name="dataValue">The value to associate with the new item.</param>
		/// <param name="displayText">The display text of the ValueListItem that appears if Draw styles are displayed.</param>
		/// <returns>The ValueListItem created as a result of this operation.</returns>
		public ValueListItem Add(object dataValue, string displayText) 
		{
			// make sure the collection isn't read only
			//
			if( this.IsReadOnly )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_173") );

			return this.Insert( -1, dataValue, displayText );
		}

		#endregion Add(object dataValue, string displayText)

        #region Add(object dataValue)
        /// <summary>
        /// Add the specified ValueListItem to the ValueListItemsCollection using the dataValue as the key.
        /// </summary>
        /// <param name="dataValue">The value to associate with the new item.</param>
        /// <returns>The ValueListItem created as a result of this operation.</returns>
        public ValueListItem Add(object dataValue) 
        {
            // make sure the collection isn't read only
            //
            if( this.IsReadOnly )
                throw new ArgumentException(SR.GetString("LE_ArgumentException_174") );

            if( dataValue != null && dataValue is ValueListItem )
            {
                ValueListItem item = ((ValueListItem)dataValue);
                ((IList) this).Add(item);
                return item;
            }

            // fill in the DisplayValue with the dataValue converted to a string
            //
            string tempStr = null;
				
			if (null != this.valueList)
				tempStr = Infragistics.Shared.Serialization.Utils.ConvertToString( dataValue, this.valueList.FormatString,  this.valueList.FormatProvider );
			else
				tempStr = (string)Infragistics.Shared.Serialization.Utils.ConvertValue( dataValue, typeof(string), true );
			
            return this.Insert( -1, dataValue, tempStr );

        }
        #endregion Add(object dataValue)

        #region Insert(int index, object dataValue, string displayText)
        /// <summary>
		/// Inserts a ValueListItem at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert the ValueListItem.</param>
		/// <param name="dataValue">The value to associate with the new item.</param>
		/// <param name="displayText">The display text of the ValueListItem that appears if Draw styles are displayed.</param>
		/// <returns>The ValueListItem created as a result of this operation.</returns>
		public ValueListItem Insert(int index, object dataValue, string displayText) 
		{
			// check if the value list is bound before inserting
			// a value.
			//
			if ( this.valueList != null && this.valueList.IsBound )
				throw new InvalidOperationException( SR.GetString("LD_ValueListItemsCollection_Insert_NotWhenBound"));

			// make sure the collection isn't read only
			//
			if( this.IsReadOnly )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_123") );

			// A negative index means append at the end; Add relies on this by passing -1.
			if( index < 0 )
				index = this.Count;

			
			// The counter is bumped from the incoming value before the item exists, since the new
			// item's null data value is not checked again later.
			if ( null == dataValue || dataValue == DBNull.Value )
				this.BumpNullDataValueItemCount();

			ValueListItem newItem = this.CreateItem();

			this.InternalInsert( index, newItem );

			// set the data value. Note: can't set CheckState until item
			// is inserted (inited with parent) to prevent allowcheck from
			// always getting evaluted
			//
			newItem.DataValue = dataValue;

			if ( null != displayText )
				newItem.DisplayText = displayText;

			this.alreadySorted = false;

			// notify that a list has been added
			//
			this.NotifyPropChange( ValueListPropIds.Add );

			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemAdded, newItem );
			this.valueList.OnListChanged( e );

			//Hook up event on the ValueListItem so that we can notify
			//the ValueListItemsCollection of any changes
			newItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			return newItem;

		}
		#endregion Insert(int index, object dataValue, string displayText)

        #region Remove(int index)
        
		/// <summary>
		/// Removes an item from the ValueListItemsCollection.
		/// </summary>
		/// <param name="index">The index of the ValueListItem to remove from the collection. </param>
		/// <exception cref="ArgumentException">The ValueList item cannot be removed. The index is out of
		/// range or the collection is ReadOnly based on a read only data source</exception>
		public void Remove(int index) 
		{
			// make sure the collection isn't read only
			//
			if( this.IsReadOnly )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_174") );

			this.Remove( this[index] );
		}
		#endregion Remove(int index)

        #region Remove(ValueListItem valueListItem)

		/// <summary>
		/// Removes the specified ValueListItem from the ValueListItemsCollection.
		/// </summary>
		/// <param name="valueListItem">
		/// The ValueListItem that is to be removed from the ValueListItemsCollection.
		/// </param>
		/// <exception cref="ValueListItemNotFoundException">
		/// The specified ValueListItem could not be found.
		/// </exception>
		/// <exception cref="ArgumentNullException">valueList is null</exception>
		public void Remove(ValueListItem valueListItem) 
		{
			// check if the value list is bound before attempting
			// to remove the value.
			//
			if ( this.valueList != null && this.valueList.IsBound )
				throw new InvalidOperationException( SR.GetString("LD_ValueListItemsCollection_Remove_NotWhenBound"));

			// make sure the collection isn't read only
			//
			if( this.IsReadOnly )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_175") );

			if ( null == valueListItem )
				throw new ArgumentNullException( "valueListItem" );

			// prepare to keep track of whether the removal of the specified
			// item changes the selection of the value list
			
			int nNewIndex = -2;

			// Removing the selected item clears the selection. If the removed item sits before the
			// selection, the selected index is lowered by one afterwards so the same item stays
			// selected; -2 marks that no shift is needed.
			ValueListItem selectedItem = this.valueList.SelectedItem as ValueListItem;

			if ( selectedItem != null && selectedItem == valueListItem )
			{
                this.valueList.SelectedIndex = -1;
            }
			else
			{
				if ( this.IndexOf( valueListItem ) < this.valueList.SelectedIndex )
				    nNewIndex = this.valueList.SelectedIndex - 1;
			}

			// remove the change event handler
			//
			valueListItem.SubObjectPropChanged  -= this.SubObjectPropChangeHandler;
			valueListItem.InitValueList( null );

			this.InternalRemove( valueListItem );

			// ok now reset the selection if we need to
			//
			if ( nNewIndex != -2 )
				this.valueList.SelectedIndex = nNewIndex;

			// A drop-down that is open when the last item goes is closed.
			if ( this.Count == 0 )
			{
				IValueList iValueList = this.valueList as IValueList;

				if ( iValueList != null && iValueList.IsDroppedDown )
					iValueList.CloseUp();
			}

			if (valueListItem != null && this.valueList != null && this.valueList.SelectedItem == valueListItem)
			{
				this.valueList.SelectedIndex = -1;
			}

			if (null != this.valueList.DropDown)
			{
				this.valueList.forceLoadCombo = true;
				this.valueList.ReSyncContents();
			}

			// This reads DataValue after InitValueList(null) and removal; it only bumps when a
			// null count still exists and the value is null.
			if ( this.NullDataValueItemCount > 0 && valueListItem.DataValue == null )
				this.BumpNullDataValueItemCount();

			this.NotifyPropChange( ValueListPropIds.Remove );

			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemRemoved, valueListItem );

			this.valueList.OnListChanged( e );
		}

		#endregion Remove(ValueListItem valueListItem)

        #region Clear
        
		/// <summary>
		/// Removes all items from the ValueListItemsCollection.
		/// </summary>
		/// <exception cref="ArgumentException">ReadOnly based on a read only data source</exception>
		public void Clear () 
		{

			// make sure the collection isn't read only
			//
			if( this.IsReadOnly )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_175") );

			ValueListItemEnumerator enumerator = this.GetEnumerator();

			try
			{
				while ( enumerator.MoveNext() )
				{
					ValueListItem valueListItem = enumerator.Current;

					// remove the change event handler
					//
					valueListItem.SubObjectPropChanged  -= this.SubObjectPropChangeHandler;
					valueListItem.InitValueList( null );
				}
			}
			finally
			{
				System.IDisposable dispoable = enumerator as System.IDisposable;

				if ( dispoable != null )
					dispoable.Dispose();
			}

			this.InternalClear();


			if ( null != valueList )
			{
				IValueList iValueList = this.valueList as IValueList;

				if ( iValueList != null && iValueList.IsDroppedDown )
					iValueList.CloseUp();

				// reset the selected index
				//
				this.valueList.SelectedIndex = -1;
			}

			// This dereferences valueList after the guarded block above, so Clear requires a
			// ValueList.
			if ( this.valueList.HasDropDown )
			{
				this.valueList.forceLoadCombo = true;
				this.valueList.ReSyncContents();
			}

			this.BumpNullDataValueItemCount();

			this.NotifyPropChange( ValueListPropIds.Clear );

			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ListCleared, (ValueListItem)null );
			this.valueList.OnListChanged( e );
		}
        #endregion Clear

        #region Contains(object value)
        
        bool IList.Contains(object value)
        {
            return base.Contains(value);
        }
        #endregion Contains(object value)

        #region OnRemoveItem
        /// <summary>
		/// Called before this object is removed from its parent collection.
		/// </summary>
		/// <param name="item">removed item</param>
		/// <param name="isInternal">whether the item is being removed as an internal operstion</param>
		/// <param name="isInDestructor">whether the item is being removed while we are being destroyed</param>
		/// <param name="fInClear">whether the collection is being cleared. This is always false
		/// unless disposing the collection.</param>
		protected virtual void OnRemoveItem( ValueListItem item, bool isInternal, bool isInDestructor, bool fInClear )
		{
			if ( !isInDestructor )
			{
				if ( null != item )
				{
					if ( item.ValueList != null )
					{
						if ( ( item.HasAppearance ) && ( null != item.Appearance.Image ) )
						{
							item.ValueList.recalcItemHasImages = true;
						}
					}
				}
				
				this.NotifyPropChange( ValueListPropIds.Remove );
			}
		}
		#endregion OnRemoveItem

        #region Array/List
        #region CreateItem

		private ValueListItem CreateItem()
		{
			// just return one since we don't allow them any other creation
			return new ValueListItem( valueList );
		}

		#endregion CreateItem

		#region CopyTo

		/// <summary>
		/// Copies the ValueListItemsCollection to the array at the specified index.
		/// </summary>
		/// <param name="array">Array to receive contents of ValueListItemsCollection.</param>
		/// <param name="arrayIndex">Index to begin copy at.</param>
		/// <exceptionclass>ArgumentException | An item in the arrray is of invalid type</exceptionclass>
		/// <exceptionclass>ArgumentOutOfRangeException | Index is out of range</exceptionclass>
		public void CopyTo(ValueListItem[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}

		#endregion CopyTo
        #endregion Array/List
        #endregion Collection


		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property is changed on a subobject contained in the collection.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo representing a list of property changes that have occurred.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// propagate the notification
			//
			this.NotifyPropChange( ValueListPropIds.ValueListItem, propChange );
		}
		#endregion OnSubObjectPropChanged

		internal void InitAppearanceHolders() 
		{
			// Init all contained subobjects as well
			//
			for ( int pos = 0, count = this.Count; pos < count; pos++ )
			{
				this[pos].InitAppearanceHolders();
			}

		}

		/// <summary>
		/// Every item must belong to this collection. The checked-items cache, the
		/// CheckStateChanged event and the property notification run only when at least one item's
		/// state actually changed.
		/// </summary>
		internal bool SetCheckStateHelper( ICollection items, CheckState value, bool notify, bool fireEvent )
		{
			if( items == null )
			{
				throw new System.ArgumentNullException();
			}

			bool checkedItemsChanged = false;
			foreach( ValueListItem item in items )
			{
				if( item == null )
				{
					throw new System.ArgumentNullException();
				}

				ValueListItemsCollection itemsColl = item.ValueListItemsCollection;
				if ( null == itemsColl || itemsColl != this )
					throw new Exception( SR.GetString("LE_ValueListItemsCollection_ValueListItemNotAssociatedWithCollection" ) );

				if ( ! checkedItemsChanged )
					checkedItemsChanged = value != item.CheckState;

				item.SetCheckState(value, false);
			}

			if ( checkedItemsChanged )
			{
                if (this.checkedItems != null)
                {
                    this.checkedItems.DirtyCheckedItems();
                }

                if (fireEvent && this.valueList != null)
                {
                    this.valueList.FireCheckStateChanged(null, true);
                }

                if (notify)
                {
                    this.NotifyPropChange(ValueListPropIds.CheckState);
				}
			}

			return checkedItemsChanged;
		}
		
		internal CheckedValueListItemsCollection CheckedItems
		{
			get
			{
                if (this.checkedItems == null)
                {
                    this.checkedItems = new CheckedValueListItemsCollection(this);
                }

                return this.checkedItems;
			}
		}

		internal bool CheckedItemsCreated
		{
			get { return this.checkedItems != null; }
		}
        #endregion // new IList Members
    }

	/// <summary>
	/// An enumerator object used to iterate through a collection of ValueListItems.
	/// </summary>
	/// <seealso cref="Infragistics.Win.ValueListItem"/>
	/// <seealso cref="Infragistics.Win.ValueListItemsCollection"/>
	public class ValueListItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		#region Constructor

		/// <summary>
		/// Constructor for ValueListItemEnumerator
		/// </summary>
		/// <param name="valueListItems">ValueListItems to enumerate</param>
		public ValueListItemEnumerator( ValueListItemsCollection valueListItems ) : base( valueListItems )
		{
		}

		#endregion Constructor

		#region Current

		/// <summary>
		/// Returns the current ValeuListItem.
		/// </summary>
		public ValueListItem Current
		{
			get
			{
				return (ValueListItem)((IEnumerator)this).Current;
			}
		}

		#endregion Current
	}
}
