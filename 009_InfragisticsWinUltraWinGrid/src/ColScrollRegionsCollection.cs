using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary> 
	/// A collection of ColScrollRegions.
	/// </summary>
	[Serializable()]
	[ TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public sealed class ColScrollRegionsCollection : ScrollRegionsCollectionBase, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Set whenever regions are added, removed, resized or change a property; InitializeMetrics
		/// does nothing while this is false.
		/// </summary>
		private bool metricsDirty = false;
		/// <summary>
		/// True only while InitializeMetricsHelper runs, so a re-entrant InitializeMetrics call
		/// returns at once.
		/// </summary>
		private bool initializingMetrics = false;
		/// <summary>
		/// Raised by deserialization to the saved Count when that is larger, never lowered below 5.
		/// </summary>
		private int  initialCapacity = 5;

		internal ColScrollRegionsCollection( UltraGridLayout layout ) : base( layout ) 
		{
		}

		/// <summary>	  
		/// Adds a ColScrollRegion to the collection. Always returns -1.
		/// </summary>
		/// <param name="obj">A new <b>ColScrollRegion</b> object. If this value is null, an exception will be thrown. This object must not already exist in a ColScrollRegions collection.</param>
		/// <returns>Always returns -1 since this collection does not support standard <b>List</b> behavior.</returns>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Add( object obj )
		{
			if (obj == null)
			{
				throw new ArgumentNullException ();
			}
			if ( !( obj is ColScrollRegion ) )
			{
				throw new ArgumentException( SR.GetString("LE_ArgumentException_58") );
			}
			else
			{
				// A region may belong to only one collection, so one that already has a collection
				// is rejected before InitCollection rebinds it.
				if ( null != ((ColScrollRegion)obj).Collection )
				{
					throw new System.NotSupportedException();
				}

				((ColScrollRegion)obj).InitCollection( this );
				return this.AddScrollRegionHelper( (ColScrollRegion)obj );
			}		
		}

		/// <summary>	  
		/// Specifies whether or not the collection can be modified.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The ColScrollRegion at the given index. If index is equal or greater than the number of ColScrollRegions or equal to or less than zero, an exception will be thrown.
		/// </summary>
		public ColScrollRegion this[int index]
		{
			get
			{
				return (ColScrollRegion) this.List[index];
			}
		}

		/// <summary>	  
		/// Clears out all ColScrollRegions from the ColScrollRegions collection.		
		/// </summary>
		public void Clear() 
		{
            // The enumerator is disposed in the finally block even if a region's Dispose throws
            // partway through.
            ColScrollRegionEnumerator enumerator = this.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ColScrollRegion csr = enumerator.Current;
                    csr.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    csr.Dispose();
                }
            }
            finally
            {
                IDisposable localVariableForDispose = enumerator as IDisposable;
                if (localVariableForDispose != null) localVariableForDispose.Dispose();
            }

			// Handlers are detached and regions disposed before the list is emptied, because
			// afterwards the loop has nothing to walk.
			this.InternalClear();

			this.metricsDirty = true;
		}

		internal ColScrollRegionsCollection Clone()
		{
			ColScrollRegionsCollection pColRegions = new ColScrollRegionsCollection(this.Layout);

			// copy over each ColScrollRegion
			for ( int i = 0; i < this.Count; ++i )
			{
				// Each copy is built against this collection and then added to the new one, so the
				// copies share this collection's Layout.
				ColScrollRegion csr = new ColScrollRegion( this );
				csr.InitializeFrom( this[i] );
				pColRegions.AddScrollRegionHelper( csr );
			}

			return pColRegions;
		}

		private int AddScrollRegionHelper( ColScrollRegion csr )
		{
			csr.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int insertedAt = this.InternalAdd( csr );
			this.metricsDirty = true;
			return insertedAt;
		}

		/// <summary>
		/// Rebinds regions that arrived without a layout, for example after deserialization, and
		/// subscribes to their change notifications.
		/// </summary>
		internal void InitLayout( UltraGridLayout layout )
		{
			this.Layout = layout;

			for ( int i = 0; i < this.Count; ++i )
			{
				this[i].InitCollection( this );
				this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// remove and dispose of all our ColScrollRegions
			this.Clear();
		}

		/// <summary>
		///  Returns whether or not a SplitBox is visible between the last column and vertical
		///  scrollbar of the grid.
		/// </summary>
		public bool IsSplitBoxVisible
		{
            get
            {
                // check to see whether we should show the split box or not...
			    //
                if  ( this.Count >= this.Layout.MaxColScrollRegions )
                {
                    return false;
                }

                return true;
            }
		}

		internal ColScrollRegion GetRegionFromOrigin( int origin )
		{
			ColScrollRegion csrReturn = null;
			// The origin arrives in control coordinates and is unzoomed before it is compared with
			// region origins.
			origin = Utilities.GetZoomedValue( origin, this.Layout.Grid as UltraControlBase, true );
			for ( int i = 0; i < this.Count && null == csrReturn; ++i )
			{
				ColScrollRegion csr = this[i];

				if ( null != csr )
				{
					// Both bounds are inclusive, so a point on a shared edge goes to the left
					// region, which is found first.
					if ( csr.SafeOrigin <= origin && csr.SafeOrigin + csr.ClippedExtent >= origin )
					{
						csrReturn = csr;
					}
				}
			}
			return csrReturn;
		}

        internal override bool AreScrollbarsVisible(ScrollbarVisibility assumeColScrollbarsVisible)
        {
            for ( int i = 0; i < this.Count; ++i )
            {
                ColScrollRegion csr = this[i];

                if ( null != csr )
                {
                    if (csr.WillScrollbarBeShown( assumeColScrollbarsVisible ) )
                        return true;
                }
            }

            return false;
        }
        
        /// <summary>
		///  Called when user drags the splitbox.
		/// </summary>
		internal void OnSplitBoxDrop( Point point )
		{
			int gripperWidth = this.Layout.ColScrollRegionSplitterBarWidthResolved;

            foreach ( ColScrollRegion colScrollRegion in this )
			{
				// The drop must be more than one splitter width inside both edges; otherwise
				// neither part of the split would have room.
				if ( point.X > colScrollRegion.Origin + gripperWidth && point.X < colScrollRegion.Origin + colScrollRegion.Extent - gripperWidth )
				{
					// A split that fails, including one cancelled by an event handler, is
					// swallowed so the drag ends quietly; at most one region is split.
					try
					{
						colScrollRegion.Split( point.X - colScrollRegion.Origin );
                        break;
					}
					catch
					{
						break;
					}
				}
            }
		}






		internal void OnResize( ColScrollRegion csr, int deltaX )
		{
			int gripperWidth   = this.Layout.ColScrollRegionSplitterBarWidthResolved;
			int newCsrExtent   = csr.Extent + deltaX;
			int newRightEdge   = csr.Origin + newCsrExtent;
			ColScrollRegion rightNeighbor = this.GetNextVisibleRegion (csr, false);

			ColScrollRegion removeCsr = null;
			ColScrollRegion resizeCsr = null;

			// A region dragged below 2 pixels is removed and its right neighbour absorbs the
			// space.
			if ( newCsrExtent < 2 )
			{
				removeCsr = csr;
				resizeCsr = rightNeighbor;
			}
			else if ( rightNeighbor != null && newRightEdge >= rightNeighbor.Origin + rightNeighbor.Extent - gripperWidth )
			{
				// If the right neighbor is Fixed, we'll remove this region,
				// otherwise, right neighbor will be removed.
				if ( SizingMode.Fixed == rightNeighbor.SizingMode )
				{
					removeCsr = csr;
				}
				else
				{
					removeCsr = rightNeighbor;
					resizeCsr = csr;
				}
			}
			else
			{
				resizeCsr = csr;
			}

			if ( removeCsr != null )
			{
                // The merged region starts at the leftmost origin of the pair. For example, a left
                // region at 0 with extent 100 absorbing its neighbour of extent 200 with a 5-pixel
                // bar gets origin 0 and extent 305.
                int mergedOrigin = removeCsr.Origin;

				// include the removed region (if there is no left)
				if ( null != resizeCsr && resizeCsr.Origin < mergedOrigin )
					mergedOrigin = resizeCsr.Origin;

				// combine the extent into the non-removed csr
				if ( null != resizeCsr )
					newCsrExtent = resizeCsr.Extent + removeCsr.Extent + gripperWidth;

				// Remove can be cancelled by the BeforeColRegionRemoved handler, so membership is
				// checked again before the survivor is resized.
				this.Remove( removeCsr );

                // If the region was not removed, then don't bother setting the
                // extent.
                if (this.IndexOf(removeCsr) >= 0)
                    return;

				if ( null != resizeCsr )
					resizeCsr.SetOriginAndExtent( mergedOrigin, newCsrExtent );

				this.Layout.UpdateUIElementRect();
			}
			else
			{
				// resize normally
				if ( null != resizeCsr )
					this.SetExtent( resizeCsr, newCsrExtent );
			}
		}


		/// <summary>
		/// Responds to changes in the sub-object's properties.
		/// </summary>
		/// <param name="propChange">Contains information about the change which occurred.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Any change to a child region invalidates the header metrics.
			this.metricsDirty = true;

			this.NotifyPropChange( PropertyIds.ColScrollRegions, propChange );

			if ( propChange.PropId is PropertyIds )
			{
				switch ( (PropertyIds)propChange.PropId )
				{
					case PropertyIds.Hidden:
					case PropertyIds.Remove:
					case PropertyIds.Scrollbar:
					case PropertyIds.Position:
						// dirty both grids since the scrollbar may be on one of them
						this.Layout.DirtyGridElement();
						break;
				}
			}
		}



		internal override void CheckIfSizeChanged()
		{
			for ( int i = 0; i < this.Count; ++i )
			{
				this[i].CheckIfSizeChanged();
			}	
		}

#region Metrics

		internal bool MetricsDirty
		{
			get { return this.metricsDirty; }
		}

		internal void DirtyMetrics()
		{
			this.DirtyMetrics( false );
		}

		internal void DirtyMetrics( bool setScrollToBeginning )
		{
			this.metricsDirty = true;

			for ( int i = 0;  i < this.Count; ++i )
			{
				this[i].SetDestroyVisibleHeaders( true, setScrollToBeginning ); 
			}

			UltraGridLayout layout = this.Layout;

			if ( null != layout )
			{
				layout.BumpColumnHeaderHeightVersionNumber();
				layout.RowScrollRegions.DirtyAllVisibleRows(setScrollToBeginning);
				layout.DirtyGridElement(false); 
			}
		}

		internal bool InitializingMetrics 
		{
			get { return this.initializingMetrics; }
		}

		internal void InitializeMetrics()
		{
			// This guard returns when metrics are clean or already being computed, so the caller
			// can invoke it freely.
			if ( this.initializingMetrics || !this.metricsDirty )
				return;

			// Initialize the Draw Utility's graphics object cache. This will improve
			// the performance when positioning the header UI elements.
			try
			{
				// EndGraphicsCaching in the finally block balances this call even if metric
				// calculation throws.
				DrawUtility.BeginGraphicsCaching();
				this.InitializeMetricsHelper( );
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();
			}
		}

		private void InitializeMetricsHelper( )
		{
			// The flag is cleared before the work starts, so a change made while headers
			// regenerate marks the metrics dirty again and they are recalculated next time.
			this.metricsDirty = false;
			this.initializingMetrics = true;

			try
			{
				// Initialize metrics for all the headers
				
				for ( int i = 0; i < this.Count; ++i )
				{
					// Exclusive widths are reset before the band metrics are calculated and the
					// headers rebuilt from them.
					this[i].ResetExclusiveWidth();
				}

				this.Layout.BandsOverallExtent = this.Layout.Bands.CalculateBandMetrics();

				// Initialize ColumnHeaders for all column regions
				//
				for ( int i = 0; i < this.Count; i++ )
				{
					this[i].RegenerateVisibleHeaders();
				}
			}
			finally
			{
				this.initializingMetrics = false;
								
				// No need to keep dirtying the metrics when AutoFitColumns is set to true.
				// This fixes some of the repaint issues when autofitting columns.
				//
				if ( this.Layout.AutoFitAllColumns )
					this.metricsDirty = false;
			}

            // Call UpdateTextControlPosition if necessary
			// making sure we're not in an ActiveProxy (EmbeddableDropDown)
			// in which case we don't bother with this
			//
			if ( null != this.Layout.CellInEditMode && this.Layout.ActiveProxy == null)
			{
				this.Layout.TextControlPositionDirty = true;
			}
		}
#endregion Metrics

		internal override void InitFirstRegion()
		{
			if ( this.Count < 1 )
			{
				ColScrollRegion firstRegion = new ColScrollRegion( this );

				// Added straight to the list, bypassing Add, which would reject a region that
				// already has a collection.
				this.List.Add( firstRegion );

				// subscribe to sub-object property change notifications
				firstRegion.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		internal void InternalInsert( ColScrollRegion csr, int insertAt )
		{
			this.InternalInsert( insertAt, csr );

			// subscribe to sub-object property change notifications
			csr.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			metricsDirty = true;
		}
		internal ColScrollRegion GetNextVisibleRegion( ColScrollRegion startRegion, bool wrap )
		{
			// no valid columns, so return.
			if ( this.Count < 1 )
				return null;
		
			ColScrollRegion nextVisible = null;
			// The loop walks backwards, so nextVisible holds the nearest visible region to the
			// right when startRegion is reached. With wrap set and nothing visible to the right,
			// it continues and returns the first visible region in the list.
			for ( int i = this.Count - 1; i >= 0; --i )
			{
				if ( startRegion == this[i] )
				{
					if ( null != nextVisible || !wrap )
					{
						return nextVisible;
					}
				}

				if ( ! this[i].Hidden )
					nextVisible = this[i];
			}

			return nextVisible;
		}

		internal ColScrollRegion GetPreviousVisibleRegion( ColScrollRegion startRegion, bool wrap )
		{
			// no valid columns, so return.
			if ( this.Count <= 0 )
				return null;
		
			// iterate through the column heads to find a previous visible column
			ColScrollRegion previousVisible = null;
			// Mirror of GetNextVisibleRegion: when wrap is set and nothing is visible to the left,
			// it returns the last visible region in the list.
			for ( int i = 0; i < this.Count; ++i )
			{
				if ( startRegion == this[i] )
				{
					if ( null != previousVisible || !wrap )
					{
						return previousVisible;
					}
				}

                if (!this[i].Hidden)
                    previousVisible = this[i];
            }

            return previousVisible;
		}

		internal void SetExtent( ColScrollRegion csr, int newExtent )
		{
			// Changing extents while a size or split event is being handled could re-enter the
			// event, so it throws instead.
			UltraGrid grid = this.Layout.Grid as UltraGrid;

            // If in the process of resizing or splitting a col region, then throw an
            // exception.
            // 
            if ( null != grid && 
                ( grid.EventManager.InProgress( GridEventIds.BeforeColRegionSize )
                  || grid.EventManager.InProgress( GridEventIds.BeforeColRegionSplit ) ) )
                throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_256" ) );

			// Get previous/next and right regions.
			ColScrollRegion csrRight = this.GetNextVisibleRegion( csr, false );
			if ( csrRight == null )
			{
				throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_61") );
			}

			// Save extents.
			int oldOriginLeft  = csr.Origin;
			int oldExtentLeft  = csr.Extent;
			int oldOriginRight = csrRight.Origin;
			int oldExtentRight = csrRight.Extent;

			if ( newExtent < 0 )      // Validate.
			{
				throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_62") );
			}

			// Size extents.
			int vsbarWidth = this.Layout != null
				?
					this.Layout.VerticalScrollBarWidthResolved
				:
					System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

			// The right neighbour keeps at least the vertical scrollbar width. For example,
			// extents of 300 and 200 with a 17-pixel scrollbar allow at most 483, but the cap
			// applies only when that maximum is positive.
			int newExtentMax = oldExtentLeft + oldExtentRight - vsbarWidth;
			if ( newExtent > newExtentMax && newExtentMax > 0 )
			{
				newExtent = newExtentMax;
			}
			if ( newExtent < 0 )
			{
				newExtent = 0;
			}
			// The right region moves by exactly what the left region gains, so their combined span
			// stays fixed.
			int extentDelta = newExtent - oldExtentLeft;
			csr.SetOriginAndExtent( oldOriginLeft, newExtent );
			csrRight.SetOriginAndExtent(
				oldOriginRight + extentDelta,
				oldExtentRight - extentDelta);
			if ( this.Layout.Grid != null )
			{
				BeforeColRegionSizeEventArgs e =
					new BeforeColRegionSizeEventArgs( csr, csrRight );

				grid.FireEvent( GridEventIds.BeforeColRegionSize, e );
				// A cancelled resize restores both regions' saved origins and extents.
				if ( e.Cancel )
				{
					csr.SetOriginAndExtent( oldOriginLeft, oldExtentLeft );
					csrRight.SetOriginAndExtent(
						oldOriginRight,
						oldExtentRight );
				}
			}

            // Need to dirty then grid element (metrics)
            //
            this.Layout.DirtyGridElement();

			// Update the position of the scrollbar.
			//
			csr   .PositionScrollbar( true );
			csrRight.PositionScrollbar( true );

			this.metricsDirty = true;
		}

		/// <summary>
		/// Removes a ColScrollRegion from the ColScrollRegions collection.
		/// </summary>
		/// <param name="csr">An instance of a ColScrollRegion.</param>
		[ EditorBrowsable(EditorBrowsableState.Never) ] 
		public void Remove( ColScrollRegion csr )
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			// Removal fires grid events, so it needs an UltraGrid, and at least one region must
			// always remain.
			if ( grid == null )
			{
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_63") );
			}

			if ( this.Count < 2 )
			{
				throw new System.InvalidOperationException( SR.GetString("LE_InvalidOperationException_258") );
			}

			int index = this.IndexOf( csr );
			if ( index >= 0 )
			{
				BeforeColRegionRemovedEventArgs e = new BeforeColRegionRemovedEventArgs ( csr );

				if ( this.Layout.Grid != null )
				{
					grid.FireEvent( GridEventIds.BeforeColRegionRemoved, e );
				}

				if ( e.Cancel )
				{
					return;
				}

				// unsubscribe to sub-object property change notifications
				csr.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				csr.Dispose();
			}
			// Runs even when csr is not in the list; Dispose and event unsubscription happen only
			// for members.
			this.InternalRemove( csr );

			this.metricsDirty = true;

			if ( null != this.Layout )
			{
				this.Layout.DirtyGridElement( true );
				// Since CSR stuff is being removed, the child elements
				// need to respond to all of the changes.
				this.Layout.UIElementInternal.VerifyChildElements( true );
			}

			// Notify of collection change
			this.NotifyPropChange( PropertyIds.Remove );
		}

        /// <summary>	  
		/// Clears out any custom ColScrollRegions and then resets the initial
		/// ColScrollRegion back to default settings.		
		/// </summary>
		public override void Reset() 
		{
			// remove all but the first (non-custom) ColScrollRegion.
			base.Reset();

			// The loop runs backwards and stops at index 1, so the first region survives and
			// indices stay valid while removing.
			for ( int i = this.List.Count - 1; i > 0; --i )
			{
				ColScrollRegion csr = (ColScrollRegion) this.List[i];
				
				// unsubscribe to sub-object property change notifications
				csr.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				csr.Dispose();

				this.InternalRemove( csr );
			}
			
			this.metricsDirty = true;
			
			// Notify of collection change
			this.NotifyPropChange( PropertyIds.Remove );
		}

		/// <summary>
		/// Returns an enumerator used to cycle through the ColScrollRegions.
		/// </summary>
		public ColScrollRegionEnumerator GetEnumerator()
		{
			return new ColScrollRegionEnumerator( this );
		}

		internal ColScrollRegion DefaultActiveRegion
		{
			get
			{
				if ( this.Count < 1 )
					return null;

				ColScrollRegion col = null;
				for ( int i = 0; i < this.Count; ++i )
				{
					// Returns the first visible region, or null when every region is hidden.
					if ( ! this[i].Hidden )
					{
						// Always return the first non-hidden column into variable 'col'.
						if ( null == col )
							col = this[i];
						return this[i];
					}
				}

				return col;
			}
		}

        /// <summary>
        /// Initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        #region ISerializable
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A context with no PropertyCategories saves everything; without the ColScrollRegions
            // flag nothing is written.
            PropertyCategories property_categories = context.Context is PropertyCategories ? (PropertyCategories)context.Context : PropertyCategories.All;

            if ((property_categories & PropertyCategories.ColScrollRegions) == 0)
                return;

			Utils.SerializeProperty( info, "Count",  this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				// Entries are keyed by index with the region's type, and the deserializing
				// constructor picks them out by ObjectType rather than by name.
				Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

            this.SerializeTag(info);
        }

        /// <summary>
        /// Layout is null here and is set later through InitLayout, which also subscribes the
        /// region handlers.
        /// </summary>
        private ColScrollRegionsCollection(SerializationInfo info, StreamingContext context)
            : base(null)
        {
            PropertyCategories property_categories = context.Context is PropertyCategories ? (PropertyCategories)context.Context : PropertyCategories.All;

            if ((property_categories & PropertyCategories.ColScrollRegions) == 0)
                return;

			SerializationInfoEnumerator e = info.GetEnumerator();

			while ( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;

				if ( entry.ObjectType == typeof( ColScrollRegion ) )
				{
					ColScrollRegion csr = (ColScrollRegion)Utils.DeserializeProperty( entry, typeof( ColScrollRegion), null );
					if ( csr != null )
						this.InternalAdd( csr );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":	
                            // initial Count is used for capacity
                            this.initialCapacity = Math.Max(initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;
						case "Tag":				
                            this.DeserializeTag( entry );
							break;
					}
				}
			}
        }
		#endregion //ISerializable

		#region InitializeFrom
		internal void InitializeFrom(ColScrollRegionsCollection source, PropertyCategories propertyCategories)
		{
			// first copy the tag
			if (source.ShouldSerializeTag())
				this.tagValue = source.Tag;

            // First the region count is matched to the source, trimming from the end or adding
            // defaults, and then each region copies the source region at the same index.
            int diff = this.Count - source.Count;

            if (diff > 0)
            {
                // if this ColScrollRegions collection has too many ColScrollRegions, remove the extra ones
                for (int i = this.Count; i > source.Count; i--)
                {
                    this[i - 1].Dispose();
                    this.InternalRemove(i - 1);
                }

            }

            if (diff < 0)
            {
                // if we need more ColScrollRegions to be like the source ColScrollRegions collection, then create and add them.
                for (int i = this.Count; i < source.Count; i++)
                {
                    ColScrollRegion newColScrollRegion = new ColScrollRegion(this);

                    this.AddScrollRegionHelper(newColScrollRegion);
                }
            }

            // initialize the properties from the correspondings ColScrollRegions from the
            // source object's collection

            for (int i = 0; i < this.Count; i++)
            {
                this[i].InitializeFrom(source[i]);
            }
		}
		#endregion //InitializeFrom

        #region Specialized CopyTo

        /// <summary>
        /// Copies the objects in the sub object collection to a standard array starting at the specified index in the target array
        /// </summary>
        public void CopyTo(ColScrollRegion[] array, int index)
        {
            base.CopyTo(array, index);
        }
        #endregion Specialized CopyTo

		#region ColScrollRegionEnumerator
		/// <summary>
		/// Enumerator used to iterate thru the ColScrollRegions.
		/// </summary>
		public class ColScrollRegionEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			///  Constructor
			/// </summary>
			/// <param name="colScrollRegions"></param>
			public ColScrollRegionEnumerator( ColScrollRegionsCollection colScrollRegions ) : base ( colScrollRegions )
			{
			}
			
			/// <summary>	  
			/// Returns the current ColScrollRegions.
			/// </summary>
			public ColScrollRegion Current
			{
				get
				{
					return (ColScrollRegion) ((IEnumerator)this).Current;
				}
			}
		}
		#endregion // ColScrollRegionEnumerator
	}
}
