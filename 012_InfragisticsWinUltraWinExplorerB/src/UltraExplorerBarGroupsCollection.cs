using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

using Infragistics.Shared;
using Utils = Infragistics.Shared.Serialization.Utils;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The UltraExplorerBarGroupsCollection encapsulates a collection of <see cref="UltraExplorerBarGroup"/> objects, providing methods that are 
	/// used to modify the contents of the collection. 
	/// </summary>
    [Serializable()]
	public class UltraExplorerBarGroupsCollection : KeyedSubObjectsCollectionBase, IList, ICollection, IEnumerable, ISerializable
	{
		
		/// <summary>
		/// The constructor is used to initialize a new instance of the UltraExplorerBarGroupsCollection object associated.
		/// </summary>
		/// <param name="explorerBar">An 'UltraExplorerBar' control</param>
		public UltraExplorerBarGroupsCollection( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}

       #region ISerializable and Deserialization Constructor
        
        /// <summary>
        /// UltraExplorerBarGroupsCollection Contructor (for deserialization)
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UltraExplorerBarGroupsCollection(SerializationInfo info, StreamingContext context)
        {
            // Loop through our values
            foreach ( SerializationEntry entry in info )
            {
                // Is this entry an instance of the UltraExplorerBarGroup Class?
                if (entry.ObjectType == typeof(UltraExplorerBarGroup) ||
                    entry.ObjectType.IsSubclassOf(typeof(UltraExplorerBarGroup))) // allow for subclasses of UltraExplorerBarGroup
                {
                    // Entries whose object type is UltraExplorerBarGroup or a subclass of it are
                    // treated as groups, whatever their entry names are. Null results are skipped.
                    UltraExplorerBarGroup group = (UltraExplorerBarGroup)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarGroup), null);
                                    
                    if (null != group)
                        this.List.Add(group);
                }
                else
                {
                    switch (entry.Name)
                    { 
                        case "Count":

                            // The stored Count can only raise the initial capacity above the
                            // default of 10. A smaller count still leaves the list with at least
                            // 10 slots.
                            this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));

                            break;
                        case "Tag":
                            DeserializeTag( entry );
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Save the "Count" ("Count" is used here so the collection can be deserialized by other collections 
            // similar to this one that used manual serialization.
            Utils.SerializeProperty( info, "Count", this.Count );

            // Loop through all the groups in the collection
            for (int i = 0; i < this.Count; i++ )
            {
                //Save each instance of an UltraExplorerBarGroup to the info object
                Utils.SerializeProperty( info, i.ToString(), this[i] );
            }
            
            // Serialize Tag property
            SerializeTag( info );
            // This calls the protected virtual GetObjectData, so subclasses can add their own data
            // after the groups and the Tag.
            this.GetObjectData( info, context );
        }

        #endregion

		#region Base Class Overrides

		/// <summary>
		/// Returns the initial capacity of the internal ArrayList. The return value for UltraExplorerBarGroupsCollection is 10. (Read-Only)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Indicates if duplicate keys are allowed in the collection. Returns false for UltraExplorerBarGroupsCollection. (Read-Only)
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{   
				return false; 
			}
		}

		/// <summary>
		/// Indicates if empty keys are allowed in the collection. Returns true for UltraExplorerBarGroupsCollection. (Read-Only)
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{   
				return true; 
			}
		}

		#endregion // Base Class Overrides

		#region ExplorerBar

		/// <summary>
		/// Returns a reference to the UltraExplorerBar object to which the collection belongs. (Read-Only)
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.explorerBar;
			}
		}
		#endregion // ExplorerBar

		#region this

		/// <summary>
		/// Gets a UltraExplorerBarGroup at a specified index (Read-Only)
		/// </summary>
		public UltraExplorerBarGroup this[ int index ] 
		{
			get
			{
                // An out-of-range index is not checked here; its handling depends on GetItem.
                return (UltraExplorerBarGroup)this.GetItem(index);
			}
		}
		#endregion // this

		#region this[string]

		/// <summary>
		/// Gets a group in the groups collection using its key. Returns null if the specified key is not found. (Read-Only)
		/// </summary>
        public UltraExplorerBarGroup this[ string key ]
		{
			get
			{
                return this.GetItem(key) as UltraExplorerBarGroup;
			}
		}
		#endregion // this[string]

		#region TryGetValue
		/// <summary>
		/// Returns true and the group with the specified key when the collection holds one, else false and null.
		/// </summary>
		public bool TryGetValue( string key, out UltraExplorerBarGroup group )
		{
			group = this.Exists( key ) ? this[ key ] : null;
			return group != null;
		}
		#endregion // TryGetValue

		#region IsReadOnly

		/// <summary>
		/// Returns false, the collection is read/write (Read-Only)
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion // IsReadOnly

		#region Add

		/// <summary>
		/// Creates a new group with empty key or key of null and appends it to the collection.
		/// </summary>
		/// <returns>The newly created group.</returns>
		public UltraExplorerBarGroup Add( )
		{
            // Adding with an empty key is allowed because AllowEmptyKeys returns true.
            return this.Add( string.Empty );
		}

		/// <summary>
		/// Appends the specified group to the collection.
		/// </summary>
		/// <param name="group">An 'UltraExplorerBarGroup'.</param>
		/// <returns>A 'Integer' that indicates the index at which the new group was appended.</returns>
		public int Add( UltraExplorerBarGroup group )
		{
			if ( group == null )
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_6") );
            
            return AddHelper( group );
		}

        /// <summary>
        /// Creates a new group with specified key and appends it to the collection.
        /// </summary>
        /// <param name="key">The key of the new group</param>
        /// <returns>The newly created group.</returns>
		public UltraExplorerBarGroup Add(string key)
		{
			UltraExplorerBarGroup group = new UltraExplorerBarGroup(key);

			int addedIndex = this.AddHelper( group );
			// AddHelper returns -1 when a GroupAdding handler cancels the add, and then this
			// method returns null instead of the group.
			if ( addedIndex > -1 )
				return group;
			else
				return null;
		}

        /// <summary>
        /// Creates a new group with specified key and appends it to the collection.
        /// </summary>
        /// <param name="key">The key of the new group</param>
        /// <param name="text">The text of the new group. Initiailizing text through this method is 
        /// faster than setting it later since only one messages has to be sent to the explorer bar
        /// control.</param>
        /// <returns>The newly created group.</returns>
		public UltraExplorerBarGroup Add(string key, string text)
		{
			UltraExplorerBarGroup group = new UltraExplorerBarGroup(key);
			// The text is set before the group is added, so the GroupAdding handlers already see
			// it.
			group.Text = text;

			int addedIndex = this.AddHelper( group );
			if ( addedIndex > -1 )
				return group;
			else
				return null;
		}

		/// <summary>
		/// Adds multiple groups to the collection. Null groups in the parameter will be ignored.
		/// </summary>
		/// <param name="groups">The list of groups to add.</param>
		public void AddRange( UltraExplorerBarGroup[] groups )
		{
			// If groups is null, the foreach throws NullReferenceException. Cancelled adds are
			// skipped without any signal.
			foreach ( UltraExplorerBarGroup group in groups )
			{
				if ( null == group )
					continue;
				this.AddHelper( group );
			}
		}

		#endregion // Add

		#region Clear

		/// <summary>
		/// Removes all groups from the collection.
		/// </summary>
		public void Clear()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			// Items are removed from the end backwards, so removing one does not shift the indexes
			// still to be visited.
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				UltraExplorerBarGroup containerControl = (UltraExplorerBarGroup)this[i];
				if (null != explorerBar)
				{
					// While the control is initializing or deserializing, container controls are
					// only detached, not destroyed, so they can still be reattached.
					if (!explorerBar.IsInitializing && !explorerBar.IsDeserializing)
						containerControl.DestroyContainerControl();
					else
						containerControl.DetachContainerControl( );
				}

				// Un-hook from the SubObjectPropChanged event.
				//
				containerControl.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.InternalRemove( i );
			}
			
			// Let the explorer bar know that the groups have been cleared.
            this.explorerBar.OnGroupsCollectionCleared( );

			NotifyPropChange( PropertyIds.Groups );
		}

		#endregion // Clear

		#region CollapseAll

		/// <summary>
		/// Collapses all the groups in the collection.
		/// </summary>
		public void CollapseAll( )
		{
			// Collapsing happens only in styles that support expandable groups. ExpandAll uses the
			// stricter check for the explorer bar style.
			if (this.ExplorerBar != null && this.ExplorerBar.CurrentStyleSupportsExpandableGroups)
				foreach (UltraExplorerBarGroup group in this)
					if (group.Expanded == true)
						group.Expanded = false;
		}

		#endregion // CollapseAll

		#region ExpandAll

		/// <summary>
		/// Expands all the groups in the collection.
		/// </summary>
		public void ExpandAll( )
		{
			// Only expand all the groups when the explorer bar style is the explorer bar style.
			//
			if ( null != this.ExplorerBar && this.ExplorerBar.IsExplorerBarStyle )
				foreach ( UltraExplorerBarGroup group in this )
					if ( false == group.Expanded )
						group.Expanded = true;
		}

		#endregion // ExpandAll

		#region GetEnumerator

		/// <summary>
		/// Returns a typed enumerator that can be used to iterate through the collection.
		/// </summary>
		/// <returns>A UltraExplorerBarGroupEnumerator</returns>
		public UltraExplorerBarGroupEnumerator GetEnumerator() 
		{
			return new UltraExplorerBarGroupEnumerator(this);
		}

		#endregion // GetEnumerator

		#region Insert

		/// <summary>
		/// Creates a new group with empty key or key of null and inserts it into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index where the new group is to be inserted.</param>
		/// <returns>The newly created group.</returns>
		public UltraExplorerBarGroup Insert(int index)
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup();

			// InsertHelper returns -1 when the GroupAdding event is cancelled, and then null is
			// returned instead of the group.
			if ( this.InsertHelper( newGroup, index ) > -1 )
				return newGroup;
			else
				return null;
		}

        /// <summary>
        /// Creates a new group with specified key and inserts it into the collection at the specified index.
        /// </summary>
        /// <param name="index">The index where the new group is to be inserted.</param>
        /// <param name="key">The key of the new group</param>
        /// <returns>The newly created group.</returns>
		public UltraExplorerBarGroup Insert(int index, string key)
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup(key);

			if ( this.InsertHelper( newGroup, index ) > -1 )
				return newGroup;
			else
				return null;
		}

        /// <summary>
        /// Creates a new group with specified key and inserts it into the collection at the specified index.
        /// </summary>
        /// <param name="index">The index where the new group is to be inserted.</param>
        /// <param name="key">The key of the new group</param>
        /// <param name="text">The text of the new group. Initiailizing text through this method is 
        /// faster than setting it later since only one messages has to be sent to the explorer bar
        /// control.</param>
        /// <returns>The newly created group.</returns>
		public UltraExplorerBarGroup Insert(int index, string key, string text)
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup(key);
			newGroup.Text = text;
            
			if ( this.InsertHelper( newGroup, index ) > -1 )
				return newGroup;
			else
				return null;
		}

		/// <summary>
		/// Inserts an UltraExplorerBarGroup into the UltraExplorerBarGroupsCollection before the specified index.
		/// </summary>
		/// <param name="index">An 'integer' indicating the index at which the group is to be inserted.</param>
		/// <param name="group">An 'UltraExplorerBarGroup'.</param>
		public void Insert(int index, UltraExplorerBarGroup group)
		{
			if (group == null)
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_7") );            

			this.InsertHelper( group, index );
		}

		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes the specified 'UltraExplorerBarGroup' from the collection
		/// </summary>
		/// <param name="group">A 'UltraExplorerBarGroup'</param>
		public void Remove(UltraExplorerBarGroup group)
		{
			Remove( group, true );
		}	
	
		/// <summary>
		/// Removes the specified group from the collection.
		/// </summary>
		/// <param name="group">The group to remove from the collection.</param>
		/// <param name="disposeContainer">True to dispose (destroy) the underlying ContainerControl object associated with the group.</param>
		public void Remove( UltraExplorerBarGroup group, bool disposeContainer )
		{
			if (group == null)
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_8") );
			
			// RemoveHelper reads group.Index and group.Selected before it checks for cancellation.
			RemoveHelper( group, disposeContainer );
		}

		/// <summary>
		/// Removes the 'UltraExplorerBarGroup' at the specified index
		/// </summary>
		/// <param name="index">An 'Integer' indicating the index of a 'UltraExplorerBarGroup' in the 'UltraExplorerBarGroupsCollection'</param>
		public void RemoveAt(int index)
		{
            this.RemoveAt(index, true);
		}

		/// <summary>
		/// Removes the group at the specified index.
		/// </summary>
		/// <param name="index">Index of the group to remove.</param>
		/// <param name="disposeContainer">True to dispose (destroy) the underlying ContainerControl object associated with the group.</param>
		public void RemoveAt( int index, bool disposeContainer )
		{
            // Valid indexes run from 0 to Count-1. On an empty collection every index is rejected.
            if (index < 0 || index > this.Count - 1)
                throw new System.ArgumentException( SR.GetString("LE_V2_Exception_9") );

            UltraExplorerBarGroup group = this.GetItem(index) as UltraExplorerBarGroup;

            if (group == null)
                throw new System.ArgumentException( SR.GetString("LE_V2_Exception_10") );

			RemoveHelper( group, disposeContainer );
		}

		#endregion // Remove

		#region Sort

		/// <summary>
		/// Sorts the groups based on the 'Text' property.
		/// </summary>
		/// <param name="sortOrder">Indicates whether the sort order should be ascending or descending.</param>
		public void Sort( SortOrder sortOrder )
		{
			if ( SortOrder.None == sortOrder )
				return;

			// Use our private sort comparer to sort the groups.
			//
			IComparer comparer = new DefaultSortComparer( sortOrder );
			// The comparer compares TextResolved case-insensitively.
			this.Sort( comparer );
		}

		/// <summary>
		/// Sorts the groups based on the specified comparer.
		/// </summary>
		/// <param name="comparer">Instance of IComparer that should be used to compare the groups to sort the collection.</param>
		public void Sort( IComparer comparer )
		{
			if ( null == comparer )
				throw new ArgumentNullException( "comparer" );

			// After the list order changes, the visible group cache and the child elements are
			// rebuilt and the control is repainted. Otherwise the display keeps the old order.
			this.List.Sort( comparer );

			if ( null != this.explorerBar )
			{
				this.explorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
				this.explorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				UIElement mainElem = this.explorerBar.UIElement;
				if ( null != mainElem )
				{
					mainElem.DirtyChildElements( false );
					mainElem.VerifyChildElements( true );
					this.explorerBar.Refresh();
				}
			}	
		}

        #endregion // Sort

        #region Reposition
 
		/// <summary>
		/// Repositions the group. The group will be repositioned to the specified index. Note that if 
		/// positioning group at the same index, the visual position of the group might not change.
		/// </summary>
		/// <param name="group">Group to position.</param>
		/// <param name="index">Index to position the <paramref name="group"/> at.</param>
		public void Reposition( UltraExplorerBarGroup group, int index )
		{
			// Moving a group uses the internal remove and insert, so no add or remove events are
			// raised. A Groups property change is still notified.
			this.ChangeIndexOf( group, index );
		}

        #endregion // Reposition

        #region InsideEvent
		
	#region InsideAddHelper

		// Raises the GroupAdding and GroupAdded events around adding the group.
		//
	internal int AddHelper( UltraExplorerBarGroup group )
		{
			CancelableGroupEventArgs e = new CancelableGroupEventArgs( group, false );

			// Check for !group.IsBeingRepositioned because we don't want to fire the group
			// added/adding events when a group is being repositioned.
			//
			if ( null != this.ExplorerBar && null != group && ! group.IsBeingRepositioned )
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdding, e );

			if ( !e.Cancel )
			{
				int retVal = this.InternalAdd( group );

				// Check for !group.IsBeingRepositioned because we don't want to fire the group
				// added/adding events when a group is being repositioned.
				//
				if ( null != this.ExplorerBar && null != group && ! group.IsBeingRepositioned )
					this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdded, new GroupEventArgs( group ) );

				// Hook up the group to notify us of sub object prop change notifications.
				//
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				NotifyPropChange( PropertyIds.Groups );

				return retVal;
			}

            return -1;
		}
	
	#endregion InsideAddHelper

	
	#region InsideChangeIndexOf
		internal void ChangeIndexOf( UltraExplorerBarGroup group, int newIndex )
		{
			// The index is looked up before the null check. That check and the -1 check both cover
			// a group that is not in this collection.
			int savedIndex = this.IndexOf( group );

			if ( null == group || -1 == savedIndex )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_46") );
            
            if (newIndex < 0)
                throw new ArgumentException( SR.GetString("LE_V2_Exception_47") );

			// With a single group any move is a no-op, so nothing is notified either.
			if ( Count == 1 )
				return;

			if ( savedIndex != newIndex )
			{
				// The group is removed before it is reinserted. newIndex therefore counts
				// positions after the removal; for example, with 4 groups, moving index 0 to index
				// 3 puts the group last.
				if ( newIndex >= this.Count )
					throw new ArgumentException( SR.GetString("LE_V2_Exception_47") );

				this.InternalRemoveAt( savedIndex );
				this.InternalInsert( newIndex, group );
			}
			
			NotifyPropChange( PropertyIds.Groups );
		}	

	
	#endregion InsideChangeIndexOf

	
	#region Initialize

		/// <summary>
		/// This rebinds the groups to their owner, for example after deserialization, and hooks up
		/// their change notifications.
		/// </summary>
		internal void Initialize( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar; 

			foreach ( UltraExplorerBarGroup group in this )
			{
				// Initialize the group
				//
				group.Initialize( this );

				// Hook up the group to notify us of sub object prop change notifications.
				//
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

	#endregion Initialize
		
	#region InsideInsertHelper

		// Raises the GroupAdding and GroupAdded events around inserting the group.
		//
		internal int InsertHelper( UltraExplorerBarGroup group, int index )
		{
			CancelableGroupEventArgs e = new CancelableGroupEventArgs( group, false );

			// Check for !group.IsBeingRepositioned because we don't want to fire the group
			// added/adding events when a group is being repositioned.
			//
			if ( null != this.ExplorerBar && null != group && ! group.IsBeingRepositioned )
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdding, e );

			if ( !e.Cancel )
			{
				// The index is not range-checked here; an out-of-range value is left to
				// InternalInsert.
				this.InternalInsert( index, group );

				// Check for !group.IsBeingRepositioned because we don't want to fire the group
				// added/adding events when a group is being repositioned.
				//
				if ( null != this.ExplorerBar && null != group && ! group.IsBeingRepositioned )
					this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdded, new GroupEventArgs( group ) );

				// Hook up the group to notify us of sub object prop change notifications.
				//
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				NotifyPropChange( PropertyIds.Groups );

				return index;
			}

            return -1;
		}

	#endregion InsideInsertHelper

	
	#region InsideInternalReorder

		internal bool InternalReorder( int[] newPositions, bool updateDisplay )
		{
			// newPositions[i] gives the old index of the group that goes into slot i, and it must
			// have exactly Count entries. For example, {2,0,1} moves the last group to the front.
			if ( newPositions.Length != this.Count )
				return false;

			// Quick check to see if we are just recycling the arrangement given.
			// e.g. 0,1,2,3 is just 0,1,2,3 and nothing to reorder.
			bool areDifferent = false;
			int i;
			for ( i = 0; i < newPositions.Length; i++ )
			{
				if ( newPositions[i] != i )
				{
					areDifferent = true;
					break;
				}
			}

			// If the recommended new positions is the same as the current, then there is
			// nothing to do.
			if ( !areDifferent )
				return true;

            // Save our current collection
			//
			ArrayList save = new ArrayList( this.Count );
			
			// Remove all items into save array....
			//
			for ( int j = this.Count; j > 0; j-- )
			{
				// All groups are moved out into save first, so the new order is built from one
				// unchanged snapshot.
				save.Add ( this[0] );
				this.InternalRemoveAt( 0 );
			}
			
			// Add items to collection in proper order...
			//
			for ( i = 0; i < newPositions.Length; i++ )
			{
				this.InternalAdd(
					(UltraExplorerBarGroup)save[ newPositions[ i ] ] );
			}

			if ( updateDisplay )
			{
				// The explorer bar is used here without a null check, so updateDisplay needs an
				// attached control.
				this.ExplorerBar.VisibleGroupsManager.GroupPositionsDirty = true;
				this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
				this.ExplorerBar.UIElement.DirtyChildElements( true );
			}

            return true;
		}

	#endregion InsideInternalReorder

		#region InsideRemoveHelper

		// Raises the GroupRemoving and GroupRemoved events around removing the group.
		//
		internal void RemoveHelper( UltraExplorerBarGroup group )
		{
			this.RemoveHelper( group, true );
		}	

		internal void RemoveHelper( UltraExplorerBarGroup group, bool destroyContainer )
		{
			// The index and selection are captured before removal, because both change once the
			// group leaves the list.
			int savedIndex = group.Index;
			bool selected = group.Selected;

            			
			CancelableGroupEventArgs e = new CancelableGroupEventArgs (group, false);

			// Check for !group.IsBeingRepositioned because we don't want to fire the group
			// removing/removed events when a group is being repositioned.
			//
			if ( null != group && ! group.IsBeingRepositioned )
				this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupRemoving, e );
            
            if (!e.Cancel)
            {
				// In order to support drag and drop of groups, the container of the group
				// being dragged is not destroyed.
				//
				bool destroyContainerEffective = destroyContainer
					&& ! ( null != this.ExplorerBar 
					&& this.ExplorerBar.IsGroupDragging
					&& this.ExplorerBar.GroupDragDropInfo.DragGroup == group );

					// Destory the container control
					//
					if ( destroyContainerEffective )
						group.DestroyContainerControl();

                this.InternalRemove( group );

				if ( group.Active )
					group.Active = false;

				// If the group was the selected group, then clear the selection.
				// 
				if ( this.ExplorerBar.SelectedGroup == group )
					this.ExplorerBar.InternalClearSelectedGroup( );

				if ( null != group && ! group.IsBeingRepositioned )
					this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupRemoved, new GroupEventArgs(group));

				// If the removed group is the active group, then set the ActiveGroup to null.
				//
				if ( this.explorerBar.ActiveGroup == group && ! group.IsBeingRepositioned )
					this.explorerBar.ActiveGroup = null;

				// Un-hook from the SubObjectPropChanged event.
				//
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				NotifyPropChange( PropertyIds.Groups );

				// If the removed group was selected, select the appropriate group.
				// 
				if ( selected && ! this.ExplorerBar.isInDragOperation )
				{
					if ( this.ExplorerBar.IsListbarStyle || this.ExplorerBar.IsToolboxStyle )
					{
						if ( this.Count > 0 )
						{
							this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;

							// The group before the removed one is selected, or the first group
							// when index 0 was removed. For example, removing index 3 selects the
							// group now at index 2.
							this.ExplorerBar.SelectedGroup = this[ savedIndex > 0 ? savedIndex - 1 : 0 ];
							if ( null != this.ExplorerBar.SelectedGroup )
								this.ExplorerBar.SelectedGroup.VisibleItemsManager.VisibleItemsDirty = true;
						}
						else
							this.explorerBar.InternalSetSelectedGroup( null );
					}
				}
				
            }
		}

		#endregion //InsideRemoveHelper
	
	#region DirtyCachedHeaderHeights
		
	internal void DirtyCachedHeaderHeights()
		{
			for ( int i = 0; i < this.Count; i++ )
				this[ i ].DirtyCachedHeaderHeight();
		}
	#endregion DirtyCachedHeaderHeights
	
	#endregion //InsideEvents


	#region UltraExplorerBarGroupEnumerator

    /// <summary>
    /// Typed enumerator for the groups in an <see cref="UltraExplorerBarGroupsCollection"/>.
    /// </summary>
    public class UltraExplorerBarGroupEnumerator : DisposableObjectEnumeratorBase
    {
        /// <summary>
        /// Creates a new enumerator for the specified groups collection.
        /// </summary>
        /// <param name="groups">The collection to enumerate.</param>
        public UltraExplorerBarGroupEnumerator( UltraExplorerBarGroupsCollection groups ) : base( groups )
        {
        }

        /// <summary>
        /// Returns the current group. (Read-Only)
        /// </summary>
        public UltraExplorerBarGroup Current
        {
            get
            {
                return (UltraExplorerBarGroup)((IEnumerator)this).Current;
            }
        }
    }

	#endregion // UltraExplorerBarGroupEnumerator

	#region Sorting

    // A private sort class for use in sorting groups.
    //
    internal class DefaultSortComparer : IComparer
    {
        private SortOrder sortOrder = SortOrder.None;

        internal DefaultSortComparer( SortOrder sortOrder )
        {
            this.sortOrder = sortOrder;
        }

        int IComparer.Compare(object x, object y)
        {
			// SortOrder.None makes every pair equal, although Sort already returns early for None.
			if ( SortOrder.None == this.sortOrder )
				return 0;

            UltraExplorerBarGroup groupX = x as UltraExplorerBarGroup;
            UltraExplorerBarGroup groupY = y as UltraExplorerBarGroup;

            if ( null == groupX || null == groupY )
                return 0;

            string textX = groupX.TextResolved;
            string textY = groupY.TextResolved;
            int ret = String.Compare( textX, textY, true );

            // Reverse the sort order if we have a descending sort order.
            //
            if ( SortOrder.Ascending != this.sortOrder )
                return ret * -1;

            return ret;
        }
    }

	#endregion // Sorting

		#region Fields

		/// <summary>
		/// Reference to the ExplorerBar control.
		/// </summary>
		private UltraExplorerBar explorerBar = null;

		/// <summary>
		/// This provider stub is created lazily by GetUiaProviderStub and then reused, so the
		/// provider keeps one identity.
		/// </summary>
		private GroupsCollectionUiaProviderStub groupsCollectionUiaProviderStub;
        
        // Initial capacity for the inner array
		//		
		private int initialCapacity = 10;

		#endregion // Fields

		#region OnSubObjectPropChanged
		
		/// <summary>
		/// Method which gets called when a sub object has been modified
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Bubble up the property change
			//
			this.NotifyPropChange( PropertyIds.Groups, propChangeInfo );
		}

		#endregion // OnSubObjectPropChanged
        
        #region GetObjectData

        /// <summary>
        /// Writes object to the SerializationInfo for serialization. The base implementation does nothing so there's no need to call it.
        /// </summary>
        /// <param name="info">Serialization info object</param>
        /// <param name="context">Streaming context</param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
        #endregion // GetObjectData

        #region IList Interface Implementation
		
		// Add, Insert, IsFixedSize and Remove methods that take in value as System.Object 
		// are needed for binding to data sources.
		//
		int IList.Add( object value )
		{
			if ( null == value )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_6") );

			UltraExplorerBarGroup typedValue = value as UltraExplorerBarGroup;
			if ( null == typedValue )
				throw new ArgumentException( SR.GetString("LER_Exception_1", value.GetType().Name ) );

			return this.Add( typedValue );
		}	

		void IList.Insert( int index, object value ) 
		{
			if ( null == value )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_7") );

			UltraExplorerBarGroup typedValue = value as UltraExplorerBarGroup;
			if ( null == typedValue )
				throw new ArgumentException( SR.GetString("LER_Exception_2", value.GetType().Name ) );

			// The call goes through the typed Insert, so GroupAdding and GroupAdded events fire for it.
			this.Insert( index, typedValue );
		}			

		bool IList.IsFixedSize 
		{ 
			get
			{
				return false;
			}
		}
		
		void IList.Remove( object value ) 
		{
			if ( null == value )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_8") );

			UltraExplorerBarGroup typedValue = value as UltraExplorerBarGroup;
			if ( null == typedValue )
				throw new ArgumentException( SR.GetString("LER_Exception_3", value.GetType().Name ) );

			this.Remove( typedValue );
		}	

		object IList.this[ int index ] 
		{
			get
			{
				return this.GetItem( index );
			}	
			set
			{
				// Items cannot be replaced by index; only the add, insert and remove paths can
				// change them.
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_11") );
			}
		}

		bool IList.Contains( object value )
		{
			return base.Contains( value );
		}

		#endregion IList Interface Implementation

			#region Outlook Navigation Pane related stuff

		#region UiaProviderStub

		internal GroupsCollectionUiaProviderStub GetUiaProviderStub( )
		{
			return this.GetUiaProviderStub( true );
		}

		internal GroupsCollectionUiaProviderStub GetUiaProviderStub( bool createIfNeeded )
		{
			if ( null == this.groupsCollectionUiaProviderStub && createIfNeeded )
				this.groupsCollectionUiaProviderStub = new GroupsCollectionUiaProviderStub( this );

			return this.groupsCollectionUiaProviderStub;
		}

		#region DelegatingGroupsCollection

		internal class GroupsCollectionUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub
		{
			internal GroupsCollectionUiaProviderStub( UltraExplorerBarGroupsCollection groups )
				: base( groups )
			{
			}

			public UltraExplorerBarGroupsCollection Groups { get { return this.Context as UltraExplorerBarGroupsCollection; } }

			private UltraExplorerBarGroup GetRelatedVisibleGroup( UltraExplorerBarGroup startingGroup, bool forward )
			{
				UltraExplorerBarGroup group = null;

				int ret;
				if ( null != startingGroup )
					ret = startingGroup.Index;
				else
					ret = forward ? -1 : this.Groups.Count;

				int increment = forward ? 1 : -1;

				int i;
				// Hidden groups are skipped. If no visible group lies in that direction, the
				// result is null.
				for ( i = ret + increment; i >= 0 && i < this.Groups.Count; i += increment )
				{
					UltraExplorerBarGroup candidate = this.Groups[i];
					if ( candidate.VisibleResolved )
					{
						group = candidate;
						break;
					}
				}

				if ( null != group )
					return group;

				return null;
			}

			public override bool IsDelegatingProvider { get { return true; } }

			public override Rectangle GetBoundingRectangle( )
			{
				// This is a delegating provider with no bounds of its own, so an empty rectangle
				// is returned.
				return Rectangle.Empty;
			}

			public override ControlType GetControlType( )
			{
				return ControlType.List;
			}

			public override IRawElementProviderFragment GetFirstChild( )
			{
				if ( this.Groups.Count == 0 )
					return null;

				UltraExplorerBarGroup group = this.GetRelatedVisibleGroup( null, true );
				if ( null != group )
					return group.GetUiaProviderStub( ).Provider;

				return null;
			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				if ( this.Groups.Count == 0 )
					return null;

				UltraExplorerBarGroup group = this.GetRelatedVisibleGroup( null, false );
				if ( null != group )
					return group.GetUiaProviderStub( ).Provider;
				return null;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				UltraExplorerBar explorerBar = this.Groups.ExplorerBar;
				if ( null == explorerBar )
					return null;

				return (IRawElementProviderFragmentRoot)explorerBar.UIAutomationProvider;
			}

			protected override bool GetIsEnabled( )
			{
				return true;
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				return true;
			}

			protected override Control GetMarshallingControl( )
			{
				return this.Groups.ExplorerBar;	
			}

			public override IRawElementProviderFragment GetParent( )
			{
				UltraExplorerBar explorerBar = this.Groups.ExplorerBar;
				if ( null != explorerBar )
					return explorerBar.UIAutomationProvider;

				return null;
			}

			public override IRawElementProviderFragment NavigateChildren( Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward )
			{
				UltraExplorerBarGroup.GroupUiaProviderStub groupStub = childStub as UltraExplorerBarGroup.GroupUiaProviderStub;
				if ( null != groupStub )
				{
					UltraExplorerBarGroup group = groupStub.Group;
					UltraExplorerBarGroup childGroup = this.GetRelatedVisibleGroup( group, forward );

					if ( null != childGroup )
						return childGroup.GetUiaProviderStub( ).Provider;

					return null;
				}

				// Children that are not group stubs fall back to the base navigation.
				return base.NavigateChildren( childStub, forward );
			}
		} 

		#endregion // ...FragmentProviderStub

		#endregion UiaProviderStub

			#endregion
		}
}
