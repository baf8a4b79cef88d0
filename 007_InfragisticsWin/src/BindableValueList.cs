using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


namespace Infragistics.Win
{
	/// <summary>
	/// <para class="body">
	/// Provides the capability to load list items from a <see cref="Binding.DataSource"/>, as well as default services for adding edit capabilities to the <see cref="P:Infragistics.Win.ValueList.EditStyle"/>.</para>
	/// </summary>
	[Serializable()]
	public class BindableValueList : ValueList
	{
		#region Member Variables

		private System.Windows.Forms.Control	bindingContextControl;
		private System.Windows.Forms.BindingContext bindingContextExternal;
		private System.Windows.Forms.BindingContext bindingContextFromControl;
		private bool							boundItemsAreDirty;
		private System.Windows.Forms.CurrencyManager currencyManager;
		private string							dataMember;
		private object							dataSource;
		private string							displayMember;
		private bool				isInBindMethod;
		private System.ComponentModel.PropertyDescriptorCollection		propertyDescriptors;
		private string							valueMember;
		
		private bool isInOnDataSourceDisposed;
		#endregion // Member Variables

		#region Constants

		/// <summary>
		/// "//" which indicates that the <see cref="P:Infragistics.Win.BindableValueList.ValueMember"/>
		/// of the value list should be set to the list object
		/// <seealso cref="P:Infragistics.Win.BindableValueList.ValueMember"/>
		/// <seealso cref="P:Infragistics.Win.BindableValueList.DisplayMember"/>
		/// </summary>
		public const string USE_LISTOBJECT_AS_VALUEMEMBER = "//";

		#endregion // Constants

		#region Constructors

		/// <summary>
		/// Creates an instance of a bindable value list.
		/// </summary>
		public BindableValueList( )
		{
		}

		/// <summary>
		/// Creates an instance of a bindable value list.
		/// </summary>
		/// <param name="dataSource">The data source to be used to populate the value list items.</param>
		/// <param name="bindingContextControl">The control that has the relevant binding context.</param>
		public BindableValueList( object dataSource, System.Windows.Forms.Control bindingContextControl ) : this( dataSource, string.Empty, string.Empty, string.Empty, bindingContextControl )
		{
		}

		/// <summary>
		/// Creates an instance of a bindable value list.
		/// </summary>
		/// <param name="dataSource">The data source to be used to populate the value list items.</param>
		/// <param name="dataMember">The list within the data source to be used to populate the value list items.</param>
		/// <param name="bindingContextControl">The control that has the relevant binding context.</param>
		public BindableValueList( object dataSource, string dataMember, System.Windows.Forms.Control bindingContextControl ) : this( dataSource, dataMember, string.Empty, string.Empty, bindingContextControl )
		{
		}
			
		/// <summary>
		/// Creates an instance of a bindable value list.
		/// </summary>
		/// <param name="dataSource">The data source to be used to populate the value list items.</param>
		/// <param name="dataMember">The list within the data source to be used to populate the value list items.</param>
		/// <param name="displayMember">The property within the data source to be used as the display text for each value list item.</param>
		/// <param name="valueMember">The property within the data source to be used as the data value for each value list item.</param>
		/// <param name="bindingContextControl">The control that has the relevant binding context.</param>
		public BindableValueList( object dataSource, string dataMember, string displayMember, string valueMember, System.Windows.Forms.Control bindingContextControl )
		{
			// Every argument must be non-null here, and empty strings are allowed for the members.
			// Each null check runs before any field is set.
			ThrowIfNull( dataSource, "dataSource" );
			ThrowIfNull( dataMember, "dataMember" );
			ThrowIfNull( displayMember, "displayMember" );
			ThrowIfNull( valueMember, "valueMember" );
			ThrowIfNull( bindingContextControl, "bindingContextControl" );

			this.displayMember = displayMember;
			this.valueMember = valueMember;
			this.bindingContextControl = bindingContextControl;
			this.SetDataBinding( dataSource, dataMember );
		}

		/// <summary>
		/// Creates an instance of a bindable value list. For internal use only.
		/// </summary>
		/// <remarks>This method is obsolete. Use another overridden constructor instead.</remarks>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public BindableValueList( int id ) : base( id )
		{
		}

		internal BindableValueList( AppearancesCollection appearances, string key ) : base( appearances, key )
		{
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected BindableValueList( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Deserialize
			SerializationInfoEnumerator infoEnum = info.GetEnumerator( );

			// Entries with other names are ignored, so only these three members are restored.
			// DataSource and the binding context are never serialized.
			while ( infoEnum.MoveNext( ) )
			{
				// if we don't recognize this serialization entry then ignore it
				SerializationEntry entry = infoEnum.Current;

				switch ( entry.Name )
				{
					case "ValueMember":
						this.valueMember = (string)Utils.DeserializeProperty( entry, typeof( string ), this.valueMember );
						break;
					case "DisplayMember":
						this.displayMember = (string)Utils.DeserializeProperty( entry, typeof( string ), this.displayMember );
						break;
					case "DataMember":
						this.dataMember = (string)Utils.DeserializeProperty( entry, typeof( string ), this.dataMember );
						break;
				}
			}
		}
		#endregion // Constructors

		#region Events

		/// <summary>
		/// Occurs when a new <see cref="ValueListItem"/> is created during binding of the list.
		/// </summary>
		/// <see cref="InitializeDataItemEventArgs"/>
		/// <seealso cref="ValueListItem"/>
		public event InitializeDataItemHandler InitializeDataItem;
		#endregion // Events

		#region Methods

		#region GetItemWithListIndex

		/// <summary>
		/// Returns the specified item based on the current index of the item in the underlying data item.
		/// </summary>
		/// <param name="listIndex">Current position of the item in the underlying data list.</param>
		/// <returns>A <b>ValueListItem</b> instance.</returns>
		/// <remarks>
		/// <p class="body">This method needs to be called when the sort or filter state changes and when the list is rebound.</p>
		/// </remarks>
		/// <seealso cref="ValueListItem"/>
		/// <seealso cref="BindableValueList.GetItemIndexFromListIndex"/>
		public ValueListItem GetItemWithListIndex( int listIndex )
		{
			this.RefreshDataItems( );

			if ( listIndex < 0 || listIndex >= this.ValueListItems.UnsortedItems.Count )
				return null;

			return this.ValueListItems.UnsortedItems[ listIndex ];
		}

		#endregion // GetItemWithListIndex

		#region GetItemIndexFromListIndex

		/// <summary>
		/// Returns the index of  the specified item based on its current list index.
		/// </summary>
		/// <param name="listIndex">Current position of the item in the underlying data list.</param>
		/// <returns>The item index for the specified item in the collection. If the item can not be found, -1 is returned.</returns>
		/// <remarks>
		/// <p class="body">This method needs to be called when the sort or filter state changes and when the list is rebound.</p>
		/// </remarks>
		/// <seealso cref="InitializeDataItemEventArgs.ValueListItem"/>
		/// <seealso cref="ValueListItem"/>
		/// <seealso cref="BindableValueList.GetItemWithListIndex"/>
		public int GetItemIndexFromListIndex( int listIndex )
		{
			this.RefreshDataItems( );

			ValueListItem item = this.GetItemWithListIndex( listIndex );

			if ( null == item )
				return -1;

			// When unsorted, the list index normally equals the item index, so this skips the
			// linear IndexOf. The comparison guards against the two orders diverging.
			if ( !this.IsSorted && this.ValueListItems[ listIndex ] == item )
				return listIndex;

			return this.ValueListItems.IndexOf( item );
		}

		#endregion // GetItemIndexFromListIndex

		#region RefreshDataItems

		/// <summary>
		/// Recreates all the rows in the list.  list indexes are to be considered invalid after calling this method.
		/// </summary>
		/// <remarks>
		/// <p class="body">Since list indexes are no longer useful after calling this method, you must re-acquire the <see cref="ValueListItem"/>s you 
		/// would like to edit with either the <see cref="BindableValueList.GetItemWithListIndex"/> or the 
		/// <see cref="BindableValueList.GetItemIndexFromListIndex"/> method.</p>
		/// </remarks>
		public void RefreshDataItems( )
		{
			// The binding context is checked before IsBound, because IsBound also fails without a
			// context and would otherwise report the wrong error.
			if ( this.BindingContextResolved == null )
				throw new InvalidOperationException( SR.GetString("LE_BindableValueList_SetDataBinding_NoBindingContext") );

			if ( this.IsBound == false )
				throw new InvalidOperationException( SR.GetString("LE_BindableValueList_RefreshDataItems_NotBound") );

			// Setting the flag forces a full re-resolve, even when nothing is otherwise marked
			// changed.
			this.BoundItemsAreDirty = true;
			this.Bind( );
		}

		#endregion // RefreshDataItems

		#region SetDataBinding

		/// <summary>
		/// Loads the <see cref="ValueList"/> from the specified <i>dataSource</i> and <i>dataMember</i>.
		/// </summary>
		/// <param name="dataSource">The data source from which the <b>ValueList</b> will be loaded.</param>
		/// <param name="dataMember">The list within the data source where the <b>ValueList</b> will be loaded from.</param>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			// DataMember is set before DataSource, so SetDataSource checks the new member against
			// the new source.
			this.DataMember = dataMember;
			this.DataSource = dataSource;

			this.Bind( );
		}

		/// <summary>
		/// Loads the <see cref="ValueList"/> from the specified <i>dataSource</i>, <i>dataMember</i>, and <i>bindingContext</i>.
		/// </summary>
		/// <param name="dataSource">The data source from which the <b>ValueList</b> will be loaded.</param>
		/// <param name="dataMember">The list within the data source where the <b>ValueList</b> will be loaded from.</param>
		/// <param name="bindingContext">The <see cref="P:Infragistics.Win.BindableValueList.BindingContext"/> that should be used to resolve the data members.</param>
		public void SetDataBinding( object dataSource, string dataMember, BindingContext bindingContext )
		{
			this.BindingContext = bindingContext;
			this.SetDataBinding( dataSource, dataMember );
		}

		/// <summary>
		/// Loads the <see cref="ValueList"/> from the specified <i>dataSource</i>, <i>dataMember</i>, and <i>bindingContextControl</i>.
		/// </summary>
		/// <param name="dataSource">The data source from which the <b>ValueList</b> will be loaded.</param>
		/// <param name="dataMember">The list within the data source where the <b>ValueList</b> will be loaded from.</param>
		/// <param name="bindingContextControl">The control whose <see cref="System.Windows.Forms.BindingContext"/> should be used to resolve the data
		/// members.</param>
		public void SetDataBinding( object dataSource, string dataMember, Control bindingContextControl )
		{
			this.BindingContextControl = bindingContextControl;
			this.SetDataBinding( dataSource, dataMember );
		}
		#endregion // SetDataBinding

		#region Clone

		/// <summary>
		/// Returns a memberwise clone of the object.
		/// </summary>
		/// <returns>A memberwise clone of the object.</returns>
		public override ValueList Clone( )
		{
			BindableValueList c = new BindableValueList( );
			c.InitializeFrom( this );

			// The binding is copied before the context fields. The context setters mark the clone
			// dirty, and the next VerifyItems rebinds it against them.
			c.SetDataBinding( this.DataSource, this.DataMember );
			c.BindingContextControl = this.BindingContextControl;
			c.BindingContext = this.BindingContext;
			c.ValueMember = this.ValueMember;
			c.DisplayMember = this.DisplayMember;

			return c;
		}
		#endregion // Clone

		#region GetBoundDataValue

		internal object GetBoundDataValue(ValueListItem item)
		{
			return this.GetBoundValueHelper(item, this.ValueMember);
		}

		#endregion //GetBoundDataValue

		#region GetBoundDisplayText

		internal string GetBoundDisplayText(ValueListItem item)
		{
			// When no display member is specified but a value member is, the value member
			// supplies the display text.
			//
			object itemDataText;
			// When only ValueMember is set, the display text comes from that same field.
			if ( string.IsNullOrEmpty( this.DisplayMember ) && !string.IsNullOrEmpty( this.ValueMember ) )
				itemDataText = this.GetBoundValueHelper( item, this.ValueMember );
			else
				itemDataText = this.GetBoundValueHelper( item, this.DisplayMember );

			// The value is converted to a string without a format provider. A value that does not
			// convert yields null.
			return ValueConstraint.ValueToDataValue( itemDataText, typeof( string ), (IFormatProvider)null, null ) as string; 
		}

		#endregion //GetBoundDisplayText

		#region OnDispose

		/// <summary>
		/// Called when the list is in the Process of Disposing itself and all its resources.
		/// </summary>		
		protected override void OnDispose( )
		{
			base.OnDispose( );

			// Only component sources are detached here, because only they had a Disposed handler
			// attached.
			if ( this.DataSource is IComponent )
				this.SetDataSource( null, false );

			this.HookDataSourceEvents( false );
		}
		#endregion // OnDispose

		#region OnInitializeDataItem
		/// <summary>
		/// Invoked when the corresponding drop-down value list has a new auto-populated <see cref="Infragistics.Win.ValueListItem"/> added to it.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.ValueList.ValueListItems"/>
		protected virtual void OnInitializeDataItem( InitializeDataItemEventArgs e )
		{
			if ( this.InitializeDataItem != null )
				this.InitializeDataItem( this, e );
		}
		#endregion // OnInitializeDataItem

		#region VerifyItems	

		/// <summary>
		/// Verifies that the value list list items with 
		/// any dynamic data that may have changed
		/// </summary>
		protected override void VerifyItems()
		{
			if ( this.BoundItemsAreDirty )
				this.Bind( );
		}
		#endregion //VerifyItems

		#region GetObjectData

		/// <summary>
		/// Method required by the ISeriazable interface used to serialize object data
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Serialize
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeDisplayMember( ) )
				Utils.SerializeProperty( info, "DisplayMember", this.DisplayMember );

			if ( this.ShouldSerializeValueMember( ) )
				Utils.SerializeProperty( info, "ValueMember", this.ValueMember );

			if ( this.ShouldSerializeDataMember( ) )
				Utils.SerializeProperty( info, "DataMember", this.DataMember );
		}
		#endregion //GetObjectData
		
		#region Bind

		/// <summary>
		/// Updates the value list items from the underlying data source.
		/// </summary>
		private void Bind()
		{
			// We don't want to bind the actual data source at design time.
			//
			if ( this.isInBindMethod || this.Disposed || this.IsDesignTime )
				return;

			try
			{
				this.isInBindMethod = true;

				// unhook the events if we were hooked
				//
				this.HookDataSourceEvents( false );

				if ( null != this.DataSource )
				{
					// Get the CurrencyManager
					//
					CurrencyManager currMgr = this.CurrencyManager;

					// if we don't have one then get out of here
					//
					if ( null == currMgr )
						return;

					// UnsortedItems is cleared and refilled below in the data list's order, so an
					// index into it matches a position in currMgr.List. The sorted ValueListItems
					// collection is then rebuilt from it.
					List<ValueListItem> newItems = this.ValueListItems.UnsortedItems;
					List<ValueListItem> newlyAddedItems = new List<ValueListItem>( );

					ValueListItem oldSelectedItem = this.SelectedItem as ValueListItem;

					IList list = currMgr.List;

					if ( null != list )
					{
						// Hash the old list objects in a dictionary so that matching them against
						// the list objects in the underlying list is efficient.
						//
						Dictionary<object, ValueListItem> oldListObjectsHash = new Dictionary<object, ValueListItem>( list.Count );

						// Create a hashtable of the old list objects into the old value list items.
						// Also note that we are creating a hashtable of the DataRow instances rather
						// than DataRowView instances because the DataRowView for the same data row may
						// not be the same instances. This was causing some problems.
						//
						ValueListItemEnumerator oldValueListItemsEnumerator = this.ValueListItems.GetEnumerator( );

						// Matching goes by the DataRow under any DataRowView, because a
						// DataRowView for the same row need not be the same instance. Null and
						// DBNull list objects are never hashed, and when two old items share a
						// list object only the first is kept for reuse.
						while ( oldValueListItemsEnumerator.MoveNext( ) )
						{
							ValueListItem item = oldValueListItemsEnumerator.Current;

							object listObj = item.ListObject;

							if ( listObj is DataRowView )
								listObj = ( (DataRowView)listObj ).Row;

							// Add old list objects into the hash.
							//
							if ( null != listObj && (object)DBNull.Value != listObj && ! oldListObjectsHash.ContainsKey( listObj ) )
								oldListObjectsHash.Add( listObj, item );
						}

						newItems.Clear( );
						
						// Iterate over all of the list into a new list object and see if the equivalent of each item
						// already exists in the old list.
						//
						foreach ( object currentListObject in list )
						{
							// If listObj is a data row view, get the underlying row.
							//
							object listObj = currentListObject is DataRowView ? ((DataRowView)currentListObject).Row : currentListObject;

							ValueListItem item = null;
							
							if ( null != listObj )
								oldListObjectsHash.TryGetValue( listObj, out item );

							if ( null == item )
							{
								item = new ValueListItem( this );
								newlyAddedItems.Add( item );
							}

							item.SetListObject( currentListObject );
							
							newItems.Add( item );

							// Remove it from the list so we don't dispose it down below where we dispose all the
							// items that were not reused.
							// 
							this.ValueListItems.RemoveInternal( item );
						}

						// Dispose remaining items since they were not reused.
						//
						ValueListItemEnumerator remainingItemsEnumerator = this.ValueListItems.GetEnumerator( );

						// Whatever is left here matched no object in the current list, so it is
						// disposed. Reused items keep their identity and any state already set on
						// them.
						while ( remainingItemsEnumerator.MoveNext( ) )
						{
							ValueListItem item = remainingItemsEnumerator.Current;

							if ( null != item && ! item.Disposed )
								item.Dispose( );
						}
					}

					// The collection is replaced with the new items and sorted before the
					// selection is restored, so the old selected item's new index is looked up in
					// the final order. If the old item was disposed, IndexOf finds nothing and the
					// selection is cleared.
					this.ValueListItems.ClearInternal( );
					this.ValueListItems.AddRangeInternal( newItems );
					this.ValueListItems.SortItems( );

					if ( null != oldSelectedItem )
						this.SelectedIndex = this.ValueListItems.IndexOf( oldSelectedItem );

					this.forceLoadCombo = true;

					// InitializeDataItem is raised only for items created in this pass and only
					// after ReSyncContents, so handlers see a consistent list. An item that was
					// reused raises no event a second time.
					this.ReSyncContents( );

					// Do the initializing after the changes have been actually incorporated so the
					// list is not accessed while it is in an inconsistent state.
					//
					foreach ( ValueListItem newValueListItem in newlyAddedItems )
						this.OnInitializeDataItem( new InitializeDataItemEventArgs( newValueListItem ) );

					// Events are reattached only after a successful rebind. If the currency
					// manager cannot be resolved, the early return leaves the list unhooked until
					// the next Bind.
					this.HookDataSourceEvents( true );

					this.OnListChanged( new ValueListChangedEventArgs( ValueListChangeType.DataBound, null ) );
				}
				else
				{
					this.ValueListItems.Clear( );
				}
			}
			finally
			{
				this.isInBindMethod = false;
				// Clearing the dirty flag in finally marks the items current even when Bind
				// returns early with no currency manager. A later VerifyItems will not retry until
				// some change sets the flag again.
				this.BoundItemsAreDirty = false;
			}
		}

		#endregion // Bind

		#region currencyManager_ItemChanged

		private void currencyManager_ItemChanged(object sender, System.Windows.Forms.ItemChangedEventArgs e)
		{
			// An index of -1 means the whole list changed, so only the dirty flag is set and the
			// actual rebind is deferred to the next VerifyItems.
			if (e.Index == -1) 
			{
				this.BoundItemsAreDirty = true;
				
				// Even though we may be setting this dirty, we should broadcast that the list was cleared.
				//
				base.FireListChanged( new ValueListChangedEventArgs( ValueListChangeType.ListCleared, null ) );
			}
            else if (e.Index >= 0 && e.Index == this.SelectedIndex && e.Index < this.ValueListItems.Count )
			{
				this.ProcessSelectedIndexChanged( e.Index, true, true );
			}
		}

		#endregion // currencyManager_ItemChanged

		#region GetBoundValueHelper

		private object GetBoundValueHelper(ValueListItem item, string propertyName)
		{
			
			if (item == null)
				return null;

			// Calling VerifyItems first means a pending rebind happens before the value is read,
			// so a disposed item is caught by the check below.
			this.VerifyItems();

			if ( item.Disposed || item.ValueList == null )
				return null;

			// The "//" sentinel returns the whole list object instead of a property of it.
			if (propertyName == USE_LISTOBJECT_AS_VALUEMEMBER)
			{
				return item.ListObject;
			}
			else if (propertyName == null)
				propertyName = "";


			// Find ignores case. When the name matches nothing, including an empty name, the first
			// available property is used instead. For example, a DisplayMember of "" on rows with
			// properties Id and Name shows Id.
			System.ComponentModel.PropertyDescriptor propDescriptor = this.PropertyDescriptors.Find( propertyName, true );

			if ( null == propDescriptor && this.PropertyDescriptors.Count > 0 )
				propDescriptor = this.PropertyDescriptors[0];

			if ( null == propDescriptor || null == item.ListObject )
				return null;

			return propDescriptor.GetValue( item.ListObject );

		}
		#endregion //GetBoundValueHelper

		#region HookDataSourceEvents

		private void HookDataSourceEvents(bool attach)
		{
			CurrencyManager currencyManager = this.CurrencyManager;

			if (currencyManager == null)
				return;

			if (attach)
			{
				this.currencyManager.ItemChanged += new System.Windows.Forms.ItemChangedEventHandler(this.currencyManager_ItemChanged);
			}
			else
			{
				this.currencyManager.ItemChanged -= new System.Windows.Forms.ItemChangedEventHandler(this.currencyManager_ItemChanged);
			}

			// Hook into the binding list's listchanged notifications.
			// 
			System.ComponentModel.IBindingList bl = currencyManager.List as System.ComponentModel.IBindingList;
			if ( null == bl )
				return;

			if ( attach )
				bl.ListChanged += new System.ComponentModel.ListChangedEventHandler( this.OnBindingListChanged );
			else
				bl.ListChanged -= new System.ComponentModel.ListChangedEventHandler( this.OnBindingListChanged );
		}

		#endregion // HookDataSourceEvents

		#region ItemPropertyDescriptorCreator

		private System.ComponentModel.PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name )
		{
			return new ValuePropertyDescriptor( type, name );
		}

		private class ValuePropertyDescriptor : ValuePropertyDescriptorBase
		{
			internal ValuePropertyDescriptor( Type type, string name )
				: base( type, name )
			{
			}

			public override bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// SetValue discards the value, even though IsReadOnly reports false.
			/// </summary>
			public override void SetValue( object component, object value )
			{
			}
		}

		#endregion // ItemPropertyDescriptorCreator

		#region OnBindingListChanged

		private void OnBindingListChanged( object sender, System.ComponentModel.ListChangedEventArgs e )
		{
			// Any change in the source invalidates the cached checked items.
			if ( this.CheckedItemsCreated )
				this.CheckedItems.DirtyAll( );

			switch ( e.ListChangedType )
			{
				case ListChangedType.ItemAdded:
	                this.BoundItemsAreDirty = true;
					
					// ValueListItems[e.NewIndex] is read before any rebind, so it indexes the
					// items as they were before this change.
					this.FireListChanged( new ValueListChangedEventArgs( ValueListChangeType.ItemAdded, 
						this.ValueListItems[e.NewIndex]) );
					break;
				case ListChangedType.ItemChanged:
					// Rebind only if we've displayed sorted, otherwise the data source position
					// changed notification will take care of it
					//
					if ( this.SortStyle != ValueListSortStyle.None )
						this.BoundItemsAreDirty = true;

					this.FireListChanged( new ValueListChangedEventArgs( ValueListChangeType.ItemChanged, 
						this.ValueListItems[ e.NewIndex ] ) );
					break;
				case ListChangedType.ItemDeleted:
					this.BoundItemsAreDirty = true;
					
					this.FireListChanged( new ValueListChangedEventArgs( ValueListChangeType.ItemRemoved, 
						null ) );
					break;
				case ListChangedType.ItemMoved:
					this.BoundItemsAreDirty = true;
					
					// Fire ItemChanged in response to ItemMoved because it's just the item's index
					// that has changed.
					// 
					this.FireListChanged( new ValueListChangedEventArgs( ValueListChangeType.ItemChanged, 
						this.ValueListItems[ e.NewIndex ] ) );
					break;
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorDeleted:
				case ListChangedType.PropertyDescriptorChanged:
					this.BoundItemsAreDirty = true;
					break;
				case ListChangedType.Reset:
	                this.BoundItemsAreDirty = true;

					// When the underlying list is reset, notify that all the value list items were cleared.
					// 
					this.FireListChanged( new ValueListChangedEventArgs( ValueListChangeType.ListCleared, 
						null ) );

					break;

			}
		}
	
		#endregion // OnBindingListChanged

		#region OnDataSourceDisposed

		private void OnDataSourceDisposed( object sender, EventArgs e )
		{
			// The previous flag is saved and restored rather than reset, so nested Disposed
			// notifications leave the outer state intact.
			bool oldIsInOnDataSourceDisposed = this.isInOnDataSourceDisposed;

			this.isInOnDataSourceDisposed = true;

			try
			{
				// Passing null clears the items and unhooks the source, and CurrencyManager stays
				// null while the flag is set.
				this.SetDataBinding( null, null );
			}
			finally
			{
				this.isInOnDataSourceDisposed = oldIsInOnDataSourceDisposed;
			}
		}

		#endregion // OnDataSourceDisposed

		#region SetDataSource

		private void SetDataSource( object value, bool notify )
		{
			// If the new value is the same, then return.
			//
			if ( this.dataSource == value )
				return;

			bool hasCheckedItems = false;
			ValueListItemsCollection valueListItems = this.GetValueListItems( false );
			if ( null != valueListItems )
				hasCheckedItems = valueListItems.CheckedItemsCreated;

			// The Disposed handler is removed from the old source before the field changes, so a
			// source that is no longer used cannot clear this list.
			if ( null != this.dataSource && this.dataSource is IComponent )
				((IComponent)this.dataSource).Disposed -= new EventHandler( this.OnDataSourceDisposed );

			if ( null != this.dataSource )
			{
				// A value that is null or not an IList clears the items and selection at once,
				// rather than waiting for a rebind. An IList is left for Bind to reconcile in
				// place.
				if ( null == value || ! ( value is IList ) )
				{
					// When the underlying list is set to something that will not be bound,
					// all list items should get cleared.
					// 
					this.ValueListItems.ClearInternal( );
					this.ValueListItems.UnsortedItems.Clear( );
					this.forceLoadCombo = true;
					this.ReSyncContents( );

					this.SelectedIndex = -1;
				}
			}

			this.dataSource = value;

			// The data member is reset when it no longer fits the new source, so a stale member
			// cannot make the lookup fail.
			if ( Utilities.IsDataMemberChangeRequired( this.bindingContextControl, dataSource, this.dataMember ) )
				this.dataMember = string.Empty;

			this.BoundItemsAreDirty = true;

			// Reset the checked items.
			// 
			if ( hasCheckedItems )
				this.CheckedItems.DirtyAll( );

			if ( null != valueListItems && valueListItems.CheckedItemsCreated )
				valueListItems.CheckedItems.DirtyAll( );

			if ( null != this.dataSource && this.dataSource is IComponent )
				((IComponent)this.dataSource).Disposed += new EventHandler( this.OnDataSourceDisposed );

			// Notify property changed only if the notify flag was passed in as true.
			// This is needed so we don't send out notifications when we are automatically
			// setting and clearing the data source.
			//
			if ( notify )
				this.NotifyPropChange( Infragistics.Win.BindableValueListPropertyID.DataSource );

		}

		#endregion // SetDataSource
		
		#region ThrowIfNull

		private static void ThrowIfNull( object argument, string argName )
		{
			if ( null == argument )
				throw new ArgumentNullException( argName );
		}

		#endregion // ThrowIfNull

		#region DereferenceCurrencyManager

		private void DereferenceCurrencyManager( )
		{
			if ( null != this.currencyManager )
			{
				this.HookDataSourceEvents( false );
				this.currencyManager = null;
			}
		}

		#endregion // DereferenceCurrencyManager
		#endregion // Methods

		#region Properties

		#region PropertyDescriptors

		private System.ComponentModel.PropertyDescriptorCollection PropertyDescriptors
		{
			get
			{
				if ( this.propertyDescriptors == null )
					this.propertyDescriptors = new System.ComponentModel.PropertyDescriptorCollection( new System.ComponentModel.PropertyDescriptor[0] );

				// if we have properties the properties have been retrieved
				//
				if ( this.propertyDescriptors.Count == 0 && this.CurrencyManager != null )
				{
					System.ComponentModel.PropertyDescriptorCollection props = DataBindingUtils.GetItemProperties( this.CurrencyManager, this.ItemPropertyDescriptorCreator );

					foreach ( System.ComponentModel.PropertyDescriptor prop in props )
					{
						if (typeof( System.Collections.IList ).IsAssignableFrom( prop.PropertyType ) && !typeof(System.Array).IsAssignableFrom( prop.PropertyType ) )
							continue;

						this.propertyDescriptors.Add( prop );
					}
				}

				return this.propertyDescriptors;
			}
		}

		#endregion //PropertyDescriptors

		#region BindingContext

		/// <summary>
		/// Returns or sets the binding context explicitly used when resolving the Data and ValueSource.  The property
		/// takes priority over the BindingContextControl when determining the data source.
		/// </summary>
		public BindingContext BindingContext
		{
			get 
			{
				return this.bindingContextExternal;
			}
			set
			{
				if ( this.bindingContextExternal == value )
					return;

				this.bindingContextExternal = value;

				this.BoundItemsAreDirty = true;

				this.NotifyPropChange( Infragistics.Win.BindableValueListPropertyID.BindingContext );
			}
		}

		#endregion // BindingContext

		#region Private BindingContextResolved

		private BindingContext BindingContextResolved
		{
			get
			{
				// if there is an external one then use that
				//
				if (this.bindingContextExternal != null)
					return this.bindingContextExternal;

				// if there is not a control, we can't resolve one
				//
				if (this.bindingContextFromControl == null && this.BindingContextControl != null)
				{
					// The control's context is cached. The currency manager is dropped because it
					// came from whatever context was used before.
					this.bindingContextFromControl = this.bindingContextControl.BindingContext;

					this.DereferenceCurrencyManager();
				}

				return this.bindingContextFromControl;
			}
		}

		#endregion // BindingContextResolved

		#region Private BoundItemsAreDirty

		private bool BoundItemsAreDirty
		{
			get
			{
				return this.boundItemsAreDirty;
			}
			set
			{
				// Setting dirty drops the cached currency manager, which unhooks its events, along
				// with the resolved binding context and the property descriptors. The next access
				// then resolves all three again against the current DataSource and DataMember.
				this.boundItemsAreDirty = value;

				if (this.boundItemsAreDirty)
				{
					// if we are dirty, then force the ListManager and DataSource
					// to reevaluate next time
					//
					this.DereferenceCurrencyManager();
					this.bindingContextFromControl = null;
					this.propertyDescriptors = null;
				}
			}
		}
		#endregion //Private BoundItemsAreDirty

		#region BindingContextControl

		/// <summary>
		/// Gets or sets the control whose binding context should be used to resolve the data sources.
		/// The BindingContext is given priority over the BindingContextControl
		/// for resolving the data source.
		/// </summary>
		public System.Windows.Forms.Control BindingContextControl
		{
			get 
			{
				return this.bindingContextControl;
			}
			set
			{
				if ( this.bindingContextControl == value )
					return;
					
				this.bindingContextControl = value;

				// The control matters only when there is no explicit BindingContext, so only then
				// does a change require a rebind.
				if ( null == this.BindingContext )
					this.BoundItemsAreDirty = true;

				this.NotifyPropChange( Infragistics.Win.BindableValueListPropertyID.BindingContextControl );
			}
		}
		#endregion // BindingContextControl

		#region Private CurrencyManager

		private CurrencyManager CurrencyManager
		{
			get
			{
				// No currency manager is resolved while the data source is being torn down after
				// its Disposed event, so the disposed source is never queried.
				if ( this.currencyManager == null && !this.isInOnDataSourceDisposed )
				{
					BindingContext bindingContext = this.BindingContextResolved;

					if ( null != bindingContext && this.DataSource != null )
					{
						try
						{
							// BindingContext throws ArgumentException when DataMember does not
							// resolve against DataSource. In that case the property stays null and
							// Bind does nothing.
							this.currencyManager = bindingContext[this.DataSource, this.DataMember] as CurrencyManager;
						}
						// If the currency manager is retrieved for an item that doesn't have one,
						// the binding context may throw an argument exception.
						//
						catch (ArgumentException)
						{
						}
					}
				}

				return this.currencyManager;
			}
		}

		#endregion // Private CurrencyManager

		#region DataMember

		/// <summary>
		/// Gets or sets a string representing of a unique internal Dictionary accessor for the specified data source
		/// </summary>
		public string DataMember 
		{
			get 
			{
				return this.dataMember;
			}
			set 
			{
				if ( this.dataMember == value )
					return;

				this.dataMember = value;
				
				this.BoundItemsAreDirty = true;

				this.NotifyPropChange( Infragistics.Win.BindableValueListPropertyID.DataMember );
			}
		}

		#region ShouldSerializeDataMember

		/// <summary>
		/// Used internally by the property grid to determine if the property should be serialized in design time code
		/// </summary>
		protected bool ShouldSerializeDataMember()
		{
			return (this.dataMember != null && this.dataMember.Length > 0);
		}
		#endregion //ShouldSerializeDataMember

		#region Reset DataMember

		/// <summary>
		/// Resets the DataMember property to its default value.
		/// </summary>
		public void ResetDataMember()
		{
			this.DataMember = null;
		}
		#endregion //Reset DataMember

		#endregion //DataMember

		#region DataSource

		/// <summary>
		/// Returns or sets the data source from which the <see cref="Infragistics.Win.ValueList"/> extracts items.
		/// </summary>
		public object DataSource
		{
			get 
			{
				return dataSource;
			}
			set 
			{
				this.SetDataSource( value, true );
			}
		}
		#endregion // DataSource

		#region DisplayMember

		/// <summary>
		/// Indicates the property of the data source to be displayed for each value list item.
		/// </summary>
		public string DisplayMember 
		{	get { return this.displayMember; }
			set 
			{ 
				// Changing DisplayMember or ValueMember needs no rebind, because values are read
				// through the property descriptors on each access.
				if ( value == this.displayMember )
					return;

				this.displayMember = value;

				this.NotifyPropChange( Infragistics.Win.BindableValueListPropertyID.DisplayMember );
			} 
		}

		#region ShouldSerializeDisplayMember

		/// <summary>
		/// Used internally by the property grid to determine if the property should be serialized in design time code
		/// </summary>
		protected bool ShouldSerializeDisplayMember()
		{
			return (this.displayMember != null && this.displayMember.Length > 0);
		}
		#endregion ShouldSerializeDisplayMember

		#region Reset DisplayMember

		/// <summary>
		/// Resets the DisplayMember property to its default value.
		/// </summary>
		public void ResetDisplayMember()
		{
			this.DisplayMember = null;
		}
		#endregion // Reset DisplayMember

		#endregion //DisplayMember

		#region IsBound

		/// <summary>
		/// Returns true if the list can be bound to a data source
		/// </summary>
		public override bool IsBound
		{
			get
			{
				// IsBound only says binding is possible. It does not mean the currency manager
				// resolved or that any items were loaded.
				return 
						null != this.DataSource && 
						null != this.BindingContextResolved;
			}
		}

		#endregion // IsBound

		#region ValueMember

		/// <summary>
		/// Indicates the property of the data source to be used for the data value associated with each value list item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="BindableValueList.USE_LISTOBJECT_AS_VALUEMEMBER"/> can be used to specify that instead of
		/// using any of the value list items' list object's property, the value list item's <see cref="ValueListItem.ListObject"/>
		/// should be used.
		/// <seealso cref="BindableValueList.USE_LISTOBJECT_AS_VALUEMEMBER"/>
		/// <seealso cref="ValueListItem.ListObject"/>
		/// </p>
		/// </remarks>
		public string ValueMember 
		{ 
			get { return this.valueMember; }
			set 
			{ 
				if ( value == this.valueMember )
					return;

				this.valueMember = value;

				this.NotifyPropChange( Infragistics.Win.BindableValueListPropertyID.ValueMember );
			} 
		}

		#region ShouldSerializeValueMember

		/// <summary>
		/// Used internally by the property grid to determine if the property should be serialized in design time code
		/// </summary>
		protected bool ShouldSerializeValueMember()
		{
			return (this.valueMember != null && this.valueMember.Length > 0);
		}
		#endregion // ShouldSerializeValueMember

		#region Reset ValueMember

		/// <summary>
		/// Resets the ValueMember property to its default value.
		/// </summary>
		public void ResetValueMember()
		{
			this.ValueMember = null;
		}
		#endregion // Reset ValueMember

		#endregion // ValueMember

		#region IsDesignTime

		// We don't want to bind the actual data source at design time.
		//
		private bool IsDesignTime
		{
			get
			{
				return null != this.BindingContextControl &&
					null != this.BindingContextControl.Site &&
					this.BindingContextControl.Site.DesignMode;
			}
		}
		#endregion // IsDesignTime

		#endregion //Properties
	}

	#region InitializeDataItemEventArgs

	/// <summary>
	/// Provides access to parameters when a new <see cref="Infragistics.Win.ValueListItem"/> is added to the corresponding value list.
	/// </summary>
	/// <seealso cref="P:Infragistics.Win.ValueList.ValueListItems"/>
	public class InitializeDataItemEventArgs : System.EventArgs
	{
		private ValueListItem valueListItem;

		/// <summary>
		/// Creates a <see cref="Infragistics.Win.InitializeDataItemEventArgs"/> instance.
		/// </summary>
		public InitializeDataItemEventArgs( ValueListItem item )
		{
			this.valueListItem = item;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.ValueListItem"/> that has just been added to the <see cref="P:Infragistics.Win.ValueList.ValueListItems"/> collection.		
		/// </summary>
		public Infragistics.Win.ValueListItem ValueListItem
		{
			get
			{
				return this.valueListItem;
			}
		}
	}
	#endregion //InitializeDataItemEventArgs
} // root namespace
