namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections;

	using Infragistics.Shared;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Represents a collection of <see cref="UltraGridChildBand"/> elements.
    /// </summary>
    public class ChildBandsCollection : KeyedSubObjectsCollectionBase
    {
        #region Member Variables

		private UltraGridRow parentRow;

        // Use these version number variables to determine whether we need to 
        // resychronize the child bands.
        //
        private int verifiedBandsVersion = -1;
        /// <summary>
        /// The two markers start at values that cannot match real versions, so the first access
        /// always synchronizes.
        /// </summary>
        private int verifiedSortedBandsVersion = int.MaxValue;
		#endregion Member Variables

		#region Constructor

		internal ChildBandsCollection( UltraGridRow parentRow )
		{
			if( null == parentRow )
			{
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_45" ) );
			}
			
			this.parentRow = parentRow;
		}

		#endregion Constructor

		#region Overridden Members

		/// <summary>
		/// Overridden. Always returns true, which indicates that the elements in the collection are read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		
		#endregion Overridden Members

		#region ParentRow

		/// <summary>
		/// Returns the associated ParentRow.
		/// </summary>
		public UltraGridRow ParentRow
		{
			get
			{
				return this.parentRow;
			}
		}
		
		#endregion ParentRow

        #region SynchronizeChildBands

        /// <summary>
        /// Searches only the old entries (indexes 0 to endIndex) for a wrapper of the given band,
        /// and nulls the slot it takes so the same wrapper cannot be reused twice or disposed
        /// later.
        /// </summary>
        private static UltraGridChildBand ExtractChildBand(ArrayList list, int endIndex, UltraGridBand band)
        {
            for (int i = 0; i <= endIndex; i++)
            {
                UltraGridChildBand cb = (UltraGridChildBand)list[i];
                if (null != cb && cb.Band == band)
                {
                    list[i] = null;
                    return cb;
                }
            }

            return null;
        }

		/// <summary>
        /// Redefined: Setting this property will throw a <see cref="System.NotSupportedException"/>.
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		override public object[] All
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

        // Uses the version numbers to determine whether we need to synchronize or not.
        //
        private void SynchronizeChildBands()
        {
            // Resynchronization happens only when the parent band's columns or the layout's band
            // ordering have changed since the last pass.
            if (verifiedBandsVersion == parentRow.BandInternal.ColumnsVersion &&
                verifiedSortedBandsVersion == parentRow.BandInternal.Layout.sortedBandsVersion)
                return;

            // If the row is a group-by row, then don't synchronize the child bands.
            // 
            if ( this.parentRow is UltraGridGroupByRow )
                return;

            UltraGridBand parentBand = parentRow.BandInternal;
            if (null == parentBand.Layout)
                return;

            BandsCollection sortedBands = parentBand.Layout.SortedBands;
            verifiedBandsVersion = parentBand.ColumnsVersion;
            // The versions are recorded before rebuilding, so a rebuild that throws is not retried
            // until a version changes again.
            verifiedSortedBandsVersion = parentRow.BandInternal.Layout.sortedBandsVersion;

            ArrayList list = base.List;

            // New entries are appended after the old ones; old entries occupy indexes 0 to
            // oldCountM1 until the final RemoveRange. With 2 old entries and 3 child bands, the
            // list grows to 5 and the first 2 are then removed.
            int oldCountM1 = list.Count - 1;
            // Index 0 of the sorted bands is skipped; only bands whose parent is this row's band
            // are taken, in sorted order, which sets the order of this collection.
            for (int i = 1; i < sortedBands.Count; i++)
            {
                UltraGridBand childBand = sortedBands[i];
                if (childBand.ParentBand == parentBand)
                {
                    UltraGridChildBand newChildBand = ExtractChildBand(list, oldCountM1, childBand);

                    // Existing wrappers are reused so that per-band state such as expansion and
                    // loaded rows survives a resync.
                    if (null == newChildBand)
                        newChildBand = new UltraGridChildBand(this, childBand);

                    list.Add(newChildBand);
                }
            }

            // Old wrappers not reused are disposed; the finally block still removes the old range
            // if a Dispose throws, keeping the list consistent.
            try
            {
                // Remove old elements.

                for (int i = 0; i <= oldCountM1; i++)
                    if (null != list[i])
                        ((UltraGridChildBand)list[i]).Dispose();
            }
            finally
            {
                list.RemoveRange(0, 1 + oldCountM1);
            }
        }

        /// <summary>
        /// Redefined. Returns an ArrayList of items in the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override ArrayList List
        {
            get
            {
                // Every public read path resynchronizes first so callers never see a list that
                // lags behind the band layout.
                this.SynchronizeChildBands();
                return base.List;
            }
        }
        #endregion SynchronizeChildBands

        #region Count

        /// <summary>
        /// Returns the total number of item objects contained in the collection.
        /// </summary>
        /// <returns>An integer containing the number of Item objects</returns>
        public override int Count
        {
            get
            {
                this.SynchronizeChildBands();
                return base.Count;
            }
        }

        #endregion Count

        #region this[int]

        /// <summary>
        /// This method overrides the base ReadOnlyCollectionBase.this[index] method.
        /// </summary>
        /// <returns>Child Band correspong to the corresponding index</returns>
        public UltraGridChildBand this[int index] 
        {
            get
            {
                this.SynchronizeChildBands();
                return (UltraGridChildBand)this.GetItem(index);
            }
        }
        #endregion this[int]

        #region this[string]

        /// <summary>
        /// This method overrides the base ReadOnlyCollectionBase.this[key] method.
        /// </summary>
        /// <returns>Child ChildBand having the Key supplied</returns>
        public UltraGridChildBand this[string key] 
        {
            get
            {
                this.SynchronizeChildBands();
                return (UltraGridChildBand)this.GetItem(key);
            }
        }
        #endregion this[string]

        #region this[UltraGridBand]

        /// <summary>
        /// Gets the ChildBand obkect for the specified band.
        /// </summary>
        /// <value>The ChildBand obkect for the specified band.</value>
        public UltraGridChildBand this[ UltraGridBand band ]
        {
            get
            {
                this.SynchronizeChildBands();

                // Returns the first match only; with duplicate keys allowed, the lookup is by band
                // identity, not key.
                for ( int i = 0; i < this.Count; i++ )
                {
                    if ( this[i].Band == band )
                        return this[ i ];
                }

                return null;
            }
        }
        #endregion this[UltraGridBand]

        #region HasChildRows

        internal bool HasChildRowsInternal( IncludeRowTypes includeRowTypes )
        {
            foreach ( UltraGridChildBand child in this )
            {
                if ( child.Rows.GetRowCount( includeRowTypes ) > 0 )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this rows collection has child rows.
        /// </summary>
        /// <value>
        /// <b>True</b> if this rows collection has child rows, <b>False</b> otherwise.
        /// </value>
        public bool HasChildRows
        {
            get
            {
                return this.HasChildRowsInternal( IncludeRowTypes.DataRowsOnly );
            }
        }
        #endregion HasChildRows

        #region Refresh

        internal void Refresh( RefreshRow action, bool refreshDescendantRows )
        {
            foreach ( UltraGridChildBand child in this )
            {
                // There is no point in initializing the rows on an uninitialized child band
                // since the rows are only initialized when the user expands out the child
                // rows or calls something that requires the rows to be initialized.
                // 
                if ( child.HaveRowsBeenInitialized )
                    child.Rows.Refresh( action, refreshDescendantRows );
            }
        }

        #endregion Refresh

        #region FirstRow and LastRow

        /// <summary>
        /// Returns the first row in the ChildBands collection.
        /// </summary>
        [ Browsable( false ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public UltraGridRow FirstRow
        {
            get
            {
                return this.GetFirstRow( false, IncludeRowTypes.DataRowsOnly );
            }
        }


        /// <summary>
        /// Returns the last row in the ChildBands collection.
        /// </summary>
        [ Browsable( false ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public UltraGridRow LastRow
        {
            get
            {
                return this.GetLastRow( false, IncludeRowTypes.DataRowsOnly );
            }
        }


		internal UltraGridRow GetFirstRow( bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( !excludeCardBands || !this[i].Band.CardView )
				{
					RowsCollection rows = this[i].Rows;

                    UltraGridRow row = rows.GetRowAtIndex( 0, includeRowTypes );
					
					if ( null != row )
						return row;
				}
			}

			return null;
		}


        // Methods for getting the next and previous child bands of the specified
        // child band.
        //
        internal UltraGridChildBand GetNextChildBand( UltraGridChildBand band, bool excludeCardBands )
        {
            int index = this.IndexOf( band ) + 1;

            // IndexOf returns -1 for an unknown band, giving index 0, so an unknown band yields
            // the first eligible child band.
            if ( index >= 0 && index < this.Count )
            {
                for ( ; index < this.Count; index++ )
                {
                    if ( !excludeCardBands || !this[ index ].Band.CardView )
                    {
                        return this[ index ];
                    }
                }
            }

            return null;
        }

        internal UltraGridChildBand GetPreviousChildBand( UltraGridChildBand band, bool excludeCardBands )
        {
            // An unknown band gives index -2 here, so null is returned.
            int index = this.IndexOf( band ) - 1;
            if ( index >= 0 )
            {
                for ( ; index >= 0; index-- )
                {
                    if ( !excludeCardBands || !this[ index ].Band.CardView )
                    {
                        return this[ index ];
                    }
                }
            }

            return null;
        }


		internal UltraGridRow GetLastRow( bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				if ( !excludeCardBands || !this[i].Band.CardView )
				{
					RowsCollection rows = this[i].Rows;
                    // The last row is taken from the last band that has any rows of the requested
                    // types; empty bands are skipped.
                    int count = rows.GetRowCount( includeRowTypes );
					if ( count > 0 )
					{
						return rows.GetRowAtIndex( count - 1, includeRowTypes );
					}
				}
			}
            
			return null;
		}

        #endregion // FirstRow and LastRow

        #region InitialCapacity

        /// <summary>
        /// Gets the initial capacity to set the internal list's capacity to.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                // All the bands in a hierarchy of a given row are rendered. If there's 1
                // child band, we should try to optimize for that case by having the
                // initial capacity be 1.
                //
                return 1;
            }
        }

        #endregion // InitialCapacity

        #region InternalAdd

        internal int InternalAdd(UltraGridChildBand ChildBand)
        {
            return base.InternalAdd(ChildBand);
        }

        #endregion // InternalAdd

        #region Enumerator

		/// <summary>
		/// Returns an Enumerator than can be used to iterate through all items in the collection.
		/// </summary>
		/// <returns>ChildBandEnumerator.</returns>
		public ChildBandEnumerator Enumerator
		{
			get
			{
				return new ChildBandEnumerator( this );
			}
		}
        #endregion // Enumerator 
        
        #region AllowDuplicateKeys

        /// <summary>
        /// Returns true to indicate that duplicate keys are allowed.
        /// </summary>
        public override bool AllowDuplicateKeys
        {
            get
            {
                return true;
            }
        }

        #endregion // AllowDuplicateKeys

        #region GetFirst / LastVisibleRow

        internal UltraGridRow GetFirstVisibleRow()
        {
            for ( int i = 0;
                i < this.Count;
                i++ )
            {
                UltraGridChildBand childBand = this[i];

                if ( null == childBand || childBand.Band.HiddenResolved )
                    continue;

                UltraGridRow row = childBand.Rows.GetFirstVisibleRow();

                if ( null != row )
                    return row;
            }

            return null;
        }

        internal UltraGridRow GetLastVisibleRow()
        {
            for ( int i = this.Count - 1;
                i >= 0;
                i-- )
            {
                UltraGridChildBand childBand = this[i];

                if ( null == childBand || childBand.Band.HiddenResolved )
                    continue;

                UltraGridRow row = childBand.Rows.GetLastVisibleRow();

                if ( null != row )
                    return row;
            }

            return null;
        }

        #endregion // GetFirst / LastVisibleRow

        #region OnDispose
        /// <summary>
        /// Disposes the child bands in the collection.
        /// </summary>
        protected override void OnDispose()
        {
            // Because we overrode the List property just dispose off the items in the List property.
            // 
            for ( int i = 0; i < this.List.Count; i++ )
            {
                UltraGridChildBand childBand = this.List[i] as UltraGridChildBand;
                if ( null != childBand )
                    childBand.Dispose( );
            }

            base.OnDispose( );
        }
        #endregion // OnDispose

        #region ScrollCount

        internal int ScrollCount
        {
            get
            {
                Dictionary<ChildBandsCollection, UltraGridLayout.CachedChildBandsInfo> cacheDictionary = null;
                UltraGridLayout.CachedChildBandsInfo cachedInfo = null;

                if ( null != this.ParentRow && null != this.ParentRow.Layout
                    && this.ParentRow.Layout.IsCachingChildBandsInfo )
                {
                    cacheDictionary = this.ParentRow.Layout.CachedChildBandsData;

                    // A cached value of -1 or less means not computed yet, so it is recalculated
                    // and stored.
                    if ( cacheDictionary.TryGetValue( this, out cachedInfo ) &&
                        cachedInfo.ScrollCount > -1 )
                        return cachedInfo.ScrollCount;
                }
                

                int scrollCount = this.CalculateScrollCount();
         
                if ( null != cacheDictionary )
                {
                    if ( null != cachedInfo )
                    {
                        cachedInfo.ScrollCount = scrollCount;
                    }
                    else
                    {
                        // The entry may not exist yet, or may have been added during the
                        // calculation, so it is looked up again before adding to avoid a duplicate
                        // key exception.
                        if ( !cacheDictionary.TryGetValue( this, out cachedInfo ) )
                        {
                            cachedInfo = new UltraGridLayout.CachedChildBandsInfo( );
                            cacheDictionary.Add( this, cachedInfo );
                        }
                            
                        cachedInfo.ScrollCount = scrollCount;
                    }
                }

                return scrollCount;
            }
        }

        private int CalculateScrollCount( )
        {
            int scrollCount = 0;

            for ( int i = 0, childBandCount = this.Count; i < childBandCount; i++ )
            {
                UltraGridChildBand childBand = this[i];

                // If the child band is hidden then don't count the rows in it.
                // 
                if ( childBand.Band.HiddenResolved )
                    continue;

                // The scroll count is the sum over visible child bands; hidden bands add nothing.
                scrollCount += childBand.Rows.ScrollCount;
            }

            return scrollCount;
        }
        #endregion // ScrollCount

        #region GetItemAtScrollIndex

        internal UltraGridRow GetItemAtScrollIndex( int scrollIndex )
        {
            for ( int i = 0; i < this.Count; i++ )
            {
                UltraGridChildBand childBand = this[i];

                // Hidden bands must be skipped here exactly as in CalculateScrollCount, or indexes
                // would not line up with the count.
                if ( childBand.Band.HiddenResolved )
                    continue;

                int count = childBand.Rows.ScrollCount;

                // The index is local to each band after subtracting the counts before it. With
                // counts 3 and 4, index 5 maps to row 2 of the second band.
                if ( scrollIndex < count )
                    return childBand.Rows.GetRowAtScrollIndex( scrollIndex );

                scrollIndex -= count;
            }

            // Running past the end means the cached scroll count is stale, so the parent row is
            // told to recompute it.
            if ( null != this.ParentRow )
                this.ParentRow.NotifyScrollCountChanged( );

            return null;
        }

        #endregion // GetItemAtScrollIndex

        #region GetAccessibleChild

        internal System.Windows.Forms.AccessibleObject GetAccessibleChild( int index )
        {
            foreach ( UltraGridChildBand childBand in this )
            {
                System.Windows.Forms.AccessibleObject childObject = childBand.RowsCollectionAccessibilityObject;
                int count = childObject.GetChildCount( );
                // The index is reduced by each band's child count until it falls within one band,
                // the same offsets as the scroll index walk.
                if ( index >= 0 && index < count )
                    return childObject.GetChild( index );
                index -= count;
            }

            // Should never really get here.
            //
            return null;
        }

        #endregion // GetAccessibleChild

        #region GetAccessibleChildCount

        internal int GetAccessibleChildCount( )
        {
            int count = 0;
            foreach ( UltraGridChildBand childBand in this )
            {
                count += childBand.GetAccessibleChildCount( );
            }

            return count;
        }

        #endregion // GetAccessibleChildCount

        #region Exists

        // Determines whether a specified band is indeed a band of one of the
        // child bands in this collection.
        // 
        internal bool Exists( UltraGridBand band )
        {
            for ( int i = 0; i < this.Count; i++ )
            {
                if ( band == this[i].Band )
                    return true;
            }

            return false;
        }

        #endregion // Exists

        #region First and Last

        internal UltraGridChildBand First
        {
            get
            {
                int count = this.Count;
                return count > 0 ? this[0] : null;
            }
        }

        internal UltraGridChildBand Last
        {
            get
            {
                int count = this.Count;
                return count > 0 ? this[count - 1] : null;
            }
        }

        #endregion // First and Last
    }

    /// <summary>
    /// Represents an enumerator class for the <see cref="ChildBandsCollection"/>.
    /// </summary>
	public class ChildBandEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of<see cref="ChildBandEnumerator"/>. 
		/// </summary>
		/// <param name="ChildBands"><see cref="ChildBandsCollection"/></param>
		public ChildBandEnumerator( ChildBandsCollection ChildBands )
			: base( (DisposableObjectCollectionBase)ChildBands )
		{
		
		}
		#endregion Constructor

        #region Current

		/// <summary>
		/// Gets the current item in the enumeration.
		/// </summary>
		public UltraGridChildBand Current
		{
			get
			{
				return (UltraGridChildBand)((IEnumerator)this).Current;
			}
		}
		#endregion Current

	} // End of Class ChildBandEnumerator
}
